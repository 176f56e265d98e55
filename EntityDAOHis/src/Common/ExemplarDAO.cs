/*
 * Reads and writes rows of the C_EXEMPLAR table through the IDataAccess held in the data field,
 * which only the second constructor sets. Each read builds SQL text, fills a fresh ExemplarData
 * set under its EXEMPLAR_TABLE name and returns that set. Each write walks the same table in the
 * caller's DataSet and runs one parameterised statement per row. Each ParamField pairs a SQL
 * parameter with the row column it is read from. Every write treats zero affected rows as a
 * failure, and every failure leaves the method as a LogonException wrapping the cause.
 * updateEntity is the only write that picks its statement from each row's RowState and then
 * accepts the changes.
 */
namespace EntityDAO.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Common;

    /// <summary>
    /// Rows given to insertEntity, deleteEntity or updateEntity must sit in a table named
    /// ExemplarData.EXEMPLAR_TABLE. Otherwise the Tables indexer yields null, the loop fails, and
    /// the caller sees a LogonException.
    /// </summary>
    public class ExemplarDAO : IEntityDAO
    {
        /// <summary>
        /// 接口执行类
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExemplarDAO()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">接口变量</param>
        public ExemplarDAO(IDataAccess data)
        {
            // Every query and write calls through this instance. With the parameterless
            // constructor it stays null, so each method fails inside its try and the caller gets a
            // LogonException.
            this.data = data;
        }
        /// <summary>
        /// 查询全部记录后返回一个 Dataset
        /// </summary>
        /// <returns>返回一个Dataset类型的结果集<example>DataSet ds=FindAll();</example></returns>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                // This local shadows the data field, which is why the call below must use
                // this.data. A new typed set is made on each call, so results are never shared
                // between calls.
                ExemplarData data = new ExemplarData();

                strSql = "SELECT * FROM C_EXEMPLAR";

                this.data.ExecuteDataset(strSql, data, ExemplarData.EXEMPLAR_TABLE);
                return data;
            }
            catch (Exception e)
            {
                // Any failure, including one raised by the data layer, is rethrown as
                // LogonException with the original message and the original exception as its inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过ID查询后返回一个 Dataset
        /// </summary>
        /// <param name="strKeyValue">通过ID是查询出一条记录</param>
        /// <example>DataSet ds=FindByPrimaryKey();</example>
        /// <returns>返回一个Dataset类型的结果集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection param;
                ExemplarData data = new ExemplarData();

                // The key is bound as the :ID parameter rather than pasted into the SQL text.
                strSql = "SELECT * FROM C_EXEMPLAR WHERE ID=:ID";
                param = new QueryParameterCollection(1);
                param.Add(":ID", strKeyValue);

                this.data.ExecuteDataset(strSql, param, data, ExemplarData.EXEMPLAR_TABLE);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entityData">要操作的Dataset</param>
        /// <exception cref="删除数据发生异常时抛出">操作发生异常的信息</exception>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "DELETE FROM C_EXEMPLAR WHERE ID=:ID";
                Sylatro.Data.ParamField[] ParamFields = new Sylatro.Data.ParamField[1];
                ParamFields[0] = new Sylatro.Data.ParamField(":ID", "ID");
                struSql.ParamFields = ParamFields;

                // Every row of the table is sent, whatever its RowState, so a row is deleted by
                // its ID even if it was never marked deleted in the DataSet. Rows handled before a
                // failure are not undone by this method.
                foreach (DataRow dr in entityData.Tables[ExemplarData.EXEMPLAR_TABLE].Rows)
                {
                    int iRes = data.ExecuteNonQuery(dr, struSql);
                    // Zero affected rows counts as failure, for example when the ID is already
                    // gone. The LogonException thrown here is caught by the catch below and
                    // wrapped again, so the caller sees the same message on both the outer and the
                    // inner exception.
                    if (iRes == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entityData">要操作的Dataset</param>
        /// <exception cref="插入数据发生异常时抛出">操作发生异常的信息</exception>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "INSERT INTO C_EXEMPLAR (ID,CODENO,SPELLNO,CUSTOMNO,EXEMPLAR) values (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:EXEMPLAR)";
                Sylatro.Data.ParamField[] ParamFields = new Sylatro.Data.ParamField[5];
                ParamFields[0] = new Sylatro.Data.ParamField(":ID", "ID");
                ParamFields[1] = new Sylatro.Data.ParamField(":CODENO", "CODENO");
                ParamFields[2] = new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO");
                ParamFields[3] = new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO");
                ParamFields[4] = new Sylatro.Data.ParamField(":EXEMPLAR", "EXEMPLAR");
                struSql.ParamFields = ParamFields;

                foreach (DataRow dr in entityData.Tables[ExemplarData.EXEMPLAR_TABLE].Rows)
                {
                    // Rows in any other state are skipped. For example, a set holding 3 Added rows
                    // and 2 Unchanged rows issues 3 INSERTs.
                    if (dr.RowState == DataRowState.Added)
                    {
                        int iRes = data.ExecuteNonQuery(dr, struSql);
                        if (iRes == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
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
        /// 修改一条记录
        /// </summary>
        /// <param name="entityData">要操作的Dataset</param>
        /// <exception cref="修改数据发生异常时抛出">操作发生异常的信息</exception>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row in any table of the set has changed.
                // Returning here also skips AcceptChanges.
                if (entityData.GetChanges() == null) return;

                // One SqlStruct is reused for every row. Each case sets both SqlString and
                // ParamFields before executing, so no row runs with the previous row's statement.
                SqlStruct struSql = new SqlStruct();
                foreach (DataRow dr in entityData.Tables[ExemplarData.EXEMPLAR_TABLE].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            #region 插入
                            struSql.SqlString = "INSERT INTO C_EXEMPLAR (ID,CODENO,SPELLNO,CUSTOMNO,EXEMPLAR) values (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:EXEMPLAR)";
                            Sylatro.Data.ParamField[] ParamFields = new Sylatro.Data.ParamField[5];
                            ParamFields[0] = new Sylatro.Data.ParamField(":ID", "ID");
                            ParamFields[1] = new Sylatro.Data.ParamField(":CODENO", "CODENO");
                            ParamFields[2] = new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO");
                            ParamFields[3] = new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO");
                            ParamFields[4] = new Sylatro.Data.ParamField(":EXEMPLAR", "EXEMPLAR");
                            struSql.ParamFields = ParamFields;
                            int iRes = data.ExecuteNonQuery(dr, struSql);
                            if (iRes == 0)
                            {
                                throw new LogonException("新增失败！");
                            }
                            #endregion
                            break;
                        case DataRowState.Deleted:
                            #region 删除
                            struSql.SqlString = "DELETE FROM C_EXEMPLAR WHERE ID=:ID";
                            ParamFields = new Sylatro.Data.ParamField[1];
                            ParamFields[0] = new Sylatro.Data.ParamField(":ID", "ID");
                            struSql.ParamFields = ParamFields;

                            // A Deleted row refuses reads of its current values. RejectChanges
                            // turns it back to Unchanged with its original values, so the :ID
                            // parameter can be read from it.
                            dr.RejectChanges();
                            int iRes2 = data.ExecuteNonQuery(dr, struSql);
                            if (iRes2 == 0)
                            {
                                throw new LogonException("删除失败！");
                            }
                            #endregion
                            break;
                        case DataRowState.Modified:
                            #region 修改
                            struSql.SqlString = "UPDATE C_EXEMPLAR SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,EXEMPLAR=:EXEMPLAR WHERE ID=:ID";
                            // The parameters follow the order of the SQL text and end with :ID for
                            // the WHERE clause; ID itself is never changed by the UPDATE.
                            ParamFields = new Sylatro.Data.ParamField[5];
                            ParamFields[0] = new Sylatro.Data.ParamField(":CODENO", "CODENO");
                            ParamFields[1] = new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO");
                            ParamFields[2] = new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO");
                            ParamFields[3] = new Sylatro.Data.ParamField(":EXEMPLAR", "EXEMPLAR");
                            ParamFields[4] = new Sylatro.Data.ParamField(":ID", "ID");
                            struSql.ParamFields = ParamFields;
                            int iRes3 = data.ExecuteNonQuery(dr, struSql);
                            if (iRes3 == 0)
                            {
                                throw new LogonException("更新失败！");
                            }
                            #endregion
                            break;

                    }
                }
                // Marks all rows Unchanged, so a second call does not send the same statements
                // again. It is reached only when every row succeeded, because any failure jumps to
                // the catch first.
                entityData.AcceptChanges();

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
