/*
 * Describes one command as entries in the inherited Config store: its display name, mnemonic,
 * shortcut, tooltip, image path, the type to create and that type's parameters. Each property
 * reads through this[key] and writes into Configs, so anything that loads or copies the entries
 * also carries these values. Derived results are built on demand: Text adds the mnemonic marker,
 * Image reads the file once, and LoadCommand creates the command object once and hands it the name
 * and parameters. Visible and Enabled are kept outside Configs and raise events, so the items
 * listed in RelativeItems can follow them.
 */
using System;
using System.Collections.Generic;
using Chris.Util;
using System.Drawing;
using System.Windows.Forms;

namespace MFrame.Core
{
    /// <summary>
    /// 命令配置项
    /// </summary>
    public class CommandConfig : Config, IKeyContainer<string>, ICopyable<CommandConfig>
    {
        #region 构造函数

        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public CommandConfig()
        {
            // 初始化默认值
            Name = null;
            // Like the Name line above, each assignment goes through a setter, so every known key
            // gets an entry in Configs even when its value is null.
            Mnemonic = null;
            ImageFilePath = null;
            ShortcutKeys = null;
            ToolTipText = null;
            CommandTypeName = null;
        }


        /// <summary>
        /// 使用 configValues 初始化 CommandConfig
        /// </summary>
        /// <param name="configs">一个 key-value 配置</param>
        public CommandConfig(Dictionary<string, object> configs)
            : base(configs)
        {
            // 但在这之前需要验证外来的配置是否完全
            if (Name == null)
            {
                // Only keys that are missing or null are written here. Values that came in through
                // configs are kept, and each known key ends up with an entry.
                Name = null;
            }
            if (Mnemonic == null)
            {
                Mnemonic = null;
            }
            if (ImageFilePath == null)
            {
                ImageFilePath = null;
            }
            if (ShortcutKeys == null)
            {
                ShortcutKeys = null;
            }
            if (ToolTipText == null)
            {
                ToolTipText = null;
            }
            if (CommandTypeName == null)
            {
                CommandTypeName = null;
            }
        }


        /// <summary>
        /// 使用图片项目的名字及命令类型的名字进行初始化
        /// </summary>
        /// <param name="name">图片项目的名字</param>
        /// <param name="commandTypeName">命令类型的名字</param>
        public CommandConfig(string name,
            char? mnemonic,
            string imageFilePath,
            int? shortcutKeys,
            string toolTipText,
            string commandTypeName)
        {
            // Values are stored as given, without checks. Text and Image treat a null name or path
            // as absent.
            Name = name;
            Mnemonic = mnemonic;
            ImageFilePath = imageFilePath;
            ShortcutKeys = shortcutKeys;
            ToolTipText = toolTipText;
            CommandTypeName = commandTypeName;
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// Keys under which each property is stored in Configs. CommandParam is stored there too,
        /// but no constructor takes it.
        /// </summary>
        private const string keyName = "Name";
        private const string keyMnemonic = "Mnemonic";
        private const string keyShortcutKeys = "ShortcutKeys";
        private const string keyImageFilePath = "ImageFilePath";
        private const string keyToolTipText = "ToolTipText";
        private const string keyCommandTypeName = "CommandTypeName";
        private const string keyCommandParam = "CommandParam";

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return this[keyName] as string; }
            set { this.Configs[keyName] = value; }
        }


        /// <summary>
        /// 助记符
        /// </summary>
        public char? Mnemonic
        {
            // A stored value that is not a char reads as null, and Text then ignores the mnemonic.
            get { return this[keyMnemonic] as char?; }
            set { this.Configs[keyMnemonic] = value; }
        }


        /// <summary>
        /// Builds the menu caption by putting '&amp;' before the first occurrence of the mnemonic
        /// in Name, or by appending it in brackets when Name does not contain it. The search is
        /// case-sensitive. Example: Name "File" with 'F' gives "&amp;File", with 'x' gives
        /// "File(&amp;x)", and with no mnemonic gives "File".
        /// </summary>
        public string Text
        {
            get
            {
                if (Name == null) return null;
                string text = Name;
                char? mnemonic = Mnemonic;
                if (Mnemonic == null)
                {
                    return text;
                }
                int index = text.IndexOf(mnemonic.Value);
                if (index >= 0)
                {
                    return text.Insert(index, "&");
                }
                else
                    return text + "(&" + mnemonic.Value + ")";
            }
        }


        /// <summary>
        /// 快捷键
        /// </summary>
        public int? ShortcutKeys
        {
            // Holds the shortcut as a plain int. A stored value of any other type reads as null.
            get { return this[keyShortcutKeys] as int?; }
            set { this.Configs[keyShortcutKeys] = value; }
        }


        /// <summary>
        /// 图片文件路径
        /// </summary>
        public string ImageFilePath
        {
            get { return this[keyImageFilePath] as string; }
            set { this.Configs[keyImageFilePath] = value; }
        }
        private Image image;
        /// <summary>
        /// Loaded lazily from ImageFilePath on first read and then cached, so changing the path
        /// afterwards does not change the image. A failed load is swallowed and leaves the cache
        /// null, so the next read tries the file again.
        /// </summary>
        public Image Image
        {
            get
            {
                if (image== null && ImageFilePath != null)
                {
                    try
                    {
                        image = Image.FromFile(ImageFilePath);
                    }
                    catch { }
                }
                return image;
            }
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        public string ToolTipText
        {
            get { return this[keyToolTipText] as string; }
            set { this.Configs[keyToolTipText] = value; }
        }


        /// <summary>
        /// 命令类型名
        /// </summary>
        public string CommandTypeName
        {
            get { return this[keyCommandTypeName] as string; }
            set { this.Configs[keyCommandTypeName] = value; }
        }


        /// <summary>
        /// 命令参数
        /// </summary>
        public Config CommandParam
        {
            get { return this[keyCommandParam] as Config; }
            set { this.Configs[keyCommandParam] = value; }
        }

        /// <summary>
        /// Kept in a field rather than in Configs, so Copy does not carry it over.
        /// </summary>
        private object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        #endregion

        #region IKeyContainer<string> 成员

        /// <summary>
        /// Key is simply Name, so a string-keyed manager finds this config by its name.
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

        #region ICopyable<CommandConfig> 成员

        /// <summary>
        /// Takes over the other config's entries through the Configs setter, and returns false and
        /// changes nothing for null. Tag, the cached image, the loaded command and the Visible and
        /// Enabled states are not part of Configs and stay as they were.
        /// </summary>
        public bool Copy(CommandConfig other)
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

        /// <summary>
        /// Cache for the object that LoadCommand creates.
        /// </summary>
        private object command;

        /// <summary>
        /// 根据 CommandTypeName 和 CommandParam
        /// 加载命令
        /// </summary>
        public object LoadCommand()
        {
            // Creation happens once per config. If it yields null, the field stays null and the
            // next call tries again.
            if (command == null)
            {
                command = TypeHelper.CreateInstance(CommandTypeName);
                // Only objects that implement ICommand get the name and parameters. Any other
                // object is returned without setup.
                if (command is ICommand)
                {
                    ((ICommand)command).CommandName = Name;
                    if (CommandParam != null)
                    {
                        (command as IParamContainer).Param = this.CommandParam.Configs;
                    }
                }
            }
            return command;
        }

        private List<object> relativeItems = new List<object>();
        //使用添加菜单项和工具项者设置此对象！这个对象用来关联所有相关的工具菜单项
        //比如：程序退出之后可以同步地禁止可用性
        public List<object> RelativeItems
        {
            get { return relativeItems; }
        }

        #region VisibleChanged

        /// <summary>
        /// Defaults to true. VisibleChanged is raised only when the value actually changes, so
        /// setting the same value twice fires once.
        /// </summary>
        public virtual bool Visible
        {
            get 
            {
                return visible;
            }
            set 
            {
                if (visible != value)
                {
                    visible = value;
                    fireVisibleChanged();
                }
            }
        }
        private bool visible = true;

        public event EventHandler VisibleChanged;

        private void fireVisibleChanged()
        {
            if (VisibleChanged != null)
            {
                VisibleChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region EnabledChanged

        /// <summary>
        /// Defaults to true. EnabledChanged is raised only on an actual change.
        /// </summary>
        public virtual bool Enabled
        {
            get 
            {
                return enabled;
            }
            set 
            {
                if (enabled != value)
                {
                    enabled = value;
                    fireEnabledChanged();
                }
            }
        }

        private bool enabled = true;

        public event EventHandler EnabledChanged;

        private void fireEnabledChanged()
        {
            if (EnabledChanged != null)
            {
                EnabledChanged(this, EventArgs.Empty);
            }
        }
        #endregion

    }
}
