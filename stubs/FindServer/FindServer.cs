// 替代品（stand-in）：FindServer.exe，本产品中由 MainForm 启动、用来查找服务器的另一个程序。
// FindServer.exe <服务器>：先试这个服务器，再试 Utils.GetHosts() 登记的每个主机（Utils.CheckKFTHost 它的登录页）；
// FindServer.exe InputServerUrl "<服务器>"，或没有主机应答时：弹出对话框，填好地址供确认或修改。
// 选定的地址写入本程序旁边的 server.txt（客服通启动时读取），再启动旁边的 客服通.exe；取消则什么也不写。
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;

static class FindServer
{
    // MainForm 用 Windows 路径（目录\FindServer.exe）启动本程序：在 Linux 上按 '/' 和 '\' 取本程序所在的目录。
    // Mono 这时把上一级目录当作程序目录（ClientDLL 在那里找 client.config），所以本程序在以这个目录为程序目录的
    // 应用程序域里再运行一次，ClientDLL 等程序集也从那里加载。
    static readonly string dir = Path.GetDirectoryName(typeof(FindServer).Assembly.Location.Replace('\\', '/'));

    [STAThread]
    static void Main(string[] args)
    {
        if (AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') != dir)
        {
            AppDomain.CreateDomain("FindServer", null, new AppDomainSetup { ApplicationBase = dir }).ExecuteAssembly(Path.Combine(dir, "FindServer.exe"), args);
            return;
        }
        Run(args);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void Run(string[] args)
    {
        bool input = args.Length > 1 && args[0] == "InputServerUrl";
        string server = input ? args[1] : args.Length > 0 ? args[0] : string.Empty;
        string found = input ? null : Find(server);
        if (found == null)
        {
            found = Ask(server);
            if (found == null)
                return;
        }
        File.WriteAllText(Path.Combine(dir, "server.txt"), found);
        Process.Start(Path.Combine(dir, "客服通.exe"));
    }

    static string Find(string server)
    {
        List<string> candidates = new List<string> { server };
        try
        {
            string[] hosts = Utils.GetHosts();
            if (hosts != null)
                candidates.AddRange(hosts);
        }
        catch (Exception ex)
        {
            Utils.LogException(ex, "FindServer.GetHosts");
        }
        foreach (string candidate in candidates)
        {
            if (Utils.IsURL(candidate) && Utils.CheckKFTHost(candidate.TrimEnd('/') + "/login.aspx", 5))
                return candidate;
        }
        return null;
    }

    static string Ask(string server)
    {
        Form form = new Form { Text = "服务器地址", Width = 420, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen };
        TextBox text = new TextBox { Text = server, Left = 12, Top = 36, Width = 380 };
        Button ok = new Button { Text = "确定", Left = 236, Top = 70, DialogResult = DialogResult.OK };
        Button cancel = new Button { Text = "取消", Left = 317, Top = 70, DialogResult = DialogResult.Cancel };
        form.Controls.AddRange(new Control[] { new Label { Text = "请输入服务器地址：", Left = 12, Top = 12, Width = 380 }, text, ok, cancel });
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        return form.ShowDialog() == DialogResult.OK && text.Text.Trim().Length > 0 ? text.Text.Trim() : null;
    }
}
