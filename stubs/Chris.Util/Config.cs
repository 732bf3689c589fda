// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System.Collections.Generic;

namespace Chris.Util
{
    /// <summary>
    /// 键值配置
    /// </summary>
    public class Config
    {
        public Config()
        {
            configs = new Dictionary<string, object>();
        }

        public Config(Dictionary<string, object> configs)
        {
            this.configs = configs;
        }

        private Dictionary<string, object> configs;

        public Dictionary<string, object> Configs
        {
            get { return configs; }
            set { configs = value; }
        }

        /// <summary>
        /// 没有该键时取得 null
        /// </summary>
        public object this[string key]
        {
            get { return configs.ContainsKey(key) ? configs[key] : null; }
            set { configs[key] = value; }
        }
    }
}
