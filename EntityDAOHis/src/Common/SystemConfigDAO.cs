/*
 * Reads and writes rows of the T_SYSTEM_CONFIG table, where each row is keyed by CONFIGURENO and
 * holds a type, a content name, a default value, a detail text and an optional parameter. Write
 * methods walk the T_SYSTEM_CONFIG table of a caller's DataSet and run one parameterised statement
 * per row. Each ParamField pairs a colon-prefixed bind name with a column name of the same text.
 * Query methods fill a new DataSet through the shared data accessor. Every method needs the
 * accessor passed to the second constructor, since the parameterless one leaves the field null.
 * Every failure inside a try block, including a statement that affects zero rows, is rethrown as a
 * LogonException wrapping the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Implements IEntityDAO over T_SYSTEM_CONFIG. Its only state is the data accessor, which
    /// FindAllType closes after its query.
    /// </summary>
    public class SystemConfigDAO : IEntityDAO
    {
        // 数据库访问器
        private IDataAccess data;

        // 构造函数
        public SystemConfigDAO()
        {
        }
        /// <summary>
        /// Nothing checks data for null here. Each method uses it inside its try block, so a
        /// missing accessor surfaces as a wrapped LogonException on the first call.
        /// </summary>
        public SystemConfigDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 向数据库写入新增数据
        /// </summary>
        /// <param name="entityData">实体数据</param>
        /// <returns>void</returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // 新增记录到数据库
                SqlStruct sqlStruct = new SqlStruct();
                // The bind names and column names in ParamFields match the column list of this
                // statement one for one.
                sqlStruct.SqlString = "INSERT INTO T_SYSTEM_CONFIG " +
                    "(CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE,DETAIL,OPTIONALPARA) " +
                    "values (:CONFIGURENO,:SETTYPE,:SETCONTENT,:DEFAULTVALUE,:DETAIL,:OPTIONALPARA)";
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":CONFIGURENO","CONFIGURENO"),
                    new ParamField(":SETTYPE","SETTYPE"),
                    new ParamField(":SETCONTENT","SETCONTENT"),
                    new ParamField(":DEFAULTVALUE","DEFAULTVALUE"),
                    new ParamField(":DETAIL","DETAIL"),
                    new ParamField(":OPTIONALPARA","OPTIONALPARA")};
                int intExecuteNonQuery;
                // Only rows in the Added state are written, so a DataSet with no added rows runs
                // no statements. Indexing the table by name returns null when the DataSet has no
                // T_SYSTEM_CONFIG table, and the loop then throws, which the catch rewraps.
                foreach (DataRow dr in entityData.Tables["T_SYSTEM_CONFIG"].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        intExecuteNonQuery = data.ExecuteNonQuery(dr, sqlStruct);
                        // A count of zero means the insert had no effect. The LogonException
                        // thrown here is caught by the outer handler and wrapped again, so callers
                        // get it as the inner exception with the same message.
                        if (intExecuteNonQuery == 0)
                        {
                            // 如果没有新增成功，抛错
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rewraps every exception with its message kept, so callers only need to catch
                // LogonException. Rows inserted before the failure are not undone in this method.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 向数据库写入更新数据
        /// </summary>
        /// <param name="entityData">实体数据</param>
        /// <returns>void</returns>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves all rows. Each case overwrites both SqlString and
                // ParamFields before executing, so a row never runs with the previous row's
                // statement.
                SqlStruct sqlStruct = new SqlStruct();
                int intExecuteNonQuery;
                foreach (DataRow dr in entityData.Tables["T_SYSTEM_CONFIG"].Rows)
                {
                    // The row's pending state chooses the statement: Added inserts, Deleted
                    // deletes by key, and Modified updates by key. Unchanged and Detached rows
                    // match no case and run nothing.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // 新增
                            sqlStruct.SqlString = "INSERT INTO T_SYSTEM_CONFIG " +
                                "(CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE,DETAIL,OPTIONALPARA) " +
                                "values (:CONFIGURENO,:SETTYPE,:SETCONTENT,:DEFAULTVALUE,:DETAIL,:OPTIONALPARA)";
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":CONFIGURENO","CONFIGURENO"),
                                new ParamField(":SETTYPE","SETTYPE"),
                                new ParamField(":SETCONTENT","SETCONTENT"),
                                new ParamField(":DEFAULTVALUE","DEFAULTVALUE"),
                                new ParamField(":DETAIL","DETAIL"),
                                new ParamField(":OPTIONALPARA","OPTIONALPARA")};
                            intExecuteNonQuery = data.ExecuteNonQuery(dr, sqlStruct);
                            if (intExecuteNonQuery == 0)
                            {
                                // 如果没有新增成功，抛错
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // 删除
                            sqlStruct.SqlString = "DELETE FROM T_SYSTEM_CONFIG " +
                                "WHERE CONFIGURENO=:CONFIGURENO";
                            // RejectChanges below returns the deleted row to Unchanged with its
                            // original values before ExecuteNonQuery binds the key. A row still
                            // marked Deleted throws when its current values are read. As a result,
                            // the row leaves this method Unchanged rather than removed from the
                            // DataSet.
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":CONFIGURENO","CONFIGURENO")};
                            // 如果是删除数据则不接收状态
                            dr.RejectChanges();
                            intExecuteNonQuery = data.ExecuteNonQuery(dr, sqlStruct);
                            if (intExecuteNonQuery == 0)
                            {
                                // 如果没有删除成功，抛错
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // 更新
                            sqlStruct.SqlString = "UPDATE T_SYSTEM_CONFIG SET " +
                                "SETTYPE=:SETTYPE,SETCONTENT=:SETCONTENT,DEFAULTVALUE=:DEFAULTVALUE," +
                                "DETAIL=:DETAIL,OPTIONALPARA=:OPTIONALPARA " +
                                "WHERE CONFIGURENO=:CONFIGURENO";
                            // CONFIGURENO appears only in the WHERE clause and is bound last,
                            // following its place in the SQL. This statement therefore never
                            // changes an entry's key.
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":SETTYPE","SETTYPE"),
                                new ParamField(":SETCONTENT","SETCONTENT"),
                                new ParamField(":DEFAULTVALUE","DEFAULTVALUE"),
                                new ParamField(":DETAIL","DETAIL"),
                                new ParamField(":OPTIONALPARA","OPTIONALPARA"),
                                new ParamField(":CONFIGURENO","CONFIGURENO")};
                            intExecuteNonQuery = data.ExecuteNonQuery(dr, sqlStruct);
                            if (intExecuteNonQuery == 0)
                            {
                                // 如果没有更新成功，抛错
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows already written before a failure stay written. The caller gets a
                // LogonException wrapping the cause.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除数据库写入
        /// </summary>
        /// <param name="entityData">实体数据</param>
        /// <returns>void</returns>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM T_SYSTEM_CONFIG " +
                    "WHERE CONFIGURENO=:CONFIGURENO";
                // Only the key is bound, so the other columns of each row are not read.
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":CONFIGURENO","CONFIGURENO")};
                int intExecuteNonQuery;
                // Every row in the table is deleted by its CONFIGURENO, whatever its RowState.
                // Unlike updateEntity, no RejectChanges step comes first, so callers pass rows
                // whose current key values are readable.
                foreach (DataRow dr in entityData.Tables["T_SYSTEM_CONFIG"].Rows)
                {
                    intExecuteNonQuery = data.ExecuteNonQuery(dr, sqlStruct);
                    // A zero count, such as for a key that no longer exists, stops the loop. Rows
                    // earlier in the table have already been deleted by then.
                    if (intExecuteNonQuery == 0)
                    {
                        // 如果没有删除成功，抛错
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询数据库存在的数据
        /// </summary>
        /// <param name="strKeyValue">位置条件</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inputParams;
                // Results go into a SystemConfigData set under the table name T_SYSTEM_CONFIG.
                // This is the same name the write methods look up, so the returned set can be
                // passed back to them.
                SystemConfigData sysConfigData = new SystemConfigData();

                strSql = "SELECT " +
                    "T_SYSTEM_CONFIG.CONFIGURENO," +
                    "T_SYSTEM_CONFIG.SETTYPE," +
                    "T_SYSTEM_CONFIG.SETCONTENT," +
                    "T_SYSTEM_CONFIG.DEFAULTVALUE," +
                    "T_SYSTEM_CONFIG.DETAIL," +
                    "T_SYSTEM_CONFIG.OPTIONALPARA " +
                    "from T_SYSTEM_CONFIG WHERE CONFIGURENO=:CONFIGURENO";

                // The key is supplied as a bind value rather than spliced into the SQL text. The
                // capacity of 1 matches the single parameter.
                inputParams = new QueryParameterCollection(1);
                inputParams.Add(":CONFIGURENO", strKeyValue);

                data.ExecuteDataset(strSql, inputParams, sysConfigData, "T_SYSTEM_CONFIG");

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                //构造SQL语句//				
                string strSql = "SELECT * FROM T_SYSTEM_CONFIG";

                SystemConfigData sysConfigData = new SystemConfigData();
                // SELECT * takes whatever columns the database table defines, unlike the fixed
                // six-column list in FindByPrimaryKey.
                data.ExecuteDataset(strSql, sysConfigData, "T_SYSTEM_CONFIG");

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 取得OPTIONALPARA字段的可选参数
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetOptionalPara()
        {
            try
            {
                string strSql = "SELECT OPTIONALPARA FROM T_SYSTEM_CONFIG";
                
                // Unlike most queries here, this fills a plain DataSet, so the result holds only
                // the OPTIONALPARA column. There is no DISTINCT, so it has one row per
                // configuration entry, repeated values included.
                DataSet sysConfigData = new DataSet();
                data.ExecuteDataset(strSql, sysConfigData, "T_SYSTEM_CONFIG");

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得DETAIL字段的说明
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDetail()
        {
            try
            {
                string strSql = "SELECT DETAIL FROM T_SYSTEM_CONFIG";

                // Fills the SystemConfigData type although only DETAIL is selected. Without
                // DISTINCT, each entry yields its own row, so equal texts repeat.
                SystemConfigData sysConfigData = new SystemConfigData();
                data.ExecuteDataset(strSql, sysConfigData, "T_SYSTEM_CONFIG");

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件条件配置类型查询
        /// </summary>
        /// <param name="condition">配置类型条件</param>
        /// <returns>DataSet</returns>
        public DataSet FindByType(string condition)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inputParams;
                SystemConfigData sysConfigData = new SystemConfigData();

                //构造SQL语句//				
                strSql = "SELECT * FROM T_SYSTEM_CONFIG WHERE SETTYPE=:SETTYPE";
                inputParams = new QueryParameterCollection(1);
                // SETTYPE must match the bound value exactly. For example, condition "A" returns
                // every row whose SETTYPE is "A", with all columns.
                inputParams.Add(":SETTYPE", condition);

                data.ExecuteDataset(strSql, inputParams, sysConfigData, "T_SYSTEM_CONFIG");

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllType()
        {
            try
            {
                //构造SQL语句//				
                string strSql = "SELECT SETTYPE FROM T_SYSTEM_CONFIG GROUP BY SETTYPE";

                // GROUP BY yields each distinct SETTYPE once. Entries with types A, A and B give
                // two rows, A and B.
                DataSet sysConfigData = new DataSet();
                data.ExecuteDataset(strSql, sysConfigData, "T_SYSTEM_CONFIG");
                // This is the only method here that closes the accessor. It runs after the fill,
                // so a failing fill skips it and goes straight to the catch.
                data.Close();

                return sysConfigData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        //<summary>
        // 通过SetContent取得DefaultValue所存储起来的内容.
        //</summary>
        public string GetDefaultValue(string SetContent)
        {
            try
            {
                DataSet defaultValueData = new DataSet();
                string strSql = "SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE SETCONTENT=:SETCONTENT";
                QueryParameterCollection inputParams = new QueryParameterCollection(1);
                inputParams.Add(":SETCONTENT", SetContent);
                data.ExecuteDataset(strSql, inputParams, defaultValueData, "T_SYSTEM_CONFIG");
                // Tables[0] is the table just filled, since the DataSet is new. Only the first
                // row's first column is returned, so when entries of different types share a
                // SETCONTENT, whichever row comes back first wins. FindValueByTypeAndContext
                // narrows by type as well.
                if (defaultValueData.Tables[0].Rows.Count > 0)
                {
                    return defaultValueData.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    // A missing setting raises an error here instead of returning an empty string.
                    // The catch below wraps it, so the LogonException message names the requested
                    // SetContent.
                    throw new Exception("没有’" + SetContent + "‘配置对象！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public string FindValueByTypeAndContext(string setType, string setContext)
        {
            DataSet defaultValueData = new DataSet();
            try
            {
                //构造SQL语句//				
                string strSql = "SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE SETCONTENT=:SETCONTENT" +
                    " AND SETTYPE=:SETTYPE";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":SETCONTENT", setContext);
                parameters.Add(":SETTYPE", setType);

                // The query selects only DEFAULTVALUE filtered by both content and type. A null
                // result becomes an empty string, and a database NULL returned as DBNull also
                // gives an empty string through ToString. Here, then, an empty string, not an
                // exception, stands for an absent value.
                object objValue = data.ExecuteScalar(strSql, parameters);
                return objValue==null ? "" : objValue.ToString();
            }
            catch (Exception ex)
            {
                // The message names the requested content instead of repeating the cause. The
                // original exception stays available as the inner exception.
                throw new LogonException("读取系统配置“" + setContext + "”失败！", ex);
            }
        }

        public int UpdateValueByTypeAndContent(string setType, string setConetent,string newValue)
        {
            string strSql = "";
            try
            {
                //构造SQL语句//				
                strSql = "UPDATE T_SYSTEM_CONFIG SET DEFAULTVALUE=:DEFAULTVALUE" +
                    " WHERE SETTYPE=:SETTYPE AND SETCONTENT=:SETCONTENT";

                // The bind order follows the placeholders' order in the SQL: DEFAULTVALUE, then
                // SETTYPE, then SETCONTENT. The capacity of 3 matches these three parameters.
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":DEFAULTVALUE", newValue);
                parameters.Add(":SETTYPE", setType);
                parameters.Add(":SETCONTENT", setConetent);

                // Returns the affected row count without checking it. Callers get 0 when no entry
                // matches both type and content, rather than the exception updateEntity raises for
                // a zero count.
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
