/*
 * Object model of a .con file as XmlSerializer reads it. ConfigData holds a list of DataEntry
 * items, and each item is a name with a SqlEntry whose CustomSql is the statement text.
 * XmlOperator either returns the file's text unchanged or deserializes the file into this model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SystemFramework.ConConfig
{
    /// <summary>
    /// 一个.con配置文件的内容：若干数据项
    /// </summary>
    [Serializable]
    public class ConfigData
    {
        /// <summary>
        /// Starts as an empty list, so a file with no entries gives an empty list rather than null.
        /// </summary>
        private List<DataEntry> dataEntityList = new List<DataEntry>();

        /// <summary>数据项</summary>
        public List<DataEntry> DataEntityList
        {
            get { return dataEntityList; }
            set { dataEntityList = value; }
        }
    }

    /// <summary>
    /// 配置文件中的一个数据项：名称和它的语句
    /// </summary>
    [Serializable]
    public class DataEntry
    {
        private string name;
        /// <summary>
        /// Starts non-null, so Sql.CustomSql can be read even when an entry has no Sql element;
        /// CustomSql is then null.
        /// </summary>
        private SqlEntry sql = new SqlEntry();

        /// <summary>数据项名称</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>数据项的语句</summary>
        public SqlEntry Sql
        {
            get { return sql; }
            set { sql = value; }
        }
    }

    /// <summary>
    /// 数据项的语句
    /// </summary>
    [Serializable]
    public class SqlEntry
    {
        private string customSql;

        /// <summary>自定义的SQL语句</summary>
        public string CustomSql
        {
            get { return customSql; }
            set { customSql = value; }
        }
    }

    /// <summary>
    /// 读取.con配置文件（ConfigData的XML序列化形式）
    /// </summary>
    public class XmlOperator
    {
        /// <summary>
        /// Built once and reused by every Load call on any XmlOperator instance.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));

        /// <summary>
        /// 配置文件的全文
        /// </summary>
        public string GetXml(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// 把配置文件读成ConfigData
        /// </summary>
        public ConfigData Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // Deserialize throws InvalidOperationException when the XML does not fit
                // ConfigData; the using still closes the file.
                return (ConfigData)serializer.Deserialize(stream);
            }
        }
    }
}
