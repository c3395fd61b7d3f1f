/*
 * Compares what Utils and HardCodeHelper report about the machine with what Linux reports: uname
 * -m for the word size, /proc/net/route for the default gateway and /proc/net/arp for the
 * gateway's MAC. These tests run directly in the NUnit process without Host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ClientDLL.dormeren.lanremex.com;
using NUnit.Framework;

namespace ClientSoft.Tests
{
    // 作业 L1 Windows 信息，L2 网络信息，L11 机器码：与本机自己的说法比较
    [TestFixture]
    public class HostTests
    {
        static string Machine()
        {
            // Stdout is read to the end before WaitForExit, so uname cannot stall on a full pipe.
            Process uname = Process.Start(new ProcessStartInfo("uname", "-m") { RedirectStandardOutput = true, UseShellExecute = false });
            string machine = uname.StandardOutput.ReadToEnd().Trim();
            uname.WaitForExit();
            return machine;
        }

        // /proc/net/route 的默认网关
        static string Gateway()
        {
            // Skips the header row; the default route is the row whose destination is 00000000 and
            // whose gateway is not, and First throws when there is none.
            string[] route = File.ReadAllLines("/proc/net/route").Skip(1)
                .Select(l => l.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .First(f => f[1] == "00000000" && f[2] != "00000000");
            // The column is hex in host byte order; for example "0101A8C0" parses to 0x0101A8C0,
            // and GetBytes on a little-endian machine gives C0 A8 01 01, which is 192.168.1.1.
            return new IPAddress(BitConverter.GetBytes(Convert.ToUInt32(route[2], 16))).ToString();
        }

        [Test]
        public void L1_WindowsFactsAgreeWithTheMachine()
        {
            string machine = Machine();
            // x86_64 and aarch64 count as 64-bit, every other machine as 32.
            string width = machine == "x86_64" || machine == "aarch64" ? "64" : "32";
            Assert.That(Utils.AddressWidthByWmi(), Is.EqualTo(width));
            Assert.That(Utils.GetAddressWidth(), Is.EqualTo(width));
            Assert.That(Utils.IsRunningOn64Bit(), Is.EqualTo(width == "64"));
            // GetNativeSystemInfo：只有 AMD64 和 IA64 算作 64 位
            Assert.That(new Utils().GetWindowsBits(), Is.EqualTo(machine == "x86_64" ? Utils.WindowsBits.OS64Bits : Utils.WindowsBits.OS32Bits));
            // On this platform no Windows version is recognised.
            Assert.That(Utils.GetWindowsVersion(), Is.EqualTo(Utils.WindowsVersion.Unknown));
        }

        [Test]
        public void L2_GatewayAndItsMacFromTheKernel()
        {
            string gateway = Gateway();
            Assert.That(Utils.GetLanDefaultIPGateway(), Is.EqualTo(gateway));
            // ARP columns are IP, HW type, flags and MAC; flags 0x0 marks an unresolved entry,
            // which is skipped.
            string[] arp = File.ReadAllLines("/proc/net/arp").Skip(1)
                .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(f => f[0] == gateway && f[2] != "0x0");
            // With no resolved entry the expected value is all zeros; otherwise
            // "aa:bb:cc:dd:ee:ff" becomes "AA-BB-CC-DD-EE-FF".
            string mac = arp == null ? "00-00-00-00-00-00" : arp[3].ToUpper().Replace(':', '-');
            Assert.That(Utils.GetLanIPGatewayMac(), Is.EqualTo(mac));
            Assert.That(IPAddress.TryParse(Utils.GetLanIPAddress(), out _), Is.True);
        }

        [Test]
        public void L11_MachineCodes()
        {
            Assert.That(HardCodeHelper.GatewayHardcode, Is.EqualTo(Utils.GetLanIPGatewayMac()));
            string code = HardCodeHelper.HardCode;
            // The machine code is exactly 32 uppercase hex digits.
            Assert.That(code, Does.Match("^[0-9A-F]{32}$"));
            Assert.That(HardCodeHelper.HardCode, Is.EqualTo(code));
            // Starting the background computation and waiting 500 ms must leave the code
            // unchanged, so it stays stable across reads.
            HardCodeHelper.StartGetHardCode();
            Thread.Sleep(500);
            Assert.That(HardCodeHelper.HardCode, Is.EqualTo(code));
        }
    }
}
