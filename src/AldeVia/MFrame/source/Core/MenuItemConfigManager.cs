/*
 * Keeps the list of menu item configs and moves it to and from an XML config file. Writing hands
 * each item to the file under the given element. Reading asks the file to turn each child element
 * back into an object and keeps only the ones that come back as MenuItemConfig.
 */
using Chris.Util;
using System.Xml;

namespace MFrame.Core
{
    /// <summary>
    /// 菜单项配置列表
    /// </summary>
    public class MenuItemConfigManager : Chris.Util.KeyStringManager<MenuItemConfig>, IConfigItem, ICopyable<MenuItemConfigManager>
    {
        #region IConfigItem 成员

        public bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack)
        {
            // Items are written in list order, which is the order buildMenuStrip later reads them
            // in.
            foreach (MenuItemConfig menuItemConfig in this)
            {
                configFile.AddValue(menuItemConfig, callBack, item, null);
            }
            return true;
        }

        public bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack)
        {
            foreach (XmlElement menuItemConfigNode in item.ChildNodes)
            {
                object value = configFile.GetValue(callBack, menuItemConfigNode);
                // Child elements that do not come back as MenuItemConfig are skipped without
                // error, and the method still returns true.
                if (value is MenuItemConfig)
                {
                    this.Add(value as MenuItemConfig);
                }
            }
            return true;
        }

        #endregion

        #region ICopyable<MenuItemConfigManager> 成员

        public bool Copy(MenuItemConfigManager other)
        {
            // The list is cleared first, so afterwards it holds exactly other's items.
            this.Clear();
            this.AddRange(other);
            return true;
        }

        #endregion
    }
}
