/*
 * Reads and writes diploma rows of the T_DIPLOMA table through an IDataAccess handed in at
 * construction. The three write methods take a DataSet whose first table holds the rows, build
 * statements with SqlGenerator from that DataSet, and run one statement per row, treating a zero
 * affected-row count as failure. The four read methods run fixed SELECT text and fill either a
 * DiplomaData or a plain DataSet under the table name T_DIPLOMA. Every method rethrows any
 * exception as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;
namespace EntityDAO.His.Common
{
    public class DiplomaDAO : IEntityDAO
    {
        /// <summary>
        /// Data access object from the constructor; every query and statement in the class runs
        /// through it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="data">数据访问对象。</param>
        public DiplomaDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 插入。
        /// </summary>
        /// <param name="entityData">要插入的数据集。</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The insert statement is generated once from the whole DataSet, then reused for
                // each qualifying row.
                SqlGenerator sqlGen = SqlGenerator.Instance();
                SqlStruct sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Insert);
                int nRet;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state are written; unchanged, modified or deleted
                    // rows in the same table are skipped, and an empty table does nothing.
                    if (row.RowState == DataRowState.Added)
                    {
                        nRet = data.ExecuteNonQuery(row, sqlStruct);
                        // A zero count means the row was not stored; the LogonException thrown
                        // here is caught by the catch below and wrapped once more with the same
                        // message.
                        if (nRet == 0)
                        {
                            throw new LogonException("学历没有新增成功！");
                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="entityData">要删除的数据集。</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator sqlGen = SqlGenerator.Instance();
                SqlStruct sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Delete);
                int nRet;
                // Unlike insertEntity, no RowState filter is applied: every row in the first table
                // gets the delete statement, and the first row that affects nothing stops the
                // loop.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    nRet = data.ExecuteNonQuery(row, sqlStruct);
                    if (nRet == 0)
                    {
                        throw new LogonException("学历没有删除成功！");
                    }

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="entityData">要更新的数据集。</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row is added, deleted or modified, so an
                // untouched DataSet returns without generating any SQL.
                if(entityData.GetChanges()==null)return;
                SqlStruct sqlStruct;
                SqlGenerator sqlGen = SqlGenerator.Instance();
                int nAddRet, nDelRet, nModRet;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Statements are generated inside the switch, so each row gets the
                            // statement for its own state.
                            sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Insert);
                            nAddRet = data.ExecuteNonQuery(row, sqlStruct);
                            if (nAddRet == 0)
                            {
                                throw new LogonException("学历没有新增成功！");

                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Delete);
                            // A Deleted row's values cannot be read, so RejectChanges restores it
                            // to Unchanged with its original values before the delete statement
                            // runs against it; the row then stays in the table as Unchanged.
                            row.RejectChanges();
                            nDelRet = data.ExecuteNonQuery(row, sqlStruct);
                            if (nDelRet == 0)
                            {
                                throw new LogonException("学历没有删除成功！");

                            }
                            break;
                        case DataRowState.Modified:
                            sqlStruct = sqlGen.GenerateSql(entityData, SqlOperationType.Update);
                            nModRet = data.ExecuteNonQuery(row, sqlStruct);
                            if (nModRet == 0)
                            {
                                throw new LogonException("学历没有更新成功！");
                            }
                            break;
                        // Unchanged and Detached rows need no statement.
                        default:
                            break;
                    }

                }
                // Reached only when every changed row succeeded, so a second call with the same
                // DataSet writes nothing; if a row fails, this is skipped and the remaining rows
                // keep their states.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过给定的strKeyValue（文本）查询有关Diploma的数据。
        /// </summary>
        /// <param name="strKeyValue">要查询的文本。</param>
        ///  <returns>数据集。</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //create the sql
                string sqlstring = "SELECT * FROM T_DIPLOMA WHERE DIPLOMAID=:DIPLOMA";

                //create the dataset
                DiplomaData entityData = new DiplomaData();

                // One colon-prefixed parameter binds the key value to DIPLOMAID.
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":DIPLOMA", strKeyValue);
                //excute query
                data.ExecuteDataset(sqlstring, paras, entityData, "T_DIPLOMA");

                // The DiplomaData is returned even when nothing matches, giving an empty table
                // rather than null.
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 通过给定的strValue（文本）模糊查询到的Diploma。
        /// </summary>
        /// <param name="strValue">要查询的文本。</param>
        ///  <returns>数据集。</returns>
        public DataSet FindByCustom(object strValue)
        {
            try
            {
                //create the dataset
                DiplomaData entityData = new DiplomaData();

                //create the sql
                string strSql = "SELECT * FROM T_DIPLOMA WHERE CODENO LIKE :DIPLOMA OR SPEELNO LIKE :DIPLOMA OR CUSTOMNO LIKE :DIPLOMA OR STROKENO LIKE :DIPLOMA OR DIPLOMA LIKE :DIPLOMA";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // The parameter is referenced five times but added once; the appended % makes each
                // LIKE a prefix match, so "BS" becomes "BS%" and matches a row whose CODENO,
                // SPEELNO, CUSTOMNO, STROKENO or DIPLOMA starts with BS. A null strValue
                // concatenates to just "%".
                paras.Add(":DIPLOMA", strValue + "%");
                data.ExecuteDataset(strSql, paras, entityData, "T_DIPLOMA");

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 查询所有学历。
        /// </summary>
        ///  <returns>数据集</returns>
        public DataSet GetDiploma()
        {
            try
            {
                string strSql = "";
                //create the dataset
                DataSet entityData = new DataSet();
                // Only the DIPLOMA column goes into an untyped DataSet, whereas FindAll fills the
                // typed DiplomaData with every column.
                strSql = "SELECT DIPLOMA FROM T_DIPLOMA";
                data.ExecuteDataset(strSql, entityData, "T_DIPLOMA");

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 查询T_Diploma）获取数据集。
        /// </summary>
        ///  <returns>数据集。</returns>
        public DataSet FindAll()
        {
            try
            {
                //create the sql
                string strSql = "SELECT * FROM T_DIPLOMA";
                //create the dataset
                DiplomaData entityData = new DiplomaData();

                data.ExecuteDataset(strSql, entityData, "T_DIPLOMA");

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
    }
}
