// 替代品（stand-in）：客户宝 USB 电话盒厂商的 SDK 类 BriSDKLib（一个设备，这里不重建），只含 MainForm 调用的成员。
// 一个通道的设备：QNV_OpenDevice 时当前目录里有 qnvline.txt 就算插上了。QNV_Event 登记窗口之后，
// 每追加到 qnvline.txt 的一行 "<通道> <事件名> [数据]"（如 "0 ET_CALLERID 13800138000"）就是线路上的一个事件，
// 作为 BRI_EVENT_MESSAGE 投递给那个窗口，LParam 指向 TBriEvent_Data。拨号写到 qnvdial.txt，录音是 WAV 文件。
// 删除 qnvline.txt 就是拔出设备：投递 ET_HARDERROR（lResult 3），不再读线路。
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public class BriSDKLib
{
    /// <summary>投递给窗口的事件消息（WM_USER 之后）</summary>
    public const int BRI_EVENT_MESSAGE = 0x0400 + 0x0700;

    /// <summary>替代设备的序列号</summary>
    public const int DEVICE_SN = 51880001;

    public class BRI_PUB_COM
    {
        public const int BRI_EVENT_MESSAGE = BriSDKLib.BRI_EVENT_MESSAGE;
        public const int ET_OFFHOOK = 1;
        public const int ET_ONHOOK = 2;
        public const int ET_FLASH = 3;
        public const int ET_RING = 4;
        public const int ET_CALLERID = 5;
        public const int ET_CALLERID_END = 6;
        public const int ET_DIALOUT_END = 7;
        public const int ET_GETKEY = 8;
        public const int ET_LOOPOPEN = 9;
        public const int ET_BUSYTONE = 10;
        public const int ET_DIALTONE = 11;
        public const int ET_DIALEND = 12;
        public const int ET_RINGBACK = 13;
        public const int ET_HARDERROR = 14;
        public const int BRI_PARAM_SPK_VOLUME = 1;
        public const int BRI_DEV_ALL_SPEAKER_SWITCH = 1;
        public const int BRI_DEV_FXO_OFFHOOK_SWITCH = 2;
        public const int BRI_RECORD_TYPE_WAV = 1;
    }

    public class BRI_DEVICE_INFO
    {
        public const int BRI_INFO_CHANNEL = 1;
        public const int BRI_INFO_SN = 2;
    }

    public class BRI_GENERAL
    {
        public const int BRI_GENERAL_GET_CT_STATUS = 1;
        public const int BRI_GENERAL_REDIAL = 2;
        public const int BRI_GENERAL_RECORD_START = 3;
        public const int BRI_GENERAL_RECORD_STOP = 4;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TBriEvent_Data
    {
        public short uChannelID;
        public int lEventType;
        public int lResult;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] szData;
    }

    private class Recording
    {
        public string Path;
        public DateTime Start;
    }

    private static readonly object sync = new object();
    private static string lineFile;
    private static long linePosition = -1;
    private static bool open;
    private static bool offHook;
    private static IntPtr window;
    private static int nextHandle = 1;
    private static readonly Dictionary<int, Recording> recordings = new Dictionary<int, Recording>();

    public static int QNV_OpenDevice(int deviceType, int value, string param)
    {
        lock (sync)
        {
            lineFile = Path.Combine(Environment.CurrentDirectory, "qnvline.txt");
            open = File.Exists(lineFile);
            return open ? 1 : 0;
        }
    }

    public static int QNV_CloseDevice(int deviceId, int reserved)
    {
        lock (sync)
        {
            open = false;
            window = IntPtr.Zero;
            return 1;
        }
    }

    /// <summary>
    /// Reports a fixed single channel and the fixed serial DEVICE_SN, where the vendor SDK queries
    /// the opened device.
    /// </summary>
    public static int QNV_DevInfo(short channel, int infoType)
    {
        if (!open)
            return 0;
        if (infoType == BRI_DEVICE_INFO.BRI_INFO_CHANNEL)
            return 1;
        if (infoType == BRI_DEVICE_INFO.BRI_INFO_SN)
            return DEVICE_SN;
        return 0;
    }

    public static int QNV_Event(short channel, int eventType, int hWnd, string param, StringBuilder result, int resultSize)
    {
        lock (sync)
        {
            if (!open)
                return 0;
            if (linePosition < 0)
                linePosition = new FileInfo(lineFile).Length;
            bool running = window != IntPtr.Zero;
            window = new IntPtr(hWnd);
            if (!running)
                new Thread(WatchLine) { IsBackground = true }.Start();
            return 1;
        }
    }

    /// <summary>
    /// Ignores every argument and returns 1, whereas the vendor SDK applies the parameter, such as
    /// speaker volume, to the device.
    /// </summary>
    public static int QNV_SetParam(short channel, int paramType, int value)
    {
        return 1;
    }

    /// <summary>
    /// Ignores every argument and returns 1, whereas the vendor SDK switches the device control,
    /// such as the speaker or FXO off-hook switch.
    /// </summary>
    public static int QNV_SetDevCtrl(short channel, int ctrlType, int value)
    {
        return 1;
    }

    public static int QNV_General(short channel, int generalType, int value, string param)
    {
        if (generalType == BRI_GENERAL.BRI_GENERAL_GET_CT_STATUS)
            return offHook ? 0 : 1;
        if (generalType == BRI_GENERAL.BRI_GENERAL_REDIAL)
        {
            File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "qnvdial.txt"), param + "\n");
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Writes a silent WAV sized at 8000 samples per elapsed second, where the vendor SDK records
    /// the line's audio.
    /// </summary>
    public static int QNV_RecordFile(short channel, int generalType, int handle, int format, string path)
    {
        lock (sync)
        {
            if (generalType == BRI_GENERAL.BRI_GENERAL_RECORD_START)
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    WriteWav(path, 0);
                }
                catch (Exception)
                {
                    return -1;
                }
                recordings[nextHandle] = new Recording { Path = path, Start = DateTime.Now };
                return nextHandle++;
            }
            Recording recording;
            if (generalType == BRI_GENERAL.BRI_GENERAL_RECORD_STOP && recordings.TryGetValue(handle, out recording))
            {
                recordings.Remove(handle);
                WriteWav(recording.Path, (int)((DateTime.Now - recording.Start).TotalSeconds * 8000));
                return 1;
            }
            return 0;
        }
    }

    /// <summary>8 kHz、16 位、单声道的静音 WAV</summary>
    private static void WriteWav(string path, int samples)
    {
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + samples * 2);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(8000);
            w.Write(16000);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(samples * 2);
            w.Write(new byte[samples * 2]);
        }
    }

    /// <summary>读取 qnvline.txt 新追加的整行，每行投递一个事件，直到设备关闭或被拔出（文件被删除）</summary>
    private static void WatchLine()
    {
        while (true)
        {
            Thread.Sleep(200);
            List<string> lines = new List<string>();
            IntPtr target;
            lock (sync)
            {
                if (!open || window == IntPtr.Zero)
                    return;
                target = window;
                FileStream fs;
                try
                {
                    fs = new FileStream(lineFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (FileNotFoundException)
                {
                    open = false;
                    window = IntPtr.Zero;
                    linePosition = -1;
                    Post(target, "0 ET_HARDERROR 3");
                    return;
                }
                using (fs)
                {
                    // 变短了的文件从头再读
                    if (fs.Length < linePosition)
                        linePosition = 0;
                    fs.Seek(linePosition, SeekOrigin.Begin);
                    byte[] bytes = new byte[fs.Length - linePosition];
                    int read = fs.Read(bytes, 0, bytes.Length);
                    int end = Array.LastIndexOf(bytes, (byte)'\n', read - 1);
                    if (read == 0 || end < 0)
                        continue;
                    linePosition += end + 1;
                    lines.AddRange(Encoding.ASCII.GetString(bytes, 0, end).Split('\n'));
                }
            }
            foreach (string line in lines)
                Post(target, line.Trim());
        }
    }

    private static void Post(IntPtr target, string line)
    {
        string[] parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
        short channel;
        FieldInfo eventField = parts.Length >= 2 ? typeof(BRI_PUB_COM).GetField(parts[1]) : null;
        // 设备只有通道 0
        if (eventField == null || !parts[1].StartsWith("ET_") || !short.TryParse(parts[0], out channel) || channel != 0)
            return;
        TBriEvent_Data data = new TBriEvent_Data { uChannelID = channel, lEventType = (int)eventField.GetValue(null), szData = new byte[256] };
        if (parts.Length == 3)
            Encoding.ASCII.GetBytes(parts[2], 0, Math.Min(parts[2].Length, 255), data.szData, 0);
        if (data.lEventType == BRI_PUB_COM.ET_HARDERROR && parts.Length == 3)
            int.TryParse(parts[2], out data.lResult);
        if (data.lEventType == BRI_PUB_COM.ET_OFFHOOK)
            offHook = true;
        else if (data.lEventType == BRI_PUB_COM.ET_ONHOOK)
            offHook = false;
        // 事件数据由 SDK 保留，窗口在处理消息时读取
        IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TBriEvent_Data)));
        Marshal.StructureToPtr(data, lParam, false);
        Assembly winforms = typeof(Control).Assembly;
        Type msg = winforms.GetType("System.Windows.Forms.Msg");
        MethodInfo post = winforms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
            BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
            new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
        post.Invoke(null, new object[] { target, Enum.ToObject(msg, BRI_EVENT_MESSAGE), IntPtr.Zero, lParam });
    }
}
