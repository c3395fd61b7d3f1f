/*
 * Provides static helpers for a desktop client: operating-system and CPU-width detection,
 * query-string and URL decoding, file replacement after an update, logging, DataRow access, HTTP
 * GET and POST, AES and DES encryption, and mail sending. Most helpers that can fail catch the
 * exception and return null, an empty string, false or a default value; many write the exception
 * through LogException into a text file beside the program. SendHost, GetHosts and ClearHosts
 * build signed, DES-encrypted requests from ClientConfig values and send them through GetPage.
 * IsRunningOn64Bit asks WMI first, then tries to start the WMI service and ask again, and finally
 * falls back to the native GetNativeSystemInfo call.
 */
using System;
using System.Web.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

using System.Management;

using System.Net.Mail;
using System.IO;
using System.Xml.Serialization;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// 辅助类
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// GetNativeSystemInfo(存在64位机器上，因此这里用Native实现)
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern void GetNativeSystemInfo(out SYSTEM_INFO lpSystemInfo);
        /// <summary>
        ///  发送ARP请求获取 MAC 地址
        /// </summary>
        /// <returns>结果代码</returns>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll")]
        private static extern int SendARP(Int32 dest, Int32 host, ref Int64 mac, ref Int32 length);
        /// <summary>
        /// Inet_addr
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("Ws2_32.dll")]
        private static extern Int32 inet_addr(string ip);
        /// <summary>
        /// 判断当前操作系统是否为64位Windows
        /// </summary>
        /// <returns>是否64位</returns>
        private static Boolean IsPlatformX64()
        {
            // Asks Windows through GetNativeSystemInfo rather than checking pointer size, because
            // that call reports the machine's real architecture even when a 32-bit process runs
            // under WOW64.
            SYSTEM_INFO stInfo = new SYSTEM_INFO();
            Boolean bIsWow64 = false;

            GetNativeSystemInfo(out stInfo);

            // Only the IA64 and AMD64 codes give true; PROCESSOR_ARCHITECTURE_INTEL and every
            // other value give false, despite the variable's name.
            switch (stInfo.wProcessorArchitecture)
            {
                case PROCESSOR_ARCHITECTURE_IA64:   //6
                    bIsWow64 = true;
                    break;
                case PROCESSOR_ARCHITECTURE_AMD64:  //9
                    bIsWow64 = true;
                    break;
                default:
                    bIsWow64 = false;
                    break;
            }
            return bIsWow64;
        }
        /// <summary>
        /// 获取当前Windows操作系统的版本
        /// </summary>
        /// <returns>当前Windows操作系统的版本</returns>
        public static WindowsVersion GetWindowsVersion()
        {
            // Stays Unknown for any platform other than Win32Windows and Win32NT, such as Unix,
            // and for Win32Windows minor versions other than 0, 10 and 90.
            WindowsVersion nVersion = WindowsVersion.Unknown;
            OperatingSystem OS = Environment.OSVersion;	//获取操作系统信息
            switch (OS.Platform)
            {
                case PlatformID.Win32Windows:		//Windows 95/98/ME
                    // An unmatched minor number leaves nVersion at Unknown, because this inner
                    // switch has no default branch.
                    switch (OS.Version.Minor)
                    {
                        case 0:		//4.0
                            nVersion = WindowsVersion.Win95;
                            break;
                        case 10:	//4.10
                            nVersion = WindowsVersion.Win98;
                            break;
                        case 90:	//4.90
                            nVersion = WindowsVersion.WinME;
                            break;
                    }
                    break;
                case PlatformID.Win32NT:			//Windows NT/2000/XP
                    // Maps the NT major version. For example, 5.2 falls to the inner default
                    // branch and gives Win2003, and 6.0 gives Vista.
                    switch (OS.Version.Major)
                    {
                        case 3:		//3.51
                            nVersion = WindowsVersion.NT351;
                            break;
                        case 4:		//4.0
                            nVersion = WindowsVersion.NT40;
                            break;
                        case 5:		//5.0 or 5.1
                            switch (OS.Version.Minor)
                            {
                                case 0:
                                    nVersion = WindowsVersion.Win2K;
                                    break;
                                case 1:
                                    nVersion = WindowsVersion.winXP;
                                    break;
                                default:
                                    nVersion = WindowsVersion.Win2003;
                                    break;
                            }
                            break;
                        // Any 6.x with a nonzero minor number, such as 6.1, 6.2 or 6.3, is
                        // reported as Win7.
                        case 6:
                            if (OS.Version.Minor == 0)
                                nVersion = WindowsVersion.Vista;
                            else
                                nVersion = WindowsVersion.Win7;
                            break;
                        // Major versions above 6, such as 10, are also reported as Win7, so Win7
                        // really means "Win7 or newer".
                        default:
                            nVersion = WindowsVersion.Win7;
                            break;
                    }
                    break;
            }
            return nVersion;
        }
        /// <summary>
        /// 获取当前Windows操作系统的位数
        /// </summary>
        /// <returns>当前Windows操作系统的位数</returns>
        public WindowsBits GetWindowsBits()
        {
            // Unlike the other helpers this is an instance method, so callers need a Utils
            // instance. The result is only ever OS32Bits or OS64Bits, never Unknown or OS16Bits.
            WindowsBits nBits;
            if (IsPlatformX64())
                nBits = WindowsBits.OS64Bits;
            else
                nBits = WindowsBits.OS32Bits;
            return nBits;
        }
        /// <summary>
        /// 获取URI的完整站点. 包括协议, Host, 端口
        /// </summary>
        /// <param name="uri">源URi</param>
        /// <returns></returns>
        public static string UriFullServer(Uri uri)
        {
            return uri.Scheme + "://" + uri.Host
                + (uri.IsDefaultPort ? string.Empty : ":" + uri.Port);
        }

        /// <summary>
        /// 大数字转小数字
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string BigNumToSmall(string num)
        {
            // Converts full-width digits, arithmetic signs, brackets and full stops to their ASCII
            // forms one character at a time, and copies every other character unchanged. A null
            // num throws when Length is read.
            string result = string.Empty;

            int ascii = 0;
            int asciismall = 0;
            for (int i = 0; i < num.Length; i++)
            {
                char u = num[i];
                ascii = (int)u;
                asciismall = (int)u;
                // Full-width digits sit at a fixed offset from ASCII digits. For example, 65297 -
                // 65248 = 49, which is '1'.
                if (ascii >= 65296 && ascii <= 65305)
                {
                    asciismall = ascii - 65248;
                }
                if (ascii == 65291)
                {
                    asciismall = 43;
                }
                if (ascii == 65293)
                {
                    asciismall = 45;
                }
                if (ascii == 65290)
                {
                    asciismall = 42;
                }
                if (ascii == 65295)
                {
                    asciismall = 47;
                }
                // Both the full-width full stop and the ideographic full stop become '.'.
                if (ascii == 65294 || ascii == 12290)
                {
                    asciismall = 46;
                }
                if (ascii == 65288)
                {
                    asciismall = 40;
                }
                if (ascii == 65289)
                {
                    asciismall = 41;
                }

                // When no rule changed the code, the original character is appended, so the result
                // always has the same length as the input.
                if (asciismall == ascii)
                {
                    result += num[i];
                }
                else
                {
                    try
                    {
                        result += (char)asciismall;
                    }
                    catch
                    {

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 解析键值对的格式的字符串
        /// 字符串格式类似：id=&gm=&bq=left
        /// </summary>
        /// <param name="queryString">encode后的字符串</param>
        /// <returns></returns>
        public static System.Collections.Specialized.NameValueCollection GetQueryString(string queryString)
        {
            // Treats the input as URL-encoded and passes a null encoding, so MyUrlDeCode picks
            // UTF-8 or gb2312 for each key and value.
            return GetQueryString(queryString, null, true);
        }

        /// <summary>
        /// 解析键值对的格式的字符串
        /// 字符串格式类似：id=&gm=&bq=left
        /// </summary>
        /// <param name="queryString">encode后的字符串</param>
        /// <param name="encoding"></param>
        /// <param name="isEncoded"></param>
        /// <returns></returns>
        public static System.Collections.Specialized.NameValueCollection GetQueryString(string queryString, System.Text.Encoding encoding, bool isEncoded)
        {
            // Null or empty input gives null rather than an empty collection, so callers must
            // check for null.
            if (string.IsNullOrEmpty(queryString))
            {
                return null;
            }
            try
            {
                // Removes every '?', not only a leading one, so a '?' inside a value is lost
                // before parsing.
                queryString = queryString.Replace("?", "");
                // Keys compare case-insensitively. A repeated key such as "a=1&A=2" keeps only the
                // last value, because the indexer replaces the earlier one.
                System.Collections.Specialized.NameValueCollection result = new System.Collections.Specialized.NameValueCollection(StringComparer.OrdinalIgnoreCase);


                if (!string.IsNullOrEmpty(queryString))
                {
                    int length = queryString.Length;
                    // Each outer pass reads one pair. The inner loop stops on '&' or at the end,
                    // and the loop's own i++ then steps over that '&' to start the next pair.
                    for (int i = 0; i < length; i++)
                    {
                        int startIndex = i;
                        int equalIndex = -1;
                        while (i < length)
                        {
                            char ch = queryString[i];
                            // Only the first '=' splits the pair, so "a=b=c" gives key "a" with
                            // value "b=c".
                            if (ch == '=')
                            {
                                if (equalIndex < 0)
                                {
                                    equalIndex = i;
                                }
                            }
                            else if (ch == '&')
                            {
                                break;
                            }
                            i++;
                        }
                        string key = null;
                        string value = null;
                        // For "id=1&gm=&bq", the pairs are id with "1", gm with an empty string,
                        // and bq with a null value, because bq has no '='.
                        if (equalIndex >= 0)
                        {
                            key = queryString.Substring(startIndex, equalIndex - startIndex);
                            value = queryString.Substring(equalIndex + 1, (i - equalIndex) - 1);
                        }
                        else
                        {
                            key = queryString.Substring(startIndex, i - startIndex);
                        }
                        // Keys and values are decoded separately after splitting, so an encoded
                        // %26 or %3D inside a value does not break the pair boundaries.
                        if (isEncoded)
                        {
                            result[MyUrlDeCode(key, encoding)] = MyUrlDeCode(value, encoding);
                        }
                        else
                        {
                            result[key] = value;
                        }
                        // A string ending in '&', such as "a=1&", also stores an empty string
                        // under the null key after the last pair.
                        if ((i == (length - 1)) && (queryString[i] == '&'))
                        {
                            result[null] = string.Empty;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any parsing or decoding exception is logged and turned into a null result, the
                // same as for empty input.
                LogException(ex, "Utils.GetQueryString()");
                return null;
            }
        }

        /// <summary>
        /// 自定义UrlDecode方法, 考虑了encoding参数为空的时候的情形.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string MyUrlDeCode(string str, System.Text.Encoding encoding)
        {
            // Null passes through unchanged, which is how a key with no '=' keeps a null value in
            // GetQueryString.
            if (str == null)
            {
                return null;
            }
            //如果没有传入encoding, 确认是IE还是Firefox
            if (encoding == null)
            {
                // Guesses the encoding by a round trip. The upper-cased text is decoded as UTF-8
                // and encoded again, and the upper-cased result is compared with the upper-cased
                // input. Upper-casing both sides makes escape digits such as %e4 and %E4 compare
                // equal.
                Encoding utf8 = Encoding.UTF8;
                //解码后的字符串用UTF8编码再编码, 如果还是和原来一样, 说明原来的str就是UTF8编码的
                string tempStr = System.Web.HttpUtility.UrlDecode(str.ToUpper(), utf8);
                string tempEncodeStr = System.Web.HttpUtility.UrlEncode(tempStr, utf8).ToUpper();

                //判断UTF8是否相同, 相同说明str就是UTF8编码的.
                if (str.ToUpper() == tempEncodeStr)
                {
                    encoding = Encoding.UTF8;
                }
                else//否则是用gb2312编码的
                {
                    encoding = Encoding.GetEncoding("gb2312");
                }
            }
            // The guess only chooses the encoding; the original string, not the upper-cased copy,
            // is what gets decoded.
            return System.Web.HttpUtility.UrlDecode(str, encoding);
        }

        /// <summary>
        /// 检查是否存在对应.tmp
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool CheckAndReplaceTmpFile(string filename)
        {
            // Reads update.config from the program directory every call, so the file list reflects
            // the current update state on disk.
            string basedir = GetCurrentDirectory();
            Config config = Config.LoadConfig(Path.Combine(basedir, "update.config"));
            
            string wfilepath = Path.Combine(basedir, filename);
            FileInfo fi = new FileInfo(wfilepath + ".tmp");
            // The .tmp file replaces the target only if it is non-empty and its byte length equals
            // the Size recorded for the list entry whose Path exactly matches filename, using
            // case-sensitive comparison.
            if (fi.Exists &&
                fi.Length > 0 &&
                fi.Length == config.UpdateFileList.Find(delegate(LocalFile f) { return f.Path == filename; }).Size)
            {
                // The result is MoveFile's result, so false covers both "no matching .tmp file"
                // and "the move failed".
                return MoveFile(wfilepath + ".tmp", wfilepath);
            }
            return false;
        }

        /// <summary>
        /// 移动文件
        /// </summary>
        /// <param name="srcPhysicalFilename">原始物理路径</param>
        /// <param name="descPhysicalFilename">目的物理路径</param>
        /// <returns>是否成功</returns>
        public static bool MoveFile(string srcPhysicalFilename, string descPhysicalFilename)
        {
            try
            {
                // The existing target is deleted first because File.Move throws when the
                // destination exists. If that delete fails, the move throws and is logged below.
                if (File.Exists(descPhysicalFilename) == true)
                {
                    DeleteFile(descPhysicalFilename);
                }
                // Any exception from the move is logged with both paths and turned into false.
                File.Move(srcPhysicalFilename, descPhysicalFilename);
            }
            catch (Exception ex)
            {
                LogException(ex, "Utils.MoveFile:" + srcPhysicalFilename + " to " + descPhysicalFilename);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="PhysicalFilename">文件物理路径</param>
        /// <returns>是否成功</returns>
        public static bool DeleteFile(string PhysicalFilename)
        {
            // A missing file returns false, just like a failed delete, so callers cannot tell the
            // two cases apart from the result.
            if (File.Exists(PhysicalFilename) == false)
            {
                return false;
            }
            try
            {
                File.Delete(PhysicalFilename);
            }
            catch (Exception ex)
            {
                LogException(ex, "Utils.DeleteFile:" + PhysicalFilename);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 过滤js字符
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        public static string JsonCharFilter(string sourceStr)
        {
            // Backslashes are doubled first. If this step came later, it would also double the
            // backslashes added by the escapes below. For example, a tab becomes the two
            // characters \t. sourceStr must not be null.
            sourceStr = sourceStr.Replace(@"\", "\\\\");
            sourceStr = sourceStr.Replace("\b", "\\b");
            sourceStr = sourceStr.Replace("\t", "\\t");
            sourceStr = sourceStr.Replace("\n", "\\n");
            sourceStr = sourceStr.Replace("\n", "\\n");
            sourceStr = sourceStr.Replace("\f", "\\f");
            sourceStr = sourceStr.Replace("\r", "\\r");
            // Double quotes are escaped last; single quotes and other control characters are left
            // as they are.
            return sourceStr.Replace("\"", "\\\"");
        }

        /// <summary>
        /// 检查并杀掉相同名字的进程
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool FindAndKillProcessByName(string name)
        {
            // Null or empty names return false without enumerating processes.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            bool hasKilled = false;
            // The current process is read once so that it can be skipped by Id; this lets a
            // program kill other copies of itself without ending itself.
            System.Diagnostics.Process thisp = System.Diagnostics.Process.GetCurrentProcess();
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                // ProcessName carries no ".exe" extension and String.Equals is case-sensitive
                // here, so name must match that form exactly.
                if (process.ProcessName.Equals(name) && process.Id != thisp.Id)
                {
                    try
                    {
                        // A failed Kill is logged and the loop goes on to the remaining processes.
                        process.Kill();
                        hasKilled = true;
                    }
                    catch (Exception ex)
                    {
                        LogException(ex, "FindAndKillProcessByName " + name);
                    }
                }
            }
            // True if at least one process was killed, even if others with the same name failed.
            return hasKilled;
        }

        /// <summary>
        ///  是否64位OS
        /// </summary>
        /// <returns>true/false</returns>
        public static bool IsRunningOn64Bit()
        {
            // Tries three sources in order: a WMI query, the same query after trying to start the
            // WMI service, and finally the native architecture check. WMI reports the AddressWidth
            // text "64" or "32", and an empty string means the query gave nothing.
            string addressWidth = AddressWidthByWmi();

            if (string.IsNullOrEmpty(addressWidth))
            {
                //尝试启动wmi服务
                StartWMIService();
                addressWidth = AddressWidthByWmi();
                if (string.IsNullOrEmpty(addressWidth))
                {
                    //尝试用WindowsApi获取
                    return IsPlatformX64();
                }
            }
            // Only the exact string "64" counts as 64-bit; any other non-empty width gives false.
            return addressWidth == "64";
        }
        
        /// <summary>
        /// 获取当前系统类型：通过Wmi查询，返回：64
        /// </summary>
        /// <returns>获得的系统类型</returns>
        public static string AddressWidthByWmi()
        {
            try
            {
                // Runs a WMI query for AddressWidth on the local machine's Win32_Processor
                // instances.
                string result = String.Empty;
                ConnectionOptions coOption = new ConnectionOptions();
                ManagementScope msScope = new ManagementScope("\\\\localhost", coOption);
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mosearcher = new ManagementObjectSearcher(msScope, oQuery);
                ManagementObjectCollection moReturn = mosearcher.Get();
                // With several processors, the value from the last instance enumerated wins. With
                // none, the result stays empty.
                foreach (ManagementObject mo in moReturn)
                {
                    result = mo["AddressWidth"].ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                LogException(ex, "AddressWidthByWmi");
                // Query failures are logged and reported as an empty string, which
                // IsRunningOn64Bit treats as "WMI not available".
                return string.Empty;
            }
        }

        /// <summary>
        /// 启动WMI服务
        /// </summary>
        public static void StartWMIService()
        {
            //启动wmi服务
            try
            {
                // Launches sc.exe twice, first to set the Winmgmt service to start automatically
                // and then to start it. Process.Start returns without waiting for either command
                // to finish, and any launch error is swallowed.
                Log("尝试自动启动WMI服务", "StartWMIService");
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sc.exe", "config Winmgmt start= auto")
                {
                    CreateNoWindow = true,
                    WorkingDirectory = "%windir%\\system32\\",
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                });
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sc.exe", "start Winmgmt")
                {
                    CreateNoWindow = true,
                    WorkingDirectory = "%windir%\\system32\\",
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// WMI判断系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetAddressWidth()
        {
            // Runs the same query as AddressWidthByWmi but without a try/catch, so WMI exceptions
            // reach the caller instead of becoming an empty string.
            ConnectionOptions coOption = new ConnectionOptions();
            ManagementScope msScope = new ManagementScope("\\\\localhost", coOption);
            ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
            ManagementObjectSearcher mosearcher = new ManagementObjectSearcher(msScope, oQuery);
            ManagementObjectCollection moReturn = mosearcher.Get();
            string result = string.Empty;
            foreach (ManagementObject mo in moReturn)
            {
                result = mo["AddressWidth"].ToString();
            }
            return result;
        }

        /// <summary>
        /// 记录log
        /// </summary>
        /// <param name="msg"></param>
        public static void Log(string msg, string SourcePostion)
        {
            try
            {
                // The log file sits in the program directory. GetCurrentDirectory trims the
                // trailing separator so this concatenation does not produce a doubled backslash.
                string filenamewithpath = GetCurrentDirectory() + @"\客服通_log.txt";
                // Each entry is one line: a timestamp, the source position and the message. The
                // file is opened and closed on every call, and write failures are ignored.
                File.AppendAllText(filenamewithpath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : 来自“" + SourcePostion + "”：" + msg + "\r\n");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取当前程序目录
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentDirectory()
        {
            // BaseDirectory usually ends with a separator; trimming it lets callers append
            // @"\name" directly.
            string ret = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

            if (string.IsNullOrEmpty(ret))
            {
                // Falls back to the process working directory only if trimming left nothing.
                ret = System.Environment.CurrentDirectory;
            }
            return ret;
        }

        /// <summary>
        /// 记录Exception
        /// </summary>
        /// <param name="ex"></param>
        public static void LogException(Exception ex, string SourcePostion)
        {
            try
            {
                // Null parts such as a missing InnerException concatenate as empty text. The inner
                // exception is written through its ToString, so its own message and stack appear
                // inline.
                string msg =
                    "来自“" + SourcePostion + "”的异常。" + ex.Message +
                    "详细信息如下：" + Environment.NewLine +
                    "［InnerException］" + ex.InnerException + Environment.NewLine +
                    "［Source］" + ex.Source + Environment.NewLine +
                    "［TargetSite］" + ex.TargetSite + Environment.NewLine
                    + "［StackTrace］" + ex.StackTrace;
                Log(msg, SourcePostion);
            }
            catch
            {

            }
        }


        /// <summary>
        /// 获取DataRow指定字段的数据，如果不存在，则返回默认数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static bool GetBoolFromRow(System.Data.DataRow row, string fieldname, bool defval)
        {
            // A missing column, a null value and DBNull all return defval before any conversion is
            // tried.
            if (!row.Table.Columns.Contains(fieldname) || row[fieldname] == null || row[fieldname] == DBNull.Value)
            {
                return defval;
            }
            try
            {
                // Convert.ToBoolean accepts "True" or "false" strings and numeric values, so an
                // int 1 gives true. A string such as "1" or "yes" throws and falls back to defval.
                bool t = Convert.ToBoolean(row[fieldname]);
                return t;
            }
            catch
            {
                return defval;
            }

        }

        /// <summary>
        /// 获取DataRow指定字段的数据，如果不存在，则返回默认数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static string GetStringFromRow(System.Data.DataRow row, string fieldname, string defval)
        {
            if (!row.Table.Columns.Contains(fieldname) || row[fieldname] == null || row[fieldname] == DBNull.Value)
            {
                return defval;
            }
            // Non-null values are converted to text and trimmed, so padded fixed-width column
            // values come back without trailing spaces.
            return row[fieldname].ToString().Trim();

        }

        /// <summary>
        /// 获取DataRowView指定字段的数据，如果不存在，则返回默认数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static int GetIntFromRow(System.Data.DataRowView row, string fieldname, int defval)
        {
            // The DataRowView overloads only unwrap Row and share the DataRow logic.
            return GetIntFromRow(row.Row, fieldname, defval);
        }

        /// <summary>
        /// 获取DataRowView指定字段的数据，如果不存在，则返回默认数据
        /// </summary> 
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static string GetStringFromRow(System.Data.DataRowView row, string fieldname, string defval)
        {
            return GetStringFromRow(row.Row, fieldname, defval);
        }

        /// <summary>
        /// 获取DataRowView指定字段的数据，如果不存在，则返回默认数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static bool GetBoolFromRow(System.Data.DataRowView row, string fieldname, bool defval)
        {
            return GetBoolFromRow(row.Row, fieldname, defval);
        }

        /// <summary>
        /// 获取DataRow指定字段的数据，如果不存在，则返回默认数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldname"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static int GetIntFromRow(System.Data.DataRow row, string fieldname, int defval)
        {
            if (!row.Table.Columns.Contains(fieldname) || row[fieldname] == null || row[fieldname] == DBNull.Value)
            {
                return defval;
            }
            // Parses through StrToInt, so a value such as "12.0" or "2500000000" gives defval
            // instead of throwing.
            return StrToInt(row[fieldname].ToString(), defval);
        }

        /// <summary>
        /// 字符串转化为布尔值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static bool StrToBool(string str, bool defValue)
        {
            // Only null or empty input yields defValue; any other string gives true or false from
            // the pattern below.
            if (string.IsNullOrEmpty(str))
                return defValue;

            // The pattern is not anchored, so the result is true if "true" appears anywhere, in
            // any case, or if a '1' appears anywhere. For example, "TRUE" and "10" give true, and
            // "0" gives false.
            return System.Text.RegularExpressions.Regex.IsMatch(str, "true|1", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 字符串转化为 32位整数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static int StrToInt(string str, int defValue)
        {
            // Null gives defValue; the length check below also rejects the empty string.
            if (str == null)
                return defValue;

            // Accepts only an optional leading '-' followed by digits, at most 11 characters, so
            // spaces, '+' and decimals give defValue.
            if (str.Length > 0 && str.Length <= 11 && System.Text.RegularExpressions.Regex.IsMatch(str, @"^[-]?[0-9]+$"))
            {
                // Limits values to ranges that cannot overflow Int32. Nine or fewer characters
                // always fit. Ten characters must start with '1', so 1999999999 passes but
                // 2000000000 gives defValue. Eleven characters must start with "-1".
                if ((str.Length < 10)
                    || (str.Length == 10 && str[0] == '1')
                    || (str.Length == 11 && str[0] == '-' && str[1] == '1'))
                {
                    return Convert.ToInt32(str);
                }
            }
            return defValue;
        }

        /// <summary>
        /// 获取log内容
        /// </summary>
        /// <returns></returns>
        public static string GetLogContent(string httphost)
        {
            // httphost should not end with '/', or the URL gets a double slash. A failed request
            // returns null, as GetPage does.
            string url = httphost + "/do.ashx?action=getlogcontent";
            return GetPage(url, Encoding.UTF8);
        }

        /// <summary>
        /// 获取医院名称
        /// </summary>
        /// <returns></returns>
        public static string GetHospitalName(string httphost)
        {
            string url = httphost + "/do.ashx?action=GetHospitalName";
            // The response body is returned as is; null means the request failed.
            string name = GetPage(url, Encoding.UTF8);
            return name;
        }

        /// <summary>
        /// 取得本机IP
        /// </summary>
        /// <returns></returns>
        public static string GetLanIPAddress()
        {
            // Resolves the machine's own host name and takes the first address returned, so on a
            // machine with several adapters the result depends on the resolver's order.
            string HostName = System.Net.Dns.GetHostName();                   //得到主机名
            System.Net.IPHostEntry IpEntry = System.Net.Dns.GetHostByName(HostName);
            string strIpAdd = IpEntry.AddressList[0].ToString();              //取得本机IP
            return strIpAdd;
        }

        /// <summary>
        /// 取得默认网关
        /// </summary>
        /// <returns></returns>
        public static string GetLanDefaultIPGateway()
        {
            //创建 ManagementClass 对象
            string strIPDefaultGateway = null;
            // Enumerates every network adapter configuration known to WMI.
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            //获取 ManagementObjectCollection
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only IP-enabled adapters with a gateway are considered. The last such adapter
                // enumerated wins, and its first gateway entry is used. With none, the result is
                // null.
                if (Convert.ToBoolean(mo["ipEnabled"]) && mo["DefaultIPGateway"] != null)
                {
                    strIPDefaultGateway = ((string[])(mo["DefaultIPGateway"]))[0];         //默认网关
                }
            }
            return strIPDefaultGateway;
        }

        /// <summary>
        /// 取得网关的mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetLanIPGatewayMac()
        {
            // Sends an ARP request to the default gateway and formats the returned hardware
            // address as six hyphen-separated hex pairs.
            string strLocalIP = GetLanIPAddress();
            string strIPDefaultGateway = GetLanDefaultIPGateway();
            Int32 ldest = inet_addr(strIPDefaultGateway); //目的地的ip 
            Int32 lhost = inet_addr(strLocalIP);   //本地服务器的ip 
            try
            {
                Int64 macinfo = new Int64();
                // The buffer length is given as 6 bytes, the size of a hardware address, held
                // inside the 64-bit macinfo.
                Int32 len = 6;
                SendARP(ldest, 0, ref macinfo, ref len);
                // The six bytes arrive in memory order, so the low byte of macinfo is the first
                // address byte. Converting to hex and padding to 12 digits gives the bytes in
                // reverse order, which the loop below undoes.
                string TmpMac = System.Convert.ToString(macinfo, 16).PadLeft(12, '0').ToUpper();
                string strGetHostMac = string.Empty;
                int x = 12;
                // Reads pairs from the right end. For example, bytes 00 11 22 33 44 55 make
                // macinfo 0x554433221100, hex "554433221100", and the loop gives
                // "00-11-22-33-44-55".
                for (int i = 0; i < 6; i++)
                {
                    if (i == 5)
                    {
                        strGetHostMac += TmpMac.Substring(x - 2, 2);
                    }
                    else
                    {
                        strGetHostMac += TmpMac.Substring(x - 2, 2) + "-";
                    }
                    x -= 2;
                }
                return strGetHostMac;
            }
            catch (Exception ex)
            {
                LogException(ex, "Utils.GetRemoteMac");
            }
            // After a logged exception the method returns "0" as text, not an empty string.
            return 0.ToString();
        }

        /// <summary>
        /// 验证域名是否符合要求
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsDomain(string str)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"[a-zA-Z0-9][-a-zA-Z0-9]{0,62}(\.[a-zA-Z0-9][-a-zA-Z0-9]{0,62})+\.?", System.Text.RegularExpressions.RegexOptions.Compiled|System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 发送http的host，到web，，用于域名跳转
        /// </summary>
        /// <param name="objHost">http://***.text.com</param>
        public static void SendHost(object objHost)
        {
            // objHost is typed as object and may be null or empty, in which case nothing is sent.
            // A non-empty string that is not an absolute URI makes new Uri throw.
            if (objHost == null)
                return;
            string host = objHost.ToString();
            if (string.IsNullOrEmpty(host))
            {
                return;
            }
            Uri uri = new Uri(host);
            ClientConfig config = ClientConfig.GetConfig();
            // The customer name is fetched from the host once and persisted only when the server
            // returns non-empty text, so later calls reuse the stored value.
            if (string.IsNullOrEmpty(config.KehuName))
            {
                config.KehuName = GetPage(UriFullServer(uri) + "/do.ashx?action=getsyskehuname", Encoding.UTF8);
                if (!string.IsNullOrEmpty(config.KehuName))
                {
                    ClientConfig.SetAppSettingsValue("KehuName", config.KehuName);
                }
            }

            if (!IsDomain(uri.Host))
            {
                System.Net.IPAddress ip = new System.Net.IPAddress(System.Net.Dns.GetHostByName(uri.Host).AddressList[0].Address);
                host = uri.Scheme + "://" + ip.ToString() + ":" + uri.Port;

                uri = new Uri(host);
            }
            if (uri.Host.Equals("127.0.0.1") || uri.Host.Equals("localhost"))
            {
                host = uri.Scheme + "://" + GetLanIPAddress() + ":" + uri.Port;
                uri = new Uri(host);
            }
            // Reduces to scheme, host and non-default port, so the explicit :80 from the steps
            // above is dropped again.
            host = UriFullServer(uri);
            // The signature is USER_MD5 over the host, a fixed string and the customer name
            // concatenated in that order. GetHosts and ClearHosts sign the fixed string plus the
            // name without a host.
            string md5 = USER_MD5(host + "SIGN_SALT_PLACEHOLDER" + config.KehuName);
            
            // Host and customer name are DES-encrypted and then URL-encoded, because the
            // ciphertext string can contain characters that are not safe in a query string.
            string url = config.ServiceUrl + "/kftclient/do.ashx?a=send&host=" + UrlEncode(DESEncrypt_SyncClient(host)) + "&sn=" + md5 + "&kh=" + UrlEncode(DESEncrypt_SyncClient(config.KehuName));
            if (config.IsDebug)
            {
                Log("host=" + host, "SendHost");
                Log("sendurl=" + url, "SendHost");
            }
            // The response is ignored; a failed send is only visible in debug logging of the URL
            // above.
            GetPage(url, Encoding.UTF8);
        }

        /// <summary>
        /// Requests the list of hosts stored for this customer, signed the same way as ClearHosts,
        /// and returns each entry decrypted. It returns null when the request fails or the response
        /// is empty.
        /// </summary>
        public static string[] GetHosts()
        {
            ClientConfig config = ClientConfig.GetConfig();
            string md5 = USER_MD5("SIGN_SALT_PLACEHOLDER" + config.KehuName);
            string url = config.ServiceUrl + "/kftclient/do.ashx?a=get" + "&kh=" + UrlEncode(DESEncrypt_SyncClient(config.KehuName)) + "&sn=" + md5;
            if (config.IsDebug)
            {
                Log("geturl=" + url, "GetHosts");
            }

            // GetPage returns null on any failure, which the following check turns into a null
            // result.
            string clientlist = GetPage(url, Encoding.UTF8);
            if(string.IsNullOrEmpty(clientlist))
            {
                return null;
            }
            // Entries are separated by "|||"; empty pieces are dropped, so a response of only
            // separators gives an empty array rather than null.
            string[] hosts = clientlist.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
            if (hosts != null && hosts.Length > 0)
            {
                for (int i = 0; i < hosts.Length; i++)
                {
                    // An entry that fails to decrypt becomes an empty string in place, so the
                    // array length still matches the number of entries received.
                    hosts[i] = DESDecrypt_SyncClient(hosts[i]);
                }
            }
            return hosts;
        }

        public static void ClearHosts()
        {
            ClientConfig config = ClientConfig.GetConfig();
            string md5 = USER_MD5("SIGN_SALT_PLACEHOLDER" + config.KehuName);
            string url = config.ServiceUrl + "/kftclient/do.ashx?a=clear" + "&kh=" + UrlEncode(DESEncrypt_SyncClient(config.KehuName)) + "&sn=" + md5;

            string ret = GetPage(url, Encoding.UTF8);
            // Success means the body is exactly "ok". Anything else, including a failed request,
            // is logged as a failure, and nothing is returned to the caller.
            if (!string.IsNullOrEmpty(ret) && ret == "ok")
            {
                Log("ClearHosts 成功", "Utils.ClearHosts");
            }
            else
            {
                Log("ClearHosts 失败", "Utils.ClearHosts");
            }
        }

        /// <summary>
        /// 32位小写Md5相当于之前的Md5(Str,1)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string USER_MD5(string str)
        {
            // Hashes the bytes from Encoding.Default, the machine's ANSI code page, so non-ASCII
            // input can hash differently on machines with different code pages.
            byte[] b = Encoding.Default.GetBytes(str);
            b = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(b);
            string ret = "";
            // Each of the 16 hash bytes is written as lowercase hex and padded to two characters,
            // giving a 32-character string.
            for (int i = 0; i < b.Length; i++)
                ret += b[i].ToString("x").PadLeft(2, 'a');
            return ret;
        }

        /// <summary>
        /// URL 编码 str,相当于 encodeURIComponent
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlEncode(string str)
        {
            // Null becomes an empty string. HttpUtility.UrlEncode encodes as UTF-8 and turns
            // spaces into '+'.
            if (str == null)
            {
                return string.Empty;
            }
            return System.Web.HttpUtility.UrlEncode(str);
        }

        /// <summary>
        /// 用utf8解码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlDecode(string str)
        {
            // Decodes as UTF-8 and passes null through, unlike MyUrlDeCode, which can switch to
            // gb2312.
            return System.Web.HttpUtility.UrlDecode(str);
        }

        /// <summary>
        /// 获取网页内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="myEncoding"></param>
        /// <returns></returns>
        public static string GetPage(string url, Encoding myEncoding)
        {
            // Uses a 30-second timeout.
            return GetPage(url, myEncoding, 30);
        }

        /// <summary>
        /// 获取网页内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="myEncoding"></param>
        /// <param name="TimeOut"></param>
        /// <returns></returns>
        public static string GetPage(string url, Encoding myEncoding, int TimeOut)
        {
            try
            {
                // Issues a GET with a browser-like User-Agent and reads the whole body in
                // myEncoding. The URL is parsed twice, once for the request and once to build the
                // Referer.
                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
                Uri uri = new Uri(url);
                // The Referer is the target's own scheme and host, without port or path.
                Myrq.Referer = uri.Scheme + "://" + uri.Host;
                Myrq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; WPS; .NET CLR 2.0.50727)";
                Myrq.Accept = "*/*";
                // TimeOut is in seconds and the request timeout is in milliseconds, so 30 becomes
                // 30000.
                Myrq.Timeout = 1000 * TimeOut;
                Myrq.Method = "GET";
                using (System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse())
                using (System.IO.StreamReader myreader = new System.IO.StreamReader(myrp.GetResponseStream(), myEncoding))
                {
                    string data = myreader.ReadToEnd();
                    return data;
                }



            }
            catch (Exception)
            {
                // Any failure gives null, including an HTTP error status, because GetResponse
                // throws a WebException for such statuses. Callers cannot tell a timeout from a
                // 404.
                return null;
            }
        }

        /// <summary>
        /// CheckPage
        /// </summary>
        /// <param name="url"></param>
        /// <param name="myEncoding"></param>
        /// <param name="TimeOut"></param>
        /// <returns></returns>
        public static System.Net.HttpStatusCode CheckPage(string url, Encoding myEncoding, int TimeOut)
        {
            try
            {
                // Sends the same GET as GetPage but keeps only the status code; myEncoding is not
                // used.
                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
                Uri uri = new Uri(url);
                Myrq.Referer = uri.Scheme + "://" + uri.Host;
                Myrq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; WPS; .NET CLR 2.0.50727)";
                Myrq.Accept = "*/*";
                Myrq.Timeout = 1000 * TimeOut;
                Myrq.Method = "GET";
                System.Net.HttpStatusCode hsc;
                using (System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse())
                {
                    // Redirects are followed by default, so this is the status of the final
                    // response.
                    hsc = myrp.StatusCode;
                }
                return hsc;
            }
            catch (System.Net.WebException wex)
            {
                // An HTTP error with a response, such as 404 or 500, returns that code. A failure
                // with no response, such as a timeout or a name-resolution error, returns SeeOther
                // as a failure marker.
                if (wex.Response == null)
                    return System.Net.HttpStatusCode.SeeOther;
                System.Net.HttpStatusCode sc = ((System.Net.HttpWebResponse)wex.Response).StatusCode;
                return sc;
            }
            catch (Exception)
            {
                // Other exceptions, such as a malformed URL, also map to SeeOther.
                return System.Net.HttpStatusCode.SeeOther;
            }
        }

        /// <summary>
        /// CheckKFTHost
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool CheckKFTHost(string url, int timeout)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            System.Net.HttpStatusCode statuscode = CheckPage(url, Encoding.UTF8, timeout);

            // A 500 counts as reachable because the server answered. SeeOther, 404 and every other
            // code count as unreachable.
            if (statuscode == System.Net.HttpStatusCode.OK || statuscode == System.Net.HttpStatusCode.InternalServerError)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// CheckKFTHost
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool CheckKFTHost(string url)
        {
            // Uses a 15-second timeout.
            return CheckKFTHost(url, 15);
        }

        /// <summary>
        /// 获取网页内容(Post)
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param name="myEncoding"></param>
        /// <returns></returns>
        public static string PostPage(string url, string postData, Encoding myEncoding)
        {
            try
            {
                // The body is encoded with myEncoding, so postData must already be form-encoded
                // text. A null postData throws and gives null.
                byte[] bt = myEncoding.GetBytes(postData);

                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));

                Myrq.Referer = url;
                Myrq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; WPS; .NET CLR 2.0.50727)";
                Myrq.Accept = "image/gif, image/x-xbitmap,image/jpeg, image/pjpeg, application/x-shockwave-flash, */*";
                Myrq.Timeout = 15000;
                Myrq.Method = "POST";
                Myrq.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the encoded byte count, not the character count;
                // multibyte characters make the two differ.
                Myrq.ContentLength = bt.Length;


                // The request stream is written and closed before GetResponse, which sends the
                // request; the timeout is fixed at 15 seconds.
                using (System.IO.Stream rqStream = Myrq.GetRequestStream())
                {
                    rqStream.Write(bt, 0, bt.Length);
                }

                using (System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse())
                using (System.IO.StreamReader myreader = new System.IO.StreamReader(myrp.GetResponseStream(), myEncoding))
                {
                    string data = myreader.ReadToEnd();
                    return data;
                }

            }
            catch (Exception)
            {
                // Any failure, including an HTTP error status, gives null.
                return null;
            }
        }



        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="Data">要加密的二进制数据</param>
        /// <param name="Key">加密密钥</param>
        /// <param name="Vector">初始向量</param>
        /// <returns>被加密的数据</returns>
        public static byte[] AESEncrypt(byte[] Data, String Key, String Vector)
        {
            // The key string is space-padded to at least 32 characters and the first 32 UTF-8
            // bytes become the AES-256 key. For example, "abc" gives its three bytes followed by
            // 29 space bytes; longer or multibyte keys are cut at 32 bytes.
            Byte[] bKey = new Byte[32];
            Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

            Byte[] bVector = new Byte[16];
            Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);

            Byte[] Cryptograph = null; // 加密后的密文

            // Uses Rijndael defaults: a 128-bit block, CBC mode and PKCS7 padding. A 16-byte IV is
            // built the same way, so AESDecrypt must receive the same Key and Vector strings.
            Rijndael Aes = Rijndael.Create();
            try
            {
                using (MemoryStream Memory = new MemoryStream())
                {
                    using (CryptoStream Encryptor = new CryptoStream(Memory, Aes.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                    {
                        // 开始加密
                        Encryptor.Write(Data, 0, Data.Length);
                        // FlushFinalBlock writes the padded last block; reading the memory stream
                        // before it would lose the tail of the ciphertext.
                        Encryptor.FlushFinalBlock();

                        // 返回加密后的密文
                        Cryptograph = Memory.ToArray();
                    }
                }
            }
            catch { Cryptograph = null; }
            // An encryption exception, including a null Data, gives null. A null Key or Vector
            // throws before the try block.
            return Cryptograph;
        }

        /// <summary>
        /// 解码AES
        /// </summary>
        /// <param name="Data">要解码的二进制数据</param>
        /// <param name="Key">解码密钥</param>
        /// <param name="Vector">初始向量</param>
        /// <returns>被解密的数据</returns>
        public static byte[] AESDecrypt(byte[] Data, String Key, String Vector)
        {
            // Derives the key and IV exactly as AESEncrypt does, so the same strings must be
            // passed to both.
            Byte[] bKey = new Byte[32];
            Array.Copy(System.Text.Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

            Byte[] bVector = new Byte[16];
            Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);
            Byte[] original = null; // 解密后的明文

            Rijndael Aes = Rijndael.Create();
            try
            {
                // Wraps the ciphertext in a read-mode CryptoStream and copies the plaintext out in
                // 1 KB chunks until Read returns 0.
                using (MemoryStream Memory = new MemoryStream(Data))
                {
                    using (CryptoStream Decryptor = new CryptoStream(Memory, Aes.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                    {
                        using (MemoryStream originalMemory = new MemoryStream())
                        {
                            Byte[] Buffer = new Byte[1024];
                            Int32 readBytes = 0;

                            // A wrong key, IV or corrupted data usually fails padding removal
                            // while reading and throws, which is turned into null.
                            while ((readBytes = Decryptor.Read(Buffer, 0, Buffer.Length)) > 0)
                            {
                                originalMemory.Write(Buffer, 0, readBytes);
                            }

                            original = originalMemory.ToArray();
                        }
                    }
                }
            }
            catch { original = null; }
            // Null means decryption failed; an empty array means the plaintext was empty.
            return original;
        }

        /// <summary>
        /// 是否是手机号
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>true/false</returns>
        public static bool IsMobile(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Accepts exactly 11 digits starting with 13, 15 or 18. For example, "13812345678"
            // passes and "14812345678" fails.
            Regex reg1 = new Regex(@"^(13|15|18)\d{9}$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            if (reg1.IsMatch(str))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是有效的Email地址
        /// </summary>
        /// <param name="strEmail">字符串</param>
        /// <returns>true/false</returns>
        public static bool IsValidEmail(string strEmail)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strEmail, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }

        /// <summary>
        /// 是否是有效的URL地址
        /// </summary>
        /// <param name="strUrl">字符串</param>
        /// <returns>true/false</returns>
        public static bool IsURL(string strUrl)
        {
            Uri result = null;
            return Uri.TryCreate(strUrl, UriKind.Absolute, out result);
        }

        /// <summary>
        /// 是否是有效的日期
        /// </summary>
        /// <param name="strDateTime">字符串</param>
        /// <returns>true/false</returns>
        public static bool IsValidDateTime(string strDateTime)
        {
            // Checks only the shape: year-month-day with one- or two-digit month and day, one or
            // more spaces, then two-digit hour, minute and second. It does not check that the date
            // exists on the calendar.
            return System.Text.RegularExpressions.Regex.IsMatch(strDateTime, "^\\d{4}\\-[0-1]?[0-9]{1}\\-[0-3]?[0-9]{1} {1,}[0-2]{1}[0-9]{1}:[0-5]{1}[0-9]{1}:[0-5]{1}[0-9]{1}$");
        }

        /// <summary>
        /// 生成字符串MD5
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>MD5结果</returns>
        public static string MD5(string str)
        {
            // Returns uppercase hex, unlike USER_MD5, so the two hashes of the same text are not
            // interchangeable.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
        }

        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="str">被加密的数据</param>
        /// <returns></returns>
        public static string DESEncrypt_SyncClient(string str)
        {
            // Null or empty input gives an empty string, which is also the result when encryption
            // throws, so callers cannot tell the two cases apart.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            try
            {
                // A new cipher object is built and given the same fixed 8-byte key and IV on every
                // call, so only DESDecrypt_SyncClient with matching values can reverse the output.
                PDSACryptographyCS.PDSASymmetric DES = new PDSACryptographyCS.PDSASymmetric(PDSACryptographyCS.PDSASymmetric.PDSAEncryptionType.DES);

                DES.key = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                DES.IV = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // The library returns the ciphertext as a string; SendHost and the host-list calls
                // URL-encode it before putting it in a query string.
                string Encrypted = DES.Encrypt(str);
                return Encrypted;
            }
            catch (Exception)
            {
                // Any failure gives an empty string rather than an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="str">被解密的数据</param>
        /// <returns></returns>
        public static string DESDecrypt_SyncClient(string str)
        {
            // Mirrors the encrypt method. Empty input and failed decryption both return an empty
            // string.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            try
            {
                PDSACryptographyCS.PDSASymmetric DES = new PDSACryptographyCS.PDSASymmetric(PDSACryptographyCS.PDSASymmetric.PDSAEncryptionType.DES);

                DES.key = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                DES.IV = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // Must use the same key and IV as DESEncrypt_SyncClient, or decryption fails and
                // the catch returns an empty string.
                string decrypted = DES.Decrypt(str);
                return decrypted;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        public static void SendMail(MailMessage message)
        {
            try
            {
                // Sends through a fixed SMTP server with explicit credentials instead of the
                // logged-on user's.
                string server = "mail.mailhost.example";
                SmtpClient client = new SmtpClient(server);
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential("noreply@mailhost.example", "SMTP_PASSWORD_PLACEHOLDER");
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                // Send failures are swallowed without logging, so callers never learn whether the
                // mail left.
                client.Send(message);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="strSubject">邮件标题</param>
        /// <param name="strBody">邮件正文</param>
        public static void SendMail(string strSubject, string strBody)
        {
            // The recipient is fixed; callers only choose the subject and body.
            string accept = string.Empty;
            accept = "receiver@mailhost.example";

            // The body is sent as HTML, so newlines are converted to <BR /> to keep line breaks.
            // Subject and body use UTF-8, priority is high, and a fixed Bcc address is added.
            SendMail(new MailMessage("noreply@mailhost.example", accept)
            {
                Subject = strSubject,
                Body = strBody.Replace("\n", "<BR />"),
                Bcc = { "archive@mailhost.example" },
                BodyEncoding = Encoding.UTF8,
                SubjectEncoding = Encoding.UTF8,
                IsBodyHtml = true,
                Priority = MailPriority.High
            });
        }
        /// <summary>
        /// SYSTEM_INFO
        /// </summary>
        public struct SYSTEM_INFO
        {
            /// <summary>
            /// GetNativeSystemInfo writes the native structure directly into these fields, so their
            /// order and widths must not change. The three IntPtr fields change size with process
            /// bitness. Only wProcessorArchitecture is read, by IsPlatformX64.
            /// </summary>
            internal Int16 wProcessorArchitecture;
            internal Int16 wReserved;
            internal Int32 dwPageSize;
            internal System.IntPtr lpMinimumApplicationAddress;
            internal System.IntPtr lpMaximumApplicationAddress;
            internal System.IntPtr dwActiveProcessorMask;
            internal Int32 dwNumberOfProcessors;
            internal Int32 dwProcessorType;
            internal Int32 dwAllocationGranularity;
            internal Int16 wProcessorLevel;
            internal Int16 wProcessorRevision;
        };
        /// <summary>
        /// PROCESSOR_ARCHITECTURE_INTEL
        /// </summary>
        private const Int16 PROCESSOR_ARCHITECTURE_INTEL = 0;
        /// <summary>
        /// PROCESSOR_ARCHITECTURE_IA64
        /// </summary>
        private const Int16 PROCESSOR_ARCHITECTURE_IA64 = 6;
        /// <summary>
        /// PROCESSOR_ARCHITECTURE_AMD64
        /// </summary>
        private const Int16 PROCESSOR_ARCHITECTURE_AMD64 = 9;
        /// <summary>
        /// PROCESSOR_ARCHITECTURE_UNKNOWN
        /// </summary>
        private const Int32 PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF;
        /// <summary>
        /// Windows版本
        /// </summary>
        public enum WindowsVersion
        {
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Win95 = 4.0
            /// </summary>
            Win95,
            /// <summary>
            /// Win98 = 4.10
            /// </summary>
            Win98,
            /// <summary>
            /// WinME = 4.90
            /// </summary>
            WinME,
            /// <summary>
            /// NT351
            /// </summary>
            NT351,
            /// <summary>
            /// NT40
            /// </summary>
            NT40,
            /// <summary>
            /// Win2K = 5.0
            /// </summary>
            Win2K,
            /// <summary>
            /// WinXP = 5.1
            /// </summary>
            winXP,
            /// <summary>
            /// Win2003
            /// </summary>
            Win2003,
            /// <summary>
            /// Vista
            /// </summary>
            Vista,
            /// <summary>
            /// Win7
            /// </summary>
            Win7,
        }

        /// <summary>
        /// 操作系统对应的位数
        /// </summary>
        public enum WindowsBits
        {
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// OS16Bits
            /// </summary>
            OS16Bits,
            /// <summary>
            /// OS32Bits
            /// </summary>
            OS32Bits,
            /// <summary>
            /// OS64Bits
            /// </summary>
            OS64Bits,
        }

    }
}
