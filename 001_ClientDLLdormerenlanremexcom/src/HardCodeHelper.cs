/*
 * Produces two identifiers for this machine and caches them in static fields. The first is an MD5
 * over every network adapter's physical address followed by the machine name. The second is the
 * gateway MAC address returned by Utils.GetLanIPGatewayMac. The properties compute a value on
 * first read, while StartGetHardCode recomputes both on a background thread, overwrites the cached
 * values and logs any exception instead of throwing it.
 */
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// 本机机器码和路由器硬件码
    /// </summary>
    public class HardCodeHelper
    {
        private static string hardCode;
        private static string gatewayHardcode;

        /// <summary>
        /// 本机机器码：网卡地址和机器名的 MD5
        /// </summary>
        public static string HardCode
        {
            get
            {
                // Computed on the calling thread only when nothing is cached yet, whether from an
                // earlier read or from StartGetHardCode.
                if (hardCode == null)
                {
                    hardCode = GetHardCode();
                }
                return hardCode;
            }
        }

        /// <summary>
        /// 路由器硬件码：网关的 MAC 地址
        /// </summary>
        public static string GatewayHardcode
        {
            get
            {
                if (gatewayHardcode == null)
                {
                    gatewayHardcode = Utils.GetLanIPGatewayMac();
                }
                return gatewayHardcode;
            }
        }

        /// <summary>
        /// 后台重新计算机器码和路由器硬件码
        /// </summary>
        public static void StartGetHardCode()
        {
            Thread thread = new Thread(delegate()
            {
                try
                {
                    hardCode = GetHardCode();
                    gatewayHardcode = Utils.GetLanIPGatewayMac();
                }
                catch (System.Exception ex)
                {
                    Utils.LogException(ex, "HardCodeHelper.StartGetHardCode");
                }
            });
            // As a background thread it does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private static string GetHardCode()
        {
            StringBuilder sb = new StringBuilder();
            // Adapter addresses are joined in enumeration order, so adding, removing or reordering
            // adapters changes the hash.
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                sb.Append(ni.GetPhysicalAddress().ToString());
            }
            sb.Append(System.Environment.MachineName);
            return Utils.MD5(sb.ToString());
        }
    }
}
