// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
namespace Chris.Util
{
    public class KeyStringManager<T> : Manager<T>
        where T : class, IKeyContainer<string>
    {
        /// <summary>
        /// 按键查找，没有时取得 null
        /// </summary>
        public T this[string key]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Key == key)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
    }
}
