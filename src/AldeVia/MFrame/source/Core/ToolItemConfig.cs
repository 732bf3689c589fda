/*
 * Holds the settings of one toolbar item, its name and the name of the command it runs. Both are
 * string values stored under fixed keys in the inherited Config store. Key is another view of
 * Name.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Core
{
    /// <summary>
    /// 工具项配置
    /// </summary>
    public class ToolItemConfig : Config, IKeyContainer<string>, ICopyable<ToolItemConfig>
    {
        #region 构造函数

        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public ToolItemConfig()
        {
            // 初始化默认值
            Name = null;
            CommandName = null;
        }


        /// <summary>
        /// 使用 configValues 初始化 ToolItemConfig
        /// </summary>
        /// <param name="config">一个 key-value 配置</param>
        public ToolItemConfig(Dictionary<string, object> config)
            : base(config)
        {
        }


        /// <summary>
        /// 使用工具项的名字及命令的名字进行初始化
        /// </summary>
        /// <param name="name">工具项的名字</param>
        /// <param name="commandName">命令的名字</param>
        public ToolItemConfig(string name,
            string commandName)
        {
            Name = name;
            CommandName = commandName;
        }

        #endregion

        #region 公共属性
        /// <summary>
        /// The two properties keep their values under these keys in the inherited key-value store.
        /// </summary>
        private const string keyName = "Name";
        private const string keyCommandName = "CommandName";

        /// <summary>
        /// 工具项名字
        /// </summary>
        public string Name
        {
            // The `as string` cast turns a stored value of another type into null rather than an
            // exception.
            get { return this[keyName] as string; }
            set { this[keyName] = value; }
        }


        /// <summary>
        /// 所执行命令的名字
        /// </summary>
        public string CommandName
        {
            // buildToolStrip looks this name up in the command list. If no command is found, the
            // button keeps Name as its text and does nothing when clicked.
            get { return this[keyCommandName] as string; }
            set { this[keyCommandName] = value; }
        }

        #endregion

        #region IKeyContainer<string> 成员

        /// <summary>
        /// Key reads and writes the same stored value as Name.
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

        #region ICopyable<ToolItemConfig> 成员

        /// <summary>
        /// Returns false and leaves this item as it is when other is null. Otherwise it takes
        /// other's Configs value.
        /// </summary>
        public bool Copy(ToolItemConfig other)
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
