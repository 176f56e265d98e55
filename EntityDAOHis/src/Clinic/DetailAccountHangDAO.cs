/*
 * Reads and writes lines of the D_DETAIL_ACCOUNT_HANG table through the IDataAccess object passed
 * to the constructor. The write methods bind DataRow values to named placeholders, one statement
 * per row. The query methods fill typed or plain DataSets, some joined with summary, charge-kind,
 * patient and medicine tables. The free-charge methods work as a group: FreeChargeQuary and
 * FreeChargeSumQuary list only free-kind lines whose INVOICEID is null or empty, and
 * UpdateFreeChargeState sets INVOICEID to '1' on every free-kind line, which drops them from both
 * lists. Every exception raised inside a method's try block is rethrown as a LogonException that
 * keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityData.His.Clinic;

namespace EntityDAO.His.Clinic
{
    public class DetailAccountHangDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// The only state, shared by every method. Only the one-argument constructor assigns it, so
        /// it is null after the parameterless one.
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// Leaves data null. Any later call that reaches the database then fails with a
        /// NullReferenceException, which the method's catch rethrows as a LogonException. Insert
        /// and delete on an empty table never touch data, so they do not fail.
        /// </summary>
        public DetailAccountHangDAO()
        {
        }
		/// <summary>
		/// Every statement and query in this class runs through the object given here.
		/// </summary>
		public DetailAccountHangDAO(IDataAccess data)
		{
			this.data = data;
		}
		
        
        /// <summary>
        /// Inserts each row of the DataSet's D_DETAIL_ACCOUNT table, not a table named
        /// D_DETAIL_ACCOUNT_HANG, as a new D_DETAIL_ACCOUNT_HANG line with all 30 columns. Row
        /// states are not checked, so every row in that table is inserted. An empty table inserts
        /// nothing and raises nothing.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                
                // Built once before the loop and reused for every row, because the SQL text and
                // placeholder list are the same for each row.
                SqlStruct ss = new SqlStruct();
                ss.SqlString = @"INSERT INTO D_DETAIL_ACCOUNT_HANG (DETAILACCOUNTID,INVOICEID,REGISTERID,CARDID,ITEMID,UNITECODE,REGISTEROFFICEID,DOCTORID,EXECOFFICEID,UNITPRICE,AMOUNT,MONEY,BILLFEE,OPERATEDATE,BALANCEMODE,BALANCEMARK,OPERATEORDERID,OPERATORID,ACCOUNTDEFRAY,DISCOUNTDEFRAY,CASHDEFRAY,DIAGNOSEID,HANGID,HANGTIME,HANGITEMID,CANCELMARK,ECIPENUM,SELFMONEY,OVERTYPE,SICKTYPEID) values (:DETAILACCOUNTID,:INVOICEID,:REGISTERID,:CARDID,:ITEMID,:UNITECODE,:REGISTEROFFICEID,:DOCTORID,:EXECOFFICEID,:UNITPRICE,:AMOUNT,:MONEY,:BILLFEE,:OPERATEDATE,:BALANCEMODE,:BALANCEMARK,:OPERATEORDERID,:OPERATORID,:ACCOUNTDEFRAY,:DISCOUNTDEFRAY,:CASHDEFRAY,:DIAGNOSEID,:HANGID,:HANGTIME,:HANGITEMID,:CANCELMARK,:ECIPENUM,:SELFMONEY,:OVERTYPE,:SICKTYPEID)";
                // Each ParamField pairs a placeholder with the column name it is filled from. The
                // order and count here match the 30 placeholders in the VALUES list.
                ss.ParamFields = new ParamField[30]{
                        new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                        new ParamField(":INVOICEID","INVOICEID"),
                        new ParamField(":REGISTERID","REGISTERID"),
                        new ParamField(":CARDID","CARDID"),
                        new ParamField(":ITEMID","ITEMID"),
                        new ParamField(":UNITECODE","UNITECODE"),
                        new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
                        new ParamField(":DOCTORID","DOCTORID"),
                        new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                        new ParamField(":UNITPRICE","UNITPRICE"),
                        new ParamField(":AMOUNT","AMOUNT"),
                        new ParamField(":MONEY","MONEY"),
                        new ParamField(":BILLFEE","BILLFEE"),
                        new ParamField(":OPERATEDATE","OPERATEDATE"),
                        new ParamField(":BALANCEMODE","BALANCEMODE"),
                        new ParamField(":BALANCEMARK","BALANCEMARK"),
                        new ParamField(":OPERATEORDERID","OPERATEORDERID"),
                        new ParamField(":OPERATORID","OPERATORID"),
                        new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                        new ParamField(":DISCOUNTDEFRAY","DISCOUNTDEFRAY"),
                        new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                        new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                        new ParamField(":HANGID","HANGID"),
                        new ParamField(":HANGTIME","HANGTIME"),
                        new ParamField(":HANGITEMID","HANGITEMID"),
                        new ParamField(":CANCELMARK","CANCELMARK"),
                        new ParamField(":ECIPENUM","ECIPENUM"),
                        new ParamField(":SELFMONEY","SELFMONEY"),
                        new ParamField(":OVERTYPE","OVERTYPE"),
                        new ParamField(":SICKTYPEID","SICKTYPEID")				};

                // Holds the affected-row count that ExecuteNonQuery returns for the current row.
                int i;
                foreach(DataRow dr in entityData.Tables["D_DETAIL_ACCOUNT"].Rows)
                {
                    i=this.data.ExecuteNonQuery(dr,ss);
                    // A count of zero stops the loop at that row. Rows before it have already been
                    // inserted, and nothing in this method undoes them.
                    if(i==0) 
                    {
                        // This throw is inside the try, so the catch below wraps it again. The
                        // caller gets a LogonException with the same message whose InnerException
                        // is this one.
                        throw new LogonException("数据插入失败!");    
                    }
                }
            }
            catch(Exception er)
            {
                // Turns any failure into a LogonException, keeping the original message and the
                // original exception as the inner one.
                throw new LogonException(er.Message,er);
            }
        }
        
        
        /// <summary>
        /// Saves only the pending changes of D_DETAIL_ACCOUNT_HANG, choosing INSERT, DELETE or
        /// UPDATE from each row's state. When nothing is pending, nothing is done. Unchanged rows
        /// are skipped, and so are rows in any state not listed in the switch.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            
            try
            {
				// A single SqlStruct is shared by all rows. Each case sets both SqlString and
				// ParamFields before it executes, so nothing from a row of another state carries
				// over.
				SqlStruct ss = new SqlStruct();

				// GetChanges returns null when the DataSet has no pending changes. Without this
				// return, the next line would dereference null.
				if (entityData.GetChanges() == null) return;
				// GetChanges returns a copy. The rows handled here belong to that copy, so the
				// caller's DataSet keeps its pending changes; nothing in this method accepts them.
				foreach(DataRow dr in entityData.GetChanges().Tables["D_DETAIL_ACCOUNT_HANG"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added :
							// An added row becomes a full 30-column insert, the same statement
							// insertEntity uses.
							ss.SqlString =  "INSERT INTO D_DETAIL_ACCOUNT_HANG (DETAILACCOUNTID,INVOICEID,REGISTERID,CARDID,ITEMID,UNITECODE,REGISTEROFFICEID,DOCTORID,EXECOFFICEID,UNITPRICE,AMOUNT,MONEY,BILLFEE,OPERATEDATE,BALANCEMODE,BALANCEMARK,OPERATEORDERID,OPERATORID,ACCOUNTDEFRAY,DISCOUNTDEFRAY,CASHDEFRAY,DIAGNOSEID,HANGID,HANGTIME,HANGITEMID,CANCELMARK,ECIPENUM,SELFMONEY,OVERTYPE,SICKTYPEID) values (:DETAILACCOUNTID,:INVOICEID,:REGISTERID,:CARDID,:ITEMID,:UNITECODE,:REGISTEROFFICEID,:DOCTORID,:EXECOFFICEID,:UNITPRICE,:AMOUNT,:MONEY,:BILLFEE,:OPERATEDATE,:BALANCEMODE,:BALANCEMARK,:OPERATEORDERID,:OPERATORID,:ACCOUNTDEFRAY,:DISCOUNTDEFRAY,:CASHDEFRAY,:DIAGNOSEID,:HANGID,:HANGTIME,:HANGITEMID,:CANCELMARK,:ECIPENUM,:SELFMONEY,:OVERTYPE,:SICKTYPEID)";
                            
                            ss.ParamFields = new ParamField[30]{
                                         new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                new ParamField(":INVOICEID","INVOICEID"),
                                                new ParamField(":REGISTERID","REGISTERID"),
                                                new ParamField(":CARDID","CARDID"),
                                                new ParamField(":ITEMID","ITEMID"),
                                                new ParamField(":UNITECODE","UNITECODE"),
                                                new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
                                                new ParamField(":DOCTORID","DOCTORID"),
                                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                                new ParamField(":UNITPRICE","UNITPRICE"),
                                                new ParamField(":AMOUNT","AMOUNT"),
                                                new ParamField(":MONEY","MONEY"),
                                                new ParamField(":BILLFEE","BILLFEE"),
                                                new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                new ParamField(":BALANCEMODE","BALANCEMODE"),
                                                new ParamField(":BALANCEMARK","BALANCEMARK"),
                                                new ParamField(":OPERATEORDERID","OPERATEORDERID"),
                                                new ParamField(":OPERATORID","OPERATORID"),
                                                new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                                                new ParamField(":DISCOUNTDEFRAY","DISCOUNTDEFRAY"),
                                                new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                                                new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                                new ParamField(":HANGID","HANGID"),
                                                new ParamField(":HANGTIME","HANGTIME"),
                                                new ParamField(":HANGITEMID","HANGITEMID"),
                                                new ParamField(":CANCELMARK","CANCELMARK"),
                                                new ParamField(":ECIPENUM","ECIPENUM"),
                                                new ParamField(":SELFMONEY","SELFMONEY"),
                                                new ParamField(":OVERTYPE","OVERTYPE"),
                                                new ParamField(":SICKTYPEID","SICKTYPEID")											};

							// The affected-row count is ignored here, so an insert that affects no
							// row does not raise, unlike insertEntity.
							this.data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Deleted :
							// A deleted line is found by its two-column key, HANGID with
							// HANGITEMID.
							ss.SqlString =  "DELETE D_DETAIL_ACCOUNT_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
							ss.ParamFields =new ParamField[2]{
												 new ParamField(":HANGID","HANGID"),
												 new ParamField(":HANGITEMID","HANGITEMID")};
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores the row's original version on the copy, so HANGID and
							// HANGITEMID can be bound. It has to run before ExecuteNonQuery.
							dr.RejectChanges();
							this.data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Modified :
							// HANGID and HANGITEMID appear only in the WHERE clause, so an update
							// never changes a line's key. The remaining 28 columns are all
							// overwritten.
							ss.SqlString =  "UPDATE D_DETAIL_ACCOUNT_HANG SET DETAILACCOUNTID=:DETAILACCOUNTID,INVOICEID=:INVOICEID,REGISTERID=:REGISTERID,CARDID=:CARDID,ITEMID=:ITEMID,UNITECODE=:UNITECODE,REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,BILLFEE=:BILLFEE,OPERATEDATE=:OPERATEDATE,BALANCEMODE=:BALANCEMODE,BALANCEMARK=:BALANCEMARK,OPERATEORDERID=:OPERATEORDERID,OPERATORID=:OPERATORID,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTDEFRAY=:DISCOUNTDEFRAY,CASHDEFRAY=:CASHDEFRAY,DIAGNOSEID=:DIAGNOSEID,HANGTIME=:HANGTIME,CANCELMARK=:CANCELMARK,ECIPENUM=:ECIPENUM,SELFMONEY=:SELFMONEY,OVERTYPE=:OVERTYPE,SICKTYPEID=:SICKTYPEID WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                            
                            // The list includes both key columns so the WHERE placeholders get
                            // values, even though SET does not name them.
                            ss.ParamFields = new ParamField[30]{
                                                new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                new ParamField(":INVOICEID","INVOICEID"),
                                                new ParamField(":REGISTERID","REGISTERID"),
                                                new ParamField(":CARDID","CARDID"),
                                                new ParamField(":ITEMID","ITEMID"),
                                                new ParamField(":UNITECODE","UNITECODE"),
                                                new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
                                                new ParamField(":DOCTORID","DOCTORID"),
                                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                                new ParamField(":UNITPRICE","UNITPRICE"),
                                                new ParamField(":AMOUNT","AMOUNT"),
                                                new ParamField(":MONEY","MONEY"),
                                                new ParamField(":BILLFEE","BILLFEE"),
                                                new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                new ParamField(":BALANCEMODE","BALANCEMODE"),
                                                new ParamField(":BALANCEMARK","BALANCEMARK"),
                                                new ParamField(":OPERATEORDERID","OPERATEORDERID"),
                                                new ParamField(":OPERATORID","OPERATORID"),
                                                new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                                                new ParamField(":DISCOUNTDEFRAY","DISCOUNTDEFRAY"),
                                                new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                                                new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                                new ParamField(":HANGID","HANGID"),
                                                new ParamField(":HANGTIME","HANGTIME"),
                                                new ParamField(":HANGITEMID","HANGITEMID"),
                                                new ParamField(":CANCELMARK","CANCELMARK"),
                                                new ParamField(":ECIPENUM","ECIPENUM"),
                                                new ParamField(":SELFMONEY","SELFMONEY"),
                                                new ParamField(":OVERTYPE","OVERTYPE"),
                                                new ParamField(":SICKTYPEID","SICKTYPEID")											};

							// As with inserts, a count of zero affected rows passes silently.
							this.data.ExecuteNonQuery(dr,ss);
							break;
					}
				}
		    }
		    catch(Exception er)
		    {
			    throw new LogonException(er.Message,er);
		    }
        }

        /// <summary>
        /// Deletes every row of the DataSet's D_DETAIL_ACCOUNT_HANG table by HANGID and HANGITEMID,
        /// one statement per row, whatever each row's state. The affected-row count is not checked,
        /// so a key with no match raises nothing.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // The SQL and its two placeholders are set once and reused for every row in the
                // loop.
                SqlStruct ss=new SqlStruct();
                ss.SqlString =  "DELETE D_DETAIL_ACCOUNT_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                ss.ParamFields =new ParamField[2]{
                                     new ParamField(":HANGID","HANGID"),
                                     new ParamField(":HANGITEMID","HANGITEMID")};

                foreach(DataRow dr in entityData.Tables["D_DETAIL_ACCOUNT_HANG"].Rows)
                {
                    this.data.ExecuteNonQuery(dr,ss);
                }
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }
        
        
        /// <summary>
        /// Looks up by HANGID alone, so every line of the hold is returned. To find one line, use
        /// the ArrayList overload with HANGID and HANGITEMID.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Any failure, including a null data field, ends in the catch and is rethrown as a
            // LogonException.
            try
            {
                SqlStruct ss=new SqlStruct();
                string strSql="";
                QueryParameterCollection objParams;
                DetailAccountHangData ds=new DetailAccountHangData();
                
                // All 30 columns are selected, filtered only by HANGID, so a hold with three lines
                // returns three rows.
                strSql="SELECT D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID,D_DETAIL_ACCOUNT_HANG.INVOICEID,D_DETAIL_ACCOUNT_HANG.REGISTERID,D_DETAIL_ACCOUNT_HANG.CARDID,D_DETAIL_ACCOUNT_HANG.ITEMID,D_DETAIL_ACCOUNT_HANG.UNITECODE,D_DETAIL_ACCOUNT_HANG.REGISTEROFFICEID,D_DETAIL_ACCOUNT_HANG.DOCTORID,D_DETAIL_ACCOUNT_HANG.EXECOFFICEID,D_DETAIL_ACCOUNT_HANG.UNITPRICE,D_DETAIL_ACCOUNT_HANG.AMOUNT,D_DETAIL_ACCOUNT_HANG.MONEY,D_DETAIL_ACCOUNT_HANG.BILLFEE,D_DETAIL_ACCOUNT_HANG.OPERATEDATE,D_DETAIL_ACCOUNT_HANG.BALANCEMODE,D_DETAIL_ACCOUNT_HANG.BALANCEMARK,D_DETAIL_ACCOUNT_HANG.OPERATEORDERID,D_DETAIL_ACCOUNT_HANG.OPERATORID,D_DETAIL_ACCOUNT_HANG.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.CASHDEFRAY,D_DETAIL_ACCOUNT_HANG.DIAGNOSEID,D_DETAIL_ACCOUNT_HANG.HANGID,D_DETAIL_ACCOUNT_HANG.HANGTIME,D_DETAIL_ACCOUNT_HANG.HANGITEMID,D_DETAIL_ACCOUNT_HANG.CANCELMARK,D_DETAIL_ACCOUNT_HANG.ECIPENUM,D_DETAIL_ACCOUNT_HANG.SELFMONEY,D_DETAIL_ACCOUNT_HANG.OVERTYPE,D_DETAIL_ACCOUNT_HANG.SICKTYPEID from D_DETAIL_ACCOUNT_HANG WHERE HANGID=:HANGID"; 
                objParams = new QueryParameterCollection(1);
                // strKeyValue is passed through as the value of the HANGID placeholder. Its type
                // is not checked here.
                objParams.Add(":HANGID",strKeyValue);
                
                // Rows go into the typed DetailAccountHangData under the table name
                // D_DETAIL_ACCOUNT_HANG, the same shape and name that updateEntity and
                // deleteEntity read.
                this.data.ExecuteDataset(strSql,objParams,ds,"D_DETAIL_ACCOUNT_HANG");

                return ds;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }
        
        /// <summary>
        /// KeyValue[0] is bound to HANGID and KeyValue[1] to HANGITEMID, and further entries are
        /// ignored. A list with fewer than two entries makes the ArrayList indexer throw
        /// ArgumentOutOfRangeException, which reaches the caller as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                string strSql="";
                QueryParameterCollection objParams;
                DetailAccountHangData ds=new DetailAccountHangData();

                // The same column list as the one-key overload, with HANGITEMID added to the
                // filter so at most the lines sharing both keys come back.
                strSql="SELECT D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID,D_DETAIL_ACCOUNT_HANG.INVOICEID,D_DETAIL_ACCOUNT_HANG.REGISTERID,D_DETAIL_ACCOUNT_HANG.CARDID,D_DETAIL_ACCOUNT_HANG.ITEMID,D_DETAIL_ACCOUNT_HANG.UNITECODE,D_DETAIL_ACCOUNT_HANG.REGISTEROFFICEID,D_DETAIL_ACCOUNT_HANG.DOCTORID,D_DETAIL_ACCOUNT_HANG.EXECOFFICEID,D_DETAIL_ACCOUNT_HANG.UNITPRICE,D_DETAIL_ACCOUNT_HANG.AMOUNT,D_DETAIL_ACCOUNT_HANG.MONEY,D_DETAIL_ACCOUNT_HANG.BILLFEE,D_DETAIL_ACCOUNT_HANG.OPERATEDATE,D_DETAIL_ACCOUNT_HANG.BALANCEMODE,D_DETAIL_ACCOUNT_HANG.BALANCEMARK,D_DETAIL_ACCOUNT_HANG.OPERATEORDERID,D_DETAIL_ACCOUNT_HANG.OPERATORID,D_DETAIL_ACCOUNT_HANG.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.CASHDEFRAY,D_DETAIL_ACCOUNT_HANG.DIAGNOSEID,D_DETAIL_ACCOUNT_HANG.HANGID,D_DETAIL_ACCOUNT_HANG.HANGTIME,D_DETAIL_ACCOUNT_HANG.HANGITEMID,D_DETAIL_ACCOUNT_HANG.CANCELMARK,D_DETAIL_ACCOUNT_HANG.ECIPENUM,D_DETAIL_ACCOUNT_HANG.SELFMONEY,D_DETAIL_ACCOUNT_HANG.OVERTYPE,D_DETAIL_ACCOUNT_HANG.SICKTYPEID from D_DETAIL_ACCOUNT_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";                 
                objParams = new QueryParameterCollection(2);
                objParams.Add(":HANGID",KeyValue[0]);
                objParams.Add(":HANGITEMID",KeyValue[1]);
                
                this.data.ExecuteDataset(strSql,objParams,ds,"D_DETAIL_ACCOUNT_HANG");

                return ds;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }

        /// <summary>
        /// Reads every line of one hold, shaped for the D_DETAIL_ACCOUNT table, and fills a
        /// DetailAccountData under that table name rather than the hang table name.
        /// </summary>
        public DataSet SetFullDetailAccountData(string hangId)
        {
            string strSql = string.Empty;
            DetailAccountData ds = new DetailAccountData();

            try
            {
                // ESCAPECHARGEMARK is the constant 0 on every row, and ESPECIALCHECK is renamed to
                // MEDICARETYPE. The joins are inner joins, so a line whose ITEMID has no
                // D_SUMMARY_INFO row, or whose summary has no matching T_CLINICINVOICEITEM, is
                // left out. Rows are sorted by DETAILACCOUNTID.
                strSql = @"SELECT 0 AS ESCAPECHARGEMARK,D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID,D_DETAIL_ACCOUNT_HANG.INVOICEID," +
                    "D_DETAIL_ACCOUNT_HANG.ITEMID,D_DETAIL_ACCOUNT_HANG.AMOUNT,D_DETAIL_ACCOUNT_HANG.MONEY,D_DETAIL_ACCOUNT_HANG.DIAGNOSEID," +
                    "D_DETAIL_ACCOUNT_HANG.UNITPRICE,D_DETAIL_ACCOUNT_HANG.OPERATEDATE,D_DETAIL_ACCOUNT_HANG.OPERATORID," +
                    "D_DETAIL_ACCOUNT_HANG.OVERTYPE,D_DETAIL_ACCOUNT_HANG.BILLFEE,D_DETAIL_ACCOUNT_HANG.SELFMONEY," +
                    "D_DETAIL_ACCOUNT_HANG.REGISTERID,D_DETAIL_ACCOUNT_HANG.CARDID,D_DETAIL_ACCOUNT_HANG.EXECOFFICEID," +
                    "D_DETAIL_ACCOUNT_HANG.BALANCEMARK,D_DETAIL_ACCOUNT_HANG.OPERATEORDERID,D_DETAIL_ACCOUNT_HANG.UNITECODE,D_DETAIL_ACCOUNT_HANG.BALANCEMODE," +
                    "D_DETAIL_ACCOUNT_HANG.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.CASHDEFRAY," +
                    "D_DETAIL_ACCOUNT_HANG.CANCELMARK,D_DETAIL_ACCOUNT_HANG.REGISTEROFFICEID,D_DETAIL_ACCOUNT_HANG.DOCTORID, D_SUMMARY_INFO.SUMMARY," +
                    "D_DETAIL_ACCOUNT_HANG.HANGID, D_DETAIL_ACCOUNT_HANG.ECIPENUM, D_DETAIL_ACCOUNT_HANG.SICKTYPEID, D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE " +
                    " FROM D_DETAIL_ACCOUNT_HANG,D_SUMMARY_INFO,T_CLINICINVOICEITEM" +
                    " WHERE D_DETAIL_ACCOUNT_HANG.ITEMID=D_SUMMARY_INFO.ITEMID" +
                    " AND HANGID=:HANGID and T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID" +
                    " ORDER BY DETAILACCOUNTID "; 

                QueryParameterCollection objParams = new QueryParameterCollection(1);
                // hangId is bound as given. An id with no lines yields no rows.
                objParams.Add(":HANGID",hangId);

                this.data.ExecuteDataset(strSql,objParams,ds, "D_DETAIL_ACCOUNT");

                return ds;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }
        #region 统计免费项目总金额
        /// <summary>
        /// Sums MONEY per REPORTITEM for lines whose HANGTIME falls between the two dates, both
        /// ends included. Only lines whose charge kind is the free kind are counted. For example,
        /// lines of 5 and 3 under one report item give 8.
        /// </summary>
        public DataSet FreeOfChargeStatic(DateTime startDate ,DateTime endDate)
        {
            string strSql = String.Empty;
            DataSet ds = new DataSet();
            try
            {
                // All three joins are inner, so a line without a summary row or whose SICKTYPEID
                // has no charge-kind row is not summed. BETWEEN compares full date-times: with
                // endDate at midnight at the start of a day, a line held at 10:00 that same day
                // falls outside the range.
                strSql = "SELECT D_SUMMARY_INFO.REPORTITEM,SUM(D_DETAIL_ACCOUNT_HANG.MONEY) AS MONEY FROM D_DETAIL_ACCOUNT_HANG,D_SUMMARY_INFO,S_CHARGE_KIND WHERE D_DETAIL_ACCOUNT_HANG.ITEMID = D_SUMMARY_INFO.ITEMID AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费' AND D_DETAIL_ACCOUNT_HANG.HANGTIME BETWEEN :STARTDATE AND :ENDDATE GROUP BY D_SUMMARY_INFO.REPORTITEM";
                QueryParameterCollection objParams = new QueryParameterCollection(2);
                objParams.Add(":STARTDATE",startDate);
                objParams.Add(":ENDDATE",endDate);
                // No table name is passed here, so the plain DataSet is filled without one chosen
                // in this method.
                this.data.ExecuteDataset(strSql,objParams,ds);

                return ds;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }

        #endregion

        #region 获取挂号基本信息
        /// <summary>
        /// Lists hold lines whose OPERATEDATE, not HANGTIME, lies in the range, with the patient
        /// name, operator CODENO and charge kind added. The rows from both UNION ALL branches are
        /// returned in one plain DataSet.
        /// </summary>
        public DataSet HangInfoQuary(DateTime startDate ,DateTime endDate)
        {
            string strSql = String.Empty;
            DataSet hangInfoQuaryData = new DataSet();
            try
            {
                // The first branch takes non-medicine lines from D_SUMMARY_INFO and skips the four
                // listed ITEMID codes. The second branch takes medicine rows from
                // D_ECIPE_MEDICINE_HANG, matched by HANGID and DETAILACCOUNTID, with TRADENAME and
                // SPECS as item and unit. DISTINCT works inside each branch, so two lines alike in
                // all nine output columns show once. UNION ALL keeps any duplicates across the two
                // branches.
                strSql = "SELECT DISTINCT D_PATIENT_INFO_HANG.PATIENTNAME, D_SUMMARY_INFO.CHARGEITEM,UNIT,D_DETAIL_ACCOUNT_HANG.UNITPRICE,D_DETAIL_ACCOUNT_HANG.AMOUNT,MONEY,D_DETAIL_ACCOUNT_HANG.OPERATEDATE,T_OPERATOR.CODENO,S_CHARGE_KIND.CHARGEKIND FROM D_DETAIL_ACCOUNT_HANG,D_PATIENT_INFO_HANG,D_SUMMARY_INFO,T_OPERATOR,S_CHARGE_KIND WHERE D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID AND D_DETAIL_ACCOUNT_HANG.ITEMID = D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT_HANG.ITEMID NOT IN ('01','02','03','04') AND D_DETAIL_ACCOUNT_HANG.OPERATORID = T_OPERATOR.OPERATORID AND D_DETAIL_ACCOUNT_HANG.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID AND D_DETAIL_ACCOUNT_HANG.OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE UNION ALL SELECT DISTINCT D_PATIENT_INFO_HANG.PATIENTNAME,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,SPECS AS UNIT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.TOTALMONEY AS MONEY,D_DETAIL_ACCOUNT_HANG.OPERATEDATE,T_OPERATOR.CODENO,S_CHARGE_KIND.CHARGEKIND FROM D_DETAIL_ACCOUNT_HANG,D_ECIPE_MEDICINE_HANG,D_PATIENT_INFO_HANG,T_CODEX_DETAIL,T_OPERATOR,S_CHARGE_KIND WHERE D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID AND D_DETAIL_ACCOUNT_HANG.HANGID = D_ECIPE_MEDICINE_HANG.HANGID AND D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID = D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID AND D_ECIPE_MEDICINE_HANG.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND D_DETAIL_ACCOUNT_HANG.OPERATORID = T_OPERATOR.OPERATORID AND D_DETAIL_ACCOUNT_HANG.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID AND D_DETAIL_ACCOUNT_HANG.OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE";
                QueryParameterCollection objParams = new QueryParameterCollection(2);
                objParams.Add(":STARTDATE",startDate);
                objParams.Add(":ENDDATE",endDate);
                this.data.ExecuteDataset(strSql,objParams,hangInfoQuaryData);

                return hangInfoQuaryData;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }

        }

        #endregion

        #region 免费项目查询

        /// <summary>
        /// Takes no date range. Every free-kind line not yet marked, meaning its INVOICEID is null
        /// or empty, is listed with the patient name.
        /// </summary>
        public DataSet FreeChargeQuary()
        {
            string strSql = String.Empty;
            DataSet freeChargeData = new DataSet();
            try
            {
                // The medicine branch joins each medicine row to its own account line by
                // DETAILACCOUNTID within the hold.
                strSql = @"SELECT D_PATIENT_INFO_HANG.PATIENTNAME,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.TOTALMONEY AS MONEY,D_DETAIL_ACCOUNT_HANG.HANGTIME
                FROM D_DETAIL_ACCOUNT_HANG,D_ECIPE_MEDICINE_HANG,D_PATIENT_INFO_HANG,T_CODEX_DETAIL,S_CHARGE_KIND
                WHERE S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费'
                AND D_DETAIL_ACCOUNT_HANG.HANGID = D_ECIPE_MEDICINE_HANG.HANGID AND D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID = D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID
                AND D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID AND D_ECIPE_MEDICINE_HANG.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
                AND (D_DETAIL_ACCOUNT_HANG.INVOICEID IS NULL OR D_DETAIL_ACCOUNT_HANG.INVOICEID = '')
                UNION ALL
                SELECT D_PATIENT_INFO_HANG.PATIENTNAME,D_SUMMARY_INFO.CHARGEITEM,D_DETAIL_ACCOUNT_HANG.UNITPRICE,D_DETAIL_ACCOUNT_HANG.AMOUNT,D_DETAIL_ACCOUNT_HANG.MONEY,D_DETAIL_ACCOUNT_HANG.HANGTIME 
                FROM D_DETAIL_ACCOUNT_HANG,D_SUMMARY_INFO,D_PATIENT_INFO_HANG,S_CHARGE_KIND
                WHERE S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费'
                AND D_DETAIL_ACCOUNT_HANG.ITEMID = D_SUMMARY_INFO.ITEMID 
                AND D_DETAIL_ACCOUNT_HANG.ITEMID NOT IN ('04','03','02','01')
                AND D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID 
                AND (D_DETAIL_ACCOUNT_HANG.INVOICEID IS NULL OR D_DETAIL_ACCOUNT_HANG.INVOICEID = '')
                ORDER BY HANGTIME,CHARGEITEM,PATIENTNAME";
                // The ORDER BY applies to the whole union, using output column names. Rows are
                // sorted by HANGTIME, then CHARGEITEM, then PATIENTNAME, so medicine and
                // non-medicine rows are interleaved.
                this.data.ExecuteDataset(strSql,freeChargeData);

                return freeChargeData;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
           
        }

        #endregion

        #region 免费项目结算统计

        /// <summary>
        /// Builds D_DETAIL_ACCOUNT-shaped rows for the free-kind lines whose INVOICEID is still
        /// null or empty. It fills the same typed dataset and table name as
        /// SetFullDetailAccountData, but with a different column set that includes PITCHON and
        /// leaves out OPERATEDATE and HANGID.
        /// </summary>
        public DataSet FreeChargeSumQuary()
        {
            string strSql = String.Empty;
            DetailAccountData detaildata = new DetailAccountData();
            try
            {
                // AMOUNT and MONEY are summed per group, and SELFMONEY and CASHDEFRAY both repeat
                // SUM(MONEY). For example, two lines alike in every grouped column with AMOUNT 1
                // and 2 and MONEY 5 and 3 give AMOUNT 3 and MONEY, SELFMONEY and CASHDEFRAY 8.
                // OPERATORID and REGISTERID are empty strings. BALANCEMODE, REGISTEROFFICEID,
                // DOCTORID and OPERATEORDERID are fixed literals, and PITCHON is 'TRUE'. Because
                // DETAILACCOUNTID and the raw SELFMONEY and CASHDEFRAY columns are in the GROUP
                // BY, lines that differ in any of them are not merged.
                strSql = @"SELECT 0 AS ESCAPECHARGEMARK,D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID,D_DETAIL_ACCOUNT_HANG.INVOICEID,
                D_DETAIL_ACCOUNT_HANG.ITEMID,SUM(D_DETAIL_ACCOUNT_HANG.AMOUNT) AS AMOUNT,SUM(D_DETAIL_ACCOUNT_HANG.MONEY) AS MONEY,
                D_DETAIL_ACCOUNT_HANG.DIAGNOSEID,D_DETAIL_ACCOUNT_HANG.UNITPRICE,'' AS OPERATORID,
                D_DETAIL_ACCOUNT_HANG.OVERTYPE,D_DETAIL_ACCOUNT_HANG.BILLFEE,SUM(D_DETAIL_ACCOUNT_HANG.MONEY) AS SELFMONEY,
                '' AS REGISTERID,D_DETAIL_ACCOUNT_HANG.CARDID,D_DETAIL_ACCOUNT_HANG.EXECOFFICEID,
                D_DETAIL_ACCOUNT_HANG.BALANCEMARK,D_DETAIL_ACCOUNT_HANG.UNITECODE,'现金' AS BALANCEMODE,D_DETAIL_ACCOUNT_HANG.ACCOUNTDEFRAY,
                D_DETAIL_ACCOUNT_HANG.DISCOUNTDEFRAY,SUM(D_DETAIL_ACCOUNT_HANG.MONEY) AS CASHDEFRAY,
                D_DETAIL_ACCOUNT_HANG.CANCELMARK,'77' AS REGISTEROFFICEID,'0755' AS DOCTORID,D_SUMMARY_INFO.SUMMARY,
                D_DETAIL_ACCOUNT_HANG.ECIPENUM,D_DETAIL_ACCOUNT_HANG.SICKTYPEID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,
                T_CLINICINVOICEITEM.INVOICEITEM,'0' AS OPERATEORDERID,'TRUE' AS PITCHON
                FROM D_DETAIL_ACCOUNT_HANG,D_SUMMARY_INFO,T_CLINICINVOICEITEM ,S_CHARGE_KIND
                WHERE D_DETAIL_ACCOUNT_HANG.ITEMID=D_SUMMARY_INFO.ITEMID
                AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID
                AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费'
                AND (D_DETAIL_ACCOUNT_HANG.INVOICEID IS NULL OR D_DETAIL_ACCOUNT_HANG.INVOICEID = '') 
                GROUP BY D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID,D_DETAIL_ACCOUNT_HANG.INVOICEID,D_DETAIL_ACCOUNT_HANG.ITEMID,
                D_DETAIL_ACCOUNT_HANG.DIAGNOSEID,D_DETAIL_ACCOUNT_HANG.UNITPRICE,
                D_DETAIL_ACCOUNT_HANG.OVERTYPE,D_DETAIL_ACCOUNT_HANG.BILLFEE,D_DETAIL_ACCOUNT_HANG.SELFMONEY,
                D_DETAIL_ACCOUNT_HANG.CARDID,D_DETAIL_ACCOUNT_HANG.EXECOFFICEID,
                D_DETAIL_ACCOUNT_HANG.BALANCEMARK,D_DETAIL_ACCOUNT_HANG.UNITECODE,D_DETAIL_ACCOUNT_HANG.BALANCEMODE,D_DETAIL_ACCOUNT_HANG.ACCOUNTDEFRAY,
                D_DETAIL_ACCOUNT_HANG.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT_HANG.CASHDEFRAY,
                D_DETAIL_ACCOUNT_HANG.CANCELMARK,D_SUMMARY_INFO.SUMMARY,
                D_DETAIL_ACCOUNT_HANG.ECIPENUM,D_DETAIL_ACCOUNT_HANG.SICKTYPEID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,
                T_CLINICINVOICEITEM.INVOICEITEM"; 
                // No parameters are bound. This overload takes only the SQL, the dataset and the
                // table name.
                this.data.ExecuteDataset(strSql, detaildata, "D_DETAIL_ACCOUNT");

                return detaildata;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }

        #endregion

        #region 查询所有免费项目

        /// <summary>
        /// Returns free-kind lines whatever their INVOICEID, so it also returns lines already
        /// marked by UpdateFreeChargeState.
        /// </summary>
        public DataSet FindAllFreeCharge()
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                string strSql="";
                DetailAccountHangData ds=new DetailAccountHangData();

                // SELECT * over two tables, so the result columns include those of S_CHARGE_KIND
                // as well as the hang line columns.
                strSql="SELECT * FROM D_DETAIL_ACCOUNT_HANG,S_CHARGE_KIND WHERE S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费'";                 
                
                this.data.ExecuteDataset(strSql,ds,"D_DETAIL_ACCOUNT_HANG");

                return ds;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }

        #endregion

        #region 更新免费项目分账状态
        /// <summary>
        /// 更新免费项目分账状态
        /// </summary>
        public void UpdateFreeChargeState()
        {
            // Sets INVOICEID to '1' on every free-kind line at once, including lines already set.
            // Afterwards, FreeChargeQuary and FreeChargeSumQuary no longer list them.
            try
            {
               string strSql = "";
               DetailAccountHangData ds=new DetailAccountHangData();
               // The correlated subquery returns the line's own SICKTYPEID when that charge kind
               // is the free one, and no row otherwise. The equality therefore holds only for
               // free-kind lines.
               strSql = "UPDATE D_DETAIL_ACCOUNT_HANG SET INVOICEID = '1' WHERE D_DETAIL_ACCOUNT_HANG.SICKTYPEID = (SELECT CHARGEKINDID FROM S_CHARGE_KIND WHERE S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费')";                 

               // Runs as one statement with no parameters, and the affected-row count is not used.
               this.data.ExecuteNonQuery(strSql);
            }
            catch(Exception er)
            {
               throw new LogonException(er.Message,er);
            }
        }

        #endregion
    }
}
