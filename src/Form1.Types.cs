/*
 * Declares two definitions nested in Form1: integer state codes numbered 0 through 6, and a
 * three-value Level enum.
 */
namespace VALSALIO
{
    using System.Windows.Forms;

    public partial class Form1 : Form
    {    
        public class State_Machine
        {
            public const int WAITFORFE = 0x00;
            public const int WAITFOREF = 0x01;
            public const int WAITFORFF = 0x02;
            public const int WAITFORRW = 0x03;
            public const int WAITFORCMD = 0x04;
            public const int WAITFORDATA = 0x05;
            public const int WAITFORCRC = 0x06;
        }

        /// <summary>
        /// Values rise by one in declaration order, so TECHNICIAN is 1 and ENGINNER is 2.
        /// </summary>
        private enum Level
        {
            USER = 0,
            TECHNICIAN,
            ENGINNER
        }
    }
}
