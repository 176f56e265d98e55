/*
 * Provides database access for a query and method editor over an injected IDataAccess object. It
 * reads the field and table dictionaries (T_FIELD_DICTIONARY, T_TABLE_DICTIONARY), keeps rows of
 * T_METHODS and T_QUERYSOLU, and runs SQL text or stored procedures supplied by the caller. Every
 * public method wraps its work in try/catch and rethrows any exception as a LogonException
 * carrying the original message and inner exception, so callers only have to handle that one type.
 * Write methods treat an affected-row count of zero as a failure. The only state is the data
 * object, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OracleClient;

namespace EntityDAO.His.Common
{
    public class QuerySolutionDAO
    {
        /// <summary>
        /// Connection and command helper supplied by the caller; every query in the class goes
        /// through it.
        /// </summary>
        IDataAccess data;

        public QuerySolutionDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Runs the given SQL with no parameters and converts the first column of the first row to
        /// int, so the SQL should be a COUNT-style query; a non-numeric result fails in
        /// Convert.ToInt32 and is rethrown as LogonException.
        /// </summary>
        public int GetRecordCounts(string sql)
        { 
            try
            {
               int count = Convert.ToInt32(data.ExecuteScalar(sql , null));
               return count; 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches the field dictionary by field name, Chinese name, or both, with each given
        /// value wrapped in % for a substring LIKE match; the result columns carry Chinese
        /// captions.
        /// </summary>
        public DataSet ShowTbFlds(String fld, String fld_ch)
        {
            try
            {
                DataSet ds = new DataSet();
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection param;

                // Only the field name is given: for example fld "CODE" binds :FLD to "%CODE%" and
                // matches every field whose name contains CODE.
                if (fld != "" && fld_ch == "")
                {
                    strSql = "SELECT TABLENAME 表名,FIELDNAME 字段,CHINESENAME 字段中文名,FIELDTYPE 字段类型,FIELDLENGTH 字段大小 FROM T_FIELD_DICTIONARY WHERE FIELDNAME LIKE :FLD";
                    param= new QueryParameterCollection(1);
                    param.Add(":FLD", "%" + fld + "%");

                    ds = (DataSet)data.ExecuteDataset(strSql, param);
                }
                else if (fld_ch != "" && fld == "")
                {
                    strSql = "SELECT TABLENAME 表名,FIELDNAME 字段,CHINESENAME 字段中文名,FIELDTYPE 字段类型,FIELDLENGTH 字段大小 FROM T_FIELD_DICTIONARY WHERE CHINESENAME LIKE :FLD_CH";
                    param = new QueryParameterCollection(1);
                    param.Add(":FLD_CH", "%" + fld_ch + "%");

                    ds = (DataSet)data.ExecuteDataset(strSql, param);
                }
                else if (fld != "" && fld_ch != "")
                {
                    strSql = "SELECT TABLENAME 表名,FIELDNAME 字段,CHINESENAME 字段中文名,FIELDTYPE 字段类型,FIELDLENGTH 字段大小 FROM T_FIELD_DICTIONARY WHERE FIELDNAME LIKE :FLD AND CHINESENAME LIKE :FLD_CH";
                    param = new QueryParameterCollection(2);
                    param.Add(":FLD", "%" + fld + "%");
                    param.Add(":FLD_CH", "%" + fld_ch + "%");

                    ds = (DataSet)data.ExecuteDataset(strSql,param);
                }
                else if (fld == "" && fld_ch == "")
                {
                    strSql = "SELECT TABLENAME 表名,FIELDNAME 字段,CHINESENAME 字段中文名,FIELDTYPE 字段类型,FIELDLENGTH 字段大小 FROM T_FIELD_DICTIONARY";
                    ds = (DataSet)data.ExecuteDataset(strSql);
                }
                else if (fld == null && fld_ch == null)
                {
                    strSql = "SELECT * FROM T_FIELD_DICTIONARY";
                    ds = (DataSet)data.ExecuteDataset(strSql);
                }

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads dictionary rows for one table or for a comma-separated list of tables; haveAs
        /// picks a reduced set of captioned columns and takes precedence over isManyTable.
        /// </summary>
        public DataSet ShowTbFlds(String table, bool haveAs, bool isManyTable)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection param;
                DataSet ds = new DataSet();

                // Stays null unless the multi-table branch runs; the check below uses it to choose
                // between one bound name and a list.
                string[] names = null;
                if (!haveAs)
                {
                    if (!isManyTable)
                    {
                        strSql = "SELECT * FROM T_FIELD_DICTIONARY WHERE TABLENAME = :TABLENAME";
                    }
                    else
                    {
                        // Each name gets its own numbered placeholder so the IN list stays
                        // parameterized; for example "A,B" builds "IN (:TABLENAME0,:TABLENAME1)".
                        names = table.Split(',');
                        string inList = "";
                        for (int k = 0; k < names.Length; k++)
                            inList += (k > 0 ? "," : "") + ":TABLENAME" + k;
                        strSql = "SELECT * FROM T_FIELD_DICTIONARY WHERE TABLENAME IN (" + inList + ") ORDER BY TABLENAME";
                    }
                }
                else
                {
                    // With captions only the single-table form is built, and table is bound whole
                    // even if it contains commas.
                    strSql = "SELECT TABLENAME 表名,FIELDNAME 字段,CHINESENAME 字段名 FROM T_FIELD_DICTIONARY WHERE TABLENAME = :TABLENAME ORDER BY FIELDNAME";
                }
                if (names == null)
                {
                    param = new QueryParameterCollection(1);
                    param.Add(":TABLENAME", table);
                }
                else
                {
                    // Binds each split name after trimming spaces and single quotes, so " 'B'"
                    // becomes B; the numbering matches the placeholders built above.
                    param = new QueryParameterCollection(names.Length);
                    for (int k = 0; k < names.Length; k++)
                        param.Add(":TABLENAME" + k, names[k].Trim(' ', '\''));
                }

                ds = (DataSet)this.data.ExecuteDataset(strSql, param);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every stored method row with all of its columns.
        /// </summary>
        public DataSet GetAllMethods()
        {
            try
            {
                DataSet ds = new DataSet();
                String strSql = "SELECT * FROM T_METHODS";
                ds = (DataSet)this.data.ExecuteDataset(strSql);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes the method with the given MID.
        /// </summary>
        public void DeleteAMethod(String mid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                int i;
                strSql = "DELETE FROM T_METHODS WHERE MID = :MID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":MID", mid);

                i = this.data.ExecuteNonQuery(strSql, param);
                // This LogonException is raised inside the try, so the catch below wraps it in a
                // second LogonException with the same message.
                if (i == 0) throw new LogonException("记录没有删除成功！");
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reports whether any T_METHODS row has the given MID by counting the rows returned; it
        /// reads Tables[0], so it relies on the query always producing a table.
        /// </summary>
        public bool CheckIfHaveMethod(String mid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection param;
                bool ifr = false;
                DataSet ds = new DataSet();

                strSql = "SELECT * FROM T_METHODS WHERE MID = :MID";
                param = new QueryParameterCollection(1);
                param.Add(":MID", mid);

                ds = (DataSet)this.data.ExecuteDataset(strSql, param);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ifr = true;
                }
               
                return ifr;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts a new method row; a duplicate MID is refused only if the database enforces a
        /// key, so callers may check CheckIfHaveMethod first.
        /// </summary>
        public void SaveNewMethod(String mID, String mName, String comment, String detail)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";

                //将方法添加进数据库
                strSql = "INSERT INTO T_METHODS(MID,MNAME,COMMENTARY,DETAIL) VALUES(:MID,:MNAME,:COMMENTARY,:DETAIL)";
                // Parameters are added in a different order from the placeholders in the SQL.
                QueryParameterCollection param = new QueryParameterCollection(4);
                param.Add(":MNAME", mName);
                param.Add(":COMMENTARY", comment);
                param.Add(":DETAIL", detail);
                param.Add(":MID", mID);


                int i=this.data.ExecuteNonQuery(strSql, param);
                if (i == 0) throw new LogonException("记录没有新增成功！");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates name, commentary and detail of an existing method identified by MID.
        /// </summary>
        public void SaveEditMethod(String mID, String mName, String comment, String detail)
        {
           try
           {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                int i;

                strSql = "UPDATE T_METHODS SET MNAME = :MNAME ,COMMENTARY = :COMMENTARY , DETAIL = :DETAIL WHERE MID = :MID";
                QueryParameterCollection param= new QueryParameterCollection(4);
                param.Add(":MNAME", mName);
                param.Add(":COMMENTARY", comment);
                param.Add(":DETAIL", detail);
                param.Add(":MID", mID);

                i = this.data.ExecuteNonQuery(strSql, param);
                // Zero affected rows means no row had this MID, so an edit of a missing method
                // fails here rather than inserting it.
                if (i == 0) throw new LogonException("记录没有更新成功！");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the DETAIL text of the method with the given MID.
        /// </summary>
        public String SelectAMethod(String mid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                String detail = "";
                DataSet ds = new DataSet();

                strSql = "SELECT * FROM T_METHODS WHERE MID = :MID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":MID", mid);

                ds = (DataSet)this.data.ExecuteDataset(strSql, param);
                // If no row matches, Rows[0] throws and the caller gets a LogonException rather
                // than an empty string; a null DETAIL turns into "" through ToString.
                detail = ds.Tables[0].Rows[0]["DETAIL"].ToString();
                return detail;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the given SQL text as it is, with no parameters, and returns the resulting DataSet.
        /// </summary>
        public DataSet ExeAMentod(String sql)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = (DataSet)this.data.ExecuteDataset(sql);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls a stored procedure and returns its result set. On DB2 the procedure's parameter
        /// list is read from the catalog first and values are taken from dic by name; on other
        /// databases every dic entry is passed as it is.
        /// </summary>
        public DataSet ExcQueryProc(string procName,Dictionary<string,object> dic) 
        {
            try
            {
                QueryParameterCollection paramters = new QueryParameterCollection();

                if (data.DatabaseType == DatabaseType.DB2)
                {
                    // Reads the procedure's parameters from the DB2 catalog ordered by ordinal, so
                    // the values are bound in the order the procedure declares them.
                    string strSql = @"SELECT ROUTINENAME PROCNAME,SPECIFICNAME as PROCID,PARMNAME, TYPENAME,LENGTH,CASE ROWTYPE WHEN 'P' THEN 'IN' WHEN 'O' THEN 'OUT' END STATUS,ORDINAL INDEX,SCALE
                                                FROM SYSCAT.ROUTINEPARMS
                                                WHERE ROUTINENAME = @ROUTINENAME
                                                ORDER BY ROUTINENAME,ORDINAL";
                    paramters.Add("@ROUTINENAME", procName);

                    DataSet ds = data.ExecuteDataset(strSql, paramters);
                    // No catalog rows means no procedure with that name exists, and the call stops
                    // before executing anything.
                    if (ds.Tables[0].Rows.Count == 0) throw new Exception(string.Format("不存在该存储过程[{0}]", procName));
                    // The same collection is reused for the procedure call, so the lookup's
                    // @ROUTINENAME parameter has to be removed first.
                    paramters.Clear();

                    string parmName;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        parmName = dr["PARMNAME"].ToString();
                        // Every declared parameter must have a key in dic with exactly the catalog
                        // name, or the call fails with a missing-parameter message; keys the
                        // procedure does not declare are ignored.
                        if (dic.ContainsKey(parmName))
                        {
                            paramters.Add(parmName, dic[parmName]);
                        }
                        else
                        {
                            throw new Exception(string.Format("缺少参数[{0}]", parmName));
                        }
                    }

                }
                else if (dic != null)
                {
                    foreach (KeyValuePair<string, object> kv in dic)
                    {
                        paramters.Add(kv.Key, kv.Value);
                    }
                }

                // The procedure name is upper-cased for the call itself.
                return data.ExecuteDataset(CommandType.StoredProcedure,procName.ToUpper(), paramters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs raw SQL with no parameters and passes startRecord, maxRecords and tableName
        /// straight to the data object together with a new DataSet.
        /// </summary>
        public DataSet ExeAMentod(String sql, int startRecord, int maxRecords, String tableName)
        {
            try
            {
                DataSet ds = new DataSet();
                // The DataSet created above is replaced by whatever the data object returns.
                ds = this.data.ExecuteDataset(sql, null, new DataSet(), startRecord, maxRecords, tableName);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists all dictionary tables with Chinese captions, sorted by table name.
        /// </summary>
        public DataSet ShowTables()
        {
            try
            {
                DataSet dsTable = new DataSet();
                String strSql = "SELECT TABLENAME 表名,CHINESENAME 中文名 FROM T_TABLE_DICTIONARY ORDER BY TABLENAME ASC";
                dsTable = (DataSet)this.data.ExecuteDataset(strSql);
                return dsTable;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every saved query solution with its id, name, commentary and detail.
        /// </summary>
        public DataSet ShowAllQuerySolution()
        {
            try
            {
                DataSet ds = new DataSet();
                String strSql = "SELECT QUERYID,QUERYNAME,COMMENTARY,DETAIL FROM  T_QUERYSOLU ";
                ds = (DataSet)this.data.ExecuteDataset(strSql);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds a query solution by QUERYNAME, not by id, and returns its DETAIL text.
        /// </summary>
        public String ShowAQuerySolution(String qsName)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection param;
                DataSet ds = new DataSet();

                strSql = "SELECT QUERYID,QUERYNAME,COMMENTARY,DETAIL FROM T_QUERYSOLU WHERE QUERYNAME = :QUERYNAME";
                param = new QueryParameterCollection(1);
                param.Add(":QUERYNAME", qsName);

                ds = (DataSet)this.data.ExecuteDataset(strSql, param);
                // Takes the first row only, so if several solutions share a name one of them is
                // returned; if none matches, Rows[0] throws and a LogonException reaches the
                // caller.
                String sqlStrDetail = ds.Tables[0].Rows[0]["DETAIL"].ToString();
                
                return sqlStrDetail;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reports whether a query solution with the given QUERYID exists, by the same row-count
        /// test as CheckIfHaveMethod.
        /// </summary>
        public bool CheckIfHaveQuery(String soluID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql ="";
                QueryParameterCollection param;
                bool ifr = false;
                DataSet ds = new DataSet();

                strSql = "SELECT * FROM T_QUERYSOLU WHERE QUERYID = :QUERYID";

                param = new QueryParameterCollection(1);
                param.Add(":QUERYID", soluID);

                ds = (DataSet)this.data.ExecuteDataset(strSql, param);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ifr = true;
                }

                return ifr;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts a query solution when type is "new" or updates the row with queryid when type is
        /// "edit"; the comparison is exact and case-sensitive.
        /// </summary>
        public void SaveQuery(string type, String queryid, String queryname, String comment, String detail)
        {
            try
            {
                String strSql = "";

                if (type == "new")
                {
                    strSql = "INSERT INTO T_QUERYSOLU(QUERYID,QUERYNAME,COMMENTARY,DETAIL) VALUES(@QUERYID,@QUERYNAME,@COMMENTARY,@DETAIL)";
                }
                else if (type == "edit")
                {
                    strSql = "UPDATE T_QUERYSOLU SET QUERYNAME = @QUERYNAME,COMMENTARY = @COMMENTARY,DETAIL = @DETAIL WHERE QUERYID = @QUERYID";
                }

                // All four values are built as typed Oracle parameters with @ names, and DETAIL is
                // declared LongVarChar so long query text can be stored.
                QueryParameterCollection param = new QueryParameterCollection(4);

                QueryParameter pId = new QueryParameter("@QUERYID", OracleType.VarChar);
                pId.Value = queryid;
               
                QueryParameter pName = new QueryParameter("@QUERYNAME", OracleType.VarChar);
                pName.Value = queryname;

                QueryParameter pCom = new QueryParameter("@COMMENTARY", OracleType.VarChar);
                pCom.Value =comment;

                QueryParameter pDetail = new QueryParameter("@DETAIL", OracleType.LongVarChar);
                pDetail.Value = detail;

                param.Add(pId);
                param.Add(pName);
                param.Add(pCom);
                param.Add(pDetail);

                int i = this.data.ExecuteNonQuery(strSql, param); 
                // For an edit, zero rows means the QUERYID does not exist; the message is the same
                // for both modes.
                if (i == 0) throw new LogonException("记录没有更新成功！");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes the query solution with the given QUERYID; a missing id leads to the zero-row
        /// exception below.
        /// </summary>
        public void DeleteAQuerySolution(String qid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                int i;
                strSql = "DELETE FROM T_QUERYSOLU WHERE QUERYID =:QUERYID";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":QUERYID", qid);

                i = this.data.ExecuteNonQuery(strSql, param);
                if (i == 0) throw new LogonException("记录没有删除成功！");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Runs commandText with named parameters taken from a Hashtable and returns the filled
        /// DataSet.
        /// </summary>
        public DataSet ExeQuery(string commandText, Hashtable cmdHashTable)
        {
            try
            {
              
                DataSet ds = new DataSet();
                // Hashtable enumeration order is undefined, so the parameters are added in no
                // particular order; every key must be a string, or the cast throws and the caller
                // gets a LogonException.
                IDictionaryEnumerator iterator = cmdHashTable.GetEnumerator();
                QueryParameterCollection parameters = new QueryParameterCollection(cmdHashTable.Count);
                while (iterator.MoveNext())
                {
                    string key = (string)iterator.Key;
                    Object obj = iterator.Value;

                    parameters.Add(key, obj);
                }
                
                // The local DataSet is passed in to be filled, and the method returns it instead
                // of any return value of the call.
                data.ExecuteDataset(commandText, parameters, ds);

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds parameters the same way as ExeQuery and returns the affected-row count; unlike
        /// the save methods, a count of zero is returned and not treated as an error.
        /// </summary>
        public Int32 ExeNonQuery(string commandText, Hashtable cmdHashTable)
        {
            try
            {
                IDictionaryEnumerator iterator = cmdHashTable.GetEnumerator();

                QueryParameterCollection parameters = new QueryParameterCollection(cmdHashTable.Count);

                while (iterator.MoveNext())
                {
                    string key = (string)iterator.Key;
                    Object obj = iterator.Value;

                    parameters.Add(key, obj);
                }

                return data.ExecuteNonQuery(commandText,parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills a new DataSet from the given SQL text with no parameters and returns it.
        /// </summary>
        public DataSet ExecCustomQuery(string commandText)
        {
            try
            {                
                DataSet ds = new DataSet();               
            	
				data.ExecuteDataset(commandText, ds);
				
                return ds;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the given SQL text as a non-query and returns the number of affected rows.
        /// </summary>
        public Int32 ExecCustomUpdate(string commandText)
        {
            try
            {                
                return data.ExecuteNonQuery(commandText);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
