/*
 * Describes named command parameters for IDataAccess: a name, a value, a direction and an optional
 * numeric database type code. The constructor that takes a type name resolves it through
 * DataAccessFactory. On every such call this reads configuration, loads the configured class's
 * assembly and scans it for an IDbTypeEnum, so it throws when configuration is missing.
 * QueryParameterCollection keeps insertion order, and its name lookup is a linear scan. Both types
 * are marked Serializable.
 */
using System;
using System.Collections;
using System.Data;

namespace Sylatro.Data
{
    /// <summary>
    /// 查询参数
    /// </summary>
    [Serializable]
    public class QueryParameter
    {
        private string parameterName;
        private object value;
        /// <summary>
        /// Stays Input unless a constructor that takes a direction, or the Direction setter,
        /// changes it.
        /// </summary>
        private ParameterDirection direction = ParameterDirection.Input;
        /// <summary>
        /// Stays null unless the type-name constructor or the setter fills it.
        /// </summary>
        private int? dbType;

        public QueryParameter(string parameterName, object value)
        {
            this.parameterName = parameterName;
            this.value = value;
        }

        public QueryParameter(string parameterName, object value, ParameterDirection direction)
            : this(parameterName, value)
        {
            this.direction = direction;
        }

        /// <summary>
        /// 指定数据库类型名称（如"VARCHAR"、"INTEGER"、"TIMESTAMP"）的参数，
        /// 名称由当前配置的数据访问所带的IDbTypeEnum转换成类型枚举值
        /// </summary>
        public QueryParameter(string parameterName, object value, string dbType, ParameterDirection direction)
            : this(parameterName, value, direction)
        {
            // Each call creates a new IDbTypeEnum by reflection. It throws
            // ConfigurationErrorsException when DataAccessType is unset or its assembly has no
            // implementation.
            this.dbType = DataAccessFactory.instance.CreateDbTypeEnum().GetTypeEnum(dbType);
        }

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public ParameterDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// 具体数据库的类型枚举值（见IDbTypeEnum），null表示由值推断
        /// </summary>
        public int? DbType
        {
            get { return dbType; }
            set { dbType = value; }
        }
    }

    /// <summary>
    /// 查询参数集合，按加入的顺序保存
    /// </summary>
    [Serializable]
    public class QueryParameterCollection : CollectionBase
    {
        public QueryParameterCollection()
        {
        }

        public QueryParameterCollection(int capacity)
        {
            // Only reserves room in the inner list; Count stays 0.
            this.InnerList.Capacity = capacity;
        }

        /// <summary>
        /// 以给定的参数按顺序建立集合
        /// </summary>
        public QueryParameterCollection(params QueryParameter[] parameters)
        {
            // Adds the parameters in array order, so parameters[0] becomes this[0]. A call with no
            // arguments resolves to the parameterless constructor.
            foreach (QueryParameter parameter in parameters)
            {
                this.Add(parameter);
            }
        }

        public QueryParameter this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
            // CollectionBase list.
            get { return (QueryParameter)this.List[index]; }
            set { this.List[index] = value; }
        }

        public QueryParameter this[string parameterName]
        {
            get
            {
                // Names are compared with ==, which is ordinal and case-sensitive. With duplicate
                // names, the one added first is returned. No match returns null.
                foreach (QueryParameter p in this.List)
                {
                    if (p.ParameterName == parameterName) return p;
                }
                return null;
            }
        }

        public QueryParameter Add(QueryParameter parameter)
        {
            // Duplicate names are not rejected; a later duplicate is never returned by the name
            // indexer.
            this.List.Add(parameter);
            return parameter;
        }

        public QueryParameter Add(string parameterName, object value)
        {
            // This overload leaves the direction as Input and DbType as null.
            return this.Add(new QueryParameter(parameterName, value));
        }

        public QueryParameter Add(string parameterName, object value, ParameterDirection direction)
        {
            return this.Add(new QueryParameter(parameterName, value, direction));
        }
    }
}
