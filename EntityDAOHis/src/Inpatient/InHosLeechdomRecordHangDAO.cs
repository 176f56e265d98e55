/*
 * Reads and writes rows of the H_INHOSLEECHDOM_RECORD_HANG table through the IDataAccess passed to
 * the constructor, using colon-prefixed named parameters that ParamField pairs with DataRow column
 * names. insertEntity and deleteEntity send every row of one table. updateEntity sends only
 * pending changes and picks INSERT, UPDATE or DELETE from each row's RowState. The two
 * FindByPrimaryKey overloads fill a new InHosLeechdomRecordHangData with rows matched on HANGID
 * and HANGITEMID. SetFullEcipeMedicineData joins one HANGID's rows with T_CODEX_DETAIL and adds
 * derived values. Every method catches any exception and rethrows it as a LogonException with the
 * same message and the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient

{
    /// <summary>
    /// InHosLeechdomRecordHangDAO 的摘要说明
    /// </summary>
    public class InHosLeechdomRecordHangDAO : IEntityDAO
    {
        //数据库连接
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public InHosLeechdomRecordHangDAO()
        {
        }

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="data">数据访问类</param>
        public InHosLeechdomRecordHangDAO(IDataAccess data)
        {
            // Stores the connection every method uses; only this constructor sets it. With the
            // parameterless constructor, data stays null, so each method fails inside its try
            // block and the caller sees a LogonException.
            this.data = data;
        }

        #region 插入方法
        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="entityData">实体</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // The column list and the values list both name the same 27 columns in the same
                // order. Adding or removing a column means editing both lists and the ParamFields
                // array below together.
                sqlStruct.SqlString = "INSERT INTO H_INHOSLEECHDOM_RECORD_HANG (BILLOFDOCTORID,STOREROOM,OCCUROFFICEID,HANGID,INHOSID," +
                                      "HANGITEMID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE," +
                                      "BILLOFOFFICEID,OPERATEDATE,OPERATORID,LEECHDOMSTATE,HANGTIME,LEECHDOMNAME,SPECS,UNIT,STOREROOMID,SUMMARY,ORDERID,LEAVEHOSLEECHDOM,SENDLEECHDOMMARK) values " +
                    "(:BILLOFDOCTORID,:STOREROOM,:OCCUROFFICEID,:HANGID,:INHOSID,:HANGITEMID,:CURRENTINHOSMARK,:DETAILACCOUNTID," +
                                      ":LEECHDOMNO,:ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:OPERATEDATE,:OPERATORID,:LEECHDOMSTATE,:HANGTIME," +
                                      ":LEECHDOMNAME,:SPECS,:UNIT,:STOREROOMID,:SUMMARY,:ORDERID,:LEAVEHOSLEECHDOM,:SENDLEECHDOMMARK)";

                // Each entry pairs a placeholder with the name of the DataRow column that supplies
                // its value for the row being executed.
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
					new Sylatro.Data.ParamField(":STOREROOM","STOREROOM"),
					new Sylatro.Data.ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
					new Sylatro.Data.ParamField(":HANGID","HANGID"),
					new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
					new Sylatro.Data.ParamField(":HANGITEMID","HANGITEMID"),
					new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
					new Sylatro.Data.ParamField(":LEECHDOMNO","LEECHDOMNO"),
					new Sylatro.Data.ParamField(":ECIPENUM","ECIPENUM"),
					new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),
					new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
					new Sylatro.Data.ParamField(":MONEY","MONEY"),
					new Sylatro.Data.ParamField(":DOSAGE","DOSAGE"),
					new Sylatro.Data.ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
					new Sylatro.Data.ParamField(":OPERATEDATE","OPERATEDATE"),
					new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
					new Sylatro.Data.ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
					new Sylatro.Data.ParamField(":HANGTIME","HANGTIME"),
					new Sylatro.Data.ParamField(":LEECHDOMNAME","LEECHDOMNAME"),
					new Sylatro.Data.ParamField(":SPECS","SPECS"),
					new Sylatro.Data.ParamField(":UNIT","UNIT"),
					new Sylatro.Data.ParamField(":STOREROOMID","STOREROOMID"),
					new Sylatro.Data.ParamField(":SUMMARY","SUMMARY"),
					new Sylatro.Data.ParamField(":ORDERID","ORDERID"),
					new Sylatro.Data.ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
					new Sylatro.Data.ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK")				
				};

                // Holds the affected-row count of the latest ExecuteNonQuery call and is checked
                // after every row.
                int result = 0;
                // Rows are read from the DataSet table named H_INHOSLEECHDOM_RECORD. If the
                // DataSet has no table of that name, the indexer returns null and the foreach
                // throws, which the catch turns into a LogonException.
                foreach (DataRow dr in entityData.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, sqlStruct);
                    // A count of zero means the database stored nothing for this row, so
                    // processing stops here. Rows sent before it have already executed, and this
                    // method does not undo them.
                    if (result == 0)
                    {
                        // This exception is caught by the handler below and wrapped again, so the
                        // caller receives a LogonException whose inner exception is this one, both
                        // carrying the same message.
                        throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新方法
        /// <summary>
        /// 更新一行
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for every row. Each case below sets both SqlString and
                // ParamFields before executing, so a row never runs with the statement left from
                // the previous row.
                SqlStruct sqlStruct = new SqlStruct();
                // Only changed rows are processed. GetChanges returns null when nothing has
                // changed, and the method then returns without doing anything. The Tables lookup
                // also yields null if the changes copy has no H_INHOSLEECHDOM_RECORD_HANG table.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                // Rows come from the copy made by GetChanges, so the RejectChanges call below
                // alters only that copy. entityData keeps its own pending changes after this
                // method returns.
                foreach (DataRow dr in changes.Tables["H_INHOSLEECHDOM_RECORD_HANG"].Rows)
                {
                    // Rows in any other state, such as Unchanged, match no case and are passed
                    // over without a statement.
                    switch (dr.RowState)
                    {
                        // Uses the same statement and parameters as insertEntity, but here the
                        // returned count is discarded rather than checked.
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO H_INHOSLEECHDOM_RECORD_HANG (BILLOFDOCTORID,STOREROOM,OCCUROFFICEID,HANGID,INHOSID,HANGITEMID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,OPERATEDATE,OPERATORID,LEECHDOMSTATE,HANGTIME,LEECHDOMNAME,SPECS,UNIT,STOREROOMID,SUMMARY,ORDERID,LEAVEHOSLEECHDOM,SENDLEECHDOMMARK) values " +
                                "(:BILLOFDOCTORID,:STOREROOM,:OCCUROFFICEID,:HANGID,:INHOSID,:HANGITEMID,:CURRENTINHOSMARK,:DETAILACCOUNTID," +
                                ":LEECHDOMNO,:ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:OPERATEDATE,:OPERATORID,:LEECHDOMSTATE,:HANGTIME," +
                                ":LEECHDOMNAME,:SPECS,:UNIT,:STOREROOMID,:SUMMARY,:ORDERID,:LEAVEHOSLEECHDOM,:SENDLEECHDOMMARK)";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
					new Sylatro.Data.ParamField(":STOREROOM","STOREROOM"),
					new Sylatro.Data.ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
					new Sylatro.Data.ParamField(":HANGID","HANGID"),
					new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
					new Sylatro.Data.ParamField(":HANGITEMID","HANGITEMID"),
					new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
					new Sylatro.Data.ParamField(":LEECHDOMNO","LEECHDOMNO"),
					new Sylatro.Data.ParamField(":ECIPENUM","ECIPENUM"),
					new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),
					new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
					new Sylatro.Data.ParamField(":MONEY","MONEY"),
					new Sylatro.Data.ParamField(":DOSAGE","DOSAGE"),
					new Sylatro.Data.ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
					new Sylatro.Data.ParamField(":OPERATEDATE","OPERATEDATE"),
					new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
					new Sylatro.Data.ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
					new Sylatro.Data.ParamField(":HANGTIME","HANGTIME"),
					new Sylatro.Data.ParamField(":LEECHDOMNAME","LEECHDOMNAME"),
					new Sylatro.Data.ParamField(":SPECS","SPECS"),
					new Sylatro.Data.ParamField(":UNIT","UNIT"),
					new Sylatro.Data.ParamField(":STOREROOMID","STOREROOMID"),
					new Sylatro.Data.ParamField(":SUMMARY","SUMMARY"),
					new Sylatro.Data.ParamField(":ORDERID","ORDERID"),
					new Sylatro.Data.ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
					new Sylatro.Data.ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK")				
				};
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        // A row deleted in the caller's DataSet becomes a DELETE keyed on HANGID
                        // and HANGITEMID.
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE H_INHOSLEECHDOM_RECORD_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField(":HANGID","HANGID"),
					new Sylatro.Data.ParamField(":HANGITEMID","HANGITEMID")				
			};
                            // A Deleted row's values cannot be read. RejectChanges restores the
                            // copy to its original values so HANGID and HANGITEMID can be bound,
                            // which is why it must run before ExecuteNonQuery.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // The SET list leaves out HANGID and HANGITEMID, which appear only in
                            // the WHERE clause, so this statement never rewrites a row's key
                            // columns.
                            sqlStruct.SqlString = "UPDATE H_INHOSLEECHDOM_RECORD_HANG SET BILLOFDOCTORID=:BILLOFDOCTORID,STOREROOM=:STOREROOM,OCCUROFFICEID=:OCCUROFFICEID,INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,DETAILACCOUNTID=:DETAILACCOUNTID,LEECHDOMNO=:LEECHDOMNO,ECIPENUM=:ECIPENUM,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,DOSAGE=:DOSAGE,BILLOFOFFICEID=:BILLOFOFFICEID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,LEECHDOMSTATE=:LEECHDOMSTATE,HANGTIME=:HANGTIME,LEECHDOMNAME=:LEECHDOMNAME,SPECS=:SPECS,UNIT=:UNIT,STOREROOMID=:STOREROOMID,SUMMARY=:SUMMARY,ORDERID=:ORDERID,LEAVEHOSLEECHDOM=:LEAVEHOSLEECHDOM,SENDLEECHDOMMARK=:SENDLEECHDOMMARK WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                            // The parameter list still includes HANGID and HANGITEMID because the
                            // WHERE clause binds them.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
					new Sylatro.Data.ParamField(":STOREROOM","STOREROOM"),
					new Sylatro.Data.ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
					new Sylatro.Data.ParamField(":HANGID","HANGID"),
					new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
					new Sylatro.Data.ParamField(":HANGITEMID","HANGITEMID"),
					new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
					new Sylatro.Data.ParamField(":LEECHDOMNO","LEECHDOMNO"),
					new Sylatro.Data.ParamField(":ECIPENUM","ECIPENUM"),
					new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),
					new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
					new Sylatro.Data.ParamField(":MONEY","MONEY"),
					new Sylatro.Data.ParamField(":DOSAGE","DOSAGE"),
					new Sylatro.Data.ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
					new Sylatro.Data.ParamField(":OPERATEDATE","OPERATEDATE"),
					new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
					new Sylatro.Data.ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
					new Sylatro.Data.ParamField(":HANGTIME","HANGTIME"),
					new Sylatro.Data.ParamField(":LEECHDOMNAME","LEECHDOMNAME"),
					new Sylatro.Data.ParamField(":SPECS","SPECS"),
					new Sylatro.Data.ParamField(":UNIT","UNIT"),
					new Sylatro.Data.ParamField(":STOREROOMID","STOREROOMID"),
					new Sylatro.Data.ParamField(":SUMMARY","SUMMARY"),
					new Sylatro.Data.ParamField(":ORDERID","ORDERID"),
					new Sylatro.Data.ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
					new Sylatro.Data.ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK")				
				};
                            // The returned count is discarded, unlike in insertEntity.
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除一行
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // One statement and parameter set is built once and reused for every row.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE H_INHOSLEECHDOM_RECORD_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField(":HANGID","HANGID"),
					new Sylatro.Data.ParamField(":HANGITEMID","HANGITEMID")				
			};
                // Every row of the H_INHOSLEECHDOM_RECORD_HANG table is sent as a DELETE by key
                // whatever its RowState; change tracking is not consulted here, unlike in
                // updateEntity.
                foreach (DataRow dr in entityData.Tables["H_INHOSLEECHDOM_RECORD_HANG"].Rows)
                {
                    // The affected-row count is discarded.
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 通过主键获取
        /// <summary>
        /// 通过主键获取数据集
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSelect = "";
                Sylatro.Data.QueryParameterCollection qc;
                // Each call fills a newly created typed DataSet, so results from separate calls
                // never mix.
                EntityData.His.Inpatient.InHosLeechdomRecordHangData _InHosLeechdomRecordHangData = new EntityData.His.Inpatient.InHosLeechdomRecordHangData();

                strSelect = "SELECT H_INHOSLEECHDOM_RECORD_HANG.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD_HANG.STOREROOM,H_INHOSLEECHDOM_RECORD_HANG.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD_HANG.HANGID,H_INHOSLEECHDOM_RECORD_HANG.INHOSID,H_INHOSLEECHDOM_RECORD_HANG.HANGITEMID,H_INHOSLEECHDOM_RECORD_HANG.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD_HANG.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNO,H_INHOSLEECHDOM_RECORD_HANG.ECIPENUM,H_INHOSLEECHDOM_RECORD_HANG.UNITPRICE,H_INHOSLEECHDOM_RECORD_HANG.AMOUNT,H_INHOSLEECHDOM_RECORD_HANG.MONEY,H_INHOSLEECHDOM_RECORD_HANG.DOSAGE,H_INHOSLEECHDOM_RECORD_HANG.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD_HANG.OPERATEDATE,H_INHOSLEECHDOM_RECORD_HANG.OPERATORID,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD_HANG.HANGTIME,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNAME,H_INHOSLEECHDOM_RECORD_HANG.SPECS,H_INHOSLEECHDOM_RECORD_HANG.UNIT,H_INHOSLEECHDOM_RECORD_HANG.STOREROOMID,H_INHOSLEECHDOM_RECORD_HANG.SUMMARY,H_INHOSLEECHDOM_RECORD_HANG.ORDERID,H_INHOSLEECHDOM_RECORD_HANG.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD_HANG.SENDLEECHDOMMARK from H_INHOSLEECHDOM_RECORD_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                qc = new Sylatro.Data.QueryParameterCollection(2);
                qc.Add(":HANGID", strKeyValue);
                qc.Add(":HANGITEMID", strKeyValue);
                // Matched rows go into the H_INHOSLEECHDOM_RECORD_HANG table of the DataSet
                // created above.
                data.ExecuteDataset(strSelect, qc, _InHosLeechdomRecordHangData, "H_INHOSLEECHDOM_RECORD_HANG");

                // Returns the object created above, so the result is never null even when no row
                // matches.
                return _InHosLeechdomRecordHangData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键获取数据集
        /// </summary>
        /// <param name="KeyValue">键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSelect = "";
                Sylatro.Data.QueryParameterCollection qc;
                EntityData.His.Inpatient.InHosLeechdomRecordHangData _InHosLeechdomRecordHangData = new EntityData.His.Inpatient.InHosLeechdomRecordHangData();

                strSelect = "SELECT H_INHOSLEECHDOM_RECORD_HANG.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD_HANG.STOREROOM,H_INHOSLEECHDOM_RECORD_HANG.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD_HANG.HANGID,H_INHOSLEECHDOM_RECORD_HANG.INHOSID,H_INHOSLEECHDOM_RECORD_HANG.HANGITEMID,H_INHOSLEECHDOM_RECORD_HANG.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD_HANG.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNO,H_INHOSLEECHDOM_RECORD_HANG.ECIPENUM,H_INHOSLEECHDOM_RECORD_HANG.UNITPRICE,H_INHOSLEECHDOM_RECORD_HANG.AMOUNT,H_INHOSLEECHDOM_RECORD_HANG.MONEY,H_INHOSLEECHDOM_RECORD_HANG.DOSAGE,H_INHOSLEECHDOM_RECORD_HANG.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD_HANG.OPERATEDATE,H_INHOSLEECHDOM_RECORD_HANG.OPERATORID,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD_HANG.HANGTIME,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNAME,H_INHOSLEECHDOM_RECORD_HANG.SPECS,H_INHOSLEECHDOM_RECORD_HANG.UNIT,H_INHOSLEECHDOM_RECORD_HANG.STOREROOMID,H_INHOSLEECHDOM_RECORD_HANG.SUMMARY,H_INHOSLEECHDOM_RECORD_HANG.ORDERID,H_INHOSLEECHDOM_RECORD_HANG.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD_HANG.SENDLEECHDOMMARK from H_INHOSLEECHDOM_RECORD_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                qc = new Sylatro.Data.QueryParameterCollection(2);
                // KeyValue must hold HANGID at index 0 and HANGITEMID at index 1. A list with
                // fewer than two elements makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which is rethrown as a LogonException. For example,
                // {"H01", 2} selects the row with HANGID "H01" and HANGITEMID 2.
                qc.Add(":HANGID", KeyValue[0]);
                qc.Add(":HANGITEMID", KeyValue[1]);
                data.ExecuteDataset(strSelect, qc, _InHosLeechdomRecordHangData, "H_INHOSLEECHDOM_RECORD_HANG");

                return _InHosLeechdomRecordHangData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 中药配方颗粒新加方法
        /// <summary>
        /// 中药配方颗粒新加方法
        /// </summary>
        /// <param name="hangId">处方号</param>
        /// <returns>数据集</returns>
        public DataSet SetFullEcipeMedicineData(string hangId)
        {
            string strSelect = string.Empty;
            // Unlike the lookups above, this fills an InHosLeechdomRecordData, so the result
            // follows that DataSet's schema and table name rather than the hang one.
            EntityData.His.Inpatient.InHosLeechdomRecordData _InHosLeechdomRecordData = new EntityData.His.Inpatient.InHosLeechdomRecordData();

            try
            {
                // The comma join with LEECHDOMNO = LEECHDOMDETAILNO acts as an inner join. A hang
                // row whose LEECHDOMNO has no T_CODEX_DETAIL entry is left out, and one with
                // several matching entries appears once per entry. RETAILPRICE is aliased
                // OLDUNITPRICE so it sits beside the row's own UNITPRICE.
                strSelect = "SELECT HANGID,HANGITEMID,ORDERID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY," +
                    "DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOM,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE," +
                    " LEECHDOMNAME,H_INHOSLEECHDOM_RECORD_HANG.SPECS,H_INHOSLEECHDOM_RECORD_HANG.UNIT,STOREROOMID,SUMMARY,SENDLEECHDOMMARK," +
                    "T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.MEDICARETYPE," +
                    "T_CODEX_DETAIL.RETAILPRICE AS OLDUNITPRICE " +
                    "FROM H_INHOSLEECHDOM_RECORD_HANG,T_CODEX_DETAIL " +
                    "WHERE HANGID=:HANGID and H_INHOSLEECHDOM_RECORD_HANG.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";

                Sylatro.Data.QueryParameterCollection qc = new Sylatro.Data.QueryParameterCollection(1);
                qc.Add(":HANGID", hangId);
                // The joined rows are filled into the table named H_INHOSLEECHDOM_RECORD.
                data.ExecuteDataset(strSelect, qc, _InHosLeechdomRecordData, "H_INHOSLEECHDOM_RECORD");
                // The loop reads Tables[0], so it depends on H_INHOSLEECHDOM_RECORD being the
                // first table of InHosLeechdomRecordData.
                foreach (DataRow dr in _InHosLeechdomRecordData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit group the three column writes into one row edit, ended
                    // together at EndEdit.
                    dr.BeginEdit();
                    // PITCHON and OLDAMOUNT are not in the SELECT, so they must already exist as
                    // columns in the InHosLeechdomRecordData schema. Every returned row starts
                    // with PITCHON set to false.
                    dr["PITCHON"] = false;
                    // The test compares the value's text, so only a DOSAGE whose ToString is
                    // exactly "0" becomes 1. The rewritten value of 1 remains in the returned row.
                    if (dr["DOSAGE"].ToString() == "0") dr["DOSAGE"] = 1;
                    // OLDAMOUNT is AMOUNT divided by DOSAGE. For example, AMOUNT 30 with DOSAGE 3
                    // gives 10, and AMOUNT 30 with a DOSAGE of 0, just replaced by 1, gives 30. A
                    // DBNull in either column makes Convert.ToDecimal throw, which the catch
                    // reports as a LogonException.
                    dr["OLDAMOUNT"] = System.Convert.ToDecimal(dr["AMOUNT"])/
                                                 System.Convert.ToDecimal(dr["DOSAGE"]); //子处方中的原药品
                    dr.EndEdit();
                }
                // The returned DataSet carries the edited PITCHON, DOSAGE and OLDAMOUNT values
                // together with the queried columns.
                return _InHosLeechdomRecordData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
