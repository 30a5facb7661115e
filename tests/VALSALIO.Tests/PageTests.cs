/*
 * Tests the form's pages: alarm counters, service logins, the device password, password reset,
 * date and time writes, temperature and serial number writes, and the ZR QDrive page. Device
 * replies go in through Reply or Feed, and Timer2Show_Tick puts them on screen. AssertWrite checks
 * the one pending write frame, so each check sees only the latest write.
 */
using System.Windows.Forms;
using Xunit;

namespace VALSALIO.Tests
{
    public class PageTests : FormFixture
    {
        [Fact]
        public void AlarmRecordShowsCountersAndOffersClearAfterServiceLogin()
        {
            Select("WarmingRecordPage");
            // The counter shows after one display tick. The clear button stays hidden until a
            // technician login.
            Reply(CMD.CAVITY_H_ALARM_CNT, 7);
            ShowTick();
            Assert.Equal(" Cavity High Temperature Alarm: 7", Find<Label>("LabCavityH").Text);
            Assert.False(Find<Button>("BtRecordClr").Visible);

            // After login the page is selected and ticked again before the button is pressed.
            // Answering Yes to its prompt queues an erase write of 0.
            Login("jpttechnician");
            Select("WarmingRecordPage");
            ShowTick();
            Answer("Yes", () => Press("BtRecordClr"));
            AssertWrite(CMD.ERASE_ERR_RECORD, 0);
        }

        [Fact]
        public void ServiceWordsGiveSixTabsAndLevelTwoAndOtherTextIsRefused()
        {
            var serviceTabs = new[] { "Real Time State", "Alarm Record", "User Parameter", "Factory Parameter", "Temperature Set", "ZR QDrive Parameter" };
            // A word that is no service word shows exactly one "Wrong Password." box and leaves
            // the four user tabs.
            Assert.Equal(new[] { "Wrong Password." }, Answer("OK", () => Login("jpt")));
            Assert.Equal(4, TabCaptions().Length);

            // Both service words give the same six tabs. They differ in the title suffix, and the
            // engineer word sets level 2.
            Login("jptenginner");
            Assert.Equal(serviceTabs, TabCaptions());
            Assert.EndsWith(" ENGINNER V2.1", Form.Text);
            Assert.Equal(2, Form.level);

            Login("jpttechnician");
            Assert.Equal(serviceTabs, TabCaptions());
            Assert.EndsWith(" TECHNICIAN V2.1", Form.Text);
        }

        [Fact]
        public void UserPageLocksUntilTheDevicePasswordIsEntered()
        {
            Select("UserParamPage");
            // With A1 at 4321 and B1 at 0, the user panel stays hidden.
            Reply(CMD.SerialNumA1, 4321);
            Reply(CMD.SerialNumB1, 0);
            ShowTick();
            Assert.False(Find<Panel>("PanlUserPage").Visible);

            // Entering "004321" writes 4321 to B1 and clears the password box. The panel opens
            // only once a B1 reply of 4321 is fed and ticked, not on the write alone.
            Login("004321");
            AssertWrite(CMD.SerialNumB1, 4321);
            Assert.Equal("", Find<TextBox>("TbPassword_administier").Text);
            Reply(CMD.SerialNumB1, 4321);
            ShowTick();
            Assert.True(Find<Panel>("PanlUserPage").Visible);
        }

        [Fact]
        public void PasswordResetRefusesBadPasswordsAndWritesAConfirmedOne()
        {
            Select("UserParamPage");
            // Both replies are fed 123456 before any reset is tried.
            Reply(CMD.SerialNumA1, 123456);
            Reply(CMD.SerialNumB1, 123456);
            var password = Find<TextBox>("TbPassword");
            // Each refused word shows exactly its own message and leaves no write pending. Five
            // digits are too short, 123456 equals the value just read, and 000000 is refused
            // outright.
            foreach (var refused in new[] { new[] { "12345", "Password length must be 6 digits." },
                new[] { "123456", "The new password is the same as the old one." }, new[] { "000000", "Illegal password. " } })
            {
                password.Text = refused[0];
                Assert.Equal(new[] { refused[1] }, Answer("OK", () => Press("BtPasswordReset")));
                Assert.Null(Sent());
            }

            // A confirmed reset shows the question, then the success box. It writes 654321 to A1
            // and empties the box.
            password.Text = "654321";
            Assert.Equal(new[] { "Reset your password?", "Password reset successful, please login again." },
                Answer("Yes", () => Press("BtPasswordReset")));
            AssertWrite(CMD.SerialNumA1, 654321);
            Assert.Equal("", password.Text);
        }

        [Fact]
        public void DateAndTimeAreCheckedBeforeTheyAreWritten()
        {
            Select("UserParamPage");
            // Dates are YYMMDD, so 241315 has month 13 and is refused with one box and no write.
            // 160131 passes and is written as the number 160131.
            Find<TextBox>("TbRTCDateSet_User").Text = "241315";
            Assert.Equal(new[] { "Please enter the correct date." }, Answer("OK", () => Press("BtRTCDateSet")));
            Assert.Null(Sent());
            Find<TextBox>("TbRTCDateSet_User").Text = "160131";
            Press("BtRTCDateSet");
            AssertWrite(CMD.RTC_DATE_SET, 160131);

            // Times are HHMMSS, so hour 24 is refused, while 235959 is written unchanged.
            Find<TextBox>("TbRTCTimeSet").Text = "240000";
            Assert.Equal(new[] { "Please enter the correct time." }, Answer("OK", () => Press("BtRTCTimeSet")));
            Find<TextBox>("TbRTCTimeSet").Text = "235959";
            Press("BtRTCTimeSet");
            AssertWrite(CMD.RTC_TIME_SET, 235959);
        }

        [Fact]
        public void DateAndTimeRangeChecks()
        {
            Select("UserParamPage");
            // Each case is refused with exactly one box and no write: year 15, day 32, minute 60,
            // second 60, a letter in the date, and a colon in the time.
            foreach (var refused in new[] { new[] { "TbRTCDateSet_User", "150101", "BtRTCDateSet" }, new[] { "TbRTCDateSet_User", "240132", "BtRTCDateSet" },
                new[] { "TbRTCTimeSet", "236000", "BtRTCTimeSet" }, new[] { "TbRTCTimeSet", "235960", "BtRTCTimeSet" },
                new[] { "TbRTCDateSet_User", "24a315", "BtRTCDateSet" }, new[] { "TbRTCTimeSet", "12:300", "BtRTCTimeSet" } })
            {
                Find<TextBox>(refused[0]).Text = refused[1];
                Assert.Single(Answer("OK", () => Press(refused[2])));
                Assert.Null(Sent());
            }

            // A five-digit date is refused silently, with no box and no write.
            Find<TextBox>("TbRTCDateSet_User").Text = "24031";
            Assert.Empty(Answer("OK", () => Press("BtRTCDateSet")));
            Assert.Null(Sent());
        }

        [Fact]
        public void TemperatureSettingsAreSentScaledByTheirDecimals()
        {
            // Temperatures go out as integers scaled by their decimal places. 25.5 becomes 255 and
            // 45.12 becomes 4512.
            Login("jptenginner");
            Select("TemperaturePage");
            Find<NumericUpDown>("NumUDLD1Set").Text = "25.5";
            Press("BtLD1Set");
            AssertWrite(CMD.SET_LD1, 255);
            Find<NumericUpDown>("NumUDSHGSet").Text = "45.12";
            Press("BtSHGSet");
            AssertWrite(CMD.SET_SHG, 4512);
        }

        [Fact]
        public void SerialNumberPartsAreSentAsFourPaddedGb2312Bytes()
        {
            Login("jptenginner");
            Select("FactoryParamPage");
            // Each part goes out as four bytes, with 0x20 spaces in front. "AB" gives 20 20 41 42.
            // "中A" gives 20 20 D6 D0, where D6 D0 is 中 in GB2312 and the A does not appear.
            Find<TextBox>("TbSN1").Text = "AB";
            Press("BtSN1");
            AssertWrite(CMD.SN1, 0x20, 0x20, 0x41, 0x42);
            Find<TextBox>("TbSN2").Text = "中A";
            Press("BtSN2");
            AssertWrite(CMD.SN2, 0x20, 0x20, 0xd6, 0xd0);
        }

        [Fact]
        public void ZrQDriveShowsValuesWritesThePeriodAndSavesOnlyWhenConfirmed()
        {
            Select("QDriveZRPage");
            // A period of 40 shows as 40us, and an RF power of 55 as 55%.
            Reply(CMD.CMD_Q_ZR_FPS_LENTH, 40);
            Reply(CMD.CMD_Q_ZR_ADVANCE_RF_POWER, 55);
            ShowTick();
            Assert.Equal("   FPS Period: 40us", Find<Label>("LabFPSLenth_ZR").Text);
            Assert.Equal("Advance RF Power: 55%", Find<Label>("LabAdvanceRFPower_ZR").Text);

            // Saving asks first: No leaves nothing pending, while Yes queues a save write of 1.
            Answer("No", () => Press("Button_save_q"));
            Assert.Null(Sent());
            Answer("Yes", () => Press("Button_save_q"));
            AssertWrite(CMD.CMD_Q_ZR_data_save, 1);

            // Applying the period writes 50 and empties the field.
            Find<NumericUpDown>("NumUDFPSLenth_ZR").Text = "50";
            Press("BtFPSLenth_ZR");
            AssertWrite(CMD.CMD_Q_ZR_FPS_LENTH, 50);
            Assert.Equal("", Find<NumericUpDown>("NumUDFPSLenth_ZR").Text);
        }
    }
}
