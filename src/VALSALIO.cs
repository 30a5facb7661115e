/*
 * Defines integer code tables: WARMING_STATE, MACHINEID and USERSTATE each map names to small
 * consecutive ints, CMD maps command names to numeric codes, and TEMP_DATA holds two 255-slot int
 * arrays and three strings. Every table is a class of const ints rather than an enum, so values
 * travel as plain int and the compiler does not stop a code from one table being used where
 * another is expected. CMD also has instance arrays that group command codes by page, each paired
 * with an int counter field. Every CMD instance allocates its own arrays and counters, so no state
 * is shared between instances.
 */
namespace VALSALIO
{
	/// <summary>
	/// Both arrays have 255 slots, indices 0 to 254, so any CMD code (the largest is 250) is in
	/// range as an index; no CMD constant names indices 251 to 254.
	/// </summary>
	public class TEMP_DATA
	{
		public int[] array = new int[255];
		public int[] conect = new int[255];
		/// <summary>
		/// Starts as a single space rather than null or empty, so reading it before any assignment
		/// gives a non-null one-character string.
		/// </summary>
		public string SerialNumber1 = " ";
		public string SerialNumber2 = " ";
		public string SerialNumber3 = " ";
	}

	/// <summary>
	/// Values run 0 to 11 with no gaps; NONE is 0, so an int field that is never assigned reads as
	/// NONE.
	/// </summary>
	public class WARMING_STATE
	{
		public const int NONE = 0;
		public const int CORRESPOND_FAIL = 1;
		public const int CAVITY_WARNING = 2;
		public const int LD1_WARNING = 3;
		public const int LD2_WARNING = 4;
		public const int MACH_WARNING = 5;
        public const int CHIP_WARNING = 6;
        public const int REST_WARNING = 7;
        public const int SHG_WARNING = 8;
        public const int THG_WARNING = 9;
        public const int POWER_WARNING = 10;
        public const int INITIAL_WARNING = 11;
	}

    /// <summary>
    /// Nine consecutive values, 0 to 8, so they can index a nine-element array directly.
    /// </summary>
    public class MACHINEID
    {
        public const int LARK_355_1W = 0;
        public const int LARK_355_3A = 1;
        public const int LARK_355_3S = 2;
        public const int LARK_355_5A = 3;
        public const int SEAL_355_3E_5E = 4;
        public const int SEAL_355_3C_5C = 5;
        public const int SEAL_355_10S = 6;
        public const int SEAL_355_20W = 7;
        public const int Seal_532_20W = 8;
    }

    /// <summary>
    /// END is 0, so an int that is never assigned reads as END rather than FOREVER or PROBATION.
    /// </summary>
    public class USERSTATE
    {
        public const int END = 0;
        public const int FOREVER = 1;
        public const int PROBATION = 2;
    }


	/// <summary>
	/// Command codes are consts and are read through the class name, while the page arrays and
	/// counters below are instance fields and exist only on a constructed CMD.
	/// </summary>
	public class CMD
	{
		/// <summary>
		/// Codes run 0 to 17 and then 19 to 111 without gaps; 18 is not assigned here, and the next
		/// blocks start at 179 and 239.
		/// </summary>
		public const int VERSION = 0;
		public const int FREQENCY = 1;
		public const int DUTY = 2;
		public const int ID = 3;
		public const int Q_SWITCH = 4;
		public const int MODE = 5;
		public const int LD_SWITCH = 6;
		public const int CURRENT_MAX_SET = 7;
		public const int REAL_LD1 = 8;
		public const int REAL_LD2 = 9;
		public const int SET_LD1 = 10;
		public const int SET_LD2 = 11;
		public const int SN1 = 12;
		public const int ERROR = 13;
		public const int TIME_CNT = 14;
		public const int PUMP_CURRENT = 15;
		public const int PUMP_CURRENT_SET = 16;
		public const int REAL_CAVITY = 17;
		public const int LD1_H_ALARM = 19;
		public const int LD2_H_ALARM = 20;
		public const int MACH_H_ALARM = 21;
        public const int SN2 = 22;
        public const int SN3 = 23;
        public const int SN4 = 24;
        public const int CAVITY_H_ALARM = 25;
        public const int SET_SHG = 26;
        public const int SET_THG = 27;
        public const int REAL_SHG = 28;
        public const int REAL_THG = 29;
        public const int SET_CAVITY = 30;
        public const int AIRPUMP_FREQ = 31;
        public const int AIRPUMP_DUTY = 32;
        public const int X_MOTOR = 33;
        public const int STARTING = 34;
        public const int REAL_MACH = 35;
        public const int RTC_DATE_SET = 36;
        public const int RTC_TIME_SET = 37;
        public const int RTC_DATE_REAL = 38;
        public const int RTC_TIME_REAL = 39;
        public const int USER_LIMITDAY = 40;
        public const int USER_LIMITDATE = 41;
        public const int REMAIN_DAY = 42;
        public const int USER_STATE = 43;
        public const int SerialNumA1 = 44;
        public const int SerialNumB1 = 45;
        public const int RTC_STATE = 46;
        public const int INIT_TIME_CNT = 47;
        public const int FACTORY_CURRENT_SET = 48;
        public const int INIT_FACTORY_SET = 49;
        public const int SAVE_FACTORY_SET = 50;
        public const int FAN_STATE = 51;
        public const int INCAP_FRE = 52;
        public const int INCAP_DUTY = 53;
        public const int FAN_MAX_SPEED = 54;
        public const int MODLEYTYPE_SET = 55;
        public const int GAIN_SET = 56;
        public const int LD_P_SET = 57;
        public const int LD_I_SET = 58;
        public const int LD_D_SET = 59;
        public const int CAVITY_P_SET = 60;
        public const int CAVITY_I_SET = 61;
        public const int CAVITY_D_SET = 62;
        public const int LD_OUTLIMITLOW_SET = 63;
        public const int LD_OUTLIMITHIGT_SET = 64;
        public const int CAVITY_OUTLIMITLOW_SET = 65;
        public const int CAVITY_OUTLIMITHIGT_SET = 66;
        public const int VOLTAGE = 67;
        public const int PUMP_VOLTAGE = 68;
        public const int PUMP_VOLTAGE_SET = 69;
        public const int ERROR_DETAIL = 70;
        public const int ERASE_ERR_RECORD = 71;
        public const int CONFIG_RESET = 72;
        public const int REAL_CHIP = 73;
        public const int REAL_REST = 74;
        public const int REAL_TEC_CURRENT = 75;
        public const int TIMESTAMP = 76;
        public const int LD1_L_ALARM = 77;
        public const int LD2_L_ALARM = 78;
        public const int MACH_L_ALARM = 79;
        public const int CAVITY_L_ALARM = 80;
        public const int INIT_TIME = 81;
        public const int CAVITY_H_ALARM_CNT = 82;
        public const int CAVITY_L_ALARM_CNT = 83;
        public const int LD1_H_ALARM_CNT = 84;
        public const int LD1_L_ALARM_CNT = 85;
        public const int LD2_H_ALARM_CNT = 86;
        public const int LD2_L_ALARM_CNT = 87;
        public const int MACH_H_ALARM_CNT = 88;
        public const int MACH_L_ALARM_CNT = 89;
        public const int POWER_H_ALARM_CNT = 90;
        public const int POWER_L_ALARM_CNT = 91;
        public const int TEC485_ALARM_CNT = 92;
        public const int CURRENT_ALARM_CNT = 93;
        public const int INITAIL_ALARM_CNT = 94;
        public const int CMD_SET_POSITION_TIME = 95;
        public const int CMD_SET_POINT = 96;
        public const int CMD_SET_POSITION = 97;
        public const int CMD_ADD_POSITION = 98;
        public const int CMD_REDUCE_POSITION = 99;
        public const int CMD_Q_SOFTWARE_VERSION = 100;
        public const int CMD_Q_HARDWARE_VERSION = 101;
        public const int CMD_Q_MODE = 102;
        public const int CMD_Q_DRIVE_TEMP = 103;
        public const int CMD_FPS_WIDTH = 104;
        public const int CMD_FPS_LENTH = 105;
        public const int CMD_FPS_WINDOW = 106;
        public const int CMD_RF_POWER = 107;
        public const int CMD_ADVANCE_RF_POWER = 108;
        public const int CMD_POINT_TIME = 109;
        public const int CMD_SET_MAX_POINT = 110;
        public const int CMD_GATE_STATE = 111;
        /// <summary>
        /// FPGA codes form their own consecutive block, 239 to 250, apart from the 0 to 111 range.
        /// </summary>
        public const int CMD_FPGA_CTL_MODE = 239;
        public const int CMD_FPGA_EQ_DUTY = 240;
        public const int CMD_FPGA_PWM_FREQ = 241;
        public const int CMD_FPGA_PWM_DUTY = 242;
        public const int CMD_FPGA_FPS_WIDTH = 243;
        public const int CMD_FPGA_GATE_FREQ = 244;
        public const int CMD_FPGA_GATE_DUTY = 245;
        /// <summary>
        /// The five PLUSE_LIMIT codes, 246 to 250, rise in the same order as the figures in their
        /// names.
        /// </summary>
        public const int CMD_FPGA_PLUSE_LIMIT_10K = 246;
        public const int CMD_FPGA_PLUSE_LIMIT_30K = 247;
        public const int CMD_FPGA_PLUSE_LIMIT_50K = 248;
        public const int CMD_FPGA_PLUSE_LIMIT_70K = 249;
        public const int CMD_FPGA_PLUSE_LIMIT_100K = 250;


        /// <summary>
        /// Holds 31 codes. Array order is not numeric order, since STARTING (34) follows DUTY (2),
        /// so anything that walks the array meets codes in listed order. It ends with SerialNumA1
        /// and SerialNumB1.
        /// </summary>
        public int[] Serial_RealTimePage = new int[] { CMD.VERSION, CMD.FREQENCY, CMD.DUTY, CMD.STARTING, CMD.ID, CMD.Q_SWITCH, CMD.MODE, CMD.LD_SWITCH, 
                                                       CMD.REAL_LD1, CMD.REAL_CAVITY, CMD.REAL_MACH, CMD.REAL_SHG, CMD.REAL_THG, CMD.SN1, CMD.SN2, CMD.SN3, 
                                                       CMD.ERROR, CMD.TIME_CNT, CMD.PUMP_CURRENT, CMD.FACTORY_CURRENT_SET, CMD.PUMP_CURRENT_SET, CMD.INIT_TIME, CMD.REMAIN_DAY, CMD.USER_STATE, CMD.INIT_TIME_CNT, 
                                                       CMD.CURRENT_MAX_SET, CMD.RTC_DATE_REAL, CMD.RTC_TIME_REAL, CMD.FAN_MAX_SPEED ,CMD.SerialNumA1 , CMD.SerialNumB1 };


        /// <summary>
        /// Int counter that starts at 0; each page array has a counter with the same name plus
        /// _cnt, and nothing in this class changes any of them.
        /// </summary>
        public int Serial_RealTimePage_cnt;

        /// <summary>
        /// Holds 12 codes: three high alarms, three low alarms, four set points, then SerialNumA1
        /// and SerialNumB1.
        /// </summary>
        public int[] Serial_TemperaturePage = new int[] { CMD.LD1_H_ALARM, CMD.MACH_H_ALARM, CMD.CAVITY_H_ALARM, CMD.LD1_L_ALARM
                                                        , CMD.MACH_L_ALARM, CMD.CAVITY_L_ALARM, CMD.SET_LD1, CMD.SET_CAVITY, CMD.SET_SHG, CMD.SET_THG, CMD.SerialNumA1, CMD.SerialNumB1 };

        public int Serial_TemperaturePage_cnt;

        /// <summary>
        /// Holds 8 codes and starts with SerialNumA1 and SerialNumB1 instead of ending with them;
        /// it lists both the RTC set codes and the RTC real codes.
        /// </summary>
        public int[] Serial_UserParamPage = new int[] { CMD.SerialNumA1, CMD.SerialNumB1, CMD.RTC_DATE_SET, CMD.RTC_TIME_SET, CMD.USER_STATE, CMD.REMAIN_DAY, CMD.RTC_DATE_REAL, CMD.RTC_TIME_REAL};
        public int Serial_UserParamPage_cnt;

        /// <summary>
        /// Holds 15 codes: the 13 alarm counters, 82 to 94 in numeric order, followed by
        /// SerialNumA1 and SerialNumB1.
        /// </summary>
        public int[] Serial_WarmingRecordPage = new int[] { CMD.CAVITY_H_ALARM_CNT, CMD.CAVITY_L_ALARM_CNT, CMD.LD1_H_ALARM_CNT, CMD.LD1_L_ALARM_CNT,
                                                            CMD.LD2_H_ALARM_CNT, CMD.LD2_L_ALARM_CNT, CMD.MACH_H_ALARM_CNT, CMD.MACH_L_ALARM_CNT, CMD.POWER_H_ALARM_CNT, CMD.POWER_L_ALARM_CNT
                                                            ,CMD.TEC485_ALARM_CNT, CMD.CURRENT_ALARM_CNT, CMD.INITAIL_ALARM_CNT,CMD.SerialNumA1 , CMD.SerialNumB1};


        public int Serial_WarmingRecordPage_cnt;

        /// <summary>
        /// Holds 12 codes, mixing readings such as VOLTAGE and TIME_CNT with set codes such as
        /// INIT_FACTORY_SET, and ends with SerialNumA1 and SerialNumB1.
        /// </summary>
        public int[] Serial_FactoryParamPage = new int[] { CMD.VOLTAGE, CMD.SN1, CMD.SN2, CMD.SN3
                                                        , CMD.CURRENT_MAX_SET, CMD.TIME_CNT, CMD.AIRPUMP_FREQ, CMD.AIRPUMP_DUTY, CMD.FAN_STATE, CMD.INIT_FACTORY_SET, CMD.SerialNumA1 , CMD.SerialNumB1};
        public int Serial_FactoryParamPage_cnt;

        /// <summary>
        /// Holds 18 elements; SerialNumA1 and SerialNumB1 sit in the middle, after the PID and
        /// output limit codes, and the real-value codes follow them.
        /// </summary>
        public int[] Serial_TechniquePage = new int[] { CMD.GAIN_SET, CMD.LD_P_SET, CMD.LD_I_SET, CMD.LD_D_SET, CMD.CAVITY_P_SET, CMD.CAVITY_I_SET, CMD.CAVITY_D_SET, CMD.LD_OUTLIMITLOW_SET
                                                        ,CMD.LD_OUTLIMITHIGT_SET, CMD.CAVITY_OUTLIMITLOW_SET, CMD.CAVITY_OUTLIMITHIGT_SET,CMD.SerialNumA1 , CMD.SerialNumB1, CMD.REAL_TEC_CURRENT, CMD.TIMESTAMP, CMD.REAL_TEC_CURRENT, CMD.REAL_REST, CMD.REAL_CHIP
                                                    };

        public int Serial_TechniquePage_cnt;


        /// <summary>
        /// Holds 9 codes. Motor codes 95 to 99 are not in numeric order, because CMD_SET_POSITION
        /// (97) comes after CMD_REDUCE_POSITION (99); SET_SHG and SET_THG from the 26 to 27 range
        /// are mixed in.
        /// </summary>
        public int[] Serial_MotorPage = new int[] { CMD.CMD_SET_POSITION_TIME, CMD.CMD_SET_POINT, CMD.CMD_ADD_POSITION, CMD.CMD_REDUCE_POSITION, CMD.CMD_SET_POSITION
                                                    ,CMD.SET_SHG,CMD.SET_THG, CMD.CMD_POINT_TIME, CMD.CMD_SET_MAX_POINT};

        public int Serial_MotorPage_cnt;

        /// <summary>
        /// Holds 9 codes, 100 to 108, consecutive and in numeric order.
        /// </summary>
        public int[] Serial_QDrivePage = new int[] { CMD.CMD_Q_SOFTWARE_VERSION,CMD.CMD_Q_HARDWARE_VERSION,CMD.CMD_Q_MODE, CMD.CMD_Q_DRIVE_TEMP,CMD.CMD_FPS_WIDTH,
             CMD.CMD_FPS_LENTH, CMD.CMD_FPS_WINDOW, CMD.CMD_RF_POWER, CMD.CMD_ADVANCE_RF_POWER};
        public int Serial_QDrivePage_cnt;

        /// <summary>
        /// Uses Q_ZR constants declared lower in the class; this compiles because const values do
        /// not depend on where they are declared. It holds 5 codes, 181 to 185 in order.
        /// </summary>
        public int[] Serial_QDrivePage_ZR = new int[] { CMD.CMD_Q_ZR_SOFTWARE_VERSION, CMD.CMD_Q_ZR_DRIVE_TEMP, CMD.CMD_Q_ZR_FPS_LENTH,
             CMD.CMD_Q_ZR_FPS_WINDOW, CMD.CMD_Q_ZR_ADVANCE_RF_POWER};
        public int Serial_QDrivePage_ZR_cnt;

        /// <summary>
        /// Holds 11 codes: FPGA codes 239 to 246 in order, then INCAP_FRE, INCAP_DUTY and
        /// CMD_GATE_STATE from the lower range; codes 247 to 250 are not included.
        /// </summary>
        public int[] Serial_FPGAPage = new int[] { CMD.CMD_FPGA_CTL_MODE, CMD.CMD_FPGA_EQ_DUTY, CMD.CMD_FPGA_PWM_FREQ, CMD.CMD_FPGA_PWM_DUTY,
             CMD.CMD_FPGA_FPS_WIDTH, CMD.CMD_FPGA_GATE_FREQ, CMD.CMD_FPGA_GATE_DUTY,CMD.CMD_FPGA_PLUSE_LIMIT_10K, CMD.INCAP_FRE, CMD.INCAP_DUTY, CMD.CMD_GATE_STATE };

        public int Serial_FPGAPage_cnt;

        /// <summary>
        /// Codes 179 to 189 run consecutively. Only 181 to 185 appear in a page array here, so 179,
        /// 180 and 186 to 189 sit in no array in this class.
        /// </summary>
        public const int CMD_Q_ZR_INQUIRE_TEMP = 179;
        public const int CMD_Q_ZR_INQUIRE = 180;
        public const int CMD_Q_ZR_SOFTWARE_VERSION = 181;
        public const int CMD_Q_ZR_DRIVE_TEMP = 182;
        public const int CMD_Q_ZR_FPS_LENTH = 183;
        public const int CMD_Q_ZR_FPS_WINDOW = 184;
        public const int CMD_Q_ZR_ADVANCE_RF_POWER = 185;
        public const int CMD_Q_ZR_data_save = 186;
        public const int CMD_Q_ZR_RANGE = 187;
        public const int CMD_Q_ZR_GAIN = 188;
        public const int CMD_Q_ZR_ADVANCE_RF_POWER_GAIN = 189;

    }
}
