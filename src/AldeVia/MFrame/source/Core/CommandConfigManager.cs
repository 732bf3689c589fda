/*
 * Keeps the loaded CommandConfig objects and maps them to and from an XML element. Each config is
 * written or read as one child of that element, using the callbacks the XmlConfigFile supplies.
 */
using System.Collections.Generic;
using Chris.Util;
using System.Xml;
using System.Windows.Forms;

namespace MFrame.Core
{
    /// <summary>
    /// 命令配置项列表
    /// </summary>
    public class CommandConfigManager : Chris.Util.KeyStringManager<CommandConfig>, IConfigItem, ICopyable<CommandConfigManager>
    {
        #region IConfigItem 成员

        public bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack)
        {
            foreach (CommandConfig commandConfig in this)
            {
                configFile.AddValue(commandConfig, callBack, item, null);
            }
            return true;
        }

        /// <summary>
        /// Adds to what is already held, without clearing. Children that do not read back as a
        /// CommandConfig are skipped.
        /// </summary>
        public bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack)
        {
            foreach (XmlElement commandConfigNode in item.ChildNodes)
            {
                object value = configFile.GetValue(callBack, commandConfigNode);
                if (value is CommandConfig)
                {
                    this.Add(value as CommandConfig);
                }
            }
            return true;
        }

        #endregion

        #region ICopyable<CommandConfigManager> 成员

        /// <summary>
        /// Clears first, so the result holds exactly the other manager's items.
        /// </summary>
        public bool Copy(CommandConfigManager other)
        {
            this.Clear();
            this.AddRange(other);
            return true;
        }

        #endregion
    }
}
