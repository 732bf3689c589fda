// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Chris.Util
{
    /// <summary>
    /// 由命名项组成的 XML 配置文件。
    /// 项是以其键命名的元素，Type 属性给出值类型的全名（没有时为字符串）；
    /// IConfigItem 自己写出和读入子元素，Config 每个非 null 的值为一个子元素，
    /// 其他值为其按不变区域性写成的文本
    /// </summary>
    public class XmlConfigFile
    {
        private const string rootName = "Config";
        private const string attributeType = "Type";

        /// <summary>
        /// 写出文件自己不能写出的值
        /// </summary>
        public delegate bool AddValueObject(XmlConfigFile configFile, XmlElement item, object value);

        /// <summary>
        /// 读入文件自己不能读入的值
        /// </summary>
        public delegate object GetValueObject(XmlConfigFile configFile, XmlElement item);

        private XmlDocument document = new XmlDocument();

        /// <summary>
        /// 打开配置文件，文件不存在时为空
        /// </summary>
        public XmlConfigFile(string filePath)
        {
            this.filePath = filePath;
            if (File.Exists(filePath))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                using (XmlReader reader = XmlReader.Create(filePath, settings))
                {
                    document.Load(reader);
                }
            }
            else
            {
                document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                document.AppendChild(document.CreateElement(rootName));
            }
        }

        private string filePath;

        public string FilePath
        {
            get { return filePath; }
        }

        internal XmlElement Root
        {
            get { return document.DocumentElement; }
        }

        /// <summary>
        /// 根下名为 itemName 的项的值，没有时取得 null
        /// </summary>
        public object GetValue(string itemName)
        {
            XmlElement item = Root[itemName];
            return item == null ? null : GetValue(null, item);
        }

        /// <summary>
        /// 以 value 替换根下名为 itemName 的项
        /// </summary>
        public bool AddValue(object value, string itemName)
        {
            XmlElement old = Root[itemName];
            if (old != null)
            {
                Root.RemoveChild(old);
            }
            return AddValue(value, null, Root, itemName);
        }

        /// <summary>
        /// 在 parent 下写出一项，name 为 null 时用值类型的短名；null 值不写出
        /// </summary>
        public bool AddValue(object value, AddValueObject callBack, XmlElement parent, string name)
        {
            if (value == null)
            {
                return false;
            }
            XmlElement item = document.CreateElement(name ?? value.GetType().Name);
            if (!(value is string))
            {
                item.SetAttribute(attributeType, value.GetType().FullName);
            }
            bool added;
            if (value is IConfigItem)
            {
                added = ((IConfigItem)value).AddValue(this, item, callBack);
            }
            else if (value is Config)
            {
                foreach (KeyValuePair<string, object> entry in ((Config)value).Configs)
                {
                    AddValue(entry.Value, callBack, item, entry.Key);
                }
                added = true;
            }
            else if (value is IConvertible)
            {
                item.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
                added = true;
            }
            else
            {
                added = callBack != null && callBack(this, item, value);
            }
            if (added)
            {
                parent.AppendChild(item);
            }
            return added;
        }

        /// <summary>
        /// 读入一项的值，不能读入时取得 null
        /// </summary>
        public object GetValue(GetValueObject callBack, XmlElement item)
        {
            string typeName = item.GetAttribute(attributeType);
            if (typeName.Length == 0)
            {
                return item.InnerText;
            }
            Type type = TypeHelper.FindType(typeName);
            if (type != null && typeof(IConfigItem).IsAssignableFrom(type))
            {
                IConfigItem value = (IConfigItem)Activator.CreateInstance(type);
                value.GetValue(this, item, callBack);
                return value;
            }
            if (type != null && typeof(Config).IsAssignableFrom(type))
            {
                Dictionary<string, object> configs = new Dictionary<string, object>();
                foreach (XmlElement child in item.SelectNodes("*"))
                {
                    configs[child.Name] = GetValue(callBack, child);
                }
                return Activator.CreateInstance(type, configs);
            }
            if (type != null && typeof(IConvertible).IsAssignableFrom(type))
            {
                return Convert.ChangeType(item.InnerText, type, CultureInfo.InvariantCulture);
            }
            return callBack == null ? null : callBack(this, item);
        }

        /// <summary>
        /// 写出文件，需要时创建其目录
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            document.Save(filePath);
        }
    }
}
