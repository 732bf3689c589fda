// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System.Collections.Generic;

namespace Chris.Util
{
    public class Manager<T> : List<T>
    {
    }
}
