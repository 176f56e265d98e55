/*
 * Maps rows of the RS_REPORT_PACS table to RSReportPacsData entities and back, through the
 * IDataAccess passed to the constructor. Insert, Update and Delete build parameterised statements
 * keyed on DIAGNOSEID plus APPNO and return what ExecuteNonQuery reports. The Get, GetAll and
 * GetByPrimaryKey overloads compose a SELECT text, read the rows, and turn each one into an entity
 * through the shared private GetData mapper. GetRisResult instead fills a DataSet from a report
 * table joined to patient info. Every public method that touches the database rethrows any failure
 * as a LogonException carrying the original message and exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ErpPad
{
    public class RSReportPacsDAO
    {
        /// <summary>
        /// Shared by every method; the class never opens, closes or disposes it, so connection
        /// lifetime belongs to the caller that supplied it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据库连接</param>
        public RSReportPacsDAO(IDataAccess data)
        {
            // Stored as given with no null check, so a null only fails when the first query runs.
            this.data = data;
        }
        /// <summary>
        /// Used by all the list and key readers: it maps the current row with no extra per-row
        /// hook.
        /// </summary>
        private RSReportPacsData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// 返回一行数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private RSReportPacsData GetData(IDataReader reader, Action<IDataReader, RSReportPacsData> action)
        {
			// The reader must already sit on a row, meaning Read returned true, and must expose
			// all nine named columns, or the indexer throws. A column holding DBNull is skipped,
			// so that property keeps whatever default the entity gives it.
			RSReportPacsData entity = new RSReportPacsData();
            if (reader["DIAGNOSEID"] != DBNull.Value)
                entity.Diagnoseid= reader["DIAGNOSEID"].ToString();
            if (reader["APPNO"] != DBNull.Value)
                entity.Appno= reader["APPNO"].ToString();
            if (reader["CHECKITEM"] != DBNull.Value)
                entity.Checkitem= reader["CHECKITEM"].ToString();
            if (reader["CHECKRESULT"] != DBNull.Value)
                entity.Checkresult= reader["CHECKRESULT"].ToString();
            if (reader["INHOSDIAGNOSE"] != DBNull.Value)
                entity.Inhosdiagnose= reader["INHOSDIAGNOSE"].ToString();
            // AUDITTIME and REPORTTIME go through Convert.ToDateTime, so a column returned as a
            // string is parsed rather than cast.
            if (reader["AUDITTIME"] != DBNull.Value)
                entity.Audittime= Convert.ToDateTime(reader["AUDITTIME"]);
            if (reader["REPORTOPERATOR"] != DBNull.Value)
                entity.Reportoperator= reader["REPORTOPERATOR"].ToString();
            if (reader["REPORTTIME"] != DBNull.Value)
                entity.Reporttime= Convert.ToDateTime(reader["REPORTTIME"]);
            if (reader["AUDITPERSON"] != DBNull.Value)
                entity.Auditperson= reader["AUDITPERSON"].ToString();
            // The optional hook runs after the standard columns, so it can read extra columns or
            // overwrite values before AcceptChange is called.
            if (action != null)
                action(reader, entity);
            // Called after every assignment, including any made by the hook, so it acts on the
            // entity's final loaded values.
            entity.AcceptChange();
            return entity;
        }
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(RSReportPacsData entity)
        {
            try
            {
                // All nine columns are written, and the caller must fill both key parts.
                string sql = "INSERT INTO RS_REPORT_PACS (DIAGNOSEID,APPNO,CHECKITEM,CHECKRESULT,INHOSDIAGNOSE,AUDITTIME,REPORTOPERATOR,REPORTTIME,AUDITPERSON) VALUES (@DIAGNOSEID,@APPNO,@CHECKITEM,@CHECKRESULT,@INHOSDIAGNOSE,@AUDITTIME,@REPORTOPERATOR,@REPORTTIME,@AUDITPERSON)";
                QueryParameterCollection paramters = new QueryParameterCollection();
                paramters.Add("@DIAGNOSEID",entity.Diagnoseid);
                paramters.Add("@APPNO",entity.Appno);
                paramters.Add("@CHECKITEM",entity.Checkitem);
                paramters.Add("@CHECKRESULT",entity.Checkresult);
                paramters.Add("@INHOSDIAGNOSE",entity.Inhosdiagnose);
                paramters.Add("@AUDITTIME",entity.Audittime);
                paramters.Add("@REPORTOPERATOR",entity.Reportoperator);
                paramters.Add("@REPORTTIME",entity.Reporttime);
                paramters.Add("@AUDITPERSON",entity.Auditperson);
                return data.ExecuteNonQuery(sql, paramters);
            }
            catch (Exception exp)
            {
                // Any failure, whether connection, constraint or conversion, is rethrown as
                // LogonException with the original as its inner exception, so callers catching
                // SqlException directly will not see it.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(RSReportPacsData entity)
        {
            try
            {
                // DIAGNOSEID and APPNO appear only in the WHERE clause, so this never changes a
                // row's key; a key pair with no matching row updates nothing and does not throw.
                string sql = "UPDATE RS_REPORT_PACS SET CHECKITEM=@CHECKITEM,CHECKRESULT=@CHECKRESULT,INHOSDIAGNOSE=@INHOSDIAGNOSE,AUDITTIME=@AUDITTIME,REPORTOPERATOR=@REPORTOPERATOR,REPORTTIME=@REPORTTIME,AUDITPERSON=@AUDITPERSON WHERE DIAGNOSEID=@DIAGNOSEID AND APPNO=@APPNO";
                QueryParameterCollection paramters = new QueryParameterCollection();
				paramters.Add("@CHECKITEM",entity.Checkitem);
				paramters.Add("@CHECKRESULT",entity.Checkresult);
				paramters.Add("@INHOSDIAGNOSE",entity.Inhosdiagnose);
				paramters.Add("@AUDITTIME",entity.Audittime);
				paramters.Add("@REPORTOPERATOR",entity.Reportoperator);
				paramters.Add("@REPORTTIME",entity.Reporttime);
				paramters.Add("@AUDITPERSON",entity.Auditperson);
				paramters.Add("@DIAGNOSEID",entity.Diagnoseid);
				paramters.Add("@APPNO",entity.Appno);
                return data.ExecuteNonQuery(sql, paramters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="diagnoseid"></param>
        /// <param name="appno"></param>
        /// <returns></returns>
        public int Delete(string diagnoseid,string appno)
        {
            try
            {
                // Removes only rows matching both key parts; a pair with no match deletes nothing
                // rather than raising.
                string sql = "DELETE FROM RS_REPORT_PACS WHERE DIAGNOSEID=@DIAGNOSEID AND APPNO=@APPNO";
                QueryParameterCollection paramters = new QueryParameterCollection();
				paramters.Add("@DIAGNOSEID",diagnoseid);
				paramters.Add("@APPNO",appno);
                return data.ExecuteNonQuery(sql, paramters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        
        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> GetAll()
        {
            // Two nulls select the default column list with no ordering.
            return GetAll(null,null);
        }

        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <param name="isOrderBy">是否OrderBy</param>
        /// <param name="context">OrderBy字句或sideSql</param>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> GetAll(bool isOrderBy, string context)
        {
            // The single string goes to whichever role the flag picks: true treats it as the ORDER
            // BY body, false as a replacement SELECT text. For example, GetAll(true, "REPORTTIME
            // DESC") runs the default SELECT followed by " ORDER BY REPORTTIME DESC".
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">sideSql(如 select * from Table 中的select * from Table)</param>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<RSReportPacsData> list = new EntityList<RSReportPacsData>();
                // Callers pass the ordering without the keywords, which are prefixed here; null or
                // empty means no ordering.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText replaces the default SELECT entirely, and the order
                // clause is appended to its end. It must therefore return the nine columns GetData
                // reads and must not already end in its own ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DIAGNOSEID,APPNO,CHECKITEM,CHECKRESULT,INHOSDIAGNOSE,AUDITTIME,REPORTOPERATOR,REPORTTIME,AUDITPERSON FROM RS_REPORT_PACS" + orderBy : sqlText + orderBy;
                // No parameters are passed, so the composed text is sent exactly as built.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
						// Each row becomes a new entity; an empty result yields an empty list, not
						// null.
						RSReportPacsData entity = GetData(reader);
						list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <param name="whereClause">Where字句</param>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> Get(string whereClause)
        {
            // Filters with the default SELECT and applies no ordering.
            return Get(whereClause,null,null);
        }

        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <param name="whereClause">Where字句</param>
        /// <param name="isOrderBy">是否OrderBy</param>
        /// <param name="context">OrderBy字句或sideSql</param>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Follows the same flag convention as GetAll(bool, string); whereClause passes through
            // unchanged either way.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 返回所有行
        /// </summary>
        /// <param name="whereClause">Where字句</param>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">sideSql(如 select * from Table 中的select * from Table)</param>
        /// <returns>返回所有行</returns>
        public EntityList<RSReportPacsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<RSReportPacsData> list = new EntityList<RSReportPacsData>();
                // The keyword is prefixed here, so callers pass only the condition: "APPNO='A1'"
                // becomes " WHERE APPNO='A1'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are joined as text, then WHERE, then ORDER BY. For example,
                // Get("APPNO='A1'", "REPORTTIME DESC", null) runs the default SELECT, then " WHERE
                // APPNO='A1' ORDER BY REPORTTIME DESC". A custom sqlText must end where a WHERE
                // clause may follow, so it cannot contain its own WHERE when whereClause is given.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DIAGNOSEID,APPNO,CHECKITEM,CHECKRESULT,INHOSDIAGNOSE,AUDITTIME,REPORTOPERATOR,REPORTTIME,AUDITPERSON FROM RS_REPORT_PACS" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
						RSReportPacsData entity = GetData(reader);
						list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		
		/// <summary>
        /// 根据主键返回记录
        /// </summary>
        /// <param name="diagnoseid">就诊id</param>
        /// <param name="appno">申请单号</param>
        /// <returns>返回一行</returns>
        public RSReportPacsData GetByPrimaryKey(string diagnoseid,string appno)
        {
            // Looks up one row by both key parts with the default SELECT.
            return GetByPrimaryKey(diagnoseid,appno,null);
        }

        /// <summary>
        /// 根据主键返回记录
        /// </summary>
        /// <param name="diagnoseid">就诊id</param>
        /// <param name="appno">申请单号</param>
        /// <param name="sqlText">sideSql(如 select * from Table 中的select * from Table)</param>
        /// <returns>返回一行</returns>
        public RSReportPacsData GetByPrimaryKey(string diagnoseid,string appno, string sqlText)
        {
            try
            {
                RSReportPacsData entity = null;
                // A replacement sqlText still receives the @DIAGNOSEID and @APPNO parameters, so
                // it is expected to reference those names.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DIAGNOSEID,APPNO,CHECKITEM,CHECKRESULT,INHOSDIAGNOSE,AUDITTIME,REPORTOPERATOR,REPORTTIME,AUDITPERSON FROM RS_REPORT_PACS WHERE DIAGNOSEID=@DIAGNOSEID AND APPNO=@APPNO" : sqlText;
                QueryParameterCollection paramters = new QueryParameterCollection();
				paramters.Add("@DIAGNOSEID",diagnoseid);
				paramters.Add("@APPNO",appno);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramters))
                {
                    // Every returned row overwrites the previous one, so the last row wins. With
                    // no match, entity stays null, and that null is returned.
                    while (reader.Read())
                    {
						entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 根据就诊id获取检查结果
        /// </summary>
        /// <param name="diagnoseId">就诊id</param>
        /// <returns>放射结果的数据集</returns>
        public DataSet GetRisResult(string diagnoseId)
        {
            try
            {
                SqlStruct strSQL = new SqlStruct();
                string strTemp = "";
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();
                // Returns every column of RIS_CommonReport together with the matching
                // T_PATIENT_INFO columns, newest REPORTTIME first. The LEFT JOIN keeps reports
                // that have no patient row.
                strTemp = " SELECT * FROM RIS_CommonReport R  LEFT JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID  WHERE R.DIAGNOSEID=@DIAGNOSEID  ORDER BY REPORTTIME DESC";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@DIAGNOSEID", diagnoseId);

                // The rows are loaded into a DataSet table named "RS_REPORT_PACS", so callers look
                // them up under that name even though the query reads RIS_CommonReport.
                data.ExecuteDataset(strTemp, parameters, ds, "RS_REPORT_PACS");

                // ds is created before the query runs, so a successful call never returns null.
                return ds;
            }
            catch (Exception exp)
            {
                // Wraps failures the same way as the other data methods.
                throw new LogonException(exp.Message, exp);
            }
        }

    }
}
