/*
 * Writes command and module config lists to XML files in a fresh temp directory, reads them into
 * new managers and checks each value, including a command image path that is stored relative to
 * the file and read back absolute.
 */
using System.IO;
using Chris.Util;
using MFrame.Core;
using Xunit;

namespace MFrame.Tests
{
    public class ConfigManagerLoaderSaverTests
    {
        /// <summary>
        /// Each test gets its own random folder under the temp path, so runs never share files;
        /// each test deletes its folder at the end.
        /// </summary>
        private static string newDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            return directory;
        }

        [Fact]
        public void CommandConfigsRoundTripWithImagePathRelativeToFile()
        {
            string directory = newDirectory();
            string filePath = Path.Combine(directory, "test.command.config.xml");
            string imageFilePath = Path.Combine(Path.Combine(directory, "images"), "exit.png");
            CommandConfig exit = new CommandConfig("Exit", 'x', imageFilePath, null, "Quit", "MFrame.Core.CommandExit");
            exit.CommandParam = new Config();
            exit.CommandParam["Confirm"] = true;
            CommandConfigManager saved = new CommandConfigManager();
            saved.Add(exit);

            // 保存到工作目录中的文件
            string currentDirectory = Directory.GetCurrentDirectory();
            // Saving by bare file name makes the relative image path depend on where that name
            // resolves; the finally restores the process-wide working directory even if Save
            // throws.
            Directory.SetCurrentDirectory(directory);
            try
            {
                Assert.True(new CommandConfigManagerLoaderSaverFromXmlConfigFile().Save(Path.GetFileName(filePath), saved));
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDirectory);
            }
            // With the file at D/test.command.config.xml and the image at D/images/exit.png, the
            // element holds images/exit.png, joined with the platform separator.
            Assert.Contains("<ImageFilePath>" + Path.Combine("images", "exit.png") + "</ImageFilePath>", File.ReadAllText(filePath));
            // Saving leaves the caller's config untouched: its image path stays absolute.
            Assert.Equal(imageFilePath, exit.ImageFilePath);

            CommandConfigManager loaded = new CommandConfigManager();
            Assert.True(new CommandConfigManagerLoaderSaverFromXmlConfigFile().Load(filePath, loaded));
            CommandConfig loadedExit = loaded["Exit"];
            Assert.Equal(imageFilePath, loadedExit.ImageFilePath);
            Assert.Equal('x', loadedExit.Mnemonic);
            Assert.Null(loadedExit.ShortcutKeys);
            // The boxed value is compared, so the flag must come back as a bool, not as the text
            // True.
            Assert.Equal(true, loadedExit.CommandParam["Confirm"]);
            Directory.Delete(directory, true);
        }

        [Fact]
        public void ModuleConfigsRoundTrip()
        {
            string directory = newDirectory();
            string filePath = Path.Combine(directory, "test.module.config.xml");
            ModuleConfig log = new ModuleConfig("Log", "Writes a log", true, "Log.Module, Log");
            log.ModuleParam = new Config();
            log.ModuleParam["Level"] = 3;
            ModuleConfigManager saved = new ModuleConfigManager();
            saved.Add(log);
            new ModuleConfigManagerLoaderSaverFromXmlConfigFile().Save(filePath, saved);

            ModuleConfigManager loaded = new ModuleConfigManager();
            Assert.True(new ModuleConfigManagerLoaderSaverFromXmlConfigFile().Load(filePath, loaded));
            ModuleConfig loadedLog = Assert.Single(loaded);
            Assert.Equal("Log", loadedLog.Name);
            Assert.True(loadedLog.Singleton);
            Assert.Equal("Log.Module, Log", loadedLog.ModuleTypeName);
            // Likewise 3 must come back as an int, since a boxed 3 equals only another Int32.
            Assert.Equal(3, loadedLog.ModuleParam["Level"]);
            Directory.Delete(directory, true);
        }
    }
}
