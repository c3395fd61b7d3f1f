/*
 * Tests P1 to P17 each begin with Outside, which may take a prepare action that edits
 * client.config, adds server.txt, changes site.txt in the KftServer data, or lays out recordings.
 * In the NUnit process Outside runs the same method in a host process; some tests then check the
 * KftServer log. In the host, the body works on the live MainForm through the Host helpers: it
 * waits on conditions checked on the UI thread, answers dialogs, and drives the phone box by
 * appending lines to qnvline.txt. Relative paths point into the copied program folder, which is
 * the working directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;
using ClientSoft.dormeren.lanremex.com;
using csExWB;
using NUnit.Framework;
using static ClientSoft.Tests.Host;

namespace ClientSoft.Tests
{
    // 程序的作业 P1 到 P17：客服通经 Program.Main 在宿主进程里启动（见 Host），设置在它文件夹的 client.config，
    // KftServer 由测试启动，电话盒由 qnvline.txt 驱动
    [TestFixture]
    public class ProgramTests
    {
        /// <summary>
        /// Replaces whatever value the key has, empty included; when the key is missing the file
        /// stays as it was.
        /// </summary>
        static void SetConfig(Run run, string key, string value)
        {
            string file = Path.Combine(run.App, "client.config");
            File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "key=\"" + key + "\" value=\"[^\"]*\"", "key=\"" + key + "\" value=\"" + value + "\""));
        }

        static void LoginPage()
        {
            // The login page counts as shown once MainForm's HttpServerFound field is true and the
            // window is visible.
            WaitFor(() => (bool)Get("HttpServerFound") && Window.Visible, "the login page");
        }

        static cEXWB Browser
        {
            get { return (cEXWB)Get("webBrowser"); }
        }

        [Test]
        public void P1_StartWithArguments()
        {
            // The leading space separates the arguments from the target on the command line.
            if (Outside(out Run run, r => r.Args = " 参数1 参数2")) return;
            LoginPage();
            Assert.That(UI(() => Window.Text), Is.EqualTo("[示例公司]客服通"));
            Assert.That(File.ReadAllText("客服通_log.txt"), Does.Contain("开始自动注册 csExWBDLMan.dll"));
        }

        [Test]
        public void P3_LoginPageWithTheClientIdentity()
        {
            // Runs in the NUnit process after the child passed: the server must have received the
            // client identity headers, with values computed here on the same machine.
            if (Outside(out Run run))
            {
                string log = run.Kft.Output.ToString();
                Assert.That(log, Does.Contain("KFT-Client-Code: " + HardCodeHelper.HardCode));
                Assert.That(log, Does.Contain("KFT-Client-PCName: " + Environment.MachineName));
                Assert.That(log, Does.Contain("KFT-Client-GatewayIP: " + Utils.GetLanDefaultIPGateway()));
                Assert.That(log, Does.Contain("KFT-Client-GatewayHardcode: " + Utils.GetLanIPGatewayMac()));
                return;
            }
            LoginPage();
            Assert.That(UI(() => Browser.DocumentTitle), Is.EqualTo("医院用户登录"));
            Assert.That(UI(() => Page.Text), Does.Contain("示例口腔医院"));
            // SendHost happens some time after the page loads, so the test polls for the hosts
            // list.
            WaitFor(() => Utils.GetHosts() != null, "SendHost");
            Assert.That(ClientConfig.GetConfig().KehuName, Is.EqualTo("示例客户"));
        }

        [Test]
        public void P5_MenuPages()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            // Each entry is a menu prefix and a page; a page with a dot is used as written, so
            // "sms.aspx?a=send" stays, while "kehu" becomes Url + "/kehu.aspx".
            string[] pages = { "注销用户 logout", "客户管理 kehu", "客户跟进 kehugenjin", "消费记录管理 xiaofei", "客户照片管理 kehuzhaopian",
                "客户分组管理 kehugroup", "短信管理 sms", "发送新短信 sms.aspx?a=send", "系统设置 setting", "项目管理 xiangmu",
                "系统用户管理 useradmin", "用户角色管理 roleadmin", "科室管理 keshi", "医生管理 yisheng" };
            foreach (string[] page in pages.Select(p => p.Split(' ')))
            {
                string url = Url + "/" + (page[1].Contains(".") ? page[1] : page[1] + ".aspx");
                Click(page[0] + "ToolStripMenuItem");
                // Both the URL and READYSTATE_COMPLETE must hold before the next menu item is
                // clicked.
                WaitFor(() => Browser.LocationUrl == url && Browser.ReadyState == IfacesEnumsStructsClasses.tagREADYSTATE.READYSTATE_COMPLETE, url);
            }
        }

        [Test]
        public void P2_ServerTxtTakesOverHttpServerCompletedWithHttp()
        {
            if (Outside(out Run run, r =>
            {
                SetConfig(r, "HttpServer", "http://127.0.0.1:1");
                File.WriteAllText(Path.Combine(r.App, "server.txt"), r.Url.Replace("http://", ""));
            })) return;
            LoginPage();
            Assert.That(File.Exists("server.txt"), Is.False);
            Assert.That(File.ReadAllText("client.config"), Does.Contain("key=\"HttpServer\" value=\"" + Url + "\""));
        }

        [Test]
        public void P2_HttpServerOfTheExeConfigMovesIntoClientConfig()
        {
            if (Outside(out Run run, r =>
            {
                SetConfig(r, "HttpServer", "");
                string exeConfig = Path.Combine(r.App, "ClientSoft.Tests.exe.config");
                // Adds a lower-case httpserver key to the exe's own config while client.config's
                // value is empty; the program must move it into client.config and rename the exe
                // config to .old.
                File.WriteAllText(exeConfig, File.ReadAllText(exeConfig).Replace("</configuration>", "<appSettings><add key=\"httpserver\" value=\"" + r.Url + "\" /></appSettings></configuration>"));
            })) return;
            LoginPage();
            Assert.That(File.ReadAllText("client.config"), Does.Contain("key=\"HttpServer\" value=\"" + Url + "\""));
            Assert.That(File.Exists("ClientSoft.Tests.exe.config"), Is.False);
            Assert.That(File.ReadAllText("ClientSoft.Tests.exe.config.old"), Does.Contain("httpserver"));
        }

        [Test]
        public void P4_ErrorPanelWhenNothingAnswers()
        {
            if (Outside(out Run run, r => SetConfig(r, "HttpServer", "http://127.0.0.1:1"))) return;
            // Declining the automatic search leads to the error panel.
            Assert.That(Message(DialogResult.No), Is.EqualTo("是否自动查找服务器？"));
            WaitFor(() => ((Panel)Get("panelInError")).Visible, "the error panel");
            Assert.That(UI(() => ((TextBox)Get("txtErrorMsg")).Text), Does.Contain("URL : http://127.0.0.1:1/login.aspx"));
            // A connection failure marks lblErr1 in red and leaves lblErr3 unmarked; the
            // server-fault test expects the reverse.
            Assert.That(UI(() => ((Label)Get("lblErr1")).ForeColor), Is.EqualTo(Color.Red));
            Assert.That(UI(() => ((Label)Get("lblErr3")).ForeColor), Is.Not.EqualTo(Color.Red));
        }

        [Test]
        public void P4_ServerFaultMarksTheServerHintAndRetries()
        {
            // site.txt without a hospital line; the test expects the login page to fail with a
            // server error, and the outer check counts two requests: the first load and one retry
            // after button1.
            if (Outside(out Run run, r => File.WriteAllText(Path.Combine(r.Data, "site.txt"), "kehu=示例客户\ndevices=51880001\n")))
            {
                Assert.That(Regex.Matches(run.Kft.Output.ToString(), "GET /login.aspx").Count, Is.EqualTo(2));
                return;
            }
            Assert.That(Message(DialogResult.No), Is.EqualTo("是否自动查找服务器？"));
            WaitFor(() => ((Panel)Get("panelInError")).Visible, "the error panel");
            Assert.That(UI(() => ((TextBox)Get("txtErrorMsg")).Text), Does.Contain("HTTP_STATUS_SERVER_ERROR"));
            Assert.That(UI(() => ((Label)Get("lblErr3")).ForeColor), Is.EqualTo(Color.Red));
            Assert.That(UI(() => ((Label)Get("lblErr1")).ForeColor), Is.Not.EqualTo(Color.Red));
            Post(() => ((Button)Get("button1")).PerformClick());
            // Gives the retry request time to reach the server before the host process ends.
            Thread.Sleep(2000);
        }

        [Test]
        public void P6_FindServerFromTheRegistry()
        {
            if (Outside(out Run run, r =>
            {
                SetConfig(r, "HttpServer", "");
                // With no HttpServer but a KehuName, the program asks whether to search for a
                // server.
                SetConfig(r, "KehuName", "示例客户");
            })) return;
            // 像登录后的程序一样登记服务器：127.0.0.1 登记为本机的局域网地址
            Utils.SendHost(Url);
            Assert.That(Message(DialogResult.Yes), Is.EqualTo("是否自动查找服务器？"));
            // FindServer 找到登记的服务器，写 server.txt，再启动的客服通把它写进 client.config
            string found = "key=\"HttpServer\" value=\"http://" + Utils.GetLanIPAddress() + ":" + new Uri(Url).Port + "\"";
            // Polls up to 30 s, since a restarted program writes the value.
            for (int i = 0; i < 300 && !File.ReadAllText("client.config").Contains(found); i++)
                Thread.Sleep(100);
            Assert.That(File.ReadAllText("client.config"), Does.Contain(found));
        }

        [Test]
        public void P7_MachineCodes()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            // Each triple is the menu prefix, the dialog's expected title and the code it must
            // show.
            foreach (string[] code in new[] { new[] { "查看本机机器码", "本机机器码", HardCodeHelper.HardCode }, new[] { "查看路由器硬件码", "路由器硬件码", HardCodeHelper.GatewayHardcode } })
            {
                Click(code[0] + "ToolStripMenuItem");
                Form shown = Dialog(f => f is frmShowCode);
                Assert.That(UI(() => shown.Text), Is.EqualTo(code[1]));
                Assert.That(UI(() => ((TextBox)Get("txtCode", shown)).Text), Is.EqualTo(code[2]));
                // Closing the dialog keeps Dialog from matching it again in the next pass.
                UI(shown.Close);
            }
        }

        [Test]
        public void P8_PhoneBoxOpenedClosedAndDetected()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            Label status = (Label)Get("lblKehubaoMsg");
            WaitFor(() => status.Visible && status.Text == "客户宝状态：已开启", "已开启");
            Click("关闭客户宝ToolStripMenuItem");
            WaitFor(() => status.Text == "客户宝状态：已停止", "已停止");
            Click("开启客户宝ToolStripMenuItem");
            WaitFor(() => status.Text == "客户宝状态：已开启", "已开启 again");
            // Without qnvline.txt, the menu's re-detection must find no box and hide the status.
            File.Delete("qnvline.txt");
            Click("打开客户宝管理ToolStripMenuItem");
            WaitFor(() => !status.Visible, "the status hidden once the box is gone");
        }

        [Test]
        public void P8_PhoneLineRulesAndThePulledOutBox()
        {
            if (Outside(out Run run, r => SetConfig(r, "IsDebug", "true"))) return;
            LoginPage();
            WaitFor(() => ((Label)Get("lblKehubaoMsg")).Text == "客户宝状态：已开启", "已开启");
            Func<int> removed = () => Regex.Matches(File.ReadAllText("客服通_log.txt"), "通道0：设备可能被移除").Count;
            // 设备只有通道 0；ET_HARDERROR 的数据是它的 lResult
            Line("1 ET_RING");
            // Channel 1 does not exist, so its ring must leave no trace in the log, while the
            // fault on channel 0 is logged once.
            Line("0 ET_HARDERROR 3");
            WaitFor(() => removed() == 1, "ET_HARDERROR 3");
            Assert.That(File.ReadAllText("客服通_log.txt"), Does.Not.Contain("通道1"));
            // 变短了的文件从头再读
            File.WriteAllText("qnvline.txt", "0 ET_CALLERID 13800138000\n");
            // The shorter file is read from its first line, so this caller ID must open a call
            // window.
            Dialog(f => f is TelViewForm);
            // 删除 qnvline.txt 就是拔出设备，程序照常运行
            File.Delete("qnvline.txt");
            WaitFor(() => removed() == 2, "the box pulled out");
            // 再插上并重新检测，来电照常
            File.WriteAllText("qnvline.txt", "");
            Click("打开客户宝管理ToolStripMenuItem");
            // The click was only posted; an empty Invoke returns once the UI thread has handled
            // it, so re-detection is done before the next line.
            UI(() => { });
            Line("0 ET_CALLERID 13700000000");
            // Matching on 137 tells the new call window apart from the first one.
            Dialog(f => f is TelViewForm && f.Text.Contains("137"));
        }

        [Test]
        public void P8_NoBoxHidesTheStatusAndRefusesTheRecordings()
        {
            // No qnvline.txt from the start means no phone box.
            if (Outside(out Run run, r => File.Delete(Path.Combine(r.App, "qnvline.txt")))) return;
            LoginPage();
            Assert.That(UI(() => ((Label)Get("lblKehubaoMsg")).Visible), Is.False);
            Click("录音管理ToolStripMenuItem");
            Assert.That(Message(), Is.EqualTo("未检测到客户宝"));
        }

        [Test]
        public void P9_PhoneSettingsAskedWithoutAreaCodeAndSaved()
        {
            // An empty DiallingCode makes the settings dialog appear, so the test does not wait
            // for the login page.
            if (Outside(out Run run, r => SetConfig(r, "DiallingCode", ""))) return;
            Form setting = Dialog(f => f is frmTelSetting);
            // The fields are filled and Save clicked in one call on the UI thread.
            UI(() =>
            {
                ((TextBox)Get("txtDiallingCode", setting)).Text = "0755";
                ((TextBox)Get("txtDiallingIP", setting)).Text = "17951";
                ((TextBox)Get("txtDiallingPrefix", setting)).Text = "9";
                ((NumericUpDown)Get("numRecordingSaveDays", setting)).Value = 15;
                ((Button)Get("btnSave", setting)).PerformClick();
            });
            WaitFor(() => !setting.Visible, "the settings saved");
            ClientConfig config = ClientConfig.GetConfig();
            // RecordingSaveDays is compared as the int 15 and the other values as strings.
            Assert.That(new object[] { config.DiallingCode, config.DiallingIP, config.DiallingPrefix, config.RecordingSaveDays }, Is.EqualTo(new object[] { "0755", "17951", "9", 15 }));
            string file = File.ReadAllText("client.config");
            Assert.That(file, Does.Contain("key=\"DiallingCode\" value=\"0755\"").And.Contain("key=\"DiallingIP\" value=\"17951\"")
                .And.Contain("key=\"DiallingPrefix\" value=\"9\"").And.Contain("key=\"RecordingSaveDays\" value=\"15\""));
        }

        [Test]
        public void P10_IncomingCallOpensTheCustomer()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            Line("0 ET_CALLERID 13800138000");
            Form tel = Dialog(f => f is TelViewForm);
            WaitFor(() => tel.Text == "来电：13800138000" && PageOf(tel).Text.Contains("客户：张三"), "张三's page");
            // 本地号码加上区号
            Line("0 ET_CALLERID 88886666");
            // An eight-digit number gets the configured DiallingCode 0755 in front of it.
            Form local = Dialog(f => f is TelViewForm && f.Text.Contains("0755"));
            WaitFor(() => local.Text == "来电：0755-88886666" && PageOf(local).Text.Contains("客户：李四"), "李四's page");
            Line("0 ET_CALLERID 13700000000");
            Form unknown = Dialog(f => f is TelViewForm && f.Text.Contains("137"));
            WaitFor(() => PageOf(unknown).Text.Contains("新客户"), "a new customer's page");
            // 带区号的号码在区号之后分开：tqcodes 里的区号（如 010）三位，其他的四位
            Line("0 ET_CALLERID 01012345678");
            Dialog(f => f is TelViewForm && f.Text == "来电：010-12345678");
            // The same number with its area code must open the same customer, so two such windows
            // then exist.
            Line("0 ET_CALLERID 075588886666");
            WaitFor(() => Application.OpenForms.OfType<TelViewForm>().Count(f => f.Text == "来电：0755-88886666" && PageOf(f).Text.Contains("客户：李四")) == 2, "李四's page again");
        }

        [Test]
        public void P10_UnregisteredBoxIsRefused()
        {
            // site.txt lists devices=1, and the test expects the box in use not to match it.
            if (Outside(out Run run, r => File.WriteAllText(Path.Combine(r.Data, "site.txt"), "hospital=示例口腔医院\nkehu=示例客户\ndevices=1\n"))) return;
            LoginPage();
            Line("0 ET_CALLERID 13800138000");
            Assert.That(Message(), Is.EqualTo("客户宝不匹配"));
        }

        [Test]
        public void P11_CallRecordedReportedAndUploaded()
        {
            // The FTP server's root is the app's ftp folder; storing it in r.Ftp lets Outside
            // dispose it after the child ends.
            if (Outside(out Run run, r => r.Ftp = Server.Ftp(Directory.CreateDirectory(Path.Combine(r.App, "ftp")).FullName))) return;
            LoginPage();
            string day = DateTime.Today.ToString("yyyyMMdd");
            // 旧的录音文件夹（Mono 在 Linux 上以修改时间作为创建时间）
            Directory.CreateDirectory(Path.Combine("录音", "20000101"));
            // The date sets the folder's age, so it falls outside the 30-day limit.
            Directory.SetLastWriteTime(Path.Combine("录音", "20000101"), new DateTime(2000, 1, 1));
            Line("0 ET_CALLERID 13800138000");
            Dialog(f => f is TelViewForm);
            Line("0 ET_OFFHOOK");
            // Going off-hook must start exactly one wav file in today's folder.
            WaitFor(() => Directory.Exists(Path.Combine("录音", day)) && Directory.GetFiles(Path.Combine("录音", day), "*.wav").Length == 1, "the recording started");
            // Lets the recording run long enough to hold at least 16000 data bytes.
            Thread.Sleep(1500);
            Line("0 ET_ONHOOK");
            // On hang-up the file is renamed to include the channel, the direction and the
            // caller's number.
            WaitFor(() => Directory.GetFiles(Path.Combine("录音", day), "*'0_in_13800138000.wav").Length == 1, "the recording renamed with the number");
            string wav = Directory.GetFiles(Path.Combine("录音", day), "*.wav").Single();
            string name = Path.GetFileName(wav);
            Assert.That(name, Does.Match(@"^\d\d'\d\d'\d\d'0_in_13800138000\.wav$"));
            // 44 bytes is the size of a standard WAV header; the rest must be at least 16000 bytes
            // of audio.
            Assert.That(new FileInfo(wav).Length, Is.GreaterThanOrEqualTo(44 + 16000));
            // The call record line is the file name, the duration and the direction, separated by
            // " \t " and ending in CRLF.
            Assert.That(File.ReadAllText(Path.Combine("录音", day, "_通话记录.txt")), Does.Match(Regex.Escape(name) + @" \t 00分0\d秒 \t in\r\n"));
            WaitFor(() => File.Exists(Path.Combine("ftp", day, name)), "the upload");
            // The upload is complete only when the remote size equals the local size.
            WaitFor(() => new FileInfo(Path.Combine("ftp", day, name)).Length == new FileInfo(wav).Length, "the whole upload");
            // The server log must hold the duration, the direction, the number and the day/name
            // path as tab-separated fields.
            Assert.That(Utils.GetLogContent(Url), Does.Match(@"\t\d+(\.\d+)?\tin\t13800138000\t" + day + "/" + Regex.Escape(name)));
            // 录音保存天数（30）之前的文件夹被删除
            Assert.That(Directory.Exists(Path.Combine("录音", "20000101")), Is.False);
        }

        [Test]
        public void P12_RecordingManagerListsTheRecordings()
        {
            if (Outside(out Run run, r =>
            {
                // Both days get the same inbound recording; only 20261202 also gets an outbound
                // one and a call record for the inbound file.
                foreach (string day in new[] { "20261201", "20261202" })
                {
                    Directory.CreateDirectory(Path.Combine(r.App, "录音", day));
                    File.WriteAllBytes(Path.Combine(r.App, "录音", day, "10'20'30'0_in_13800138000.wav"), new byte[44]);
                }
                File.WriteAllBytes(Path.Combine(r.App, "录音", "20261202", "11'00'00'0_out.wav"), new byte[44]);
                File.WriteAllText(Path.Combine(r.App, "录音", "20261202", "_通话记录.txt"), "10'20'30'0_in_13800138000.wav \t 01分05秒 \t in\r\n");
            })) return;
            LoginPage();
            Click("录音管理ToolStripMenuItem");
            Form manager = Dialog(f => f is frmKehubao);
            ListView list = (ListView)Get("listRecordings", manager);
            string[] rows = UI(() => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray());
            // Expected order is newest day first, later time first within a day; a missing record
            // leaves the duration empty, and an outbound name has no number.
            Assert.That(rows, Is.EqualTo(new[] {
                "20261202|11:00:00|0|呼出||",
                "20261202|10:20:30|0|呼入|13800138000|01分05秒",
                "20261201|10:20:30|0|呼入|13800138000|" }));
        }

        // 在网页里选中文字（Page 是浏览器替代品显示网页文字的文本框）
        static void Select(string text, string selected)
        {
            UI(() =>
            {
                // Text and selection are set in one UI call so the menu actions that follow see
                // both.
                Page.Text = text;
                Page.Select(text.IndexOf(selected), selected.Length);
            });
        }

        [Test]
        public void P13_DialTheSelectedNumber()
        {
            if (Outside(out Run run, r =>
            {
                SetConfig(r, "DiallingIP", "17951");
                SetConfig(r, "DiallingPrefix", "9");
            })) return;
            LoginPage();
            // Each row is menu, page text, selection and dial string: the full-width local number
            // drops the matching area code; 010 gets DiallingIP 17951; the second menu adds 0
            // before the number; a mobile gets no IP prefix; every string starts with prefix 9 and
            // two commas.
            string[][] dials = {
                new[] { "电话拨号", "电话：０７５５－８８８８ ６６６６。", "０７５５－８８８８ ６６６６", "9,,88886666" },
                new[] { "电话拨号", "电话 010-12345678", "010-12345678", "9,,1795101012345678" },
                new[] { "加0拨号", "电话 2012345678", "2012345678", "9,,179510201234567" + "8" },
                new[] { "电话拨号", "手机 13912345678", "13912345678", "9,,13912345678" } };
            foreach (string[] dial in dials)
            {
                Select(dial[1], dial[2]);
                Click(dial[0] + "ToolStripMenuItem");
                Assert.That(Message(), Is.EqualTo("正在拨号:" + dial[3] + "，请拿起电话话筒"));
                // Each accepted dial adds one line to qnvdial.txt, with a comma in front.
                Assert.That(File.ReadAllLines("qnvdial.txt").Last(), Is.EqualTo("," + dial[3]));
            }
            Select("张三", "张三");
            Click("电话拨号ToolStripMenuItem");
            Assert.That(Message(), Is.EqualTo("请选择正确的电话号码"));
            // With the line off-hook, the next dial is refused as busy.
            Line("0 ET_OFFHOOK");
            Thread.Sleep(1000);
            Select("88886666", "88886666");
            Click("电话拨号ToolStripMenuItem");
            Assert.That(Message(), Is.EqualTo("占线中，请稍候再拨"));
            // Refused attempts add no lines, so only the four accepted dials are in the file.
            Assert.That(File.ReadAllLines("qnvdial.txt").Length, Is.EqualTo(dials.Length));
        }

        // 在网页上点右键（按下、松开右键的窗口消息），点它打开的菜单里的一项
        static void PageMenu(string item)
        {
            ToolStripItem menuItem = (ToolStripItem)Get(item);
            Post(() =>
            {
                // 0x0204 and 0x0205 are right button down and up; wParam 2 marks the right button,
                // and 20 << 16 | 20 packs the point (20, 20).
                foreach (int button in new[] { 0x0204, 0x0205 })
                    Send(Page, button, 2, 20 << 16 | 20);
            });
            // The item's Owner is the context menu, visible once the right click has opened it.
            WaitFor(() => menuItem.Owner.Visible, "the page's menu");
            Post(menuItem.PerformClick);
        }

        [Test]
        public void P14_EditInThePage()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            Select("hello world", "hello");
            PageMenu("copy");
            WaitFor(() => Clipboard.GetText() == "hello", "the copy");
            Select("hello world", "world");
            PageMenu("cut");
            WaitFor(() => Page.Text == "hello " && Clipboard.GetText() == "world", "the cut");
            UI(() => Page.Select(0, 0));
            PageMenu("paste");
            // Pasting at the start puts "world" before "hello ", and the delete below then removes
            // those five characters.
            WaitFor(() => Page.Text == "worldhello ", "the paste");
            UI(() => Page.Select(0, 5));
            PageMenu("delete");
            WaitFor(() => Page.Text == "hello ", "the delete");
        }

        // 浏览器打开下载地址，回答保存对话框
        static void Download(string file, string saveAs)
        {
            // The file name and display name are URL-encoded.
            UI(() => Browser.Navigate(Url + "/do.ashx?action=download&filename=" + Utils.UrlEncode(file) + "&displayName=" + Utils.UrlEncode(file)));
            if (saveAs == null)
                return;
            // The save dialog is found by its type name; its owner field holds the object with the
            // file name box and the save button.
            Form save = Dialog(f => f.GetType().Name == "DialogForm");
            object dialog = Get("owner", save);
            UI(() =>
            {
                ((ComboBox)Get("fileNameComboBox", dialog)).Text = saveAs;
                ((Button)Get("openSaveButton", dialog)).PerformClick();
            });
        }

        [Test]
        public void P15_FileDownloadSavedWhereTheUserSays()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            string saved = Path.GetFullPath("保存的名单.csv");
            // The server file sits in a subfolder; the save must go to the path given, and nothing
            // is saved under the server's name in the program folder.
            Download(@"名单\客户名单.csv", saved);
            Form prompt = Dialog(f => f is frmPrompt);
            Assert.That(UI(() => ((TextBox)Get("txtFile", prompt)).Text), Is.EqualTo(saved));
            Assert.That(File.ReadAllText(saved), Does.StartWith("姓名,电话"));
            Assert.That(File.Exists("客户名单.csv"), Is.False);
        }

        [Test]
        public void P15_EmptyDownloadIsRefused()
        {
            // An empty file in the server's downloads folder.
            if (Outside(out Run run, r => File.WriteAllText(Path.Combine(r.Data, "downloads", "空.csv"), ""))) return;
            LoginPage();
            Download("空.csv", null);
            Assert.That(Message(), Is.EqualTo("文件为0字节，未下载任何数据"));
        }

        [Test]
        public void P16_ExitLogsOut()
        {
            if (Outside(out Run run))
            {
                // In the NUnit process: leaving the program must have requested the logout page.
                Assert.That(run.Kft.Output.ToString(), Does.Contain("GET /logout.aspx"));
                return;
            }
            LoginPage();
            Click("退出软件ToolStripMenuItem");
            WaitForExit();
            Assert.That(Browser.LocationUrl, Is.EqualTo(Url + "/logout.aspx"));
            // After the exit, the form and the browser must both be disposed.
            Assert.That(Window.IsDisposed && Browser.IsDisposed, Is.True);
        }

        [Test]
        public void P16_EndOfSessionExits()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            // Message 17 is WM_QUERYENDSESSION; it reaches the form's WndProc on the UI thread,
            // and the program must then end.
            Post(() => Send(Window, 17));
            WaitForExit();
        }

        [Test]
        public void P17_LoadingPanel()
        {
            if (Outside(out Run run)) return;
            LoginPage();
            Panel loading = (Panel)Get("panelLoading");
            ProgressBar progress = (ProgressBar)Get("progressBarLoading");
            Assert.That(UI(() => loading.Visible || progress.Visible), Is.False);
            UI(() => Call("LoadingShow"));
            // Centred means half the difference in size; for a 700 × 500 window and a 200 × 100
            // panel that is (250, 200).
            Func<bool> centred = () => loading.Location == new Point(Window.Width / 2 - loading.Width / 2, Window.Height / 2 - loading.Height / 2);
            Assert.That(UI(() => loading.Visible && centred()), Is.True);
            UI(() =>
            {
                // The window leaves the maximized state first, so the new size applies.
                Window.WindowState = FormWindowState.Normal;
                Window.Size = new Size(700, 500);
            });
            WaitFor(() => Window.Width == 700 && centred(), "the panel centred again");
            // The progress handler is called directly with 30 of 100; the bar must show those
            // values.
            UI(() => Call("webBrowser_ProgressChange", Browser, new ProgressChangeEventArgs { progress = 30, progressmax = 100 }));
            Assert.That(UI(() => progress.Visible && progress.Maximum == 100 && progress.Value == 30), Is.True);
            // OnDoubleClick is protected, so reflection raises the double click that must hide the
            // panel.
            UI(() => typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(loading, new object[] { EventArgs.Empty }));
            Assert.That(UI(() => loading.Visible), Is.False);
        }
    }
}
