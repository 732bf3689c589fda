// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
namespace Chris.Util
{
    /// <summary>
    /// 从 XML 配置文件加载配置项列表，并保存回去
    /// </summary>
    public abstract class ConfigManagerLoaderSaverFromXmlConfigFile<TManager, TConfig> : ILoadable
        where TManager : Manager<TConfig>
    {
        private TManager manager;

        public TManager Manager
        {
            get { return manager; }
            set { manager = value; }
        }

        public abstract bool Load(XmlConfigFile configFile);

        public abstract bool Save(XmlConfigFile configFile);

        public bool Load(string filePath, object manager)
        {
            this.manager = manager as TManager;
            return this.manager != null && Load(new XmlConfigFile(filePath));
        }

        public bool Save(string filePath, object manager)
        {
            this.manager = manager as TManager;
            if (this.manager == null)
            {
                return false;
            }
            XmlConfigFile configFile = new XmlConfigFile(filePath);
            if (!Save(configFile))
            {
                return false;
            }
            configFile.Save();
            return true;
        }
    }
}
