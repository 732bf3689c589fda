using Chris.Util;

namespace MFrame.Core
{
    /// <summary>
    /// 用户选项
    /// </summary>
    public class UserOption : Config
    {
    }
}
