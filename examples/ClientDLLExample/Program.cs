// ClientDLL 的用法示例：给出服务器地址，打印医院名称、登录页是否可用和中心登记的主机
// （主机登记的地址 ServiceUrl 读自当前目录的 client.config）。
using System;
using ClientDLL.dormeren.lanremex.com;

static class Program
{
    static void Main(string[] args)
    {
        // The server address must be the first argument; with no arguments, args[0] throws.
        string server = args[0];
        Console.WriteLine("医院名称：" + Utils.GetHospitalName(server));
        Console.WriteLine("登录页可用：" + Utils.CheckKFTHost(server + "/login.aspx"));
        string[] hosts = Utils.GetHosts();
        // A null result from GetHosts prints 无 in place of a list.
        Console.WriteLine("登记的主机：" + (hosts == null ? "无" : string.Join(", ", hosts)));
    }
}
