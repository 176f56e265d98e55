/*
 * Reads and writes attached-order rows of the C_LTATTMEDORD table through the shared IDataAccess
 * field, binding DataRow columns or explicit values to colon-prefixed parameters. insertEntity,
 * updateEntity and deleteEntity walk the C_LTATTMEDORD table of a given DataSet and run one
 * statement per row, stopping at the first statement that affects no rows. The lookups fill an
 * LTAttMedOrdData DataSet under the table name C_LTATTMEDORD. The EXECTIMES, LSTEXECDATE and
 * ATTACHNO helpers act on orders found by INHOSID, PARENTNO and ATTACHNO. Most methods rethrow any
 * exception as a LogonException, and all of them need data set through the IDataAccess constructor
 * first.
 */
using System;
using Sylatro.Data;
using EntityData.His;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Framework;
using EntityData.His.Doctor;


namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// Implements IEntityDAO for C_LTATTMEDORD; apart from the data-access reference it keeps no
    /// state between calls.
    /// </summary>
    public class LTAttMedOrdDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Every method runs its SQL through this object. It stays null under the parameterless
        /// constructor, and any call made in that state fails when it reaches data; the methods
        /// with a try block rethrow that failure as LogonException.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        /// <summary>
        /// Leaves data unset, so an instance built this way cannot run any of the database methods
        /// below.
        /// </summary>
        public LTAttMedOrdDAO()
        {

        }

        /// <summary>
        /// Keeps the given reference rather than a copy, so whatever state that object holds is
        /// shared with the caller.
        /// </summary>
        public LTAttMedOrdDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 保存医嘱信息表内的数据至医嘱信息表
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Inserts every row of the DataSet's C_LTATTMEDORD table, whatever its RowState, one
            // INSERT per row, reusing a single statement and parameter map.
            try
            {
                SqlStruct sqlstruct;
                int result;
                sqlstruct = new SqlStruct();
                // Each :NAME placeholder is bound through ParamFields to the row column of the
                // same name; when a column is added or removed, the column list, the values list
                // and the ParamField array must change together.
                sqlstruct.SqlString = "INSERT INTO C_LTATTMEDORD (INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,STOPDATE,PARENTNO,ATTACHNO,ITEMNO,MEDORD,MEDORDTYPE,AMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,OCCURDATE,LSTEXECDATE,EXECTIMES,MEDORDNURSEID,DOSUNIT,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME) values (:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:STOPDATE,:PARENTNO,:ATTACHNO,:ITEMNO,:MEDORD,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:OCCURDATE,:LSTEXECDATE,:EXECTIMES,:MEDORDNURSEID,:DOSUNIT,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME)";
                sqlstruct.ParamFields = new ParamField[] {
                new ParamField(":INHOSID","INHOSID"),
                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                new ParamField(":OPERATORID","OPERATORID"),
                new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                new ParamField(":STOPDATE","STOPDATE"),
                new ParamField(":PARENTNO","PARENTNO"),
                new ParamField(":ATTACHNO","ATTACHNO"),
                new ParamField(":ITEMNO","ITEMNO"),
                new ParamField(":MEDORD","MEDORD"),
                new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                new ParamField(":AMOUNT","AMOUNT"),
                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                new ParamField(":UNITPRICE","UNITPRICE"),
                new ParamField(":PAYSUM","PAYSUM"),
                new ParamField(":OCCURDATE","OCCURDATE"),
                new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                new ParamField(":EXECTIMES","EXECTIMES"),
                new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                new ParamField(":DOSUNIT","DOSUNIT"),
                new ParamField(":INVALIDMARK","INVALIDMARK"),
                new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                new ParamField(":INVALIDTIME","INVALIDTIME")};
                // The table is looked up by name; if the DataSet has no table called C_LTATTMEDORD
                // the indexer returns null, the loop throws, and the catch below rethrows that as
                // LogonException.
                foreach (DataRow row in entityData.Tables["C_LTATTMEDORD"].Rows)
                {
                    row.BeginEdit();
                    row["PAYSUM"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(row["AMOUNT"]) * Convert.ToDouble(row["UNITPRICE"]), 2);
                    row.EndEdit();
                    result = data.ExecuteNonQuery(row, sqlstruct);
                    // A zero row count stops the loop at that row; INSERTs already run for earlier
                    // rows are not undone by this method.
                    if (result == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception err)
            {
                // Every exception, including the LogonException raised above, is wrapped in a new
                // LogonException that keeps the same message and holds the original as
                // InnerException, so callers see a single exception type.
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 保存医嘱信息表内的数据至医嘱信息表
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Applies the pending changes of the DataSet's C_LTATTMEDORD table row by row. Each
            // row's RowState picks INSERT, DELETE or UPDATE, and every branch replaces both the
            // statement text and the parameter map in sqlstruct before running it.
            try
            {
                SqlStruct sqlstruct;
                int result, deleteResult, updateResult;
                sqlstruct = new SqlStruct();
                // GetChanges returns a new DataSet holding only the changed rows, so the rounding
                // and RejectChanges below act on that copy and not on the caller's rows. If
                // nothing has changed, GetChanges returns null, and the resulting exception is
                // rethrown as LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["C_LTATTMEDORD"].Rows)
                {
                    // Deleted rows are passed over here because their current values can no longer
                    // be read or written.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row.BeginEdit();
                        row["PAYSUM"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(row["PAYSUM"]), 2);
                        row.EndEdit();
                    }
                    // Only Added, Deleted and Modified have a branch; a row in any other state
                    // runs no statement.
                    switch (row.RowState)
                    {
                        case DataRowState.Added://添加信息
                            // Same statement and column-to-parameter map as insertEntity, except
                            // that PAYSUM is bound as rounded above rather than recomputed.
                            sqlstruct.SqlString = "INSERT INTO C_LTATTMEDORD (INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,STOPDATE,PARENTNO,ATTACHNO,ITEMNO,MEDORD,MEDORDTYPE,AMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,OCCURDATE,LSTEXECDATE,EXECTIMES,MEDORDNURSEID,DOSUNIT,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME) values (:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:STOPDATE,:PARENTNO,:ATTACHNO,:ITEMNO,:MEDORD,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:OCCURDATE,:LSTEXECDATE,:EXECTIMES,:MEDORDNURSEID,:DOSUNIT,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME)";
                            sqlstruct.ParamFields = new ParamField[] {
                        new ParamField(":INHOSID","INHOSID"),
                        new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                        new ParamField(":OPERATORID","OPERATORID"),
                        new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                        new ParamField(":STOPDATE","STOPDATE"),
                        new ParamField(":PARENTNO","PARENTNO"),
                        new ParamField(":ATTACHNO","ATTACHNO"),
                        new ParamField(":ITEMNO","ITEMNO"),
                        new ParamField(":MEDORD","MEDORD"),
                        new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                        new ParamField(":AMOUNT","AMOUNT"),
                        new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                        new ParamField(":UNITPRICE","UNITPRICE"),
                        new ParamField(":PAYSUM","PAYSUM"),
                        new ParamField(":OCCURDATE","OCCURDATE"),
                        new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                        new ParamField(":EXECTIMES","EXECTIMES"),
                        new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                        new ParamField(":DOSUNIT","DOSUNIT"),
                        new ParamField(":INVALIDMARK","INVALIDMARK"),
                        new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                        new ParamField(":INVALIDTIME","INVALIDTIME")};
                            // A zero count for an added row stops processing; statements already
                            // run for earlier rows are not undone here.
                            result = data.ExecuteNonQuery(row, sqlstruct);
                            if (result == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;
                        case DataRowState.Deleted://行被删除
                            // A row is identified by the four columns PARENTNO, ATTACHNO, INHOSID
                            // and CURRENTINHOSMARK, the same key deleteEntity and the Modified
                            // branch use.
                            sqlstruct.SqlString = "DELETE FROM C_LTATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            sqlstruct.ParamFields = new ParamField[] { new ParamField(":PARENTNO", "PARENTNO"), new ParamField(":ATTACHNO", "ATTACHNO"), new ParamField(":INHOSID", "INHOSID"), new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                            // RejectChanges returns the row to its original version so the key
                            // columns can be read for the WHERE clause, since a Deleted row's
                            // values are otherwise inaccessible. This acts on the copy from
                            // GetChanges, so the caller's row stays deleted.
                            row.RejectChanges();
                            deleteResult = data.ExecuteNonQuery(row, sqlstruct);
                            if (deleteResult == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case DataRowState.Modified://行已更改
                            // The four key columns appear only in WHERE and never in SET, so this
                            // statement cannot change a row's key.
                            sqlstruct.SqlString = "UPDATE C_LTATTMEDORD SET OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,STOPDATE=:STOPDATE,ITEMNO=:ITEMNO,MEDORD=:MEDORD,MEDORDTYPE=:MEDORDTYPE,AMOUNT=:AMOUNT,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,PAYSUM=:PAYSUM,OCCURDATE=:OCCURDATE,LSTEXECDATE=:LSTEXECDATE,EXECTIMES=:EXECTIMES,MEDORDNURSEID=:MEDORDNURSEID, DOSUNIT=:DOSUNIT,INVALIDMARK=:INVALIDMARK,INVALIDOPERATOR=:INVALIDOPERATOR,INVALIDTIME=:INVALIDTIME WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            sqlstruct.ParamFields = new ParamField[] {
                        new ParamField(":OPERATORID","OPERATORID"),
                        new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                        new ParamField(":STOPDATE","STOPDATE"),
                        new ParamField(":ITEMNO","ITEMNO"),
                        new ParamField(":MEDORD","MEDORD"),
                        new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                        new ParamField(":AMOUNT","AMOUNT"),
                        new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                        new ParamField(":UNITPRICE","UNITPRICE"),
                        new ParamField(":PAYSUM","PAYSUM"),
                        new ParamField(":OCCURDATE","OCCURDATE"),
                        new ParamField(":LSTEXECDATE","LSTEXECDATE"),
                        new ParamField(":EXECTIMES","EXECTIMES"),
                        new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
                        new ParamField(":DOSUNIT","DOSUNIT"),
                        new ParamField(":INVALIDMARK","INVALIDMARK"),
                        new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
                        new ParamField(":INVALIDTIME","INVALIDTIME"),
                        new ParamField(":PARENTNO","PARENTNO"),
                        new ParamField(":ATTACHNO","ATTACHNO"),
                        new ParamField(":INHOSID","INHOSID"),
                        new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                            updateResult = data.ExecuteNonQuery(row, sqlstruct);
                            // Zero affected rows means no stored row had the bound key; processing
                            // stops there, and statements already run for earlier rows are not
                            // undone here.
                            if (updateResult == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;

                    }
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 删除数据表内的数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // Deletes every row of the DataSet's C_LTATTMEDORD table by its four-column key,
            // regardless of RowState, and stops at the first key that matches nothing.
            try
            {
                SqlStruct sqlstruct;
                int result;
                sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "DELETE FROM C_LTATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                sqlstruct.ParamFields = new ParamField[] { new ParamField(":PARENTNO", "PARENTNO"), new ParamField(":ATTACHNO", "ATTACHNO"), new ParamField(":INHOSID", "INHOSID"), new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                foreach (DataRow row in entityData.Tables["C_LTATTMEDORD"].Rows)
                {
                    // All four key columns must hold the stored values; a NULL in any of them
                    // compares as unknown in SQL, matches no row and leads to the exception below.
                    result = data.ExecuteNonQuery(row, sqlstruct);
                    if (result == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// The SELECT reads every column except INVALIDMARK, INVALIDOPERATOR and INVALIDTIME, so
        /// the returned rows carry no values for those three.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlstruct;
                string SqlUpdate = "";
                QueryParameterCollection myPa;
                LTAttMedOrdData entityData = new LTAttMedOrdData();
                SqlUpdate = "SELECT C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.CURRENTINHOSMARK,C_LTATTMEDORD.OPERATORID,C_LTATTMEDORD.DIAGNOSEID,C_LTATTMEDORD.STOPDATE,C_LTATTMEDORD.PARENTNO,C_LTATTMEDORD.ATTACHNO,C_LTATTMEDORD.ITEMNO,C_LTATTMEDORD.MEDORD,C_LTATTMEDORD.MEDORDTYPE,C_LTATTMEDORD.AMOUNT,C_LTATTMEDORD.EXECOFFICEID,C_LTATTMEDORD.UNITPRICE,C_LTATTMEDORD.PAYSUM,C_LTATTMEDORD.OCCURDATE,C_LTATTMEDORD.LSTEXECDATE,C_LTATTMEDORD.EXECTIMES,C_LTATTMEDORD.MEDORDNURSEID,C_LTATTMEDORD.DOSUNIT FROM C_LTATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                myPa = new QueryParameterCollection(4);
                myPa.Add(":PARENTNO", strKeyValue);
                myPa.Add(":ATTACHNO", strKeyValue);
                myPa.Add(":INHOSID", strKeyValue);
                myPa.Add(":CURRENTINHOSMARK", strKeyValue);
                // ExecuteDataset fills the typed DataSet in place under the table name
                // C_LTATTMEDORD, and that same object is returned.
                data.ExecuteDataset(SqlUpdate, myPa, (DataSet)entityData, "C_LTATTMEDORD");
                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }
        /// <summary>
        /// Key values are taken by position from the list: index 0 is PARENTNO, 1 is ATTACHNO, 2 is
        /// INHOSID and 3 is CURRENTINHOSMARK. A list with fewer than four items makes the ArrayList
        /// indexer throw ArgumentOutOfRangeException, which is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {

                SqlStruct sqlstruct;
                string SqlUpdate = "";
                QueryParameterCollection myPa;
                LTAttMedOrdData entityData = new LTAttMedOrdData();
                SqlUpdate = "SELECT C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.CURRENTINHOSMARK,C_LTATTMEDORD.OPERATORID,C_LTATTMEDORD.DIAGNOSEID,C_LTATTMEDORD.STOPDATE,C_LTATTMEDORD.PARENTNO,C_LTATTMEDORD.ATTACHNO,C_LTATTMEDORD.ITEMNO,C_LTATTMEDORD.MEDORD,C_LTATTMEDORD.MEDORDTYPE,C_LTATTMEDORD.AMOUNT,C_LTATTMEDORD.EXECOFFICEID,C_LTATTMEDORD.UNITPRICE,C_LTATTMEDORD.PAYSUM,C_LTATTMEDORD.OCCURDATE,C_LTATTMEDORD.LSTEXECDATE,C_LTATTMEDORD.EXECTIMES,C_LTATTMEDORD.MEDORDNURSEID,C_LTATTMEDORD.DOSUNIT from C_LTATTMEDORD WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                myPa = new QueryParameterCollection(4);
                myPa.Add(":PARENTNO", KeyValue[0]);
                myPa.Add(":ATTACHNO", KeyValue[1]);
                myPa.Add(":INHOSID", KeyValue[2]);
                myPa.Add(":CURRENTINHOSMARK", KeyValue[3]);
                data.ExecuteDataset(SqlUpdate, myPa, (DataSet)entityData, "C_LTATTMEDORD");
                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }	

        #region 发送领取药品申请所需要的方法

        #region 获取长期附属医嘱的所有行
        /// <summary>
        /// 获取长期附属医嘱的所有行
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">父医嘱号</param>
        /// <returns>数据库中查询到的附属医嘱表内的相应记录行数据集</returns>
        public DataSet FindAttMedOrd(string InHosID, int ParentNo)
        {
            // Returns the attached orders under one parent order for a patient as the UNION ALL of
            // two queries. Rows with MEDORDTYPE '医材费' take MEDICARETYPE from T_CODEX_DETAIL
            // matched on ITEMNO, and rows with '护理项目' take it from D_SUMMARY_INFO.ESPECIALCHECK.
            // Every join is an inner join, so rows of any other MEDORDTYPE, or whose EXECOFFICEID
            // or ITEMNO has no match, are left out. CURRENTINHOSMARK is not filtered, so rows
            // under every mark are returned.
            try
            {
                string SqlUpdate = "";
                QueryParameterCollection myPa;
                LTAttMedOrdData entityData = new LTAttMedOrdData();
                SqlUpdate = "SELECT C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.CURRENTINHOSMARK,"
                            + "C_LTATTMEDORD.OPERATORID,C_LTATTMEDORD.DIAGNOSEID,"
                            + "C_LTATTMEDORD.STOPDATE,C_LTATTMEDORD.PARENTNO,"
                            + "C_LTATTMEDORD.ATTACHNO,C_LTATTMEDORD.ITEMNO,"
                            + "C_LTATTMEDORD.MEDORD,C_LTATTMEDORD.MEDORDTYPE,"
                            + "C_LTATTMEDORD.AMOUNT,C_LTATTMEDORD.EXECOFFICEID,"
                            + "C_LTATTMEDORD.UNITPRICE,C_LTATTMEDORD.PAYSUM,"
                            + "C_LTATTMEDORD.OCCURDATE,C_LTATTMEDORD.LSTEXECDATE,"
                            + "C_LTATTMEDORD.EXECTIMES,C_LTATTMEDORD.MEDORDNURSEID,"
                            + "C_LTATTMEDORD.DOSUNIT,C_LTATTMEDORD.INVALIDMARK,"
                            + "T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX_DETAIL.MEDICARETYPE,T_OFFICE.OFFICE AS EXECOFFICENAME,T_OFFICE.OFFICETYPE"
                            + " from C_LTATTMEDORD,T_OFFICE,T_CODEX_DETAIL"
                            + " WHERE C_LTATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID AND MEDORDTYPE = '医材费' and T_CODEX_DETAIL.LEECHDOMDETAILNO = C_LTATTMEDORD.ITEMNO AND PARENTNO=:PARENTNO AND INHOSID=:INHOSID"
                            + " union all"
                            + " SELECT C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.CURRENTINHOSMARK,"
                            + "C_LTATTMEDORD.OPERATORID,C_LTATTMEDORD.DIAGNOSEID,"
                            + "C_LTATTMEDORD.STOPDATE,C_LTATTMEDORD.PARENTNO,"
                            + "C_LTATTMEDORD.ATTACHNO,C_LTATTMEDORD.ITEMNO,"
                            + "C_LTATTMEDORD.MEDORD,C_LTATTMEDORD.MEDORDTYPE,"
                            + "C_LTATTMEDORD.AMOUNT,C_LTATTMEDORD.EXECOFFICEID,"
                            + "C_LTATTMEDORD.UNITPRICE,C_LTATTMEDORD.PAYSUM,"
                            + "C_LTATTMEDORD.OCCURDATE,C_LTATTMEDORD.LSTEXECDATE,"
                            + "C_LTATTMEDORD.EXECTIMES,C_LTATTMEDORD.MEDORDNURSEID,"
                            + "C_LTATTMEDORD.DOSUNIT,C_LTATTMEDORD.INVALIDMARK,"
                            + "T_OFFICE.OFFICE AS EXECOFFICENAME,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_OFFICE.OFFICE AS EXECOFFICENAME,T_OFFICE.OFFICETYPE"
                            + " from C_LTATTMEDORD,T_OFFICE,D_SUMMARY_INFO"
                            + " WHERE C_LTATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID AND MEDORDTYPE = '护理项目' AND D_SUMMARY_INFO.ITEMID = C_LTATTMEDORD.ITEMNO AND PARENTNO=:PARENTNO AND INHOSID=:INHOSID";
                // PARENTNO and INHOSID are each added once, although each appears in both halves
                // of the UNION ALL.
                myPa = new QueryParameterCollection(2);
                myPa.Add(":PARENTNO", ParentNo);
                myPa.Add(":INHOSID", InHosID);
                data.ExecuteDataset(SqlUpdate, myPa, (DataSet)entityData, "C_LTATTMEDORD");
                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 获取所有长期附属医嘱的所有行
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>数据库中查询到的附属医嘱表内的相应记录行数据集</returns>
        public DataSet FindAttMedOrd(string InHosID)
        {
            // Returns every attached order for the patient across all PARENTNO and
            // CURRENTINHOSMARK values, adding the office name as EXECOFFICENAME and the nurse name
            // as MEDORDNURSE. The LEFT JOIN keeps rows whose MEDORDNURSEID is null or unknown and
            // gives them a null MEDORDNURSE, while the comma join to T_OFFICE drops rows whose
            // EXECOFFICEID has no office.
            try
            {
                string SqlUpdate = "";
                QueryParameterCollection myPa;
                LTAttMedOrdData entityData = new LTAttMedOrdData();
                SqlUpdate = " SELECT C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.CURRENTINHOSMARK,C_LTATTMEDORD.OPERATORID "
                            + " ,C_LTATTMEDORD.DIAGNOSEID,C_LTATTMEDORD.STOPDATE,C_LTATTMEDORD.PARENTNO,C_LTATTMEDORD.ATTACHNO "
                            + " ,C_LTATTMEDORD.ITEMNO,C_LTATTMEDORD.MEDORD,C_LTATTMEDORD.MEDORDTYPE,C_LTATTMEDORD.AMOUNT "
                            + " ,C_LTATTMEDORD.EXECOFFICEID,C_LTATTMEDORD.UNITPRICE,C_LTATTMEDORD.PAYSUM,C_LTATTMEDORD.OCCURDATE "
                            + " ,C_LTATTMEDORD.LSTEXECDATE,C_LTATTMEDORD.EXECTIMES,C_LTATTMEDORD.MEDORDNURSEID,C_LTATTMEDORD.DOSUNIT "
                            + " ,C_LTATTMEDORD.INVALIDMARK,T_OFFICE.OFFICE AS EXECOFFICENAME,T_OPERATOR.OPERATORNAME AS MEDORDNURSE "
                            + " FROM C_LTATTMEDORD  LEFT JOIN T_OPERATOR ON C_LTATTMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID "
                            + " ,T_OFFICE "
                            + " WHERE C_LTATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID AND INHOSID=:INHOSID ";
                myPa = new QueryParameterCollection(1);
                myPa.Add(":INHOSID", InHosID);
                data.ExecuteDataset(SqlUpdate, myPa, (DataSet)entityData, "C_LTATTMEDORD");
                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region 领药/退药后修改领药次数
        /// <summary>
        /// 更新领药/退药次数
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="ParentNo">主医嘱号</param>
        /// <param name="AttachNo">子医嘱号</param>
        public int UpdateExecTimes(string InHosID, int ParentNo, int AttachNo)
        {
            // Increments EXECTIMES for the order matched by INHOSID, PARENTNO and ATTACHNO and
            // returns the value read back afterwards; a count of 2 becomes 3, and 3 is returned.
            // The WHERE clause has no CURRENTINHOSMARK, so every row sharing those three values is
            // incremented. Unlike most methods here it has no try block, so exceptions reach the
            // caller unwrapped.
            QueryParameterCollection myPa;
            //更新领药/退药次数
            string SqlUpdate = "";
            // A NULL EXECTIMES stays NULL after this update, since NULL plus 1 is NULL in SQL.
            SqlUpdate = "UPDATE C_LTATTMEDORD SET EXECTIMES = EXECTIMES+1 "
                    + "WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO";
            myPa = new QueryParameterCollection();
            myPa.Add(":INHOSID", InHosID);
            myPa.Add(":PARENTNO", ParentNo);
            myPa.Add(":ATTACHNO", AttachNo);
            int result = data.ExecuteNonQuery(SqlUpdate, myPa);
            // Zero rows means no order has these three values; the message names all three so the
            // failed lookup can be traced.
            if (result == 0)
            {
                throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + AttachNo.ToString() + "]的病人医嘱信息");
            }
            //获取领药/退药次数
            SqlUpdate = "SELECT EXECTIMES FROM C_LTATTMEDORD "
                + "WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO";
            myPa.Clear();
            myPa.Add(":INHOSID", InHosID);
            myPa.Add(":PARENTNO", ParentNo);
            myPa.Add(":ATTACHNO", AttachNo);
            // The count is read in a second statement after the UPDATE, so the returned value
            // includes this call's increment.
            return Convert.ToInt32(data.ExecuteScalar(SqlUpdate, myPa));
        }
        #endregion

        #region 修改最新的一次执行时间

        /// <summary>
        /// Sets LSTEXECDATE and MEDORDNURSEID in one statement on the order matched by INHOSID,
        /// PARENTNO and ATTACHNO, so the last execution time and the nurse are recorded together.
        /// Like UpdateExecTimes, it does not filter on CURRENTINHOSMARK.
        /// </summary>
        public void UpdateLastExecDate(string InHosID, int ParentNo, int AttachNo, DateTime ExecuteDate, string MedOrdNurseID)
        {
            try
            {
                QueryParameterCollection myPa;
                //更新最新的一次执行时间
                string SqlUpdate = "";
                SqlUpdate = "UPDATE C_LTATTMEDORD SET LSTEXECDATE = :LSTEXECDATE"
                        //将开单执行医嘱的护士代码更新至医嘱数据表中
                            + ",MEDORDNURSEID = :MEDORDNURSEID "
                        //指定的条件
                            + "WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO";
                myPa = new QueryParameterCollection();
                myPa.Add(":LSTEXECDATE", ExecuteDate);
                myPa.Add(":MEDORDNURSEID", MedOrdNurseID);
                myPa.Add(":INHOSID", InHosID);
                myPa.Add(":PARENTNO", ParentNo);
                myPa.Add(":ATTACHNO", AttachNo);
                // A zero count raises LogonException, which the catch below wraps once more in
                // another LogonException with the same message.
                int result = data.ExecuteNonQuery(SqlUpdate, myPa);
                if (result == 0)
                {
                    throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + AttachNo.ToString() + "]的病人附属医嘱信息");
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message,err);
            }
        }

        #endregion
        #region 获取最大子医嘱号

        /// <summary>
        /// 获取指定主医嘱下最大的子医嘱号
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">当前住院标志</param>
        /// <param name="ParentNo">主医嘱号</param>
        public int GetMaxAttachNo(string InHosID, int CurrentInHosMark, int ParentNo)
        {
            // Returns the highest ATTACHNO under one parent order for the given patient and
            // inpatient mark. COALESCE turns the NULL that MAX gives over no rows into 0, so with
            // ATTACHNO values 1, 2 and 5 the result is 5, and with no attached orders it is 0.
            try
            {
                string SqlUpdate;
                DataSet entityData = new DataSet();
                // Unlike the EXECTIMES and LSTEXECDATE updates, this query also filters on
                // CURRENTINHOSMARK.
                SqlUpdate = "SELECT COALESCE(MAX(ATTACHNO),0) AS ATTACHNO FROM C_LTATTMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO";
                QueryParameterCollection myPa = new QueryParameterCollection(3);
                myPa.Add(":INHOSID", InHosID);
                myPa.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                myPa.Add(":PARENTNO", ParentNo);
                data.ExecuteDataset(SqlUpdate, myPa, entityData);
                return Convert.ToInt32(data.ExecuteScalar(SqlUpdate, myPa));
            }
            catch (Exception err)
            {

                throw new LogonException(err.Message,err);
            }
        }
        #endregion

        /// <summary>
        /// Decrements EXECTIMES for the order matched by INHOSID, PARENTNO and ATTACHNO, the
        /// reverse of UpdateExecTimes, but returns nothing. The statement has no lower bound, so a
        /// count of 0 becomes -1.
        /// </summary>
        public void MinusExecTimes(string InHosID, int ParentNo, int AttachNo)
        {
            try
            {
                QueryParameterCollection myPa;
                //更新领药/退药次数
                string SqlUpdate = "";
                SqlUpdate = "UPDATE C_LTATTMEDORD SET EXECTIMES = EXECTIMES-1 "
                        + "WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO";
                myPa = new QueryParameterCollection();
                myPa.Add(":INHOSID", InHosID);
                myPa.Add(":PARENTNO", ParentNo);
                myPa.Add(":ATTACHNO", AttachNo);
                int result = data.ExecuteNonQuery(SqlUpdate, myPa);
                // Zero rows means no such order; the catch wraps this LogonException in a second
                // one with the same message.
                if (result == 0)
                {
                    throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + AttachNo.ToString() + "]的病人医嘱信息");
                }
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message,err);
            }

        }

        #endregion

        /// <summary>
        /// 查询未作废的医嘱
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindInvalidMark(string InHosID)
        {
            // Fills one DataSet with two tables for the patient: long-term orders from
            // C_LONGTERMMEDORD with INVALIDMARK 0 and a NULL or empty STOPNURSEID, and temporary
            // orders from C_TEMPMEDORD with INVALIDMARK 0 and EXECTIMES 0. It has no try block, so
            // exceptions reach the caller unwrapped.
            string SqlUpdate = "select * from C_LONGTERMMEDORD where INVALIDMARK=0 and (STOPNURSEID IS NULL OR STOPNURSEID='')  and INHOSID=:INHOSID ";
            DataSet myds = new DataSet();
            QueryParameterCollection myPa = new QueryParameterCollection(1);
            myPa.Add(":INHOSID", InHosID);
            data.ExecuteDataset(SqlUpdate, myPa, myds, "C_LONGTERMMEDORD");
            SqlUpdate = "select * from C_TEMPMEDORD where INVALIDMARK=0 and EXECTIMES=0 and INHOSID=:INHOSID";
            myPa = new QueryParameterCollection(1);
            myPa.Add(":INHOSID", InHosID);
            // The C_TEMPMEDORD rows are stored under the table name C_LTATTMEDORD, so callers must
            // look them up by that name.
            data.ExecuteDataset(SqlUpdate, myPa, myds, "C_LTATTMEDORD");
            return myds;
        }
    }
}
