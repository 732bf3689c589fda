/*
 * Keeps the list of status bar item configs and moves it to and from an XML config file. Writing
 * passes each item to the file under the given element. Reading converts each child element
 * through the file and keeps only the results that are StatusItemConfig.
 */
using Chris.Util;
using System.Xml;

namespace MFrame.Core
{
    /// <summary>
    /// 状态栏项配置列表
    /// </summary>
    public class StatusItemConfigManager : Chris.Util.KeyStringManager<StatusItemConfig>, IConfigItem, ICopyable<StatusItemConfigManager>
    {
        #region IConfigItem 成员

        public bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack)
        {
            foreach (StatusItemConfig statusItemConfig in this)
            {
                // Items are written in list order, and buildStatusStrip adds labels in that same
                // order.
                configFile.AddValue(statusItemConfig, callBack, item, null);
            }
            return true;
        }

        public bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack)
        {
            foreach (XmlElement statusItemConfigNode in item.ChildNodes)
            {
                object value = configFile.GetValue(callBack, statusItemConfigNode);
                // Child elements that do not come back as StatusItemConfig are dropped without
                // error. The method returns true either way.
                if (value is StatusItemConfig)
                {
                    this.Add(value as StatusItemConfig);
                }
            }
            return true;
        }

        #endregion

        #region ICopyable<StatusItemConfigManager> 成员

        public bool Copy(StatusItemConfigManager other)
        {
            // Clearing first makes this list an exact copy of other's items rather than a merge.
            this.Clear();
            this.AddRange(other);
            return true;
        }

        #endregion
    }
}
