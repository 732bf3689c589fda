// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Chris.Util
{
    /// <summary>
    /// 从 XML 配置文件加载 Config 的各项，并保存回去
    /// </summary>
    public class ConfigLoaderSaverFromXmlConfigFile : ILoadable
    {
        /// <summary>
        /// 把文件的每一项放进 config；没有文件时取得 false
        /// </summary>
        public bool Load(string filePath, object config)
        {
            Config target = config as Config;
            if (target == null || !File.Exists(filePath))
            {
                return false;
            }
            XmlConfigFile configFile = new XmlConfigFile(filePath);
            foreach (XmlElement item in configFile.Root.SelectNodes("*"))
            {
                target[item.Name] = configFile.GetValue(null, item);
            }
            return true;
        }

        /// <summary>
        /// 把 config 每个非 null 的值写成一项
        /// </summary>
        public bool Save(string filePath, object config)
        {
            Config source = config as Config;
            if (source == null)
            {
                return false;
            }
            XmlConfigFile configFile = new XmlConfigFile(filePath);
            foreach (KeyValuePair<string, object> entry in source.Configs)
            {
                configFile.AddValue(entry.Value, entry.Key);
            }
            configFile.Save();
            return true;
        }
    }
}
