/*
 * Refreshes the form's labels, progress bar and buttons from the shared Tempdata.array values on
 * each timer tick, so the display follows whatever the communication code last stored there. There
 * are two parallel branches: English when RBLanguageEnglish is checked, Chinese otherwise. Each
 * first updates the port button and the connection-status strip, then fills only the controls of
 * the currently selected tab page. Raw integers become display values through fixed tenths or
 * hundredths scaling, digit splitting for version numbers, and string insertion for dates and
 * times. Each value goes to Text2Show or Text1Show together with its Tempdata.conect entry. The
 * handler also writes back into Tempdata.array, forcing two slots on link loss and rewriting
 * offset-encoded temperatures, so other readers of those slots see the changed values.
 */
using System;
using System.Windows.Forms;

namespace VALSALIO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Control properties are assigned directly in this handler, so the timer must raise it on
        /// the thread that owns the form. Everything shown comes from Tempdata.array, Tempdata's
        /// serial-number strings, level and Communicate_Fail_Cnt. Only the selected page is
        /// refreshed, so a page that has just been selected shows its old text until the next tick
        /// fills it.
        /// </summary>
        private void Timer2Show_Tick(object sender, EventArgs e)   //定时器用于显示数据对应到文本上
        {
            // Scratch value reused by every scaled reading. Each block assigns it just before use,
            // so nothing carries over from one label to the next.
            double real;
            // Scratch string for the formatted date and time text.
            string s1;
            // The English and Chinese branches mirror each other with translated labels, but they
            // are not identical. Only the Chinese branch has MotorPage and FPGAPage cases and the
            // extra TechniquePage fields, and the English TechniquePage sets its labels without
            // Text2Show.
            if (RBLanguageEnglish.Checked == true)
            {
                // The caption follows the live port state rather than a stored flag, so it
                // corrects itself on the next tick wherever the port was opened or closed.
                if (SpCom.IsOpen)
                {
                    btnopenport.Text = "Close COM";
                }
                else
                {
                    btnopenport.Text = "Open COM";
                }

                // The link counts as lost only above 60, so a counter of exactly 60 still reads as
                // connected and 61 is the first failing value. The counter is changed outside this
                // method, so the time that 60 represents depends on how often it is incremented
                // there.
                if (Communicate_Fail_Cnt > 60)
                {
                    TsLabCommunicate.Text = "Connection Status: Fail";
                    // These writes change the shared array, not just the display. Slot 34 becomes
                    // 1 and slot 43 becomes 1, so later in this same tick the RealTimePage code
                    // reads them as running and as an unlimited validity period, which enables
                    // BtQSwitch and BtLDSwitch. The machine-state label still reads Disconnect
                    // because that test checks the counter before slot 34.
                    Tempdata.array[34] = 1;
                    Tempdata.array[43] = 1;
                }
                else
                {
                    TsLabCommunicate.Text = "Connection Status: Succeed";
                }



                // Pages are matched by their Name string, so a TabPage whose name matches no case
                // gets nothing refreshed beyond the lines above. SelectedIndex must point at an
                // existing page; with no selection (-1) the indexer throws.
                switch (tabControl.TabPages[tabControl.SelectedIndex].Name)
                {
                    /* 实时状态控件赋值*/
                    case "RealTimePage":
                        {
                            // Row 0 of Str_Error is used in this branch and row 1 in the Chinese
                            // one. The alarm code in slot 13 is used directly as the column index,
                            // so it must lie within the array's second dimension, or this line
                            // throws outside any try.
                            LabWarmmingText.Text = Text2Show(Tempdata.conect[13], "   Alarm: ", Str_Error[0, Tempdata.array[13]]);

                            // Raw values above 1000 are treated as negative temperatures stored as
                            // an offset and decoded as 1000 minus raw. Raw 1050 becomes -50 and
                            // shows as -5℃, while raw 1000 itself stays 100℃. The decoded value is
                            // written back into the array, and since it is now negative it fails
                            // this test on the next tick and is not converted twice until new data
                            // overwrites the slot.
                            if (Tempdata.array[8] > 1000)
                                Tempdata.array[8] = 1000 - Tempdata.array[8];
                            // Slot 8 is in tenths of a degree, so 253 becomes 25.3.
                            // real.ToString() follows the current culture, so the decimal mark may
                            // be a comma, and whole results print without a fraction (250 gives
                            // 25).
                            real = Tempdata.array[8] / (Math.Pow(10, 1));
                            // This call and the MACH one below join the unit onto the value string
                            // and use the three-argument Text2Show. Most other lines pass the unit
                            // as a separate fourth argument.
                            LabLD1Temp.Text = Text2Show(Tempdata.conect[8], "  LD1 temperature: ", real.ToString() + "℃");

                            // Slot 35 uses the same offset decoding and write-back as slot 8.
                            if (Tempdata.array[35] > 1000)
                                Tempdata.array[35] = 1000 - Tempdata.array[35];
                            real = Tempdata.array[35] / (Math.Pow(10, 1));
                            LabMachTemp.Text = Text2Show(Tempdata.conect[35], "  MACH temperature: ", real.ToString() + "℃");

                            // Slot 17 uses the same offset decoding and write-back as slot 8.
                            if (Tempdata.array[17] > 1000)
                                Tempdata.array[17] = 1000 - Tempdata.array[17];
                            real = Tempdata.array[17] / (Math.Pow(10, 1));
                            LabCavityTemp.Text = Text2Show(Tempdata.conect[17], "Cavity temperature: ", real.ToString(), "℃");

                            // SHG and THG readings are in hundredths of a degree, so 4512 becomes
                            // 45.12. They get no offset decoding for negative values.
                            real = Tempdata.array[28] / (Math.Pow(10, 2));
                            LabSHGTemp.Text = Text2Show(Tempdata.conect[28], "     SHG temperature: ", real.ToString(), "℃");

                            real = Tempdata.array[29] / (Math.Pow(10, 2));
                            LabTHGTemp.Text = Text2Show(Tempdata.conect[29], "     THG temperature: ", real.ToString(), "℃");


                            // The counter is tested before slot 34 on purpose. Slot 34 was forced
                            // to 1 above when the link failed, so testing it first would wrongly
                            // show Running for a lost link.
                            if (Communicate_Fail_Cnt > 60)
                            {
                                LabStartingState.Text = "Machine State: Disconnect";
                            }
                            else if (Tempdata.array[34] == 0)
                            {
                                LabStartingState.Text = "Machine State: Initializing";
                            }
                            else
                            {
                                LabStartingState.Text = "Machine State: Running";
                            }

                            //授权启动
                            if (Tempdata.array[43] == 1)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", "Forever");
                            else if (Tempdata.array[43] == 2)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", Tempdata.array[42].ToString(), " Day");
                            else if (Tempdata.array[43] == 0)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", "End");

                            // Slot 43 picks the validity text above: 1 shows an unlimited period,
                            // 2 shows the remaining days from slot 42, 0 shows the end state, and
                            // any other value leaves the label unchanged. The Q and LD switch
                            // buttons are disabled while validity has ended (slot 43 is 0) or the
                            // machine is still initializing (slot 34 is 0); every other
                            // combination enables both.
                            if (Tempdata.array[43] == 0 || Tempdata.array[34] == 0)
                            {
                                BtQSwitch.Enabled = false;
                                BtLDSwitch.Enabled = false;
                            }
                            else
                            {
                                BtQSwitch.Enabled = true;
                                BtLDSwitch.Enabled = true;
                            }

                            //授权结束

                            real = Tempdata.array[15] / (Math.Pow(10, 1));
                            // Slots 15 and 48 hold currents in tenths of an ampere, so 123 shows
                            // as 12.3A.
                            LabCurrentTemp.Text = Text2Show(Tempdata.conect[15], "          Current: ", real.ToString(), "A");

                            real = Tempdata.array[48] / (Math.Pow(10, 1));
                            LabFactoryCurrentSet.Text = Text2Show(Tempdata.conect[48], "  Factory Current: ", real.ToString(), "A");

                            real = Tempdata.array[14] / (Math.Pow(10, 1));
                            // Slot 14 is the run-time counter in tenths of an hour, so 15 shows as
                            // 1.5H.
                            LabTimeCnt.Text = Text2Show(Tempdata.conect[14], "            Timer: ", real.ToString(), "H");

                            // Slot 0 packs both board versions as decimal digits, and integer
                            // division drops each remainder. For 123456789 the main version is
                            // 123456789/100000000 = 1, then 23456789/10000000 = 2, then
                            // 3456789/100000 = 34, giving 1.2.34.
                            LabMainVersionText.Text = Text2Show(Tempdata.conect[0], "Main Control Version: ", (Tempdata.array[0] / 100000000).ToString()
                                + "." + (Tempdata.array[0] % 100000000 / 10000000).ToString() + "." + (Tempdata.array[0] % 10000000 / 100000).ToString());
                            // The TEC version comes from the low four digits of the same slot. For
                            // 123456789 that is 6789/1000 = 6, 789/100 = 7 and 89, giving 6.7.89.
                            // The ten-thousands digit (5 here) appears in neither string, and both
                            // labels pass conect[0] because they read the same slot.
                            LabTECVersionText.Text = Text2Show(Tempdata.conect[0], "TEC Control Version: ", (Tempdata.array[0] % 10000 / 1000).ToString()
                                + "." + (Tempdata.array[0] % 1000 / 100).ToString() + "." + (Tempdata.array[0] % 100).ToString());

                            try
                            {
                                // Joins the three serial-number parts into one string. Any
                                // exception here is swallowed and the label keeps its previous
                                // text.
                                LabSnNumber.Text = Text2Show(Tempdata.conect[12], "      SN Number: ", Tempdata.SerialNumber1 + Tempdata.SerialNumber2 + Tempdata.SerialNumber3);
                            }
                            catch
                            {
                            }

                            try
                            {
                                // Turns a YYMMDD integer into 20YY-MM-DD. The dash at index 4 goes
                                // in before the one at index 2 so the first insert does not shift
                                // the second position, and the 20 prefix comes last for the same
                                // reason. A value with fewer than four digits makes Insert(4)
                                // throw, and the catch then shows the label with an empty date.
                                s1 = Tempdata.array[38].ToString().Insert(4, "-").Insert(2, "-").Insert(0, "20");
                                LabRTCDate.Text = Text2Show(Tempdata.conect[38], "              Date: ", s1);
                            }
                            catch
                            {
                                LabRTCDate.Text = Text2Show(Tempdata.conect[38], "              Date: ", "");
                            }

                            try
                            {
                                // The integer form drops a leading zero of the hour, so the digits
                                // are padded back before the colons go in.
                                s1 = Tempdata.array[39].ToString();
                                // Pads with leading zeros to six characters. 93005 has length 5,
                                // so one zero is added to give 093005, and the colons then make
                                // 09:30:05. Values of six or more digits skip the loop. Unlike the
                                // date, a failure here leaves the label untouched.
                                for (int Index = 6 - Tempdata.array[39].ToString().Length; Index > 0; Index--)
                                {
                                    s1 = s1.Insert(0, "0");
                                }
                                // Index 4 goes first, then index 2, because inserting at 2 first
                                // would push the later position one place right.
                                s1 = s1.Insert(4, ":").Insert(2, ":");
                                LabRTCTime.Text = Text2Show(Tempdata.conect[39], "         Time: ", s1);
                            }
                            catch
                            {
                            }

                            // The startup progress bar is driven only while no alarm is active
                            // (slot 13 is 0). With any alarm code it is reset to zero in the else
                            // branch.
                            if (Tempdata.array[13] == 0)
                            {
                                // Slot 34 of 0 means the machine is still initializing, so
                                // progress is elapsed count over wait time.
                                if (Tempdata.array[34] == 0)
                                {
                                    try
                                    {
                                        PBInitTimeCnt.Minimum = 0;
                                        // Slot 81 is the wait time in minutes (shown with a min
                                        // suffix further down), so times 60 gives the bar maximum
                                        // in seconds, and slot 47 is read on that scale. With 5
                                        // minutes the maximum is 300, and 150 in slot 47 shows
                                        // 150*100/300 = 50%.
                                        PBInitTimeCnt.Maximum = Tempdata.array[81] * 60;
                                        // Maximum is set before Value so the new range is already
                                        // in place. A value outside Minimum..Maximum makes the
                                        // ProgressBar throw ArgumentOutOfRangeException, the empty
                                        // catch swallows it, and the percentage label keeps its
                                        // old text. A wait time of 0 gives a maximum of 0, so even
                                        // an accepted Value of 0 leads to a division by zero on
                                        // the next line, which is swallowed the same way.
                                        PBInitTimeCnt.Value = Tempdata.array[47];
                                        // The multiply by 100 comes before the integer divide, so
                                        // the result is a whole percent instead of 0. Fractions
                                        // are truncated, so 299 of 300 shows 99, not 100.
                                        LabProcess.Text = Text2Show(Tempdata.conect[47], "Progress: ", (PBInitTimeCnt.Value * 100 / PBInitTimeCnt.Maximum).ToString(), "%");
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (Tempdata.array[34] == 1)
                                {
                                    try
                                    {
                                        PBInitTimeCnt.Minimum = 0;
                                        // Once initialization has finished (slot 34 is 1) the bar
                                        // is pinned full with a fixed 60 of 60, which always shows
                                        // 100%. Any other nonzero slot 34 value leaves the bar and
                                        // label as they were.
                                        PBInitTimeCnt.Maximum = 60;
                                        PBInitTimeCnt.Value = 60;
                                        LabProcess.Text = Text2Show(Tempdata.conect[47], "Progress: ", (PBInitTimeCnt.Value * 100 / PBInitTimeCnt.Maximum).ToString(), "%");
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // Minimum is only ever set to 0, so assigning 0 cannot fall
                                // outside the range and needs no try. The label text is fixed
                                // rather than computed, so no division happens here.
                                PBInitTimeCnt.Value = 0;
                                LabProcess.Text = Text2Show(Tempdata.conect[47], "Progress: ", "0%");
                            }

                            // Frequency and duty in slots 1 and 2 are shown as raw integers with
                            // no scaling.
                            LabFrequency.Text = Text2Show(Tempdata.conect[1], "Frequency: ", Tempdata.array[1].ToString(), "KHz");
                            LabDuty.Text = Text2Show(Tempdata.conect[2], "  Duty: ", Tempdata.array[2].ToString(), "%");

                            // Caps the current-setting spinner at the maximum current in slot 7,
                            // which is in tenths, so 150 allows up to 15.0. The int is cast to
                            // decimal before dividing, so the tenth survives; integer division
                            // first would give 15 for 155.
                            NumUDCurrentSet.Maximum = (Decimal)Tempdata.array[7] / 10;
                            real = Tempdata.array[16] / (Math.Pow(10, 1));
                            // Slot 16 is the set current in tenths of an ampere, kept separate
                            // from the live current in slot 15.
                            SETCURRENT.Text = Text2Show(Tempdata.conect[16], "Current Set: ", real.ToString(), "A");

                            // Switch slots 6, 4 and 5 are compared only against zero. Zero shows
                            // closed (external for the control mode); any other value shows open
                            // (internal).
                            if (Tempdata.array[6] == 0x00)
                            {
                                LabLDSwitch.Text = Text2Show(Tempdata.conect[6], "LD Switch: ", "CLOSE");
                            }
                            else
                            {
                                LabLDSwitch.Text = Text2Show(Tempdata.conect[6], "LD Switch: ", "OPEN");
                            }

                            if (Tempdata.array[4] == 0x00)
                            {
                                LabQSwitch.Text = Text2Show(Tempdata.conect[4], "Q Switch: ", "CLOSE");
                            }
                            else
                            {
                                LabQSwitch.Text = Text2Show(Tempdata.conect[4], "Q Switch: ", "OPEN");
                            }

                            if (Tempdata.array[5] == 0x00)
                            {
                                LabModeSwitch.Text = Text2Show(Tempdata.conect[5], "Control Mode: ", "External");
                            }
                            else
                            {
                                LabModeSwitch.Text = Text2Show(Tempdata.conect[5], "Control Mode: ", "Internal");
                            }

                            // Slot 81 is the same wait time that scales the progress bar above.
                            LabInitTime.Text = Text2Show(Tempdata.conect[81], "Initialization time: ", Tempdata.array[81].ToString(), " min");
                            // Fan maximum speed in slot 54 is a raw percentage.
                            LabFanMaxSpeed.Text = Text2Show(Tempdata.conect[54], "   Fan Max Speed: ", Tempdata.array[54].ToString(), "%");
                        }
                        break;
                    /* 设定控件赋值*/
                    case "TemperaturePage":
                        {
                            // Alarm limits and set points in slots 19, 77, 25, 80, 21, 79, 10 and
                            // 30 are in tenths of a degree, so 450 shows as 45. Unlike the live
                            // readings, these slots get no 1000-offset decoding.
                            real = Tempdata.array[19] / (Math.Pow(10, 1));
                            LabLD1HAlarmSet.Text = Text2Show(Tempdata.conect[19], "LD1 Upper Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[77] / (Math.Pow(10, 1));
                            LabLD1LAlarmSet.Text = Text2Show(Tempdata.conect[77], "LD1 Floor Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[25] / (Math.Pow(10, 1));
                            LabCavityHAlarmSet.Text = Text2Show(Tempdata.conect[25], "Cavity Upper Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[80] / (Math.Pow(10, 1));
                            LabCavityLAlarmSet.Text = Text2Show(Tempdata.conect[80], "Cavity Floor Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[21] / (Math.Pow(10, 1));
                            LabMachHAlarmSet.Text = Text2Show(Tempdata.conect[21], "MACH Upper Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[79] / (Math.Pow(10, 1));
                            LabMachLAlarmSet.Text = Text2Show(Tempdata.conect[79], "MACH Floor Limit: ", real.ToString(), "℃");

                            real = Tempdata.array[10] / (Math.Pow(10, 1));
                            LabLD1SET.Text = Text2Show(Tempdata.conect[10], "LD1 Setting Temperature: ", real.ToString(), "℃");

                            real = Tempdata.array[30] / (Math.Pow(10, 1));
                            LabCavitySET.Text = Text2Show(Tempdata.conect[30], "Cavity Setting Temperature: ", real.ToString(), "℃");

                            // SHG and THG set points are in hundredths of a degree, the same scale
                            // as their live readings.
                            real = Tempdata.array[26] / (Math.Pow(10, 2));
                            LabSHGSET.Text = Text2Show(Tempdata.conect[26], "SHG Setting Temperature: ", real.ToString(), "℃");

                            real = Tempdata.array[27] / (Math.Pow(10, 2));
                            LabTHGSET.Text = Text2Show(Tempdata.conect[27], "THG Setting Temperature: ", real.ToString(), "℃");


                        }
                        break;
                    case "WarmingRecordPage":
                        {
                            // The record-clear button is shown only while level is nonzero. level
                            // is set outside this method, so the button follows it within one
                            // tick.
                            if (level == 0)
                            {
                                BtRecordClr.Visible = false;
                            }
                            else
                            {
                                BtRecordClr.Visible = true;
                            }
                            // Each alarm record slot is shown as a bare integer with no unit,
                            // paired with its own conect entry.
                            LabCavityH.Text = Text2Show(Tempdata.conect[82], " Cavity High Temperature Alarm: ", Tempdata.array[82].ToString());
                            LabCavityL.Text = Text2Show(Tempdata.conect[83], "Cavity Low Temperature Alarm: ", Tempdata.array[83].ToString());
                            LabLD1H.Text = Text2Show(Tempdata.conect[84], " LD1 High Temperature Alarm: ", Tempdata.array[84].ToString());
                            LabLD1L.Text = Text2Show(Tempdata.conect[85], "LD1 Low Temperature Alarm: ", Tempdata.array[85].ToString());
                            LabMachH.Text = Text2Show(Tempdata.conect[88], " MACH High Temperature Alarm: ", Tempdata.array[88].ToString());
                            LabMachL.Text = Text2Show(Tempdata.conect[89], "MACH Low Temperature Alarm: ", Tempdata.array[89].ToString());
                            LabPowerH.Text = Text2Show(Tempdata.conect[90], "     High Voltage Alarm: ", Tempdata.array[90].ToString());
                            LabPowerL.Text = Text2Show(Tempdata.conect[91], "    Low Voltage Alarm: ", Tempdata.array[91].ToString());
                            Lab485.Text = Text2Show(Tempdata.conect[92], "                485 Alarm: ", Tempdata.array[92].ToString());
                            LabCurrent.Text = Text2Show(Tempdata.conect[93], "LD Overcurrent Alarm: ", Tempdata.array[93].ToString());
                            LabInitail.Text = Text2Show(Tempdata.conect[94], " Initialization Fail Alarm: ", Tempdata.array[94].ToString());
                        }
                        break;
                    //工厂页面
                    case "FactoryParamPage":
                        {
                            // Supply voltage in slot 67 is in tenths of a volt, so 241 shows as
                            // 24.1V.
                            real = Tempdata.array[67] / (Math.Pow(10, 1));
                            LabVoltage.Text = Text2Show(Tempdata.conect[67], "     Voltage: ", real.ToString(), "V");

                            // Each serial-number part gets its own conect entry (12, 22, 23). The
                            // combined label below reuses entry 12 and is wrapped in a try like
                            // its real-time counterpart.
                            LabSN1.Text = Text2Show(Tempdata.conect[12], "     SN1: ", Tempdata.SerialNumber1);
                            LabSN2.Text = Text2Show(Tempdata.conect[22], "     SN2: ", Tempdata.SerialNumber2);
                            LabSN3.Text = Text2Show(Tempdata.conect[23], "     SN3: ", Tempdata.SerialNumber3);
                            try
                            {
                                LabSnNumber_Fact.Text = Text2Show(Tempdata.conect[12], "   SN Number: ", Tempdata.SerialNumber1 + Tempdata.SerialNumber2 + Tempdata.SerialNumber3);
                            }
                            catch
                            {
                            }

                            // Slot 7 is the same maximum current that caps NumUDCurrentSet on the
                            // real-time page, here in tenths of an ampere.
                            real = Tempdata.array[7] / (Math.Pow(10, 1));
                            LabMaxCurrent.Text = Text2Show(Tempdata.conect[7], " Max Current: ", real.ToString(), "A");

                            real = Tempdata.array[14] / (Math.Pow(10, 1));
                            LabTimeCnt_Factory.Text = Text2Show(Tempdata.conect[14], "Running Time: ", real.ToString(), "H");

                            // Air pump frequency and duty are whole numbers. Copying them into
                            // real only changes the type for ToString and applies no scaling.
                            real = Tempdata.array[31];
                            LabAirPumpFreq.Text = Text2Show(Tempdata.conect[31], "Air Pump Frequency: ", real.ToString(), "KHz");

                            real = Tempdata.array[32];
                            LabAirPumpDuty.Text = Text2Show(Tempdata.conect[32], " Air Pump Duty: ", real.ToString(), "%");

                            // Fan state is compared with zero only: 0 shows closed, any other
                            // value open.
                            if (Tempdata.array[51] == 0)
                            {
                                LabFanState.Text = Text2Show(Tempdata.conect[51], "       Fan State: ", "CLOSE");
                            }
                            else
                            {
                                LabFanState.Text = Text2Show(Tempdata.conect[51], "       Fan State: ", "OPEN");
                            }

                            // These two captions carry no value. They are rewritten on every tick
                            // while this page is selected.
                            LabRestoreFactorySet.Text = "    Restore Factory Settings: ";
                            LabSaveFactorySet.Text = "       Save Factory Settings: ";

                        }
                        break;
                    //密码页面
                    case "UserParamPage":
                        {
                            // The user panel is shown when slot 44 equals slot 45, or whenever
                            // level is nonzero. Otherwise it is hidden again on every tick, so
                            // showing it from elsewhere lasts only until the next refresh.
                            if (Tempdata.array[44] == Tempdata.array[45] || level != 0)
                            {
                                PanlUserPage.Show();
                            }
                            else
                            {
                                PanlUserPage.Hide();
                            }

                            try
                            {
                                // Uses the same YYMMDD to 20YY-MM-DD inserts as the real-time date
                                // label, including the empty date on failure.
                                s1 = Tempdata.array[38].ToString().Insert(4, "-").Insert(2, "-").Insert(0, "20");
                                LabRTCDateSet.Text = Text2Show(Tempdata.conect[38], "    Date: ", s1);
                            }
                            catch
                            {
                                LabRTCDateSet.Text = Text2Show(Tempdata.conect[38], "    Date: ", "");
                            }

                            try
                            {
                                // Uses the same six-digit padding and colon inserts as the
                                // real-time time label; a failure leaves this label unchanged.
                                s1 = Tempdata.array[39].ToString();
                                for (int Index = 6 - Tempdata.array[39].ToString().Length; Index > 0; Index--)
                                {
                                    s1 = s1.Insert(0, "0");
                                }
                                s1 = s1.Insert(4, ":").Insert(2, ":");
                                LabRTCTimeSet.Text = Text2Show(Tempdata.conect[39], "    Time: ", s1);
                            }
                            catch
                            {
                            }

                            // Compares the same two slots as the panel test, but through their
                            // string forms, which for integers gives the same answer as comparing
                            // the numbers. Equal slots show Encrypt, different ones Decode.
                            if (Tempdata.array[44].ToString() == Tempdata.array[45].ToString())
                            {
                                BtCode.Text = "Encrypt";
                            }
                            else
                            {
                                BtCode.Text = "Decode";
                            }

                            // At level 0 the password is masked. Otherwise slot 44 is shown
                            // zero-padded to six digits by the "000000" format, so 42 becomes
                            // 000042.
                            if (level == 0)
                            {
                                LabPassWorld.Text = "Machine Password:  ****** ";
                            }
                            else
                            {
                                LabPassWorld.Text = Text2Show(Tempdata.conect[44], "Machine Password: ", Tempdata.array[44].ToString("000000"));
                            }
                            //授权使用
                            if (Tempdata.array[43] == 1)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", "Forever");
                            else if (Tempdata.array[43] == 2)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", Tempdata.array[42].ToString(), " Day");
                            else if (Tempdata.array[43] == 0)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "Validity Period: ", "End");
                        }
                        break;
                    /**操控**/
                    case "TechniquePage":
                        {
                            // Dividing by 10D scales by tenths exactly as Math.Pow(10, 1) does
                            // elsewhere, so 15 becomes 1.5. These English labels are set directly
                            // without Text2Show, so no conect entry is passed for them.
                            real = Tempdata.array[56] / 10D;
                            LabCurrentGain.Text = "Current Gain Factor: " + real.ToString();

                            real = Tempdata.array[57] / 10D;
                            LabLDPParam.Text = "LD Temperature Control P: " + real.ToString();

                            real = Tempdata.array[58] / 10D;
                            LabLDIParam.Text = "LD Temperature Control I: " + real.ToString();

                            real = Tempdata.array[59] / 10D;
                            LabLDDParam.Text = "LD Temperature Control D: " + real.ToString();

                            real = Tempdata.array[64] / 10D;
                            // Slot 64 is the LD high output limit and 63 the low one; the cavity
                            // limits below likewise use 66 for high and 65 for low.
                            LabLDHighLimitParam.Text = "   LD Output Limit High: " + real.ToString();

                            real = Tempdata.array[63] / 10D;
                            LabLDLowLimitParam.Text = "    LD Output Limit Low: " + real.ToString();

                            real = Tempdata.array[60] / 10D;
                            LabCavityPParam.Text = "Cavity Temperature Control P: " + real.ToString();

                            real = Tempdata.array[61] / 10D;
                            LabCavityIParam.Text = "Cavity Temperature Control I: " + real.ToString();

                            real = Tempdata.array[62] / 10D;
                            LabCavityDParam.Text = "Cavity Temperature Control D: " + real.ToString();

                            real = Tempdata.array[66] / 10D;
                            LabCavityHighLimitParam.Text = "    Cavity Output Limit High: " + real.ToString();

                            real = Tempdata.array[65] / 10D;
                            LabCavityLowLimitParam.Text = "     Cavity Output Limit Low: " + real.ToString();

                        }
                        break;
                    //QDrive
                    case "QDrivePage":
                        {

                            // QDrive temperature in slot 103 is in tenths of a degree.
                            real = Tempdata.array[103] / 10D;
                            LabQDriveTemp.Text = Text2Show(Tempdata.conect[103], "QDrive Temperature: ", real.ToString(), " ℃");

                            // Three version digits are packed into slot 100. For 1234: 1234/1000 =
                            // 1, 234/100 = 2, 34/10 = 3, giving 1.2.3, and the units digit is
                            // dropped.
                            LabQSoftwareVersion.Text = Text2Show(Tempdata.conect[100], "   Software Version: ", (Tempdata.array[100] / 1000).ToString()
                                + "." + (Tempdata.array[100] % 1000 / 100).ToString() + "." + (Tempdata.array[100] % 100 / 10).ToString());

                            // The hardware version uses the same digit split on slot 101.
                            LabQHardwareVersion.Text = Text2Show(Tempdata.conect[101], "   Hardware Version: ", (Tempdata.array[101] / 1000).ToString()
                                + "." + (Tempdata.array[101] % 1000 / 100).ToString() + "." + (Tempdata.array[101] % 100 / 10).ToString());

                            // Slot 102 equal to 1 shows FPS; any other value, including 0, shows
                            // PPK.
                            if (Tempdata.array[102] == 1)
                                LabQMode.Text = Text2Show(Tempdata.conect[102], "      QMode: ", "FPS");
                            else
                                LabQMode.Text = Text2Show(Tempdata.conect[102], "      QMode: ", "PPK");

                            // FPS width, length, window and both RF powers in slots 104 to 108 are
                            // shown unscaled.
                            real = Tempdata.array[104];
                            LabFPSWidth.Text = Text2Show(Tempdata.conect[104], "    FPS Width: ", real.ToString());

                            real = Tempdata.array[105];
                            LabFPSLenth.Text = Text2Show(Tempdata.conect[105], "    FPS Lenth: ", real.ToString(), "us");

                            real = Tempdata.array[106];
                            LabFPSWindow.Text = Text2Show(Tempdata.conect[106], "   FPS Window: ", real.ToString(), "us");

                            real = Tempdata.array[107];
                            LabRFPower.Text = Text2Show(Tempdata.conect[107], "      RF Power: ", real.ToString(), "%");

                            real = Tempdata.array[108];
                            LabAdvanceRFPower.Text = Text2Show(Tempdata.conect[108], "Advance RF Power: ", real.ToString(), "%");


                        }
                        break;

                    //QDriveZR
                    case "QDriveZRPage":
                        {
                            // The ZR temperature in slot 182 is shown undivided, unlike the tenths
                            // value in slot 103 on the QDrive page.
                            real = Tempdata.array[182];
                            LabQDriveTemp_ZR.Text = Text2Show(Tempdata.conect[182], "QDrive Temperature: ", real.ToString(), " ℃");

                            // The ZR software version is a single tenths value, so 12 becomes 1.2.
                            // It is passed as a double to Text1Show rather than as text to
                            // Text2Show.
                            real = Tempdata.array[181] / 10D;
                            LabQSoftwareVersion_ZR.Text = Text1Show(Tempdata.conect[181], "Software Version: ", real);

                            // Period, window and advance RF power in slots 183 to 185 are shown
                            // unscaled.
                            real = Tempdata.array[183];
                            LabFPSLenth_ZR.Text = Text2Show(Tempdata.conect[183], "   FPS Period: ", real.ToString(), "us");
                            real = Tempdata.array[184];
                            LabFPSWindow_ZR.Text = Text2Show(Tempdata.conect[184], "   FPS Window: ", real.ToString(), "us");
                            real = Tempdata.array[185];
                            LabAdvanceRFPower_ZR.Text = Text2Show(Tempdata.conect[185], "Advance RF Power: ", real.ToString(), "%");
                        }
                        break;
                }
            }
            else
            {
                // The Chinese branch follows the same port-caption rule: the text tracks
                // SpCom.IsOpen on every tick.
                if (SpCom.IsOpen)
                {
                    btnopenport.Text = "关闭串口";
                }
                else
                {
                    btnopenport.Text = "打开串口";
                }

                // Link loss is handled as in the English branch, including forcing slots 34 and 43
                // to 1 in the shared array before the page code reads them.
                if (Communicate_Fail_Cnt > 60)
                {
                    TsLabCommunicate.Text = "连接状态: 连接失败";
                    Tempdata.array[34] = 1;
                    Tempdata.array[43] = 1;
                }
                else
                {
                    TsLabCommunicate.Text = "连接状态: 连接成功";
                }

                switch (tabControl.TabPages[tabControl.SelectedIndex].Name)
                {
                    /* 实时状态控件赋值*/
                    case "RealTimePage":
                        {
                            // Row 1 of Str_Error supplies this branch's alarm text, with the same
                            // rule that slot 13 must be a valid column.
                            LabWarmmingText.Text = Text2Show(Tempdata.conect[13], "报警提示: ", Str_Error[1, Tempdata.array[13]]);

                            // Negative temperatures use the same 1000 offset here, and the decoded
                            // value is written back to the array so the next tick does not decode
                            // it again.
                            if (Tempdata.array[8] > 1000)
                                Tempdata.array[8] = 1000 - Tempdata.array[8];
                            real = Tempdata.array[8] / (Math.Pow(10, 1));
                            // Here the unit is passed as a separate argument, whereas the English
                            // LD1 and MACH lines join it to the value.
                            LabLD1Temp.Text = Text2Show(Tempdata.conect[8], "LD1温度: ", real.ToString(), "℃");

                            if (Tempdata.array[35] > 1000)
                                Tempdata.array[35] = 1000 - Tempdata.array[35];
                            real = Tempdata.array[35] / (Math.Pow(10, 1));
                            LabMachTemp.Text = Text2Show(Tempdata.conect[35], "电腔温度: ", real.ToString(), "℃");

                            if (Tempdata.array[17] > 1000)
                                Tempdata.array[17] = 1000 - Tempdata.array[17];
                            real = Tempdata.array[17] / (Math.Pow(10, 1));
                            LabCavityTemp.Text = Text2Show(Tempdata.conect[17], "光腔温度: ", real.ToString(), "℃");

                            // SHG and THG live readings are in hundredths of a degree.
                            real = Tempdata.array[28] / (Math.Pow(10, 2));
                            LabSHGTemp.Text = Text2Show(Tempdata.conect[28], "  SHG 温度: ", real.ToString(), "℃");

                            real = Tempdata.array[29] / (Math.Pow(10, 2));
                            LabTHGTemp.Text = Text2Show(Tempdata.conect[29], "  THG 温度: ", real.ToString(), "℃");

                            real = Tempdata.array[15] / (Math.Pow(10, 1));
                            LabCurrentTemp.Text = Text2Show(Tempdata.conect[15], "    实时电流: ", real.ToString(), "A");

                            real = Tempdata.array[48] / (Math.Pow(10, 1));
                            LabFactoryCurrentSet.Text = Text2Show(Tempdata.conect[48], "    出厂电流: ", real.ToString(), "A");

                            // The counter is tested before slot 34 because slot 34 was forced to 1
                            // on link loss.
                            if (Communicate_Fail_Cnt > 60)
                            {
                                LabStartingState.Text = "机器状态: 断开连接";
                            }
                            else if (Tempdata.array[34] == 0)
                            {
                                LabStartingState.Text = "机器状态: 初始化中";
                            }
                            else
                            {
                                LabStartingState.Text = "机器状态: 运行中";
                            }

                            //授权启动
                            if (Tempdata.array[43] == 1)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "    有效期: ", "永久");
                            else if (Tempdata.array[43] == 2)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "    有效期: ", Tempdata.array[42].ToString(), "天");
                            else if (Tempdata.array[43] == 0)
                                LabUserLimitDay_Main.Text = Text2Show(Tempdata.conect[43], "    有效期: ", "终止");

                            // Switch buttons are disabled while validity has ended or
                            // initialization is still running, matching the English branch.
                            if (Tempdata.array[43] == 0 || Tempdata.array[34] == 0)
                            {
                                BtQSwitch.Enabled = false;
                                BtLDSwitch.Enabled = false;
                            }
                            else
                            {
                                BtQSwitch.Enabled = true;
                                BtLDSwitch.Enabled = true;
                            }

                            //授权结束

                            real = Tempdata.array[14] / (Math.Pow(10, 1));
                            LabTimeCnt.Text = Text2Show(Tempdata.conect[14], "    出光计时: ", real.ToString(), "H");

                            // The main and TEC versions are split from slot 0 with the same digit
                            // arithmetic as in the English branch.
                            LabMainVersionText.Text = Text2Show(Tempdata.conect[0], "主控板版本: ", (Tempdata.array[0] / 100000000).ToString()
                                + "." + (Tempdata.array[0] % 100000000 / 10000000).ToString() + "." + (Tempdata.array[0] % 10000000 / 100000).ToString());
                            LabTECVersionText.Text = Text2Show(Tempdata.conect[0], "TEC板版本: ", (Tempdata.array[0] % 10000 / 1000).ToString()
                                + "." + (Tempdata.array[0] % 1000 / 100).ToString() + "." + (Tempdata.array[0] % 100).ToString());

                            try
                            {
                                LabSnNumber.Text = Text2Show(Tempdata.conect[12], "  机器SN号: ", Tempdata.SerialNumber1 + Tempdata.SerialNumber2 + Tempdata.SerialNumber3);
                            }
                            catch
                            {
                            }

                            try
                            {
                                // YYMMDD becomes 20YY-MM-DD by inserting at 4, then 2, then 0;
                                // short values fall into the catch and show an empty date.
                                s1 = Tempdata.array[38].ToString().Insert(4, "-").Insert(2, "-").Insert(0, "20");
                                LabRTCDate.Text = Text2Show(Tempdata.conect[38], "    日期: ", s1);

                            }
                            catch
                            {

                                LabRTCDate.Text = Text2Show(Tempdata.conect[38], "    日期: ", "");
                            }

                            try
                            {
                                s1 = Tempdata.array[39].ToString();
                                // Restores the leading zero of single-digit hours before the
                                // colons are inserted at 4 and then 2.
                                for (int Index = 6 - Tempdata.array[39].ToString().Length; Index > 0; Index--)
                                {
                                    s1 = s1.Insert(0, "0");
                                }
                                s1 = s1.Insert(4, ":").Insert(2, ":");
                                LabRTCTime.Text = Text2Show(Tempdata.conect[39], "    时间: ", s1);
                            }
                            catch
                            {

                            }

                            // Progress is driven only without an alarm; with one, the bar is reset
                            // to zero.
                            if (Tempdata.array[13] == 0)
                            {
                                if (Tempdata.array[34] == 0)
                                {
                                    try
                                    {

                                        PBInitTimeCnt.Minimum = 0;
                                        // Wait time in minutes times 60 sets the maximum, and
                                        // Value is set after it so the range check uses the new
                                        // maximum. Out-of-range values and a zero wait time are
                                        // swallowed by the catch.
                                        PBInitTimeCnt.Maximum = Tempdata.array[81] * 60;
                                        PBInitTimeCnt.Value = Tempdata.array[47];
                                        // Whole-percent result from integer arithmetic, multiplied
                                        // before dividing.
                                        LabProcess.Text = Text2Show(Tempdata.conect[47], "启动进度: ", (PBInitTimeCnt.Value * 100 / PBInitTimeCnt.Maximum).ToString(), "%");
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (Tempdata.array[34] == 1)
                                {
                                    try
                                    {

                                        PBInitTimeCnt.Minimum = 0;
                                        PBInitTimeCnt.Maximum = 60;
                                        // A finished initialization pins the bar at 60 of 60,
                                        // which shows 100%.
                                        PBInitTimeCnt.Value = 60;
                                        LabProcess.Text = Text2Show(Tempdata.conect[47], "启动进度: ", (PBInitTimeCnt.Value * 100 / PBInitTimeCnt.Maximum).ToString(), "%");
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {

                                // Zero is always within the range because Minimum is only ever set
                                // to 0.
                                PBInitTimeCnt.Value = 0;
                                LabProcess.Text = Text2Show(Tempdata.conect[47], "启动进度: ", "0%");
                            }

                            LabFrequency.Text = Text2Show(Tempdata.conect[1], "     频率: ", Tempdata.array[1].ToString(), "KHz");
                            LabDuty.Text = Text2Show(Tempdata.conect[2], "占空比: ", Tempdata.array[2].ToString(), "%");

                            // The cast to decimal before dividing keeps the tenth of the slot 7
                            // maximum current.
                            NumUDCurrentSet.Maximum = (Decimal)Tempdata.array[7] / 10;
                            real = Tempdata.array[16] / (Math.Pow(10, 1));
                            SETCURRENT.Text = Text2Show(Tempdata.conect[16], "   设定电流: ", real.ToString(), "A");

                            // Zero shows closed (external for the mode); any nonzero value shows
                            // open (internal).
                            if (Tempdata.array[6] == 0x00)
                            {
                                LabLDSwitch.Text = Text2Show(Tempdata.conect[6], "   LD开关: ", "关闭");
                            }
                            else
                            {
                                LabLDSwitch.Text = Text2Show(Tempdata.conect[6], "   LD开关: ", "开启");
                            }

                            if (Tempdata.array[4] == 0x00)
                            {
                                LabQSwitch.Text = Text2Show(Tempdata.conect[4], "   Q开关: ", "关闭");
                            }
                            else
                            {
                                LabQSwitch.Text = Text2Show(Tempdata.conect[4], "   Q开关: ", "开启");
                            }

                            if (Tempdata.array[5] == 0x00)
                            {
                                LabModeSwitch.Text = Text2Show(Tempdata.conect[5], "    控制模式: ", "外控");
                            }
                            else
                            {
                                LabModeSwitch.Text = Text2Show(Tempdata.conect[5], "    控制模式: ", "内控");
                            }

                            LabInitTime.Text = Text2Show(Tempdata.conect[81], "       开机等待时长: ", Tempdata.array[81].ToString(), " min");
                            LabFanMaxSpeed.Text = Text2Show(Tempdata.conect[54], "    风扇最大转速: ", Tempdata.array[54].ToString(), "%");
                        }
                        break;
                    /* 设定控件赋值*/
                    case "TemperaturePage":
                        {
                            // Limits and set points on this page are in tenths of a degree without
                            // offset decoding; SHG and THG below are in hundredths.
                            real = Tempdata.array[19] / (Math.Pow(10, 1));
                            LabLD1HAlarmSet.Text = Text2Show(Tempdata.conect[19], "LD1上限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[77] / (Math.Pow(10, 1));
                            LabLD1LAlarmSet.Text = Text2Show(Tempdata.conect[77], "LD1下限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[25] / (Math.Pow(10, 1));
                            LabCavityHAlarmSet.Text = Text2Show(Tempdata.conect[25], "  光腔上限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[80] / (Math.Pow(10, 1));
                            LabCavityLAlarmSet.Text = Text2Show(Tempdata.conect[80], "  光腔下限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[21] / (Math.Pow(10, 1));
                            LabMachHAlarmSet.Text = Text2Show(Tempdata.conect[21], "电腔上限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[79] / (Math.Pow(10, 1));
                            LabMachLAlarmSet.Text = Text2Show(Tempdata.conect[79], "电腔下限温度: ", real.ToString(), "℃");

                            real = Tempdata.array[10] / (Math.Pow(10, 1));
                            LabLD1SET.Text = Text2Show(Tempdata.conect[10], "      LD1设定温度: ", real.ToString(), "℃");

                            real = Tempdata.array[30] / (Math.Pow(10, 1));
                            LabCavitySET.Text = Text2Show(Tempdata.conect[30], "        光腔设定温度: ", real.ToString(), "℃");

                            real = Tempdata.array[26] / (Math.Pow(10, 2));
                            LabSHGSET.Text = Text2Show(Tempdata.conect[26], "     SHG 设定温度: ", real.ToString(), "℃");

                            real = Tempdata.array[27] / (Math.Pow(10, 2));
                            LabTHGSET.Text = Text2Show(Tempdata.conect[27], "     THG 设定温度: ", real.ToString(), "℃");
                        }
                        break;
                    case "WarmingRecordPage":
                        {
                            // The clear button is visible only when level is nonzero.
                            if (level == 0)
                            {
                                BtRecordClr.Visible = false;
                            }
                            else
                            {
                                BtRecordClr.Visible = true;
                            }
                            LabCavityH.Text = Text2Show(Tempdata.conect[82], "       光腔高温报警: ", Tempdata.array[82].ToString());
                            LabCavityL.Text = Text2Show(Tempdata.conect[83], "       光腔低温报警: ", Tempdata.array[83].ToString());
                            LabLD1H.Text = Text2Show(Tempdata.conect[84], "     LD1高温报警: ", Tempdata.array[84].ToString());
                            LabLD1L.Text = Text2Show(Tempdata.conect[85], "     LD1低温报警: ", Tempdata.array[85].ToString());
                            LabMachH.Text = Text2Show(Tempdata.conect[88], "     电腔高温报警: ", Tempdata.array[88].ToString());
                            LabMachL.Text = Text2Show(Tempdata.conect[89], "     电腔低温报警: ", Tempdata.array[89].ToString());
                            LabPowerH.Text = Text2Show(Tempdata.conect[90], "  高电压报警: ", Tempdata.array[90].ToString());
                            LabPowerL.Text = Text2Show(Tempdata.conect[91], "  低电压报警: ", Tempdata.array[91].ToString());
                            Lab485.Text = Text2Show(Tempdata.conect[92], "      485 报警: ", Tempdata.array[92].ToString());
                            LabCurrent.Text = Text2Show(Tempdata.conect[93], "LD 过流报警: ", Tempdata.array[93].ToString());
                            LabInitail.Text = Text2Show(Tempdata.conect[94], " 初始化失败报警: ", Tempdata.array[94].ToString());
                        }
                        break;
                    //工厂页面
                    case "FactoryParamPage":
                        {
                            // Supply voltage is in tenths of a volt.
                            real = Tempdata.array[67] / (Math.Pow(10, 1));
                            LabVoltage.Text = Text2Show(Tempdata.conect[67], "供电电压: ", real.ToString(), "V");

                            LabSN1.Text = Text2Show(Tempdata.conect[12], "SN1: ", Tempdata.SerialNumber1);
                            LabSN2.Text = Text2Show(Tempdata.conect[22], "SN2: ", Tempdata.SerialNumber2);
                            LabSN3.Text = Text2Show(Tempdata.conect[23], "SN3: ", Tempdata.SerialNumber3);
                            try
                            {
                                LabSnNumber_Fact.Text = Text2Show(Tempdata.conect[12], "机器SN号: ", Tempdata.SerialNumber1 + Tempdata.SerialNumber2 + Tempdata.SerialNumber3);
                            }
                            catch
                            {
                            }

                            real = Tempdata.array[7] / (Math.Pow(10, 1));
                            LabMaxCurrent.Text = Text2Show(Tempdata.conect[7], "最大电流: ", real.ToString(), "A");

                            real = Tempdata.array[14] / (Math.Pow(10, 1));
                            LabTimeCnt_Factory.Text = Text2Show(Tempdata.conect[14], "出光计时: ", real.ToString(), "H");

                            real = Tempdata.array[31];
                            LabAirPumpFreq.Text = Text2Show(Tempdata.conect[31], "      气泵频率: ", real.ToString(), "KHz");

                            real = Tempdata.array[32];
                            LabAirPumpDuty.Text = Text2Show(Tempdata.conect[32], "气泵占空比: ", real.ToString(), "%");

                            if (Tempdata.array[51] == 0)
                            {
                                LabFanState.Text = Text2Show(Tempdata.conect[51], "    风扇状态: ", "关闭");
                            }
                            else
                            {
                                LabFanState.Text = Text2Show(Tempdata.conect[51], "    风扇状态: ", "开启");
                            }

                            LabRestoreFactorySet.Text = "            还原出厂设定: ";
                            LabSaveFactorySet.Text = "            保存出厂设定: ";

                        }
                        break;
                    //密码页面
                    case "UserParamPage":
                        {
                            // The panel is shown when slots 44 and 45 match or level is nonzero,
                            // and is hidden again on every other tick.
                            if (Tempdata.array[44] == Tempdata.array[45] || level != 0)
                            {
                                PanlUserPage.Show();
                            }
                            else
                            {
                                PanlUserPage.Hide();
                            }

                            try
                            {
                                // Same date conversion as on the real-time page, with an empty
                                // date on failure.
                                s1 = Tempdata.array[38].ToString().Insert(4, "-").Insert(2, "-").Insert(0, "20");
                                LabRTCDateSet.Text = Text2Show(Tempdata.conect[38], "    日期: ", s1);
                            }
                            catch
                            {
                                LabRTCDateSet.Text = Text2Show(Tempdata.conect[38], "    日期: ", "");
                            }

                            try
                            {
                                // Same time padding as on the real-time page; a failure leaves
                                // this label unchanged.
                                s1 = Tempdata.array[39].ToString();
                                for (int Index = 6 - Tempdata.array[39].ToString().Length; Index > 0; Index--)
                                {
                                    s1 = s1.Insert(0, "0");
                                }
                                s1 = s1.Insert(4, ":").Insert(2, ":");
                                LabRTCTimeSet.Text = Text2Show(Tempdata.conect[39], "    时间: ", s1);
                            }
                            catch
                            {

                            }

                            // Matching slots 44 and 45 select the encrypt caption, otherwise the
                            // decrypt caption.
                            if (Tempdata.array[44].ToString() == Tempdata.array[45].ToString())
                            {
                                BtCode.Text = "加密";
                            }
                            else
                            {
                                BtCode.Text = "解密";
                            }

                            // The password is masked at level 0 and otherwise shown as six
                            // zero-padded digits.
                            if (level == 0)
                            {
                                LabPassWorld.Text = "        机器密码: ****** ";
                            }
                            else
                            {
                                LabPassWorld.Text = Text2Show(Tempdata.conect[44], "        机器密码: ", Tempdata.array[44].ToString("000000"));
                            }

                            // Slot 43 of 1, 2 or 0 selects the unlimited, remaining-days (slot 42)
                            // or ended text; other values leave the label unchanged.
                            if (Tempdata.array[43] == 1)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "         有效期: ", "永久");
                            else if (Tempdata.array[43] == 2)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "         有效期: ", Tempdata.array[42].ToString(), "天");
                            else if (Tempdata.array[43] == 0)
                                LabUserLimitDay.Text = Text2Show(Tempdata.conect[43], "         有效期: ", "终止");
                        }
                        break;
                    /**操控**/
                    case "TechniquePage":
                        {
                            // The Chinese TechniquePage also shows spare temperature (74), device
                            // temperature (73) and TEC current (75) in tenths, and the code
                            // timestamp in slot 76 as a raw integer.
                            real = Tempdata.array[74] / (Math.Pow(10, 1));
                            LabRestTemp.Text = Text2Show(Tempdata.conect[74], "备用温度: ", real.ToString(), "℃");

                            real = Tempdata.array[73] / (Math.Pow(10, 1));
                            LabelChipTemp.Text = Text2Show(Tempdata.conect[73], "器件温度: ", real.ToString(), "℃");

                            real = Tempdata.array[75] / (Math.Pow(10, 1));
                            LabTECCurrent.Text = Text2Show(Tempdata.conect[75], "TEC 电流: ", real.ToString());

                            real = Tempdata.array[76];
                            LabSofewareStamp.Text = Text2Show(Tempdata.conect[76], "代码时间戳: ", real.ToString());

                            // These PID and limit values go through Text2Show with their conect
                            // entries, unlike the English page, and use the same tenths scaling.
                            real = Tempdata.array[56] / (Math.Pow(10, 1));
                            LabCurrentGain.Text = Text2Show(Tempdata.conect[56], "电流增益系数: ", real.ToString());

                            real = Tempdata.array[57] / (Math.Pow(10, 1));
                            LabLDPParam.Text = Text2Show(Tempdata.conect[57], "      LD控温P值: ", real.ToString());

                            real = Tempdata.array[58] / (Math.Pow(10, 1));
                            LabLDIParam.Text = Text2Show(Tempdata.conect[58], "      LD控温I值: ", real.ToString());

                            real = Tempdata.array[59] / (Math.Pow(10, 1));
                            LabLDDParam.Text = Text2Show(Tempdata.conect[59], "      LD控温D值: ", real.ToString());

                            real = Tempdata.array[64] / (Math.Pow(10, 1));
                            LabLDHighLimitParam.Text = Text2Show(Tempdata.conect[64], "   LD高输出限幅: ", real.ToString());

                            real = Tempdata.array[63] / (Math.Pow(10, 1));
                            LabLDLowLimitParam.Text = Text2Show(Tempdata.conect[63], "   LD低输出限幅: ", real.ToString());

                            real = Tempdata.array[60] / (Math.Pow(10, 1));
                            LabCavityPParam.Text = Text2Show(Tempdata.conect[60], "         光腔控温P值: ", real.ToString());

                            real = Tempdata.array[61] / (Math.Pow(10, 1));
                            LabCavityIParam.Text = Text2Show(Tempdata.conect[61], "         光腔控温I值: ", real.ToString());

                            real = Tempdata.array[62] / (Math.Pow(10, 1));
                            LabCavityDParam.Text = Text2Show(Tempdata.conect[62], "         光腔控温D值: ", real.ToString());

                            real = Tempdata.array[66] / (Math.Pow(10, 1));
                            LabCavityHighLimitParam.Text = Text2Show(Tempdata.conect[66], "      光腔高输出限幅: ", real.ToString());

                            real = Tempdata.array[65] / (Math.Pow(10, 1));
                            LabCavityLowLimitParam.Text = Text2Show(Tempdata.conect[65], "      光腔低输出限幅: ", real.ToString());

                        }
                        break;

                    // MotorPage and FPGAPage have cases only in this branch, so with English
                    // selected these pages are never refreshed.
                    case "MotorPage":
                        {
                            // Set point and current position are raw integers.
                            real = Tempdata.array[96];
                            LabSetPoint.Text = Text2Show(Tempdata.conect[96], "设定点: ", real.ToString());

                            real = Tempdata.array[97];
                            LabCurPoint.Text = Text2Show(Tempdata.conect[97], "当前位置: ", real.ToString());

                            // SHG and THG set points are in hundredths and formatted with "0.00",
                            // so two decimals always show: 4500 gives 45.00, where the temperature
                            // page would show 45.
                            real = Tempdata.array[26] / (Math.Pow(10, 2));
                            LabSHG_T.Text = Text2Show(Tempdata.conect[26], "SHG: ", real.ToString("0.00"));

                            real = Tempdata.array[27] / (Math.Pow(10, 2));
                            LabTHG_T.Text = Text2Show(Tempdata.conect[27], "THG: ", real.ToString("0.00"));

                            // Crystal usage time in slot 109 is in tenths of an hour.
                            real = Tempdata.array[109] / (Math.Pow(10, 1));
                            LabCrystalTime.Text = Text2Show(Tempdata.conect[109], "使用时长: ", real.ToString(), "h");

                            // Maximum point count in slot 110 is shown unscaled.
                            real = Tempdata.array[110];
                            LabSetMaxPoint.Text = Text2Show(Tempdata.conect[110], "最大点数: ", real.ToString());

                        }
                        break;

                    //QDrive
                    case "QDrivePage":
                        {

                            // QDrive temperature is in tenths of a degree, as on the English page.
                            real = Tempdata.array[103] / (Math.Pow(10, 1));
                            LabQDriveTemp.Text = Text2Show(Tempdata.conect[103], "Q驱温度: ", real.ToString(), " ℃");

                            // Software and hardware versions drop the units digit: 1234 shows as
                            // 1.2.3.
                            LabQSoftwareVersion.Text = Text2Show(Tempdata.conect[100], "软件版本: ", (Tempdata.array[100] / 1000).ToString()
                                + "." + (Tempdata.array[100] % 1000 / 100).ToString() + "." + (Tempdata.array[100] % 100 / 10).ToString());

                            LabQHardwareVersion.Text = Text2Show(Tempdata.conect[101], "硬件版本: ", (Tempdata.array[101] / 1000).ToString()
                                + "." + (Tempdata.array[101] % 1000 / 100).ToString() + "." + (Tempdata.array[101] % 100 / 10).ToString());

                            if (Tempdata.array[102] == 1)
                                LabQMode.Text = Text2Show(Tempdata.conect[102], "Q模式: ", "FPS");
                            else
                                LabQMode.Text = Text2Show(Tempdata.conect[102], "Q模式: ", "PPK");

                            real = Tempdata.array[104];
                            LabFPSWidth.Text = Text2Show(Tempdata.conect[104], "FPS宽度: ", real.ToString());

                            real = Tempdata.array[105];
                            LabFPSLenth.Text = Text2Show(Tempdata.conect[105], "FPS长度: ", real.ToString(), "us");

                            real = Tempdata.array[106];
                            LabFPSWindow.Text = Text2Show(Tempdata.conect[106], "FPS窗口: ", real.ToString(), "us");

                            real = Tempdata.array[107];
                            LabRFPower.Text = Text2Show(Tempdata.conect[107], "射频功率: ", real.ToString(), "%");

                            real = Tempdata.array[108];
                            LabAdvanceRFPower.Text = Text2Show(Tempdata.conect[108], "预射频功率: ", real.ToString(), "%");


                        }
                        break;

                    //QDriveZR
                    case "QDriveZRPage":
                        {
                            // The ZR temperature is shown unscaled, and the software version below
                            // is tenths passed to Text1Show.
                            real = Tempdata.array[182];
                            LabQDriveTemp_ZR.Text = Text2Show(Tempdata.conect[182], "Q驱温度: ", real.ToString(), " ℃");

                            real = Tempdata.array[181] / 10D;
                            LabQSoftwareVersion_ZR.Text = Text1Show(Tempdata.conect[181], "软件版本: ", real);

                            real = Tempdata.array[183];
                            LabFPSLenth_ZR.Text = Text2Show(Tempdata.conect[183], "FPS周期: ", real.ToString(), "us");
                            real = Tempdata.array[184];
                            LabFPSWindow_ZR.Text = Text2Show(Tempdata.conect[184], "FPS窗口: ", real.ToString(), "us");
                            real = Tempdata.array[185];
                            LabAdvanceRFPower_ZR.Text = Text2Show(Tempdata.conect[185], "预射频功率: ", real.ToString(), "%");
                        }
                        break;
                    // FPGA settings in slots 239 to 245 and the captured input frequency and duty
                    // in slots 52 and 53 are all shown unscaled.
                    case "FPGAPage":
                        {
                            real = Tempdata.array[239];
                            LabFPGA_CtrlMode.Text = Text2Show(Tempdata.conect[239], "控制模式: ", real.ToString());

                            real = Tempdata.array[240];
                            LabEQWidth.Text = Text2Show(Tempdata.conect[240], "EQ电平宽度: ", real.ToString(), "us");

                            real = Tempdata.array[241];
                            LabPWMFreq.Text = Text2Show(Tempdata.conect[241], "PWM频率: ", real.ToString(), "kHz");

                            real = Tempdata.array[242];
                            LabPWMDuty.Text = Text2Show(Tempdata.conect[242], "PWM占空比: ", real.ToString(), "%");

                            real = Tempdata.array[243];
                            LabFPSTime.Text = Text2Show(Tempdata.conect[243], "FPS时间: ", real.ToString(), "us");

                            real = Tempdata.array[244];
                            LabGATEFreq.Text = Text2Show(Tempdata.conect[244], "GATE频率: ", real.ToString(), "Hz");

                            real = Tempdata.array[245];
                            LabGATEDuty.Text = Text2Show(Tempdata.conect[245], "GATE占空比: ", real.ToString(), "%");

                            real = Tempdata.array[52];
                            LabInCapFreq.Text = Text2Show(Tempdata.conect[52], "输入频率捕获: ", real.ToString(), "Hz");

                            real = Tempdata.array[53];
                            LabInCapDuty.Text = Text2Show(Tempdata.conect[53], "输入占空比: ", real.ToString(), "%");

                            // Gate state is read from slot 111: 1 shows high, any other value low.
                            if (Tempdata.array[111] == 1)
                                LabGateState.Text = Text2Show(Tempdata.conect[111], "GATE状态: ", "高");
                            else
                                LabGateState.Text = Text2Show(Tempdata.conect[111], "GATE状态: ", "低");
                        }
                        break;
                }
            }
        }
    }
}
