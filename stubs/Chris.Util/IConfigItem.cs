// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System.Xml;

namespace Chris.Util
{
    /// <summary>
    /// 自己写出和读入其子元素的配置项
    /// </summary>
    public interface IConfigItem
    {
        bool AddValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.AddValueObject callBack);

        bool GetValue(XmlConfigFile configFile, XmlElement item, XmlConfigFile.GetValueObject callBack);
    }
}
