/*
 * Reads and writes operator data-privilege rows in T_OPERDATAPRIV through the IDataAccess given to
 * the second constructor. Writes walk a DataSet table named T_OPERDATAPRIV and bind each row's
 * columns to named SQL parameters through a SqlStruct. insertEntity handles added rows,
 * deleteEntity issues a delete for each row, and updateEntity picks an action by row state over
 * the changed rows. A write that touches no row throws, and exceptions are rewrapped as
 * LogonException, so partial work stands or falls with the caller's transaction. The lookups join
 * T_DATA_PRIVILEGE on PRIVID to add the privilege name and commentary.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary> 
    /// OperDataPrivDAO 数据实体访问类。
    /// </summary>
    public class OperDataPrivDAO : IEntityDAO
    {
        /// <summary>
        /// This field must be set through the second constructor before any database call;
        /// otherwise the call fails with a null reference, which the catch rewraps as
        /// LogonException.
        /// </summary>
        private IDataAccess data;
        public OperDataPrivDAO()
        {
        }
        public OperDataPrivDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员
        /// <summary>
        /// insertEntity 方法用于将指定实体类新增数据保存到持久载体，返回保存是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            
            try
            {
                // One SqlStruct is built and reused for every added row; each ParamField pairs a
                // parameter name with a column name of the row.
                SqlStruct sqlStruct=new SqlStruct();
                //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）。
                sqlStruct.SqlString="INSERT INTO T_OPERDATAPRIV (OPERATORID,PRIVID,PRIVVALUE) values (:OPERATORID,:PRIVID,:PRIVVALUE)";
                sqlStruct.ParamFields = new ParamField[3]{
                                                              new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":PRIVID","PRIVID"),
new ParamField(":PRIVVALUE","PRIVVALUE")
                                                          };             
                int AffectedRows;
                //执行保存
                foreach(DataRow dr in entityData.Tables["T_OPERDATAPRIV"].Rows )
                {
                    // Only Added rows are inserted; unchanged, modified and deleted rows in the
                    // same table are skipped.
                    if(dr.RowState ==DataRowState.Added)
                    {
                        AffectedRows = data.ExecuteNonQuery(dr,sqlStruct);
                        // Zero affected rows counts as failure; rows inserted earlier in the loop
                        // remain unless the caller's transaction rolls back.
                        if(AffectedRows==0)
                        {
                            throw new LogonException("记录没有新增成功！");	
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The original exception is kept as the inner exception and its message is reused.
                throw new LogonException(ex.Message,ex);
            }
          
        }
        /// <summary>
        /// updateEntity 方法用于将指定实体类更新数据保存到持久载体，并返回是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when nothing has changed, so an unchanged DataSet
                // returns without touching the database.
                if (entityData.GetChanges() == null)
                    return;

                // The single SqlStruct is reassigned in each case, so the SQL and its parameters
                // always match the current row's state.
                SqlStruct sqlStruct = new SqlStruct();

                // Rows come from the GetChanges copy, so the RejectChanges call below alters only
                // that copy and entityData keeps its row states.
                foreach (DataRow dr in entityData.GetChanges().Tables["T_OPERDATAPRIV"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）。
                            sqlStruct.SqlString = "INSERT INTO T_OPERDATAPRIV (OPERATORID,PRIVID,PRIVVALUE) values (:OPERATORID,:PRIVID,:PRIVVALUE)";
                            sqlStruct.ParamFields = new ParamField[3]{
                                                              new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":PRIVID","PRIVID"),
new ParamField(":PRIVVALUE","PRIVVALUE")
                                                          };

                            int AffectedRows = data.ExecuteNonQuery(dr, sqlStruct);
                            if (AffectedRows == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;

                        case DataRowState.Deleted:
                            //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）。
                            sqlStruct.SqlString = "DELETE FROM T_OPERDATAPRIV WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID";
                            sqlStruct.ParamFields = new ParamField[2]{
                                                                 new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":PRIVID","PRIVID")
                                                                 };


                            // A Deleted row's current values cannot be read; RejectChanges
                            // restores its original OPERATORID and PRIVID so they can feed the
                            // delete's parameters.
                            dr.RejectChanges();
                            int AffectedRows2 = data.ExecuteNonQuery(dr, sqlStruct);
                            if (AffectedRows2 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;

                        case DataRowState.Modified:
                            //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）。
                            sqlStruct.SqlString = "UPDATE T_OPERDATAPRIV SET PRIVVALUE=:PRIVVALUE WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID";
                            // Only PRIVVALUE is written; OPERATORID and PRIVID select the row to
                            // update.
                            sqlStruct.ParamFields = new ParamField[3]{
new ParamField(":PRIVVALUE","PRIVVALUE"),
                                                                 new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":PRIVID","PRIVID")
                                                                 };


                            int AffectedRows3 = data.ExecuteNonQuery(dr, sqlStruct);
                            // Zero affected rows means no row matched the key, which is treated as
                            // failure.
                            if (AffectedRows3 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// deleteEntity 方法用于将从指定实体类删除数据保存到持久载体，并返回是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            
            try
            {
                // Unlike updateEntity, this deletes every row of the table whatever its RowState,
                // keyed on OPERATORID and PRIVID, so callers pass only the rows to remove.
                SqlStruct sqlStruct=new SqlStruct();

                //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）。
                sqlStruct.SqlString="DELETE FROM T_OPERDATAPRIV WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID";
                sqlStruct.ParamFields = new ParamField[2]{
                                                                 new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":PRIVID","PRIVID")
                                                                 };

                //执行删除
                foreach(DataRow dr in entityData.Tables["T_OPERDATAPRIV"].Rows )
                {
                    int AffectedRows=data.ExecuteNonQuery(dr,sqlStruct);
                    // A row that matches nothing stops the loop; rows deleted before it remain
                    // unless the caller rolls back.
                    if(AffectedRows==0)
                    {
                        throw new LogonException("记录没有删除成功！");	
                    }
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }	

        /// <summary>
        /// FindByPrimaryKey 方法用于查询指定实体类主键的数据。
        /// </summary>
        /// <param name="strKeyValue">实体类的值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                return null;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }		
        }

        /// <summary>
        /// FindByPrimaryKey 方法用于查询指定实体类主键的数据（复合主键）。
        /// </summary>
        /// <param name="KeyValue">实体类的主键值数组</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct=new SqlStruct();
                string strSQL="";
                
                // The inner join pulls PRIVILEGE and COMMENTARY from T_DATA_PRIVILEGE, so a PRIVID
                // with no matching PRIVILEGEID row is left out and the result can be empty.
                strSQL="SELECT T_DATA_PRIVILEGE.PRIVILEGE,T_DATA_PRIVILEGE.COMMENTARY,T_OPERDATAPRIV.OPERATORID,T_OPERDATAPRIV.PRIVID,T_OPERDATAPRIV.PRIVVALUE from T_OPERDATAPRIV,T_DATA_PRIVILEGE WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID AND T_OPERDATAPRIV.PRIVID=T_DATA_PRIVILEGE.PRIVILEGEID";
                // KeyValue must hold the operator id at index 0 and the privilege id at index 1;
                // with fewer items the indexer throws, and the exception is rewrapped as
                // LogonException.
                QueryParameterCollection queryParameters=new QueryParameterCollection(2);
queryParameters.Add(":OPERATORID",KeyValue[0]);
queryParameters.Add(":PRIVID",KeyValue[1]);

                OperDataPrivData OperDataPrivs=new OperDataPrivData();
                // Results are stored under the T_OPERDATAPRIV table name, the same table the write
                // methods read.
                data.ExecuteDataset(strSQL,queryParameters,OperDataPrivs,"T_OPERDATAPRIV");
                return OperDataPrivs;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }		
        }
        /// <summary>
        /// 根据员工代码，查找员工数据权限
        /// </summary>
        /// <param name="operatorNo">员工代码</param>
        public DataSet FindAOperDataPriv(object operatorNo)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";

                // Returns all privileges of one operator, joined the same way, so privilege ids
                // with no definition row are dropped.
                strSQL = "SELECT T_DATA_PRIVILEGE.PRIVILEGE,T_DATA_PRIVILEGE.COMMENTARY,T_OPERDATAPRIV.OPERATORID,T_OPERDATAPRIV.PRIVID,T_OPERDATAPRIV.PRIVVALUE from T_OPERDATAPRIV,T_DATA_PRIVILEGE WHERE OPERATORID=:OPERATORID AND T_OPERDATAPRIV.PRIVID=T_DATA_PRIVILEGE.PRIVILEGEID";
                QueryParameterCollection queryParameters = new QueryParameterCollection(1);
                queryParameters.Add(":OPERATORID", operatorNo);

                OperDataPrivData OperDataPrivs = new OperDataPrivData();
                data.ExecuteDataset(strSQL, queryParameters, OperDataPrivs, "T_OPERDATAPRIV");
                return OperDataPrivs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据员工编码和数据权限查询该员工数据权限
        /// </summary>
        /// <param name="operatorID">员工编号</param>
        /// <param name="privilege">权限</param>
        public DataSet FindOperatorPrivilege(string operatorID, string privilege)
        {
            try
            {
                string strSQL = "";                     
                QueryParameterCollection queryParameters = new QueryParameterCollection();
                OperDataPrivData OperDataPrivs = new OperDataPrivData();
                // Filters on the privilege name in T_DATA_PRIVILEGE rather than on its id, with
                // the same join as the other lookups.
                strSQL = "SELECT T_DATA_PRIVILEGE.*,T_OPERDATAPRIV.* FROM T_OPERDATAPRIV,T_DATA_PRIVILEGE WHERE OPERATORID=:OPERATORID AND PRIVILEGE=:PRIVILEGE AND T_OPERDATAPRIV.PRIVID=T_DATA_PRIVILEGE.PRIVILEGEID";
                queryParameters.Add(":OPERATORID", operatorID);
                queryParameters.Add(":PRIVILEGE", privilege);
                data.ExecuteDataset(strSQL, queryParameters, OperDataPrivs, "T_OPERDATAPRIV");
                return OperDataPrivs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
