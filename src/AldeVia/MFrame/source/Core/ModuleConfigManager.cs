/*
 * Keeps ModuleConfig objects and maps them to and from an XML element, one child per config,
 * through the XmlConfigFile callbacks.
 */
using System.Collections.Generic;
using Chris.Util;
using System.Xml;

namespace MFrame.Core
{
    /// <summary>
    /// 模块配置项列表
    /// </summary>
    public class ModuleConfigManager : KeyStringManager<ModuleConfig>, IConfigItem, ICopyable<ModuleConfigManager>
    {
        #region IConfigItem 成员

        public bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack)
        {
            foreach (ModuleConfig moduleConfig in this)
            {
                configFile.AddValue(moduleConfig, callBack, item, null);
            }
            return true;
        }

        /// <summary>
        /// Appends to the current contents. Children that do not read back as a ModuleConfig are
        /// skipped.
        /// </summary>
        public bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack)
        {
            foreach (XmlElement moduleConfigNode in item.ChildNodes)
            {
                object value = configFile.GetValue(callBack, moduleConfigNode);
                if (value is ModuleConfig)
                {
                    this.Add(value as ModuleConfig);
                }
            }
            return true;
        }

        #endregion

        #region ICopyable<ModuleConfigManager> 成员

        /// <summary>
        /// Clears first, so the result holds exactly the other manager's items.
        /// </summary>
        public bool Copy(ModuleConfigManager other)
        {
            this.Clear();
            this.AddRange(other);
            return true;
        }

        #endregion
    }
}
