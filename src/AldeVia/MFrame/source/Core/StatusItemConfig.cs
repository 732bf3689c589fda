/*
 * Holds the settings of one status bar item, which is only its name. That name is also the text
 * the item shows. The name is stored under a fixed key in the inherited Config store, and Key is
 * another view of it.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Core
{
    /// <summary>
    /// 状态栏项配置
    /// </summary>
    public class StatusItemConfig : Config, IKeyContainer<string>, ICopyable<StatusItemConfig>
    {
        #region 构造函数

        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public StatusItemConfig()
        {
            // 初始化默认值
            Name = null;
        }


        /// <summary>
        /// 使用 configValues 初始化 StatusItemConfig
        /// </summary>
        /// <param name="config">一个 key-value 配置</param>
        public StatusItemConfig(Dictionary<string, object> config)
            : base(config)
        {
        }


        /// <summary>
        /// 使用状态栏项的名字进行初始化
        /// </summary>
        /// <param name="name">状态栏项的名字，即其显示的文本</param>
        public StatusItemConfig(string name)
        {
            Name = name;
        }

        #endregion

        #region 公共属性
        /// <summary>
        /// The name is kept under this key in the inherited key-value store.
        /// </summary>
        private const string keyName = "Name";

        /// <summary>
        /// 状态栏项名字，即其显示的文本
        /// </summary>
        public string Name
        {
            // The `as string` cast makes a non-string stored value read back as null instead of
            // throwing.
            get { return this[keyName] as string; }
            set { this[keyName] = value; }
        }

        #endregion

        #region IKeyContainer<string> 成员

        /// <summary>
        /// Key and Name share one stored value, so changing either one changes the other.
        /// </summary>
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

        #region ICopyable<StatusItemConfig> 成员

        /// <summary>
        /// A null argument returns false and changes nothing. Otherwise this item takes other's
        /// Configs value.
        /// </summary>
        public bool Copy(StatusItemConfig other)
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
