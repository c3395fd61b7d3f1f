using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using ClientDLL.dormeren.lanremex.com;
using NUnit.Framework;

namespace ClientSoft.Tests
{
    // 库 ClientDLL 不需要服务器的作业：L5 文本和 URL，L6 哈希和加密，L7 文件、进程、日志，L9 设置
    [TestFixture]
    public class ClientDLLTests
    {
        string dir;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "kft-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        // 库的文件在程序文件夹：在它的副本里运行（见 Host），当前目录在别处
        bool Outside(Action<Run> prepare = null, [CallerMemberName] string test = null)
        {
            if (Host.Outside(out Run run, prepare, test))
                return true;
            dir = Server.Bin.TrimEnd('/');
            Environment.CurrentDirectory = Path.GetTempPath();
            return false;
        }

        [Test]
        public void L5_TextAndUrls()
        {
            Assert.That(Utils.UriFullServer(new Uri("http://a.example:82/x/login.aspx?q=1")), Is.EqualTo("http://a.example:82"));
            Assert.That(Utils.UriFullServer(new Uri("http://a.example/x")), Is.EqualTo("http://a.example"));
            Assert.That(Utils.UrlDecode(Utils.UrlEncode("张 三&=")), Is.EqualTo("张 三&="));
            Assert.That(Utils.UrlEncode(null), Is.EqualTo(""));
            Assert.That(Utils.JsonCharFilter("a\\b\"\b\t\n\f\r"), Is.EqualTo("a\\\\b\\\"\\b\\t\\n\\f\\r"));
            Assert.That(Utils.IsMobile("13800138000"), Is.True);
            Assert.That(Utils.IsMobile("12800138000"), Is.False);
            Assert.That(Utils.IsValidEmail("a.b@mail.example.com"), Is.True);
            Assert.That(Utils.IsValidEmail("a@b"), Is.False);
            Assert.That(Utils.IsURL("http://127.0.0.1:82"), Is.True);
            Assert.That(Utils.IsURL("127.0.0.1:82/x"), Is.False);
            Assert.That(Utils.IsDomain("kefu.example.com"), Is.True);
            Assert.That(Utils.IsDomain("localhost"), Is.False);
            Assert.That(Utils.IsValidDateTime("2026-12-13 08:05:09"), Is.True);
            Assert.That(Utils.IsValidDateTime("2026-12-13"), Is.False);
        }

        [Test]
        public void L5_QueryStringWithEncodedBareAndTrailingValues()
        {
            var q = Utils.GetQueryString("?id=1&name=%E5%BC%A0%E4%B8%89&bq=left&");
            Assert.That(q["id"], Is.EqualTo("1"));
            Assert.That(q["NAME"], Is.EqualTo("张三"));
            Assert.That(q["bq"], Is.EqualTo("left"));
            var raw = Utils.GetQueryString("a=%41&b", null, false);
            Assert.That(raw["a"], Is.EqualTo("%41"));
            Assert.That(raw.AllKeys, Does.Contain("b"));
            Assert.That(raw["b"], Is.Null);
            Assert.That(Utils.GetQueryString(""), Is.Null);
        }

        [Test]
        public void L5_MyUrlDeCodeFindsUtf8OrGb2312()
        {
            Assert.That(Utils.MyUrlDeCode("%E5%BC%A0", null), Is.EqualTo("张"));
            Assert.That(Utils.MyUrlDeCode("%e5%bc%a0%e4%b8%89", null), Is.EqualTo("张三"));
            Assert.That(Utils.MyUrlDeCode("%D5%C5", null), Is.EqualTo("张"));
            Assert.That(Utils.MyUrlDeCode("%D5%C5", Encoding.GetEncoding("gb2312")), Is.EqualTo("张"));
            Assert.That(Utils.MyUrlDeCode(null, null), Is.Null);
        }

        [Test]
        public void L5_BigNumToSmallTurnsFullWidthDigitsAndSigns()
        {
            Assert.That(Utils.BigNumToSmall("０１２３４５６７８９＋－＊／．。（）"), Is.EqualTo("0123456789+-*/..()"));
            Assert.That(Utils.BigNumToSmall("电话 010-8888"), Is.EqualTo("电话 010-8888"));
        }

        [Test]
        public void L5_StrToIntAndStrToBoolAtTheirBounds()
        {
            Assert.That(Utils.StrToInt("123456789", 0), Is.EqualTo(123456789));
            Assert.That(Utils.StrToInt("1999999999", 0), Is.EqualTo(1999999999));
            Assert.That(Utils.StrToInt("-1999999999", 0), Is.EqualTo(-1999999999));
            Assert.That(Utils.StrToInt("2147483647", 7), Is.EqualTo(7));
            Assert.That(Utils.StrToInt("12345678901", 7), Is.EqualTo(7));
            Assert.That(Utils.StrToInt("1.5", 7), Is.EqualTo(7));
            Assert.That(Utils.StrToInt("", 7), Is.EqualTo(7));
            Assert.That(Utils.StrToInt(null, 7), Is.EqualTo(7));
            Assert.That(Utils.StrToBool("True", false), Is.True);
            Assert.That(Utils.StrToBool("1", false), Is.True);
            Assert.That(Utils.StrToBool("no", true), Is.False);
            Assert.That(Utils.StrToBool(null, true), Is.True);
        }

        [Test]
        public void L5_RowGettersFallBackToDefaults()
        {
            var table = new DataTable();
            table.Columns.Add("n");
            table.Columns.Add("b");
            table.Columns.Add("s");
            DataRow row = table.Rows.Add("42", "true", DBNull.Value);
            Assert.That(Utils.GetIntFromRow(row, "n", 0), Is.EqualTo(42));
            Assert.That(Utils.GetIntFromRow(table.DefaultView[0], "missing", 5), Is.EqualTo(5));
            Assert.That(Utils.GetBoolFromRow(row, "b", false), Is.True);
            Assert.That(Utils.GetBoolFromRow(row, "n", true), Is.True);
            Assert.That(Utils.GetStringFromRow(row, "s", "def"), Is.EqualTo("def"));
            Assert.That(Utils.GetStringFromRow(table.DefaultView[0], "n", ""), Is.EqualTo("42"));
        }

        [Test]
        public void L6_HashesAndCiphers()
        {
            Assert.That(Utils.MD5("abc"), Is.EqualTo("900150983CD24FB0D6963F7D28E17F72"));
            Assert.That(Utils.USER_MD5("abc"), Is.EqualTo("90a150983cd24fb0d6963f7d28e17f72"));

            Assert.That(Utils.DESEncrypt_SyncClient("hello 客服"), Is.EqualTo("92jpSJFi2YtHMyw9cPDvCA=="));
            Assert.That(Utils.DESDecrypt_SyncClient("92jpSJFi2YtHMyw9cPDvCA=="), Is.EqualTo("hello 客服"));
            Assert.That(Utils.DESDecrypt_SyncClient(Utils.DESEncrypt_SyncClient("http://10.0.0.5:82")), Is.EqualTo("http://10.0.0.5:82"));
            Assert.That(Utils.DESEncrypt_SyncClient(""), Is.EqualTo(""));
            Assert.That(Utils.DESDecrypt_SyncClient("not base64"), Is.EqualTo(""));

            byte[] aes = Utils.AESEncrypt(Encoding.UTF8.GetBytes("abc"), "key", "iv");
            Assert.That(Convert.ToBase64String(aes), Is.EqualTo("w6R0aBaikUoLESwdGlfRMA=="));
            Assert.That(Encoding.UTF8.GetString(Utils.AESDecrypt(aes, "key", "iv")), Is.EqualTo("abc"));
            Assert.That(Utils.AESDecrypt(aes, "other", "iv"), Is.Null);
        }

        [Test]
        public void L7_FilesAndLog()
        {
            if (Outside()) return;
            Assert.That(Utils.GetCurrentDirectory(), Is.EqualTo(dir));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "new");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "old");
            Assert.That(Utils.MoveFile(Path.Combine(dir, "a.txt"), Path.Combine(dir, "b.txt")), Is.True);
            Assert.That(File.ReadAllText(Path.Combine(dir, "b.txt")), Is.EqualTo("new"));
            Assert.That(Utils.MoveFile(Path.Combine(dir, "a.txt"), Path.Combine(dir, "c.txt")), Is.False);
            Assert.That(Utils.DeleteFile(Path.Combine(dir, "b.txt")), Is.True);
            Assert.That(Utils.DeleteFile(Path.Combine(dir, "b.txt")), Is.False);

            Utils.LogException(new InvalidOperationException("坏了"), "测试");
            string log = File.ReadAllText(Path.Combine(dir, "客服通_log.txt"));
            Assert.That(log, Does.Contain("来自“测试”的异常。坏了"));
        }

        [Test]
        public void L7_CheckAndReplaceTmpFileTakesOnlyTheListedSize()
        {
            if (Outside()) return;
            File.WriteAllText(Path.Combine(dir, "update.config"),
                "<Config><UpdateFileList>" +
                "<LocalFile><Path>a.dll</Path><Size>3</Size></LocalFile>" +
                "<LocalFile><Path>b.dll</Path><Size>9</Size></LocalFile>" +
                "</UpdateFileList></Config>");
            File.WriteAllText(Path.Combine(dir, "a.dll"), "old");
            File.WriteAllText(Path.Combine(dir, "a.dll.tmp"), "new");
            File.WriteAllText(Path.Combine(dir, "b.dll.tmp"), "short");

            Assert.That(Utils.CheckAndReplaceTmpFile("a.dll"), Is.True);
            Assert.That(File.ReadAllText(Path.Combine(dir, "a.dll")), Is.EqualTo("new"));
            Assert.That(File.Exists(Path.Combine(dir, "a.dll.tmp")), Is.False);
            Assert.That(Utils.CheckAndReplaceTmpFile("b.dll"), Is.False);
            Assert.That(File.Exists(Path.Combine(dir, "b.dll.tmp")), Is.True);
        }

        [Test]
        public void L7_FindAndKillProcessByName()
        {
            Assert.That(Utils.FindAndKillProcessByName(""), Is.False);
            // sleep 的副本，名字只属于这个测试（进程名最多 15 个字符）
            string name = "kft" + Guid.NewGuid().ToString("N").Substring(0, 10);
            File.Copy("/bin/sleep", Path.Combine(dir, name));
            Process sleeper = Process.Start(Path.Combine(dir, name), "60");
            Assert.That(Utils.FindAndKillProcessByName(name), Is.True);
            Assert.That(sleeper.WaitForExit(5000), Is.True);
        }

        [Test]
        public void L9_SettingsWrittenAndReadFromClientConfig()
        {
            if (Outside(r => File.Delete(Path.Combine(r.App, "client.config")))) return;
            Assert.That(ClientConfig.GetConfig(), Is.Null);
            ClientConfig.SetAppSettingsValue("HttpServer", "http://127.0.0.1:8080");
            ClientConfig.SetAppSettingsValue("IsDebug", "true");
            ClientConfig.SetAppSettingsValue("RecordingSaveDays", "15");
            ClientConfig.SetAppSettingsValue("HttpServer", "http://127.0.0.1:82");

            ClientConfig config = ClientConfig.GetConfig();
            Assert.That(config.HttpServer, Is.EqualTo("http://127.0.0.1:82"));
            Assert.That(config.IsDebug, Is.True);
            Assert.That(config.RecordingSaveDays, Is.EqualTo(15));
            Assert.That(config.DiallingCode, Is.EqualTo(""));
            ClientConfig.SetAppSettingsValue("DiallingCode", "0755");
            Assert.That(ClientConfig.GetConfig(), Is.SameAs(config));
            Assert.That(File.ReadAllText(Path.Combine(dir, "client.config")), Does.Contain("key=\"DiallingCode\" value=\"0755\""));
        }
    }
}
