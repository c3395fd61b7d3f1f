// 替代品（stand-in）：Windows 的 WMI（System.Management）。Mono 的 System.Management 对每个查询都抛出
// NotImplementedException；这里只含 Utils.cs 用到的类型和成员，从本机回答：
// Win32_NetworkAdapterConfiguration（每个网卡一个对象：IPEnabled、DefaultIPGateway）和 Win32_Processor（AddressWidth）。
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ConnectionOptions
    {
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match from = Regex.Match(query.QueryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            return new ManagementObjectCollection(from.Success ? from.Groups[1].Value : string.Empty);
        }
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path.Substring(path.LastIndexOfAny(new[] { ':', '\\' }) + 1);
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(className);
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects = new List<ManagementObject>();

        internal ManagementObjectCollection(string className)
        {
            if (className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    IPInterfaceProperties ip = ni.GetIPProperties();
                    string[] gateways = ip.GatewayAddresses
                        .Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork)
                        .Select(g => g.Address.ToString()).ToArray();
                    ManagementObject mo = new ManagementObject();
                    mo["IPEnabled"] = ni.OperationalStatus == OperationalStatus.Up &&
                        ip.UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                    mo["DefaultIPGateway"] = gateways.Length > 0 ? gateways : null;
                    objects.Add(mo);
                }
            }
            else if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                ManagementObject mo = new ManagementObject();
                mo["AddressWidth"] = (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32);
                objects.Add(mo);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }
}
