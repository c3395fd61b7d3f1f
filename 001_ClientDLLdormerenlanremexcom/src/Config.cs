/*
 * Describes update.config. LoadConfig deserializes the whole file with XmlSerializer into a Config
 * whose UpdateFileList holds LocalFile entries, each a path and a size. The reader is closed
 * whether deserialization finishes or throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// 升级配置 update.config
    /// </summary>
    public class Config
    {
        public List<LocalFile> UpdateFileList { get; set; }

        /// <summary>
        /// 读取升级配置
        /// </summary>
        public static Config LoadConfig(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                return (Config)new XmlSerializer(typeof(Config)).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// 升级配置中的本地文件
    /// </summary>
    public class LocalFile
    {
        public string Path { get; set; }
        public long Size { get; set; }
    }
}
