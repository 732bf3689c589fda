// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
namespace Chris.Util
{
    /// <summary>
    /// 每个 T 共用一个实例
    /// </summary>
    public static class Singleton<T>
        where T : class, new()
    {
        private static readonly object locker = new object();
        private static T instance;

        public static T GetInstance()
        {
            lock (locker)
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
