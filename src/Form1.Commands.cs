/*
 * Builds the serial read request for whichever tab is showing, and turns button clicks on the form
 * into write requests. Read_Cmd_Handle fills the shared cmd2read frame: it takes one address per
 * call from the selected page's list, using a per-page counter in Cmd, then bumps a per-address
 * counter in Tempdata.conect and finishes with a checksum. The click handlers take a control's
 * text or a fixed value, many first confirm through a message box in the chosen language, and pass
 * the text with a register address to Bt_Cmd_Handle. Several choose what to send from values
 * cached in Tempdata.array. timer2read is shared: a full pass over the QDrive page's list switches
 * it off, and several Q-drive buttons switch it back on.
 */
using System;
using System.Windows.Forms;
namespace VALSALIO
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Fills cmd2read as a read request. Field 3 gets READ, field 4 the register address,
        /// fields 5 to 8 zero, and field 10 the checksum. Each call moves the selected tab's
        /// counter forward by one, so successive calls walk that page's address list in order and
        /// start over once the end is reached.
        /// </summary>
        public void Read_Cmd_Handle()
        {


            // Convert.ToString(value, 16) writes lowercase hex without leading zeros, so 26
            // becomes "1a". The address field is built the same way and is read back below with
            // base 16.
            cmd2read[3] = Convert.ToString(READ, 16);
            // The page's Name, not its caption, chooses the address list. A name that matches no
            // case leaves cmd2read[4] holding the address from the previous call.
            string name = tabControl.TabPages[tabControl.SelectedIndex].Name;
            switch (name)
            {
                case "RealTimePage":
                    // The post-increment reads the current slot before advancing, and the check
                    // below resets the counter once it reaches the list length. With a three-entry
                    // list, successive calls send entries 0, 1 and 2, then 0 again. Every page
                    // case below follows this pattern with its own list and counter.
                    cmd2read[4] = Convert.ToString(Cmd.Serial_RealTimePage[Cmd.Serial_RealTimePage_cnt++], 16);
                    if (Cmd.Serial_RealTimePage_cnt >= Cmd.Serial_RealTimePage.Length)
                    {
                        Cmd.Serial_RealTimePage_cnt = 0;
                    }
                    break;

                case "TemperaturePage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_TemperaturePage[Cmd.Serial_TemperaturePage_cnt++], 16);
                    if (Cmd.Serial_TemperaturePage_cnt >= Cmd.Serial_TemperaturePage.Length)
                    {
                        Cmd.Serial_TemperaturePage_cnt = 0;
                    }
                    break;

                case "WarmingRecordPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_WarmingRecordPage[Cmd.Serial_WarmingRecordPage_cnt++], 16);
                    if (Cmd.Serial_WarmingRecordPage_cnt >= Cmd.Serial_WarmingRecordPage.Length)
                    {
                        Cmd.Serial_WarmingRecordPage_cnt = 0;
                    }
                    break;

                case "UserParamPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_UserParamPage[Cmd.Serial_UserParamPage_cnt++], 16);
                    if (Cmd.Serial_UserParamPage_cnt >= Cmd.Serial_UserParamPage.Length)
                    {
                        Cmd.Serial_UserParamPage_cnt = 0;
                    }
                    break;

                case "FactoryParamPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_FactoryParamPage[Cmd.Serial_FactoryParamPage_cnt++], 16);
                    if (Cmd.Serial_FactoryParamPage_cnt >= Cmd.Serial_FactoryParamPage.Length)
                    {
                        Cmd.Serial_FactoryParamPage_cnt = 0;
                    }
                    break;

                case "TechniquePage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_TechniquePage[Cmd.Serial_TechniquePage_cnt++], 16);
                    if (Cmd.Serial_TechniquePage_cnt >= Cmd.Serial_TechniquePage.Length)
                    {
                        Cmd.Serial_TechniquePage_cnt = 0;
                    }
                    break;

                case "MotorPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_MotorPage[Cmd.Serial_MotorPage_cnt++], 16);
                    if (Cmd.Serial_MotorPage_cnt >= Cmd.Serial_MotorPage.Length)
                    {
                        Cmd.Serial_MotorPage_cnt = 0;
                    }
                    break;

                case "QDrivePage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_QDrivePage[Cmd.Serial_QDrivePage_cnt++], 16);
                    if (Cmd.Serial_QDrivePage_cnt >= Cmd.Serial_QDrivePage.Length)
                    {
                        Cmd.Serial_QDrivePage_cnt = 0;
                        // Only the QDrive page stops after one full pass: timer2read is disabled
                        // once its last address has been taken. BtQMode_Click, the FPS and RF
                        // power buttons and BtQinquire_Click enable it again.
                        timer2read.Enabled = false;
                    }
                    break;

                case "QDriveZRPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_QDrivePage_ZR[Cmd.Serial_QDrivePage_ZR_cnt++], 16);
                    if (Cmd.Serial_QDrivePage_ZR_cnt >= Cmd.Serial_QDrivePage_ZR.Length)
                    {
                        Cmd.Serial_QDrivePage_ZR_cnt = 0;
                    }
                    break;
                case "FPGAPage":
                    cmd2read[4] = Convert.ToString(Cmd.Serial_FPGAPage[Cmd.Serial_FPGAPage_cnt++], 16);
                    if (Cmd.Serial_FPGAPage_cnt >= Cmd.Serial_FPGAPage.Length)
                    {
                        Cmd.Serial_FPGAPage_cnt = 0;
                    }
                    break;
                // No address is picked for this page, so the request reuses whatever cmd2read[4]
                // held from the previous call.
                case "HistoryDataPage":
                    break;
            }
            // The hex address is parsed back into a byte to index the per-address counter. The
            // counter is incremented only while it is below CONECTFAIL, so it stops rising at that
            // value. Interlocked makes the increment itself atomic against other threads updating
            // the same entry.
            if (Tempdata.conect[(Convert.ToByte(cmd2read[4], 16))] < CONECTFAIL)
                System.Threading.Interlocked.Increment(ref Tempdata.conect[(Convert.ToByte(cmd2read[4], 16))]);
            // The argument fields are zeroed for a read. The checksum on the next line is computed
            // from the whole array, so it has to stay the last step, after every other field is
            // set.
            cmd2read[5] = cmd2read[6] = cmd2read[7] = cmd2read[8] = "0";
            cmd2read[10] = Convert.ToString(Cmd_crc(cmd2read), 16);
        }

        /// <summary>
        /// Splits the page into two side-by-side boxes, each 5 pixels down from the top. The right
        /// box starts at Width - Width/2, so an odd width is still covered: at width 801 the left
        /// box is 395 wide, and the right box starts at 401 and is 395 wide.
        /// </summary>
        private void RealTimePage_Resize(object sender, EventArgs e)
        {
            GBRealTimeData.SetBounds(0, 5, RealTimePage.Width / 2 - 5, RealTimePage.Height - 5);
            GBSet.SetBounds(RealTimePage.Width - RealTimePage.Width / 2, 5, RealTimePage.Width / 2 - 5, RealTimePage.Height - 5);
        }

        private void TemperaturePage_Resize(object sender, EventArgs e)
        {
            GBWarmingSet.SetBounds(0, 5, TemperaturePage.Width / 2 - 5, TemperaturePage.Height - 5);
            GBTemperatureSet.SetBounds(TemperaturePage.Width - TemperaturePage.Width / 2, 5, TemperaturePage.Width / 2 - 5, TemperaturePage.Height - 5);
        }

        private void FactoryParamPage_Resize(object sender, EventArgs e)
        {
            // One box fills the page, leaving a 5-pixel margin on the right and at the bottom.
            GBFactorySet.SetBounds(0, 5, FactoryParamPage.Width - 5, FactoryParamPage.Height - 5);
        }

        /// <summary>
        /// The left column holds two stacked boxes and the right column holds one full-height box.
        /// The lower-left box starts at Height - Height/2, so at height 601 it starts at 301 and is
        /// 300 tall.
        /// </summary>
        private void TechnologyPage_Resize(object sender, EventArgs e)
        {
            GBbackground.SetBounds(0, 5, TechniquePage.Width / 2 - 5, TechniquePage.Height / 2 - 5);
            GBPumpParam.SetBounds(0, TechniquePage.Height - TechniquePage.Height / 2, TechniquePage.Width / 2 - 5, TechniquePage.Height / 2);
            GBTemperatuerTech.SetBounds(TechniquePage.Width - TechniquePage.Width / 2, 5, TechniquePage.Width / 2 - 5, TechniquePage.Height - 5);
        }

        private void UserParamPage_Resize(object sender, EventArgs e)
        {
            GBUserParam.SetBounds(0, 5, UserParamPage.Width - 5, UserParamPage.Height - 5);
            // The panel fills the whole page, while the group box keeps the same 5-pixel margins
            // as the other pages.
            PanlUserPage.SetBounds(0, 0, UserParamPage.Width, UserParamPage.Height);
        }

        private void WarmingRecordPage_Resize(object sender, EventArgs e)
        {
            GBAlarmCount.SetBounds(0, 5, WarmingRecordPage.Width - 5, WarmingRecordPage.Height - 5);
        }

        /// <summary>
        /// Compares the entered text with two fixed strings and with the six-digit form of
        /// Tempdata.array[44]. Either fixed string gives the same page set, sets level to 2 and
        /// shows the gain controls; the two branches differ only in the role word in the title. A
        /// match on the stored value sends a request instead. Any other text shows a localized
        /// error and stays in the box.
        /// </summary>
        private void BtEngineerLogin_Click(object sender, EventArgs e)
        {
            if (TbPassword_administier.Text == "jptenginner")
            {
                // Clearing before AddRange replaces the whole page set, so pages left out of this
                // list, such as TechniquePage, MotorPage, QDrivePage and FPGAPage, vanish from the
                // tab control.
                tabControl.TabPages.Clear();
                tabControl.TabPages.AddRange(new TabPage[] { RealTimePage, WarmingRecordPage, UserParamPage, FactoryParamPage, TemperaturePage, QDriveZRPage });
                TbPassword_administier.Text = "";
                // The title carries the role word and Version. The box is cleared on the line
                // above, so the typed text does not stay on screen.
                this.Text = "MELTATEC GUI" + " " + "ENGINNER"+" " +Version;
                level = 2;
                Label_Gain.Visible = true;
                Button_increase.Visible = true;
                Button_reduce.Visible = true;
            }
            else if (TbPassword_administier.Text == "jpttechnician")
            {
                tabControl.TabPages.Clear();
                tabControl.TabPages.AddRange(new TabPage[] { RealTimePage, WarmingRecordPage, UserParamPage, FactoryParamPage, TemperaturePage, QDriveZRPage });
                TbPassword_administier.Text = "";
                this.Text = "MELTATEC GUI" + " " + "TECHNICIAN"+" " +Version;
                level = 2;
                Label_Gain.Visible = true;
                Button_increase.Visible = true;
                Button_reduce.Visible = true;
            }
            else if (TbPassword_administier.Text == Tempdata.array[44].ToString("000000"))
            {
                // Reached only when the text equals Tempdata.array[44] zero-padded to six digits;
                // a stored 1234 matches 001234. That same six-character text is sent to address
                // 45.
                Bt_Cmd_Handle(TbPassword_administier.Text, 45);
                TbPassword_administier.Text = "";
            }
            else
            {
                if (RBLanguageEnglish.Checked)
                {
                    MessageBox.Show("Wrong Password.");
                }
                else
                {
                    MessageBox.Show("密码错误。");
                }
            }
        }

        private void BtSetFreq_Click(object sender, EventArgs e)
        {
            // Setting buttons like this one pass the control's raw text and a CMD address to
            // Bt_Cmd_Handle, then blank the control. The text is not checked here, so an empty box
            // still leads to a call with an empty string.
            Bt_Cmd_Handle(NumUDFrequency.Text, CMD.FREQENCY);
            NumUDFrequency.Text = "";
        }

        private void BtSetDuty_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDDuty.Text, CMD.DUTY);
            NumUDDuty.Text = "";
        }

        private void BtSetCurrent_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCurrentSet.Text, CMD.PUMP_CURRENT_SET);
            NumUDCurrentSet.Text = "";
        }

        private void BtQSwitch_Click(object sender, EventArgs e)
        {
            // Sends the opposite of the value last cached in Tempdata.array for this address. A
            // cached value other than 0 or 1 sends nothing. The LD, fan-state and Q-mode toggles
            // below work the same way.
            if (Tempdata.array[CMD.Q_SWITCH] == 0)
            {
                Bt_Cmd_Handle("1", CMD.Q_SWITCH);
            }
            else if (Tempdata.array[CMD.Q_SWITCH] == 1)
            {
                Bt_Cmd_Handle("0", CMD.Q_SWITCH);
            }
        }

        private void BtLDSwitch_Click(object sender, EventArgs e)
        {
            if (Tempdata.array[CMD.LD_SWITCH] == 0)
            {
                Bt_Cmd_Handle("1", CMD.LD_SWITCH);
            }
            else if (Tempdata.array[CMD.LD_SWITCH] == 1)
            {
                Bt_Cmd_Handle("0", CMD.LD_SWITCH);
            }
        }

        private void BtModeSwitch_Click(object sender, EventArgs e)
        {
            // Both language branches make the same decision; the radio button only picks the
            // prompt text. Answering No sends nothing.
            if (RBLanguageEnglish.Checked)
            {
                if (Tempdata.array[CMD.MODE] == 0)
                {
                    if (MessageBox.Show("Switch to Internal Control Mode?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    { 
                        Bt_Cmd_Handle("1", CMD.MODE);
                    }
                }
                else if (Tempdata.array[CMD.MODE] == 1)
                {
                    if (MessageBox.Show("Switch to External Control Mode?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle("0", CMD.MODE);
                    }
                }
            }
            else
            {
                if (Tempdata.array[CMD.MODE] == 0)
                {
                    if (MessageBox.Show("切换成内控模式?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle("1", CMD.MODE);
                    }
                }
                else if (Tempdata.array[CMD.MODE] == 1)
                {
                    if (MessageBox.Show("切换成外控模式?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle("0", CMD.MODE);
                    }
                }
            }
        }

        private void BtMaxFanSpeed_Click(object sender, EventArgs e)
        {
            // An empty box sends nothing. A value below 50 needs confirmation, and 50 or more is
            // sent at once; for example, 40 asks first and 60 does not.
            if (NumUDFanMaxSpeed.Text.Length > 0)
            {
                if (Int32.Parse(NumUDFanMaxSpeed.Text) < 50 )
                {
                    if (RBLanguageEnglish.Checked)
                    {
                        if (MessageBox.Show("Set Fan speed too low may cause machine overheating,leading to alarm，continue? ", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            Bt_Cmd_Handle(NumUDFanMaxSpeed.Text, CMD.FAN_MAX_SPEED);
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("风扇转速过低可能造成机器过热，导致报警，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            Bt_Cmd_Handle(NumUDFanMaxSpeed.Text, CMD.FAN_MAX_SPEED);
                        }
                    }
                }
                else
                {
                    Bt_Cmd_Handle(NumUDFanMaxSpeed.Text, CMD.FAN_MAX_SPEED);
                }
            }
            // Blanked on every path, including when the user declines the low-speed warning.
            NumUDFanMaxSpeed.Text = "";
        }

        private void BtSetInitTime_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDInitTimeSet.Text, CMD.INIT_TIME);
            NumUDInitTimeSet.Text = "";

        }

        private void BtReset_Click(object sender, EventArgs e)
        {
            // The reset button sends the fixed value "0" to CMD.ERROR.
            Bt_Cmd_Handle("0", CMD.ERROR);
        }

        private void BtLD1HAlarmSet_Click(object sender, EventArgs e)
        {
            // The alarm-limit buttons that follow share one pattern: raw text goes to a single CMD
            // address, then the box is blanked.
            Bt_Cmd_Handle(NumUDLD1HAlarmSet.Text, CMD.LD1_H_ALARM);
            NumUDLD1HAlarmSet.Text = "";
        }

        private void BtLD1LAlarmSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLD1LAlarmSet.Text, CMD.LD1_L_ALARM);
            NumUDLD1LAlarmSet.Text = "";
        }

        private void BtCavityHAlarmSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityHAlarmSet.Text, CMD.CAVITY_H_ALARM);
            NumUDCavityHAlarmSet.Text = "";
        }

        private void BtCavityLAlarmSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityLAlarmSet.Text, CMD.CAVITY_L_ALARM);
            NumUDCavityLAlarmSet.Text = "";
        }

        private void BtMachHAlarmSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDMachHAlarmSet.Text, CMD.MACH_H_ALARM);
            NumUDMachHAlarmSet.Text = "";
        }

        private void BtMachLAlarmSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDMachLAlarmSet.Text, CMD.MACH_L_ALARM);
            NumUDMachLAlarmSet.Text = "";
        }

        private void BtLD1Set_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLD1Set.Text, CMD.SET_LD1);
            NumUDLD1Set.Text = "";
        }

        private void BtCAVITYSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCAVITYSet.Text, CMD.SET_CAVITY);
            NumUDCAVITYSet.Text = "";
        }

        private void BtSHGSet_Click(object sender, EventArgs e)
        {
            // CMD.SET_SHG and CMD.SET_THG are also written from NumUDSHG and NumUDTHG by
            // BtSetPointSHG_Click and BtSetPointTHG_Click. Those two handlers leave their boxes
            // filled.
            Bt_Cmd_Handle(NumUDSHGSet.Text, CMD.SET_SHG);
            NumUDSHGSet.Text = "";
        }

        private void BtTHGSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDTHGSet.Text, CMD.SET_THG);
            NumUDTHGSet.Text = "";
        }

        private void BtMaxCurrentSet_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDMaxCurrentSet.Text, CMD.CURRENT_MAX_SET);
            NumUDMaxCurrentSet.Text = "";
        }

        private void BtSN1_Click(object sender, EventArgs e)
        {
            // An empty serial-number box sends nothing. Non-empty text goes through
            // Bt_SN_Cmd_Handle rather than Bt_Cmd_Handle, and the box is blanked only after
            // sending. SN2 and SN3 follow the same rule.
            if (TbSN1.Text.Length > 0)
            {
                Bt_SN_Cmd_Handle(TbSN1.Text, CMD.SN1);
                TbSN1.Text = "";
            }
        }

        private void BtSN2_Click(object sender, EventArgs e)
        {
            if (TbSN2.Text.Length > 0)
            {
                Bt_SN_Cmd_Handle(TbSN2.Text, CMD.SN2);
                TbSN2.Text = "";
            }
        }

        private void BtSN3_Click(object sender, EventArgs e)
        {
            if (TbSN3.Text.Length > 0)
            {
                Bt_SN_Cmd_Handle(TbSN3.Text, CMD.SN3);
                TbSN3.Text = "";
            }
        }

        private void BtTimeCnt_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDTimeCnt.Text, CMD.TIME_CNT);
            NumUDTimeCnt.Text = "";
        }

        private void BtAirPumpFreq_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDAirPumpFreq.Text, CMD.AIRPUMP_FREQ);
            NumUDAirPumpFreq.Text = "";
        }

        private void BtAirPumpDuty_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDAirPumpDuty.Text, CMD.AIRPUMP_DUTY);
            NumUDAirPumpDuty.Text = "";
        }

        private void DateSet_verify(TextBox textBox)
        {
            // Text of any other length is dropped without a message, and the click handler still
            // blanks the box.
            if (textBox.Text.Length == 6)
            {
                // Text that is not a number gets the same message as a date out of range. The
                // year must be above 15, the month 1 to 12, and the day 1 to 31. For
                // example, 240315 splits into 24, 03 and 15. These checks do not compare the day
                // against the length of the month.
                if (Int32.TryParse(textBox.Text, out int DateSet) && (DateSet / 10000 > 15)
                    && ((DateSet % 10000) / 100 >= 1) && ((DateSet % 10000) / 100 <= 12) && (DateSet % 100 >= 1) && (DateSet % 100 <= 31))
                {
                    // The six-character text as typed is sent, not the parsed number, so 240315
                    // goes out as "240315".
                    Bt_Cmd_Handle(textBox.Text, CMD.RTC_DATE_SET);
                }
                else
                {
                    if (RBLanguageEnglish.Checked)
                    {
                        MessageBox.Show("Please enter the correct date.");
                    }
                    else
                    {
                        MessageBox.Show("请输入正确日期。");
                    }
                }
            }
        }
        private void BtRTCDateSet_Click(object sender, EventArgs e)
        {
            // Checking and sending happen in DateSet_verify. The box is blanked afterwards on
            // every outcome, including a rejected date.
            DateSet_verify(TbRTCDateSet_User);
            TbRTCDateSet_User.Text = "";
        }
        private void TimeSet_verify(TextBox textBox)
        {
            // Text of any other length is dropped without a message; for example, a four-digit
            // 2359 shows nothing.
            if (textBox.Text.Length == 6)
            {
                // Text that is not a number gets the same message as a time out of range. The
                // hour must be below 24, and the minute and the second below 60. For example,
                // 235959 passes and 235960 does not.
                if (Int32.TryParse(textBox.Text, out int TimeSet) && (TimeSet / 10000 < 24) && ((TimeSet % 10000) / 100 < 60) && (TimeSet % 100 < 60))
                {
                    // The entered text is sent unchanged, so 093005 keeps its leading zero.
                    Bt_Cmd_Handle(textBox.Text, CMD.RTC_TIME_SET);
                }
                else
                {
                    if (RBLanguageEnglish.Checked)
                    {
                        MessageBox.Show("Please enter the correct time.");
                    }
                    else
                    {
                        MessageBox.Show("请输入正确时间。");
                    }
                }
            }
        }
        private void BtRTCTimeSet_Click(object sender, EventArgs e)
        {
            TimeSet_verify(TbRTCTimeSet);
            TbRTCTimeSet.Text = "";
        }

        private void BtUserLimitDay_Click(object sender, EventArgs e)
        {
            // Uses the literal address 40 rather than a CMD constant.
            Bt_Cmd_Handle(NumUDUserLimitDay_User.Text, 40);
            NumUDUserLimitDay_User.Text = "";
        }

        /// <summary>
        /// Chooses between two requests by comparing Tempdata.array[44] with Tempdata.array[45].
        /// When they are equal, confirming sends "0" to address 45. When they differ, confirming
        /// writes entry 44's value into address 45. Here ToString() has no padding, so a stored
        /// 1234 is sent as "1234", while a matching login sends "001234" to the same address.
        /// </summary>
        private void Code_verify()
        {
            if (RBLanguageEnglish.Checked)
            {
                if (Tempdata.array[44] == Tempdata.array[45])
                {
                    if (MessageBox.Show("Encrypt? Remember your password before encrypting. ", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle("0", 45);
                    }
                }
                else
                {
                    if (MessageBox.Show("Decode?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle(Tempdata.array[44].ToString(), 45);
                    }
                }
            }
            else
            {
                if (Tempdata.array[44] == Tempdata.array[45])
                {

                    if (MessageBox.Show("是否加密？加密前请牢记密码。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle("0", 45);
                    }
                }
                else
                {
                    if (MessageBox.Show("是否解密？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Bt_Cmd_Handle(Tempdata.array[44].ToString(), 45);
                    }
                }
            }
        }

        private void BtCode_Click(object sender, EventArgs e)
        {
            Code_verify();
        }
        /// <summary>
        /// Accepts a new value only if it is six characters long, differs from entry 44 zero-padded
        /// to six digits, and is not "000000". Each failed check shows its own message in the
        /// chosen language. A confirmed value goes to address 44. For example, with 1234 stored,
        /// typing 001234 gives the same-as-old message. Only the text is checked here: its length
        /// and two string comparisons.
        /// </summary>
        private void PasswordReset_verify(TextBox textBox)
        {
            if (RBLanguageEnglish.Checked)
            {
                if (textBox.Text.Length == 6)
                {
                    if (textBox.Text != Tempdata.array[44].ToString("000000"))
                    {
                        if (textBox.Text != "000000")
                        {
                            if (MessageBox.Show("Reset your password?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                Bt_Cmd_Handle(textBox.Text, 44);
                                // The success message appears as soon as Bt_Cmd_Handle returns;
                                // this method reads no reply from the device.
                                MessageBox.Show("Password reset successful, please login again.");
                            }
                        }
                        else
                        {
                            MessageBox.Show("Illegal password. ");
                        }
                    }
                    else
                    {
                        MessageBox.Show("The new password is the same as the old one.");
                    }
                }
                else
                {
                    MessageBox.Show("Password length must be 6 digits.");
                }
            }
            else
            {
                if (textBox.Text.Length == 6)
                {
                    if (textBox.Text != Tempdata.array[44].ToString("000000"))
                    {
                        if (textBox.Text != "000000")
                        {
                            if (MessageBox.Show("是否重置密码？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                Bt_Cmd_Handle(textBox.Text, 44);
                                MessageBox.Show("密码重置成功，请重新登录。");
                            }
                        }
                        else
                        {
                            MessageBox.Show("密码不合法。");
                        }
                    }
                    else
                    {
                        MessageBox.Show("新密码与原密码相同。");
                    }
                }
                else
                {
                    MessageBox.Show("密码长度必须为6位。");
                }
            }
        }

        private void BtPasswordReset_Click(object sender, EventArgs e)
        {
            // The box is blanked after every outcome, including rejection and declining.
            PasswordReset_verify(TbPassword);
            TbPassword.Text = "";
        }

        private void BtFanState_Click(object sender, EventArgs e)
        {
            if (Tempdata.array[CMD.FAN_STATE] == 0)
            {
                Bt_Cmd_Handle("1", CMD.FAN_STATE);
            }
            else if (Tempdata.array[CMD.FAN_STATE] == 1)
            {
                Bt_Cmd_Handle("0", CMD.FAN_STATE);
            }
        }

        private void BtRestoreFactorySet_Click(object sender, EventArgs e)
        {
            if (RBLanguageEnglish.Checked)
            {
                // The restore, save and clear-record handlers share this shape: confirm in the
                // chosen language, then send the fixed value "0" to one command address. Answering
                // No sends nothing.
                if (MessageBox.Show("Restore factory Settings?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.INIT_FACTORY_SET);

                }
            }
            else
            {
                if (MessageBox.Show("是否还原出厂设置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.INIT_FACTORY_SET);
                }
            }
        }

        private void BtSaveFactorySet_Click_1(object sender, EventArgs e)
        {
            if (RBLanguageEnglish.Checked)
            {
                if (MessageBox.Show("Save factory Settings?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.SAVE_FACTORY_SET);

                }
            }
            else
            {
                if (MessageBox.Show("是否保存出厂设置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.SAVE_FACTORY_SET);
                }
            }
        }

        private void BtRecordClr_Click(object sender, EventArgs e)
        {
            if (RBLanguageEnglish.Checked)
            {
                if (MessageBox.Show("Clear the alarm record?", "Hint", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.ERASE_ERR_RECORD);
                }
            }
            else
            {
                if (MessageBox.Show("是否清除报警记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Bt_Cmd_Handle("0", CMD.ERASE_ERR_RECORD);
                }
            }
        }

        private void BtLDPParam_Click(object sender, EventArgs e)
        {
            // The PID and output-limit buttons send the box text but leave it in place, unlike the
            // setting buttons above that blank their box.
            Bt_Cmd_Handle(NumUDLDPParam.Text, CMD.LD_P_SET);
        }

        private void BtLDIParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLDIParam.Text, CMD.LD_I_SET);
        }

        private void BtLDDParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLDDParam.Text, CMD.LD_D_SET);
        }

        private void BtLDHighLimitParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLDHighLimitParam.Text, CMD.LD_OUTLIMITHIGT_SET);
        }

        private void BtLDLowLimitParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDLDLowLimitParam.Text, CMD.LD_OUTLIMITLOW_SET);
        }

        private void BtCavityPParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityPParam.Text, CMD.CAVITY_P_SET);
        }

        private void BtCavityIParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityIParam.Text, CMD.CAVITY_I_SET);
        }

        private void BtCavityDParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityDParam.Text, CMD.CAVITY_D_SET);
        }

        private void BtCavityHighLimitParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityHighLimitParam.Text, CMD.CAVITY_OUTLIMITHIGT_SET);
        }

        private void BtCavityLowLimitParam_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCavityLowLimitParam.Text, CMD.CAVITY_OUTLIMITLOW_SET);
        }

        private void BtCurrentGain_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCurrentGain.Text, CMD.GAIN_SET);
        }

        private void BtAddStep_Click(object sender, EventArgs e)
        {
            // The step and point buttons also keep the entered value in their boxes after sending.
            Bt_Cmd_Handle(NumUDAddStep.Text, CMD.CMD_ADD_POSITION);
        }

        private void BtReduceStep_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDReduceStep.Text, CMD.CMD_REDUCE_POSITION);
        }

        private void BtSetStep_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDSetNumUDSetPostion.Text, CMD.CMD_SET_POSITION);

        }
        private void BtSetPoint_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDSetPoint.Text, CMD.CMD_SET_POINT);
        }

        private void BtSetMaxPoint_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDSetMaxPoint.Text, CMD.CMD_SET_MAX_POINT);
        }
        private void BtSetPointSHG_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDSHG.Text, CMD.SET_SHG);
        }
        private void BtSetPointTHG_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDTHG.Text, CMD.SET_THG);
        }
        private void BtSetCrystleTime_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDCrystleTime.Text, CMD.CMD_SET_POSITION_TIME);
        }
        private void BtQMode_Click(object sender, EventArgs e)
        {
            // After the toggle, the handler re-enables timer2read even when nothing was sent
            // because the cached value was neither 0 nor 1.
            if (Tempdata.array[CMD.CMD_Q_MODE] == 0)
            {
                Bt_Cmd_Handle("1", CMD.CMD_Q_MODE);
            }
            else if (Tempdata.array[CMD.CMD_Q_MODE] == 1)
            {
                Bt_Cmd_Handle("0", CMD.CMD_Q_MODE);
            }
            timer2read.Enabled = true;
        }
        private void BtFPSWidth_Click(object sender, EventArgs e)
        {
            // The FPS and RF power buttons blank their box, then re-enable timer2read, which a
            // full pass over the QDrive page's list switches off in Read_Cmd_Handle.
            Bt_Cmd_Handle(NumUDFPSWidth.Text, CMD.CMD_FPS_WIDTH);
            NumUDFPSWidth.Text = "";
            timer2read.Enabled = true;
        }
        private void BtFPSLenth_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDFPSLenth.Text, CMD.CMD_FPS_LENTH);
            NumUDFPSLenth.Text = "";
            timer2read.Enabled = true;
        }
        private void FPSWindow_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDFPSWindow.Text, CMD.CMD_FPS_WINDOW);
            NumUDFPSWindow.Text = "";
            timer2read.Enabled = true;
        }
        private void BtBtRFPower_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDRFPower.Text, CMD.CMD_RF_POWER);
            NumUDRFPower.Text = "";
            timer2read.Enabled = true;
        }
        private void BtAdvanceRFPower_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDAdvanceRFPower.Text, CMD.CMD_ADVANCE_RF_POWER);
            NumUDAdvanceRFPower.Text = "";
            timer2read.Enabled = true;
        }
        private void BtQinquire_Click(object sender, EventArgs e)
        {
            // Only re-enables timer2read; this button sends no request itself.
            timer2read.Enabled = true;
        }
        private void BtFPSLenth_ZR_Click(object sender, EventArgs e)
        {
            // The ZR variants send and blank their box, but do not touch timer2read.
            Bt_Cmd_Handle(NumUDFPSLenth_ZR.Text, CMD.CMD_Q_ZR_FPS_LENTH);
            NumUDFPSLenth_ZR.Text = "";
        }
        private void FPSWindow_ZR_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDFPSWindow_ZR.Text, CMD.CMD_Q_ZR_FPS_WINDOW);
            NumUDFPSWindow_ZR.Text = "";
        }
        private void BtAdvanceRFPower_ZR_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDAdvanceRFPower_ZR.Text, CMD.CMD_Q_ZR_ADVANCE_RF_POWER);
            NumUDAdvanceRFPower_ZR.Text = "";
        }
        private void Button_big_range_Click(object sender, EventArgs e)
        {
            // Both range buttons write to the same address and differ only in the fixed value
            // passed, "70" or "71".
            Bt_Cmd_Handle("70", CMD.CMD_Q_ZR_RANGE);
        }

        private void Button_small_range_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle("71", CMD.CMD_Q_ZR_RANGE);
        }

        private void Button_AdvanceRFPower_increase_Click(object sender, EventArgs e)
        {
            // The increase buttons pass "12" and the reduce buttons pass "11". The same pair is
            // used for both the RF power gain and the gain address.
            Bt_Cmd_Handle("12", CMD.CMD_Q_ZR_ADVANCE_RF_POWER_GAIN);
        }

        private void Button_Button_AdvanceRFPower_reduce_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle("11", CMD.CMD_Q_ZR_ADVANCE_RF_POWER_GAIN);
        }

        private void Button_increase_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle("12", CMD.CMD_Q_ZR_GAIN);
        }

        private void Button_reduce_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle("11", CMD.CMD_Q_ZR_GAIN);
        }

        private void Button_inquire_temp_Click(object sender, EventArgs e)
        {
            // Both inquire buttons send the fixed value "1", each to its own address.
            Bt_Cmd_Handle("1", CMD.CMD_Q_ZR_INQUIRE_TEMP);
        }

        private void Button_inquire_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle("1", CMD.CMD_Q_ZR_INQUIRE);
        }

        private void Button_save_q_Click(object sender, EventArgs e)
        {
            // The prompt is shown in Chinese only; this handler does not check the language radio
            // button.
            if (MessageBox.Show("是否保存Q驱参数？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Bt_Cmd_Handle("1", CMD.CMD_Q_ZR_data_save);
            }
        }


        private void BtFPGA_CtrlMode_Click(object sender, EventArgs e)
        {
            // The FPGA buttons send the box text and leave both the box and timer2read unchanged.
            Bt_Cmd_Handle(NumUDFPGA_CtrlMode.Text, CMD.CMD_FPGA_CTL_MODE);
        }

        private void BtEQ_Width_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDEQ_Width.Text, CMD.CMD_FPGA_EQ_DUTY);

        }

        private void BtPWMFreq_Click(object sender, EventArgs e)
        {
            Bt_Cmd_Handle(NumUDPWMFreq.Text, CMD.CMD_FPGA_PWM_FREQ);
        }
    }
}
