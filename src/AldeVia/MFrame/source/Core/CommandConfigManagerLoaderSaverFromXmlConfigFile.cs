/*
 * Loads and saves the command list stored under the "CommandConfigs" item of an XML config file.
 * Image paths are translated so that the file holds paths relative to its own folder, while memory
 * holds full paths.
 */
using Chris.Util;
using System.IO;

namespace MFrame.Core
{
    public class CommandConfigManagerLoaderSaverFromXmlConfigFile : ConfigManagerLoaderSaverFromXmlConfigFile<CommandConfigManager, CommandConfig>
    {
        private const string itemNameCommandConfigs = "CommandConfigs";

        public override bool Load(XmlConfigFile configFile)
        {
            object value = configFile.GetValue(itemNameCommandConfigs);
            // Returns false and adds nothing when the item is missing or is not a command list.
            if (value is CommandConfigManager)
            {
                foreach (CommandConfig commandConfig in (CommandConfigManager)value)
                {
                    if (commandConfig.ImageFilePath != null)
                    {
                        // Resolves the path against the config file's folder. Example: the file
                        // C:\app\cmd\main.command.config.xml with img\open.png gives
                        // C:\app\cmd\img\open.png. Path.Combine keeps a path that is already
                        // rooted.
                        commandConfig.ImageFilePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(configFile.FilePath), commandConfig.ImageFilePath));
                    }
                    Manager.Add(commandConfig);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool Save(XmlConfigFile configFile)
        {
            // Turns each image path into one relative to the target file's folder, just for the
            // write below.
            foreach (CommandConfig commandConfig in Manager)
            {
                if (commandConfig.ImageFilePath != null)
                {
                    commandConfig.ImageFilePath = DirectoryHelper.GetRelativePath(Path.GetDirectoryName(configFile.FilePath),
                        commandConfig.ImageFilePath);
                }
            }
            configFile.AddValue(Manager, itemNameCommandConfigs);
            // 文件中写相对路径，内存中的配置仍用完整路径
            foreach (CommandConfig commandConfig in Manager)
            {
                if (commandConfig.ImageFilePath != null)
                {
                    commandConfig.ImageFilePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(configFile.FilePath), commandConfig.ImageFilePath));
                }
            }
            return true;
        }
    }
}
