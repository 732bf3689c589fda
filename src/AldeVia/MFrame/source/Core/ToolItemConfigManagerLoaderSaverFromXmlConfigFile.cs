/*
 * Loads and saves the toolbar item list as the config-file entry named "ToolItemConfigs".
 */
using Chris.Util;

namespace MFrame.Core
{
    public class ToolItemConfigManagerLoaderSaverFromXmlConfigFile : ConfigManagerLoaderSaverFromXmlConfigFile<ToolItemConfigManager, ToolItemConfig>
    {
        private const string itemNameToolItemConfigs = "ToolItemConfigs";

        public override bool Load(XmlConfigFile configFile)
        {
            object value = configFile.GetValue(itemNameToolItemConfigs);
            if (value is ToolItemConfigManager)
            {
                // Loaded items are appended to whatever Manager already holds.
                Manager.AddRange(value as ToolItemConfigManager);
                return true;
            }
            else
            {
                // False means the entry was missing or was not a ToolItemConfigManager.
                return false;
            }
        }

        public override bool Save(XmlConfigFile configFile)
        {
            configFile.AddValue(Manager, itemNameToolItemConfigs);
            return true;
        }
    }
}
