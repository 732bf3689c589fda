/*
 * Describes one module as entries in the inherited Config store: its name, description, whether it
 * is a singleton, the type to create and its parameters. Key maps to Name so that a string-keyed
 * manager can find the config, and Copy takes over another config's entries.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Core
{
    /// <summary>
    ///  模块配置项
    /// </summary>
    public class ModuleConfig : Config, IKeyContainer<string>, ICopyable<ModuleConfig>
    {
        #region 构造函数

        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public ModuleConfig()
        {
            // 初始化默认值
            Name = null;
            // Each assignment goes through a setter, so every known key gets an entry even when
            // its value is null or false.
            Description = null;
            Singleton = false;
            ModuleTypeName = null;
        }


        /// <summary>
        /// 使用 configValues 初始化 ModuleConfig
        /// </summary>
        /// <param name="config">一个 key-value 配置</param>
        public ModuleConfig(Dictionary<string, object> config)
            : base(config)
        {
            // 但在这之前需要验证外来的配置是否完全
            if (Name == null)
            {
                // Fills in missing entries only. Values supplied in config are kept.
                Name = null;
            }
            if (Description == null)
            {
                Description = null;
            }
            // A missing or non-bool Singleton entry reads as false and is rewritten as a real
            // false. For example, a stored string "true" becomes false here.
            if (Singleton == false)
            {
                Singleton = false;
            }
            if (ModuleTypeName == null)
            {
                ModuleTypeName = null;
            }
        }


        /// <summary>
        /// 使用模块的名字及模块类型的名字进行初始化
        /// </summary>
        /// <param name="name">模块的名字</param>
        /// <param name="moduleTypeName">模块类型的名字</param>
        public ModuleConfig(string name,
            string description,
            bool singleton,
            string moduleTypeName)
        {
            // Values are stored as given, without checks.
            Name = name;
            Description = description;
            Singleton = singleton;
            ModuleTypeName = moduleTypeName;
        }

        #endregion

        #region 公共属性
        private const string keyName = "Name";
        private const string keyDescription = "Description";
        private const string keySingleton = "Singleton";
        private const string keyModuleTypeName = "ModuleTypeName";
        private const string keyModuleParam = "ModuleParam";

        /// <summary>
        /// 模块名字
        /// </summary>
        public string Name
        {
            get { return this[keyName] as string; }
            set { this[keyName] = value; }
        }


        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return this[keyDescription] as string; }
            set { this[keyDescription] = value; }
        }


        /// <summary>
        /// 是否单例
        /// </summary>
        public bool Singleton
        {
            get
            {
                // Anything other than a stored bool reads as false.
                return this[keySingleton] is bool ? (bool)this[keySingleton] : false;
            }
            set
            {
                this[keySingleton] = value;
            }
        }


        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleTypeName
        {
            get { return this[keyModuleTypeName] as string; }
            set { this[keyModuleTypeName] = value; }
        }


        /// <summary>
        /// 模块参数
        /// </summary>
        public Config ModuleParam
        {
            get { return this[keyModuleParam] as Config; }
            set { this[keyModuleParam] = value; }
        }

        /// <summary>
        /// Kept outside Configs, so Copy does not carry it.
        /// </summary>
        private object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        #endregion

        #region IKeyContainer<string> 成员

        public string Key
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        #endregion

        #region ICopyable<ModuleConfig> 成员

        /// <summary>
        /// Takes over the other's entries through the Configs setter, and returns false for null.
        /// Tag is left unchanged.
        /// </summary>
        public bool Copy(ModuleConfig other)
        {
            if (other != null)
            {
                this.Configs = other.Configs;
                return true;
            }
            else
                return false;
        }

        #endregion
    }
}
