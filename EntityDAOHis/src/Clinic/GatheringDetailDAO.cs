/*
 * Reads and writes rows of the D_GATHERING_DETAIL table through the IDataAccess given to the
 * constructor. The write methods build a SqlStruct of SQL text and ParamFields. Each ParamField
 * pairs a placeholder with the row column of the same name. The SqlStruct is handed, with each
 * DataRow of the entity DataSet's D_GATHERING_DETAIL table, to ExecuteNonQuery. updateEntity
 * chooses INSERT, DELETE or UPDATE from each changed row's RowState. Rows are matched on
 * GATHERINGID, ITEM and OPERATORID together. The query methods fill a new GatheringDetailData or
 * DataSet and return it, and each method here rethrows any failure as a LogonException that
 * carries the original message and the original exception.
 */
namespace EntityDAO.His.Clinic
{
    using System;
    using System.Data;
    using EntityData.His.Clinic;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    /// <summary>
    /// GatheringDetailDAO
    /// </summary>
    public class GatheringDetailDAO : IEntityDAO
    {
        /// <summary>
        /// data
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// initializes a new instance of the <see cref="GatheringDetailDAO" /> class.
        /// </summary>
        public GatheringDetailDAO()
        {
        }

        /// <summary>
        /// initializes a new instance of the <see cref="GatheringDetailDAO" /> class.
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public GatheringDetailDAO(IDataAccess data)
        {
            // Every method uses this IDataAccess for its SQL. An instance made with the
            // parameterless constructor keeps data null, so its first call through data throws,
            // and the method rethrows that as LogonException.
            this.data = data;
        }

        #region 增删改

        /// <summary> 
        /// Entity新增操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built before the loop and reused for every row; only the row
                // whose column values fill the placeholders changes between calls.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO D_GATHERING_DETAIL " +
                                " (GATHERINGID,HANGMONEY,INFACTMONEY,ITEM,PAYMENTMONEY,PERSONMONEY,PLANMONEY,OPERATORID,PAYMENTRETURN,INFACTRETURN) values " +
                                " (:GATHERINGID,:HANGMONEY,:INFACTMONEY,:ITEM,:PAYMENTMONEY,:PERSONMONEY,:PLANMONEY,:OPERATORID,:PAYMENTRETURN,:INFACTRETURN)";

                // The array size must equal the number of entries filled below; an unfilled slot
                // would stay null inside ParamFields.
                sqlStruct.ParamFields = new ParamField[10];
                sqlStruct.ParamFields[0] = new ParamField(":GATHERINGID", "GATHERINGID");
                sqlStruct.ParamFields[1] = new ParamField(":HANGMONEY", "HANGMONEY");
                sqlStruct.ParamFields[2] = new ParamField(":INFACTMONEY", "INFACTMONEY");
                sqlStruct.ParamFields[3] = new ParamField(":ITEM", "ITEM");
                sqlStruct.ParamFields[4] = new ParamField(":PAYMENTMONEY", "PAYMENTMONEY");
                sqlStruct.ParamFields[5] = new ParamField(":PERSONMONEY", "PERSONMONEY");
                sqlStruct.ParamFields[6] = new ParamField(":PLANMONEY", "PLANMONEY");
                sqlStruct.ParamFields[7] = new ParamField(":OPERATORID", "OPERATORID");
                sqlStruct.ParamFields[8] = new ParamField(":PAYMENTRETURN", "PAYMENTRETURN");
                sqlStruct.ParamFields[9] = new ParamField(":INFACTRETURN", "INFACTRETURN");

                // One INSERT runs per row, in table order. An empty table runs nothing, and a
                // DataSet without a D_GATHERING_DETAIL table makes the Tables lookup return null,
                // so the loop throws. Rows written before a failing row are not undone by this
                // method.
                foreach (DataRow row in entityData.Tables["D_GATHERING_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so callers can still
                // reach the underlying data error through it.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary> 
        /// Entity更新操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // When there are no changes, GetChanges returns null and nothing is done. The
                // rows come from the changes copy, so the changes are not accepted in entityData
                // itself.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }

                // SqlString and ParamFields are reassigned in each case, so the shared sqlStruct
                // always matches the current row. For example, a changes copy with one added row
                // and one deleted row sends one INSERT and then one DELETE, in table order. Rows
                // in any other state hit no case and are skipped.
                foreach (DataRow row in changes.Tables["D_GATHERING_DETAIL"].Rows)
                        {
                            switch (row.RowState)
                            {
                                case DataRowState.Added:
                                    sqlStruct.SqlString = "INSERT INTO D_GATHERING_DETAIL " +
                                                    " (GATHERINGID,HANGMONEY,INFACTMONEY,ITEM,PAYMENTMONEY,PERSONMONEY,PLANMONEY,OPERATORID,PAYMENTRETURN,INFACTRETURN) values " +
                                                    " (:GATHERINGID,:HANGMONEY,:INFACTMONEY,:ITEM,:PAYMENTMONEY,:PERSONMONEY,:PLANMONEY,:OPERATORID,:PAYMENTRETURN,:INFACTRETURN)";

                                    // Same ten columns and placeholders as insertEntity, so an
                                    // added row is written exactly as a direct insert would write
                                    // it.
                                    sqlStruct.ParamFields = new ParamField[10];
                                    sqlStruct.ParamFields[0] = new ParamField(":GATHERINGID", "GATHERINGID");
                                    sqlStruct.ParamFields[1] = new ParamField(":HANGMONEY", "HANGMONEY");
                                    sqlStruct.ParamFields[2] = new ParamField(":INFACTMONEY", "INFACTMONEY");
                                    sqlStruct.ParamFields[3] = new ParamField(":ITEM", "ITEM");
                                    sqlStruct.ParamFields[4] = new ParamField(":PAYMENTMONEY", "PAYMENTMONEY");
                                    sqlStruct.ParamFields[5] = new ParamField(":PERSONMONEY", "PERSONMONEY");
                                    sqlStruct.ParamFields[6] = new ParamField(":PLANMONEY", "PLANMONEY");
                                    sqlStruct.ParamFields[7] = new ParamField(":OPERATORID", "OPERATORID");
                                    sqlStruct.ParamFields[8] = new ParamField(":PAYMENTRETURN", "PAYMENTRETURN");
                                    sqlStruct.ParamFields[9] = new ParamField(":INFACTRETURN", "INFACTRETURN");

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Deleted:
                                    // A deleted row is matched on the same three key columns used
                                    // by every other statement in this class.
                                    sqlStruct.SqlString = "DELETE D_GATHERING_DETAIL WHERE GATHERINGID=:GATHERINGID AND ITEM=:ITEM AND OPERATORID=:OPERATORID";
                                    sqlStruct.ParamFields = new ParamField[3];
                                    sqlStruct.ParamFields[0] = new ParamField(":GATHERINGID", "GATHERINGID");
                                    sqlStruct.ParamFields[1] = new ParamField(":ITEM", "ITEM");
                                    sqlStruct.ParamFields[2] = new ParamField(":OPERATORID", "OPERATORID");

                                    // The current values of a Deleted row cannot be read in
                                    // ADO.NET. RejectChanges brings the row back with its original
                                    // values so the key columns can fill the placeholders. This
                                    // runs on the changes copy, so the row in entityData stays
                                    // deleted.
                                    row.RejectChanges();

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Modified:
                                    // GATHERINGID, ITEM and OPERATORID appear only in the WHERE
                                    // clause, so this statement changes the seven amount columns
                                    // but never the key of a row.
                                    sqlStruct.SqlString = "UPDATE D_GATHERING_DETAIL SET HANGMONEY=:HANGMONEY," +
                                                                                "INFACTMONEY=:INFACTMONEY," +
                                                                                "PAYMENTMONEY=:PAYMENTMONEY," +
                                                                                "PERSONMONEY=:PERSONMONEY," +
                                                                                "PLANMONEY=:PLANMONEY," +
                                                                                "PAYMENTRETURN=:PAYMENTRETURN," +
                                                                                "INFACTRETURN=:INFACTRETURN" +
                                                    " WHERE GATHERINGID=:GATHERINGID AND ITEM=:ITEM AND OPERATORID=:OPERATORID";

                                    sqlStruct.ParamFields = new ParamField[10];
                                    sqlStruct.ParamFields[0] = new ParamField(":HANGMONEY", "HANGMONEY");
                                    sqlStruct.ParamFields[1] = new ParamField(":INFACTMONEY", "INFACTMONEY");
                                    sqlStruct.ParamFields[2] = new ParamField(":PAYMENTMONEY", "PAYMENTMONEY");
                                    sqlStruct.ParamFields[3] = new ParamField(":PERSONMONEY", "PERSONMONEY");
                                    sqlStruct.ParamFields[4] = new ParamField(":PLANMONEY", "PLANMONEY");
                                    sqlStruct.ParamFields[5] = new ParamField(":GATHERINGID", "GATHERINGID");
                                    sqlStruct.ParamFields[6] = new ParamField(":ITEM", "ITEM");
                                    sqlStruct.ParamFields[7] = new ParamField(":OPERATORID", "OPERATORID");
                                    sqlStruct.ParamFields[8] = new ParamField(":PAYMENTRETURN", "PAYMENTRETURN");
                                    sqlStruct.ParamFields[9] = new ParamField(":INFACTRETURN", "INFACTRETURN");

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                            }
                        }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary> 
        /// Entity删除操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Unlike updateEntity, this ignores RowState: every row in the table is used only
                // for its three key values, and a row with no matching record simply deletes
                // nothing.
                sqlStruct.SqlString = "DELETE D_GATHERING_DETAIL WHERE GATHERINGID=:GATHERINGID AND ITEM=:ITEM AND OPERATORID=:OPERATORID";
                
                sqlStruct.ParamFields = new ParamField[3];
                sqlStruct.ParamFields[0] = new ParamField(":GATHERINGID", "GATHERINGID");
                sqlStruct.ParamFields[1] = new ParamField(":ITEM", "ITEM");
                sqlStruct.ParamFields[2] = new ParamField(":OPERATORID", "OPERATORID");

                // One DELETE runs per row. An empty table deletes nothing, and rows already
                // deleted before a failure stay deleted.
                foreach (DataRow row in entityData.Tables["D_GATHERING_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据操作员ID，缴款流水号删除缴款明细
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <param name="gatheringID">缴款流水号</param>
        public void DeleteEntity(string operatorID, string gatheringID)
        {
            try
            {
                // Removes every detail row of one gathering for one operator in a single
                // statement, whatever its ITEM. Note that operatorID comes first here, while the
                // FindByOperatorID overload below takes gatheringID first.
                string strSql = "DELETE FROM D_GATHERING_DETAIL WHERE OPERATORID=:OPERATORID AND GATHERINGID=:GATHERINGID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OPERATORID", operatorID);
                parameters.Add(":GATHERINGID", gatheringID);
                // A statement that matches no rows is not an error in SQL, so calling this for a
                // gathering with no details completes normally.
                data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查找操作相关
        
        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue">strKeyValue</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                GatheringDetailData arrearageMasterData = new GatheringDetailData();
                // The select list has seven columns, so OPERATORID, PAYMENTRETURN and INFACTRETURN
                // are not in the returned rows.
                sqlString = "SELECT D_GATHERING_DETAIL.GATHERINGID," +
                                "D_GATHERING_DETAIL.HANGMONEY," +
                                "D_GATHERING_DETAIL.INFACTMONEY," +
                                "D_GATHERING_DETAIL.ITEM," +
                                "D_GATHERING_DETAIL.PAYMENTMONEY," +
                                "D_GATHERING_DETAIL.PERSONMONEY," +
                                "D_GATHERING_DETAIL.PLANMONEY" +
                            " from D_GATHERING_DETAIL WHERE GATHERINGID=:GATHERINGID AND ITEM=:ITEM AND OPERATORID=:OPERATORID";

                parameters = new QueryParameterCollection(3);
                parameters.Add(":GATHERINGID", strKeyValue);
                parameters.Add(":ITEM", strKeyValue);
                parameters.Add(":OPERATORID", strKeyValue);
                // ExecuteDataset fills the D_GATHERING_DETAIL table of the typed dataset, and the
                // same object is returned; no match leaves that table with no rows.
                data.ExecuteDataset(sqlString, parameters, arrearageMasterData, "D_GATHERING_DETAIL");
                return arrearageMasterData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="KeyValue">KeyValue</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                GatheringDetailData arrearageMasterData = new GatheringDetailData();
                sqlString = "SELECT D_GATHERING_DETAIL.GATHERINGID," +
                                "D_GATHERING_DETAIL.HANGMONEY," +
                                "D_GATHERING_DETAIL.INFACTMONEY," +
                                "D_GATHERING_DETAIL.ITEM," +
                                "D_GATHERING_DETAIL.PAYMENTMONEY," +
                                "D_GATHERING_DETAIL.PERSONMONEY," +
                                "D_GATHERING_DETAIL.PLANMONEY" +
                            " from D_GATHERING_DETAIL WHERE GATHERINGID=:GATHERINGID AND ITEM=:ITEM AND OPERATORID=:OPERATORID";
                // KeyValue must hold at least three items in the order GATHERINGID, ITEM,
                // OPERATORID. A shorter list throws at the missing index, and that exception is
                // rethrown as LogonException.
                parameters = new QueryParameterCollection(3);
                parameters.Add(":GATHERINGID", KeyValue[0]);
                parameters.Add(":ITEM", KeyValue[1]);
                parameters.Add(":OPERATORID", KeyValue[2]);

                data.ExecuteDataset(sqlString, parameters, arrearageMasterData, "D_GATHERING_DETAIL");
                return arrearageMasterData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 根据操作员ID，缴款流水号，查找缴款明细
        /// </summary>
        /// <param name="gatheringID">缴款流水号</param>
        /// <param name="operatorID">操作员ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindByOperatorID(string gatheringID, string operatorID)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                GatheringDetailData arrearageMasterData = new GatheringDetailData();
                // SELECT * returns every column, unlike the key lookups above. It returns all
                // items of the gathering for that operator.
                sqlString = "SELECT * from D_GATHERING_DETAIL WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":GATHERINGID", gatheringID);
                parameters.Add(":OPERATORID", operatorID);

                data.ExecuteDataset(sqlString, parameters, arrearageMasterData, "D_GATHERING_DETAIL");
                return arrearageMasterData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据操作员ID，查找 收退款 统计
        /// </summary>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindByOperatorID(string OperatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                DataSet dataSet = new DataSet();

                // Joins each detail row to its master row on both GATHERINGID and OPERATORID,
                // keeps rows of one operator whose master ENDDATE lies after startTime and at or
                // before endTime, and totals five amount columns per ITEM. For example, with
                // startTime at one midnight and endTime at the next, a gathering ending exactly at
                // the first midnight is left out and one ending exactly at the second is counted.
                // SQL SUM skips NULL amounts.
                sqlString = "SELECT ITEM,SUM(D_GATHERING_DETAIL.PAYMENTMONEY) AS PAYMENTMONEY,SUM(D_GATHERING_DETAIL.INFACTMONEY) AS INFACTMONEY,SUM(D_GATHERING_DETAIL.HANGMONEY) AS HANGMONEY,SUM(D_GATHERING_DETAIL.PAYMENTRETURN) AS PAYMENTRETURN,SUM(D_GATHERING_DETAIL.INFACTRETURN) AS INFACTRETURN "
                          + "FROM D_GATHERING_DETAIL,D_GATHERING_MASTER "
                          + "WHERE D_GATHERING_MASTER.GATHERINGID = D_GATHERING_DETAIL.GATHERINGID AND D_GATHERING_MASTER.OPERATORID = D_GATHERING_DETAIL.OPERATORID AND D_GATHERING_DETAIL.OPERATORID = :OPERATORID AND ENDDATE > :STARTTIME AND ENDDATE <= :ENDTIME GROUP BY ITEM";

                parameters = new QueryParameterCollection(3);
                parameters.Add(":OPERATORID", OperatorID);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);

                // This overload is given no table name, so the result is a plain DataSet whose
                // table name is chosen by ExecuteDataset. Each row holds ITEM and the five totals.
                data.ExecuteDataset(sqlString, parameters, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
