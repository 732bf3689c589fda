// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System;
using System.Collections.Generic;
using System.IO;

namespace Chris.Util
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// 取得 path 相对于目录 directory 的路径；两者不在同一根下时取得 path 本身
        /// </summary>
        public static string GetRelativePath(string directory, string path)
        {
            char separator = Path.DirectorySeparatorChar;
            string[] from = Path.GetFullPath(Path.Combine(directory, ".")).TrimEnd(separator).Split(separator);
            string[] to = Path.GetFullPath(path).Split(separator);
            int common = 0;
            while (common < from.Length && common < to.Length && from[common] == to[common])
            {
                common++;
            }
            if (common == 0)
            {
                return path;
            }
            List<string> parts = new List<string>();
            for (int i = common; i < from.Length; i++)
            {
                parts.Add("..");
            }
            for (int i = common; i < to.Length; i++)
            {
                parts.Add(to[i]);
            }
            return string.Join(separator.ToString(), parts.ToArray());
        }
    }
}
