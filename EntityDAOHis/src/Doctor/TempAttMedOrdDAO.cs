/*
 * Reads and writes rows of the C_TEMPATTMEDORD table through an injected IDataAccess, using the
 * table inside a TempAttMedOrdData DataSet to carry the rows in and out. The write methods pair
 * each SQL placeholder with the row column of the same name and run one statement per row, and
 * they treat a zero row count as failure. PARENTNO, ATTACHNO, INHOSID and CURRENTINHOSMARK act
 * together as the row key for deletes, updates and key lookups, and several query methods join
 * office, operator and item tables to add display columns. UpdateExecTimes and MinusExecTimes move
 * EXECTIMES up and down, and the not-yet-executed queries select rows where it is 0. Every public
 * method except the constructors and FindTempAttMedOrdByInHosID wraps any exception in a
 * LogonException that holds the original as InnerException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;
using EntityData.His.Doctor;
namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 病人临时医嘱附属表数据库操作类
    /// </summary>
    public class TempAttMedOrdDAO :  IEntityDAO
    {
        /// <summary>
        /// Set only by the IDataAccess constructor. With the parameterless constructor it stays
        /// null, so each data method fails with a NullReferenceException, wrapped except in
        /// FindTempAttMedOrdByInHosID.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 病人临时医嘱附属表数据库操作类的构造函数
        /// </summary>
        public TempAttMedOrdDAO()
        {
        }
        /// <summary>
        /// Stores the data-access object that every method below sends its SQL through. The class
        /// keeps no other state between calls.
        /// </summary>
        public TempAttMedOrdDAO(IDataAccess data)
        {
            // Without this assignment every query and write in the class would fail, because each
            // one goes through this field.
            this.data = data;
        }
        /// <summary>
        /// 添加病人临时医嘱附属表方法
        /// </summary>
        /// <param name="entityData">病人临时医嘱附属表数据实体</param>
        public void insertEntity(DataSet entityData)
        {
            // Inserts every row of the TempAttMedOrdData table with all 23 columns, including
            // BATCHSERIAL and ISAPPLICATION. Each ParamField pairs a placeholder with the row
            // column of the same name, and that row is passed to ExecuteNonQuery.
            try
            {
                //病人临时医嘱附属表操作类的成员
                SqlStruct MySqlStruct = new SqlStruct();
                //病人临时医嘱附属表表的插入操作的SQL语句
                MySqlStruct.SqlString = "INSERT INTO C_TEMPATTMEDORD " +
                    "(PARENTNO,ATTACHNO,ITEMNO,MEDORDTYPE,AMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,OCCURDATE,LSTEXECDATE" +
                        ",EXECTIMES,MEDORDNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,MEDORD,DOSEUNIT" +
                        ",INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,BATCHSERIAL,ISAPPLICATION) " +
                        "values (:PARENTNO,:ATTACHNO,:ITEMNO,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:OCCURDATE,:LSTEXECDATE" +
                            ",:EXECTIMES,:MEDORDNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:MEDORD,:DOSEUNIT" +
                            ",:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME,:BATCHSERIAL,:ISAPPLICATION)";
                //病人临时医嘱附属表插入操作参数
                MySqlStruct.ParamFields =
                    new ParamField[]
				{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":ATTACHNO","ATTACHNO"),
                    new ParamField(":ITEMNO","ITEMNO"),
                    new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                    new ParamField(":AMOUNT","AMOUNT"),
                    new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                    new ParamField(":UNITPRICE","UNITPRICE"),
                    new ParamField(":PAYSUM","PAYSUM"),
                    new ParamField(":OCCURDATE","OCCURDATE"),
                    new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                    new ParamField(":EXECTIMES","EXECTIMES"),
                    new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    new ParamField(":OPERATORID","OPERATORID"),
                    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                    new ParamField(":MEDORD","MEDORD"),
                    new ParamField(":DOSEUNIT","DOSEUNIT"),
                    new ParamField(":INVALIDMARK","INVALIDMARK"),
                    new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                    new ParamField(":INVALIDTIME","INVALIDTIME"),
                    new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                    new ParamField(":ISAPPLICATION","ISAPPLICATION")
                };
                // Iterates all rows whatever their RowState, so Unchanged or Modified rows are
                // inserted too, and a Deleted row would throw when its AMOUNT is read. An empty
                // table inserts nothing and returns normally.
                foreach (DataRow dr in entityData.Tables[TempAttMedOrdData._TABLE].Rows)
                {
                    dr.BeginEdit();
                    dr["PAYSUM"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(dr["AMOUNT"]) * Convert.ToDouble(dr["UNITPRICE"]), 2);
                    dr.EndEdit();
                    //执行插入操作的SQL
                    int rowsAffected = data.ExecuteNonQuery(dr, MySqlStruct);
                    // The row count is the only result check. The exception raised here is caught
                    // below and wrapped a second time, and this method does nothing to undo rows
                    // inserted on earlier iterations.
                    if (rowsAffected == 0)
                    {
                        throw (new LogonException("插入没有成功"));
                    }
                }

            }
            catch (Exception e)
            {
                // Wraps every failure, including the LogonException thrown above, in a new
                // LogonException. The new exception keeps the same message and holds the original
                // as InnerException.
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 更新病人临时医嘱附属表方法
        /// </summary>
        /// <param name="entityData">病人临时医嘱附属表数据信息</param>
        public void updateEntity(DataSet entityData)
        {
            // Writes pending changes row by row, choosing INSERT, DELETE or UPDATE from each row's
            // RowState. The caller must therefore pass a DataSet that still holds its edits, not
            // one on which AcceptChanges has already run. This method never calls AcceptChanges on
            // entityData, so the caller's rows keep their states after a successful call.
            try
            {
                //病人临时医嘱附属表操作类的成员
                SqlStruct MySqlStruct = new SqlStruct();
                //病人临时医嘱附属表操作参数
                ParamField[] parameters;
                // GetChanges returns a new DataSet that holds copies of only the Added, Deleted
                // and Modified rows. The rounding and RejectChanges steps below act on those
                // copies, not on entityData. When nothing has changed, GetChanges returns null, so
                // the Tables access throws and the call ends in a wrapped exception.
                foreach (DataRow addRow in entityData.GetChanges().Tables[TempAttMedOrdData._TABLE].Rows)
                {
                    // Reading any column of a Deleted row throws, so rounding is done only for
                    // rows that still have current values.
                    if (addRow.RowState != DataRowState.Deleted)
                    {
                        addRow.BeginEdit();
                        // Unlike insertEntity, PAYSUM is only rounded to two places as it stands;
                        // it is not recomputed from AMOUNT and UNITPRICE. Assigning the value
                        // leaves the RowState as Added or Modified, which the switch below reads.
                        addRow["PAYSUM"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(addRow["PAYSUM"]), 2);
                        addRow.EndEdit();
                    }
                    switch (addRow.RowState)
                    {
                        // Added rows are inserted with 21 columns. BATCHSERIAL and ISAPPLICATION
                        // are not in this list, so rows inserted here do not get the values that
                        // insertEntity would write for them.
                        case DataRowState.Added:
                            //病人临时医嘱附属表单表的插入操作的sql语句
                            MySqlStruct.SqlString = "INSERT INTO C_TEMPATTMEDORD " +
                                "(PARENTNO,ATTACHNO,ITEMNO,MEDORDTYPE,AMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,OCCURDATE,LSTEXECDATE" +
                                ",EXECTIMES,MEDORDNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,MEDORD,DOSEUNIT" +
                                ",INVALIDMARK,INVALIDOPERATOR,INVALIDTIME) " +
                                "values (:PARENTNO,:ATTACHNO,:ITEMNO,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:OCCURDATE,:LSTEXECDATE" +
                                ",:EXECTIMES,:MEDORDNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:MEDORD,:DOSEUNIT" +
                                ",:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME)";
                            parameters = new ParamField[]
				{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":ATTACHNO","ATTACHNO"),
                    new ParamField(":ITEMNO","ITEMNO"),
                    new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                    new ParamField(":AMOUNT","AMOUNT"),
                    new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                    new ParamField(":UNITPRICE","UNITPRICE"),
                    new ParamField(":PAYSUM","PAYSUM"),
                    new ParamField(":OCCURDATE","OCCURDATE"),
                    new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                    new ParamField(":EXECTIMES","EXECTIMES"),
                    new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    new ParamField(":OPERATORID","OPERATORID"),
                    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                    new ParamField(":MEDORD","MEDORD"),
                    new ParamField(":DOSEUNIT","DOSEUNIT"),
                    new ParamField(":INVALIDMARK","INVALIDMARK"),
                    new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                    new ParamField(":INVALIDTIME","INVALIDTIME")
                    
                };

                            //设置病人临时医嘱附属表插入操作的参数
                            MySqlStruct.ParamFields = parameters;
                            //执行病人临时医嘱附属表插入操作的SQL语句
                            int AddRowAffected = data.ExecuteNonQuery(addRow, MySqlStruct);
                            if (AddRowAffected == 0)
                            {
                                throw (new LogonException("插入没有成功"));
                            }
                            break;

                        // Deleted rows are removed by their four key columns. The key values come
                        // from the copy's original values, which RejectChanges below makes
                        // readable again.
                        case DataRowState.Deleted:
                            //病人临时医嘱附属表单表的删除操作的sql语句
                            MySqlStruct.SqlString = "DELETE FROM C_TEMPATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            // Only the four key columns are bound, so only they need readable
                            // values after RejectChanges.
                            parameters =
                                new ParamField[]
				{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":ATTACHNO","ATTACHNO"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
                };

                            //设置病人临时医嘱附属表删除操作的参数
                            MySqlStruct.ParamFields = parameters;
                            //恢复原来数据行的状态，以便读取被删除行的主键值，不然会引起异常
                            addRow.RejectChanges();
                            //执行病人临时医嘱附属表删除操作的SQL语句
                            int DeletedRowsAffected = data.ExecuteNonQuery(addRow, MySqlStruct);
                            // A zero count means no database row matched the key. It stops
                            // processing of the remaining changed rows, and statements already run
                            // for earlier rows stay as they are.
                            if (DeletedRowsAffected == 0)
                            {
                                throw (new LogonException("删除没有成功"));
                            }
                            break;

                        // Modified rows update every non-key column listed in SET. The key columns
                        // appear only in the WHERE clause, so this statement can never change a
                        // row's key.
                        case DataRowState.Modified:
                            //病人临时医嘱附属表单表的修改操作的sql语句
                            MySqlStruct.SqlString = "UPDATE C_TEMPATTMEDORD " +
                                "SET ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE,AMOUNT=:AMOUNT,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,PAYSUM=:PAYSUM,OCCURDATE=:OCCURDATE,LSTEXECDATE=:LSTEXECDATE" +
                                      ",EXECTIMES=:EXECTIMES,MEDORDNURSEID=:MEDORDNURSEID,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,MEDORD=:MEDORD,DOSEUNIT=:DOSEUNIT " +
                                      ",INVALIDMARK=:INVALIDMARK ,INVALIDOPERATOR=:INVALIDOPERATOR,INVALIDTIME=:INVALIDTIME " +
                                      " WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            // MEDORD, DOSEUNIT and the three INVALID columns are written here, but
                            // BATCHSERIAL and ISAPPLICATION are never updated by this method.
                            parameters =
                                new ParamField[]
				{
                    new ParamField(":ITEMNO","ITEMNO"),
                    new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                    new ParamField(":AMOUNT","AMOUNT"),
                    new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                    new ParamField(":UNITPRICE","UNITPRICE"),
                    new ParamField(":PAYSUM","PAYSUM"),
                    new ParamField(":OCCURDATE","OCCURDATE"),
                    new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                    new ParamField(":EXECTIMES","EXECTIMES"),
                    new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                    new ParamField(":OPERATORID","OPERATORID"),
                    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                    new ParamField(":MEDORD","MEDORD"),
                    new ParamField(":DOSEUNIT","DOSEUNIT"),
                    new ParamField(":INVALIDMARK","INVALIDMARK"),
                    new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                    new ParamField(":INVALIDTIME","INVALIDTIME"),
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":ATTACHNO","ATTACHNO"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
                };

                            //设置病人临时医嘱附属表修改操作的参数
                            MySqlStruct.ParamFields = parameters;
                            //执行病人临时医嘱附属表修改操作的SQL语句
                            int ModifyRowsAffected = data.ExecuteNonQuery(addRow, MySqlStruct);
                            if (ModifyRowsAffected == 0)
                            {
                                throw (new LogonException("更新没有成功"));
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 删除病人临时医嘱附属表方法
        /// </summary>
        /// <param name="entityData">病人临时医嘱附属表数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes each row of the table by its four key columns, read from each row's current
            // values. A row already marked Deleted in the DataSet would throw when read, so the
            // caller passes rows that are still present.
            try
            {
                //病人临时医嘱附属表操作类的成员
                SqlStruct MySqlStruct = new SqlStruct();
                //病人临时医嘱附属表表的删除操作的SQL语句
                MySqlStruct.SqlString = "DELETE FROM C_TEMPATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                //病人临时医嘱附属表删除操作参数
                MySqlStruct.ParamFields = new ParamField[]
				{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":ATTACHNO","ATTACHNO"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
                };

                foreach (DataRow dr in entityData.Tables[TempAttMedOrdData._TABLE].Rows)
                {
                    //执行删除操作的SQL
                    int rowsAffected = data.ExecuteNonQuery(dr, MySqlStruct);

                    // Every row must match a database row. The first row with no match stops the
                    // loop and raises the wrapped exception, and this method does nothing to undo
                    // deletions already made.
                    if (rowsAffected == 0)
                    {
                        throw (new LogonException("删除没有成功"));
                    }

                }

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }


        /// <summary>
        /// 根据主键值查找病人临时医嘱附属表实体
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>病人临时医嘱附属表实体</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A single value is bound to all four key placeholders, so a row is returned only when
            // PARENTNO, ATTACHNO, INHOSID and CURRENTINHOSMARK all equal that same value. The
            // ArrayList overload below takes the four key parts separately.
            try
            {
                //病人临时医嘱附属表操作类的成员
                SqlStruct MySqlStruct = new SqlStruct();
                // The SELECT fetches 16 columns. MEDORD, DOSEUNIT, the INVALID columns,
                // BATCHSERIAL and ISAPPLICATION are not fetched.
                string strSQL = "";
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的数据实体
                TempAttMedOrdData entity = new TempAttMedOrdData();
                //病人临时医嘱附属表操作字符串，从数据库中查找病人临时医嘱附属表主键相同的记录
                strSQL = "SELECT " + "C_TEMPATTMEDORD.PARENTNO,C_TEMPATTMEDORD.ATTACHNO,C_TEMPATTMEDORD.ITEMNO,C_TEMPATTMEDORD.MEDORDTYPE,C_TEMPATTMEDORD.AMOUNT,C_TEMPATTMEDORD.EXECOFFICEID,C_TEMPATTMEDORD.UNITPRICE,C_TEMPATTMEDORD.PAYSUM" +
                    ",C_TEMPATTMEDORD.OCCURDATE,C_TEMPATTMEDORD.LSTEXECDATE,C_TEMPATTMEDORD.EXECTIMES,C_TEMPATTMEDORD.MEDORDNURSEID,C_TEMPATTMEDORD.INHOSID,C_TEMPATTMEDORD.CURRENTINHOSMARK" +
                    ",C_TEMPATTMEDORD.OPERATORID,C_TEMPATTMEDORD.DIAGNOSEID " +
                            "from C_TEMPATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                commandParameters = new QueryParameterCollection(4);
                commandParameters.Add(":PARENTNO", (object)strKeyValue);
                commandParameters.Add(":ATTACHNO", (object)strKeyValue);
                commandParameters.Add(":INHOSID", (object)strKeyValue);
                commandParameters.Add(":CURRENTINHOSMARK", (object)strKeyValue);
                // ExecuteDataset fills the table named by _TABLE inside the new entity. The entity
                // is returned whether or not any row matched.
                data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
                return entity;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }


        /// <summary>
        /// Key parts are read by position: index 0 is PARENTNO, 1 is ATTACHNO, 2 is INHOSID and 3
        /// is CURRENTINHOSMARK. A list with fewer than four items throws
        /// ArgumentOutOfRangeException, which the catch wraps, and any items after the fourth are
        /// ignored.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                //病人临时医嘱附属表操作类的成员
                SqlStruct MySqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的数据实体
                TempAttMedOrdData entity = new TempAttMedOrdData();
                //病人临时医嘱附属表操作字符串，从数据库中查找病人临时医嘱附属表主键相同的记录
                strSQL = "SELECT " + "C_TEMPATTMEDORD.PARENTNO,C_TEMPATTMEDORD.ATTACHNO,C_TEMPATTMEDORD.ITEMNO,C_TEMPATTMEDORD.MEDORDTYPE,C_TEMPATTMEDORD.AMOUNT,C_TEMPATTMEDORD.EXECOFFICEID,C_TEMPATTMEDORD.UNITPRICE,C_TEMPATTMEDORD.PAYSUM" +
                    ",C_TEMPATTMEDORD.OCCURDATE,C_TEMPATTMEDORD.LSTEXECDATE,C_TEMPATTMEDORD.EXECTIMES,C_TEMPATTMEDORD.MEDORDNURSEID,C_TEMPATTMEDORD.INHOSID,C_TEMPATTMEDORD.CURRENTINHOSMARK" +
                    ",C_TEMPATTMEDORD.OPERATORID,C_TEMPATTMEDORD.DIAGNOSEID " +
                            "from C_TEMPATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                commandParameters = new QueryParameterCollection(4);
                commandParameters.Add(":PARENTNO", (object)KeyValue[0]);
                commandParameters.Add(":ATTACHNO", (object)KeyValue[1]);
                commandParameters.Add(":INHOSID", (object)KeyValue[2]);
                commandParameters.Add(":CURRENTINHOSMARK", (object)KeyValue[3]);
                data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
                return entity;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 根据住院号查找病人临时医嘱附属表实体
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>病人临时医嘱附属表实体</returns>
        public DataSet FindTempAttMedOrdByInHosID(string InHosID)
        {
            //病人临时医嘱附属表实体

            string strSQL = "";
            // Loads every row for the INHOSID across all CURRENTINHOSMARK values and adds
            // EXECOFFICENAME and MEDORDNURSE. This method has no try/catch, so failures reach the
            // caller unwrapped.
            QueryParameterCollection commandParameters;
            // T_OPERATOR is left-joined, so a row with no matching nurse still appears with
            // MEDORDNURSE null. T_OFFICE is joined through the WHERE clause, so a row whose
            // EXECOFFICEID has no matching office is dropped.
            TempAttMedOrdData entity = new TempAttMedOrdData();
            //病人临时医嘱附属表操作字符串
            strSQL = " SELECT C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME,T_OPERATOR.OPERATORNAME AS MEDORDNURSE "
                          + " FROM C_TEMPATTMEDORD "
                          + " LEFT JOIN T_OPERATOR ON C_TEMPATTMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID "
                           + " ,T_OFFICE "
                          + " WHERE INHOSID=:INHOSID AND C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID ";
            //病人临时医嘱附属表查询操作参数
            commandParameters = new QueryParameterCollection(1);
            commandParameters.Add(":INHOSID", (object)InHosID);
            //获得病人临时医嘱附属表的数据
            data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
            return entity;
        }
        /// <summary>
        /// 根据住院号查找未执行的病人临时医嘱附属表实体
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>病人临时医嘱附属表实体</returns>
        public DataSet FindNonExecTempAttMedOrd(string InHosID)
        {
            // Returns rows for one INHOSID that have not run yet (EXECTIMES 0) and are not
            // invalidated (INVALIDMARK 0). The two UNION ALL branches look up ITEMNO in two
            // different tables: D_SUMMARY_INFO by ITEMID and T_CODEX_DETAIL by LEECHDOMDETAILNO.
            // Each branch supplies its own MEDICARETYPE column. An item found in neither table is
            // not returned, and an item found in both comes back twice.
            try
            {
                //病人临时医嘱附属表操作类的成员
                string strSQL = "";
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的数据实体
                TempAttMedOrdData entity = new TempAttMedOrdData();
                //病人临时医嘱附属表操作字符串
                strSQL = "SELECT C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_OFFICE.OFFICETYPE "
                                + " from C_TEMPATTMEDORD,T_OFFICE,D_SUMMARY_INFO  "
                                + " WHERE INHOSID=:INHOSID " +
                                " AND C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
                                + " AND C_TEMPATTMEDORD.ITEMNO=D_SUMMARY_INFO.ITEMID " +
                                " AND C_TEMPATTMEDORD.EXECTIMES = 0 and C_TEMPATTMEDORD.INVALIDMARK=0 " +
                                " UNION ALL " +
                                " SELECT C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX_DETAIL.MEDICARETYPE,T_OFFICE.OFFICETYPE "
                                + " from C_TEMPATTMEDORD,T_OFFICE,T_CODEX_DETAIL  "
                                + " WHERE INHOSID=:INHOSID " +
                                " AND C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
                                + " AND C_TEMPATTMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                " AND C_TEMPATTMEDORD.EXECTIMES = 0 AND C_TEMPATTMEDORD.INVALIDMARK=0 ";
                //病人临时医嘱附属表查询操作参数
                commandParameters = new QueryParameterCollection(1);
                commandParameters.Add(":INHOSID", (object)InHosID);
                //获得病人临时医嘱附属表的数据
                data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
                return entity;

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 根据住院号和父医嘱查找病人临时医嘱附属表实体
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <returns>病人临时医嘱附属表实体</returns>
        public DataSet FindTempAttMedOrd(string InHosID, int ParentNo)
        {
            // Uses the same two-branch item lookup as FindNonExecTempAttMedOrd, narrowed to one
            // PARENTNO. There is no INVALIDMARK condition here, so invalidated rows that have not
            // run are included.
            try
            {
                //病人临时医嘱附属表操作类的成员
                string strSQL = "";
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的数据实体
                TempAttMedOrdData entity = new TempAttMedOrdData();
                //病人临时医嘱附属表操作字符串
                strSQL = "SELECT C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_OFFICE.OFFICETYPE "
                                + " from C_TEMPATTMEDORD,T_OFFICE,D_SUMMARY_INFO  "
                                + " WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO " +
                                " AND C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
                                + " AND C_TEMPATTMEDORD.ITEMNO=D_SUMMARY_INFO.ITEMID AND C_TEMPATTMEDORD.EXECTIMES = 0 " +
                                " UNION ALL " +
                                " SELECT C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX_DETAIL.MEDICARETYPE,T_OFFICE.OFFICETYPE "
                                + " from C_TEMPATTMEDORD,T_OFFICE,T_CODEX_DETAIL  "
                                + " WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO " +
                                " AND C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
                                + " AND C_TEMPATTMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND C_TEMPATTMEDORD.EXECTIMES = 0 ";
                //病人临时医嘱附属表查询操作参数
                commandParameters = new QueryParameterCollection(2);
                commandParameters.Add(":INHOSID", (object)InHosID);
                commandParameters.Add(":PARENTNO", (object)ParentNo);
                //获得病人临时医嘱附属表的数据
                data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
                return entity;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 根据住院号和父医嘱查找病人临时医嘱附属表实体
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <returns>病人临时医嘱附属表实体</returns>
        public DataSet FindAttMedOrdForInvalid(string InHosID, int ParentNo)
        {
            // Returns every row under one PARENTNO and INHOSID with all columns. There is no join
            // and no EXECTIMES or INVALIDMARK filter, so executed and invalidated rows come back
            // alongside pending ones.
            try
            {
                //病人临时医嘱附属表操作类的成员
                string strSQL = "";
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的数据实体
                TempAttMedOrdData entity = new TempAttMedOrdData();
                //病人临时医嘱附属表操作字符串
                strSQL = "SELECT * "
                                + " from C_TEMPATTMEDORD "
                                + " WHERE PARENTNO=:PARENTNO AND INHOSID=:INHOSID";

                //病人临时医嘱附属表查询操作参数
                commandParameters = new QueryParameterCollection(2);
                commandParameters.Add(":PARENTNO", (object)ParentNo);
                commandParameters.Add(":INHOSID", (object)InHosID);
                //获得病人临时医嘱附属表的数据
                data.ExecuteDataset(strSQL, commandParameters, entity, TempAttMedOrdData._TABLE);
                return entity;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 执行成功后更新附属表执行次数
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <param name="AttachNo">子医嘱号</param>
        /// <param name="ExecDate">执行时间</param>
        /// <param name="MedOrdNurseID">医嘱执行护士</param>
        public void UpdateExecTimes(string InHosID, int ParentNo, int AttachNo, DateTime ExecDate, string MedOrdNurseID)
        {
            try
            {
                QueryParameterCollection commandParameters;
                //病人临时医嘱附属表的更新语句
                string strSQl = "";
                // The EXECTIMES=0 condition makes this a one-time step. The first call moves
                // EXECTIMES from 0 to 1 and sets LSTEXECDATE and MEDORDNURSEID, and a second call
                // for the same row matches nothing and ends in the exception below.
                // CURRENTINHOSMARK is not in the condition, so rows with the same INHOSID,
                // PARENTNO and ATTACHNO under other stays are updated together.
                strSQl = "UPDATE C_TEMPATTMEDORD SET EXECTIMES = EXECTIMES+1,LSTEXECDATE=:LSTEXECDATE,MEDORDNURSEID=:MEDORDNURSEID WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=0";
                commandParameters = new QueryParameterCollection();
                commandParameters.Add(":LSTEXECDATE", (object)ExecDate);
                commandParameters.Add(":MEDORDNURSEID", (object)MedOrdNurseID);
                commandParameters.Add(":INHOSID", (object)InHosID);
                commandParameters.Add(":PARENTNO", (object)ParentNo);
                commandParameters.Add(":ATTACHNO", (object)AttachNo);

                int rowsAffected = data.ExecuteNonQuery(strSQl, commandParameters);

                // Zero rows covers both a missing row and one that already ran. The two cases
                // cannot be told apart here, so the message names both.
                if (rowsAffected == 0)
                {
                    throw (new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + AttachNo.ToString() + "]的病人医嘱信息,该医嘱不存在或已经执行过了"));
                }

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 得到自动编号
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">住院标识</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <returns>当前最大的子医嘱号</returns>
        public int GetMaxAttachNo(string InHosID, int CurrentInHosMark, int ParentNo)
        {
            try
            {
                //病人临时医嘱附属表操作字符串
                string strSQL; //病人临时医嘱SQL

                // Finds the largest ATTACHNO under one parent order for one stay. COALESCE makes
                // the result 0 when the parent has no attached rows. For example, existing
                // ATTACHNO values 1, 2 and 5 give 5, and no rows give 0.
                DataSet dsAttachs = new DataSet();
                //病人临时医嘱附属表操作字符串，查询最大ATTACHNO
                strSQL = "SELECT COALESCE(MAX(ATTACHNO),0) AS ATTACHNO FROM C_TEMPATTMEDORD WHERE " +
                    "INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO";
                QueryParameterCollection commandParameters;
                commandParameters = new QueryParameterCollection(3);
                commandParameters.Add(":INHOSID", (object)InHosID);
                commandParameters.Add(":CURRENTINHOSMARK", (object)CurrentInHosMark);
                commandParameters.Add(":PARENTNO", (object)ParentNo);
                data.ExecuteDataset(strSQL, commandParameters, dsAttachs);
                // The number returned comes from ExecuteScalar on the same query and parameters,
                // converted with Convert.ToInt32.
                return Convert.ToInt32(data.ExecuteScalar(strSQL, commandParameters));
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 减少附属表执行次数
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <param name="AttachNo">子医嘱号</param>
        public void MinusExecTimes(string InHosID, int ParentNo, int AttachNo)
        {
            try
            {
                //病人临时医嘱附属表的更新语句
                QueryParameterCollection commandParameters;
                string strSQl = "";
                // Subtracts 1 from EXECTIMES with no condition on its current value, so a row at 0
                // goes to -1. Once a row at 1 drops to 0, UpdateExecTimes and the EXECTIMES = 0
                // queries pick it up again. Like UpdateExecTimes, it does not filter on
                // CURRENTINHOSMARK.
                strSQl = "UPDATE C_TEMPATTMEDORD SET EXECTIMES = EXECTIMES-1 WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO";
                commandParameters = new QueryParameterCollection();
                commandParameters.Add(":INHOSID", (object)InHosID);
                commandParameters.Add(":PARENTNO", (object)ParentNo);
                commandParameters.Add(":ATTACHNO", (object)AttachNo);
                int rowsAffected = data.ExecuteNonQuery(strSQl, commandParameters);
                // Zero rows means no row had that INHOSID, PARENTNO and ATTACHNO.
                if (rowsAffected == 0)
                {
                    throw (new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + AttachNo.ToString() + "]的病人医嘱信息"));
                }

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 查找病人信息
        /// </summary>
        /// <param name="barcode">条码号</param>
        /// <returns>病人信息</returns>
        public DataSet GetPatentByBarCode(string barcode)
        {
            try
            {
                // Looks up execution records by barcode, together with the patient's name, sex and
                // age, the bed, the stay's office, and the user name linked to the attached
                // order's OPERATORID. The results come back in a plain DataSet with no table name
                // set.
                DataSet ds = new DataSet();
                // The join chain runs from the barcode to storeroom entry b by PLCODE, then to
                // detail a by LEECHDOMNO and batch. From a it goes to execution record d by stay
                // and DETAILACCOUNTID, to attached order h by its four key columns, and then to
                // operator i and user j. Rows a and f also lead to patient e and office g. Every
                // join is inner, so a record missing any link is left out. OPERATEDATE and
                // EXECDATE are both limited to values after a fixed cutoff.
                string strSQL = "SELECT e.PATIENTNAME,e.SEX,e.AGE,f.OFFICEBEDID,g.OFFICE,j.username,"
                    + "a.*,d.EXECDATE "
                    + " FROM h_inhosleechdom_detail a ,t_inlist_storeroom b, C_TEMPATTMEDORDEXEC d,C_TEMPATTMEDORD h,"
                    + "  t_patient_info e,h_inhos_record f ,t_office g,t_operator i ,T_USERS j where b.PLCODE = @BARCODE"
                    + " and a.LEECHDOMNO = b.LEECHDOMNO and a.LEECHDOMBATCH = b.BATCHSERIAL and a.INHOSID = d.INHOSID"
                    + " and a.CURRENTINHOSMARK = d.CURRENTINHOSMARK  and a.DETAILACCOUNTID = d.DETAILACCOUNTID"
                    + " and a.OPERATEDATE > '2012-10-01-00.00.00' "
                    + "  and d.EXECDATE > '2012-10-01-00.00.00'"
                    + " and a.INHOSID = f.INHOSID and a.CURRENTINHOSMARK = f.CURRENTINHOSMARK "
                    + "  and f.DIAGNOSEID = e.DIAGNOSEID and f.INHOSOFFICEID = g.OFFICEID"
                    + " and d.INHOSID = h.INHOSID "
                    + "  and d.CURRENTINHOSMARK = h.CURRENTINHOSMARK and d.PARENTNO = h.PARENTNO and d.ATTACHNO = h.ATTACHNO  "
                    + " and h.OPERATORID = i.OPERATORID "
                    + " and i.USERID = j.userid;";
                QueryParameterCollection comParameters = new QueryParameterCollection();
                comParameters.Add("@BARCODE", (object)barcode);
                this.data.ExecuteDataset(strSQL, comParameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        /// <summary>
        /// 查找病人医嘱是否要双签
        /// </summary>
        /// <returns>双签标志</returns>
        public string findISAFFIRM(string inhosid, string parentno)
        {
            try
            {
                // Reads the ISAFFIRM flag from the C_TEMPMEDORD row with CHILDNO 1 for one INHOSID
                // and PARENTNO. Here PARENTNO is passed as a string, while the other methods take
                // an int.
                string sql = "SELECT ISAFFIRM FROM C_TEMPMEDORD C WHERE C.CHILDNO=1 AND C.INHOSID=:INHOSID AND C.PARENTNO=:PARENTNO ";
                QueryParameterCollection comParameters = new QueryParameterCollection();
                comParameters.Add("@INHOSID", (object)inhosid);
                comParameters.Add("@PARENTNO", (object)parentno);
                // If ExecuteScalar yields null, ToString throws, and the catch turns that error
                // into a LogonException.
                return this.data.ExecuteScalar(sql, comParameters).ToString();
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
    }
}
