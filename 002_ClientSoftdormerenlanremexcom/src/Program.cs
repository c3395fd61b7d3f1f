/*
 * Prepares the machine and then starts the client's main window. Startup first makes sure the
 * csExWBDLMan.dll COM component is registered, and then checks Internet Explorer. On Windows XP or
 * 2003 with IE 6 or lower, it downloads IE8 and installs it only if the file has a valid
 * signature. It then hooks exit and exception handlers and runs MainForm. FaceClose is called on
 * failures, before the download dialog, and on exit; it kills the processes with its two
 * hard-coded names.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using ClientDLL.dormeren.lanremex.com;
using Microsoft.Win32;
using System.IO;
using System.Runtime.InteropServices;

namespace ClientSoft.dormeren.lanremex.com
{
    // 此类用于保存录音开始和结束时所需的参数
    public class 录音参数类
    {
        /// <summary>
        /// Only ChannelNum and TotalSeconds get explicit starting values of zero; the string fields
        /// stay null until a caller sets them.
        /// </summary>
        public int ChannelNum = 0;
        public string LocalFilename;
        public string RemoteFilename;
        public string Num;
        public string Type;
        public double TotalSeconds = 0;
    }

    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Each check has its own try, so a failed DLL registration still lets the IE check
            // run; after a failure, FaceClose runs and startup carries on.
            try
            {
                CheckAndRegCsExWBDLManDll();
            }
            catch (System.Exception ex)
            {
                Utils.LogException(ex, "CheckAndRegCsExWBDLManDll");
                FaceClose();
            }

            try
            {
                CheckAndInstallIE8();
            }
            catch (System.Exception ex)
            {
                Utils.LogException(ex, "CheckAndInstallIE8");
                FaceClose();
            }

            // These handlers are attached only after both checks, so exceptions raised inside the
            // checks are handled by the local catch blocks alone.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            FaceWriteInfo("客服通 正在启动...");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Application.Run blocks until the main form closes; ApplicationExit then fires and
            // calls FaceClose.
            Application.Run(new MainForm());
        }

        /// <summary>
        /// 捕捉非Windows窗体线程异常，发生任何未捕获异常时，生成一个日志文件，记录异常发生的详细情况
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The empty catch keeps the handler itself from throwing; ExceptionObject is cast with
            // as, so ex is null when a non-Exception object was thrown.
            try
            {
                FaceClose();
                Exception ex = e.ExceptionObject as Exception;
                Utils.LogException(ex, "Main().CurrentDomain_UnhandledException(非Windows窗体线程异常)");
            }
            catch { }
        }

        /// <summary>
        /// 捕捉Windows窗体线程异常，发生任何未捕获异常时，生成一个日志文件，记录异常发生的详细情况
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // With this handler attached, Windows Forms does not show its default error dialog for
            // UI-thread exceptions; the exception is only logged.
            try
            {
                FaceClose();
                Utils.LogException(e.Exception, "Program.Application_ThreadException");
            }
            catch { }
        }

        private static void CheckAndInstallIE8()
        {
            //查询注册表HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer项内Version的信息,
            RegistryKey browerVer = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer");
            if (browerVer == null) return;
            //截取IE内核大版本，其值为"8.0.6001.18870"、"6.0.2800.1106"的最前面的数字
            string ieVerion = browerVer.GetValue("Version").ToString();
            browerVer.Close();
            // Keeps the text before the first dot, so "8.0.6001.18870" gives "8" and the method
            // does nothing, while "6.0.2800.1106" gives "6" and leads to the download path.
            ieVerion = ieVerion.Substring(0, ieVerion.IndexOf("."));
            int ieVer = Utils.StrToInt(ieVerion, 8);//如果转换失败，则指定IE内核大版本值为8
            //如果系统IE内核大版本低于6，则说明是系统自带IE6
            if (ieVer <= 6)
            {
                //Windows XP
                string ie8UrlWindowsXP = "http://update.example/downloads/IE8-WindowsXP-x86-CHS.exe";
                //Windows 2003
                string ie8UrlWindows2003 = "http://download.microsoft.com/download/0/E/7/0E7904F9-0C7D-45AC-9058-F4ABC3B0C4AD/IE8-WindowsServer2003-x86-CHS.exe";
                string downloadMessage = "正在下载 IE 8.0 For";
                string localExeFileName = Utils.GetCurrentDirectory() + "\\IE8.exe";

                //如果本地存在则先删除
                Utils.DeleteFile(localExeFileName);

                // On any Windows version other than 2003 or XP, this stays null and no download is
                // attempted.
                DownloadFileInfo downloadFileInfo = null;
                //如果是Windows 2003系统，则使用03版本的IE8
                if (Utils.GetWindowsVersion() == Utils.WindowsVersion.Win2003)
                {
                    downloadFileInfo = new DownloadFileInfo(new Uri(ie8UrlWindows2003), localExeFileName);
                    downloadMessage += " Windows 2003";
                }
                //如果是Windows XP系统，则使用XP版本的IE8
                else if (Utils.GetWindowsVersion() == Utils.WindowsVersion.winXP)
                {
                    downloadFileInfo = new DownloadFileInfo(new Uri(ie8UrlWindowsXP), localExeFileName);
                    downloadMessage += " Windows XP";
                }

                string installMessage = "稍后会自动安装并重启电脑\r\n如果安全软件提示，请选中 “不再提醒”，“更多”，“允许程序所有操作”";
                if (downloadFileInfo != null)
                {
                    // The processes are killed before the modal download dialog opens.
                    FaceClose();
                    var dlgForm = new frmDownload(downloadFileInfo, installMessage);
                    dlgForm.TopMost = true;
                    dlgForm.Text = downloadMessage;
                    // The installer is considered only when the dialog returns OK.
                    if (dlgForm.ShowDialog() == DialogResult.OK)
                    {
                        // The file must exist, be non-empty and pass the Authenticode check before
                        // it is executed.
                        if (File.Exists(localExeFileName) && new FileInfo(localExeFileName).Length > 0 && IsSignedFile(localExeFileName))
                        {
                            Process prcClient = new Process();
                            // These are the IE8 installer's silent-install switches; /forcerestart
                            // matches the restart promised in installMessage.
                            prcClient.StartInfo = new ProcessStartInfo(localExeFileName, "/passive /update-no /no-default /forcerestart ");
                            prcClient.StartInfo.UseShellExecute = false;
                            prcClient.StartInfo.CreateNoWindow = true;
                            prcClient.StartInfo.RedirectStandardOutput = true;
                            prcClient.Start();
                            // ReadToEnd blocks until the installer closes its output, so startup
                            // waits here for the install to finish.
                            StreamReader sReader = prcClient.StandardOutput;
                            string printInfo = sReader.ReadToEnd();
                            prcClient.Close();
                            Utils.Log(printInfo, "自动安装IE8");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 自动检测是否注册过csExWBDLMan.dll，如果发现HKEY_CLASSES_ROOT中没有，则重新注册一次
        /// </summary>
        private static void CheckAndRegCsExWBDLManDll()
        {
            // Registration is triggered when the CLSID key is missing or has no values.
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(@"CsExWBDLMan.csDLMan\CLSID");
            if (rk == null || rk.ValueCount == 0)
            {
                Utils.Log("开始自动注册 csExWBDLMan.dll", "AutoRegCsExWBDLManDll()");
                // On a 64-bit OS, 32-bit COM DLLs belong in SysWOW64, so the copy and regsvr32
                // both target that folder instead.
                string systemDirectory = Environment.GetEnvironmentVariable("windir") + "\\system32";
                //64位操作系统跟32位操作系统的路径是不一样的
                if (Utils.IsRunningOn64Bit()) systemDirectory = Environment.GetEnvironmentVariable("windir") + "\\syswow64";
                string fileName = Utils.GetCurrentDirectory() + "\\csExWBDLMan.dll";
                //无论如何，强制覆盖复制一份csExWBDLMan.dll到System32下
                try
                {
                    // A failed copy is only logged; regsvr32 still runs against whatever file is
                    // already at the destination.
                    System.IO.File.Copy(fileName, systemDirectory + "\\csExWBDLMan.dll", true);
                }
                catch (System.Exception ex)
                {
                    Utils.LogException(ex, "AutoRegCsExWBDLManDll.FileCopy");
                }
                Process prcClient = new Process();
                prcClient.StartInfo = new ProcessStartInfo("cmd.exe");
                prcClient.StartInfo.UseShellExecute = false;
                prcClient.StartInfo.CreateNoWindow = true;
                prcClient.StartInfo.RedirectStandardOutput = true;
                // The /s switch keeps regsvr32 silent, so its result is known only from the
                // captured output logged below.
                prcClient.StartInfo.Arguments = "/c regsvr32.exe /s " + systemDirectory + "\\csExWBDLMan.dll";
                prcClient.Start();
                StreamReader sReader = prcClient.StandardOutput;
                string printInfo = sReader.ReadToEnd();
                prcClient.Close();
                // StartInfo can still be read after Close, which lets the exact command line be
                // logged with its output.
                Utils.Log("注册结果：" + prcClient.StartInfo.FileName + " " + prcClient.StartInfo.Arguments + Environment.NewLine + printInfo, "AutoRegCsExWBDLManDll()");
            }
            // The key is closed only if it was actually opened.
            if (rk != null) rk.Close();
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WINTRUST_FILE_INFO
        {
            /// <summary>
            /// cbStruct holds the marshaled size of the class itself, which WinVerifyTrust reads to
            /// know the layout.
            /// </summary>
            public int cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            public string pcwszFilePath;
            public IntPtr hFile, pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private class WINTRUST_DATA
        {
            public int cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA));
            public IntPtr pPolicyCallbackData, pSIPClientData;
            public int dwUIChoice = 2, fdwRevocationChecks = 0, dwUnionChoice = 1; //WTD_UI_NONE, WTD_REVOKE_NONE, WTD_CHOICE_FILE
            public IntPtr pFile;
            public int dwStateAction = 0;
            public IntPtr hWVTStateData, pwszURLReference;
            public int dwProvFlags = 0, dwUIContext = 0;
        }

        /// <summary>
        /// A return value of 0 means the file's signature was verified; any other value is treated
        /// as unsigned.
        /// </summary>
        [DllImport("wintrust.dll")]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WINTRUST_DATA pWVTData);

        /// <summary>
        /// 下载的安装程序须带有效的 Authenticode 签名才运行（WINTRUST_ACTION_GENERIC_VERIFY_V2）
        /// </summary>
        private static bool IsSignedFile(string fileName)
        {
            // The file info is copied into unmanaged memory, with its path string marshaled as
            // native Unicode, and pointed to by pFile. DestroyStructure must run before
            // FreeHGlobal, so the separately allocated path string is freed before the block that
            // holds its pointer.
            WINTRUST_DATA data = new WINTRUST_DATA();
            data.pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            Marshal.StructureToPtr(new WINTRUST_FILE_INFO { pcwszFilePath = fileName }, data.pFile, false);
            try
            {
                return WinVerifyTrust(IntPtr.Zero, new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE"), data) == 0;
            }
            finally
            {
                Marshal.DestroyStructure(data.pFile, typeof(WINTRUST_FILE_INFO));
                Marshal.FreeHGlobal(data.pFile);
            }
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            FaceClose();
        }

        public static void FaceWriteInfo(string info)
        {

        }

        /// <summary>
        /// Exceptions are logged rather than rethrown, so callers in catch blocks and exception
        /// handlers do not get a second exception from this call.
        /// </summary>
        public static void FaceClose()
        {
            try
            {
                Utils.FindAndKillProcessByName("客服通");
                Utils.FindAndKillProcessByName("客服通Main");
            }
            catch (System.Exception ex)
            {
                Utils.LogException(ex, "MainForm.FaceClose()");
            }
        }
    }
}
