/*
 * Writes rows of the inpatient charge-detail table H_INHOSCHARGE_DETAIL from ADO.NET DataSets, and
 * reverses a stay's rolling charges. The entity methods build a SqlStruct that holds SQL text with
 * colon placeholders and an array of ParamField pairs, then pass each DataRow with it to the
 * shared IDataAccess, which fills the placeholders from that row's columns. updateEntity works
 * only on pending changes and picks an INSERT, DELETE or UPDATE from each row's RowState, while
 * insertEntity and deleteEntity run one statement for every row of the table. CalcRollFee works on
 * the database directly: it inserts negated copies of rolling charges, marks the originals, then
 * recomputes the stay's total and balance in H_INHOS_RECORD. The methods that reach the database
 * rethrow any failure as a LogonException that carries the first exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework.Common;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;

namespace EntityDAO.His.Inpatient
{
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        /// <summary>
        /// The one database connection used by every query here. The parameterless constructor
        /// leaves it null and nothing in this file assigns it otherwise, so a method called on such
        /// an instance fails with a NullReferenceException, which then surfaces wrapped in a
        /// LogonException.
        /// </summary>
        private IDataAccess data = null;

        public InHosChargeDetailDAO() { }
        /// <summary>
        /// Stores the given IDataAccess without a null check, so passing null only fails at the
        /// first database call.
        /// </summary>
        public InHosChargeDetailDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 增加数据实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Inserts every row of the H_INHOSCHARGE_DETAIL table, whatever its RowState, with one
            // ExecuteNonQuery per row. No transaction is opened here, so rows executed before a
            // failure are not undone by this method. If the DataSet has no table of that name, the
            // Tables indexer returns null, the loop throws, and the catch below wraps the error.
            try
            {
                SqlStruct sq = new SqlStruct();
                sq.SqlString = "INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID," +
                    "BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID,OCCUROFFICEID,BILLOFDOCTORID," +
                    "OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK," +
                    "MEDICARETYPE,CHECKID,OCCURDATE,ESCAPECHARGEMARK,UNITECODE,UNITENAME) "+
                    "values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:DETAILACCOUNTID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY,"+
                    ":BILLOFOFFICEID,:EXECOFFICEID,:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:SELFMONEYPAY,:CANCELMARK,:MEDICARETYPE,:CHECKID,:OCCURDATE,:ESCAPECHARGEMARK,:UNITECODE,:UNITENAME)";
                // Each ParamField pairs a placeholder with the column of the same spelling. All 27
                // columns of the INSERT list appear here in the same order, so a column added to
                // the SQL needs a matching entry.
                sq.ParamFields = new ParamField[] {
                        new ParamField(":INHOSID", "INHOSID"),
                        new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                        new ParamField(":DIAGNOSEID", "DIAGNOSEID"),
                        new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                        new ParamField(":BILLID","BILLID"),
                        new ParamField(":ITEMID", "ITEMID"),
                        new ParamField(":UNITPRICE", "UNITPRICE"),
                        new ParamField(":AMOUNT", "AMOUNT"),
                        new ParamField(":MONEY", "MONEY"),
                        new ParamField(":BILLOFOFFICEID", "BILLOFOFFICEID"),
                        new ParamField(":EXECOFFICEID", "EXECOFFICEID"),
                        new ParamField(":OCCUROFFICEID", "OCCUROFFICEID"),
                        new ParamField(":BILLOFDOCTORID", "BILLOFDOCTORID"),
                        new ParamField(":OPERATEDATE", "OPERATEDATE"),
                        new ParamField(":OPERATORID", "OPERATORID"),
                        new ParamField(":ACCOUNTSTYPE", "ACCOUNTSTYPE"),
                        new ParamField(":CASHDEFRAY", "CASHDEFRAY"),
                        new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY"),
                        new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
                        new ParamField(":SELFMONEYPAY", "SELFMONEYPAY"),
                        new ParamField(":CANCELMARK", "CANCELMARK"),
                        new ParamField(":MEDICARETYPE", "MEDICARETYPE"),
                        new ParamField(":CHECKID", "CHECKID"),
                        new ParamField(":OCCURDATE", "OCCURDATE"),
                        new ParamField(":ESCAPECHARGEMARK", "ESCAPECHARGEMARK"),
                        new ParamField(":UNITECODE", "UNITECODE"),
                        new ParamField(":UNITENAME", "UNITENAME")
                        };

                foreach (System.Data.DataRow row in entityData.Tables["H_INHOSCHARGE_DETAIL"].Rows)
                {
                    row.BeginEdit();
                    row["MONEY"] = DecimalRound.Round(Convert.ToDouble(row["MONEY"]), 2);
                    row.EndEdit();

                    // A count of zero means the statement ran but wrote no row. This is treated as
                    // a failure and stops the loop at this row, leaving earlier rows written.
                    int result = data.ExecuteNonQuery(row, sq);
                    if (result == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the LogonException thrown inside the try, so callers see that
                // message wrapped once more with the first exception as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改数据实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int result = 0;
                SqlStruct sq = new SqlStruct();
                ParamField[] pf = null;

                // GetChanges returns a new DataSet that holds only Added, Deleted and Modified
                // rows, or null when nothing is pending, in which case the method returns without
                // touching the database. Every row edit below acts on this copy, so the caller's
                // rows keep their states and values, and nothing here calls AcceptChanges on them.
                DataSet dsChanged = entityData.GetChanges();
                if (dsChanged == null)
                    return;

                foreach (System.Data.DataRow row in dsChanged.Tables["H_INHOSCHARGE_DETAIL"].Rows)
                {
                    // Rows run in table order, one statement each. Unchanged rows are absent from
                    // the copy, and a state not listed in the switch is skipped.
                    switch (row.RowState)
                    {
                        //增加
                        case DataRowState.Added:
                            sq.SqlString = "INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID," +
                                            "BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID,OCCUROFFICEID,BILLOFDOCTORID," +
                                            "OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK," +
                                            "MEDICARETYPE,CHECKID,OCCURDATE,ESCAPECHARGEMARK,UNITECODE,UNITENAME) " +
                                            "values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:DETAILACCOUNTID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY," +
                                            ":BILLOFOFFICEID,:EXECOFFICEID,:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:SELFMONEYPAY,:CANCELMARK,:MEDICARETYPE,:CHECKID,:OCCURDATE,:ESCAPECHARGEMARK,:UNITECODE,:UNITENAME)";
                            pf = new ParamField[] {
                                new ParamField(":INHOSID", "INHOSID"),
                                new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                new ParamField(":DIAGNOSEID", "DIAGNOSEID"),
                                new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                                new ParamField(":BILLID","BILLID"),
                                new ParamField(":ITEMID", "ITEMID"),
                                new ParamField(":UNITPRICE", "UNITPRICE"),
                                new ParamField(":AMOUNT", "AMOUNT"),
                                new ParamField(":MONEY", "MONEY"),
                                new ParamField(":BILLOFOFFICEID", "BILLOFOFFICEID"),
                                new ParamField(":EXECOFFICEID", "EXECOFFICEID"),
                                new ParamField(":OCCUROFFICEID", "OCCUROFFICEID"),
                                new ParamField(":BILLOFDOCTORID", "BILLOFDOCTORID"),
                                new ParamField(":OPERATEDATE", "OPERATEDATE"),
                                new ParamField(":OPERATORID", "OPERATORID"),
                                new ParamField(":ACCOUNTSTYPE", "ACCOUNTSTYPE"),
                                new ParamField(":CASHDEFRAY", "CASHDEFRAY"),
                                new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY"),
                                new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
                                new ParamField(":SELFMONEYPAY", "SELFMONEYPAY"),
                                new ParamField(":CANCELMARK", "CANCELMARK"),
                                new ParamField(":MEDICARETYPE", "MEDICARETYPE"),
                                new ParamField(":CHECKID", "CHECKID"),
                                new ParamField(":OCCURDATE", "OCCURDATE"),
                                new ParamField(":ESCAPECHARGEMARK", "ESCAPECHARGEMARK"),
                                new ParamField(":UNITECODE", "UNITECODE"),
                                new ParamField(":UNITENAME", "UNITENAME")
                        };
                            sq.ParamFields = pf;

                            DataRow newRow = row;
                            // newRow is the same object as row, so the value from
                            // DecimalRound.Round(…, 2) is what ExecuteNonQuery reads for :MONEY.
                            // The rounding goes through Convert.ToDecimal here, and because the
                            // row lives in the copy, the caller's row keeps its unrounded MONEY.
                            newRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["MONEY"]), 2);

                            result = data.ExecuteNonQuery(row, sq);
                            if (result == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;

                        //删除
                        case DataRowState.Deleted:
                            // The key includes CANCELMARK. CalcRollFee copies DETAILACCOUNTID into
                            // its reversal rows, so an original and its reversal share INHOSID,
                            // CURRENTINHOSMARK and DETAILACCOUNTID and differ only by CANCELMARK
                            // (0, 1 or 2); the mark limits the delete to the row with the same
                            // mark as this one.
                            sq.SqlString = "DELETE FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
                            pf = new ParamField[] { new ParamField(":INHOSID", "INHOSID"),
                                                    new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                    new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                                                    new ParamField(":CANCELMARK", "CANCELMARK") };
                            sq.ParamFields = pf;

                            // The current values of a Deleted row cannot be read, and ADO.NET
                            // throws DeletedRowInaccessibleException if you try. RejectChanges
                            // turns this copy's row back into an Unchanged row with its original
                            // values, so the key columns can be read for the WHERE clause. The
                            // caller's row stays Deleted.
                            row.RejectChanges();
                            result = data.ExecuteNonQuery(row, sq);
                            if (result == 0)
                            {
                                throw new LogonException("数据删除失败!");
                            }
                            break;

                        //修改
                        case DataRowState.Modified:
                            // Matches on INHOSID, CURRENTINHOSMARK and DETAILACCOUNTID, which are
                            // not in the SET list, and only where the stored CANCELMARK is 0. The
                            // SET part can still write a new CANCELMARK from the row. A row
                            // already marked 1 or 2 in the database matches nothing, so result is
                            // 0 and the update-failure exception follows. The \r\n and the padding
                            // are only whitespace inside the SQL text.
                            sq.SqlString = "UPDATE H_INHOSCHARGE_DETAIL SET DIAGNOSEID=:DIAGNOSEID,BILLID=:BILLID,ITEMID=:ITEMID,UNITPRICE=:UNITPRICE,\r\n" +
                                            "                                AMOUNT=:AMOUNT,MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,EXECOFFICEID=:EXECOFFICEID,OCCUROFFICEID=:OCCUROFFICEID,\r\n" +
                                            "                                BILLOFDOCTORID=:BILLOFDOCTORID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,ACCOUNTSTYPE=:ACCOUNTSTYPE,\r\n" +
                                            "                                CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTPAY=:DISCOUNTPAY,SELFMONEYPAY=:SELFMONEYPAY,CANCELMARK=:CANCELMARK,\r\n" +
                                            "                                MEDICARETYPE=:MEDICARETYPE,CHECKID=:CHECKID,OCCURDATE=:OCCURDATE,ESCAPECHARGEMARK=:ESCAPECHARGEMARK,UNITECODE=:UNITECODE,\r\n" +
                                            "                                UNITENAME=:UNITENAME \r\n" +
                                            "                            WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=0";
                            // The three key placeholders used by the WHERE clause come last.
                            // CANCELMARK appears once, for the SET part, because the WHERE clause
                            // compares it with the literal 0.
                            pf = new ParamField[] {
                                new ParamField(":DIAGNOSEID", "DIAGNOSEID"),
                                new ParamField(":BILLID","BILLID"),
                                new ParamField(":ITEMID", "ITEMID"),
                                new ParamField(":UNITPRICE", "UNITPRICE"),
                                new ParamField(":AMOUNT", "AMOUNT"),
                                new ParamField(":MONEY", "MONEY"),
                                new ParamField(":BILLOFOFFICEID", "BILLOFOFFICEID"),
                                new ParamField(":EXECOFFICEID", "EXECOFFICEID"),
                                new ParamField(":OCCUROFFICEID", "OCCUROFFICEID"),
                                new ParamField(":BILLOFDOCTORID", "BILLOFDOCTORID"),
                                new ParamField(":OPERATEDATE", "OPERATEDATE"),
                                new ParamField(":OPERATORID", "OPERATORID"),
                                new ParamField(":ACCOUNTSTYPE", "ACCOUNTSTYPE"),
                                new ParamField(":CASHDEFRAY", "CASHDEFRAY"),
                                new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY"),
                                new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
                                new ParamField(":SELFMONEYPAY", "SELFMONEYPAY"),
                                new ParamField(":CANCELMARK", "CANCELMARK"),
                                new ParamField(":MEDICARETYPE", "MEDICARETYPE"),
                                new ParamField(":CHECKID", "CHECKID"),
                                new ParamField(":OCCURDATE", "OCCURDATE"),
                                new ParamField(":ESCAPECHARGEMARK", "ESCAPECHARGEMARK"),
                                new ParamField(":UNITECODE", "UNITECODE"),
                                new ParamField(":UNITENAME", "UNITENAME"),
                                new ParamField(":INHOSID", "INHOSID"),
                                new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID") };
                            sq.ParamFields = pf;

                            result = data.ExecuteNonQuery(row, sq);
                            if (result == 0)
                            {
                                throw new LogonException("数据更新失败!");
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
        /// <summary>
        /// 修改数据实体
        /// </summary>
        /// <param name="entityData"></param>
        public void _updateEntity(DataSet entityData)
        {
            // Runs the same UPDATE text as the Modified branch of updateEntity, but on every row
            // of the table regardless of RowState and without rounding MONEY. The returned counts
            // are not inspected, so a row that matches nothing, including one whose stored
            // CANCELMARK is not 0, raises no error.
            try
            {
                SqlStruct sq = new SqlStruct();
                sq.SqlString = "UPDATE H_INHOSCHARGE_DETAIL SET DIAGNOSEID=:DIAGNOSEID,BILLID=:BILLID,ITEMID=:ITEMID,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,"+
                                "EXECOFFICEID=:EXECOFFICEID,OCCUROFFICEID=:OCCUROFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,ACCOUNTSTYPE=:ACCOUNTSTYPE,"+
                                "CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTPAY=:DISCOUNTPAY,SELFMONEYPAY=:SELFMONEYPAY,CANCELMARK=:CANCELMARK,"+
                                "MEDICARETYPE=:MEDICARETYPE,CHECKID=:CHECKID,OCCURDATE=:OCCURDATE,ESCAPECHARGEMARK=:ESCAPECHARGEMARK,UNITECODE=:UNITECODE,UNITENAME=:UNITENAME "+
                                "WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=0";
                // The parameter order differs from the placeholder order in the SQL text. Each
                // pair names its placeholder, and the set of names matches the placeholders in the
                // statement.
                sq.ParamFields = new ParamField[] {
                        new ParamField(":DIAGNOSEID", "DIAGNOSEID"),
                        new ParamField(":BILLID","BILLID"),
                        new ParamField(":ITEMID", "ITEMID"),
                        new ParamField(":UNITPRICE", "UNITPRICE"),
                        new ParamField(":AMOUNT", "AMOUNT"),
                        new ParamField(":MONEY", "MONEY"),
                        new ParamField(":BILLOFOFFICEID", "BILLOFOFFICEID"),
                        new ParamField(":EXECOFFICEID", "EXECOFFICEID"),
                        new ParamField(":OCCUROFFICEID", "OCCUROFFICEID"),
                        new ParamField(":BILLOFDOCTORID", "BILLOFDOCTORID"),
                        new ParamField(":OPERATEDATE", "OPERATEDATE"),
                        new ParamField(":OPERATORID", "OPERATORID"),
                        new ParamField(":ACCOUNTSTYPE", "ACCOUNTSTYPE"),
                        new ParamField(":CASHDEFRAY", "CASHDEFRAY"),
                        new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY"),
                        new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
                        new ParamField(":SELFMONEYPAY", "SELFMONEYPAY"),
                        new ParamField(":INHOSID", "INHOSID"),
                        new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                        new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                        new ParamField(":CANCELMARK", "CANCELMARK"),
                        new ParamField(":MEDICARETYPE", "MEDICARETYPE"),
                        new ParamField(":CHECKID", "CHECKID"),
                        new ParamField(":OCCURDATE", "OCCURDATE"),
                        new ParamField(":ESCAPECHARGEMARK", "ESCAPECHARGEMARK"),
                        new ParamField(":UNITECODE", "UNITECODE"),
                        new ParamField(":UNITENAME", "UNITENAME"),
                        };

                foreach (System.Data.DataRow row in entityData.Tables["H_INHOSCHARGE_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(row, sq);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Deletes one database row per DataRow, keyed the same way as the Deleted branch
                // of updateEntity. There is no RejectChanges step here, so the rows are used
                // exactly as they are in the DataSet.
                SqlStruct sq = new SqlStruct();
                sq.SqlString = "DELETE FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
                sq.ParamFields = new ParamField[] { new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                    new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                    new ParamField(":CANCELMARK","CANCELMARK")};

                int result = 0;
                foreach (System.Data.DataRow row in entityData.Tables["H_INHOSCHARGE_DETAIL"].Rows)
                {
                    // Any row that deletes nothing stops the loop with an exception. Rows deleted
                    // before it stay deleted, since no transaction is opened here.
                    result = data.ExecuteNonQuery(row, sq);
                    if (result == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据滚动计价附加规则，逆算滚动费用
        /// </summary>
        /// <param name="InHosID">住院号</param>
        public void CalcRollFee(string InHosID,DateTime dt)
        {
            // Reverses the rolling charges of one stay from dt's day onward in four statements:
            // insert negated copies, mark the originals, sum MONEY, and write the total and the
            // balance into the stay record. The order matters: the copy must be taken while the
            // originals still have CANCELMARK 0, and the sum must come after both changes.
            try
            {
                string str_SQL = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                // The three dialect branches differ only in the expression that stamps OPERATEDATE
                // with the database's current time: GETDATE(), sysdate or current timestamp.
                if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                {
                    str_SQL = " INSERT INTO H_INHOSCHARGE_DETAIL(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK,MEDICARETYPE,OCCURDATE) ";
                    str_SQL += " SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,-AMOUNT AS AMOUNT,-MONEY AS MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,GETDATE() As OPERATEDATE,OPERATORID,ACCOUNTSTYPE,-CASHDEFRAY AS CASHDEFRAY,-ACCOUNTDEFRAY AS ACCOUNTDEFRAY,-DISCOUNTPAY AS DISCOUNTPAY, ";
                    str_SQL += " -SELFMONEYPAY AS SELFMONEYPAY,2 AS CANCELMARK,MEDICARETYPE,OCCURDATE ";
                    str_SQL += " FROM H_INHOSCHARGE_DETAIL ";
                    // Each copied row negates AMOUNT, MONEY, CASHDEFRAY, ACCOUNTDEFRAY,
                    // DISCOUNTPAY and SELFMONEYPAY and takes CANCELMARK 2. CHECKID,
                    // ESCAPECHARGEMARK, UNITECODE and UNITENAME are not in the column list, so the
                    // copies get the table defaults there. Only active rows of this stay whose
                    // ACCOUNTSTYPE contains 滚动 and whose OCCURDATE is on or after the cut-off are
                    // copied.
                    str_SQL += " WHERE INHOSID=:INHOSID AND ACCOUNTSTYPE LIKE '%滚动%' AND  OCCURDATE >= :OPERATEDATE AND CANCELMARK=0";
                }
                else if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    str_SQL = " INSERT INTO H_INHOSCHARGE_DETAIL(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK,MEDICARETYPE,OCCURDATE) ";
                    str_SQL += " SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,-AMOUNT AS AMOUNT,-MONEY AS MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,sysdate As OPERATEDATE,OPERATORID,ACCOUNTSTYPE,-CASHDEFRAY AS CASHDEFRAY,-ACCOUNTDEFRAY AS ACCOUNTDEFRAY,-DISCOUNTPAY AS DISCOUNTPAY, ";
                    str_SQL += " -SELFMONEYPAY AS SELFMONEYPAY,2 AS CANCELMARK,MEDICARETYPE,OCCURDATE ";
                    str_SQL += " FROM H_INHOSCHARGE_DETAIL ";
                    str_SQL += " WHERE INHOSID=:INHOSID AND ACCOUNTSTYPE LIKE '%滚动%' AND  OCCURDATE >= :OPERATEDATE AND CANCELMARK=0";
                }
                else
                {
                    str_SQL = " INSERT INTO H_INHOSCHARGE_DETAIL(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK,MEDICARETYPE,OCCURDATE) ";
                    str_SQL += " SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,-AMOUNT AS AMOUNT,-MONEY AS MONEY,BILLOFOFFICEID,EXECOFFICEID, ";
                    str_SQL += " OCCUROFFICEID,BILLOFDOCTORID,current timestamp As OPERATEDATE,OPERATORID,ACCOUNTSTYPE,-CASHDEFRAY AS CASHDEFRAY,-ACCOUNTDEFRAY AS ACCOUNTDEFRAY,-DISCOUNTPAY AS DISCOUNTPAY, ";
                    str_SQL += " -SELFMONEYPAY AS SELFMONEYPAY,2 AS CANCELMARK,MEDICARETYPE,OCCURDATE ";
                    str_SQL += " FROM H_INHOSCHARGE_DETAIL ";
                    str_SQL += " WHERE INHOSID=:INHOSID AND ACCOUNTSTYPE LIKE '%滚动%' AND  OCCURDATE >= :OPERATEDATE AND CANCELMARK=0";
                }
                parms.Add(":INHOSID", InHosID);
                // dt.Date removes the time of day, so a dt at 15:30 becomes midnight of that day
                // and charges that occurred earlier the same day are still included.
                parms.Add(":OPERATEDATE", dt.Date);

                // The returned count is not checked: a stay with no matching rows inserts nothing
                // and the method carries on.
                data.ExecuteNonQuery(str_SQL, parms);
                
                //把原来滚动费用冲正
                str_SQL = " UPDATE H_INHOSCHARGE_DETAIL SET CANCELMARK=1  WHERE INHOSID=:INHOSID AND ACCOUNTSTYPE LIKE '%滚动%' AND OCCURDATE >=:OPERATEDATE AND CANCELMARK=0 ";
                parms = new QueryParameterCollection();
                parms.Add(":INHOSID", InHosID);
                parms.Add(":OPERATEDATE", dt.Date);
                // The reversal rows just inserted carry CANCELMARK 2, so this UPDATE's
                // CANCELMARK=0 filter reaches only the originals. Running it before the INSERT
                // would leave nothing for the copy to select.
                data.ExecuteNonQuery(str_SQL, parms);

                //更新住院登记记录住院花费金额
                str_SQL = "SELECT COALESCE(SUM(MONEY),0) FROM H_INHOSCHARGE_DETAIL " +
                            " WHERE INHOSID=:INHOSID";
                parms = new QueryParameterCollection();
                parms.Add(":INHOSID", InHosID);

                // The sum covers every row of the stay whatever its CANCELMARK, so each original
                // and its negated copy cancel out. For example, rolling charges of 30, reversed as
                // -30, alongside other charges of 100 give a total of 100. COALESCE turns the
                // empty-set NULL into 0, so a stay with no charge rows gets a total of 0 instead
                // of a Convert failure.
                decimal totalConsumeMoney = Convert.ToDecimal(data.ExecuteScalar(str_SQL, parms));

                // The balance is computed in the database from the stored ADVANCEMONEY: with
                // ADVANCEMONEY 500 and a total of 100, TOTALCONSUMEMONEY becomes 100 and
                // BALANCEMONEY becomes 400. If no record matches INHOSID, nothing changes and no
                // error is raised.
                str_SQL = "UPDATE H_INHOS_RECORD SET TOTALCONSUMEMONEY=:TOTALCONSUMEMONEY1,BALANCEMONEY=ADVANCEMONEY - :TOTALCONSUMEMONEY2" +
                            " WHERE INHOSID=:INHOSID";
                parms = new QueryParameterCollection();
                // The total is used twice in the statement, and each use gets its own placeholder
                // name, both carrying the same value.
                parms.Add(":TOTALCONSUMEMONEY1", totalConsumeMoney);
                parms.Add(":TOTALCONSUMEMONEY2", totalConsumeMoney);
                parms.Add(":INHOSID", InHosID);

                data.ExecuteNonQuery(str_SQL, parms);
            }
            catch (Exception ex)
            {
                // Statements that completed before a failure are not undone in this method, so an
                // error after the INSERT can leave reversal rows without the matching marks or
                // total update.
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }
    }
}
