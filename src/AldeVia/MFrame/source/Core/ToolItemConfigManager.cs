/*
 * Keeps the list of toolbar item configs and moves it to and from an XML config file. Writing
 * passes each item to the file under the given element. Reading converts each child element and
 * keeps only the ToolItemConfig results.
 */
using Chris.Util;
using System.Xml;

namespace MFrame.Core
{
    /// <summary>
    /// 工具项配置列表
    /// </summary>
    public class ToolItemConfigManager : Chris.Util.KeyStringManager<ToolItemConfig>, IConfigItem, ICopyable<ToolItemConfigManager>
    {
        #region IConfigItem 成员

        public bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack)
        {
            foreach (ToolItemConfig toolItemConfig in this)
            {
                // Items are written in list order, which is the order of the buttons on the
                // toolbar.
                configFile.AddValue(toolItemConfig, callBack, item, null);
            }
            return true;
        }

        public bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack)
        {
            foreach (XmlElement toolItemConfigNode in item.ChildNodes)
            {
                object value = configFile.GetValue(callBack, toolItemConfigNode);
                // Child elements that convert to some other type are skipped, and the method still
                // reports true.
                if (value is ToolItemConfig)
                {
                    this.Add(value as ToolItemConfig);
                }
            }
            return true;
        }

        #endregion

        #region ICopyable<ToolItemConfigManager> 成员

        public bool Copy(ToolItemConfigManager other)
        {
            // Clearing first leaves exactly other's items, in other's order.
            this.Clear();
            this.AddRange(other);
            return true;
        }

        #endregion
    }
}
