/*
 * Reads and writes the appSettings-style client.config in the directory given by
 * Utils.GetCurrentDirectory. GetConfig parses the file once into a ClientConfig. It keeps that
 * object in static fields together with the path it came from, and returns the same object on
 * later calls while the path is unchanged. SetAppSettingsValue edits or adds one add element and
 * saves the file. It does not touch the cached object, so a value written after the first
 * GetConfig is not seen through GetConfig until the path changes.
 */
using System;
using System.IO;
using System.Xml;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// 客户端配置，保存在程序目录的 client.config（appSettings 格式）
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// Cached result of GetConfig; it stays null until a file has been read completely.
        /// </summary>
        private static ClientConfig config;
        /// <summary>
        /// Path the cached config was read from; GetConfig compares it with ConfigFile to decide
        /// whether the cache still applies.
        /// </summary>
        private static string configFile;

        public string HttpServer { get; set; }
        public string ServiceUrl { get; set; }
        public string KehuName { get; set; }
        public bool IsDebug { get; set; }
        public string DiallingCode { get; set; }
        public string DiallingIP { get; set; }
        public string DiallingPrefix { get; set; }
        public int RecordingSaveDays { get; set; }

        /// <summary>
        /// 配置文件路径
        /// </summary>
        private static string ConfigFile
        {
            // Recomputed on every access, so a different current directory gives a different path
            // and makes GetConfig read again.
            get { return Path.Combine(Utils.GetCurrentDirectory(), "client.config"); }
        }

        /// <summary>
        /// 读取配置（只读一次并保留），文件不存在时返回 null
        /// </summary>
        public static ClientConfig GetConfig()
        {
            string file = ConfigFile;
            if (config != null && file == configFile)
            {
                return config;
            }
            // A missing file returns null without caching anything, so a call made after the file
            // is created will read it.
            if (!File.Exists(file))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            ClientConfig c = new ClientConfig();
            c.HttpServer = GetValue(doc, "HttpServer");
            c.ServiceUrl = GetValue(doc, "ServiceUrl");
            c.KehuName = GetValue(doc, "KehuName");
            c.IsDebug = Utils.StrToBool(GetValue(doc, "IsDebug"), false);
            c.DiallingCode = GetValue(doc, "DiallingCode");
            c.DiallingIP = GetValue(doc, "DiallingIP");
            c.DiallingPrefix = GetValue(doc, "DiallingPrefix");
            c.RecordingSaveDays = Utils.StrToInt(GetValue(doc, "RecordingSaveDays"), 0);
            // The cache and its path are stored only after every key has been read, so a load or
            // parse exception leaves any earlier cache in place.
            config = c;
            configFile = file;
            return config;
        }

        private static string GetValue(XmlDocument doc, string key)
        {
            // The key is placed into the XPath, so "HttpServer" selects the add element whose key
            // attribute is HttpServer. A missing key yields an empty string, never null.
            XmlElement node = (XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
            return node == null ? string.Empty : node.GetAttribute("value");
        }

        /// <summary>
        /// 写入一项设置，文件不存在则创建
        /// </summary>
        public static void SetAppSettingsValue(string key, string value)
        {
            string file = ConfigFile;
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file))
            {
                doc.Load(file);
            }
            else
            {
                // A new file starts as an empty appSettings document, so the lookup and the append
                // below have a parent element to work with.
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>");
            }
            XmlElement node = (XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
            if (node == null)
            {
                node = doc.CreateElement("add");
                node.SetAttribute("key", key);
                // An unknown key is appended as a new add element at the end of appSettings.
                doc.SelectSingleNode("/configuration/appSettings").AppendChild(node);
            }
            // Null is stored as an empty value, which reads back the same as a missing key in
            // GetValue.
            node.SetAttribute("value", value ?? string.Empty);
            // Only the file changes here; the static config from GetConfig keeps its old values.
            doc.Save(file);
        }
    }
}
