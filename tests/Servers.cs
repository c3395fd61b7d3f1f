/*
 * Starts an external server process for tests, collects its standard output in the shared Output
 * buffer, and blocks until its TCP port accepts a loopback connection. Static helpers build the
 * command lines: Ftp runs pyftpdlib under python3, and Kft runs KftServer.exe under mono. The Kft
 * overload with an out url copies the data, picks a free port and builds the URL before starting
 * the server. Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ClientSoft.Tests
{
    // 测试启动的服务器进程：等到端口可连，Dispose 时结束
    public sealed class Server : IDisposable
    {
        readonly Process process;

        public Server(string file, string args, int port)
        {
            process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output lines arrive on another thread, so they are appended under a lock on Output;
            // the field initializer runs before this constructor body, so Output is never null
            // here.
            process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            // Polls up to 100 times with 100 ms pauses, about ten seconds, and returns on the
            // first connection that succeeds.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException(file + " did not listen on " + port);
        }

        public readonly System.Text.StringBuilder Output = new System.Text.StringBuilder();

        // MainForm 上传到端口 821
        public static Server Ftp(string folder, int port = 821)
        {
            return new Server("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u \"<FTP_USER>\" -P \"<FTP_PASSWORD>\" -d \"" + folder + "\"", port);
        }

        public static string Bin = AppDomain.CurrentDomain.BaseDirectory;

        // KftServer 的数据复制到 folder，不带它写下的通话记录和登记（run.sh 运行后留在 bin/KftServerData 里）
        public static void CopyKftData(string folder)
        {
            string data = Path.Combine(Bin, "KftServerData");
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                if (Path.GetFileName(file) == "records.txt" || Path.GetFileName(file) == "hosts.txt")
                    continue;
                // Strips the data path and its separator, so KftServerData/a/b.txt is copied to
                // folder/a/b.txt.
                string copy = Path.Combine(folder, file.Substring(data.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                // File.Copy without overwrite throws if the target already exists, so folder
                // should not already hold these files.
                File.Copy(file, copy);
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick a port, and Stop releases it for the server to bind next.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public static Server Kft(string folder, int port)
        {
            return new Server("mono", "\"" + Path.Combine(Bin, "KftServer.exe") + "\" " + port + " \"" + folder + "\"", port);
        }

        // KftServer 在空闲端口上，用数据的一份副本（folder）
        public static Server Kft(string folder, out string url)
        {
            CopyKftData(folder);
            int port = FreePort();
            url = "http://127.0.0.1:" + port;
            return Kft(folder, port);
        }

        public void Dispose()
        {
            // InvalidOperationException is swallowed, for example when the process has already
            // exited.
            try { process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
        }
    }
}
