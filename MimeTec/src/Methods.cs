/*
 * Gathers static helpers for a Windows Forms program: first-letter pinyin codes for Chinese text,
 * Visual Basic style numeric checks and parsing, hashing, string checks, machine identifiers read
 * through WMI and kernel32, and a few conversions. The class has no fields, and GetPY changes the
 * calling thread's culture only for the length of one call before restoring it. Val hands strings
 * that start with '&' to HexOrOctValue, while ToBoolean and Val both rely on IsNumeric. GetRegCode
 * builds on SHA1HashText and IsChar. The members need no particular call order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web;
using System.Text;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace MimeTec
{
    public sealed class Methods
    {

        /// <summary>
        /// Declares the kernel32 volume query used by GetHardDiskCode; only the serial number
        /// passed by reference is read back.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetVolumeInformation(string lpRootPathName, string lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, int lpMaximumComponentLength, int lpFileSystemFlags, string lpFileSystemNameBuffer, int nFileSystemNameSize);

        #region 与系统有关

        public static string Title
        {
            get { return "§示例科技§"; } 
        }
        #endregion

        #region 与汉字拼音有关

        /// <summary>
        /// 汉字转换成拼音简码
        /// </summary>
        /// <param name="C"></param>中文汉字
        /// <returns>对应的拼音简码（第一位大写字母）</returns>
        public static char GetPY(char C)
        {
            // The thread's culture is set to zh-CN for the comparisons and given back at the end.
            System.Globalization.CultureInfo OldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Characters with codes 0 through 256, ASCII included, come back unchanged, so
                // mixed text keeps its digits and Latin letters.
                if (C >= 0 && C <= 256) return C;
                string s = C.ToString();
                // These four characters get a fixed letter before any comparison, so their result
                // does not depend on where the zh-CN ordering places them.
                if (s.Equals("欸")) return 'E';
                if (s.Equals("蛤")) return 'H';
                if (s.Equals("丌")) return 'J';
                if (s.Equals("她")) return 'T';
                // String.CompareTo uses the current culture, so switching to zh-CN makes the
                // comparisons below follow that culture's ordering of Chinese characters.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
                // Anything that sorts before the first boundary character comes back unchanged.
                if (s.CompareTo("阿") < 0) return C;
                // Each test asks whether s sorts before the first character of the next letter,
                // and the first test that succeeds gives the letter. A character between 八 and 嚓
                // fails the 'A' test and passes the 'B' test. There are no ranges for I, U or V,
                // and anything past the last boundary is 'Z'.
                if (s.CompareTo("八") < 0) return 'A'; 
                if (s.CompareTo("嚓") < 0) return 'B';
                if (s.CompareTo("哒") < 0) return 'C';                
                if (s.CompareTo("屙") < 0) return 'D';
                if (s.CompareTo("发") < 0) return 'E'; 
                if (s.CompareTo("旮") < 0) return 'F'; 
                if (s.CompareTo("哈") < 0) return 'G';
                if (s.CompareTo("讥") < 0) return 'H';
                if (s.CompareTo("咔") < 0) return 'J';
                if (s.CompareTo("垃") < 0) return 'K';
                if (s.CompareTo("妈") < 0) return 'L';
                if (s.CompareTo("拿") < 0) return 'M';
                if (s.CompareTo("噢") < 0) return 'N';
                if (s.CompareTo("趴") < 0) return 'O';
                if (s.CompareTo("七") < 0) return 'P';
                if (s.CompareTo("蚺") < 0) return 'Q';
                if (s.CompareTo("仨") < 0) return 'R';
                if (s.CompareTo("他") < 0) return 'S'; 
                if (s.CompareTo("哇") < 0) return 'T';
                if (s.CompareTo("夕") < 0) return 'W';
                if (s.CompareTo("丫") < 0) return 'X';
                if (s.CompareTo("匝") < 0) return 'Y';
                return 'Z';
            }
            catch (Exception Z)
            {
                // The finally block still runs after this rethrow, so the thread culture is
                // restored on failure too.
                throw Z;
            }
            finally
            {
                // Runs on every exit, including the early returns made before the culture switch,
                // which simply reassign the same culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = OldCulture;
            }
        }

        /// <summary>
        /// 将汉字字符串转换成拼音简码
        /// </summary>
        /// <param name="S"></param>汉字字符串
        /// <returns>拼音简码字符串</returns>
        public static string GetPinYin(string S)
        {
            // Empty or whitespace-only input is returned as is. Otherwise every character, spaces
            // included, is mapped by GetPY, so the output is exactly as long as the input.
            if (S.Trim().Length == 0) return S;
            string PinYin = "";
            for (int i = 0; i < S.Length; i++)
            {
                PinYin += GetPY(S[i]).ToString();
            }
            return PinYin;
        }
        #endregion

        #region 数值检验有关

        /// <summary>
        /// Returns true for numeric and Boolean values, and for strings, chars or char arrays that
        /// decimal.Parse accepts. Null and other types give false because they are not
        /// IConvertible, and DateTime fails through its type code.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            IConvertible ic=null;
            //本方法基本上复制于VisaulBasic提供的标准函数IsNumeric

            //If Expression is Type of IConvertible 
            if (Expression is IConvertible)
            {
                // Yes
                ic = (IConvertible)Expression;
            }
            if (ic == null)
            {
                // 因为标准函数IsNumeric可以处理数组，所以必须处理数组Char(),否则会报错
                if (Expression is char[])
                {
                    // A char array becomes a string so that it takes the text path below.
                    Expression = new string((char[])Expression);
                    ic = (IConvertible)Expression;
                }
                else
                {
                    return false;
                }
            }
            // 判断System.objec的实例类型
            // TypeCode枚举是包括所有基类的类型代码，可以判断参数Expression的类型是数值型或非数值型 
            // 详细解释见msdn System.Typecode的定义
            TypeCode TypCode = ic.GetTypeCode();
            if (TypCode == TypeCode.String || TypCode == TypeCode.Char)
            {
                // 处理文本类型
                string StrTrans = ic.ToString(null);
                try
                {
                    // NumberStyles.Number allows surrounding white space, a leading or trailing
                    // sign, one decimal point and group separators in the current culture, but no
                    // exponent. Under en-US, " 1,234.5 " passes and "1e3" fails.
                    decimal.Parse(StrTrans, System.Globalization.NumberStyles.Number);
                    return true;
                }
                catch (Exception)
                {
                    // 标准IsNumeric在转换失败时返回False而不422会错，所以此处捕捉错误
                    return false;
                }
            }
            else
            {
                // 处理数值型数据
                return IsNumericTypeCode(TypCode);
            }
        }

        internal static bool IsNumericTypeCode(System.TypeCode TypCode)
        {
            switch (TypCode)
            {
                // Boolean counts as numeric, so ToBoolean and Val take their numeric path for a
                // bool, where true converts to 1. Char, String, DateTime, DBNull, Object and Empty
                // fall through to false.
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsReference(object Expression)
        {
            // Null is not a ValueType, so a null argument gives true.
            return !(Expression is ValueType);
        }

        /// <summary>
        /// Reads a Visual Basic style hex or octal literal starting at index i, which must hold the
        /// H or O marker; Val passes the position just after '&amp;'. White space between digits is
        /// skipped, and reading stops at the first character that is not a digit in the base. An
        /// index past the end or an unknown marker gives 0.
        /// </summary>
        public static double HexOrOctValue(string InputStr, int i)
        {
            int val;
            long result = 0;
            int digitCount = 0;
            int length = InputStr.Length;

            if (i >= length)
            {
                return 0;
            }

            // Look at the first char. to see if this is hex or oct.
            //
            char ch = InputStr[i];
            i++;

            if (ch == 'H' || ch == 'h')
            {
                // Do hex conversion
                while (i < length && digitCount < 17)
                {
                    ch = InputStr[i];
                    i++;

                    switch (ch)
                    {
                        case '\t':
                        case '\n':
                        case '\r':
                        case ' ':
                        case '\u3000': continue;
                    }

                    if (ch == '0')
                    {
                        // Zeros before the first nonzero digit are dropped, so they count neither
                        // toward the digit limit nor toward the sizing rules below.
                        if (digitCount == 0)
                        {
                            continue;
                        }
                        val = 0;
                    }
                    else if (ch >= '1' && ch <= '9')
                    {
                        val = ch - '0';
                    }
                    else if (ch >= 'A' && ch <= 'F')
                    {
                        val = ch - 'A' + 10;
                    }
                    else if (ch >= 'a' && ch <= 'f')
                    {
                        val = ch - 'a' + 10;
                    }
                    else
                    {
                        break;
                    }

                    // When the 16th digit arrives and the value already uses its top bits, those
                    // bits are masked before the shift and the sign bit is set. Fifteen Fs give
                    // 0x0FFFFFFFFFFFFFFF, which becomes 0xFFFFFFFFFFFFFFF0, and adding the last F
                    // gives -1 rather than an overflow.
                    if (digitCount == 15 && result > 0x07ffffffffffffff)
                    {
                        result = (result & 0x07ffffffffffffff) * 16;
                        result |= Int64.MinValue;
                    }
                    else
                    {
                        result *= 16;
                    }

                    result += val;
                    digitCount++;
                }

                // With exactly 16 digits, i moves forward once more and, if it is still inside the
                // string, ch is reloaded from there for the suffix check at the end.
                if (digitCount == 16)
                {
                    // Skip the overflow digit if it's there.
                    i++;
                    if (i < length)
                    {
                        ch = InputStr[i];
                    }
                }

                // Typecast the value to the appropriate VB value
                if (digitCount <= 8)
                {
                    // Up to 8 digits, more than 4 digits or an '&' suffix wraps values above
                    // Int32.MaxValue into the negative Int32 range. Otherwise 3 or 4 digits or '%'
                    // wrap values above Int16.MaxValue into Int16. &HFFFF is 65535 and becomes
                    // -32768 + 32767 = -1, while &H7FFF stays 32767.
                    if (digitCount > 4 || ch == '&')
                    {
                        if (result > Int32.MaxValue)
                        {
                            result = Int32.MinValue + (result & Int32.MaxValue);
                        }
                    }
                    else if ((digitCount > 2 || ch == '%') && result > Int16.MaxValue)
                    {
                        result = Int16.MinValue + (result & Int16.MaxValue);
                    }
                }
            }
            else if (ch == 'O' || ch == 'o')
            {
                // Do Octal Conversion
                while (i < length && digitCount < 22)
                {
                    ch = InputStr[i];
                    i++;
                    switch (ch)
                    {
                        case '\t':
                        case '\n':
                        case '\r':
                        case ' ':
                        case '\u3000': continue;
                    }

                    if (ch == '0')
                    {
                        if (digitCount == 0)
                        {
                            continue;
                        }
                        else
                        {
                            val = 0;
                        }
                    }
                    else if (ch >= '1' && ch <= '7')
                    {
                        val = ch - '0';
                    }
                    else
                    {
                        break;
                    }


                    // Once the value reaches bit 60, the top bits are masked before multiplying by
                    // 8 and bit 60 is set again, so the product still fits in a long.
                    if (result >= 0x1000000000000000L)
                    {
                        result = (result & 0x0fffffffffffffff) * 8;
                        result |= 0x1000000000000000L;
                    }
                    else
                    {
                        result *= 8;
                    }
                    result += val;
                    digitCount++;
                }

                if (digitCount == 22)
                {
                    // Skip the overflow digit if it's there.

                    i++;
                    if (i < length)
                    {
                        ch = InputStr[i];
                    }

                }

                // Typecast the value to the appropriate VB value
                if (result <= 0x100000000L)
                {
                    // Octal values are sized by magnitude rather than by digit count. &O177777 is
                    // 65535, which is not above 0xFFFF but is above 0xFF and Int16.MaxValue, so it
                    // wraps to -1.
                    if (result > 0xFFFF || ch == '&')
                    {
                        if (result > Int32.MaxValue)
                        {
                            result = Int32.MinValue + (result & Int32.MaxValue);
                        }
                    }
                    else if ((result > 0xFF || ch == '%') && result > Int16.MaxValue)
                    {
                        result = Int16.MinValue + (result & Int16.MaxValue);
                    }
                }
            }
            else
            {
                // Invalid starting value
                return 0;
            }

            // ch holds the character that ended the digit loop, so a trailing '%' or '&' forces a
            // final cast to Int16 or Int32. &HFFFF& therefore gives 65535, not -1.
            if (ch == '%')
            {
                result = (Int16)result;
            }
            else if (ch == '&')
            {
                result = (Int32)result;
            }

            return result;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text and returns the 16-byte digest as Base64, which is 24
        /// characters long.
        /// </summary>
        public static string MD5HashText( string TextToHash )
        {
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            //message digests charaters in bytes,not strings
            byte[] TextToHashBytes=System.Text.Encoding.UTF8.GetBytes(TextToHash);
            byte[] result =MD5.ComputeHash( TextToHashBytes);
            MD5.Clear();
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// Works like MD5HashText with SHA-1; the 20-byte digest gives a 28-character Base64
        /// string, and GetRegCode takes its first 25 characters.
        /// </summary>
        public static string SHA1HashText(string TextToHash)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] textToBytes = System.Text.Encoding.UTF8.GetBytes(TextToHash);
            byte[] result = sha1.ComputeHash(textToBytes);
            sha1.Clear();
            return Convert.ToBase64String(result);
        }

        
         public static string MD5HashText1( string TextToHash )
        {
            // A fixed prefix is joined to the text before hashing, so the results differ from
            // MD5HashText and SHA1HashText for the same input.
            TextToHash="MimeTec2004"+TextToHash;
            return MD5HashText(TextToHash);
        }

        public static string SHA1HashText1(string TextToHash)
        {
            TextToHash="MimeTec2004"+TextToHash;
            return SHA1HashText(TextToHash);      
        }
        #endregion

        #region 字符串处理

        /// <summary>
        /// 判断输入字符串是否为有效Email格式
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public static bool IsEmail(string Email)
        {
            // Trim runs first, so null input throws. The text must split on '@' into exactly two
            // non-empty parts. a.b@x-y.com passes: the local part reduces to ab, and the domain
            // splits into x-y and com, each alphanumeric once hyphens are removed.
            Email = Email.Trim();
            string[] strArr = Email.Split('@');
            if (strArr.Length != 2)
                return false;
            if (strArr[0].Length == 0)
                return false;
            if (strArr[1].Length == 0)
                return false;
            // Letters and digits, also dots, underscores and hyphens, before the @; letters,
            // digits and hyphens in each part of the domain.
            if (!IsCharString(strArr[0].Replace(".", "").Replace("_", "").Replace("-", "")))
                return false;
            // An empty segment, as in a@x..com, fails because IsCharString rejects empty strings;
            // a domain without a dot, such as a@localhost, passes.
            string[] strArrDot = strArr[1].Split('.');
            if (strArrDot.Length == 0)
                return false;
            foreach (string str in strArrDot)
            {
                if (!IsCharString(str.Replace("-", "")))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 判断输入字符串是否为只包含字符
        /// </summary>
        /// <param name="CharString"></param>
        /// <returns></returns>
        public static bool IsCharString(string CharString)
        {
            // Empty input returns false, and every other character must pass IsChar, so any
            // non-ASCII letter, Chinese text included, fails.
            char[] ch = CharString.ToCharArray();
            if (ch.Length == 0)
                return false;
            foreach (char c in ch)
            {
                if (!IsChar(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 判断输入字符是否为大小写英文字母或数字
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool IsChar(char ch)
        {
            // Only the ASCII ranges 48-57, 65-90 and 97-122 pass, which are the digits and the
            // plain Latin letters.
            long code = Convert.ToInt64(ch);
            if (code >= 48 && code <= 57)
            {
                // 数字 0 - 9
                return true;
            }
            if (code >= 65 && code <= 90)
            {
                // 大写A-Z
                return true;
            }
            if (code >= 97 && code <= 122)
            {
                // 小写a-z
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取字符串padding左边指定长度的字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubLeft(string str, int length)
        {
            // Negative lengths clamp to 0 and lengths past the end clamp to the string length, so
            // SubLeft("abc", 5) is "abc" and SubLeft("abc", -1) is empty.
            if (length < 0)
                length = 0;
            if (length > str.Length)
                length = str.Length;
            return str.Substring(0, length);
        }

        /// <summary>
        /// 取字符串padding右边指定长度的字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubRight(string str, int length)
        {
            if (length < 0)
                length = 0;
            if (length > str.Length)
                length = str.Length;
            // The start index is the length minus the clamped count, so SubRight("abcdef", 2)
            // gives "ef" and SubRight("abc", 9) gives "abc".
            return str.Substring(str.Length - length);
        }

        #endregion

        #region 与系统信息有关

        /// <summary>
        /// 得到当前计算机的IP（TCP/IP）地址。
        /// </summary>
        /// <returns>以数组形式返回一台计算机的IP号表</returns>
        public static string[] GetHostIP()
        {
            // Resolves this machine's own host name, so the array holds whatever addresses the
            // resolver returns, in that order; resolver exceptions reach the caller.
            System.Net.IPAddress[] addressList = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            string[] hostIP = new string[addressList.Length];
            for (int i = 0; i < hostIP.Length; i++)
            {
                hostIP[i] = addressList[i].ToString();
            }
            return hostIP;
        }

        /// <summary>
        /// 获取本机的计算机名称
        /// </summary>
        /// <returns>返回完整的计算机名称</returns>
        public static string GetNetBIOS()
        {
            // Environment.MachineName gives the NetBIOS name of the local computer.
            return System.Environment.MachineName; 
        }

        /// <summary>
        /// 获取本机CPU修订版本。
        /// </summary>
        /// <returns>返回CPU修订版本</returns>
        public static string GetCPURevision()
        {
            // The value comes from an environment variable, so the result is null when that
            // variable is not set.
            return System.Environment.GetEnvironmentVariable("PROCESSOR_REVISION");
        }
        /// <summary>
        ///取得硬盘型号
        /// </summary>
        /// <returns></returns>
        public static string GetHardDiskModel()
        {
            // Returns the Model property of the first disk drive that WMI reports; with no drives
            // the result is an empty string.
            System.Management.ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

            foreach (ManagementObject mboItem in objSearcher.Get())
            {
                foreach (PropertyData licPropertyData in mboItem.Properties)
                {
                    if (licPropertyData.Name == "Model")
                        return licPropertyData.Value.ToString();
                }
            }
            return "";
        }
        /// <summary>
        /// 读取硬盘卷标号(硬盘序列号)
        /// </summary>
        /// <param name="dickID">盘符</param>
        /// <returns>硬盘序列列</returns>
        public static string GetHardDiskCode(string dickID)
        {
            int serialNumber = 0;
            int maxComponentLength = 0;
            int fileSystemFalgs = 0;
            string volumeName = null;
            string fileSystemName = null;
            // The drive letter gets a colon and backslash appended to form the root path, so "C"
            // becomes C:\.
            int dickflag = GetVolumeInformation(dickID + ":\\", volumeName, 256, ref serialNumber, maxComponentLength, fileSystemFalgs, fileSystemName, 256);
            // The serial is formatted as lowercase hexadecimal without padding: 305419896 gives
            // 12345678, and a negative int shows its two's complement, so -1 gives ffffffff.
            return serialNumber.ToString("x");
        }

        public static string GetHardDiskCode()
        {
            return GetHardDiskCode("C");
        }

        public static string GetMacAddress()
        {
            try
            {
                string macAddress = "";
                ManagementClass mc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Takes the first adapter that WMI lists with IPEnabled set. If none has it
                    // the result stays empty, and any exception during the query also returns an
                    // empty string.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        macAddress = mo["MacAddress"].ToString();
                        break;
                    }

                }//end for 
                moc = null;
                mc = null;

                return macAddress;
            }
            catch
            {
                return "";
            }
        }
        public static string GetIPAddress()
        {
            try
            {
                string IPAddress = "";
                ManagementClass mc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        System.Array ar;
                        ar = (System.Array)(mo.Properties["IpAddress"].Value);
                        // Only the first entry of that adapter's IpAddress array is returned.
                        IPAddress = ar.GetValue(0).ToString();
                        break;
                    }
                }
                moc = null;
                mc = null;
                return IPAddress;
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 取得CPU序列号
        ///</summary>
        /// <returns></returns>
        public static string GetLocalCPUID()
        {
            String strCPUID = string.Empty;

            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only the first processor instance is read; with none, the empty string set above
                // is returned.
                strCPUID = mo.Properties["ProcessorId"].Value.ToString();
                break;

            }
            return strCPUID;
        }
        #endregion

        #region 效验数据
        public static bool IsDateTime(object Expression)
        {
            //日期类型数据 
            if (Expression == null)
            {
                // Null gives false and a DateTime gives true. A string gives true only if
                // Convert.ToDateTime parses it under the current culture, and any other type gives
                // false.
                return false;
            }
            if (Expression is System.DateTime)
            {
                return true;
            }
            else
            {
                if (Expression is System.String)
                {
                    try
                    {
                        Convert.ToDateTime((string)Expression);
                        return true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return false;
        }
        #endregion
        #region Windows外壳控制

        public static void AppStart(string file)
        {
            //调用外部程序
            ProcessStartInfo info = new ProcessStartInfo();
            // Only the file name is set, so the process starts with ProcessStartInfo defaults;
            // exceptions from Process.Start reach the caller.
            info.FileName = file;
            Process.Start(info);
        }
        #endregion
        #region 注册代码
        public static string GetRegCode(string flag)
        {
            // The 28-character SHA-1 Base64 text is uppercased and its first 25 characters are
            // kept, with '+' or '/' (which IsChar rejects) replaced by '8'. A dash follows every
            // fifth character, giving five groups in the form XXXXX-XXXXX-XXXXX-XXXXX-XXXXX, 29
            // characters in all.
            flag = SHA1HashText(flag);
            flag = flag.ToUpper();
            char[] c = flag.ToCharArray();
            flag = "";
            for (int i = 0; i < 25; i++)
            {
                if (!IsChar(c[i]))
                    c[i] = '8';
                flag = flag + c[i];
                // Stopping at i == 24 keeps a dash from trailing the last group.
                if (i == 24)
                    break;
                else
                    if (i % 5 == 4)
                        flag += "-";
            }
            return flag;
        }
        #endregion

        public static System.Data.DataTable SoftTable()
        {
            // Builds a one-row table with two string columns.
            DataTable dt = new DataTable();
            dt.Columns.Add("SoftCode", typeof(string));
            dt.Columns.Add("SoftName", typeof(string));
            DataRow dr = dt.NewRow();
            dr[0] = "SAQ01";
            dr[1] = "产品销售及查询系统";
            dt.Rows.Add(dr);
            return dt;
        }


        /// <summary>
        /// 取得图片缩略图
        /// </summary>
        /// <param name="img"></param>
        /// <param name="fixWidth"></param>
        /// <param name="fixHeight"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetThumbsImage(System.Drawing.Image img, int fixWidth, int fixHeight)
        {
            // Null input gives null.
            if (img == null)
                return null;

            int srcWidth = img.Width;
            int srcHeight = img.Height;
            // Width is fitted first and then height, keeping the aspect ratio with integer
            // division. 800x600 into 200x200 becomes 200x150, and 600x800 becomes 200x266 and then
            // 150x200. Images already inside the box keep their size.
            if (srcWidth > fixWidth)
            {
                srcHeight = fixWidth * srcHeight / srcWidth;
                srcWidth = fixWidth;
            }
            if (srcHeight > fixHeight)
            {
                srcWidth = srcWidth * fixHeight / srcHeight;
                srcHeight = fixHeight;
            }
            // GetThumbnailImage returns a new Image separate from img, and no abort callback is
            // passed.
            return img.GetThumbnailImage(srcWidth, srcHeight, null, IntPtr.Zero);
        }

        public static void XTYXQ()
        { }

        #region 系统数据类型转换

        // Summary:
        //     将指定的值转换为等效的布尔值。
        public static bool ToBoolean(object value)
        {
            // Null and DBNull both give false.
            if (value == null)
            {
                return false;
            }
            if (value == DBNull.Value)
            {
                return false;
            }
            //数字类型
            if (IsNumeric(value))
            {
                // Numbers, bools and numeric strings all land here because IsNumeric accepts them;
                // zero, false, "0" and " 0.00 " give false, and any other value gives true.
                if (Convert.ToDouble(value) == 0)
                {
                    return false;

                }
                else
                {
                    return true;
                }
            }
            else
            {
                Type TheType = value.GetType();
                if (TheType == typeof(Boolean))
                {
                    //boolean
                    return Convert.ToBoolean(value);
                }
                else if (TheType == typeof(String))
                {
                    //string
                    string theValue = value.ToString().Trim();
                    // A non-numeric string is false only when it is blank or equals false in any
                    // letter case after trimming, so "no" and "abc" give true.
                    if (theValue == "")
                    {
                        //if value is "",return false
                        return false;
                    }
                    else if (theValue.ToLower() == "false")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    //all other values return true;
                    return true;
                }
            }



        }
        #endregion
        #region 转换数据

        /// <summary>
        /// 返回Expression中包含的数值
        /// </summary>
        /// <param name="Expression">任意类型的被计算表达式</param>
        /// <returns>返回Double类型，表达式中包含的数值</returns>
        public static double Val(object Expression)
        {
            // Handles any type
            if (Expression == null) return 0;

            // Optimize for most common case
            if (IsNumeric(Expression))
            {
                // Values that IsNumeric accepts, including strings that decimal.Parse takes, are
                // converted directly. Other non-string values give 0, and only the remaining
                // strings go through the Visual Basic style scan below.
                return Convert.ToDouble(Expression);
            }

            if (!(Expression is string)) return 0;

            string InputStr = Convert.ToString(Expression);
            int ExponentValue = 0;
            int FractionDigitCount = 0;
            int DigitCyphersAfterDecimalPoint = 0;
            int InputStrLength;
            double RetVal = 0;


            if (InputStr == null)
            {
                InputStrLength = 0;
            }
            else
            {
                InputStrLength = InputStr.Length;
            }
            // Skip leading white space 
            int i = 0;
            // Leading tabs, line breaks, spaces and ideographic spaces (U+3000) are skipped, and a
            // string with nothing else gives 0.
            while (i < InputStrLength)
            {
                char ch = InputStr[i];
                if (ch != '\t' && ch != '\r' && ch != '\n' && ch != ' ' && ch != '\u3000')
                {
                    break;
                }
                i++;
            }
            if (i >= InputStrLength)
            {
                return 0;
            }

            // Look for hex and octal, which must be an & at the beginning of string.
            if (InputStr[i] == '&')
            {
                // A leading '&' marks a hex or octal literal. HexOrOctValue reads from the
                // character after it, so &H1F gives 31.
                return Methods.HexOrOctValue(InputStr, i + 1);
            }

            // Look for optional '-'
            bool DecimalPoint = false;
            bool Negative = false;
            bool NeedExponentDigit = false;
            bool NegativeExponent = false;
            double ExponentNew = 0;

            char ch2 = InputStr[i];

            // At most one leading sign is taken, and the minus is applied only after the digits
            // are scaled.
            if (ch2 == '-')
            {
                Negative = true;
                i++;
            }
            else if (ch2 == '+')
            {
                i++;
            }

            // The loop gathers every digit, before and after the point, into one integer RetVal
            // and counts them in FractionDigitCount. Embedded white space is skipped, so "1 2"
            // reads as 12.
            while (i < InputStrLength)
            {
                ch2 = InputStr[i];

                switch (ch2)
                {
                    case '\t':
                    case '\r':
                    case '\n':
                    case ' ':
                    case '\u3000':
                        i += 1;
                        continue;
                    case '0':
                        // A zero counts only after a nonzero digit or a decimal point, so leading
                        // zeros stay out of the digit count; for 0.05 the digits counted are 0 and
                        // 5.
                        if (FractionDigitCount != 0 || DecimalPoint)
                        {
                            RetVal = (RetVal * 10) + (ch2 - 48);
                            i += 1;
                            FractionDigitCount += 1;
                        }
                        else
                        {
                            i += 1;
                        }
                        continue;
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        RetVal = (RetVal * 10) + (ch2 - 48);
                        i += 1;
                        FractionDigitCount += 1;
                        continue;
                    case '.':
                        i += 1;
                        // A second decimal point ends the number: this break leaves the switch,
                        // and the break after the switch leaves the loop.
                        if (DecimalPoint)
                        {
                            break;
                        }
                        DecimalPoint = true;
                        // Records how many digits came before the point, so the digits after it
                        // are FractionDigitCount minus this value.
                        DigitCyphersAfterDecimalPoint = FractionDigitCount;
                        continue;
                    case 'e':
                    case 'E':
                    case 'd':
                    case 'D':
                        // E or D starts an exponent, which is read separately below. Any other
                        // character, such as a letter or a type suffix, also ends the loop and
                        // stays in ch2.
                        NeedExponentDigit = true;
                        i += 1;
                        break;
                }

                break;
            }

            if (DecimalPoint)
            {
                // ExponentValue is the number of digits after the point. For 3.14, RetVal is 314
                // with 3 digits, 1 of them before the point, so ExponentValue is 2 and 314 / 10^2
                // gives 3.14.
                ExponentValue = FractionDigitCount - DigitCyphersAfterDecimalPoint;
            }

            if (NeedExponentDigit)
            {
                NegativeExponent = false;
                // Here DigitInExponent only records that a sign has been seen, so a second sign
                // ends the exponent.
                bool DigitInExponent = false;

                while (i < InputStrLength)
                {
                    ch2 = InputStr[i];

                    switch (ch2)
                    {
                        case '\t':
                        case '\r':
                        case '\n':
                        case ' ':
                        case '\u3000':
                            i += 1;
                            continue;
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            ExponentNew = (ExponentNew * 10) + (ch2 - 48);
                            i += 1;
                            continue;
                        case '+':
                            if (DigitInExponent)
                            {
                                break;
                            }
                            DigitInExponent = true;
                            i += 1;
                            continue;
                        case '-':
                            if (DigitInExponent)
                            {
                                break;
                            }
                            DigitInExponent = true;
                            NegativeExponent = true;
                            i += 1;
                            continue;
                    }
                    break;
                }

                // The count of digits after the point is folded into the exponent. For 12.5e2,
                // RetVal is 125, ExponentValue is 1 and ExponentNew is 2, so 125 * 10^(2 - 1)
                // gives 1250; for 12.5e-2, 125 * 10^-(2 + 1) gives 0.125.
                if (NegativeExponent)
                {
                    ExponentNew += ExponentValue;
                    RetVal *= Math.Pow(10, -ExponentNew);
                }
                else
                {
                    ExponentNew -= ExponentValue;
                    RetVal *= Math.Pow(10, ExponentNew);
                }
            }
            else if (DecimalPoint && (ExponentValue != 0))
            {
                RetVal /= Math.Pow(10, ExponentValue);
            }


            // A value too large for a double gives 0 instead of infinity.
            if (double.IsInfinity(RetVal))
            {
                return 0;
            }

            if (Negative)
            {
                RetVal = -RetVal;
            }

            // ch2 still holds the character that ended the scan, read as a type suffix. '%' rounds
            // to short and '&' to int, but both give 0 when the number had digits after a point,
            // so 127% gives 127 and 12.7% gives 0. '!' narrows to float precision, '@' passes the
            // value through decimal, and '#' keeps the double.
            switch (ch2)
            {
                case '%':
                    if (ExponentValue > 0)
                    {
                        return 0;
                    }

                    return (short)Math.Round(RetVal);
                case '&':
                    if (ExponentValue > 0)
                    {
                        return 0;
                    }
                    return (int)Math.Round(RetVal);
                case '!':
                    return (float)RetVal;
                case '#':
                    return RetVal;
                case '@':
                    return Convert.ToDouble(new decimal(RetVal));
            }

            return RetVal;
        }


        #endregion
    }
}
