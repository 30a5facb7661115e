/*
 * Tests how device replies appear on the real-time page after Timer2Show_Tick, and how the page
 * falls back once the link counts as lost. Feed resets the fail counter, so read ticks counted
 * from the last reply decide when the status turns to Fail.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class RealTimeDisplayTests : FormFixture
    {
        string Shown(string label)
        {
            return Find<Label>(label).Text;
        }

        [Fact]
        public void RunningTimeOfHalfAnHourIsShownNotDashed()
        {
            // A TIME_CNT of 5 shows as 0.5H rather than dashes.
            Reply(CMD.TIME_CNT, 5);
            ShowTick();
            Assert.EndsWith("0.5H", Shown("LabTimeCnt"));
        }

        [Fact]
        public void DecodedRepliesShowAsTheLabelsSay()
        {
            // Worked values: LD1 1025 shows -2.5℃, and VERSION 123456789 shows as main 1.2.34 and
            // TEC 6.7.89. The three SN parts join in code order, 240315 reads as 2024-03-15, and
            // 93005 pads to 09:30:05. An init time of 5 with a count of 150 gives 50%.
            Reply(CMD.REAL_LD1, 1025);
            Reply(CMD.VERSION, 123456789);
            Feed(Frame(Form1.READ, CMD.SN1, (byte)'A', (byte)'B', (byte)'1', (byte)'2'));
            Feed(Frame(Form1.READ, CMD.SN2, (byte)'C', (byte)'D', (byte)'3', (byte)'4'));
            Feed(Frame(Form1.READ, CMD.SN3, (byte)'E', (byte)'F', (byte)'5', (byte)'6'));
            Reply(CMD.RTC_DATE_REAL, 240315);
            Reply(CMD.RTC_TIME_REAL, 93005);
            Reply(CMD.STARTING, 0);
            Reply(CMD.INIT_TIME, 5);
            Reply(CMD.INIT_TIME_CNT, 150);
            ShowTick();
            ShowTick();
            Assert.Equal("  LD1 temperature: -2.5℃", Shown("LabLD1Temp"));
            Assert.Equal("Main Control Version: 1.2.34", Shown("LabMainVersionText"));
            Assert.Equal("TEC Control Version: 6.7.89", Shown("LabTECVersionText"));
            Assert.Equal("      SN Number: AB12CD34EF56", Shown("LabSnNumber"));
            Assert.Equal("              Date: 2024-03-15", Shown("LabRTCDate"));
            Assert.Equal("         Time: 09:30:05", Shown("LabRTCTime"));
            Assert.Equal("Progress: 50%", Shown("LabProcess"));

            // An LD1 alarm sets the alarm text and drops the progress to 0%.
            Reply(CMD.ERROR, WARMING_STATE.LD1_WARNING);
            ShowTick();
            Assert.Equal("   Alarm: LD1 Alarm", Shown("LabWarmmingText"));
            Assert.Equal("Progress: 0%", Shown("LabProcess"));

            // Sixty read ticks after the last reply still count as connected. The sixty-first
            // turns the status to Fail, the readings to dashes and the state to Disconnect.
            for (int tick = 0; tick < 60; tick++)
            {
                Run("Timer2read_Tick");
            }
            ShowTick();
            Assert.Equal("Connection Status: Succeed", Find<StatusStrip>("statusStrip1").Items[0].Text);
            Run("Timer2read_Tick");
            ShowTick();
            Assert.Equal("Connection Status: Fail", Find<StatusStrip>("statusStrip1").Items[0].Text);
            Assert.Equal("  LD1 temperature: - - -", Shown("LabLD1Temp"));
            Assert.Equal("Machine State: Disconnect", Shown("LabStartingState"));
        }

        [Fact]
        public void SerialNumberPartsKeepOnlyPrintableCharacters()
        {
            // Of the bytes space, X, ~ and 0x01, only X appears, between the spaces of the two
            // parts not yet received.
            Feed(Frame(Form1.READ, CMD.SN2, (byte)' ', (byte)'X', (byte)'~', 0x01));
            ShowTick();
            // The parts not yet received are still their starting single space.
            Assert.Equal("      SN Number:  X ", Shown("LabSnNumber"));
        }
    }
}
