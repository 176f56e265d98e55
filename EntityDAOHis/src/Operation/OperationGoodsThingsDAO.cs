/*
 * Writes and reads rows of the database table O_OPERATION_GOODS for a DataSet-based data layer.
 * The write methods walk the rows of the DataSet table named O_OPERATION_GOODS. Each row goes to
 * data.ExecuteNonQuery together with a SqlStruct whose ParamFields pair each SQL parameter with
 * the row column that supplies its value. The read methods fill a new OperationGoodsThingsData
 * through data.ExecuteDataset, always into a table named O_OPERATION_GOODS. Every public method
 * depends on the IDataAccess given to the constructor, and each one rethrows any failure as a
 * LogonException that keeps the original message and carries the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Collections;
using EntityData.His.Operation;

namespace EntityDAO.His.Operation
{
    public class OperationGoodsThingsDAO : IEntityDAO
    {
        /// <summary>
        /// All SQL runs through this object. It stays null after the parameterless constructor, so
        /// every method then fails on its first use, and the failure surfaces as a LogonException.
        /// </summary>
        private IDataAccess data = null;
        public OperationGoodsThingsDAO()
        {
        }
        public OperationGoodsThingsDAO(IDataAccess data)
        {
            this.data = data;

        }
        #region IEntityDAO 成员

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row. Only the DataRow passed with it changes, and
                // that row supplies the parameter values.
                SqlStruct m_Struct = new SqlStruct();
                m_Struct.SqlString = "INSERT INTO O_OPERATION_GOODS " +
                    "(ORDERID,OPERATIONGOODSNO,BEFORESNUM,AFTERSNUM,OPERATIONNO,GOODSNAME) " +
                    "values (@ORDERID,@OPERATIONGOODSNO,@BEFORESNUM,@AFTERSNUM,@OPERATIONNO,@GOODSNAME)";
                // The six ParamFields match the six placeholders in the VALUES list one for one. A
                // column added to the INSERT needs a new entry here and a larger array.
                ParamField[] m_Param = new ParamField[6];
                m_Param[0] = new ParamField("@ORDERID", "ORDERID");
                m_Param[1] = new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO");
                m_Param[2] = new ParamField("@BEFORESNUM", "BEFORESNUM");
                m_Param[3] = new ParamField("@AFTERSNUM", "AFTERSNUM");
                m_Param[4] = new ParamField("@OPERATIONNO", "OPERATIONNO");
                m_Param[5] = new ParamField("@GOODSNAME", "GOODSNAME");
                m_Struct.ParamFields = m_Param;

                // The loop stops at the first row whose insert reports 0 affected rows. Rows sent
                // before it are not undone by this method. The LogonException thrown inside the
                // loop is caught below and wrapped again, so its text becomes the outer message.
                foreach (DataRow dr in entityData.Tables["O_OPERATION_GOODS"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, m_Struct);
                    if (result == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改一条记录信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();

                // GetChanges returns a copy that holds only the Added, Modified and Deleted rows.
                // It returns null when nothing changed, and the method then ends without touching
                // the database.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow dr in changes.Tables["O_OPERATION_GOODS"].Rows)
                {
                    // Each case sets both SqlString and ParamFields, so one case's SQL never runs
                    // with another case's parameters. Rows in any other state have no case and are
                    // skipped.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            m_Struct.SqlString = "INSERT INTO O_OPERATION_GOODS " +
                                   "(ORDERID,OPERATIONGOODSNO,BEFORESNUM,AFTERSNUM,OPERATIONNO,GOODSNAME) " +
                                   "values (@ORDERID,@OPERATIONGOODSNO,@BEFORESNUM,@AFTERSNUM,@OPERATIONNO,@GOODSNAME)";
                            ParamField[] param = new ParamField[6];
                            param[0] = new ParamField("@ORDERID", "ORDERID");
                            param[1] = new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO");
                            param[2] = new ParamField("@BEFORESNUM", "BEFORESNUM");
                            param[3] = new ParamField("@AFTERSNUM", "AFTERSNUM");
                            param[4] = new ParamField("@OPERATIONNO", "OPERATIONNO");
                            param[5] = new ParamField("@GOODSNAME", "GOODSNAME");
                            m_Struct.ParamFields = param;

                            int result = data.ExecuteNonQuery(dr, m_Struct);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // This removes every database row with the row's ORDERID, whereas the
                            // update below matches on ORDERID and OPERATIONNO together.
                            m_Struct.SqlString = "DELETE FROM O_OPERATION_GOODS WHERE ORDERID=@ORDERID";
                            ParamField[] paramDel = new ParamField[1];
                            paramDel[0] = new ParamField("@ORDERID", "ORDERID");
                            m_Struct.ParamFields = paramDel;
                            // A Deleted row's fields cannot be read through its default version.
                            // RejectChanges restores the original values so ORDERID can be bound.
                            // It acts on the copy from GetChanges, so the caller's entityData
                            // still holds the row as Deleted.
                            dr.RejectChanges();
                            int resultDel = data.ExecuteNonQuery(dr, m_Struct);
                            if (resultDel == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // ORDERID and OPERATIONNO only locate the row and are never written.
                            // When no database row matches both, the count is 0 and the "not
                            // updated" error is thrown.
                            m_Struct.SqlString = "UPDATE O_OPERATION_GOODS " +
                                "SET OPERATIONGOODSNO=@OPERATIONGOODSNO,GOODSNAME=@GOODSNAME," +
                                "BEFORESNUM=@BEFORESNUM,AFTERSNUM=@AFTERSNUM WHERE " +
                                "ORDERID=@ORDERID AND OPERATIONNO=@OPERATIONNO";
                            ParamField[] param2 = new ParamField[6];
                            param2[0] = new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO");
                            param2[1] = new ParamField("@BEFORESNUM", "BEFORESNUM");
                            param2[2] = new ParamField("@AFTERSNUM", "AFTERSNUM");
                            param2[3] = new ParamField("@OPERATIONNO", "OPERATIONNO");
                            param2[4] = new ParamField("@ORDERID", "ORDERID");
                            param2[5] = new ParamField("@GOODSNAME", "GOODSNAME");
                            m_Struct.ParamFields = param2;

                            int results = data.ExecuteNonQuery(dr, m_Struct);
                            if (results == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;

                    }

                }

            }

            catch (System.Exception ex)
            {
                // This method never calls AcceptChanges on entityData, whether it succeeds or
                // fails. The caller's pending changes therefore stay pending until the caller
                // accepts them.
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();
                m_Struct.SqlString = "DELETE FROM O_OPERATION_GOODS " +
                    "WHERE ORDERID=@ORDERID";
                ParamField[] param = new ParamField[1];
                param[0] = new ParamField("@ORDERID", "ORDERID");
                m_Struct.ParamFields = param;

                // Each row is deleted by ORDERID alone, so every database row sharing that ORDERID
                // goes at once. If two rows in the table share an ORDERID, the second delete
                // affects 0 rows and throws.
                foreach (DataRow dr in entityData.Tables["O_OPERATION_GOODS"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, m_Struct);
                    if (result == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询手术物品信息
        /// </summary>
        /// <param name="strKeyValue">主键：手术标识</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();
                string sqlcmd = "";
                // Every row whose ORDERID equals strKeyValue is loaded, so more than one row can
                // come back.
                sqlcmd = "SELECT O_OPERATION_GOODS.ORDERID,O_OPERATION_GOODS.OPERATIONNAME,O_OPERATION_GOODS.BEFORESNUM,O_OPERATION_GOODS.AFTERSNUM,O_OPERATION_GOODS.OPERATIONNO from O_OPERATION_GOODS " +
                    "WHERE ORDERID=@ORDERID";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add("@ORDERID", strKeyValue);
                OperationGoodsThingsData m_OperationData = new OperationGoodsThingsData();
                data.ExecuteDataset(sqlcmd, prams, m_OperationData, "O_OPERATION_GOODS");

                return m_OperationData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询手术物品信息
        /// </summary>
        /// <param name="KeyValue">主键：手术标识</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();
                string sqlcmd = "";
                sqlcmd = "SELECT O_OPERATION_GOODS.ORDERID,O_OPERATION_GOODS.OPERATIONGOODSNO,O_OPERATION_GOODS.BEFORESNUM,O_OPERATION_GOODS.AFTERSNUM,O_OPERATION_GOODS.OPERATIONNO from O_OPERATION_GOODS " +
                    "WHERE ORDERID=@ORDERID";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                // Only the first element of the list is used as ORDERID. An empty list makes the
                // indexer throw, and that surfaces as a LogonException.
                prams.Add("@ORDERID",KeyValue[0]);
                OperationGoodsThingsData m_OperationData = new OperationGoodsThingsData();
                data.ExecuteDataset(sqlcmd, prams, m_OperationData, "O_OPERATION_GOODS");

                return m_OperationData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有手术物品资料
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {

            try
            {
                // There is no filter and no ORDER BY, so the whole table is loaded in whatever
                // order the database returns it.
                string sqlcmd = "SELECT * FROM O_OPERATION_GOODS ";
                OperationGoodsThingsData m_OperationData = new OperationGoodsThingsData();
                data.ExecuteDataset(sqlcmd, m_OperationData, "O_OPERATION_GOODS");

                return m_OperationData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 个性化接口

        #region 查询某台手术的手术物品DAO
        /// <summary>
        /// 查询某台手术的手术物品DAO
        /// </summary>
        /// <param name="OperationNO">手术编号</param>
        /// <returns>手术物品DataSet</returns>
        public DataSet FindByOperationNO(string OperationNO)
        {
            try
            {
                // Rows come back sorted by ORDERID. The name of the placeholder in the SQL and the
                // name added to prams must be identical, here :OPERATIONNO in both.
                string sqlcmd = "SELECT * FROM O_OPERATION_GOODS WHERE OPERATIONNO =:OPERATIONNO ORDER BY ORDERID";
                OperationGoodsThingsData OperationThings = new OperationGoodsThingsData();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":OPERATIONNO", OperationNO);
                data.ExecuteDataset(sqlcmd, prams, OperationThings, "O_OPERATION_GOODS");
                return OperationThings;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据手术编号带出对应的手术用物基数维护表的数据
        /// <summary>
        /// 根据手术编号带出对应的手术用物基数维护表的数据
        /// </summary>
        /// <param name="OperationNO">手术编号</param>
        /// <returns>手术物品DataSet</returns>
        public DataSet FindByOperationNO(string OperationNO,string type)
        {
            try
            {
                // The inner join on OPERATIONGOODSNO keeps only the goods that have an
                // O_OPERATIONGOODS row of the given TYPE. The columns of both tables land together
                // in one DataTable named O_OPERATION_GOODS.
                string sqlcmd =
                    "select O_OPERATION_GOODS.*,O_OPERATIONGOODS.* from O_OPERATION_GOODS ," +
                    "O_OPERATIONGOODS where O_OPERATION_GOODS.OPERATIONGOODSNO=O_OPERATIONGOODS.OPERATIONGOODSNO " +
                    "and OPERATIONNO =@OPERATIONNO and O_OPERATIONGOODS.TYPE=@TYPE";
                   

                OperationGoodsThingsData OperationThings = new OperationGoodsThingsData();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add("@OPERATIONNO", OperationNO);
                prams.Add("@TYPE",type);
                data.ExecuteDataset(sqlcmd, prams, OperationThings, "O_OPERATION_GOODS");
                return OperationThings;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #endregion

    }
}
