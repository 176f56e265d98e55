/*
 * Writes and reads rows of the T_IDENTITYTYPE table through an IDataAccess object that the
 * one-argument constructor stores. Each write method walks the rows of the DataSet's
 * T_IDENTITYTYPE table and builds a parameterized SQL statement. ParamField entries map each
 * placeholder to a column of the row, and the statement runs once per row through ExecuteNonQuery,
 * where a result of zero counts as failure. The two finders fill a new IdentityTypeData through
 * ExecuteDataset. Every method rethrows any exception, including the ones it raises itself, as a
 * LogonException that keeps the original message.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{
   public class IdentityTypeDAO :Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Set only by the one-argument constructor; after the parameterless constructor it stays
        /// null, so any method that reaches a database call fails, and that failure comes back
        /// wrapped in a LogonException.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public IdentityTypeDAO()
        {
        }

        public IdentityTypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row, because only the row values change between calls
                // and the statement and parameter map stay fixed.
                SqlStruct sqlStruct = new SqlStruct();	//共用对象

                sqlStruct.SqlString = "INSERT INTO T_IDENTITYTYPE (IDENTITYID,IDENTITYNAME,SPELLNO,CUSTOMNO,CODENO,STROKENO) VALUES (:IDENTITYID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:CODENO,:STROKENO)";
                sqlStruct.ParamFields = new ParamField[6];
                sqlStruct.ParamFields[0] = new ParamField(":IDENTITYID", "IDENTITYID");
                sqlStruct.ParamFields[1] = new ParamField(":IDENTITYNAME", "IDENTITYNAME");
                sqlStruct.ParamFields[2] = new ParamField(":SPELLNO", "SPELLNO");
                sqlStruct.ParamFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                sqlStruct.ParamFields[4] = new ParamField(":CODENO", "CODENO");
                sqlStruct.ParamFields[5] = new ParamField(":STROKENO", "STROKENO");

                int iFirstPageResult;

                // Rows in any state other than Added are skipped, so a freshly loaded table with
                // no new rows inserts nothing and returns normally.
                foreach (DataRow rowFirstPage in entityData.Tables["T_IDENTITYTYPE"].Rows)
                {
                    if (rowFirstPage.RowState == DataRowState.Added)
                    {
                        iFirstPageResult = data.ExecuteNonQuery(rowFirstPage, sqlStruct);
                        // A zero result stops the loop at this row; rows earlier in the loop have
                        // already been executed and are not undone here.
                        if (iFirstPageResult == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the LogonException thrown inside the try and wraps it
                // once more, keeping its message.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row in the DataSet was added, deleted or
                // modified, so there is nothing to send.
                if (entityData.GetChanges() == null) return;

                SqlStruct sqlStruct = new SqlStruct();	//共用对象

                // This walks the caller's own rows, not a copy. Unchanged rows match no case and
                // are skipped. AcceptChanges is never called, so Added and Modified rows keep
                // their state after their statements run.
                foreach (DataRow row in entityData.Tables["T_IDENTITYTYPE"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO T_IDENTITYTYPE (IDENTITYID,IDENTITYNAME,SPELLNO,CUSTOMNO,CODENO,STROKENO) VALUES (:IDENTITYID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:CODENO,:STROKENO)";
                            sqlStruct.ParamFields = new ParamField[6];
                            sqlStruct.ParamFields[0] = new ParamField(":IDENTITYID", "IDENTITYID");
                            sqlStruct.ParamFields[1] = new ParamField(":IDENTITYNAME", "IDENTITYNAME");
                            sqlStruct.ParamFields[2] = new ParamField(":SPELLNO", "SPELLNO");
                            sqlStruct.ParamFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            sqlStruct.ParamFields[4] = new ParamField(":CODENO", "CODENO");
                            sqlStruct.ParamFields[5] = new ParamField(":STROKENO", "STROKENO");

                            int iAdded = data.ExecuteNonQuery(row, sqlStruct);
                            if (iAdded == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                         

                        case DataRowState.Deleted:
                            //设置sql字符串
                            sqlStruct.SqlString = "DELETE FROM T_IDENTITYTYPE WHERE IDENTITYID=:IDENTITYID";

                            //设置参数
                            sqlStruct.ParamFields = new ParamField[1];
                              sqlStruct.ParamFields[0] = new ParamField(":IDENTITYID", "IDENTITYID");

                            // A Deleted row's current values cannot be read in ADO.NET.
                            // RejectChanges returns the row to Unchanged with its original values,
                            // so the IDENTITYID parameter can be read. The row then stays in the
                            // caller's table as an ordinary row.
                            row.RejectChanges();
                            int iDeleted = data.ExecuteNonQuery(row, sqlStruct);
                            if (iDeleted == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;

                        case DataRowState.Modified:
                            // The ParamFields below follow the placeholder order of this
                            // statement: the five non-key columns first, then IDENTITYID for the
                            // WHERE clause.
                            sqlStruct.SqlString = "UPDATE T_IDENTITYTYPE SET IDENTITYNAME=:IDENTITYNAME,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,CODENO=:CODENO,STROKENO=:STROKENO WHERE IDENTITYID=:IDENTITYID";
                            sqlStruct.ParamFields = new ParamField[6];
                            sqlStruct.ParamFields[0] = new ParamField(":IDENTITYNAME", "IDENTITYNAME");
                            sqlStruct.ParamFields[1] = new ParamField(":SPELLNO", "SPELLNO");
                            sqlStruct.ParamFields[2] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            sqlStruct.ParamFields[3] = new ParamField(":CODENO", "CODENO");
                            sqlStruct.ParamFields[4] = new ParamField(":STROKENO", "STROKENO");
                            sqlStruct.ParamFields[5] = new ParamField(":IDENTITYID", "IDENTITYID");
                         
                            int iModified = data.ExecuteNonQuery(row, sqlStruct);
                            if (iModified == 0)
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

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();	//共用对象
                //设置sql字符串
                sqlStruct.SqlString = "DELETE FROM T_IDENTITYTYPE WHERE IDENTITYID=:IDENTITYID";
                //设置参数
                sqlStruct.ParamFields = new ParamField[1];
                sqlStruct.ParamFields[0] = new ParamField(":IDENTITYID", "IDENTITYID");

                int iResult;

                // Every row is deleted by its IDENTITYID whatever its RowState. An empty table
                // does nothing, and the first row whose delete returns zero raises the error and
                // stops the loop.
                foreach (DataRow row in entityData.Tables["T_IDENTITYTYPE"].Rows)
                {
                    iResult = data.ExecuteNonQuery(row, sqlStruct);
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //初始化对象
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parms;

                IdentityTypeData result = new IdentityTypeData();

                // Selects the six named columns of the single record with the given key into the
                // typed T_IDENTITYTYPE table; strKeyValue is passed to the parameter unchanged.
                strSQL = "SELECT T_IDENTITYTYPE.IDENTITYID,T_IDENTITYTYPE.IDENTITYNAME,T_IDENTITYTYPE.SPELLNO,T_IDENTITYTYPE.CUSTOMNO,T_IDENTITYTYPE.CODENO,T_IDENTITYTYPE.STROKENO FROM T_IDENTITYTYPE WHERE IDENTITYID=:IDENTITYID";

                parms = new QueryParameterCollection(1);
                //配置参数
                parms.Add(":IDENTITYID", strKeyValue);

                data.ExecuteDataset(strSQL, parms, result, "T_IDENTITYTYPE");
                return result;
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
                string strSQL = "";
                IdentityTypeData result = new IdentityTypeData();
                // SELECT * fills the result with whatever columns the table has, unlike
                // FindByPrimaryKey, which names six.
                strSQL = "SELECT * FROM T_IDENTITYTYPE";
                data.ExecuteDataset(strSQL, result, "T_IDENTITYTYPE");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
