/*
 * Checks what Load leaves on a fresh form: a USER V2.1 title, four user tabs and a fixed time
 * stamp. On the ZR QDrive page the period label shows while the gain and range controls stay
 * hidden.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class StartTests : FormFixture
    {
        [Fact]
        public void LoadSetsTitleTabsTimeStampAndHidesZrGainControls()
        {
            Assert.EndsWith(" USER V2.1", Form.Text);
            Assert.Equal(new[] { "Real Time State", "Alarm Record", "User Parameter", "ZR QDrive Parameter" }, TabCaptions());
            Assert.Equal("202211231121", Find<Label>("TimeStamp").Text);

            Select("QDriveZRPage");
            Assert.True(Find<Label>("LabFPSLenth_ZR").Visible);
            foreach (var name in new[] { "Label_Gain", "Button_increase", "Button_reduce", "Button_AdvanceRFPower_increase",
                "Button_Button_AdvanceRFPower_reduce", "LabGearSelection", "Button_big_range", "Button_small_range" })
            {
                Assert.False(Form.Controls.Find(name, true).Single().Visible, name);
            }
        }
    }
}
