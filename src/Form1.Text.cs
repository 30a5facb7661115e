/*
 * Handles this form's language switching, its keystroke filtering and some display-text helpers,
 * and forwards four FPGA setting buttons to Bt_Cmd_Handle. The two language radio buttons both
 * call ToolTip_Set and then Language_Set, which walks the whole control tree and swaps captions by
 * exact text lookup. The keystroke handlers route through three Input_Check overloads that mark
 * unwanted keys as handled. The Text1Show and Text2Show helpers format readings, or show "- - -"
 * while communication is flagged as failed.
 */
using System;
using System.Windows.Forms;

namespace VALSALIO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each of these four buttons passes the raw, unparsed text of its NumericUpDown and the
        /// matching CMD code to Bt_Cmd_Handle.
        /// </summary>
        private void BtPWMDuty_Click(object sender, EventArgs e) { Bt_Cmd_Handle(NumUDPWMDuty.Text, CMD.CMD_FPGA_PWM_DUTY); }
        private void BtFPSDuty_Click(object sender, EventArgs e) { Bt_Cmd_Handle(NumUDFPSDuty.Text, CMD.CMD_FPGA_FPS_WIDTH); }
        private void BtGATEFreq_Click(object sender, EventArgs e) { Bt_Cmd_Handle(NumUDGATEFreq.Text, CMD.CMD_FPGA_GATE_FREQ); }
        private void BtGATEDuty_Click(object sender, EventArgs e) { Bt_Cmd_Handle(NumUDGATEDuty.Text, CMD.CMD_FPGA_GATE_DUTY); }
        /// <summary>
        /// Puts the same range note on both the user-limit-day box and its button: 0 ends access, 1
        /// to 254 is that many days, and 255 never expires.
        /// </summary>
        private void ToolTip_Set()
        {
            if (RBLanguageEnglish.Checked == true)
            {
                toolTip.SetToolTip(this.NumUDUserLimitDay_User, "0 is End\r\n1-254 is 1-254 day \r\n255 is Forever\r\n");
                toolTip.SetToolTip(this.BtUserLimitDay, "0 is End\r\n1-254 is 1-254 day \r\n255 is Forever\r\n");
            }
            else
            {
                toolTip.SetToolTip(this.NumUDUserLimitDay_User, "0 无使用权\r\n1-254 有效期1到254天\r\n255 永久有效\r\n");
                toolTip.SetToolTip(this.BtUserLimitDay, "0 无使用权\r\n1-254 有效期1到254天\r\n255 永久有效\r\n");
            }
        }
        /// <summary>
        /// Recurses into each child's own controls before looking at the child itself, so nested
        /// group boxes, tab pages and buttons anywhere on the form are reached. A caption is only
        /// changed when it exactly matches a table entry, so text that does not match stays as it
        /// is. Each English entry has a Chinese inverse, so switching back and forth round-trips.
        /// </summary>
        private void Language_Set(Control fatherControl)
        {
             foreach (Control TheControl in fatherControl.Controls)
            {
					  // Descends first, so a container's children are handled before its own
					  // caption.
					  if (TheControl.Controls != null) { Language_Set(TheControl); }
					  // Every NumericUpDown met has its displayed text emptied on each language
					  // switch.
					  if (TheControl is NumericUpDown) { TheControl.Text = ""; }
					  
					  // These two labels are set again for every control visited; the result is
					  // the same each time, so only the final state matters.
					  if (RBLanguageEnglish.Checked == true) 
					  {
						 LabGearSelection.Text = "Gear Selection";
						 Label_Gain.Text = "Gain";
					  }
					  else
					  {
						 LabGearSelection.Text = "档位选择";
						 Label_Gain.Text = "增益";
					  }
					  

					  // The lookups are keyed by control type because one Chinese word can
					  // translate differently: "设置" is "Setting" on a group box but "Apply" on a
					  // button, and "温度设置" is "Temperature Setting" on a group box but
					  // "Temperature Set" on a tab page.
					  if (TheControl is System.Windows.Forms.GroupBox)
					  {
					      if (RBLanguageEnglish.Checked == true) 
					      {
						     // Outputs of this branch are never keys of the same branch, so a
						     // caption cannot be translated twice in one pass.
						     if(TheControl.Text == "实时数据"){TheControl.Text = "Real Time Data";	}
						     if(TheControl.Text == "设置"	  ){TheControl.Text = "Setting";			}			
						     if(TheControl.Text == "报警设置"){TheControl.Text = "Alarm Setting";		}
						     if(TheControl.Text == "温度设置"){TheControl.Text = "Temperature Setting";	}
						     if(TheControl.Text == "报警次数"){TheControl.Text = "Alarm Count";			}
						     if(TheControl.Text == "厂家参数"){TheControl.Text = "Factory Parameter";	}
						     if(TheControl.Text == "用户参数"){TheControl.Text = "User Parameter";		}
						     if(TheControl.Text == "主参数"){TheControl.Text = "Main Parameter";		}
						     if(TheControl.Text == "控温参数"){TheControl.Text = "Temperature Control Parameter";		}
						     if(TheControl.Text == "点击查询实时数据"){TheControl.Text = "Querying Real-time Data";		}
						     if(TheControl.Text == "Q驱参数"){TheControl.Text = "QDrive Parameter";		}
					      }
					      else
					      {
						     if(TheControl.Text == "Real Time Data"  			  ){TheControl.Text = "实时数据";	}
						     if(TheControl.Text == "Setting"	 				  ){TheControl.Text = "设置";			}			
						     if(TheControl.Text == "Alarm Setting"			  ){TheControl.Text = "报警设置";		}
						     if(TheControl.Text == "Temperature Setting"	  ){TheControl.Text = "温度设置";	}
						     if(TheControl.Text == "Alarm Count"		 	  ){TheControl.Text = "报警次数";			}
						     if(TheControl.Text == "Factory Parameter"      ){TheControl.Text = "厂家参数";	}
						     if(TheControl.Text == "User Parameter"		  ){TheControl.Text = "用户参数";		}
						     if(TheControl.Text == "Main Parameter"		  ){TheControl.Text = "主参数";		}
						     if(TheControl.Text == "Temperature Control Parameter"		  ){TheControl.Text = "控温参数";		}
						     if(TheControl.Text == "Querying Real-time Data"  ){TheControl.Text = "点击查询实时数据";		}
						     if(TheControl.Text == "QDrive Parameter"  ){TheControl.Text = "Q驱参数";		}
					      }	
					  }
					  if (TheControl is System.Windows.Forms.TabPage)
					  {
					      if (RBLanguageEnglish.Checked == true) 
					      {
						     if(TheControl.Text == "实时状态"){TheControl.Text = "Real Time State";}
						     if(TheControl.Text == "温度设置"	  ){TheControl.Text = "Temperature Set";			}			
						     if(TheControl.Text == "报警记录"){TheControl.Text = "Alarm Record";}
						     if(TheControl.Text == "厂家参数"){TheControl.Text = "Factory Parameter";	}
						     if(TheControl.Text == "用户参数"){TheControl.Text = "User Parameter";		}
						     if(TheControl.Text == "技术参数"){TheControl.Text = "technique Parameter";		}
						     if(TheControl.Text == "历史数据"){TheControl.Text = "History Data";		}
						     if(TheControl.Text == "MELTATEC Q驱参数"){TheControl.Text = "MELTATEC QDrive Parameter";		}
						     if(TheControl.Text == "ZR Q驱参数"){TheControl.Text = "ZR QDrive Parameter";		}
					      }
					      else
					      {
						     if(TheControl.Text == "Real Time State" ){TheControl.Text = "实时状态";}
						     if(TheControl.Text == "Temperature Set"	 ){TheControl.Text = "温度设置";			}			
						     if(TheControl.Text == "Alarm Record"	 ){TheControl.Text = "报警记录";}
						     if(TheControl.Text == "Factory Parameter"){TheControl.Text = "厂家参数";	}
						     if(TheControl.Text == "User Parameter"	 ){TheControl.Text = "用户参数";		}
						     if(TheControl.Text == "technique Parameter"	 ){TheControl.Text = "技术参数";		}
						     if(TheControl.Text == "History Data"	 ){TheControl.Text = "历史数据";		}
						     if(TheControl.Text == "MELTATEC QDrive Parameter"	 ){TheControl.Text = "MELTATEC Q驱参数";		}
						     if(TheControl.Text == "ZR QDrive Parameter"	 ){TheControl.Text = "ZR Q驱参数";		}
					      }	
					  }
					  
					  if (TheControl is System.Windows.Forms.Button)
					  {
					      if (RBLanguageEnglish.Checked == true) 
					      {
						     if(TheControl.Text == "登录"){TheControl.Text = "Login";}
						     if(TheControl.Text == "重置"){TheControl.Text = "Reset";}
						     if(TheControl.Text == "还原"){TheControl.Text = "Restore";}
						     if(TheControl.Text == "保存"){TheControl.Text = "Save";}
						     if(TheControl.Text == "清除记录"){TheControl.Text = "Clear";}
						     if(TheControl.Text == "设置"){TheControl.Text = "Apply";}
						     if(TheControl.Text == "切换"){TheControl.Text = "Switch";}
						     if(TheControl.Text == "加密"){TheControl.Text = "Encrypt";}
						     if(TheControl.Text == "查询"){TheControl.Text = "Inquire";}
						     if(TheControl.Text == "增大"){TheControl.Text = "Increase";}
						     if(TheControl.Text == "减小"){TheControl.Text = "Decrease";}
						     if(TheControl.Text == "大档"){TheControl.Text = "Big";}
						     if(TheControl.Text == "小档"){TheControl.Text = "Small";}
						     if(TheControl.Text == "保存参数"){TheControl.Text = "Save Parameter";}
					      }
					      else
					      {
						     if(TheControl.Text == "Login"			 ){TheControl.Text = "登录";}
						     if(TheControl.Text == "Reset"			 ){TheControl.Text = "重置";}
						     if(TheControl.Text == "Restore"		 ){TheControl.Text = "还原";}
						     if(TheControl.Text == "Save"			 ){TheControl.Text = "保存";}
						     if(TheControl.Text == "Clear"			 ){TheControl.Text = "清除记录";}
						     if(TheControl.Text == "Apply"			 ){TheControl.Text = "设置";}
						     if(TheControl.Text == "Switch"		 ){TheControl.Text = "切换";}
						     if(TheControl.Text == "Encrypt"		 ){TheControl.Text = "加密";}
						     if(TheControl.Text == "Inquire"		 ){TheControl.Text = "查询";}
						     if(TheControl.Text == "Increase"		 ){TheControl.Text = "增大";}
						     if(TheControl.Text == "Decrease"		 ){TheControl.Text = "减小";}
						     if(TheControl.Text == "Big"			 ){TheControl.Text = "大档";}
						     if(TheControl.Text == "Small"			 ){TheControl.Text = "小档";}
						     if(TheControl.Text == "Save Parameter"){TheControl.Text = "保存参数";}
					      }	
					  }
            }
        }
        /// <summary>
        /// Both radio handlers read RBLanguageEnglish.Checked rather than the sender, so they
        /// depend on the radio state already being updated when Click fires.
        /// </summary>
        private void RBLanguageEnglish_Click(object sender, EventArgs e)
        {
            ToolTip_Set(); Language_Set(this);
        }
        private void RBLanguageChinese_Click(object sender, EventArgs e)
        {
            ToolTip_Set(); Language_Set(this);
        }
        /// <summary>
        /// Filters keys for a NumericUpDown, judged against its text before the key is applied. A
        /// second '.' is refused, '.' is refused on boxes with DecimalPlaces 0, and ',' is always
        /// refused. Letters and other keys are not blocked here.
        /// </summary>
        public void Input_Check(KeyPressEventArgs e, NumericUpDown ID)
        {
            if ((e.KeyChar == '.') && (ID.Text.IndexOf(".") >= 0)) { e.Handled = true; }
            if ((ID.DecimalPlaces == 0) && (e.KeyChar == '.')) { e.Handled = true; }
            if ((e.KeyChar == ',')) { e.Handled = true; }
        }
		  /// <summary>
		  /// Allows only digits, backspace (char 8) and '.'. A '.' is refused when str already
		  /// holds one or when str is empty, so a value cannot start with a point. Example: str ""
		  /// refuses '.', "3" accepts it, "3.1" refuses it.
		  /// </summary>
		  public void Input_Check(KeyPressEventArgs e, String str)
		  {
				if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')))
				{
					if (e.KeyChar != 8 && e.KeyChar != '.') { e.Handled = true; }
				}
				// Both '.' checks run independently; either one alone is enough to block the key.
				if (e.KeyChar == '.') { if (str.IndexOf(".") >= 0) { e.Handled = true; }  }
				if (e.KeyChar == '.') { if (str.Length <= 0) { e.Handled = true; } }
				
		  }
		  /// <summary>
		  /// The strictest filter: after all three checks only the digits 0 to 9 and backspace get
		  /// through; it serves the RTC date and time boxes and the password box.
		  /// </summary>
		  public void Input_Check(KeyPressEventArgs e)
        {
            if (e.KeyChar == '.') { e.Handled = true; }
				if (e.KeyChar == ',') { e.Handled = true; }
				// char.IsDigit also accepts non-ASCII decimal digits, unlike the '0' to '9' range
				// test in the string overload.
				if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) { e.Handled = true; }
		  }
        /// <summary>
        /// These handlers differ only in which box they pass; decimal and comma rules come from
        /// each box's own DecimalPlaces.
        /// </summary>
        private void NumUDDuty_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDDuty); }
        private void NumUDFrequency_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDFrequency); }
        private void NumUDCurrentSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDCurrentSet); }
        private void NumUDInitTimeSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDInitTimeSet); }
        private void NumUDLD1HAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDLD1HAlarmSet); }
        private void NumUDLD1LAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDLD1LAlarmSet); }
        private void NumUDCavityHAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDCavityHAlarmSet); }
        private void NumUDCavityLAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDCavityLAlarmSet); }
        private void NumUDMachHAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDMachHAlarmSet); }
        private void NumUDMachLAlarmSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDMachLAlarmSet); }
        private void NumUDLD1Set_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDLD1Set); }
        private void NumUDCAVITYSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDCAVITYSet); }
        private void NumUDSHGSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDSHGSet); }
        private void NumUDTHGSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDTHGSet); }
        private void NumUDMaxCurrentSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDMaxCurrentSet); }
        private void NumUDTimeCnt_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDTimeCnt); }
        private void NumUDAirPumpFreq_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDAirPumpFreq); }
        private void NumUDAirPumpDuty_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDAirPumpDuty); }
        private void TbRTCDateSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e); }
        private void TbRTCTimeSet_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e); }
        private void NumUDUserLimitDay_User_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDUserLimitDay_User); }
        private void TbPassWord_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e); }
        private void NumUDMaxFanSpeed_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDFanMaxSpeed); }
        private void NumUDCurrentGain_KeyPress(object sender, KeyPressEventArgs e) { Input_Check(e, NumUDCurrentGain); }
        
        /// <summary>
        /// Shows str2Write1 followed by a reading scaled by 1 - 0.6/1.6, that is 0.625, with one
        /// decimal place. Example: 16.0 gives 16 - 16/1.6*0.6 = 16 - 6 = 10.0. When conectfail
        /// equals CONECTFAIL or Communicate_Fail_Cnt is above 60, the prefix is followed by "- - -"
        /// instead.
        /// </summary>
        string Text1Show(int conectfail, string str2Write1, double str2Write2)
        {
            // The count test is strict: 60 still shows the value, 61 shows the dashes.
            if(conectfail==CONECTFAIL ||Communicate_Fail_Cnt>60){return str2Write1+"- - -";}
            else{return str2Write1 + ((str2Write2-str2Write2/1.6*0.6)).ToString("f1");}
        }
        /// <summary>
        /// Same failure rule as Text1Show, but the value is appended as given with no scaling or
        /// formatting.
        /// </summary>
        string Text2Show(int conectfail, string str2Write1, string str2Write2)
        {
            if(conectfail==CONECTFAIL ||Communicate_Fail_Cnt>60){return str2Write1+"- - -";}
            else{return str2Write1 + str2Write2;}
        }
        /// <summary>
        /// Three-part form, for a value followed by a suffix such as a unit; on failure the suffix
        /// is dropped as well as the value, leaving only the prefix and "- - -".
        /// </summary>
        string Text2Show(int conectfail, string str2Write1, string str2Write2, string str2Write3)
        {
            if(conectfail==CONECTFAIL ||Communicate_Fail_Cnt>60){return str2Write1+"- - -";}
            else{return str2Write1 + str2Write2 + str2Write3;}
        }
    }
}
