/*
 * Reads a named section of the running application's config file into a typed object by
 * reflection. Each Read loads the file again, so nothing is cached and later edits are seen. A
 * missing file or section gives null. A missing section class or a value that won't convert
 * throws. RegisterConfigurationData is one such target type, filled from a section's Crypto
 * attribute.
 */
using System;
using System.Reflection;
using System.Xml;

namespace Sylatro.ConfigurationManagement
{
    /// <summary>
    /// 读取配置文件中applicationConfigurationManagement下的配置节。
    /// 节sectionName读成本命名空间中的类sectionName + "Data"，节的各属性赋给同名的公共属性。
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// 读取配置节，配置文件或节不存在时为null
        /// </summary>
        public static object Read(string sectionName)
        {
            // Uses the config file of the current AppDomain; when that file doesn't exist, Read
            // returns null instead of throwing.
            string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (!System.IO.File.Exists(configFile)) return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);
            XmlNode node = doc.SelectSingleNode("configuration/applicationConfigurationManagement/" + sectionName);
            if (node == null) return null;

            // throwOnError is true, so a missing class throws TypeLoadException. For example,
            // "RegisterConfiguration" resolves to RegisterConfigurationData. The class needs a
            // public parameterless constructor for CreateInstance.
            Type type = typeof(ConfigurationManager).Assembly.GetType(typeof(ConfigurationManager).Namespace + "." + sectionName + "Data", true);
            object section = Activator.CreateInstance(type);
            foreach (XmlAttribute attribute in node.Attributes)
            {
                // GetProperty matches names case-sensitively; an attribute with no matching
                // writable property is skipped.
                PropertyInfo property = type.GetProperty(attribute.Name);
                if (property != null && property.CanWrite)
                {
                    // ChangeType turns the attribute text into the property type, so a string
                    // property gets the text unchanged, while "abc" for an int property throws
                    // FormatException.
                    property.SetValue(section, Convert.ChangeType(attribute.Value, property.PropertyType), null);
                }
            }
            return section;
        }
    }

    /// <summary>
    /// 注册信息配置节RegisterConfiguration
    /// </summary>
    [Serializable]
    public class RegisterConfigurationData
    {
        /// <summary>
        /// Backing field for Crypto; it holds the attribute text exactly as read.
        /// </summary>
        private string crypto;

        /// <summary>加密的注册信息</summary>
        public string Crypto
        {
            get { return crypto; }
            set { crypto = value; }
        }
    }
}
