/*
 * Reads and writes rows of the H_INHOSLEECHDOM_RECORD table through the IDataAccess given to the
 * constructor. The write methods take a DataSet whose table is also named H_INHOSLEECHDOM_RECORD.
 * insertEntity and deleteEntity(DataSet) send one statement per row. updateEntity and
 * updateEntityChangeLeechdom send statements only for the rows returned by GetChanges, choosing
 * INSERT, DELETE or UPDATE from each row's RowState. Any exception, and any statement that affects
 * zero rows, reaches the caller as a LogonException whose message is the inner one.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using Sylatro.Data;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// 病人未发送医嘱数据访问数据访问层接口的实现类
    /// </summary>
    public partial class InHosLeechdomRecordDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Set only by the constructor that takes an IDataAccess; with the parameterless
        /// constructor it stays null, so every method except FindByPrimaryKey(object) ends in a
        /// NullReferenceException wrapped as LogonException.
        /// </summary>
        private IDataAccess data;

        //构造方法.
        public InHosLeechdomRecordDAO()
        {

        }

        /// <summary>
        /// Every database call in this class uses this instance, so the caller decides which
        /// connection and data-access setup the statements run against.
        /// </summary>
        public InHosLeechdomRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        ///  插入实体对象
        /// </summary>
        /// <param name="entityData">待插入的实体对象数据集</param>
        public void insertEntity(DataSet entityData)
        {

            // Inserts every row of the H_INHOSLEECHDOM_RECORD table, in table order and regardless
            // of RowState, and stops at the first row the database reports as not inserted; rows
            // after that one are never sent.
            try
            {
                // Holds the affected-row count of the latest statement; 0 means the database wrote
                // nothing for that row.
                int i = 0;
                // One SqlStruct is built once and reused for every row; each ParamField pairs a
                // SQL placeholder with the row column that supplies its value.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK," +
                                            "DETAILACCOUNTID,LEECHDOMNO," +
                                            "ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE," +
                                            "BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID," +
                                            "OCCUROFFICEID,OPERATEDATE,OPERATORID," +
                                            "LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK," +
                                            "MEDICARETYPE,LEECHSOURCETYPE," +
                                            "SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,MEDICINEAPPROVE,NMEDICARETYPE,OCCURDATE) " +
                                            "values (:INHOSID,:CURRENTINHOSMARK," +
                                            ":DETAILACCOUNTID,:LEECHDOMNO," +
                                            ":ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE," +
                                            ":BILLOFOFFICEID,:BILLOFDOCTORID,:STOREROOMID," +
                                            ":OCCUROFFICEID,:OPERATEDATE,:OPERATORID," +
                                            ":LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK," +
                                            ":MEDICARETYPE,:LEECHSOURCETYPE," +
                                            ":SERIALNO,:FREQ,:DOSE,:DOSEUNIT,:EXECTYPE,:MEDICINEAPPROVE,:NMEDICARETYPE,:OCCURDATE)";
                // This list must stay in step with the placeholders in the SQL above: 28 columns,
                // OCCURDATE included, which the insert in updateEntity leaves out.
                sqlStruct.ParamFields = new ParamField[]{
                                            new ParamField(":INHOSID","INHOSID"),
                                            new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                            new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                            new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                            new ParamField(":ECIPENUM","ECIPENUM"),
                                            new ParamField(":UNITPRICE","UNITPRICE"),
                                            new ParamField(":AMOUNT","AMOUNT"),
                                            new ParamField(":MONEY","MONEY"),
                                            new ParamField(":DOSAGE","DOSAGE"),
                                            new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                            new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                            new ParamField(":STOREROOMID","STOREROOMID"),
                                            new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                            new ParamField(":OPERATEDATE","OPERATEDATE"),
                                            new ParamField(":OPERATORID","OPERATORID"),
                                            new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                            new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                            new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
                                            new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                            new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),
                                            new ParamField(":SERIALNO", "SERIALNO"),
                                            new ParamField(":FREQ", "FREQ"),
                                            new ParamField(":DOSE", "DOSE"),
                                            new ParamField(":DOSEUNIT", "DOSEUNIT"),
                                            new ParamField(":EXECTYPE", "EXECTYPE"),
                                            new ParamField(":MEDICINEAPPROVE", "MEDICINEAPPROVE"),
                                            new ParamField(":NMEDICARETYPE", "NMEDICARETYPE"),
                                            new ParamField(":OCCURDATE", "OCCURDATE")};
                // Reading Tables by this name yields null when the DataSet has no such table, and
                // the resulting NullReferenceException is wrapped as LogonException by the catch
                // below.
                foreach (DataRow dr in entityData.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    dr.BeginEdit();
                    dr["MONEY"] = DecimalRound.Round(Convert.ToDouble(dr["MONEY"]), 2); //金额大于限定数没办法更新.
                    dr.EndEdit();
                    // The row supplies the parameter values, so the statement sees the MONEY value
                    // written just above.
                    i = data.ExecuteNonQuery(dr, sqlStruct);
                    if (i == 0)
                    {
                        // Thrown inside the try, so the catch wraps it again; the outer
                        // LogonException still carries this message.
                        throw new LogonException("数据插入失败!");
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Every failure, including database errors and the zero-row case above, reaches
                // the caller as a LogonException with the inner exception kept.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes back only the pending changes of the DataSet: added rows are inserted, deleted
        /// rows are deleted by key, and modified rows are updated with a WHERE clause built from
        /// their original medicine number. entityData keeps its change state, because all work is
        /// done on the copy from GetChanges.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int i = 0;
                string strSql = string.Empty;
                // One collection serves every modified row and is cleared at the top of that case,
                // so values from an earlier row never carry over.
                QueryParameterCollection paraCol = new QueryParameterCollection(21);
                SqlStruct sqlStruct = new SqlStruct();
                #region 更新

                // GetChanges returns a separate copy that holds only Added, Deleted and Modified
                // rows, or null when there is nothing pending, in which case the method returns
                // without touching the database.
                DataSet dsDiffer = entityData.GetChanges();//跟踪数据集的更新
                if (dsDiffer == null)
                    return;
                // Rows are handled in the order of the change copy; the first statement that
                // affects zero rows throws, and rows after it are not sent.
                foreach (DataRow dr in dsDiffer.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // Added rows use 27 columns: OCCURDATE is absent, and unlike
                            // insertEntity, MONEY is sent as it stands without rounding.
                            sqlStruct.SqlString = "INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK," +
                                            "DETAILACCOUNTID,LEECHDOMNO," +
                                            "ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE," +
                                            "BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID," +
                                            "OCCUROFFICEID,OPERATEDATE,OPERATORID," +
                                            "LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK," +
                                            "MEDICARETYPE,LEECHSOURCETYPE," +
                                            "SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,MEDICINEAPPROVE,NMEDICARETYPE) " +
                                            "values (:INHOSID,:CURRENTINHOSMARK," +
                                            ":DETAILACCOUNTID,:LEECHDOMNO," +
                                            ":ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE," +
                                            ":BILLOFOFFICEID,:BILLOFDOCTORID,:STOREROOMID," +
                                            ":OCCUROFFICEID,:OPERATEDATE,:OPERATORID," +
                                            ":LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK," +
                                            ":MEDICARETYPE,:LEECHSOURCETYPE," +
                                            ":SERIALNO,:FREQ,:DOSE,:DOSEUNIT,:EXECTYPE,:MEDICINEAPPROVE,:NMEDICARETYPE)";
                            sqlStruct.ParamFields = new ParamField[] { 
                                            new ParamField(":INHOSID","INHOSID"),
                                            new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                            new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                            new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                            new ParamField(":ECIPENUM","ECIPENUM"),
                                            new ParamField(":UNITPRICE","UNITPRICE"),
                                            new ParamField(":AMOUNT","AMOUNT"),
                                            new ParamField(":MONEY","MONEY"),
                                            new ParamField(":DOSAGE","DOSAGE"),
                                            new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                            new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                            new ParamField(":STOREROOMID","STOREROOMID"),
                                            new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                            new ParamField(":OPERATEDATE","OPERATEDATE"),
                                            new ParamField(":OPERATORID","OPERATORID"),
                                            new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                            new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                            new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
                                            new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                            new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),
                                            new ParamField(":SERIALNO", "SERIALNO"),
                                            new ParamField(":FREQ", "FREQ"),
                                            new ParamField(":DOSE", "DOSE"),
                                            new ParamField(":DOSEUNIT", "DOSEUNIT"),
                                            new ParamField(":EXECTYPE", "EXECTYPE"),
                                            new ParamField(":MEDICINEAPPROVE", "MEDICINEAPPROVE"),
                                            new ParamField(":NMEDICARETYPE", "NMEDICARETYPE")};
                            // An INSERT that reports 0 affected rows counts as failure and ends
                            // the whole update with a LogonException.
                            i = data.ExecuteNonQuery(dr, sqlStruct);
                            if (i == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;
                        case DataRowState.Deleted:
                            {
                                // Deletion matches on INHOSID, LEECHDOMNO, DETAILACCOUNTID and
                                // LEECHDOMSTATE together, so the database row must still hold the
                                // state value the row had when loaded.
                                sqlStruct.SqlString = "DELETE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND LEECHDOMNO=:LEECHDOMNO AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
                                sqlStruct.ParamFields = new ParamField[4]{
                                    new ParamField(":INHOSID","INHOSID"),
                                    new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                    new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                    new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE")
                                };
                                // Column values of a Deleted row cannot be read through its
                                // current version; RejectChanges returns the row to its original
                                // values so the parameters can be filled. This changes only the
                                // copy from GetChanges, not entityData.
                                dr.RejectChanges();
                                i = data.ExecuteNonQuery(dr, sqlStruct);
                                if (i == 0)
                                {
                                    throw new LogonException("数据删除失败!");
                                }
                            }
                            break;
                        case DataRowState.Modified:
                            {
                                // Clears the values left by the previous modified row before this
                                // row's parameters are added.
                                paraCol.Clear();
                                // The WHERE clause finds the record by its original LEECHDOMNO, so
                                // a row whose medicine number was edited is still matched. Only
                                // records with LEECHDOMSTATE = 0 or SENDLEECHDOMMARK = 0 in the
                                // database qualify; for example, a record with state 1 and mark 1
                                // matches nothing and the method throws.
                                strSql = @"UPDATE H_INHOSLEECHDOM_RECORD SET LEECHDOMNO=:LEECHDOMNO,ECIPENUM=:ECIPENUM,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,
                                    DOSAGE=:DOSAGE,BILLOFOFFICEID=:BILLOFOFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,STOREROOMID=:STOREROOMID,OCCUROFFICEID=:OCCUROFFICEID,
                                    OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,LEAVEHOSLEECHDOM=:LEAVEHOSLEECHDOM,INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,
                                    LEECHDOMSTATE=:LEECHDOMSTATE,SENDLEECHDOMMARK = :SENDLEECHDOMMARK,MEDICARETYPE=:MEDICARETYPE ,LEECHSOURCETYPE=:LEECHSOURCETYPE,
                                    FREQ=:FREQ,DOSE=:DOSE,DOSEUNIT=:DOSEUNIT,EXECTYPE = :EXECTYPE,MEDICINEAPPROVE=:MEDICINEAPPROVE,NMEDICARETYPE=:NMEDICARETYPE,SERIALNO=:SERIALNO 
                                    WHERE INHOSID=:INHOSID2 AND LEECHDOMNO=:OLDLEECHDOMNO AND DETAILACCOUNTID=:DETAILACCOUNTID AND (LEECHDOMSTATE=0 or SENDLEECHDOMMARK = 0)";

                                // The current version of LEECHDOMNO goes into SET, while the
                                // original version fills the WHERE clause through :OLDLEECHDOMNO.
                                paraCol.Add(":LEECHDOMNO", dr["LEECHDOMNO", DataRowVersion.Current].ToString().Trim());
                                paraCol.Add(":ECIPENUM", dr["ECIPENUM"].ToString().Trim());
                                // Convert.ToDecimal and Convert.ToInt32 throw on DBNull, so a
                                // modified row with an empty UNITPRICE, AMOUNT or MONEY fails
                                // here, before any SQL is sent for it.
                                paraCol.Add(":UNITPRICE", Convert.ToDecimal(dr["UNITPRICE"]));
                                paraCol.Add(":AMOUNT", Convert.ToInt32(dr["AMOUNT"]));
                                paraCol.Add(":MONEY", Convert.ToDecimal(dr["MONEY"]));
                                // Values passed without ToString().Trim() keep the type they have
                                // in the DataRow, DBNull included.
                                paraCol.Add(":DOSAGE", dr["DOSAGE"]);
                                paraCol.Add(":BILLOFOFFICEID", dr["BILLOFOFFICEID"].ToString().Trim());
                                paraCol.Add(":BILLOFDOCTORID", dr["BILLOFDOCTORID"].ToString().Trim());
                                paraCol.Add(":STOREROOMID", dr["STOREROOMID"].ToString().Trim());
                                paraCol.Add(":OCCUROFFICEID", dr["OCCUROFFICEID"].ToString().Trim());
                                paraCol.Add(":OPERATEDATE", dr["OPERATEDATE"]);
                                paraCol.Add(":OPERATORID", dr["OPERATORID"].ToString().Trim());
                                paraCol.Add(":LEAVEHOSLEECHDOM", dr["LEAVEHOSLEECHDOM"].ToString().Trim());
                                paraCol.Add(":INHOSID", dr["INHOSID"].ToString().Trim());
                                paraCol.Add(":CURRENTINHOSMARK", dr["CURRENTINHOSMARK"]);
                                paraCol.Add(":LEECHDOMSTATE", dr["LEECHDOMSTATE"]);
                                paraCol.Add(":SENDLEECHDOMMARK", dr["SENDLEECHDOMMARK"]);
                                paraCol.Add(":MEDICARETYPE", dr["MEDICARETYPE"]);
                                paraCol.Add(":LEECHSOURCETYPE", dr["LEECHSOURCETYPE"].ToString().Trim());
                                paraCol.Add(":FREQ", dr["FREQ"]);
                                paraCol.Add(":DOSE", dr["DOSE"]);
                                paraCol.Add(":DOSEUNIT", dr["DOSEUNIT"]);
                                paraCol.Add(":EXECTYPE", dr["EXECTYPE"]);
                                paraCol.Add(":MEDICINEAPPROVE", dr["MEDICINEAPPROVE"].ToString().Trim());
                                paraCol.Add(":NMEDICARETYPE", dr["NMEDICARETYPE"].ToString().Trim());
                                paraCol.Add(":SERIALNO", dr["SERIALNO"]);
                                // INHOSID2 fills the WHERE copy of INHOSID and takes the row's
                                // current value, the same value that :INHOSID writes in SET.
                                paraCol.Add(":INHOSID2", dr["INHOSID"].ToString().Trim());
                                // Original version of the medicine number; reading
                                // DataRowVersion.Original works here because every Modified row
                                // has one.
                                paraCol.Add(":OLDLEECHDOMNO", dr["LEECHDOMNO", DataRowVersion.Original].ToString().Trim());
                                paraCol.Add(":DETAILACCOUNTID", dr["DETAILACCOUNTID"].ToString().Trim());

                                // Modified rows go through the SQL-and-parameters overload of
                                // ExecuteNonQuery rather than the row-based one used for inserts
                                // and deletes, because the WHERE clause needs two versions of the
                                // same column.
                                i = data.ExecuteNonQuery(strSql, paraCol);
                                if (i == 0)
                                {
                                    throw new LogonException("数据更新失败!");
                                }
                            }
                            break;
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                // Wraps every failure, including the zero-row LogonExceptions thrown above,
                // keeping the inner exception and its message.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新自动生成的药嘱单
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityChangeLeechdom(DataSet entityData)
        {
            // Same dispatch on GetChanges as updateEntity, but inserts take a shorter column list,
            // and modified rows change only SENDLEECHDOMMARK and STOREROOMID.
            try
            {
                int i = 0;
                SqlStruct sqlStruct = new SqlStruct();

                #region 更新

                // A null change copy means no pending changes, and the method returns without a
                // database call.
                DataSet dsDiffer = entityData.GetChanges();//跟踪数据集的更新
                if (dsDiffer == null)
                    return;
                foreach (DataRow dr in dsDiffer.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // 22 columns are written. FREQ, DOSE, DOSEUNIT, MEDICINEAPPROVE,
                            // NMEDICARETYPE and OCCURDATE are not in this list, so whatever the
                            // row holds for them is not sent.
                            sqlStruct.SqlString = "INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK," +
                                           "DETAILACCOUNTID,LEECHDOMNO," +
                                           "ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE," +
                                           "BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID," +
                                           "OCCUROFFICEID,OPERATEDATE,OPERATORID," +
                                           "LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK," +
                                           "MEDICARETYPE,SERIALNO,LEECHSOURCETYPE,EXECTYPE) " +
                                           "values (:INHOSID,:CURRENTINHOSMARK," +
                                           ":DETAILACCOUNTID,:LEECHDOMNO," +
                                           ":ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE," +
                                           ":BILLOFOFFICEID,:BILLOFDOCTORID,:STOREROOMID," +
                                           ":OCCUROFFICEID,:OPERATEDATE,:OPERATORID," +
                                           ":LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK," +
                                           ":MEDICARETYPE,:SERIALNO,:LEECHSOURCETYPE,:EXECTYPE)";
                            sqlStruct.ParamFields = new ParamField[] { 
                                            new ParamField(":INHOSID","INHOSID"),
                                            new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                            new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                            new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                            new ParamField(":ECIPENUM","ECIPENUM"),
                                            new ParamField(":UNITPRICE","UNITPRICE"),
                                            new ParamField(":AMOUNT","AMOUNT"),
                                            new ParamField(":MONEY","MONEY"),
                                            new ParamField(":DOSAGE","DOSAGE"),
                                            new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                            new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                            new ParamField(":STOREROOMID","STOREROOMID"),
                                            new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                            new ParamField(":OPERATEDATE","OPERATEDATE"),
                                            new ParamField(":OPERATORID","OPERATORID"),
                                            new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                            new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                            new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
                                            new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                            new ParamField(":SERIALNO", "SERIALNO"),
                                            new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),
                                            new ParamField(":EXECTYPE","EXECTYPE")};
                            i = data.ExecuteNonQuery(dr, sqlStruct);
                            if (i == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;
                        case DataRowState.Deleted:
                            {
                                // Deletion matches on the same four columns as in updateEntity, so
                                // the database row must still hold its loaded LEECHDOMSTATE.
                                sqlStruct.SqlString = "DELETE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND LEECHDOMNO=:LEECHDOMNO AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
                                sqlStruct.ParamFields = new ParamField[4]{
                                    new ParamField(":INHOSID","INHOSID"),
                                    new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                    new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                    new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE")
                                };
                                // Restores the deleted row's original values in the change copy so
                                // the four key columns can be read for the parameters.
                                dr.RejectChanges();
                                i = data.ExecuteNonQuery(dr, sqlStruct);
                                if (i == 0)
                                {
                                    throw new LogonException("数据删除失败!");
                                }
                            }
                            break;
                        case DataRowState.Modified:
                            {
                                // A fresh collection per modified row, so no values are shared
                                // between rows.
                                QueryParameterCollection ParaCol = new QueryParameterCollection(5);
                                // Requires both LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 in the
                                // database, which is stricter than the OR in updateEntity. For
                                // example, a record with state 0 and mark 1 passes updateEntity's
                                // test but here matches nothing and throws "数据更新失败!".
                                string updateSql = @"UPDATE H_INHOSLEECHDOM_RECORD SET SENDLEECHDOMMARK = :SENDLEECHDOMMARK,STOREROOMID = :STOREROOMID WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMNO = :LEECHDOMNO AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";

                                // SENDLEECHDOMMARK is passed as trimmed text, whereas updateEntity
                                // passes the raw column value.
                                ParaCol.Add(":SENDLEECHDOMMARK", dr["SENDLEECHDOMMARK"].ToString().Trim());
                                ParaCol.Add(":INHOSID", dr["INHOSID"].ToString().Trim());
                                ParaCol.Add(":CURRENTINHOSMARK", dr["CURRENTINHOSMARK"]);
                                ParaCol.Add(":DETAILACCOUNTID", dr["DETAILACCOUNTID"].ToString().Trim());
                                // Uses the original medicine number, so the record is found even
                                // if LEECHDOMNO was edited in the row; the other key columns use
                                // their current values.
                                ParaCol.Add(":LEECHDOMNO", dr["LEECHDOMNO", DataRowVersion.Original].ToString().Trim());
                                ParaCol.Add(":STOREROOMID", dr["STOREROOMID"].ToString().Trim());

                                // Zero affected rows means no record met the key and both
                                // zero-flag conditions, and the method throws.
                                i = data.ExecuteNonQuery(updateSql, ParaCol);
                                if (i == 0)
                                {
                                    throw new LogonException("数据更新失败!");
                                }
                            }
                            break;
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes every record for one admission and detail account whose LEECHDOMSTATE is 0;
        /// records in any other state are never touched by this overload.
        /// </summary>
        public void deleteEntity(string inHosID, int currentInHosMark, string detailAccountID)
        {
            try
            {
                string strSQL = string.Empty;
                QueryParameterCollection pmtCol = null;
                // CURRENTINHOSMARK is bound as the int argument, and LEECHDOMSTATE = 0 is fixed in
                // the SQL rather than passed as a parameter.
                strSQL = "DELETE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK" +
                        " AND  DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = 0";
                pmtCol = new QueryParameterCollection(3);
                pmtCol.Add(":INHOSID", inHosID);
                pmtCol.Add(":CURRENTINHOSMARK", currentInHosMark);
                pmtCol.Add(":DETAILACCOUNTID", detailAccountID);

                int i = data.ExecuteNonQuery(strSQL, pmtCol);
                // At least one row must be removed. Zero rows throw; several rows matching the same
                // patient, admission and detail account are all removed and the call returns
                // normally.
                if (i == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by CURRENTINHOSMARK, unlike the row deletes in the update methods, which use
        /// LEECHDOMNO; each row can therefore remove several records that share its four key
        /// values.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Every key value, LEECHDOMSTATE included, comes from the row, so a row whose
                // state differs from the stored record deletes nothing and throws.
                sqlStruct.SqlString = "DELETE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND " +
                                "CURRENTINHOSMARK=:CURRENTINHOSMARK"+
                                " AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";

                sqlStruct.ParamFields = new ParamField[4]{
                                            new ParamField(":INHOSID","INHOSID"),
                                            new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                            new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                            new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE")
                };
                int i;
                // Every row of the table is sent, whatever its RowState, and the loop stops at the
                // first row that deletes nothing.
                foreach (DataRow dr in entityData.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    i = data.ExecuteNonQuery(dr, sqlStruct);
                    if (i == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照主键取回一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回一条记录，此方法没有实现</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Returns null for every key without any database call; callers must handle the null
            // result.
            try
            {

                return null;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 得到未发送的药嘱单
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="currMark"></param>
        /// <returns></returns>
        public DataSet GetNoSendLeechdomData(string inHosId, string currMark)
        {
            // Called with an admission id and a mark given as text; the mark must parse as an int.
            string strSql = "";
            QueryParameterCollection parCol = null;
            // The conversion runs before the try, so a non-numeric currMark throws a plain
            // FormatException rather than a LogonException.
            int curMark = Convert.ToInt32(currMark);
            DataSet ds = new DataSet();
            try
            {
                // Lists only records with both LEECHDOMSTATE and SENDLEECHDOMMARK equal to 0. Each
                // record is joined to its T_CODEX_DETAIL entry and that entry's T_CODEX class, and
                // rows whose class is '医材' are left out. STOREROOMID is returned as EXECOFFICEID,
                // and O.OFFICE is the office name matched on that same store room id.
                strSql = " SELECT H.INHOSID,H.DETAILACCOUNTID,D.TRADENAME,D.SPECS,D.UNIT,H.UNITPRICE,H.STOREROOMID EXECOFFICEID," +
                   "   H.AMOUNT,H.MONEY,O.OFFICE,H.OPERATEDATE,H.LEECHSOURCETYPE " +
                   " FROM H_INHOSLEECHDOM_RECORD H,T_CODEX_DETAIL D,T_CODEX,T_OFFICE O " +
                   " WHERE H.LEECHDOMSTATE = 0 AND H.SENDLEECHDOMMARK =0 " +
                   " AND H.INHOSID = @INHOSID AND H.CURRENTINHOSMARK = @CURRENTINHOSMARK " +
                   " AND H.LEECHDOMNO=D.LEECHDOMDETAILNO AND H.STOREROOMID= O.OFFICEID and " +
                   " T_CODEX.LEECHDOMNO = d.LEECHDOMNO and T_CODEX.LEECHDOMCLASS <>'医材'";

                parCol = new QueryParameterCollection(2);
                parCol.Add("@INHOSID", inHosId);
                parCol.Add("@CURRENTINHOSMARK", curMark);

                // Fills a new DataSet under the table name H_INHOSLEECHDOM_RECORD, so callers read
                // the result by that name even though the columns come from four joined tables.
                data.ExecuteDataset(strSql, parCol, ds, "H_INHOSLEECHDOM_RECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询自动医嘱是否发送
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Looks up records by four positional keys: index 0 INHOSID, 1 CURRENTINHOSMARK, 2
            // DETAILACCOUNTID, 3 LEECHDOMSTATE. A list with fewer than four items throws
            // ArgumentOutOfRangeException, and that is wrapped as LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection pmt;
                InHosLeechdomRecordData odd = new InHosLeechdomRecordData();
                // Only 17 columns are selected; SENDLEECHDOMMARK, MEDICARETYPE, SERIALNO, FREQ and
                // the other later columns are not filled in the result.
                strSQL = "SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE,H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE from H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
                pmt = new QueryParameterCollection(4);
                // The list items are bound as they are, without conversion, so they must already
                // have types the database accepts for these columns.
                pmt.Add(":INHOSID", KeyValue[0]);
                pmt.Add(":CURRENTINHOSMARK", KeyValue[1]);
                pmt.Add(":DETAILACCOUNTID", KeyValue[2]);
                pmt.Add(":LEECHDOMSTATE", KeyValue[3]);
                // Fills the typed InHosLeechdomRecordData under the H_INHOSLEECHDOM_RECORD table
                // name and returns it as a DataSet; no match gives an empty table, not null.
                data.ExecuteDataset(strSQL, pmt, odd, "H_INHOSLEECHDOM_RECORD");
                return odd;
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }
        #endregion	
    }
}
