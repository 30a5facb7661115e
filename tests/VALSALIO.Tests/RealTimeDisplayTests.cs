using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class RealTimeDisplayTests : FormFixture
    {
        [Fact]
        public void RunningTimeOfHalfAnHourIsShownNotDashed()
        {
            Reply(CMD.TIME_CNT, 5);
            ShowTick();
            Assert.EndsWith("0.5H", Find<Label>("LabTimeCnt").Text);
        }
    }
}
