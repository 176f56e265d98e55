/*
 * Attributes that map entity classes to tables and properties to columns. TableMap names a table
 * and its primary key columns, which are passed as trailing arguments. ColumnMap has a short form
 * with only column, table and description, and a full form that also sets type, nullability and
 * length. Both attributes expose only getters and are inherited by subclasses, and
 * EntityBase.Validate reads IsNullable and Length.
 */
using System;
using System.Data;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 实体类对应的表名和主键名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TableMapAttribute : Attribute
    {
        private string tableName;
        private string[] primaryKeys;

        /// <summary>
        /// Called with no key names, params gives an empty array, so PrimaryKeys is then empty
        /// rather than null.
        /// </summary>
        public TableMapAttribute(string tableName, params string[] primaryKeys)
        {
            this.tableName = tableName;
            this.primaryKeys = primaryKeys;
        }

        public string TableName
        {
            get { return tableName; }
        }

        public string[] PrimaryKeys
        {
            get { return primaryKeys; }
        }
    }

    /// <summary>
    /// 属性对应的列：列名、表名、类型、可否为空、说明、长度
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ColumnMapAttribute : Attribute
    {
        private string columnName;
        private string tableName;
        private DbType dbType;
        private bool isNullable;
        private string description;
        private int length;

        public ColumnMapAttribute(string columnName, string tableName, string description)
        {
            this.columnName = columnName;
            this.tableName = tableName;
            this.description = description;
            // The short form counts as nullable, so Validate skips the null check for it; dbType
            // stays AnsiString, the enum's zero value, and Length stays 0, which means no limit.
            this.isNullable = true;
        }

        public ColumnMapAttribute(string columnName, string tableName, DbType dbType, bool isNullable, string description, int length)
        {
            this.columnName = columnName;
            this.tableName = tableName;
            this.dbType = dbType;
            this.isNullable = isNullable;
            this.description = description;
            this.length = length;
        }

        public string ColumnName
        {
            get { return columnName; }
        }

        public string TableName
        {
            get { return tableName; }
        }

        public DbType DbType
        {
            get { return dbType; }
        }

        public bool IsNullable
        {
            get { return isNullable; }
        }

        public string Description
        {
            get { return description; }
        }

        public int Length
        {
            get { return length; }
        }
    }
}
