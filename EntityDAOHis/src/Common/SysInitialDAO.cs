/*
 * Queries the T_TABLE_DICTIONARY catalogue for lists of table names and owning systems, and runs
 * the PH_CLEARDBF stored procedure for a chosen system and code table. Each query fills a fresh
 * untyped DataSet under the table name T_TABLE_DICTIONARY. None of these methods catches
 * exceptions, so errors from the data layer reach the caller as thrown.
 */
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class SysInitialDAO
    {
        /// <summary>
        /// Set only by the constructor that takes it; the parameterless constructor leaves every
        /// method without a data source.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        #region 构造
        public SysInitialDAO()
        { }
        public SysInitialDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        /// <summary>
        /// 代码字典类型名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindCommonNameType()
        {
            string sqlText = "";

            DataSet entityData = new DataSet();
            // Returns only catalogue entries of type '代码', as CHINESENAME, TABLETYPE and TABLENAME
            // columns.
            sqlText = "SELECT CHINESENAME,TABLETYPE,TABLENAME FROM T_TABLE_DICTIONARY WHERE TABLETYPE = '代码' ORDER BY TABLETYPE";
            data.ExecuteDataset(sqlText, entityData, "T_TABLE_DICTIONARY");

            return entityData;
        }

        /// <summary>
        /// 系统名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindSystem()
        {
            string sqlText = "";

            DataSet entityData = new DataSet();
            // DISTINCT yields one row per VESTSYSTEM value, including one row for null if any
            // entry has none.
            sqlText = "SELECT DISTINCT VESTSYSTEM FROM T_TABLE_DICTIONARY ";
            data.ExecuteDataset(sqlText, entityData, "T_TABLE_DICTIONARY");

            return entityData;
        }
        /// <summary>
        /// 检索系统字典名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindDicNameType()
        {
            string sqlText = "";

            DataSet entityData = new DataSet();
            // The same three columns as FindCommonNameType, limited to the '标准字典' type.
            sqlText = "SELECT CHINESENAME,TABLETYPE,TABLENAME FROM T_TABLE_DICTIONARY WHERE TABLETYPE = '标准字典' ORDER BY TABLETYPE";
            data.ExecuteDataset(sqlText, entityData, "T_TABLE_DICTIONARY");

            return entityData;
        }

        public DataSet FindDicNameCommonName()
        {
            string sqlText = "";

            DataSet entityData = new DataSet();
            // Combines both catalogue types; ordering by TABLETYPE keeps the two groups together
            // in the result.
            sqlText = "SELECT CHINESENAME,TABLETYPE,TABLENAME FROM T_TABLE_DICTIONARY WHERE (TABLETYPE = '标准字典'"
                        + "OR TABLETYPE =  '代码') ORDER BY TABLETYPE";
            data.ExecuteDataset(sqlText, entityData, "T_TABLE_DICTIONARY");

            return entityData;
        }
        /// <summary>
        /// 处理基础代码
        /// </summary>
        /// <param name="v_vestsystem">系统</param>
        /// <param name="v_codetable">代码表名</param>
        /// <param name="ERR">返回值</param>
        /// <returns></returns>
        public string DealSysInitial(string v_vestsystem, string v_codetable, int ERR)
        {
            Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection(4);

            Sylatro.Data.QueryParameter parameter = null;


            // An empty string is sent as null, so the procedure receives no system rather than a
            // zero-length one.
            parameter = new Sylatro.Data.QueryParameter("v_vestsystem", v_vestsystem == "" ? null : v_vestsystem, "VARCHAR", ParameterDirection.Input);
            parameters.Add(parameter);


            parameter = new Sylatro.Data.QueryParameter("v_codetable", v_codetable == "" ? null : v_codetable, "VARCHAR", ParameterDirection.Input);
            parameters.Add(parameter);
 

            // Declared as an output parameter, so the value passed in as ERR does not carry the
            // result; the procedure's own value is read back after execution.
            Sylatro.Data.QueryParameter errParameter = new Sylatro.Data.QueryParameter("ERR", ERR, "INTEGER", ParameterDirection.Output);
            parameters.Add(errParameter);

            data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_CLEARDBF", parameters);

            // The procedure's ERR output comes back to the caller as text.
            return errParameter.Value.ToString();
        }
    }
}
