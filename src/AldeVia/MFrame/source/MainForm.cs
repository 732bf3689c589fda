/*
 * Builds the main window from the configuration held by MainModel. It creates the menu bar,
 * toolbar and status bar from the item config lists, and ties each item to its command config so
 * that clicking it runs the command. Each item's Enabled and Visible also track that command's
 * state. The constructor then turns the module configs into module objects. The model must already
 * be loaded, because the constructor reads every list straight away. When the form closes, the
 * user options are saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Chris.Util;
using MFrame.Core;

namespace MFrame
{
    /// <summary>
    /// 主窗口：按配置建立菜单、工具栏和状态栏，执行命令，创建模块
    /// </summary>
    public class MainForm : Form, IFrame
    {
        /// <summary>
        /// This is the model passed in at construction. Commands and module building all read their
        /// configuration from it.
        /// </summary>
        private MainModel mainModel;

        public MainForm(MainModel mainModel)
        {
            this.mainModel = mainModel;
            // The form registers itself on the model as both MainForm and Frame (it implements
            // IFrame) before any strips or modules are built.
            mainModel.MainForm = this;
            mainModel.Frame = this;
            Text = "MFrame";

            MainMenuStrip = buildMenuStrip();
            // In WinForms, controls docked to the same edge are laid out starting from the one
            // added last. Adding the toolbar before the menu strip therefore keeps the menu bar at
            // the very top, with the toolbar below it.
            Controls.Add(buildToolStrip());
            Controls.Add(MainMenuStrip);
            Controls.Add(buildStatusStrip());
            loadModules();
        }

        #region 菜单、工具栏和状态栏

        private MenuStrip buildMenuStrip()
        {
            MenuStrip menuStrip = new MenuStrip();
            // Maps each item name to its built menu item, so that later items can find their
            // parent by ParentName.
            Dictionary<string, ToolStripMenuItem> menuItems = new Dictionary<string, ToolStripMenuItem>();
            foreach (MenuItemConfig menuItemConfig in mainModel.MenuItemConfigManager)
            {
                // 没有命令的菜单项是以名字为文本的标题
                ToolStripMenuItem menuItem = new ToolStripMenuItem(menuItemConfig.Name);
                // The lookup is skipped when CommandName is null, so a heading never queries the
                // command list with a null key.
                CommandConfig commandConfig = menuItemConfig.CommandName == null ? null : mainModel.CommandConfigManager[menuItemConfig.CommandName];
                if (commandConfig != null)
                {
                    bindCommand(menuItem, commandConfig);
                    if (commandConfig.ShortcutKeys != null)
                    {
                        // ShortcutKeys is nullable and is applied only when set, cast to the
                        // WinForms Keys type.
                        menuItem.ShortcutKeys = (Keys)commandConfig.ShortcutKeys.Value;
                    }
                }

                // 上级菜单项在配置中先于其下的菜单项
                ToolStripMenuItem parent;
                // The parent must come earlier in the configuration. For example, with "File" (no
                // parent) followed by "Open" (parent "File"), Open becomes a drop-down item of
                // File. If Open were listed first, the lookup would fail and Open would land on
                // the menu bar.
                if (menuItemConfig.ParentName != null && menuItems.TryGetValue(menuItemConfig.ParentName, out parent))
                {
                    parent.DropDownItems.Add(menuItem);
                }
                else
                {
                    menuStrip.Items.Add(menuItem);
                }
                if (menuItemConfig.Name != null)
                {
                    // A later item with a duplicate name replaces the earlier entry, so children
                    // listed after it attach to the later item.
                    menuItems[menuItemConfig.Name] = menuItem;
                }
            }
            return menuStrip;
        }

        private ToolStrip buildToolStrip()
        {
            ToolStrip toolStrip = new ToolStrip();
            foreach (ToolItemConfig toolItemConfig in mainModel.ToolItemConfigManager)
            {
                ToolStripButton button = new ToolStripButton(toolItemConfig.Name);
                CommandConfig commandConfig = mainModel.CommandConfigManager[toolItemConfig.CommandName];
                if (commandConfig != null)
                {
                    bindCommand(button, commandConfig);
                }
                // bindCommand has already copied the command's image, so a button with an image
                // shows only the image. A button without a command, or whose command has no image,
                // shows its text.
                button.DisplayStyle = button.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                toolStrip.Items.Add(button);
            }
            return toolStrip;
        }

        private StatusStrip buildStatusStrip()
        {
            StatusStrip statusStrip = new StatusStrip();
            foreach (StatusItemConfig statusItemConfig in mainModel.StatusItemConfigManager)
            {
                // Status labels are static text, and their order follows the config list.
                statusStrip.Items.Add(new ToolStripStatusLabel(statusItemConfig.Name));
            }
            return statusStrip;
        }

        #endregion

        #region 命令

        /// <summary>
        /// 让 item 显示并执行命令，且跟随命令的 Enabled 和 Visible
        /// </summary>
        private void bindCommand(ToolStripItem item, CommandConfig commandConfig)
        {
            // The command's Text replaces the item's config name. The name stays only on items
            // with no command.
            item.Text = commandConfig.Text;
            item.Image = commandConfig.Image;
            item.ToolTipText = commandConfig.ToolTipText;
            item.Click += delegate { runCommand(commandConfig); };

            // RelativeItems collects every item bound to this command, so a menu item and a button
            // for the same command change state together.
            commandConfig.RelativeItems.Add(item);
            // followCommand is static, so removing it before adding it keeps exactly one handler
            // per event. This holds no matter how many items bind the same command.
            commandConfig.EnabledChanged -= followCommand;
            commandConfig.EnabledChanged += followCommand;
            commandConfig.VisibleChanged -= followCommand;
            commandConfig.VisibleChanged += followCommand;
            // The handler is called once now so the new item starts with the command's current
            // Enabled and Visible values.
            followCommand(commandConfig, EventArgs.Empty);
        }

        private static void followCommand(object sender, EventArgs e)
        {
            // The sender is cast to CommandConfig, so these events must be raised with the command
            // config as sender.
            CommandConfig commandConfig = (CommandConfig)sender;
            foreach (ToolStripItem item in commandConfig.RelativeItems)
            {
                item.Enabled = commandConfig.Enabled;
                item.Visible = commandConfig.Visible;
            }
        }

        /// <summary>
        /// 执行命令，不能创建的命令什么也不做
        /// </summary>
        private void runCommand(CommandConfig commandConfig)
        {
            // LoadCommand is called on every click. A result that is null or not an ICommand
            // leaves command null, and nothing runs.
            ICommand command = commandConfig.LoadCommand() as ICommand;
            if (command is CommandBase)
            {
                ((CommandBase)command).MainModel = mainModel;
                ((CommandBase)command).MainForm = this;
            }
            if (command != null)
            {
                command.Execute();
            }
        }

        #endregion

        /// <summary>
        /// 按模块配置创建模块，放进 ModuleManager
        /// </summary>
        private void loadModules()
        {
            // Clearing first means every module in the manager comes from the current module
            // config list.
            mainModel.ModuleManager.Clear();
            foreach (ModuleConfig moduleConfig in mainModel.ModuleConfigManager)
            {
                Module module = new Module(moduleConfig.Name);
                // The instance is created from the configured type name. The next checks handle an
                // instance of any type, including none.
                object instance = TypeHelper.CreateInstance(moduleConfig.ModuleTypeName);
                if (instance is IParamContainer && moduleConfig.ModuleParam != null)
                {
                    ((IParamContainer)instance).Param = moduleConfig.ModuleParam.Configs;
                }
                if (instance != null)
                {
                    module.Instances.Add(instance);
                }
                // The module is registered only if it reports itself valid. Others are dropped
                // without error.
                if (module.IsValid())
                {
                    mainModel.ModuleManager.Add(module);
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // User options are saved before the base handler runs, while the model is still fully
            // available.
            mainModel.SaveUserOption();
            base.OnFormClosed(e);
        }
    }
}
