/*
 * Holds the data the framework runs on as entries in the inherited Config store: the frame, the
 * main form, five configuration managers, the user options and the module manager. The
 * constructors fill in the managers from Singleton<T>.GetInstance(). Load then clears each manager
 * and refills it from XML files found anywhere under the startup folder, ending with the user
 * option file. A separate key-to-object dictionary lets callers share data, and each add or remove
 * is announced through DataAdded or DataRemoved.
 */
using System;
using System.Collections.Generic;
using Chris.Util;
using System.Windows.Forms;
using System.IO;

namespace MFrame.Core
{
    /// <summary>
    /// 框架运行所需数据
    /// </summary>
    public class MainModel : Config
    {
        /// <summary>
        /// Keys of the Config entries behind the properties below.
        /// </summary>
        private const string keyFrame = "Frame";
        private const string keyMainForm = "MainForm";
        private const string keyModuleConfigManager = "ModuleConfigManager";
        private const string keyCommandConfigManager = "CommandConfigManager";
        private const string keyMenuItemConfigManager = "MenuItemConfigManager";
        private const string keyToolItemConfigManager = "ToolItemConfigManager";
        private const string keyStatusItemConfigManager = "StatusItemConfigManager";
        private const string keyUserOption = "UserOption";
        private const string keyModuleManager = "ModuleManager";

        /// <summary>
        /// Sets every manager and the user options. Frame and MainForm stay unset until they are
        /// assigned.
        /// </summary>
        public MainModel()
        {
            this.ModuleConfigManager = Singleton<ModuleConfigManager>.GetInstance();
            this.CommandConfigManager = Singleton<CommandConfigManager>.GetInstance();
            this.MenuItemConfigManager = Singleton<MenuItemConfigManager>.GetInstance();
            this.ToolItemConfigManager = Singleton<ToolItemConfigManager>.GetInstance();
            this.StatusItemConfigManager = Singleton<StatusItemConfigManager>.GetInstance();
            this.UserOption = Singleton<UserOption>.GetInstance();
            this.ModuleManager = Singleton<ModuleManager>.GetInstance();
        }

        /// <summary>
        /// Only entries that are missing from configs, or that hold another type, are replaced by
        /// the singleton instance. Anything supplied is kept.
        /// </summary>
        public MainModel(Dictionary<string, object> configs)
            : base(configs)
        {
            // 但在这之前需要验证外来的配置是否完全
            if (this.ModuleConfigManager == null)
            {
                this.ModuleConfigManager = Singleton<ModuleConfigManager>.GetInstance();
            }
            if (this.CommandConfigManager == null)
            {
                this.CommandConfigManager = Singleton<CommandConfigManager>.GetInstance();
            }
            if (this.MenuItemConfigManager == null)
            {
                this.MenuItemConfigManager = Singleton<MenuItemConfigManager>.GetInstance();
            }
            if (this.ToolItemConfigManager == null)
            {
                this.ToolItemConfigManager = Singleton<ToolItemConfigManager>.GetInstance();
            }
            if (this.StatusItemConfigManager == null)
            {
                this.StatusItemConfigManager = Singleton<StatusItemConfigManager>.GetInstance();
            }
            if (this.UserOption == null)
            {
                this.UserOption = Singleton<UserOption>.GetInstance();
            }
            if (this.ModuleManager == null)
            {
                this.ModuleManager = Singleton<ModuleManager>.GetInstance();
            }
        }

        public IFrame Frame
        {
            get { return this[keyFrame] as IFrame; }
            set { this.Configs[keyFrame] = value; }
        }

        public Form MainForm
        {
            get { return this[keyMainForm] as Form; }
            set { this.Configs[keyMainForm] = value; }
        }

        public ModuleConfigManager ModuleConfigManager
        {
            get { return this[keyModuleConfigManager] as ModuleConfigManager; }
            set { this.Configs[keyModuleConfigManager] = value; }
        }

        public CommandConfigManager CommandConfigManager
        {
            get { return this[keyCommandConfigManager] as CommandConfigManager; }
            set { this.Configs[keyCommandConfigManager] = value; }
        }

        public MenuItemConfigManager MenuItemConfigManager
        {
            get { return this[keyMenuItemConfigManager] as MenuItemConfigManager; }
            set { this.Configs[keyMenuItemConfigManager] = value; }
        }

        public ToolItemConfigManager ToolItemConfigManager
        {
            get { return this[keyToolItemConfigManager] as ToolItemConfigManager; }
            set { this.Configs[keyToolItemConfigManager] = value; }
        }

        public StatusItemConfigManager StatusItemConfigManager
        {
            get { return this[keyStatusItemConfigManager] as StatusItemConfigManager; }
            set { this.Configs[keyStatusItemConfigManager] = value; }
        }

        public UserOption UserOption
        {
            get { return this[keyUserOption] as UserOption; }
            set { this.Configs[keyUserOption] = value; }
        }

        public ModuleManager ModuleManager
        {
            get { return this[keyModuleManager] as ModuleManager; }
            set { this.Configs[keyModuleManager] = value; }
        }

        /// <summary>
        /// Reads modules, commands, menus, toolbars, status bar items and user options in that
        /// order, and always returns true. The result of each loader call is ignored. Each of the
        /// five managers is cleared before it is filled, so calling Load again reloads instead of
        /// duplicating entries.
        /// </summary>
        public virtual bool Load()
        {
            loadModuleConfig();
            loadCommandConfig();
            loadMenuItemConfig();
            loadToolItemConfig();
            loadStatusItemConfig();
            loadUserOption();
            return true;
        }

        public void SaveUserOption()
        {
            // Writes to the same config\app.useroption.config.xml path under the startup folder
            // that loadUserOption reads.
            new ConfigLoaderSaverFromXmlConfigFile().Save(Path.Combine(Path.Combine(Application.StartupPath, "config"), "app.useroption.config.xml"), this.UserOption);
        }

        /// <summary>
        /// Kept apart from the Config entries. Only GetData, AddData and RemoveData touch it.
        /// </summary>
        private Dictionary<string, object> datas = new Dictionary<string, object>();
        /// <summary>
        /// Returns null both for a missing key and for a key stored with a null value, so the two
        /// cases cannot be told apart here.
        /// </summary>
        public object GetData(string key)
        {
            if (key != null && datas.ContainsKey(key))
            {
                return datas[key];
            }
            else
                return null;
        }

        /// <summary>
        /// Overwrites an existing key and still raises DataAdded. A null key is ignored and no
        /// event is raised.
        /// </summary>
        public void AddData(string key, object data)
        {
            if (key != null)
            {
                datas[key] = data;
                fireDataAdded(key, data);
            }
        }

        /// <summary>
        /// Raises DataRemoved with the value that was removed. A missing or null key does nothing.
        /// </summary>
        public void RemoveData(string key)
        {
            if (key != null && datas.ContainsKey(key))
            {
                object value = datas[key];
                datas.Remove(key);
                fireDataRemoved(key, value);
            }
        }

        /// <summary>
        /// Carries the key and the value of an add or a remove, both fixed at construction.
        /// </summary>
        public class DataEventArgs : EventArgs
        {
            public DataEventArgs(string key, object data)
            {
                this.key = key;
                this.data = data;
            }

            private string key;
            public string Key
            {
                get { return key; }
            }

            private object data;
            public object Data
            {
                get { return data; }
            }
        }

        public delegate void DataEventHandler(object sender, DataEventArgs eventArgs);

        public event DataEventHandler DataAdded;

        public event DataEventHandler DataRemoved;

        private void fireDataAdded(string key, object data)
        {
            if (DataAdded != null)
            {
                DataAdded(this, new DataEventArgs(key, data));
            }
        }

        private void fireDataRemoved(string key, object data)
        {
            if (DataRemoved != null)
            {
                DataRemoved(this, new DataEventArgs(key, data));
            }
        }

        private void loadModuleConfig()
        {
            this.ModuleConfigManager.Clear();
            // Searches the startup folder and all its subfolders, and loads every matching file
            // into the same manager in the order Directory.GetFiles returns them.
            string[] moduleConfigFilePathes = Directory.GetFiles(Application.StartupPath, "*.module.config.xml", SearchOption.AllDirectories);
            ILoadable moduleConfigLoader = new ModuleConfigManagerLoaderSaverFromXmlConfigFile();
            foreach (string moduleConfigFilePath in moduleConfigFilePathes)
            {
                moduleConfigLoader.Load(moduleConfigFilePath, this.ModuleConfigManager);
            }
        }

        private void loadCommandConfig()
        {
            this.CommandConfigManager.Clear();
            string[] commandConfigFilePathes = Directory.GetFiles(Application.StartupPath, "*.command.config.xml", SearchOption.AllDirectories);
            ILoadable commandConfigLoader = new CommandConfigManagerLoaderSaverFromXmlConfigFile();
            foreach (string commandConfigFilePath in commandConfigFilePathes)
            {
                commandConfigLoader.Load(commandConfigFilePath, this.CommandConfigManager);
            }
        }

        private void loadMenuItemConfig()
        {
            this.MenuItemConfigManager.Clear();
            string[] menuItemConfigFilePathes = Directory.GetFiles(Application.StartupPath, "*.menu.config.xml", SearchOption.AllDirectories);
            ILoadable menuItemConfigLoader = new MenuItemConfigManagerLoaderSaverFromXmlConfigFile();
            foreach (string menuItemConfigFilePath in menuItemConfigFilePathes)
            {
                menuItemConfigLoader.Load(menuItemConfigFilePath, this.MenuItemConfigManager);
            }
        }

        private void loadToolItemConfig()
        {
            this.ToolItemConfigManager.Clear();
            // A user.toolbar.config.xml anywhere under the startup folder takes precedence. If at
            // least one exists, only those files are loaded. For example, with
            // user.toolbar.config.xml and main.toolbar.config.xml both present, only the first is
            // read.
            string[] toolItemConfigFilePathes = Directory.GetFiles(Application.StartupPath, "user.toolbar.config.xml", SearchOption.AllDirectories);
            if (toolItemConfigFilePathes.Length == 0)
            {
                toolItemConfigFilePathes = Directory.GetFiles(Application.StartupPath, "*.toolbar.config.xml", SearchOption.AllDirectories);
            }
            ILoadable toolItemConfigLoader = new ToolItemConfigManagerLoaderSaverFromXmlConfigFile();
            foreach (string toolItemConfigFilePath in toolItemConfigFilePathes)
            {
                toolItemConfigLoader.Load(toolItemConfigFilePath, this.ToolItemConfigManager);
            }
        }

        private void loadStatusItemConfig()
        {
            this.StatusItemConfigManager.Clear();
            string[] statusItemConfigFilePathes = Directory.GetFiles(Application.StartupPath, "*.statusbar.config.xml", SearchOption.AllDirectories);
            ILoadable statusItemConfigLoader = new StatusItemConfigManagerLoaderSaverFromXmlConfigFile();
            foreach (string statusItemConfigFilePath in statusItemConfigFilePathes)
            {
                statusItemConfigLoader.Load(statusItemConfigFilePath, this.StatusItemConfigManager);
            }
        }

        private void loadUserOption()
        {
            // 加载配置文件
            ILoadable configFileLoader = new ConfigLoaderSaverFromXmlConfigFile();
            // Reads from the config subfolder of the startup folder. Unlike the managers,
            // UserOption is not cleared before loading.
            configFileLoader.Load(Path.Combine(Path.Combine(Application.StartupPath, "config"), "app.useroption.config.xml"),
               this.UserOption);
        }
    }
}
