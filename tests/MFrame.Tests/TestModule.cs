/*
 * A module type for the tests; it only holds Param, which MainFormTests reads to see what the
 * module was given.
 */
using System.Collections.Generic;
using Chris.Util;

namespace MFrame.Tests
{
    /// <summary>
    /// 测试用的模块插件
    /// </summary>
    public class TestModule : IParamContainer
    {
        private Dictionary<string, object> param;

        public Dictionary<string, object> Param
        {
            get { return param; }
            set { param = value; }
        }
    }
}
