/*
 * Runs a Windows Forms front end that talks to a controller over one serial port, using fixed
 * 11-byte frames: header FE EF FF, a READ or WRITE byte, a command byte, a four-byte value and a
 * checksum in the last byte. Timer2read_Tick sends one frame per tick: a pending write built by
 * Bt_Cmd_Handle or Bt_SN_Cmd_Handle when boolsendcmd is set, otherwise the poll frame in cmd2read.
 * Replies arrive in SpCom_DataReceived, which passes them through Data_procces, where the header
 * and checksum are checked, and then to Byte_procces, which stores each decoded value in Tempdata
 * under its command byte. Communicate_Fail_Cnt goes up on every send and back to zero on every
 * received block, so it measures how many ticks have passed without a reply. WndProc keeps the
 * port list and the open port in step with USB plug and unplug events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace VALSALIO
{
    public partial class Form1 : Form
    {

        private const int CONECTFAIL = 5;

        /// <summary>
        /// Set to 0 when the form loads.
        /// </summary>
        public int level;




        /// <summary>
        /// Holds every value decoded from the controller. Byte_procces writes into it on the serial
        /// receive thread, and the rest of the form reads from it.
        /// </summary>
        readonly TEMP_DATA Tempdata = new TEMP_DATA();

        private readonly CMD Cmd = new CMD();
        /// <summary>
        /// Shown in the window title that Form1_Load sets.
        /// </summary>
        readonly string Version = "V2.1";
        readonly string TIMESTAMP = "202211231121";//编译时间戳，用以辨别版本
        /// <summary>
        /// The port name to fall back on when the port list is rebuilt. InitPort, the combo
        /// drop-down and the device-arrival handler set it. The removal handler reads it to decide
        /// whether the port is still present.
        /// </summary>
        public string Old_cboportname;
        /// <summary>
        /// The only port the send and receive code uses. Its settings come from InitPort each time
        /// ComOpen runs.
        /// </summary>
        private readonly SerialPort SpCom = new SerialPort();
        public bool Is_dataOpen = false;
        /// <summary>
        /// Standard Windows device-change message and its arrival and removal-complete event codes,
        /// matched in WndProc.
        /// </summary>
        public const int WM_DEVICE_CHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;
        /// <summary>
        /// Counts send attempts since the last received block of at least 11 bytes. It starts at
        /// 100 and is set back to 100 when the port is closed by the button, so it reads as "no
        /// replies yet" until the first frame comes in.
        /// </summary>
        public int Communicate_Fail_Cnt = 100;
        /// <summary>
        /// Row 0 holds the English texts and row 1 the Chinese ones. Each column index names the
        /// same alarm in both rows.
        /// </summary>
        readonly string[,] Str_Error = new string[2, 12] {  {"None","485 Alarm", "Cavity Alarm", "LD1 Alarm", "LD2 Alarm", "MACH Alarm",
            "Chip Alarm", "Rest Alarm", "SHG Alarm", "THG Alarm", "Power Alarm","Initialize Fail" },
            { "无警报","485通讯报警","光腔报警","LD1报警","LD2报警","电腔报警","器件高温报警",
                "备用接口报警","二倍频报警","三倍频报警","电压报警","初始化失败" },
        };

        /// <summary>
        /// Template for outgoing write frames, one hex string per byte. Only slots 3 to 8 and slot
        /// 10 are rewritten by the handlers, so slots 0 to 2 keep the header and slot 9 stays "00".
        /// </summary>
        public string[] cmd2send = { "fe", "ef", "ff", "00", "00", "00", "00", "00", "00", "00","00" };
        /// <summary>
        /// Set by the button handlers and cleared by Timer2read_Tick after it has sent cmd2send
        /// once.
        /// </summary>
        public bool boolsendcmd = false;
        public bool Qdriverread = false;
        /// <summary>
        /// Poll frame with the same layout as cmd2send; it is refreshed by Read_Cmd_Handle before
        /// each send.
        /// </summary>
        public string[] cmd2read = { "fe", "ef", "ff", "00", "00", "00", "00", "00", "00", "00", "00" };

        /// <summary>
        /// Operation codes placed in frame byte 3; Data_procces only accepts frames whose byte 3 is
        /// one of these two.
        /// </summary>
        public const int READ = 0x01;
        public const int WRITE = 0x02;

        private IContainer components;
        private Button btnopenport;
        private ComboBox cboportname;
        private SerialPort serialPort1;
        private DataGridView dataGridView1;
        private Timer timer2read;
        private Label LabLD1Temp;
        private TabControl tabControl;
        private TabPage RealTimePage;
        private TabPage HistoryDataPage;
        private Label LabMachTemp;
        private Label LabCavityTemp;
        private Label LabCurrentTemp;
        private Label SETCURRENT;
        private Label LabTHGTemp;
        private Label LabSHGTemp;
        private Label LabQSwitch;
        private Label LabLDSwitch;
        private Label LabLD1SET;
        private Label LabWarmmingText;
        private Timer timer2Show;
        private Label LabSnNumber;
        private PictureBox pictureBox1;
        private Label LabMainVersionText;
        private Label LabTECVersionText;
        private TabPage TemperaturePage;
        private TabPage WarmingRecordPage;
        private Label LabCavityL;
        private Label LabCavityH;
        private Label LabLD1H;
        private Label LabLD1L;
        private Label LabPowerH;
        private Label LabPowerL;
        private Label LabMachL;
        private Label LabMachH;
        private Label Lab485;
        private Label LabCurrent;
        private Label LabInitail;
        private Label LabDuty;
        private Label LabFrequency;
        private Label LabPassWorld;
        private Button BtRecordClr;
        private Label LabLD1LAlarmSet;
        private Button BtSetFreq;
        private GroupBox GBRealTimeData;
        private GroupBox GBSet;
        private Button BtSetDuty;
        private Button BtSetCurrent;
        private NumericUpDown NumUDCurrentSet;
        private NumericUpDown NumUDDuty;
        private NumericUpDown NumUDFrequency;
        private Button BtLDSwitch;
        private Button BtQSwitch;
        private Label LabInitTime;
        private NumericUpDown NumUDInitTimeSet;
        private Button BtSetInitTime;
        private Label LabStartingState;
        private Label LabLD1HAlarmSet;
        private Label LabCavityLAlarmSet;
        private Label LabCavityHAlarmSet;
        private Label LabMachHAlarmSet;
        private Label LabMachLAlarmSet;
        private GroupBox GBWarmingSet;
        private NumericUpDown NumUDMachLAlarmSet;
        private NumericUpDown NumUDMachHAlarmSet;
        private NumericUpDown NumUDCavityLAlarmSet;
        private NumericUpDown NumUDCavityHAlarmSet;
        private NumericUpDown NumUDLD1LAlarmSet;
        private NumericUpDown NumUDLD1HAlarmSet;
        private Button BtLD1HAlarmSet;
        private Button BtMachLAlarmSet;
        private Button BtMachHAlarmSet;
        private Button BtCavityLAlarmSet;
        private Button BtCavityHAlarmSet;
        private Button BtLD1LAlarmSet;
        private Label LabCavitySET;
        private Label LabSHGSET;
        private Label LabTHGSET;
        private GroupBox GBTemperatureSet;
        private NumericUpDown NumUDLD1Set;
        private NumericUpDown NumUDTHGSet;
        private NumericUpDown NumUDSHGSet;
        private NumericUpDown NumUDCAVITYSet;
        private Button BtTHGSet;
        private Button BtSHGSet;
        private Button BtCAVITYSet;
        private Button BtLD1Set;
        private TabPage FactoryParamPage;
        private TabPage UserParamPage;
        private Label LabRTCDateSet;
        private Label LabRTCTimeSet;
        private Label LabRestoreFactorySet;
        private Label LabFanMaxSpeed;
        private Label LabFactoryCurrentSet;
        private Label LabFanState;
        private Label LabVoltage;
        private Label LabUserLimitDay_Main;
        private ProgressBar PBInitTimeCnt;
        private Label LabProcess;
        private Label LabModeSwitch;
        private Button BtModeSwitch;
        private TextBox TbPassword_administier;
        private Button BtEngineerLogin;
        private Button BtPasswordReset;
        private Button BtCode;
        private TextBox TbPassword;
        private TextBox TbRTCDateSet_User;
        private Button BtRTCDateSet;
        private Button BtRTCTimeSet;
        private TextBox TbRTCTimeSet;
        private Button BtFanState;
        private NumericUpDown NumUDFanMaxSpeed;
        private Button BtMaxFanSpeed;
        private Button BtRestoreFactorySet;
        private Label LabUserLimitDay;
        private Button BtUserLimitDay;
        private NumericUpDown NumUDUserLimitDay_User;
        private GroupBox GBUserParam;
        private GroupBox GBFactorySet;
        private Label LabMaxCurrent;
        private Label LabSN1;
        private Label LabSN2;
        private Label LabSN3;
        private Label LabTimeCnt_Factory;
        private Label LabAirPumpFreq;
        private Label LabAirPumpDuty;
        private TabPage TechniquePage;
        private GroupBox GBPumpParam;
        private GroupBox GBTemperatuerTech;
        private Label LabTimeCnt;
        private TextBox TbSN3;
        private TextBox TbSN2;
        private TextBox TbSN1;
        private NumericUpDown NumUDMaxCurrentSet;
        private NumericUpDown NumUDAirPumpDuty;
        private NumericUpDown NumUDAirPumpFreq;
        private NumericUpDown NumUDTimeCnt;
        private Button BtSN1;
        private Button BtSN2;
        private Button BtAirPumpDuty;
        private Button BtAirPumpFreq;
        private Button BtTimeCnt;
        private Button BtSN3;
        private Button BtMaxCurrentSet;
        private Label LabSnNumber_Fact;
        private Label LabLDHighLimitParam;
        private Label LabCavityIParam;
        private Label LabCavityDParam;
        private Label LabCavityPParam;
        private Label LabLDDParam;
        private Label LabLDIParam;
        private Label LabLDPParam;
        private Label LabCurrentGain;
        private Label LabLDLowLimitParam;
        private Label LabCavityLowLimitParam;
        private Label LabCavityHighLimitParam;
        private NumericUpDown NumUDCavityIParam;
        private NumericUpDown NumUDCavityHighLimitParam;
        private NumericUpDown NumUDCavityPParam;
        private NumericUpDown NumUDLDDParam;
        private NumericUpDown NumUDLDHighLimitParam;
        private NumericUpDown NumUDLDIParam;
        private NumericUpDown NumUDLDLowLimitParam;
        private NumericUpDown NumUDCavityLowLimitParam;
        private NumericUpDown NumUDCavityDParam;
        private NumericUpDown NumUDLDPParam;
        private Button BtCavityLowLimitParam;
        private Button BtCavityHighLimitParam;
        private Button BtCavityPParam;
        private Button BtLDLowLimitParam;
        private Button BtLDHighLimitParam;
        private Button BtLDDParam;
        private Button BtLDIParam;
        private Button BtCavityDParam;
        private Button BtCavityIParam;
        private Button BtLDPParam;
        private NumericUpDown NumUDCurrentGain;
        private Button BtCurrentGain;
        private RadioButton RBLanguageChinese;
        private RadioButton RBLanguageEnglish;
        private Panel PanlUserPage;
        private ToolTip toolTip;
        private ImageList imageList;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel TsLabCommunicate;
        private GroupBox GBAlarmCount;
        private Label LabRTCDate;
        private Label LabRTCTime;
        private Button BtSaveFactorySet;
        private Label LabSaveFactorySet;
        private Label TimeStamp;
        private GroupBox GBbackground;
        private Label LabRestTemp;
        private Label LabTECCurrent;
        private Label LabSofewareStamp;
        private Label LabAddStep;
        private Label LabReduceStep;
        private NumericUpDown NumUDReduceStep;
        private NumericUpDown NumUDAddStep;
        private Button BtReduceStep;
        private Button BtAddStep;
        private Label LabCurPoint;
        private Label LabSetStep;
        private NumericUpDown NumUDSetNumUDSetPostion;
        private Button BtSetStep;
        private TabPage QDrivePage;
        private GroupBox GBQDriveParam;
        private GroupBox GBQDriveRealTime;
        private Label LabQDriveTemp;
        private Label LabQSoftwareVersion;
        private Label LabQHardwareVersion;
        private Label LabFPSWidth;
        private Label LabFPSWindow;
        private Label LabQMode;
        private Label LabRFPower;
        private Label LabAdvanceRFPower;
        private NumericUpDown NumUDAdvanceRFPower;
        private NumericUpDown NumUDRFPower;
        private NumericUpDown NumUDFPSWindow;
        private NumericUpDown NumUDFPSLenth;
        private NumericUpDown NumUDFPSWidth;
        private Button BtAdvanceRFPower;
        private Button BtFPSWidth;
        private Button BtFPSLenth;
        private Button FPSWindow;
        private Button BtRFPower;
        private Button BtQMode;
        private Label LabFPSLenth;
        private TabPage FPGAPage;
        private Button BtEQ_Width;
        private Button BtPWMFreq;
        private Button BtPWMDuty;
        private Button BtFPGA_CtrlMode;
        private NumericUpDown NumUDPWMDuty;
        private NumericUpDown NumUDPWMFreq;
        private NumericUpDown NumUDEQ_Width;
        private Label LabFPGA_CtrlMode;
        private Label LabPWMDuty;
        private Label LabPWMFreq;
        private Label LabEQWidth;
        private NumericUpDown NumUDFPGA_CtrlMode;
        private Button BtFPSDuty;
        private Button BtGATEFreq;
        private Button BtGATEDuty;
        private NumericUpDown NumUDGATEDuty;
        private NumericUpDown NumUDGATEFreq;
        private NumericUpDown NumUDFPSDuty;
        private Label LabGATEDuty;
        private Label LabGATEFreq;
        private Label LabFPSTime;
        private NumericUpDown NumUDPulseLimit10K;
        private Button BtPulseLimit30K;
        private Button BtPulseLimit50K;
        private Button BtPulseLimit70K;
        private Button BtPulseLimit10K;
        private NumericUpDown NumUDPulseLimit70K;
        private NumericUpDown NumUDPulseLimit50K;
        private NumericUpDown NumUDPulseLimit30K;
        private Label LabPulseLimit10K;
        private Label LabPulseLimit70K;
        private Label LabPulseLimit50K;
        private Label LabPulseLimit30K;
        private Button BtPulseLimit100K;
        private NumericUpDown NumUDPulseLimit100K;
        private Label LabPulseLimit100K;
        private Label LabInCapFreq;
        private Button BtReset;
        private TabPage MotorPage;
        private GroupBox GBMotor;
        private Label LabSetPoint;
        private Button BtSetPoint;
        private NumericUpDown NumUDSetPoint;
        private Label LabTHG_T;
        private Label LabSHG_T;
        private Button BtSetPointTHG;
        private Button BtSetPointSHG;
        private NumericUpDown NumUDTHG;
        private NumericUpDown NumUDSHG;
        private Button BtSetCrystleTime;
        private NumericUpDown NumUDCrystleTime;
        private Label LabCrystalTime;
        private Label LabSetMaxPoint;
        private Button BtSetMaxPoint;
        private NumericUpDown NumUDSetMaxPoint;
        private TabPage QDriveZRPage;
        private GroupBox Label_Gain_ZR;
        private Button Button_Button_AdvanceRFPower_reduce;
        private Button Button_AdvanceRFPower_increase;
        private Button Button_inquire;
        private Button Button_reduce;
        private Button Button_increase;
        private Button Button_small_range;
        private Button Button_big_range;
        private Label Label_Gain;
        private Button Button_save_q;
        private Button BtAdvanceRFPower_ZR;
        private Button BtFPSLenth_ZR;
        private Button FPSWindow_ZR;
        private NumericUpDown NumUDAdvanceRFPower_ZR;
        private NumericUpDown NumUDFPSWindow_ZR;
        private NumericUpDown NumUDFPSLenth_ZR;
        private Label LabAdvanceRFPower_ZR;
        private Label LabFPSWindow_ZR;
        private Label LabFPSLenth_ZR;
        private GroupBox groupBox1;
        private Label LabQSoftwareVersion_ZR;
        private Label LabQDriveTemp_ZR;
        private Button BtQinquire;
        private Button Button_inquire_temp;
        private Label LabGearSelection;
        private Label LabelChipTemp;
        private Label LabGateState;
        private Label LabInCapDuty;

        public Form1()
        {
            InitializeComponent();
        }


        private void Form1_Load(object sender, EventArgs e)
        {
            // The handler is attached before ComOpen below so that replies to the first poll are
            // not missed.
            SpCom.DataReceived += SpCom_DataReceived;//此事件的定义被放到该语句之后则出现问题
            ToolTip_Set();
            Language_Set(this);//窗口语言选择



            // SelectedIndex is set to 0 on every pass, so the first listed port ends up selected
            // once the loop finishes.
            foreach (string s in SerialPort.GetPortNames())
            {

                cboportname.Items.Add(s);
                cboportname.SelectedIndex = 0;

            }


            // Opening and polling start on their own only when at least one port was found;
            // otherwise the user must press the open button.
            if (cboportname.Text != "")
            {
                ComOpen();//2019-02-06
                timer2read.Enabled = true;
            }


            // These two entries are seeded with 1 before any reply comes in, so they already hold
            // a value until the controller sends its own.
            Tempdata.array[34] = 1;//2017-9-12，由直接赋值写命令改为读到该值后再写入
            Tempdata.array[43] = 1;//2017-9-12，由直接赋值写命令改为读到该值后再写入  DIR_Set

            // Only the four user pages stay in the tab control at start; every other page stays
            // built but hidden.
            tabControl.TabPages.Clear();
            tabControl.TabPages.AddRange(new TabPage[] { RealTimePage, WarmingRecordPage, UserParamPage, QDriveZRPage });

            //Q驱动调电FPS的选择栏
            Label_Gain.Visible = false; //数字
            Button_increase.Visible = false;  //按键 increase
            Button_reduce.Visible = false; //reduce
            Button_AdvanceRFPower_increase.Visible = false;//AdvanceRFPower_increase
            Button_Button_AdvanceRFPower_reduce.Visible = false;//AdvanceRFPower
            LabGearSelection.Visible = false;//标签
            Button_big_range.Visible = false;//大范围
            Button_small_range.Visible = false;//小范围

            this.Text = "MELTATEC GUI USER " + Version;
            level = 0;
            TimeStamp.Text = TIMESTAMP;
        }

        //设备信息
        protected override void WndProc(ref Message m)
        {
            // Set when the remembered port name is still in the refreshed list.
            Boolean old_compare = false;
            if (m.Msg == WM_DEVICE_CHANGE)
            {
                // For WM_DEVICECHANGE, WParam carries the event type; other device events fall
                // through with nothing done.
                switch (m.WParam.ToInt32())
                {
                    //拔出
                    case DBT_DEVICE_REMOVE_COMPLETE:
                        // After an unplug the list is rebuilt. If the port in Old_cboportname
                        // still exists it stays selected; otherwise SpCom is closed and the button
                        // text goes back to "open port". The polling timer keeps running in that
                        // case, and its writes fail inside the tick's catch.
                        cboportname.Items.Clear();
                        foreach (string s in SerialPort.GetPortNames())
                        {
                            cboportname.Items.Add(s);
                            if (Old_cboportname == s)
                            {
                                old_compare = true;
                            }
                        }

                        if (old_compare)
                        {
                            cboportname.Text = Old_cboportname;
                        }
                        else if (old_compare == false)
                        {
                            SpCom.Close();
                            btnopenport.Text = "打开串口";
                        }
                        break;
                    //插入
                    case DBT_DEVICEARRIVAL:

                        // The current name is saved before Items.Clear so it can be restored once
                        // the new port list is in place.
                        Old_cboportname = cboportname.Text;
                        //按照端口号重新排列
                        cboportname.Items.Clear();
                        foreach (string s in SerialPort.GetPortNames())
                        {
                            cboportname.Items.Add(s);
                        }

                        // If the box still shows a name, the saved one is put back. If it is empty
                        // and ports exist, the first port is chosen.
                        if (cboportname.Text != "")
                        {
                            cboportname.Text = Old_cboportname;
                        }
                        else if (cboportname.Items.Count > 0)
                        {
                            cboportname.SelectedIndex = 0;
                        }
                        break;
                }
            }

            // Every message, device change or not, still goes to the base handler so the form
            // keeps its normal behaviour.
            base.WndProc(ref m);
        }

        //初始化串口参数
        public void InitPort()
        {
            // Settings are 19200 baud, 8 data bits, no parity and one stop bit. The port name is
            // read from the combo box at the time of the call, so changing the selection only
            // takes effect on the next ComOpen.
            SpCom.PortName = cboportname.Text;
            SpCom.BaudRate = 19200;
            SpCom.DataBits = 8;
            SpCom.StopBits = StopBits.One;
            SpCom.Parity = Parity.None;
            SpCom.WriteBufferSize = 4096;//win7 64bit自动初始化为2048，手动设置要求大于8

            // Records which port was opened so WndProc can notice when it disappears.
            Old_cboportname = cboportname.Text;
        }


        private void Cboportname_DropDown(object sender, EventArgs e)
        {

            // The list is rebuilt on every drop-down so new ports show up, and the previous text
            // is put back so the selection does not jump.
            Old_cboportname = cboportname.Text;
            //按照端口号重新排列
            cboportname.Items.Clear();
            foreach (string s in SerialPort.GetPortNames())
            {
                cboportname.Items.Add(s);
            }

            cboportname.Text = Old_cboportname;
        }

        //串口修改
        private void Cboportname_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SerialPort refuses a new PortName while open, so an open port is closed and reopened
            // under the new name; a closed port is left closed.
            if (SpCom.IsOpen)
            {
                ComClose();
                ComOpen();
            }


        }


        //打开串口
        private void ComOpen()
        {
            // InitPort runs inside the try so a bad name or a port already in use gives a message
            // in the chosen language instead of an exception. Callers still turn the timer on
            // after a failure.
            try
            {
                InitPort();
                SpCom.Open();
            }
            catch
            {
                if (RBLanguageEnglish.Checked)
                {
                    MessageBox.Show("Serial port opening error, check Settings and whether the port is occupied.");
                }
                else
                {
                    MessageBox.Show("串口打开错误，检查设置以及端口是否被占用。");
                }
            }
        }

        //关闭串口
        private void ComClose()
        {
            SpCom.Close();
        }


        private void Btnopenport_Click(object sender, EventArgs e)
        {
            // Closing stops polling first so the tick does not write to a closed port. It also
            // resets Communicate_Fail_Cnt to its "no link" start value.
            if (SpCom.IsOpen)
            {
                ComClose();
                timer2read.Enabled = false;//防止关掉串口后会报错
                Communicate_Fail_Cnt = 100;
            }
            else if (Is_dataOpen == false)
            {
                ComOpen();
                timer2read.Enabled = true;
            }
            // Checked after the open or close step. When Is_dataOpen is true the port was not
            // opened above and this message explains why.
            if (Is_dataOpen == true)
            {

                if (RBLanguageEnglish.Checked)
                {
                    MessageBox.Show("After the data is opened, restart the software before starting the serial port.");
                }
                else
                {
                    MessageBox.Show("数据被打开后,应重启软件方可启动串口。");
                }

            }
        }


        /// <summary>
        /// Decodes one frame that has already passed the checks in Data_procces. Byte 4 is the
        /// command and selects where the result goes. Bytes 5 to 8 are either four characters of a
        /// serial-number part or one 32-bit value.
        /// </summary>
        public void Byte_procces(byte[] encodeBytes)
        {
            int encodeData;
            string serialPart;
            //SET值意味着从lsm 写至DM则是set值，反之亦然

            switch (encodeBytes[4])
            {
                //现在的LM已经上传DM温度，不再需要MCU上传DM温度

                case CMD.SN1:
                    // Each of the four data bytes is turned into text and the parts are joined
                    // before StringToPrintfString stores the result as one part of the serial
                    // number.
                    serialPart = Process.AsciiToString(encodeBytes[5])
                       + Process.AsciiToString(encodeBytes[6])
                        + Process.AsciiToString(encodeBytes[7])
                         + Process.AsciiToString(encodeBytes[8]);
                    Tempdata.SerialNumber1 = Process.StringToPrintfString(serialPart);
                    break;
                case CMD.SN2:
                    serialPart = Process.AsciiToString(encodeBytes[5])
                     + Process.AsciiToString(encodeBytes[6])
                      + Process.AsciiToString(encodeBytes[7])
                       + Process.AsciiToString(encodeBytes[8]);
                    Tempdata.SerialNumber2 = Process.StringToPrintfString(serialPart);
                    break;
                case CMD.SN3:
                    serialPart = Process.AsciiToString(encodeBytes[5])
                     + Process.AsciiToString(encodeBytes[6])
                      + Process.AsciiToString(encodeBytes[7])
                       + Process.AsciiToString(encodeBytes[8]);
                    Tempdata.SerialNumber3 = Process.StringToPrintfString(serialPart);
                    break;

                default:
                    // Reads bytes 5 to 8 as one Int32 in BitConverter order, so the first data
                    // byte is the lowest. For example 40 01 00 00 becomes 320. The command byte is
                    // used directly as the array index.
                    encodeData = System.BitConverter.ToInt32(encodeBytes, 5);//共31个
                    Tempdata.array[encodeBytes[4]] = encodeData;
                    break;
            }

            // Runs for every decoded frame, the serial-number ones included, and sets the conect
            // entry for that command to 0.
            Tempdata.conect[encodeBytes[4]] = 0;
        }

        //数据处理
        public void Data_procces(string Serial)
        {
            //串口接收数据要加校验，否则容易死机
            int flag = 0;//校验相等的阶段
            byte[] buff_byte;
            // The text must be space-separated hex pairs. A token that is not hex makes
            // Convert.ToByte throw, and that exception is caught in SpCom_DataReceived.
            string[] cmd2 = Serial.Trim().Split(' ');
            buff_byte = new byte[cmd2.Length];
            for (int i = 0; i < cmd2.Length; i++)
            {
                buff_byte[i] = Convert.ToByte(cmd2[i], 16); //转字节数组
            }
            // Over 11 steps, states 0 to 3 check the header on steps 0 to 3, state 4 checks the
            // checksum byte against Cmd_crc on step 4, and Byte_procces runs on step 5. State 6
            // then resets to 0, but the remaining steps 7 to 10 only reach state 4, so one block
            // is decoded at most once.
            for (int j = 0; j < 11; j++)
            {
                // Every state reads fixed positions 0 to 10. The frame must therefore start at the
                // first byte of the block, and a frame that starts later in the block is never
                // found.
                switch (flag)
                {
                    case 0:
                        if (buff_byte[0] == 0xfe)
                        {
                            flag = 1;
                            continue;
                        }
                        flag = 0; continue;
                    case 1:
                        if (buff_byte[1] == 0xef)
                        {
                            flag = 2;
                            continue;
                        }
                        flag = 0; continue;
                    case 2:
                        if (buff_byte[2] == 0xff)
                        {
                            flag = 3;
                            continue;
                        }
                        flag = 0; continue;
                    case 3:
                        if (buff_byte[3] == READ || buff_byte[3] == WRITE)
                        {
                            flag = 4; continue;
                        }
                        flag = 0; continue;
                    case 4:
                        // The checksum is recomputed from the hex text tokens and not from
                        // buff_byte. Both hold the same bytes, so they give the same result.
                        if (buff_byte[10] == Cmd_crc(cmd2))
                        {
                            flag = 5; continue;
                        }
                        flag = 0; continue;

                    case 5: Byte_procces(buff_byte); flag = 6; continue;

                    case 6: flag = 0; continue;
                    default: continue;


                }
            }
        }

        /// <summary>
        /// Runs on a thread that SerialPort supplies, not on the UI thread. Tempdata and
        /// Communicate_Fail_Cnt are therefore written from here while the timer works on the UI
        /// thread.
        /// </summary>
        private void SpCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            if (SpCom == null) return;
            if (SpCom.IsOpen == false)  return;

            //定义存储字节缓冲区，设置适合的空间大小，防止串口程序崩溃
            int bytes = SpCom.BytesToRead;
            // Sized to everything waiting in the driver buffer, which may be more than one frame.
            byte[] buff = new byte[bytes];

            try
            {
                // With fewer than 11 bytes nothing is read. The bytes stay in the driver buffer
                // and are handled once a later event finds at least 11.
                if (bytes >= 11)
                {
                    // All waiting bytes are taken at once, but Data_procces only looks at the
                    // first 11, so the bytes after them are dropped.
                    SpCom.Read(buff, 0, bytes);
                    string serialdata = Process.ByteToHexStr(buff);
                    Data_procces(serialdata);
                    // Reached only when decoding did not throw, so a malformed block leaves the
                    // failure count rising.
                    Communicate_Fail_Cnt = 0;
                }
            }

            catch
            {
              ;
            }
        }

        /// <summary>
        /// XORs bytes 2 to 8 into a start value of 0xFF and then XORs in 0xA1. Byte 2 is always FF,
        /// which cancels the start value. Example: FF 02 10 40 01 00 00 gives 0x53, and 0x53 XOR
        /// 0xA1 is 0xF2.
        /// </summary>
        public int Cmd_crc(string[] cmds)
        {
            int crc = 0xff;
            for (int i = 2; i < 9; i++)
            {
                int data = Convert.ToInt32(cmds[i], 16);
                crc = crc ^ data;
            }

            crc = crc ^ 0xa1;
            return crc;
        }

        public void Bt_Cmd_Handle(string text, int cmd_byte)
        {
            // An empty box sends nothing and leaves boolsendcmd unchanged.
            if (text.Length > 0)
            {
                // Convert.ToString with base 16 writes bytes without a leading zero, for example
                // "2" or "f2". Convert.ToByte in the timer reads these back correctly.
                cmd2send[3] = Convert.ToString(WRITE, 16);//写
                cmd2send[4] = Convert.ToString(cmd_byte, 16);
                // The decimal point is dropped and the digits are sent as one integer. For example
                // "3.20" becomes 320, which is sent as bytes 40 01 00 00. The number of decimals
                // typed therefore changes the value sent.
                text = text.Replace(".", ""); //去掉小数点
                try
                {
                    byte[] IntTodata_bytes = BitConverter.GetBytes(Int32.Parse(text));
                    cmd2send[5] = Convert.ToString(IntTodata_bytes[0], 16);
                    cmd2send[6] = Convert.ToString(IntTodata_bytes[1], 16);
                    cmd2send[7] = Convert.ToString(IntTodata_bytes[2], 16);
                    cmd2send[8] = Convert.ToString(IntTodata_bytes[3], 16);
                }
                catch
                { ;}
                // The checksum is computed only after slots 3 to 8 are filled, because it covers
                // them.
                cmd2send[10] = Convert.ToString(Cmd_crc(cmd2send), 16);
                // Only one write can wait at a time. A second button press before the next tick
                // overwrites cmd2send.
                boolsendcmd = true;
            }

        }

        /// <summary>
        /// Sends four characters of a serial-number part with command byte cmd_byte, using the same
        /// frame layout as Bt_Cmd_Handle.
        /// </summary>
        public void Bt_SN_Cmd_Handle(string text, int cmd_byte)
        {
            string text_bak = text;

            // Text shorter than four characters is padded with leading spaces. For example "AB"
            // becomes two spaces then AB, which encodes as 20 20 41 42.
            for (int j = text.Length; j < 4; j++)
            {
                text_bak = text_bak.Insert(0, " ");
            }

            // Only the first four encoded bytes go into the frame. A non-ASCII character takes two
            // bytes in GB2312, so it uses two of the four slots.
            byte[] Ans_bytes = System.Text.Encoding.GetEncoding("GB2312").GetBytes(text_bak);


            cmd2send[3] = Convert.ToString(WRITE, 16);//写
            cmd2send[4] = Convert.ToString(cmd_byte, 16);
            cmd2send[5] = Convert.ToString(Ans_bytes[0], 16);
            cmd2send[6] = Convert.ToString(Ans_bytes[1], 16);
            cmd2send[7] = Convert.ToString(Ans_bytes[2], 16);
            cmd2send[8] = Convert.ToString(Ans_bytes[3], 16);
            cmd2send[10] = Convert.ToString(Cmd_crc(cmd2send), 16);
            boolsendcmd = true;

        }
        //计时器执行程序
        private void Timer2read_Tick(object sender, EventArgs e)
        {
            // A pending write goes out in place of the poll, so the poll skips one tick.
            byte[] sendBytes = new byte[11];
            //接收指令优先
            if (boolsendcmd == false)
            {
                //查询指令
                Read_Cmd_Handle();
                for (int j = 0; j < cmd2read.Length; j++)
                {
                    sendBytes[j] = Convert.ToByte(cmd2read[j], 16);
                }
            }
            else if (boolsendcmd == true)
            {
                // Cleared before sending, so each queued write is sent once, even if the write
                // below fails.
                boolsendcmd = false;
                for (int j = 0; j < cmd2send.Length; j++)
                {
                    sendBytes[j] = Convert.ToByte(cmd2send[j], 16);
                }
            }

            try
            {
                // Counted before the write so that both a failed write and a missing reply leave
                // the count higher; only a received block resets it.
                System.Threading.Interlocked.Increment(ref Communicate_Fail_Cnt);//2017-9-13
                // The tick's catch swallows failures such as a closed or unplugged port, so
                // polling keeps going quietly.
                SpCom.Write(sendBytes, 0, sendBytes.Length);



            }
            catch
            {
            }
        }



        private void tabControl_Click(object sender, EventArgs e)
        {
            // Any click on the tab strip turns polling back on, even after the open button turned
            // it off; writes to a closed port are then caught in the tick.
            timer2read.Enabled = true;
        }


    }
}
