/*
 * Checks MainModel against the config files beside the test executable: Load fills the command,
 * menu, tool and status managers, a user toolbar file replaces the shipped items, saved user
 * options survive a Load from another working directory, and the data store raises add and remove
 * events. Parallel runs are off for the whole assembly because these tests and the window tests
 * write to the same config folder and change the process working directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MFrame.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MFrame.Tests
{
    public class MainModelTests
    {
        /// <summary>
        /// Built from the executable's folder, not the working directory, so paths hold when a test
        /// moves it; internal so the window tests share it.
        /// </summary>
        internal static string ConfigPath(string fileName)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "config"), fileName);
        }

        [Fact]
        public void LoadFillsManagersFromShippedFiles()
        {
            MainModel mainModel = new MainModel();
            Assert.True(mainModel.Load());

            CommandConfig exit = mainModel.CommandConfigManager["Exit"];
            Assert.Equal('x', exit.Mnemonic);
            // 262259 is Keys.Alt (0x40000, 262144) plus Keys.F4 (0x73, 115): the Alt+F4 shortcut.
            Assert.Equal(262259, exit.ShortcutKeys);
            Assert.Equal("MFrame.Core.CommandExit", exit.CommandTypeName);
            Assert.Equal("E&xit", exit.Text);
            Assert.Null(mainModel.MenuItemConfigManager["File"].CommandName);
            Assert.Equal("File", mainModel.MenuItemConfigManager["Exit"].ParentName);
            Assert.Equal("Exit", mainModel.ToolItemConfigManager["Exit"].CommandName);
            Assert.Equal("Ready", Assert.Single(mainModel.StatusItemConfigManager).Name);
        }

        [Fact]
        public void UserToolbarFileWinsOverOthers()
        {
            ToolItemConfigManager userItems = new ToolItemConfigManager();
            userItems.Add(new ToolItemConfig("Mine", "Exit"));
            string userFile = ConfigPath("user.toolbar.config.xml");
            new ToolItemConfigManagerLoaderSaverFromXmlConfigFile().Save(userFile, userItems);
            try
            {
                MainModel mainModel = new MainModel();
                mainModel.Load();
                // One item named Mine: the user file replaced the shipped items instead of adding
                // to them.
                Assert.Equal("Mine", Assert.Single(mainModel.ToolItemConfigManager).Name);
            }
            finally
            {
                File.Delete(userFile);
            }
        }

        [Fact]
        public void UserOptionSavedIsReadBackAndMissingFileIsNoError()
        {
            // With no option file present, Load must still report success.
            File.Delete(ConfigPath("app.useroption.config.xml"));
            MainModel mainModel = new MainModel();
            Assert.True(mainModel.Load());

            mainModel.UserOption["Theme"] = "Dark";
            // An int is stored so the read-back below checks its type too: 640 must return as
            // Int32.
            mainModel.UserOption["Width"] = 640;
            mainModel.SaveUserOption();
            mainModel.UserOption.Configs.Clear();
            // 从别的目录启动的程序也读回所保存的
            string currentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try
            {
                mainModel.Load();
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDirectory);
            }

            Assert.Equal("Dark", mainModel.UserOption["Theme"]);
            Assert.Equal(640, mainModel.UserOption["Width"]);
        }

        [Fact]
        public void DataChangesRaiseEvents()
        {
            MainModel mainModel = new MainModel();
            List<string> events = new List<string>();
            mainModel.DataAdded += delegate(object sender, MainModel.DataEventArgs eventArgs) { events.Add("+" + eventArgs.Key + eventArgs.Data); };
            mainModel.DataRemoved += delegate(object sender, MainModel.DataEventArgs eventArgs) { events.Add("-" + eventArgs.Key + eventArgs.Data); };

            mainModel.AddData("Document", 1);
            Assert.Equal(1, mainModel.GetData("Document"));
            mainModel.RemoveData("Document");
            // Removing a key that is already gone raises nothing: the expected list has one
            // removal only.
            mainModel.RemoveData("Document");

            Assert.Null(mainModel.GetData("Document"));
            Assert.Equal(new string[] { "+Document1", "-Document1" }, events);
        }
    }
}
