/*
 * Reads and writes rows of the T_WORKKIND table through a shared IDataAccess object, moving data
 * in and out as DataSets whose table is also named T_WORKKIND. insertEntity and deleteEntity send
 * every row of that table with a fixed INSERT or DELETE. updateEntity looks only at pending
 * changes and picks INSERT, DELETE or UPDATE from each row's RowState. The lookup methods fill a
 * fresh WorkKindData with SELECT results for one key or for all rows. Every method wraps any
 * exception in a LogonException that keeps the original as its inner exception, so callers see one
 * exception type.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Implements IEntityDAO; the data field has to be supplied through the one-argument
    /// constructor before any method runs, because each method dereferences it.
    /// </summary>
    public class WorkKindDAO : IEntityDAO
    {
        IDataAccess data;
        /// <summary>
        /// Leaves data null, so calling any member on an instance built this way throws inside its
        /// try block, and that error is rethrown as a LogonException.
        /// </summary>
        public WorkKindDAO()
        {
        }
        /// <summary>
        /// 初始化数据库访问对象
        /// </summary>
        public WorkKindDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region Members of ICommandOperation
        /// <summary>
        /// 得到插入的更改信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_WORKKIND (WORKKINDID,WORKKIND,SPELLNO,CODENO,CUSTOMNO,STROKENO) "
                                + "values (@WORKKINDID,@WORKKIND,@SPELLNO,@CODENO,@CUSTOMNO,@STROKENO)";
                // Each ParamField pairs a placeholder with the like-named column of the T_WORKKIND
                // table, in the same order as the VALUES list.
                sqlStruct.ParamFields = new ParamField[6]
                {
                    new ParamField("@WORKKINDID", "WORKKINDID"),
new ParamField("@WORKKIND", "WORKKIND"),
new ParamField("@SPELLNO", "SPELLNO"),
new ParamField("@CODENO", "CODENO"),
new ParamField("@CUSTOMNO", "CUSTOMNO"),
new ParamField("@STROKENO", "STROKENO")
};
                // Sends every row in the table regardless of RowState, so rows loaded unchanged
                // are inserted too; a missing T_WORKKIND table makes Tables[...] return null and
                // the loop throw.
                foreach (DataRow dr in entityData.Tables["T_WORKKIND"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 得到更新的信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns a copy holding only added, deleted and modified rows, or null
                // when nothing is pending, in which case no SQL is sent at all.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow dr in changes.Tables["T_WORKKIND"].Rows)
                {
                    // A row in any other state matches no case and is skipped without error.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO T_WORKKIND (WORKKINDID,WORKKIND,SPELLNO,CODENO,CUSTOMNO,STROKENO) "
                                            + "values (@WORKKINDID,@WORKKIND,@SPELLNO,@CODENO,@CUSTOMNO,@STROKENO)";
                            sqlStruct.ParamFields = new ParamField[6]
                                {
                                    new ParamField("@WORKKINDID", "WORKKINDID"),
                            new ParamField("@WORKKIND", "WORKKIND"),
                            new ParamField("@SPELLNO", "SPELLNO"),
                            new ParamField("@CODENO", "CODENO"),
                            new ParamField("@CUSTOMNO", "CUSTOMNO"),
                            new ParamField("@STROKENO", "STROKENO")
                            };
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE T_WORKKIND WHERE WORKKINDID=@WORKKINDID";
                            sqlStruct.ParamFields = new ParamField[1]
                                {
                                    new ParamField("@WORKKINDID", "WORKKINDID")
                            };
                            // Reading a Deleted row's current values throws in ADO.NET, so
                            // RejectChanges first restores its original values and makes
                            // WORKKINDID readable for the DELETE; this acts on the copy from
                            // GetChanges, not on entityData.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            sqlStruct.SqlString = "UPDATE T_WORKKIND SET WORKKIND=@WORKKIND,SPELLNO=@SPELLNO,CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO WHERE WORKKINDID=@WORKKINDID";
                            // WORKKINDID only locates the row in the WHERE clause and is never
                            // changed by this UPDATE.
                            sqlStruct.ParamFields = new ParamField[6]
                                {
                                    new ParamField("@WORKKIND", "WORKKIND"),
                            new ParamField("@SPELLNO", "SPELLNO"),
                            new ParamField("@CODENO", "CODENO"),
                            new ParamField("@CUSTOMNO", "CUSTOMNO"),
                            new ParamField("@STROKENO", "STROKENO"),
                                new ParamField("@WORKKINDID", "WORKKINDID")
                            };
                            data.ExecuteNonQuery(dr, sqlStruct);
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
        /// 得到删除的更改信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE T_WORKKIND WHERE WORKKINDID=@WORKKINDID";
                sqlStruct.ParamFields = new ParamField[1]
                    {
                        new ParamField("@WORKKINDID", "WORKKINDID")
                };
                // Deletes by WORKKINDID for each row in the table whatever its RowState, so the
                // caller passes exactly the rows to remove.
                foreach (DataRow dr in entityData.Tables["T_WORKKIND"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 得到查询操作
        /// </summary>
        /// <param name="strKeyValue"></param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlstring = "";
                QueryParameterCollection queryPar;
                // The returned set is a new WorkKindData and is never null; when no row has the
                // key it holds no T_WORKKIND rows.
                WorkKindData entityData = new WorkKindData();
                sqlstring = "SELECT T_WORKKIND.WORKKINDID,T_WORKKIND.WORKKIND,T_WORKKIND.SPELLNO,T_WORKKIND.CODENO,T_WORKKIND.CUSTOMNO,T_WORKKIND.STROKENO from T_WORKKIND WHERE WORKKINDID=@WORKKINDID";
                queryPar = new QueryParameterCollection(1);
                // strKeyValue travels as a parameter value, not as part of the SQL text.
                queryPar.Add("@WORKKINDID", strKeyValue);
                data.ExecuteDataset(sqlstring, queryPar, entityData, "T_WORKKIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到查询操作
        /// </summary>
        /// <param name="KeyValue"></param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlstring = "";
                QueryParameterCollection queryPar;
                WorkKindData entityData = new WorkKindData();
                sqlstring = "SELECT T_WORKKIND.WORKKINDID,T_WORKKIND.WORKKIND,T_WORKKIND.SPELLNO,T_WORKKIND.CODENO,T_WORKKIND.CUSTOMNO,T_WORKKIND.STROKENO from T_WORKKIND WHERE WORKKINDID=@WORKKINDID";
                queryPar = new QueryParameterCollection(1);
                // Only the first element is used and any further ones are ignored; an empty list
                // throws ArgumentOutOfRangeException, which is rethrown as LogonException.
                queryPar.Add("@WORKKINDID", KeyValue[0]);
                data.ExecuteDataset(sqlstring, queryPar, entityData, "T_WORKKIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 得到查询所有的操作
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlstring = "";
                WorkKindData entityData = new WorkKindData();
                // No WHERE and no ORDER BY, so every row comes back in whatever order the database
                // returns.
                sqlstring = "SELECT T_WORKKIND.WORKKINDID,T_WORKKIND.WORKKIND,T_WORKKIND.SPELLNO,T_WORKKIND.CODENO,T_WORKKIND.CUSTOMNO,T_WORKKIND.STROKENO from T_WORKKIND ";
                data.ExecuteDataset(sqlstring, entityData, "T_WORKKIND");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
