/*
 * Builds the main window from a loaded MainModel and checks it: the shipped menu, toolbar and
 * status items, Exit closing the window, items following a command's Enabled and Visible flags, a
 * module config in the config folder giving a module instance with its parameters, and user
 * options written on close and read by the next Load.
 */
using System.IO;
using System.Windows.Forms;
using Chris.Util;
using MFrame.Core;
using Xunit;

namespace MFrame.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Loads first, so the model's managers are filled from the config folder before the window
        /// is built from the model.
        /// </summary>
        private static MainForm startMainForm(MainModel mainModel)
        {
            mainModel.Load();
            return new MainForm(mainModel);
        }

        /// <summary>
        /// Matches the exact type: MenuStrip and StatusStrip derive from ToolStrip, so
        /// findStrip&lt;ToolStrip&gt; gets the plain toolbar. Only direct children of the form are
        /// searched; null when none matches.
        /// </summary>
        private static T findStrip<T>(Form form) where T : ToolStrip
        {
            foreach (Control control in form.Controls)
            {
                if (control.GetType() == typeof(T))
                {
                    return (T)control;
                }
            }
            return null;
        }

        [Fact]
        public void WindowShowsShippedItemsAndExitClosesIt()
        {
            MainForm mainForm = startMainForm(new MainModel());
            mainForm.Show();

            ToolStripMenuItem file = (ToolStripMenuItem)Assert.Single(mainForm.MainMenuStrip.Items);
            Assert.Equal("File", file.Text);
            ToolStripMenuItem exit = (ToolStripMenuItem)Assert.Single(file.DropDownItems);
            Assert.Equal("E&xit", exit.Text);
            Assert.Equal(Keys.Alt | Keys.F4, exit.ShortcutKeys);
            Assert.Equal("E&xit", ((ToolStripItem)Assert.Single(findStrip<ToolStrip>(mainForm).Items)).Text);
            Assert.Equal("Ready", ((ToolStripItem)Assert.Single(findStrip<StatusStrip>(mainForm).Items)).Text);

            // Clicks Exit as a user would; a disposed form shows that the command closed the
            // window.
            exit.PerformClick();
            Assert.True(mainForm.IsDisposed);
        }

        [Fact]
        public void ItemsFollowCommandEnabledAndVisible()
        {
            MainModel mainModel = new MainModel();
            MainForm mainForm = startMainForm(mainModel);
            ToolStripItem menuItem = ((ToolStripMenuItem)mainForm.MainMenuStrip.Items[0]).DropDownItems[0];
            ToolStripItem button = findStrip<ToolStrip>(mainForm).Items[0];
            CommandConfig exit = mainModel.CommandConfigManager["Exit"];

            exit.Enabled = false;
            Assert.False(menuItem.Enabled);
            Assert.False(button.Enabled);
            exit.Visible = false;
            // Available, not Visible: Visible also reads false while the item's owner is not
            // shown, and this form never is.
            Assert.False(menuItem.Available);
            Assert.False(button.Available);
            mainForm.Dispose();
        }

        [Fact]
        public void ModuleConfigGivesModuleWithItsInstance()
        {
            ModuleConfig moduleConfig = new ModuleConfig("Test", null, false, typeof(TestModule).FullName);
            moduleConfig.ModuleParam = new Config();
            moduleConfig.ModuleParam["Level"] = 3;
            ModuleConfigManager moduleConfigs = new ModuleConfigManager();
            moduleConfigs.Add(moduleConfig);
            // Written beside the executable, so the next Load picks the module up; the finally
            // removes it so other tests see only the shipped files.
            string moduleFile = MainModelTests.ConfigPath("test.module.config.xml");
            new ModuleConfigManagerLoaderSaverFromXmlConfigFile().Save(moduleFile, moduleConfigs);
            try
            {
                MainModel mainModel = new MainModel();
                startMainForm(mainModel).Dispose();

                TestModule instance = Assert.IsType<TestModule>(Assert.Single(mainModel.ModuleManager["Test"].Instances));
                Assert.Equal(3, instance.Param["Level"]);
            }
            finally
            {
                File.Delete(moduleFile);
            }
        }

        [Fact]
        public void ClosingWritesUserOptionsReadAtNextStart()
        {
            File.Delete(MainModelTests.ConfigPath("app.useroption.config.xml"));
            MainModel mainModel = new MainModel();
            MainForm mainForm = startMainForm(mainModel);
            mainForm.Show();
            mainModel.UserOption["Language"] = "zh-CN";
            // Shown first: Close on a form whose handle was never created disposes it without
            // raising the closing events.
            mainForm.Close();

            // Cleared so the value checked below can only come from the file.
            mainModel.UserOption.Configs.Clear();
            mainModel.Load();
            Assert.Equal("zh-CN", mainModel.UserOption["Language"]);
        }
    }
}
