/**********************************************
                   创建时间:2013-06-09 09:13:53 
***********************************************/
using System;
using System.Data;
using System.Collections;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.OperationInfo;
namespace EntityDAO.His.OperationInfo
{
    /// <summary>
    /// O_OPERATIONSPACEDAO 的摘要说明
    /// </summary>
    public class O_OPERATIONSPACEDAO 
    {
        /// <summary>
        /// Database access for all methods; it stays null after the parameterless constructor, so
        /// every call then throws.
        /// </summary>
        private   IDataAccess  data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public O_OPERATIONSPACEDAO()
        {

        }

        /// <summary>
        /// The supplied IDataAccess runs all SQL issued by this class.
        /// </summary>
        public O_OPERATIONSPACEDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO成员
        /// <summary>
        /// 插入一行数据
        /// </summary>
        /// <param name="entityData">一行数据</param>
        public void insertEntity(DataSet  entityData)
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                            ss.SqlString = "INSERT INTO O_OPERATIONSPACE(OFFICEID, OPERATIONSPACE, SPACESATE ) values ( @OFFICEID, @OPERATIONSPACE, @SPACESATE)";
                            ss.ParamFields = new ParamField[] {
                                        new ParamField("@OFFICEID", "OFFICEID"), 
new ParamField("@OPERATIONSPACE", "OPERATIONSPACE"), 
new ParamField("@SPACESATE", "SPACESATE") };
                // Every row of O_OPERATIONSPACE is inserted whatever its RowState; the returned
                // count is ignored, so only exceptions from the data layer stop the loop.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONSPACE"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
               }
            }
            catch (Exception e)
            {
              // Exceptions are rethrown without wrapping, unlike the LogonException wrapping in
              // the other DAOs.
              throw e;
            }
        }

        /// <summary>
        /// 更新一行数据（增、删、改）
        /// </summary>
        /// <param name="entityData">对应插入SQL语句中的一组值</param>
        public void updateEntity(DataSet  entityData)
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                            // Only SPACESATE is written, because OFFICEID and OPERATIONSPACE form
                            // the key; renaming OPERATIONSPACE needs the overload that takes the
                            // old value. A row whose key matches nothing updates nothing and
                            // raises no error here.
                            ss.SqlString = "UPDATE O_OPERATIONSPACE SET SPACESATE=@SPACESATE where  OFFICEID=@OFFICEID AND OPERATIONSPACE=@OPERATIONSPACE";
                            ss.ParamFields = new ParamField[] {
                                        new ParamField("@OFFICEID", "OFFICEID"), 
new ParamField("@OPERATIONSPACE", "OPERATIONSPACE"), 
new ParamField("@SPACESATE", "SPACESATE") };
                foreach (DataRow dr in entityData.Tables["O_OPERATIONSPACE"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
               }
            }
            catch (Exception e)
            {
              throw e;
            }
        }
        /// <summary>
        /// 更新一行数据（包括主键数据更新）
        /// </summary>
        /// <param name="entityData">对应插入SQL语句中的一组值</param>
        /// <param name="OPERATIONSPACE">主键更改之前的值</param>
        public void updateEntity(DataSet entityData, string OPERATIONSPACE)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // The old OPERATIONSPACE is written into the SQL text with each single quote
                // doubled so the literal stays closed: an old value A'B becomes 'A''B', and null
                // becomes ''. The new value comes from the row's OPERATIONSPACE column, and
                // OFFICEID must still match.
                ss.SqlString = string.Format("UPDATE O_OPERATIONSPACE SET OPERATIONSPACE=@OPERATIONSPACE where  OFFICEID=@OFFICEID AND OPERATIONSPACE='{0}'", (OPERATIONSPACE ?? string.Empty).Replace("'", "''"));
                ss.ParamFields = new ParamField[] {
                                        new ParamField("@OFFICEID", "OFFICEID"), 
new ParamField("@OPERATIONSPACE", "OPERATIONSPACE"), 
new ParamField("@SPACESATE", "SPACESATE") };
                // Each row is matched against the same old OPERATIONSPACE value, combined with
                // that row's own OFFICEID.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONSPACE"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="entityData">对应插入SQL语句中的一组值</param>
        public void deleteEntity(DataSet  entityData)
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                            // Both key columns must match; no RowState filter or count check is
                            // applied.
                            ss.SqlString = "DELETE FROM O_OPERATIONSPACE  where OFFICEID=@OFFICEID AND OPERATIONSPACE=@OPERATIONSPACE ";
                             ss.ParamFields = new ParamField[] {
                                        new ParamField("@OFFICEID", "OFFICEID"), 
new ParamField("@OPERATIONSPACE", "OPERATIONSPACE") };
                foreach (DataRow dr in entityData.Tables["O_OPERATIONSPACE"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
              }
            }
            catch (Exception e)
            {
              throw e;
            }
        }

        /// <summary>
        /// 根据传入的键值查询出一行数据
        /// </summary>
        /// <param name="KeyValue">键值数组，与主键对应</param>
        /// <returns>返回一个包含要查询的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection param;
                DataSet ds = new DataSet();
                strSQL = "SELECT OFFICEID,OPERATIONSPACE,SPACESATE from O_OPERATIONSPACE WHERE OFFICEID=@OFFICEID AND OPERATIONSPACE=@OPERATIONSPACE";
                                    param = new QueryParameterCollection(2);
                            // KeyValue must hold OFFICEID at index 0 and OPERATIONSPACE at index
                            // 1; a list with fewer than two elements makes the indexer throw.
                            param.Add("@OFFICEID", KeyValue[0]); 
param.Add("@OPERATIONSPACE", KeyValue[1]); 
                data.ExecuteDataset(strSQL, param, ds, "O_OPERATIONSPACE");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据传入的键值查询出一行数据
        /// </summary>
        /// <param name="strKeyValue">键值，与主键对应</param>
        /// <returns>返回一个包含符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSQL = "SELECT OFFICEID,OPERATIONSPACE,SPACESATE FROM O_OPERATIONSPACE  WHERE  OFFICEID=@OFFICEID and OPERATIONSPACE=@OPERATIONSPACE";
                QueryParameterCollection param = new QueryParameterCollection(2);
                // The single key value is bound to both parameters, so only rows whose OFFICEID
                // and OPERATIONSPACE both equal it are returned: a key of 5 matches a row only if
                // both columns hold 5.
                param.Add("@OFFICEID", strKeyValue);
param.Add("@OPERATIONSPACE", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSQL, param, ds, "O_OPERATIONSPACE");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 显示全部
        /// </summary>
        /// <returns>返回一个包含要查询的数据的DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();
                // Rows come back in a plain DataSet under the table name O_OPERATIONSPACE, the
                // same name the write methods read from.
                strSQL = "SELECT OFFICEID,OPERATIONSPACE,SPACESATE from O_OPERATIONSPACE";
                data.ExecuteDataset(strSQL, ds, "O_OPERATIONSPACE");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据传入的参数删除数据
        /// </summary>
        /// <param name="strKeyValue">String键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSQL = "Delete FROM O_OPERATIONSPACE  WHERE  OFFICEID=@OFFICEID AND OPERATIONSPACE=@OPERATIONSPACE";
                QueryParameterCollection param = new QueryParameterCollection(2);
                // As in FindByPrimaryKey(object), one value is bound to both key parameters, so
                // only rows where both columns equal it are deleted.
                param.Add("@OFFICEID", strKeyValue);
param.Add("@OPERATIONSPACE", strKeyValue);
                data.ExecuteNonQuery(strSQL, param);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
  	
}
