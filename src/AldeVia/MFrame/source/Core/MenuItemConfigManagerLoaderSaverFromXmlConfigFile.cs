/*
 * Loads and saves the menu item list as the config-file entry named "MenuItemConfigs".
 */
using Chris.Util;

namespace MFrame.Core
{
    public class MenuItemConfigManagerLoaderSaverFromXmlConfigFile : ConfigManagerLoaderSaverFromXmlConfigFile<MenuItemConfigManager, MenuItemConfig>
    {
        private const string itemNameMenuItemConfigs = "MenuItemConfigs";

        public override bool Load(XmlConfigFile configFile)
        {
            object value = configFile.GetValue(itemNameMenuItemConfigs);
            if (value is MenuItemConfigManager)
            {
                // Loaded items are added to whatever Manager already holds. Nothing is cleared
                // first.
                Manager.AddRange(value as MenuItemConfigManager);
                return true;
            }
            else
            {
                // False means the entry is missing or did not come back as a
                // MenuItemConfigManager.
                return false;
            }
        }

        public override bool Save(XmlConfigFile configFile)
        {
            configFile.AddValue(Manager, itemNameMenuItemConfigs);
            return true;
        }
    }
}
