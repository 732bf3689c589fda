// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System;
using System.Reflection;

namespace Chris.Util
{
    public static class TypeHelper
    {
        /// <summary>
        /// 按带程序集的类型名或在已加载的程序集中按全名找类型，找不到时取得 null
        /// </summary>
        internal static Type FindType(string typeName)
        {
            if (typeName == null)
            {
                return null;
            }
            Type type = Type.GetType(typeName, false);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName, false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// 创建所名类型的实例，类型名为 null、找不到类型或不能创建时取得 null
        /// </summary>
        public static object CreateInstance(string typeName)
        {
            Type type = FindType(typeName);
            if (type == null)
            {
                return null;
            }
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
