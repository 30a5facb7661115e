/*
 * Static helpers convert between strings, raw bytes and space-separated hex text, with no shared
 * state. StringToHexString and ByteToHexStr write each byte as two uppercase digits followed by a
 * space. HexStringToString and HexToStringBytes parse that form back.
 */
using System;
using System.Text;

namespace VALSALIO
{
    public class Process
    {
        /// <summary>
        /// Bảo đảm các ký tự hiển thị theo chuẩn ASCII
        /// </summary>
        /// <param name="String2Check">Chuỗi kiểm tra</param>
        public static string StringToPrintfString(string String2Check)
        {
            // Bytes come from Encoding.Default, and only values 33 to 125 are kept. Space, tilde
            // and control bytes are dropped, so "A b~" returns "Ab".
            byte[] myBytes = Encoding.Default.GetBytes(String2Check);
            String2Check = string.Empty;
            foreach (byte t in myBytes)
            {
                if (t > 32 && t < 126)
                {
                    ASCIIEncoding ascii = new ASCIIEncoding();

                    byte[] temp = new byte[] { t };

                    String2Check += ascii.GetString(temp);
                }

            }

            return String2Check;
        }

        /// <summary>
        ///字符串转16进制字符串
        /// </summary>
        public static string StringToHexString(string hexString)
        {
            byte[] myBytes = Encoding.Default.GetBytes(hexString);
            hexString = string.Empty;
            foreach (byte t in myBytes)
            {
                // Each byte gives two digits and a trailing space, so "AB" becomes "41 42 ".
                hexString += String.Format("{0:X2}", t);
                hexString += " " ;
            }
            return hexString;
            
        }

        /// <summary>
        /// 十六进制字符串转真实字符串 
        /// </summary>
        public static string HexStringToString(string hs)
        {
            // Trim removes the trailing space written by StringToHexString. Splitting on single
            // spaces means an empty or double-spaced input produces an empty token, and
            // Convert.ToByte then throws.
            string[] chars = hs.Trim().Split(' ');
            byte[] bb = new byte[chars.Length];
            int nn = 0;

            hs = string.Empty;
            foreach (string s in chars)
            {
                bb[nn] = Convert.ToByte(s, 16);
                nn++;
            }

            for (int n = 0; n < chars.Length; )
            {
                // A byte up to 0x7F is one ASCII character. A higher byte is decoded together with
                // the next byte through Encoding.Default. A lone high byte at the end falls back
                // to AsciiToString.
                if (bb[n] <= 0x7F)
                {
                    hs += AsciiToString(bb[n]);
                    n++;
                }
                else
                {
                    if(n < chars.Length - 1)
                    {
                        byte[] Ar = new byte[2];
                        Ar[0] = bb[n];
                        Ar[1] = bb[n + 1];
                        hs += Encoding.Default.GetString(Ar, 0, 2);
                        n += 2;
                    }
                    else
                    {
                        hs += AsciiToString(bb[n]);
                        n++;
                    }
                }
            }

            return hs;
        }

        /// <summary>
        /// ASCII转字符串
        /// </summary>
        public static string AsciiToString(int asciiCode)
        {
            // Values 0 to 255 pass this check. ASCIIEncoding decodes bytes above 0x7F as "?".
            if (asciiCode >= 0 && asciiCode < 256)
            {
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                byte[] byteArray = new byte[] { (byte)asciiCode };
                return asciiEncoding.GetString(byteArray);
            }
            else
            {
                throw new Exception("Ascii no vaild");
            }
        }
        /// <summary>
        /// 16进制数组转字符串
        /// </summary>
        public static string ByteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            // A null array returns an empty string instead of throwing.
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                    returnStr += " ";
                }
            }
            return returnStr;
        }

        public static byte[] HexToStringBytes(string hs)
        {
            // This uses the same parsing as HexStringToString, but it returns the bytes without
            // decoding them.
            string[] chars = hs.Trim().Split(' ');
            byte[] bb = new byte[chars.Length];

            for (int n = 0; n < chars.Length; n++)
            {
                bb[n] = Convert.ToByte(chars[n], 16);
            }

            return bb;
        }

        /// <summary>
        /// 字符串转16进制字符串
        /// </summary>
        public static string StringToHexString(string s, Encoding encode, string spanString)
        {
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符，以spanString隔开
            {
                // Convert.ToString(b, 16) gives lowercase digits with no zero padding. A newline
                // joined with "-" therefore yields "a-", not "0A ".
                result += (Convert.ToString(b[i], 16) + spanString);
            }
            return result;
        }
    }
}
