/*
 * Tests Form1's language switching, its three key filters, the layout of the ZR QDrive page at the
 * default size, and how a resize splits the real-time page. Each test works on the fixture's own
 * shown form. The language test runs Timer2Show_Tick after each radio click and only then checks
 * captions, tooltips and the status text. The filter tests call Input_Check directly and never
 * type into a control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class FormTests : FormFixture
    {
        [Fact]
        public void LanguageSwitchTranslatesCaptionsAndTooltips()
        {
            // The tooltip component is read from a private field, so its texts can be checked for
            // the day-limit control.
            var toolTip = Field<ToolTip>("toolTip");
            var limitDay = Find<NumericUpDown>("NumUDUserLimitDay_User");

            Find<RadioButton>("RBLanguageChinese").PerformClick();
            ShowTick();
            Assert.Equal(new[] { "实时状态", "报警记录", "用户参数", "ZR Q驱参数" }, TabCaptions());
            Assert.Equal("设置", Find<GroupBox>("GBSet").Text);
            Assert.Equal("设置", Find<Button>("BtSetFreq").Text);
            Assert.StartsWith("0 无使用权", toolTip.GetToolTip(limitDay));
            Assert.Equal("连接状态: 连接失败", Find<StatusStrip>("statusStrip1").Items[0].Text);

            Find<RadioButton>("RBLanguageEnglish").PerformClick();
            ShowTick();
            Assert.Equal(new[] { "Real Time State", "Alarm Record", "User Parameter", "ZR QDrive Parameter" }, TabCaptions());
            Assert.Equal("Setting", Find<GroupBox>("GBSet").Text);
            Assert.Equal("Apply", Find<Button>("BtSetFreq").Text);
            Assert.StartsWith("0 is End", toolTip.GetToolTip(limitDay));
            Assert.Equal("Connection Status: Fail", Find<StatusStrip>("statusStrip1").Items[0].Text);
        }

        /// <summary>
        /// Runs a key filter on a fresh KeyPressEventArgs for key and returns Handled, because
        /// setting Handled is how a filter refuses the key.
        /// </summary>
        static bool Refused(Action<KeyPressEventArgs> filter, char key)
        {
            var e = new KeyPressEventArgs(key);
            filter(e);
            return e.Handled;
        }

        [Fact]
        public void KeyFiltersRefuseWhatTheirFieldsCannotHold()
        {
            var whole = Find<NumericUpDown>("NumUDFrequency");
            var tenths = Find<NumericUpDown>("NumUDCurrentSet");
            // The whole-number field takes digits but refuses both '.' and ','. A field whose text
            // already holds a point refuses a second one.
            Assert.False(Refused(e => Form.Input_Check(e, whole), '7'));
            Assert.True(Refused(e => Form.Input_Check(e, whole), '.'));
            Assert.True(Refused(e => Form.Input_Check(e, whole), ','));
            tenths.Text = "2.5";
            Assert.Contains(".", tenths.Text);
            Assert.True(Refused(e => Form.Input_Check(e, tenths), '.'));

            // The text overload takes a point only after at least one digit and only once: '.'
            // passes after "12" but not on empty text or after "1.2". Letters are refused and
            // backspace always passes.
            Assert.False(Refused(e => Form.Input_Check(e, "12"), '.'));
            Assert.True(Refused(e => Form.Input_Check(e, ""), '.'));
            Assert.True(Refused(e => Form.Input_Check(e, "1.2"), '.'));
            Assert.True(Refused(e => Form.Input_Check(e, "12"), 'a'));
            Assert.False(Refused(e => Form.Input_Check(e, "12"), '\b'));

            // With no field or text, only digits and backspace pass.
            Assert.False(Refused(e => Form.Input_Check(e), '7'));
            Assert.False(Refused(e => Form.Input_Check(e), '\b'));
            Assert.True(Refused(e => Form.Input_Check(e), '.'));
            Assert.True(Refused(e => Form.Input_Check(e), 'a'));
        }

        [Fact]
        public void TimeStampAndQueryButtonsShowWholeAtTheDefaultSize()
        {
            // Each control must lie inside its parent's client area. No visible sibling earlier in
            // the Controls collection may overlap it, since those siblings sit above it in
            // z-order.
            Select("QDriveZRPage");
            foreach (var name in new[] { "TimeStamp", "Button_inquire_temp", "Button_inquire" })
            {
                var control = Find<Control>(name);
                var siblings = control.Parent.Controls.Cast<Control>();
                Assert.True(control.Parent.ClientRectangle.Contains(control.Bounds), name);
                Assert.DoesNotContain(siblings.TakeWhile(c => c != control), c => c.Visible && c.Bounds.IntersectsWith(control.Bounds));
            }
        }

        [Fact]
        public void ResizedPageSplitsItsGroupBoxesInHalves()
        {
            // With page width W, each box is W/2 - 5 wide, the left one at x 0 and the right one
            // at W - W/2. For example, W 991 gives 490-wide boxes at 0 and 496, so an odd width
            // moves the right box one pixel further out.
            Form.ClientSize = new Size(1001, 701);
            var page = Find<TabPage>("RealTimePage");
            int width = page.Width, height = page.Height;
            Assert.True(width > 900);
            Assert.Equal(new Rectangle(0, 5, width / 2 - 5, height - 5), Find<GroupBox>("GBRealTimeData").Bounds);
            Assert.Equal(new Rectangle(width - width / 2, 5, width / 2 - 5, height - 5), Find<GroupBox>("GBSet").Bounds);
        }
    }
}
