/*
 * Loads and saves the status bar item list as the config-file entry named "StatusItemConfigs".
 */
using Chris.Util;

namespace MFrame.Core
{
    public class StatusItemConfigManagerLoaderSaverFromXmlConfigFile : ConfigManagerLoaderSaverFromXmlConfigFile<StatusItemConfigManager, StatusItemConfig>
    {
        private const string itemNameStatusItemConfigs = "StatusItemConfigs";

        public override bool Load(XmlConfigFile configFile)
        {
            object value = configFile.GetValue(itemNameStatusItemConfigs);
            if (value is StatusItemConfigManager)
            {
                // Loaded items are appended to the current Manager contents without clearing them
                // first.
                Manager.AddRange(value as StatusItemConfigManager);
                return true;
            }
            else
            {
                // Returns false when the entry is missing or is not a StatusItemConfigManager.
                return false;
            }
        }

        public override bool Save(XmlConfigFile configFile)
        {
            configFile.AddValue(Manager, itemNameStatusItemConfigs);
            return true;
        }
    }
}
