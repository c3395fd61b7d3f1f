/*
 * L3 runs the Utils HTTP helpers in this process against a KftServer that reports its own URL. L4
 * goes through Host.Outside because ClientConfig works on the client.config in the program folder,
 * and it then runs in the copied folder's child process.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ClientDLL.dormeren.lanremex.com;
using NUnit.Framework;

namespace ClientSoft.Tests
{
    // 作业 L3 HTTP 和 L4 主机登记，对着测试启动的 KftServer
    [TestFixture]
    public class KftServerTests
    {
        [Test]
        public void L3_Http()
        {
            string dir = Path.Combine(Path.GetTempPath(), "kft-" + Guid.NewGuid().ToString("N"));
            // This Server.Kft overload chooses the port and returns the base URL.
            using (Server server = Server.Kft(Path.Combine(dir, "data"), out string url))
            {
                Assert.That(Utils.GetPage(url + "/login.aspx", Encoding.UTF8), Does.Contain("<title>医院用户登录</title>"));
                // A missing page gives null rather than an error page.
                Assert.That(Utils.GetPage(url + "/missing.ashx", Encoding.UTF8), Is.Null);
                Assert.That(Utils.CheckPage(url + "/login.aspx", Encoding.UTF8, 5), Is.EqualTo(HttpStatusCode.OK));
                Assert.That(Utils.CheckPage(url + "/missing.ashx", Encoding.UTF8, 5), Is.EqualTo(HttpStatusCode.NotFound));
                Assert.That(Utils.CheckKFTHost(url + "/login.aspx"), Is.True);
                Assert.That(Utils.CheckKFTHost(url + "/missing.ashx"), Is.False);
                // Port 1 has no listener; CheckPage is expected to report SeeOther when nothing
                // answers.
                Assert.That(Utils.CheckPage("http://127.0.0.1:1/login.aspx", Encoding.UTF8, 5), Is.EqualTo(HttpStatusCode.SeeOther));
                Assert.That(Utils.CheckKFTHost("http://127.0.0.1:1/login.aspx", 5), Is.False);
                // An empty URL must also give false rather than throw.
                Assert.That(Utils.CheckKFTHost(""), Is.False);

                Assert.That(Utils.PostPage(url + "/login.aspx", "KFT-Client-Code=ABC", Encoding.UTF8), Does.Contain("医院用户登录"));
                // The posted value must appear in the KftServer log in the form "KFT-Client-Code:
                // ABC".
                Assert.That(server.Output.ToString(), Does.Contain("KFT-Client-Code: ABC"));
                Assert.That(Utils.GetHospitalName(url), Is.EqualTo("示例口腔医院"));
            }
        }

        [Test]
        public void L4_HostRegistry()
        {
            // client.config 在程序文件夹：在它的副本里运行（见 Host）
            if (Host.Outside(out Run run)) return;
            // Set from KFT_URL, which Outside gives the child.
            string url = Host.Url;
            ClientConfig.SetAppSettingsValue("ServiceUrl", url);
            // The copied folder starts with no hosts registered.
            Assert.That(Utils.GetHosts(), Is.Null);
            Utils.SendHost(url);
            ClientConfig config = ClientConfig.GetConfig();
            Assert.That(config.KehuName, Is.EqualTo("示例客户"));
            // A second GetConfig call must see the name that SendHost stored.
            Assert.That(ClientConfig.GetConfig().KehuName, Is.EqualTo("示例客户"));
            Assert.That(Utils.GetHosts(), Is.EqualTo(new[] { "http://" + Utils.GetLanIPAddress() + url.Substring(url.LastIndexOf(':')) }));
            Utils.ClearHosts();
            // After ClearHosts the list is gone again, as before SendHost.
            Assert.That(Utils.GetHosts(), Is.Null);
        }
    }
}
