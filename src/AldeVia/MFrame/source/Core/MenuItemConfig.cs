/*
 * Holds the settings of one menu item (its name, its parent item's name and the name of the
 * command it runs) as string values stored under fixed keys in the key-value store inherited from
 * Config. Each property reads and writes that store, and Key is just another view of Name.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Core
{
    /// <summary>
    /// 菜单项配置
    /// </summary>
    public class MenuItemConfig : Config, IKeyContainer<string>, ICopyable<MenuItemConfig>
    {
        #region 构造函数

        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public MenuItemConfig()
        {
            // 初始化默认值
            Name = null;
            ParentName = null;
            CommandName = null;
        }


        /// <summary>
        /// 使用 configValues 初始化 MenuItemConfig
        /// </summary>
        /// <param name="config">一个 key-value 配置</param>
        public MenuItemConfig(Dictionary<string, object> config)
            : base(config)
        {
        }


        /// <summary>
        /// 使用菜单项的名字、上级菜单项的名字及命令的名字进行初始化
        /// </summary>
        /// <param name="name">菜单项的名字</param>
        /// <param name="parentName">上级菜单项的名字，null 时在菜单栏上</param>
        /// <param name="commandName">命令的名字，null 时为以名字为文本的标题</param>
        public MenuItemConfig(string name,
            string parentName,
            string commandName)
        {
            Name = name;
            ParentName = parentName;
            CommandName = commandName;
        }

        #endregion

        #region 公共属性
        /// <summary>
        /// Each property's value is stored under one of these keys in the inherited key-value
        /// store.
        /// </summary>
        private const string keyName = "Name";
        private const string keyParentName = "ParentName";
        private const string keyCommandName = "CommandName";

        /// <summary>
        /// 菜单项名字
        /// </summary>
        public string Name
        {
            // The `as string` cast means a stored value that is not a string reads back as null
            // rather than throwing.
            get { return this[keyName] as string; }
            set { this[keyName] = value; }
        }


        /// <summary>
        /// 上级菜单项的名字
        /// </summary>
        public string ParentName
        {
            // When this is null, or names no item placed before this one in the configuration, the
            // item goes straight onto the menu bar.
            get { return this[keyParentName] as string; }
            set { this[keyParentName] = value; }
        }


        /// <summary>
        /// 所执行命令的名字
        /// </summary>
        public string CommandName
        {
            // When this is null, the item gets no command and is only a heading whose text is
            // Name.
            get { return this[keyCommandName] as string; }
            set { this[keyCommandName] = value; }
        }

        #endregion

        #region IKeyContainer<string> 成员

        /// <summary>
        /// Key reads and writes the same stored value as Name, so renaming the item changes its key
        /// and setting Key renames it.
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

        #region ICopyable<MenuItemConfig> 成员

        /// <summary>
        /// Returns false and leaves this item unchanged when other is null. Otherwise it takes over
        /// other's whole Configs value and returns true.
        /// </summary>
        public bool Copy(MenuItemConfig other)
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
