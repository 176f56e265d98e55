/*
 * Reads and writes IF_CASE rows through the IDataAccess passed to the constructor. The three write
 * methods take a DataSet and run one parameterized statement per row of its "IF_CASE" table; each
 * ParamField pairs a parameter with the DataRow column that supplies its value. The query methods
 * fill DataSets under the table name "IF_CASE". FindAll and FindByReportID leave out rows with
 * STATE -1, while the key and type lookups include them. FindByReportID lists the cases of one
 * type and flags, in SEL, those linked to a given report through IF_SUFFERCASE.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Infection;
using EntityDAO.His.Infection;

namespace EntityDAO.His.Infection
{
    /// <summary>
    /// 传染病登记中心Case的数据访问类。
    /// </summary>
    public class CaseDAO
    {  


        /// <summary>
        /// Database access object from the constructor, used by every method.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 带数据库参数的构造函数。
        /// </summary>
        /// <param name="data">数据库操作对象</param>
        public CaseDAO(IDataAccess data)
        {
            this.data = data;
        }


        #region 变更Entity对象

        /// <summary>
        /// 插入一个Entity，配置SQL语句。
        /// </summary>
        /// <param name="entityData">Entity对象</param>
        public void insertEntity(DataSet entityData)
        {            
            try
            {
			    // The SqlStruct carries the statement text together with the mapping from each
			    // parameter to its source column in a DataRow.
			    SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO IF_CASE(CASEID,CASENAME, CASETYPE, STATE) values (@CASEID,@CASENAME, @CASETYPE, @STATE)";
					
                sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@CASENAME", "CASENAME"),
					new ParamField("@CASETYPE", "CASETYPE"),
					new ParamField("@STATE", "STATE"),
					new ParamField("@CASEID", "CASEID"),
				};
				// Every row of the "IF_CASE" table is executed, whatever its RowState. A missing
				// table yields null from the Tables indexer, and the loop's failure is wrapped in
				// LogonException. If one row fails, the rows before it have already been executed.
				foreach(DataRow dr in entityData.Tables["IF_CASE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlStruct);
				}
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改一个Entity。
        /// </summary>
        /// <param name="entityData">Entity对象</param>
        public void updateEntity(DataSet entityData)
        {            
            try
            {
			    SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "UPDATE IF_CASE SET CASENAME=@CASENAME,CASETYPE=@CASETYPE,STATE=@STATE where  CASEID=@CASEID ";
                sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@CASENAME", "CASENAME"),
					new ParamField("@CASETYPE", "CASETYPE"),
					new ParamField("@STATE", "STATE"),
					new ParamField("@CASEID", "CASEID"),
				};
				// Each row updates the record whose CASEID it holds; a row with an unknown CASEID
				// changes nothing, and no count is returned.
				foreach(DataRow dr in entityData.Tables["IF_CASE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlStruct);
				}
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 刪除一個Entity。
        /// </summary>
        /// <param name="entityData">Entity對象</param>
        public void deleteEntity(DataSet entityData)
        {            
            try
            {
			    SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM IF_CASE  where CASEID=@CASEID ";
                // Only CASEID is mapped, so the other columns of each row are ignored when
                // deleting.
                sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@CASEID", "CASEID"),
				};
				foreach(DataRow dr in entityData.Tables["IF_CASE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlStruct);
				}
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查詢方法

        /// <summary>
        /// 根据主键查询。
        /// </summary>
        /// <param name="KeyValue">Entity主键对象</param>        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Only the first element of KeyValue is used; an empty list makes the index throw
            // ArgumentOutOfRangeException, which is wrapped in LogonException.
            string strSql = string.Empty;
			QueryParameterCollection parameters;
            DataSet ds = new DataSet();
            
            try
            {
				strSql = "SELECT CASEID,CASENAME,CASETYPE,STATE from IF_CASE WHERE CASEID=@CASEID ";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@CASEID", KeyValue[0]);
				
				// The rows land in the local ds under "IF_CASE", and that DataSet is returned.
				data.ExecuteDataset(strSql, parameters, ds, "IF_CASE");
				return ds;	
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		/// <summary>
        /// 根据主键查询一个Entity。
        /// </summary>
		/// <param name="strKeyValue">Entity主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {                        
            try
            {
			    string strSql = string.Empty;
			    // Same query as the ArrayList overload, taking the key value directly.
			    strSql = "SELECT CASEID,CASENAME,CASETYPE,STATE FROM IF_CASE  WHERE  CASEID=@CASEID ";
			    QueryParameterCollection parameters = new QueryParameterCollection(1);   
			    parameters.Add("@CASEID", strKeyValue);  
			    DataSet ds = new DataSet();
                data.ExecuteDataset(strSql,parameters, ds, "IF_CASE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据疾病类型查询并返回一个DataSet。
        /// </summary>
        /// <param name="type">疾病类型</param>
        /// <returns>DataSet对象</returns>
        public DataSet FindByCaseType(int type)
        {            
            try
            {
                string strSql = string.Empty;
                // IF_CASE.* returns every column, and rows with STATE -1 are not filtered out
                // here.
                strSql = "SELECT IF_CASE.* FROM IF_CASE where CASETYPE = @TYPE";

			    QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@TYPE", type);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql,parameters, ds, "IF_CASE");
                return ds;
            }
            catch (Exception e)
            {
               throw new LogonException(e.Message, e);
            }
        }
		
        /// <summary>
        /// 查询所有Entity并返回DataSet。
        /// </summary>
        /// <returns>DataSet对象</returns>
        public DataSet FindAll()
        { 
            try
            {
                string strSql = string.Empty;
            
			    // A CaseData is filled and returned as a DataSet, so callers may cast the result
			    // back to CaseData.
			    CaseData ds = new CaseData();
                // Rows with STATE -1 are excluded, and the result is sorted by CASEID.
                strSql = "SELECT CASEID,CASENAME,CASETYPE,STATE from IF_CASE where STATE != -1 order by CASEID";
			    data.ExecuteDataset(strSql, ds, "IF_CASE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 删法根据ID删除数据
        /// <summary>
        /// 根据主键刪除一个Entity。
        /// </summary>
		/// <param name="strKeyValue">Entity主键值</param>
        /// <returns></returns>
        public void DeleteByPrimaryKey(object strKeyValue)
        {                        
			string strSql = string.Empty;
            try
            {
                strSql = "Delete FROM IF_CASE  WHERE  CASEID=@CASEID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@CASEID", strKeyValue);
                // No row count is returned, so deleting an unknown CASEID passes silently.
                data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 统计查询
        /// <summary>
        /// 统计疾病类型统计
        /// </summary>
        /// <param name="rid">报卡ID</param>
        /// <param name="type">疾病类型</param>
        /// <returns></returns>
        public DataSet FindByReportID(int rid,int type)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The REPORTID test sits in the LEFT JOIN's ON clause rather than the WHERE, so
                // every active case of the type appears. SEL is 1 for cases linked to the report
                // and 0 otherwise. For example, report 5 with type 2 cases A and B, where
                // IF_SUFFERCASE holds only (5, A), gives A with SEL 1 and B with SEL 0. A case
                // linked twice to the same report appears twice.
                strSql = "SELECT IF_CASE.CASENAME,IF_CASE.CASEID,(case when IF_SUFFERCASE.CASEID is null then 0 else 1 end) as SEL " +
                         " from IF_CASE left join IF_SUFFERCASE on IF_SUFFERCASE.CASEID = IF_CASE.CASEID and IF_SUFFERCASE.REPORTID = @REPORTID" +
                         " where IF_CASE.CASETYPE = @TYPE and IF_CASE.STATE != -1";


                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@REPORTID", rid);
                parameters.Add("@TYPE", type);
                // Returns what ExecuteDataset returns after filling the "IF_CASE" table of ds.
                return data.ExecuteDataset(strSql, parameters, ds, "IF_CASE");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #endregion
    }
}
