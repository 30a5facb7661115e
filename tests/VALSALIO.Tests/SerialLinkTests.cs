/*
 * Tests the serial link without a device: opening a missing port, the order of read polls, which
 * received frames are decoded, the checksum, and the closing that follows removal of the port in
 * use.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class SerialLinkTests : FormFixture
    {
        /// <summary>
        /// The read frame last built for polling, parsed back from its hex strings into bytes.
        /// </summary>
        byte[] Polled()
        {
            return Form.cmd2read.Select(s => Convert.ToByte(s, 16)).ToArray();
        }

        [Fact]
        public void OpenComWithoutPortReportsTheErrorInTheSelectedLanguageAndStartsPolling()
        {
            // Opening fails without a port, yet read polling still starts. The error text follows
            // the selected language.
            Assert.Equal(new[] { "Serial port opening error, check Settings and whether the port is occupied." },
                Answer("OK", () => Press("btnopenport")));
            Assert.True(Field<Timer>("timer2read").Enabled);

            Find<RadioButton>("RBLanguageChinese").PerformClick();
            Assert.Equal(new[] { "串口打开错误，检查设置以及端口是否被占用。" }, Answer("OK", () => Press("btnopenport")));
        }

        [Fact]
        public void TicksPollTheSelectedPageInOrderAndAPendingWriteTakesOnePollsPlace()
        {
            // On the real-time page, ticks poll VERSION, FREQENCY, DUTY and STARTING in turn.
            foreach (int code in new[] { CMD.VERSION, CMD.FREQENCY, CMD.DUTY, CMD.STARTING })
            {
                Run("Timer2read_Tick");
                Assert.Equal(Frame(Form1.READ, code, 0, 0, 0, 0), Polled());
            }

            // A pending write takes the next tick: it is sent and cleared, and the read frame
            // stays at STARTING. The tick after that resumes the cycle with ID.
            Find<NumericUpDown>("NumUDFrequency").Text = "60";
            Press("BtSetFreq");
            Run("Timer2read_Tick");
            Assert.False(Form.boolsendcmd);
            Assert.Equal(CMD.STARTING, Polled()[4]);
            Run("Timer2read_Tick");
            Assert.Equal(Frame(Form1.READ, CMD.ID, 0, 0, 0, 0), Polled());

            // Another page polls its own list, starting from that list's first code.
            Select("WarmingRecordPage");
            Run("Timer2read_Tick");
            Assert.Equal(Frame(Form1.READ, CMD.CAVITY_H_ALARM_CNT, 0, 0, 0, 0), Polled());
        }

        [Fact]
        public void OnlyTheFirstFrameWithAGoodHeaderAndReadOrWriteIsDecoded()
        {
            // A bad header byte and a read/write byte of 3 each make a frame ignored, so the
            // frequency stays 0.
            byte[] badHeader = Frame(Form1.READ, CMD.FREQENCY, 50, 0, 0, 0);
            badHeader[1] = 0xee;
            byte[] badRw = Frame(3, CMD.FREQENCY, 51, 0, 0, 0);
            Feed(badHeader);
            Feed(badRw);
            ShowTick();
            Assert.Equal("Frequency: 0KHz", Find<Label>("LabFrequency").Text);

            // Of two frames fed together, only the first is decoded, even though it is a WRITE:
            // frequency becomes 52 and duty stays 0.
            Feed(Frame(Form1.WRITE, CMD.FREQENCY, 52, 0, 0, 0).Concat(Frame(Form1.READ, CMD.DUTY, 53, 0, 0, 0)).ToArray());
            ShowTick();
            Assert.Equal("Frequency: 52KHz", Find<Label>("LabFrequency").Text);
            Assert.Equal("  Duty: 0%", Find<Label>("LabDuty").Text);

            // Text that is not hex makes Data_procces throw FormatException.
            Assert.Throws<FormatException>(() => Form.Data_procces("fe ef zz"));
        }

        [Fact]
        public void ChecksumMatchesTheExampleInItsComment()
        {
            // Bytes 2 to 8 are XORed onto 0xff: ff, 02, 05, 10, 27, 00 and 00 give 0x30, and 0x30
            // XOR 0xa1 is 0x91.
            Assert.Equal(0x91, Form.Cmd_crc(new[] { "fe", "ef", "ff", "02", "05", "10", "27", "00", "00", "00", "00" }));
        }

        [Fact]
        public void RemovalOfThePortInUseClosesIt()
        {
            ShowTick();
            // A removal message while Old_cboportname names a port sets the open button back to
            // its closed caption.
            Form.Old_cboportname = "/dev/ttyUSB9";
            var message = Message.Create(Form.Handle, Form1.WM_DEVICE_CHANGE, (IntPtr)Form1.DBT_DEVICE_REMOVE_COMPLETE, IntPtr.Zero);
            typeof(Form1).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { message });
            Assert.Equal("打开串口", Find<Button>("btnopenport").Text);
        }
    }
}
