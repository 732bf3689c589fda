/*
 * Reads and writes the module list under the "ModuleConfigs" item of an XML config file, without
 * rewriting any paths.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Core
{
    public class ModuleConfigManagerLoaderSaverFromXmlConfigFile : ConfigManagerLoaderSaverFromXmlConfigFile<ModuleConfigManager, ModuleConfig>
    {
        private const string itemNameModuleConfigs = "ModuleConfigs";

        public override bool Load(XmlConfigFile configFile)
        {
            object value = configFile.GetValue(itemNameModuleConfigs);
            // Returns false and adds nothing when the item is missing or of another type.
            // Otherwise it appends every config.
            if (value is ModuleConfigManager)
            {
                Manager.AddRange(value as ModuleConfigManager);
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool Save(XmlConfigFile configFile)
        {
            configFile.AddValue(Manager, itemNameModuleConfigs);
            return true;
        }
    }
}
