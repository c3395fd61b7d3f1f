// 替代品（stand-in）：医院的 KFT 网站服务器（*.aspx 页面和 /do.ashx 动作）和中心主机登记服务（/kftclient/do.ashx）。
// 用法：KftServer.exe <端口> <数据文件夹>，在本机的每个地址上监听这个端口；每个回答都由数据文件夹和请求算出。
// 数据：site.txt（hospital=、kehu=、devices= 登记的客户宝序列号）、customers.txt（编号、姓名、电话，Tab 分隔）、
// downloads/ 可下载的文件；通话记录追加到数据文件夹的 records.txt，登记的主机存在 hosts.txt（客户名、主机，Tab 分隔）。
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using ClientDLL.dormeren.lanremex.com;

class KftServer
{
    static string dataDir;
    static Dictionary<string, string> site;
    static readonly object sync = new object();

    static void Main(string[] args)
    {
        dataDir = args[1];
        site = File.ReadAllLines(Path.Combine(dataDir, "site.txt")).Where(l => l.Contains("="))
            .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("KftServer listening on port " + args[0] + " of every address of this machine");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
        }
    }

    static void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
        try
        {
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            string body = null;
            if (path == "/kftclient/do.ashx")
                body = Registry(query);
            else if (path == "/do.ashx")
                body = Action(query, response);
            else if (path == "/login.aspx")
                body = Login(request);
            else if (path == "/telview.aspx")
                body = TelView(query);
            else if (path.EndsWith(".aspx"))
                body = Page(Path.GetFileNameWithoutExtension(path), "<p>" + HttpUtility.HtmlEncode(request.Url.PathAndQuery) + "</p>");
            if (body == null && response.StatusCode == 200)
            {
                response.StatusCode = 404;
                body = "404 Not Found";
            }
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                if (response.ContentType == null)
                    response.ContentType = body.StartsWith("<html>") ? "text/html; charset=utf-8" : "text/plain; charset=utf-8";
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            response.StatusCode = 500;
        }
        response.Close();
    }

    static string Page(string title, string content)
    {
        return "<html><head><title>" + HttpUtility.HtmlEncode(title) + "</title></head><body>" + content + "</body></html>";
    }

    static string Login(HttpListenerRequest request)
    {
        NameValueCollection form = new NameValueCollection();
        if (request.HttpMethod == "POST")
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                form = HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8);
        }
        foreach (string name in new[] { "KFT-Client-Code", "KFT-Client-PCName", "KFT-Client-GatewayIP", "KFT-Client-GatewayHardcode" })
            Console.WriteLine(name + ": " + (request.Headers[name] ?? form[name]));
        return Page("医院用户登录", "<h1>" + HttpUtility.HtmlEncode(site["hospital"]) + "</h1><p>用户名</p><p>密码</p>");
    }

    /// <summary>customers.txt 里电话（只比较数字）是 mobile 的客户：编号、姓名、电话</summary>
    static string[] Customer(Func<string[], bool> match)
    {
        return File.ReadAllLines(Path.Combine(dataDir, "customers.txt")).Select(l => l.Split('\t')).FirstOrDefault(f => f.Length >= 3 && match(f));
    }

    static string Digits(string s)
    {
        return Regex.Replace(s ?? string.Empty, @"\D", string.Empty);
    }

    static string TelView(NameValueCollection query)
    {
        string mobile = query["mobile"] ?? string.Empty;
        string[] customer = Customer(f => f[0] == query["kehuid"]);
        if (customer == null)
            return Page("新客户", "<p>新客户</p><p>电话：" + HttpUtility.HtmlEncode(mobile) + "</p>");
        return Page(customer[1], "<p>客户：" + HttpUtility.HtmlEncode(customer[1]) + "</p><p>电话：" + HttpUtility.HtmlEncode(customer[2]) + "</p>");
    }

    static string Action(NameValueCollection query, HttpListenerResponse response)
    {
        switch ((query["action"] ?? string.Empty).ToLowerInvariant())
        {
            case "callsnotice":
                string t = query["t"] ?? string.Empty, m = query["m"] ?? string.Empty;
                if (query["sn"] != Utils.MD5(t + "<SN_SALT>" + m))
                    return "-2";
                if (!site["devices"].Split(',').Select(d => d.Trim()).Contains(t))
                    return "-1";
                string[] customer = Customer(f => Digits(f[2]) == Digits(m));
                return customer == null ? "0" : customer[0];
            case "recordtoserver":
                lock (sync)
                    File.AppendAllText(Path.Combine(dataDir, "records.txt"), string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        query["totalsec"], query["type"], query["num"], query["filename"]) + "\n");
                return "ok";
            case "download":
                // 像 Windows 上的服务器一样，'\' 也分隔文件名里的路径
                string file = Path.Combine(dataDir, "downloads", Path.GetFileName((query["filename"] ?? string.Empty).Replace('\\', '/')));
                if (!File.Exists(file))
                    return null;
                response.ContentType = "application/octet-stream";
                response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(Path.GetFileName(file)));
                byte[] bytes = File.ReadAllBytes(file);
                response.OutputStream.Write(bytes, 0, bytes.Length);
                return string.Empty;
            case "getsyskehuname":
                return site["kehu"];
            case "gethospitalname":
                return site["hospital"];
            case "getlogcontent":
                string records = Path.Combine(dataDir, "records.txt");
                return File.Exists(records) ? File.ReadAllText(records) : string.Empty;
        }
        return null;
    }

    /// <summary>中心主机登记：a=send|get|clear，kh 和 host 用 DES 加密，sn 是 USER_MD5 签名</summary>
    static string Registry(NameValueCollection query)
    {
        string kehu = Utils.DESDecrypt_SyncClient(query["kh"]);
        string host = Utils.DESDecrypt_SyncClient(query["host"]);
        string a = query["a"] ?? string.Empty;
        string sign = a == "send" ? host + "SIGN_SALT_PLACEHOLDER" + kehu : "SIGN_SALT_PLACEHOLDER" + kehu;
        if (query["sn"] != Utils.USER_MD5(sign))
            return "sn error";
        lock (sync)
        {
            string file = Path.Combine(dataDir, "hosts.txt");
            List<string[]> entries = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).Where(e => e.Length == 2).ToList() : new List<string[]>();
            List<string> list = entries.Where(e => e[0] == kehu).Select(e => e[1]).ToList();
            switch (a)
            {
                case "send":
                    if (!list.Contains(host))
                        File.AppendAllText(file, kehu + "\t" + host + "\n");
                    return "ok";
                case "get":
                    return string.Join("|||", list.Select(h => Utils.DESEncrypt_SyncClient(h)).ToArray());
                case "clear":
                    File.WriteAllLines(file, entries.Where(e => e[0] != kehu).Select(e => string.Join("\t", e)).ToArray());
                    return "ok";
            }
        }
        return null;
    }
}
