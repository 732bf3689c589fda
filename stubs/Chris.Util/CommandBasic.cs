// 替身：代替 Chris.Util 工具库（其作者自有的库，无处可取），只按 MFrame 的调用写成。
using System.Collections.Generic;

namespace Chris.Util
{
    public class CommandBasic : ICommand, IParamContainer
    {
        private string commandName;

        public string CommandName
        {
            get { return commandName; }
            set { commandName = value; }
        }

        private Dictionary<string, object> param = new Dictionary<string, object>();

        public Dictionary<string, object> Param
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// 基本命令什么也不做
        /// </summary>
        public virtual bool Execute()
        {
            return false;
        }
    }
}
