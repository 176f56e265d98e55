/*
 * Carries a statement and its ordered list of placeholder-to-field pairs. SqlGenerator produces
 * it, and IDataAccess.ExecuteNonQuery takes it together with a DataRow. ParamField is read-only
 * after construction; SqlStruct can be changed through its setters.
 */
namespace Sylatro.Data
{
    /// <summary>
    /// 参数与数据行字段的对应
    /// </summary>
    [System.Serializable]
    public class ParamField
    {
        private string paramName;
        private string fieldName;

        public ParamField(string paramName, string fieldName)
        {
            this.paramName = paramName;
            this.fieldName = fieldName;
        }

        /// <summary>
        /// 参数名，第二个字符为'_'时取数据行的原始值
        /// </summary>
        public string ParamName
        {
            get { return paramName; }
        }

        /// <summary>
        /// 数据行的字段名
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
        }
    }

    /// <summary>
    /// SQL语句及其参数字段
    /// </summary>
    [System.Serializable]
    public class SqlStruct
    {
        private string sqlString;
        /// <summary>
        /// Defaults to an empty array, so ParamFields is non-null after the parameterless
        /// constructor. The other constructor and the setter can still store null.
        /// </summary>
        private ParamField[] paramFields = new ParamField[0];

        public SqlStruct()
        {
        }

        public SqlStruct(string sqlString, ParamField[] paramFields)
        {
            this.sqlString = sqlString;
            // The array reference is stored as given, so later changes to that array show through
            // ParamFields.
            this.paramFields = paramFields;
        }

        public string SqlString
        {
            get { return sqlString; }
            set { sqlString = value; }
        }

        public ParamField[] ParamFields
        {
            get { return paramFields; }
            set { paramFields = value; }
        }
    }
}
