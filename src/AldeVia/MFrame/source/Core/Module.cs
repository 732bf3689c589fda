/*
 * Represents a named module and the collection of its instances. It can be kept in a string-keyed
 * manager, because its Key is its name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Chris.Util;

namespace MFrame.Core
{
    public class Module : IKeyContainer<string>, ICopyable<Module>
    {
        public Module()
        {
        }


        public Module(string name)
        {
            Name = name;
        }


        ///<summary>
        ///模块的名字
        ///</summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Null, empty or whitespace-only names are ignored and the previous name stays.
                // For example, setting "  " after "Log" leaves "Log". An accepted name is stored
                // untrimmed.
                if (value != null && value.Trim().Length > 0)
                {
                    name = value;
                }
            }
        }
        private string name;


        ///<summary>
        ///模块实例配置
        ///</summary>
        public Manager<object> Instances
        {
            get
            {
                return instances;
            }
        }
        private Manager<object> instances
            = new Manager<object>();


        /// <summary>
        /// True once any non-blank name has been set.
        /// </summary>
        public bool IsValid()
        {
            return name != null;
        }

        #region IKeyContainer<string> 成员

        public string Key
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        #endregion

        #region ICopyable<Module> 成员

        /// <summary>
        /// Replaces this module's instances with the other's, but does not copy the name. Returns
        /// false for null.
        /// </summary>
        public bool Copy(Module other)
        {
            if (other != null)
            {
                this.Instances.Clear();
                this.Instances.AddRange(other.Instances);
                return true;
            }
            else
                return false;
        }

        #endregion
    }
}
