/*
 * Holds rows of a system settings table as objects, and a collection finds them by the name in
 * SetContent. Every property is a plain field with a getter and setter. Both classes are
 * Serializable. The name lookup scans the list in insertion order. ConfigureNo and SetType play no
 * part in the lookup, so two rows with different numbers but the same SetContent collide.
 */
using System;
using System.Collections;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 一条系统设置（表T_SYSTEM_CONFIG的一行）
    /// </summary>
    [Serializable]
    public class SystemConfig
    {
        private string configureNo;
        private string setType;
        private string setContent;
        private string defaultValue;
        private string detail;
        private string optionalPara;

        /// <summary>设置编号</summary>
        public string ConfigureNo
        {
            get { return configureNo; }
            set { configureNo = value; }
        }

        /// <summary>设置类别</summary>
        public string SetType
        {
            get { return setType; }
            set { setType = value; }
        }

        /// <summary>设置项的名称，SystemConfigCollection按它查找</summary>
        public string SetContent
        {
            get { return setContent; }
            set { setContent = value; }
        }

        /// <summary>设置值</summary>
        public string DefaultValue
        {
            // The comment calls this the setting value, so callers read the current setting from
            // here.
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>说明</summary>
        public string Detail
        {
            get { return detail; }
            set { detail = value; }
        }

        /// <summary>可选值</summary>
        public string OptionalPara
        {
            get { return optionalPara; }
            set { optionalPara = value; }
        }
    }

    /// <summary>
    /// 系统设置的集合，按设置项名称（SetContent）索引
    /// </summary>
    [Serializable]
    public class SystemConfigCollection : CollectionBase
    {
        /// <summary>
        /// Add does not reject a second setting with the same SetContent; the later one can never
        /// be reached by name.
        /// </summary>
        public void Add(SystemConfig config)
        {
            this.List.Add(config);
        }

        /// <summary>
        /// 名称为setContent的设置，没有时为null
        /// </summary>
        public SystemConfig this[string setContent]
        {
            get
            {
                foreach (SystemConfig config in this.List)
                {
                    // == is ordinal and case-sensitive, so "Price" does not match "PRICE". A null
                    // key matches a setting whose SetContent is null.
                    if (config.SetContent == setContent) return config;
                }
                // A missing name returns null, so callers must check before reading DefaultValue.
                return null;
            }
        }
    }
}
