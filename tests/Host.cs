/*
 * Runs each program test twice. In the NUnit process, Outside copies the built folder to a temp
 * folder, writes client.config and an empty qnvline.txt, starts a KftServer and launches mono on
 * the copied exe with "Class/Method". In that child, Main starts the program's entry point on the
 * main thread for ProgramTests and runs the test method on a background thread. There, Outside
 * returns false and the test goes on through helpers that find MainForm in Window and reach it by
 * reflection on its UI thread. The child's exit code, 0 only when the method returned normally,
 * decides the outer test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ClientSoft.dormeren.lanremex.com;
using NUnit.Framework;

namespace ClientSoft.Tests
{
    // 测试宿主：每个程序测试在程序文件夹的副本里、新进程 "mono ClientSoft.Tests.exe 类名/方法名 [Args]" 里再运行一次：
    // 那里像用户一样经 Program.Main 启动客服通，测试方法的其余部分在后台线程上操作 MainForm。
    // 库的测试需要程序文件夹（client.config、日志）时也在那里运行，不启动客服通。
    public class Run
    {
        /// <summary>
        /// App is the copied program folder and Data the KftServer data folder; Args is appended
        /// right after the target, so it must begin with a space.
        /// </summary>
        public string App, Data, Url, Args = "";
        /// <summary>
        /// Outside sets Kft; a prepare action may set Ftp, which Outside disposes once the child
        /// has ended.
        /// </summary>
        public Server Kft, Ftp;
    }

    public static class Host
    {
        /// <summary>
        /// Set only at the start of the child's Main; it makes Outside return false so the test
        /// body runs in the child.
        /// </summary>
        static bool inHost;
        /// <summary>
        /// Set on the main thread once the program's entry point returns and read on the scenario
        /// thread, hence volatile.
        /// </summary>
        static volatile bool ended;
        public static Form Window;
        /// <summary>
        /// Outside passes its run.Url to the child through KFT_URL, so this is filled only in the
        /// child.
        /// </summary>
        public static string Url = Environment.GetEnvironmentVariable("KFT_URL");

        static int Main(string[] args)
        {
            inHost = true;
            // name[0] is the fixture's full type name and name[1] the method, as built by Outside
            // from the calling test.
            string[] name = args[0].Split('/');
            object fixture = Activator.CreateInstance(Type.GetType(name[0]));
            bool program = fixture is ProgramTests;
            int code = 1;
            Thread scenario = new Thread(delegate()
            {
                try
                {
                    // Polls for up to 300 × 100 ms, about 30 s, for MainForm to open; library
                    // tests skip the loop and leave Window null.
                    for (int i = 0; i < 300 && program && Window == null; i++, Thread.Sleep(100))
                        Window = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    // Runs the public parameterless test method; its own Outside call now returns
                    // false and the body drives the program.
                    fixture.GetType().GetMethod(name[1]).Invoke(fixture, null);
                    code = 0;
                }
                catch (Exception ex)
                {
                    // Reflection wraps the test's exception, so the inner one is printed; the
                    // outer process puts this output in its failure message.
                    Console.WriteLine(ex is TargetInvocationException ? ex.InnerException : ex);
                }
                Console.Out.Flush();
                // 程序已自行结束（Program.Main 返回）时，进程也须自己结束
                if (!ended)
                    Environment.Exit(code);
            });
            // A background thread does not keep the process alive once Main returns.
            scenario.IsBackground = true;
            scenario.Start();
            // The program runs its message loop on this thread and blocks here until it ends,
            // while the scenario thread drives it.
            if (program)
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            // After the program has ended, the scenario thread is awaited and its code returned
            // instead of calling Environment.Exit.
            ended = true;
            scenario.Join();
            return code;
        }

        // 在测试进程里：准备文件夹（程序的副本、client.config、qnvline.txt）和 KftServer，在宿主里运行测试，
        // 返回 true，run 供之后的检查；在宿主里返回 false，测试方法接着运行。
        public static bool Outside(out Run run, Action<Run> prepare = null, [CallerMemberName] string test = null)
        {
            // In the child, run stays null and the caller goes on to the test body.
            run = null;
            if (inHost)
                return false;
            // A fresh folder per test; it is deleted only after the assert below passes, so a
            // failing run leaves it on disk.
            string dir = Path.Combine(Path.GetTempPath(), "kft-" + Guid.NewGuid().ToString("N"));
            run = new Run { App = Path.Combine(dir, "app"), Data = Path.Combine(dir, "data") };
            Directory.CreateDirectory(run.App);
            // Only the top-level files of Server.Bin are copied.
            foreach (string file in Directory.GetFiles(Server.Bin))
                File.Copy(file, Path.Combine(run.App, Path.GetFileName(file)));
            Server.CopyKftData(run.Data);
            int port = Server.FreePort();
            run.Url = "http://127.0.0.1:" + port;
            File.WriteAllText(Path.Combine(run.App, "client.config"), File.ReadAllText(Path.Combine(Server.Bin, "client.config"))
                .Replace("\"HttpServer\" value=\"\"", "\"HttpServer\" value=\"" + run.Url + "\"")
                .Replace("\"DiallingCode\" value=\"\"", "\"DiallingCode\" value=\"0755\"")
                .Replace("http://127.0.0.1:82", run.Url));
            // An existing qnvline.txt is how the tests give the program a phone box; tests that
            // need none delete it in prepare.
            File.WriteAllText(Path.Combine(run.App, "qnvline.txt"), "");
            // prepare runs after the defaults, so it can overwrite config values or remove files
            // written above.
            if (prepare != null)
                prepare(run);
            // Frame 1 is the test method that called Outside, so its declaring type plus the
            // caller's member name form "Class/Method".
            StackFrame caller = new StackFrame(1);
            string target = caller.GetMethod().DeclaringType.FullName + "/" + test;
            using (run.Kft = Server.Kft(run.Data, port))
            {
                // The working directory is the copied folder, so relative paths in the child
                // (client.config, logs, qnvline.txt) resolve to the copy.
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(run.App, "ClientSoft.Tests.exe") + "\" " + target + run.Args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = run.App
                };
                start.EnvironmentVariables["KFT_URL"] = run.Url;
                Process host = Process.Start(start);
                System.Text.StringBuilder output = new System.Text.StringBuilder();
                // Output lines arrive on other threads, so the builder is locked while appending.
                host.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                host.BeginOutputReadLine();
                bool exited = host.WaitForExit(90000);
                // Kills every process whose command line contains the temp folder, including a
                // child that did not exit within 90 s.
                Process.Start("pkill", "-f " + dir).WaitForExit();
                Thread.Sleep(200);
                if (run.Ftp != null)
                    run.Ftp.Dispose();
                // Passes only when the child exited in time with code 0; the message carries the
                // child's output and the KftServer's log.
                Assert.That(exited && host.ExitCode == 0, Is.True, output.ToString() + "\nKftServer:\n" + run.Kft.Output);
            }
            Directory.Delete(dir, true);
            // true tells the test method to stop or to run its checks on run.Kft.
            return true;
        }

        public static void UI(Action action)
        {
            // Invoke runs the action synchronously on MainForm's UI thread and returns any
            // exception to the caller.
            Window.Invoke(action);
        }

        public static T UI<T>(Func<T> func)
        {
            return (T)Window.Invoke(func);
        }

        // 不等待：点击可能打开模态对话框
        public static void Post(Action action)
        {
            // Later steps see the outcome through WaitFor, Dialog or Message.
            Window.BeginInvoke(action);
        }

        public static object Get(string field, object of = null)
        {
            of = of ?? Window;
            FieldInfo found = null;
            // GetField does not return private fields declared in base classes, so the search
            // climbs the type hierarchy until one matches.
            for (Type type = of.GetType(); found == null; type = type.BaseType)
                found = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return found.GetValue(of);
        }

        public static object Call(string method, params object[] args)
        {
            // Finds only non-public instance methods declared on MainForm and runs them on Window;
            // callers wrap this in UI.
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, args);
        }

        // 把一个窗口消息交给控件的 WndProc（在界面线程上调用）
        public static void Send(Control control, int msg, int wParam = 0, int lParam = 0)
        {
            // Reading Handle must happen on the UI thread; WndProc is protected, so it is called
            // by reflection.
            object[] message = { System.Windows.Forms.Message.Create(control.Handle, msg, new IntPtr(wParam), new IntPtr(lParam)) };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, message);
        }

        public static void Click(string item)
        {
            // The menu item is read on this thread and only its click is posted, so a modal dialog
            // it opens does not block the test.
            ToolStripItem menu = (ToolStripItem)Get(item);
            Post(delegate { menu.PerformClick(); });
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            // Up to 200 × 100 ms, about 20 s; the condition is evaluated on the UI thread each
            // time.
            for (int i = 0; i < 200; i++, Thread.Sleep(100))
                if (UI(condition))
                    return;
            throw new TimeoutException("waited for " + what);
        }

        // 等一个打开的对话框（MainForm 以外），返回它
        public static Form Dialog(Func<Form, bool> match = null)
        {
            Form found = null;
            WaitFor(delegate
            {
                // The last matching visible form other than MainForm is taken, which is usually
                // the dialog opened most recently.
                found = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Window && f.Visible && (match == null || match(f)));
                return found != null;
            }, "a dialog");
            return found;
        }

        // 等一个消息框，返回它的文字并以 result 回答
        public static string Message(DialogResult result = DialogResult.OK)
        {
            // The message box is matched by its type name, and its text is read from a private
            // field.
            Form box = Dialog(f => f.GetType().Name == "MessageBoxForm");
            string text = (string)Get("msgbox_text", box);
            // Setting DialogResult closes the modal box and hands the result to the code that
            // showed it.
            UI(delegate { box.DialogResult = result; });
            return text;
        }

        // 等程序结束（Program.Main 返回）
        public static void WaitForExit()
        {
            // Waits about 20 s for Main to see the entry point return.
            for (int i = 0; i < 200 && !ended; i++)
                Thread.Sleep(100);
            if (!ended)
                throw new TimeoutException("the program did not end");
        }

        public static void Line(string line)
        {
            // The relative path is the copied folder's qnvline.txt; each call adds one line for
            // the phone box to read.
            File.AppendAllText("qnvline.txt", line + "\n");
        }

        // 窗体（MainForm、TelViewForm）的浏览器替代品里显示网页文字的文本框
        public static TextBox PageOf(Form form)
        {
            return (TextBox)Get("textBox", Get("webBrowser", form));
        }

        public static TextBox Page
        {
            get { return PageOf(Window); }
        }
    }
}
