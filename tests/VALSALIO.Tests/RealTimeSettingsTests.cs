/*
 * Tests the real-time page's setting buttons: each apply queues a write of its field's value, and
 * a low fan speed needs confirming first.
 */
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class RealTimeSettingsTests : FormFixture
    {
        [Fact]
        public void FrequencyApplyWritesTheValueAndClearsTheField()
        {
            // Apply writes the value and then empties the field.
            var frequency = Find<NumericUpDown>("NumUDFrequency");
            frequency.Text = "60";
            Press("BtSetFreq");
            AssertWrite(CMD.FREQENCY, 60);
            Assert.Equal("", frequency.Text);
        }

        [Fact]
        public void FanSpeedUnderFiftyIsSentOnlyWhenConfirmed()
        {
            var speed = Find<NumericUpDown>("NumUDFanMaxSpeed");
            // Below 50 a box asks first. No sends nothing but still clears the field.
            speed.Text = "40";
            Assert.Single(Answer("No", () => Press("BtMaxFanSpeed")));
            Assert.Null(Sent());
            Assert.Equal("", speed.Text);

            speed.Text = "40";
            Answer("Yes", () => Press("BtMaxFanSpeed"));
            AssertWrite(CMD.FAN_MAX_SPEED, 40);
        }

        [Fact]
        public void QSwitchTogglesTheLastValueReadAndIsDisabledWhileTheLicenceHasEnded()
        {
            // The switch writes the opposite of the last Q_SWITCH reply. A USER_STATE of END
            // disables it until FOREVER is read.
            Reply(CMD.Q_SWITCH, 0);
            Press("BtQSwitch");
            AssertWrite(CMD.Q_SWITCH, 1);
            Reply(CMD.Q_SWITCH, 1);
            Press("BtQSwitch");
            AssertWrite(CMD.Q_SWITCH, 0);

            Reply(CMD.USER_STATE, USERSTATE.END);
            ShowTick();
            Assert.False(Find<Button>("BtQSwitch").Enabled);
            Reply(CMD.USER_STATE, USERSTATE.FOREVER);
            ShowTick();
            Assert.True(Find<Button>("BtQSwitch").Enabled);
        }
    }
}
