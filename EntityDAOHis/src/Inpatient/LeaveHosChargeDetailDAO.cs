/*
 * Stores, loads and reports on the charge lines of the H_LEAVEHOSCHARGE_DETAIL table through the
 * IDataAccess in the data field, which every database call in the class uses, including the helper
 * DAOs built from it. The write methods take a DataSet whose table is named
 * H_LEAVEHOSCHARGE_DETAIL. They bind each row's columns to named SQL parameters through SqlStruct
 * and ParamField, run one statement per row, and treat a statement that touches no row as an
 * error. The query methods build parameterized SQL, often joining the charge lines with item,
 * office, operator, balance, drug and rate tables, then fill a LeaveHosChargeDetailData or a plain
 * DataSet and return it. UpdataStorageMidstRefund also posts drug returns into a per-day ledger,
 * and GetLOutOfHospitalReportData builds a discharge report of several tables, choosing a
 * cumulative self-pay band in code. Most methods rewrap any exception as LogonException with the
 * original as inner exception, so a null data field surfaces that way too.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Common;
using EntityData.His.Inpatient;

using EntityDAO.His.Common;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Summary description for LeaveHosChargeDetailDAO.
    /// </summary>
    public class  LeaveHosChargeDetailDAO : IEntityDAO
	{
        /// <summary>
        /// This is null when the default constructor is used, and every query method needs it set.
        /// </summary>
        private IDataAccess data;

		#region Contructors

        /// <summary>
        /// default contructor
        /// </summary>
        public LeaveHosChargeDetailDAO()
		{
		}

        /// <summary>
        /// contructor 
        /// </summary>
        public LeaveHosChargeDetailDAO(IDataAccess data)
        {
            // The same IDataAccess instance is passed on to the BusinessMidstDAO and CodexChildDAO
            // that UpdataStorageMidstRefund creates, so their statements run through the same data
            // access object as this class.
            this.data = data;
        }

		#endregion Contructors

		#region Business Logic Methods

 
        //on entity inserts
		public void insertEntity( DataSet entityData )
		{
			// Every row of the table is inserted whatever its RowState, so a DataSet that also
			// holds unchanged or modified rows gets all of them inserted; updateEntity is the
			// method that chooses a statement by row state.
			try 
			{
                // One SqlStruct pairs the statement text with its ParamField list; ExecuteNonQuery
                // receives it together with a DataRow, and each ParamField names a placeholder and
                // the column of that row it is bound from.
                SqlStruct sql  = new SqlStruct();    
                // The column list, the values list and the ParamField array must stay in step:
                // each of the 27 columns has a placeholder of the same name with a leading colon,
                // and one ParamField. Adding a column means changing all three here and again in
                // the Added and Modified branches of updateEntity.
                sql.SqlString = "INSERT INTO H_LEAVEHOSCHARGE_DETAIL" +
                                  " (OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,LOWMONEYPAY,CANCELMARK,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID,MEDICARETYPE,OCCURDATE,CANCELDETAILACCOUNTID,ESCAPECHARGEMARK,UNITECODE,UNITENAME) " +
                                   " values (:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:LOWMONEYPAY,:CANCELMARK,:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:DETAILACCOUNTID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY,:BILLOFOFFICEID,:EXECOFFICEID,:MEDICARETYPE,:OCCURDATE,:CANCELDETAILACCOUNTID,:ESCAPECHARGEMARK,:UNITECODE,:UNITENAME" + ") ";
			    // Built once before the loop and reused unchanged for every row, so only the
			    // DataRow differs between executions. Each row must carry a column for every name
			    // listed here.
			    sql.ParamFields = new ParamField[]
			    {
			        new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
			        new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
			        new ParamField(":OPERATEDATE","OPERATEDATE"),
			        new ParamField(":OPERATORID","OPERATORID"),
			        new ParamField(":ACCOUNTSTYPE","ACCOUNTSTYPE"),
			        new ParamField(":CASHDEFRAY","CASHDEFRAY"),
			        new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
			        new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
			        new ParamField(":LOWMONEYPAY","LOWMONEYPAY"),
			        new ParamField(":CANCELMARK","CANCELMARK"),
			        new ParamField(":INHOSID","INHOSID"),
			        new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
			        new ParamField(":DIAGNOSEID","DIAGNOSEID"),
			        new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
			        new ParamField(":BILLID","BILLID"),
			        new ParamField(":ITEMID","ITEMID"),
			        new ParamField(":UNITPRICE","UNITPRICE"),
			        new ParamField(":AMOUNT","AMOUNT"),
			        new ParamField(":MONEY","MONEY"),
			        new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
			        new ParamField(":EXECOFFICEID","EXECOFFICEID"),
			        new ParamField(":MEDICARETYPE","MEDICARETYPE"),
			        new ParamField(":OCCURDATE","OCCURDATE"),
			        new ParamField(":CANCELDETAILACCOUNTID","CANCELDETAILACCOUNTID"),
			        new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK"),
			       new ParamField(":UNITECODE","UNITECODE"),
			       new ParamField(":UNITENAME","UNITENAME")
			    };

			    int result;
                // The table is looked up by name; when the DataSet has no table called
                // H_LEAVEHOSCHARGE_DETAIL the indexer yields null, reading Rows throws, and the
                // catch below turns that into a LogonException. An empty table inserts nothing and
                // returns normally.
                foreach (DataRow dr in entityData.Tables["H_LEAVEHOSCHARGE_DETAIL"].Rows)
                {
                    // Rows are written one at a time in table order. Nothing in this method opens
                    // or rolls back a transaction, so whether rows written before a failing row
                    // stay in the database depends on the IDataAccess.
                    result = this.data.ExecuteNonQuery(dr ,sql);
                    // An insert that affects no row is an error, and any error stops the rest of
                    // the rows.
                    if(result == 0)
					{
						// Raised inside the try, so the catch below wraps it again; the caller
						// sees a LogonException whose inner exception carries this message.
						throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");  
					}
				}
			}
			catch (Exception e) 
			{
				// Every failure is rewrapped, so callers only ever see LogonException, with the
				// original kept as the inner exception.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
			}
		}

        //on entity updated
		public void updateEntity(DataSet entityData)
		{
            try
            {
                // Declared once outside the loop and overwritten by each execution; only the count
                // from the statement just run is checked.
                var rowAffected = 0;
                // A single SqlStruct is shared by all rows, and each branch sets both SqlString
                // and ParamFields before executing, so a row never runs with the statement or
                // parameter list left from the previous row.
                var sql = new SqlStruct();
                // GetChanges gives only the added, deleted and modified rows, so unchanged rows
                // are never written. Each row's RowState picks the statement to run.
                foreach (DataRow dr in entityData.GetChanges().Tables["H_LEAVEHOSCHARGE_DETAIL"].Rows)
                {
                    // Rows in any state other than Added, Deleted or Modified match no case and
                    // are skipped. When the DataSet has no pending changes at all, GetChanges
                    // returns null and the loop header throws, which the catch turns into a
                    // LogonException, so a call with nothing to save ends in an exception rather
                    // than returning quietly.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // Same 27-column INSERT as insertEntity, held as a separate copy; a
                            // schema change must be applied to both, and to the Modified branch
                            // below.
                            sql.SqlString = "INSERT INTO H_LEAVEHOSCHARGE_DETAIL" +
                                            " (OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,LOWMONEYPAY,CANCELMARK,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICEID,MEDICARETYPE,OCCURDATE,CANCELDETAILACCOUNTID,ESCAPECHARGEMARK,UNITECODE,UNITENAME) " +
                                            " values (:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:LOWMONEYPAY,:CANCELMARK,:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:DETAILACCOUNTID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY,:BILLOFOFFICEID,:EXECOFFICEID,:MEDICARETYPE,:OCCURDATE,:CANCELDETAILACCOUNTID,:ESCAPECHARGEMARK,:UNITECODE,:UNITENAME" + ") ";
                            sql.ParamFields = new ParamField[]
                                              	{
                                              		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                              		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                              		new ParamField(":OPERATEDATE","OPERATEDATE"),
                                              		new ParamField(":OPERATORID","OPERATORID"),
                                              		new ParamField(":ACCOUNTSTYPE","ACCOUNTSTYPE"),
                                              		new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                                              		new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                                              		new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
                                              		new ParamField(":LOWMONEYPAY","LOWMONEYPAY"),
                                              		new ParamField(":CANCELMARK","CANCELMARK"),
                                              		new ParamField(":INHOSID","INHOSID"),
                                              		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                              		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                              		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                              		new ParamField(":BILLID","BILLID"),
                                              		new ParamField(":ITEMID","ITEMID"),
                                              		new ParamField(":UNITPRICE","UNITPRICE"),
                                              		new ParamField(":AMOUNT","AMOUNT"),
                                              		new ParamField(":MONEY","MONEY"),
                                              		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                              		new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                              		new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                              		new ParamField(":OCCURDATE","OCCURDATE"),
                                              		new ParamField(":CANCELDETAILACCOUNTID","CANCELDETAILACCOUNTID"),
                                              		new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK"),
                                              		new ParamField(":UNITECODE","UNITECODE"),
                                              		new ParamField(":UNITENAME","UNITENAME")
                                              	};
                            // Binds from the row in the GetChanges copy, which holds the same
                            // values as the caller's row. No AcceptChanges is called on the
                            // caller's DataSet here, so its rows keep their Added, Deleted or
                            // Modified state after a successful save.
                            rowAffected = data.ExecuteNonQuery(dr, sql);
                            if (rowAffected == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
                            }
                            break;
                        case DataRowState.Deleted:
                            // Matches on the four-column key INHOSID, CURRENTINHOSMARK,
                            // DETAILACCOUNTID and CANCELMARK, the same key used by deleteEntity
                            // and FindByPrimaryKey, so only the key columns of a deleted row take
                            // part.
                            sql.SqlString = "DELETE FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK ";
                            sql.ParamFields = new ParamField[]
                                              	{
                                              		new ParamField(":INHOSID","INHOSID"),
                                              		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                              		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                              		new ParamField(":CANCELMARK","CANCELMARK")
                                              	};

                            // A row in the Deleted state has no current values to read, so its
                            // changes are rejected to bring back the original key values that the
                            // DELETE parameters are bound from. This only touches the row in the
                            // GetChanges copy, not the caller's DataSet.
                            dr.RejectChanges();

                            // After the rejection the row reads as unchanged with its original key
                            // values, which the four parameters are bound from. A zero count, for
                            // example when the line is already gone or its key in the database no
                            // longer matches, raises the error below.
                            rowAffected = data.ExecuteNonQuery(dr, sql);
                            if (rowAffected == 0)
                            {
                                throw new LogonException("数据删除失败!");
                            }
                            break;
                        case DataRowState.Modified:
                            // The four key columns appear only in WHERE and are left out of the
                            // SET list, so a modified row can change amounts, dates and codes but
                            // never its CANCELMARK or its identity through this branch.
                            // updateCancelEntity is the path that writes CANCELMARK.
                            sql.SqlString = "UPDATE H_LEAVEHOSCHARGE_DETAIL" +
                                            	" SET OCCUROFFICEID=:OCCUROFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,ACCOUNTSTYPE=:ACCOUNTSTYPE,CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTPAY=:DISCOUNTPAY,LOWMONEYPAY=:LOWMONEYPAY,DIAGNOSEID=:DIAGNOSEID,BILLID=:BILLID,ITEMID=:ITEMID,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,EXECOFFICEID=:EXECOFFICEID,MEDICARETYPE=:MEDICARETYPE,OCCURDATE=:OCCURDATE,CANCELDETAILACCOUNTID=:CANCELDETAILACCOUNTID,ESCAPECHARGEMARK=:ESCAPECHARGEMARK,UNITECODE=:UNITECODE,UNITENAME=:UNITENAME " +
                                            	" WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
                            // Holds all 27 columns, the 23 SET columns plus the four WHERE keys;
                            // each placeholder occurs once in the statement.
                            sql.ParamFields = new ParamField[]
                                              	{
                                              		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                              		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                              		new ParamField(":OPERATEDATE","OPERATEDATE"),
                                              		new ParamField(":OPERATORID","OPERATORID"),
                                              		new ParamField(":ACCOUNTSTYPE","ACCOUNTSTYPE"),
                                              		new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                                              		new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                                              		new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
                                              		new ParamField(":LOWMONEYPAY","LOWMONEYPAY"),
                                              		new ParamField(":CANCELMARK","CANCELMARK"),
                                              		new ParamField(":INHOSID","INHOSID"),
                                              		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                              		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                              		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                              		new ParamField(":BILLID","BILLID"),
                                              		new ParamField(":ITEMID","ITEMID"),
                                              		new ParamField(":UNITPRICE","UNITPRICE"),
                                              		new ParamField(":AMOUNT","AMOUNT"),
                                              		new ParamField(":MONEY","MONEY"),
                                              		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                              		new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                              		new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                              		new ParamField(":OCCURDATE","OCCURDATE"),
                                              		new ParamField(":CANCELDETAILACCOUNTID","CANCELDETAILACCOUNTID"),
                                              		new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK"),
                                              		new ParamField(":UNITECODE","UNITECODE"),
                                              		new ParamField(":UNITENAME","UNITENAME")
                                              	};
                            // A zero count means no database row carried the row's key values, so
                            // the edit is not applied and the remaining changed rows are not
                            // processed.
                            rowAffected = data.ExecuteNonQuery(dr, sql);
                            if (rowAffected == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
		}

        //on entity deleted
		public void deleteEntity(DataSet entityData)
		{
			// Deletes by key for every row in the table, whatever its RowState; only INHOSID,
			// CURRENTINHOSMARK, DETAILACCOUNTID and CANCELMARK are bound from each row, and its
			// other columns play no part.
			try 
			{   
                SqlStruct sql  = new SqlStruct();    
                // The key is four columns, including CANCELMARK, so a cancelled line and a line
                // that is not cancelled with the same DETAILACCOUNTID are separate rows.
                sql.SqlString = "DELETE FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK ";
			    sql.ParamFields = new ParamField[]
			    {
			        new ParamField(":INHOSID","INHOSID"),
			        new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
			        new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
			       new ParamField(":CANCELMARK","CANCELMARK")
			    };


			    int result;
                foreach (DataRow dr in entityData.Tables["H_LEAVEHOSCHARGE_DETAIL"].Rows)
                {
                    // A row whose key matches nothing counts as a failure, so deleting the same
                    // line twice fails on the second call and stops the rows after it. Only a
                    // count of zero is checked.
                    result = this.data.ExecuteNonQuery(dr, sql);
                    if(result == 0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("数据删除失败!");  
					}
				}
			}
			catch (Exception e) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
			}
		}

		#endregion Business Logic Methods

		#region database access methods

			#region FindByPrimaryKey method

			/// <summary>
			/// public interface for calling find methods
			/// </summary>
			/// <param name="strKeyValue"></param>
			/// <returns></returns>
			public DataSet FindByPrimaryKey( object strKeyValue )
			{

				try
				{
					// This overload always returns null.
					return null;
				}
				catch (Exception e)
				{
					throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
				}
			}


			/// <summary>
			/// private method for find by primary key
			/// </summary>
			/// <param name="KeyValue"></param>
			/// <returns></returns>
            public DataSet FindByPrimaryKey( ArrayList KeyValue )
			{
				// Loads by the same four-column key used by updateEntity and deleteEntity. An
				// ArrayList with fewer than four items makes the indexing below throw
				// ArgumentOutOfRangeException, which is rewrapped as LogonException.
				try
				{
                    SqlStruct sql = new SqlStruct();          
                    
                    string strQuery = "";
                    

                    strQuery = "SELECT * from H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK ";
				    QueryParameterCollection inPara  = new QueryParameterCollection(4);
                    // KeyValue must hold the four key values in this order: INHOSID,
                    // CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK.
                    inPara.Add(":INHOSID",KeyValue[0]);
                    inPara.Add(":CURRENTINHOSMARK",KeyValue[1]);
                    inPara.Add(":DETAILACCOUNTID",KeyValue[2]);
                    inPara.Add(":CANCELMARK",KeyValue[3]);
                    // The result is a typed LeaveHosChargeDetailData filled under the table name
                    // H_LEAVEHOSCHARGE_DETAIL, the name that insertEntity, updateEntity and
                    // deleteEntity look up, so a loaded row can be edited and handed back to those
                    // methods.
                    LeaveHosChargeDetailData leaveHosChargeDetailData = new LeaveHosChargeDetailData();
                    data.ExecuteDataset(strQuery, inPara, leaveHosChargeDetailData,"H_LEAVEHOSCHARGE_DETAIL");
                    return leaveHosChargeDetailData;
				}
				catch (Exception e)
				{
					throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
				}
			}

            #endregion FindByPrimaryKey method

            

            /// <summary>
            /// find all LeaveHosChargeDetail
            /// </summary>
            /// <returns>LeaveHosChargeDetailData</returns>
            public DataSet FindAll()
            {
                try
                {
                    // Reads the whole table with no filter, so the result grows with every charge
                    // line stored; the rows go into the typed DataSet under the table name the
                    // write methods expect.
                    string strQuery = "SELECT * FROM H_LEAVEHOSCHARGE_DETAIL";
                    LeaveHosChargeDetailData leaveHosChargeDetailData = new LeaveHosChargeDetailData();
                    // This ExecuteDataset overload takes no parameter collection because the
                    // statement has no placeholders.
                    data.ExecuteDataset(strQuery, leaveHosChargeDetailData,"H_LEAVEHOSCHARGE_DETAIL");
                    return leaveHosChargeDetailData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }
            /// <summary>
            /// Find by InHosID
            /// </summary>
            /// <param name="strInHosID"></param>
            /// <returns></returns>
            public DataSet FindByInHosID(string strInHosID)
            {
                try
                {
                    // Filters on INHOSID alone, so lines with every CURRENTINHOSMARK value of that
                    // ID, cancelled or not, come back together.
                    string strQuery = "SELECT * FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID =:INHOSID";
                    QueryParameterCollection inPara = new QueryParameterCollection(1);
                    inPara.Add(":INHOSID",strInHosID);

                    LeaveHosChargeDetailData LeaveHosChargeData = new LeaveHosChargeDetailData();
                    data.ExecuteDataset(strQuery,inPara,LeaveHosChargeData,"H_LEAVEHOSCHARGE_DETAIL");
                    return LeaveHosChargeData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
                }
            }
         
            /// <summary>
            ///根据住院号查询
            /// </summary>
            /// <param name="strInHosID"></param>
            /// <returns></returns>
            public DataSet FindByInHosID(string strInHosID,int currentMark)
            {
                try
                {
                    // An inner join on ITEMID: a charge line whose ITEMID has no D_SUMMARY_INFO
                    // row is left out, and a line that matches several summary rows comes back
                    // once per match. The columns of both tables are loaded into the table named
                    // H_LEAVEHOSCHARGE_DETAIL.
                    string strQuery = "SELECT H_LEAVEHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.* FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID =:INHOSID AND H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID";
                    QueryParameterCollection inPara = new QueryParameterCollection(1);
                    inPara.Add(":INHOSID",strInHosID);

                    LeaveHosChargeDetailData LeaveHosChargeData = new LeaveHosChargeDetailData();
                    data.ExecuteDataset(strQuery,inPara,LeaveHosChargeData,"H_LEAVEHOSCHARGE_DETAIL");
                    return LeaveHosChargeData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
                }
            }

            /// <summary>
            ///根据住院号查询未退费的费用信息
            /// </summary>
            /// <param name="strInHosID"></param>
            /// <returns></returns>
            public DataSet FindFeeNoRefundmentByInHosID(string strInHosID, int currentMark)
            {
                try
                {
                    // Only lines that are not cancelled, ordered by DETAILACCOUNTID.
                    string strQuery = @"SELECT H_LEAVEHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.* FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID =:INHOSID "+ 
                                         " AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTMARK " +
                                         " AND H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK=0 "+
                                         " ORDER BY H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID ";
                    // Two placeholders: :CURRENTMARK is bound to currentMark and compared with
                    // CURRENTINHOSMARK, so only one admission mark of the patient is read.
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID",strInHosID);
                    inPara.Add(":CURRENTMARK", currentMark);

                    LeaveHosChargeDetailData LeaveHosChargeData = new LeaveHosChargeDetailData();
                    // The joined columns go into the typed DataSet under the usual table name, and
                    // only lines whose ITEMID is found in D_SUMMARY_INFO appear.
                    data.ExecuteDataset(strQuery,inPara,LeaveHosChargeData,"H_LEAVEHOSCHARGE_DETAIL");
                    return LeaveHosChargeData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
                }
            }

            /// <summary>
            ///根据住院号查询退费记录
            /// </summary>
            /// <param name="strInHosID"></param>
            /// <returns></returns>
            public DataSet FindRecordRefundmentByInHosID(string strInHosID, int currentMark)
            {
                try
                {
                    // One admission's lines with CANCELMARK 0, joined to D_SUMMARY_INFO on ITEMID
                    // and sorted by DETAILACCOUNTID, so the rows come back in detail-number order.
                    string strQuery = @" SELECT H_LEAVEHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.* FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID =:INHOSID " +
                                      " AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTMARK " +
                                      " AND H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                      " AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK=0 " +
                                      " ORDER BY H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID ";
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", strInHosID);
                    inPara.Add(":CURRENTMARK", currentMark);

                    LeaveHosChargeDetailData LeaveHosChargeData = new LeaveHosChargeDetailData();
                    // Filled under H_LEAVEHOSCHARGE_DETAIL in the typed DataSet, the same table
                    // name the write methods look up.
                    data.ExecuteDataset(strQuery, inPara, LeaveHosChargeData, "H_LEAVEHOSCHARGE_DETAIL");
                    return LeaveHosChargeData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
		    /// 获得住院发药详细十种费用统计。
            /// </summary>
            /// <param name="inhosID">住院ID</param>
            /// <param name="currentMark">住院标识</param>
            /// <param name="inhosRebateID">住院优惠类型</param>
            /// <returns>1,药品基本剂型 2,药品基本用量 3,药品用量单位 4,物价零售价。5,总量 6,药品合计 7,费用优惠类型</returns>
            public DataSet getChargeDetailByLeechdom(string inhosID, int currentMark, string inhosRebateID)
            {
                try
                {
                    string strQuery = string.Empty;
                    // A new untyped DataSet receives the grouped report rows, not the typed
                    // LeaveHosChargeDetailData.
                    DataSet ds = new DataSet();
                    // Both branches inner-join to a rate table on @REBATEID, T_MATERIA_COST for
                    // drugs and T_CHECK_COST for charges, so a line whose type has no rate row for
                    // that rebate type is missing from the result rather than shown at a zero
                    // rate. The charge branch also needs a T_PATIENT_INFO row for the line's
                    // DIAGNOSEID.
                    QueryParameterCollection inPara = new QueryParameterCollection(3);
                    // SELFMONEY is MONEY * SELFRATE and MEDICAREMONEY is the remainder. For
                    // example, 200 at 0.3 gives 60 and 140. The drug branch takes only
                    // LEECHDOMSTATE 0. The charge branch takes only lines that are not cancelled
                    // and whose ACCOUNTSTYPE is not '划价'. Matching rows are then summed by item,
                    // price and rate.
                    strQuery = @" SELECT CURRENCYNAME,SPECS,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT,
                                 SUM(MONEY) AS MONEY,MEDICARECLASS,SUM(INMEDICAREMONEY) AS INMEDICAREMONEY, 
                                 SUM(SELFMONEY) AS SELFMONEY,SUM(MEDICAREMONEY) AS MEDICAREMONEY,MEDICAREPRICEFIXING,
                                 SELFRATE,LEECHDOMCLASS,NMEDICARETYPE,TYPE 
                                  FROM 
                                  ( 
                                  SELECT B.CURRENCYNAME,C.SPECS,C.UNIT,A.UNITPRICE, 
                                  A.AMOUNT,A.MONEY,D.MEDICARECLASS,A.MONEY AS INMEDICAREMONEY, 
                                  A.MONEY*E.SELFRATE AS SELFMONEY,A.MONEY*(1-E.SELFRATE) AS MEDICAREMONEY, 
                                  C.TOPRETAILPRICE MEDICAREPRICEFIXING, 
                                  E.SELFRATE,B.LEECHDOMCLASS,A.NMEDICARETYPE,'药品' AS TYPE 
                                  FROM H_LEAVEHOSLEECHDOM_RECORD A,T_CODEX B,T_CODEX_DETAIL C,T_MEDICARE_CLASS D,T_MATERIA_COST E 
                                  WHERE INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK 
                                  AND 
                                  A.MEDICARETYPE=D.MEDICAREID AND D.MEDICAREID=E.MATERIAID AND A.MEDICARETYPE=E.MATERIAID AND E.REBATEID=@REBATEID AND 
                                  (LEECHDOMSTATE=0) AND 
                                  A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO 
                                  UNION ALL 
                                  SELECT B.CHARGEITEM AS CURRENCYNAME,B.SUMMARY AS SPECS,B.UNIT,A.UNITPRICE,A.AMOUNT,A.MONEY,D.CHECKTYPE AS MEDICARECLASS,A.MONEY AS INMEDICAREMONEY, 
                                  A.MONEY*E.SELFRATE AS SELFMONEY,A.MONEY*(1-E.SELFRATE) AS MEDICAREMONEY,B.MEDICAREPRICEFIXING,E.SELFRATE,'医材' LEECHDOMCLASS,'' AS NMEDICARETYPE, 
                                  '非药品' AS TYPE 
                                  FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_PATIENT_INFO C,T_CHECK_TYPE D,T_CHECK_COST E 
                                  WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 
                                  AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND E.REBATEID=@REBATEID 
                                  AND
	                                  A.DIAGNOSEID=C.DIAGNOSEID AND A.ACCOUNTSTYPE<>'划价' ) T 
                                  GROUP BY CURRENCYNAME,SPECS,UNIT,UNITPRICE,MEDICARECLASS,MEDICAREPRICEFIXING,SELFRATE,LEECHDOMCLASS,NMEDICARETYPE,TYPE 
                                  ORDER BY CURRENCYNAME";

                    // @INHOSID, @CURRENTINHOSMARK and @REBATEID each appear in both branches of
                    // the UNION ALL and are added once here.
                    inPara.Add("@INHOSID", inhosID);
                    inPara.Add("@REBATEID", inhosRebateID);
                    inPara.Add("@CURRENTINHOSMARK", currentMark);
                    // The grouped rows land under the table name H_LEAVEHOSCHARGE_DETAIL but carry
                    // report columns such as CURRENCYNAME, SELFMONEY and TYPE, not the charge-line
                    // columns the write methods bind from. TYPE is '药品' for the drug branch and
                    // '非药品' for the charge branch, and being in GROUP BY it keeps the two kinds in
                    // separate rows.
                    data.ExecuteDataset(strQuery, inPara, ds, "H_LEAVEHOSCHARGE_DETAIL");
                    return ds;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }

            }

            /// <summary>
            /// 根据住院ID号查询未退费的费用记录
            /// </summary>
            /// <param name="InHosID">住院号</param>
            /// <returns></returns>
            public DataSet GetMidAccountChargeDataByInHosID(string InHosID)
            {
                try
                {
                    // The join on H_BALANCE_RECORD keeps lines of any admission of this INHOSID
                    // that has a balance record with OPERATETYPE 1 and MIDACCOUNTMARK 1, matched
                    // on CURRENTINHOSMARK. A charge line appears once for each such balance
                    // record, so two qualifying records for one admission return each of its lines
                    // twice.
                    LeaveHosChargeDetailData AccountData = new LeaveHosChargeDetailData();

                    string strQuery = "";
                    // Use a parameterized query to prevent SQL injection attacks!
                    strQuery = @"SELECT H_LEAVEHOSCHARGE_DETAIL.* FROM H_LEAVEHOSCHARGE_DETAIL,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID " +
                                 " AND CANCELMARK=0 AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID "+
                                 " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK " +
                                 " AND H_BALANCE_RECORD.OPERATETYPE = 1 " +
                                 " AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1";
                    // One placeholder, bound to InHosID and compared with
                    // H_BALANCE_RECORD.INHOSID; the join carries the same value over to the charge
                    // lines.
                    QueryParameterCollection inPara = new QueryParameterCollection(1);
                    inPara.Add(":INHOSID", InHosID);
                    data.ExecuteDataset(strQuery, inPara, AccountData, "H_LEAVEHOSCHARGE_DETAIL");
                    return AccountData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            //on entity updated
            public void updateCancelEntity(DataSet entityData)
            {
                try
                {
                    // Every changed row runs the same UPDATE, whether it was added, modified or
                    // deleted in the DataSet; no RowState test is made, so an added row only
                    // succeeds when a database row with its key already exists.
                    var rowAffected = 0;
                    var sql = new SqlStruct();
                    foreach (DataRow dr in entityData.GetChanges().Tables["H_LEAVEHOSCHARGE_DETAIL"].Rows)
                    {
                        // WHERE uses three key columns without CANCELMARK, and CANCELMARK sits in
                        // the SET list, so this statement can switch a line between cancelled and
                        // not cancelled. A cancelled and a non-cancelled row that share the three
                        // key values are both updated. UNITECODE and UNITENAME are not in the SET
                        // list and keep their stored values.
                        sql.SqlString = "UPDATE H_LEAVEHOSCHARGE_DETAIL" +
                                            " SET OCCUROFFICEID=:OCCUROFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,ACCOUNTSTYPE=:ACCOUNTSTYPE,CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTPAY=:DISCOUNTPAY,LOWMONEYPAY=:LOWMONEYPAY,DIAGNOSEID=:DIAGNOSEID,BILLID=:BILLID,ITEMID=:ITEMID,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,EXECOFFICEID=:EXECOFFICEID,MEDICARETYPE=:MEDICARETYPE,OCCURDATE=:OCCURDATE,CANCELDETAILACCOUNTID=:CANCELDETAILACCOUNTID,CANCELMARK=:CANCELMARK,ESCAPECHARGEMARK=:ESCAPECHARGEMARK " +
                                            	" WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                        // 25 entries, one per placeholder: the 22 SET columns followed by the
                        // three WHERE keys.
                        sql.ParamFields = new ParamField[]
                                              	{
                                              		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                              		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                              		new ParamField(":OPERATEDATE","OPERATEDATE"),
                                              		new ParamField(":OPERATORID","OPERATORID"),
                                              		new ParamField(":ACCOUNTSTYPE","ACCOUNTSTYPE"),
                                              		new ParamField(":CASHDEFRAY","CASHDEFRAY"),
                                              		new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY"),
                                              		new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
                                              		new ParamField(":LOWMONEYPAY","LOWMONEYPAY"),
                                              		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                              		new ParamField(":BILLID","BILLID"),
                                              		new ParamField(":ITEMID","ITEMID"),
                                              		new ParamField(":UNITPRICE","UNITPRICE"),
                                              		new ParamField(":AMOUNT","AMOUNT"),
                                              		new ParamField(":MONEY","MONEY"),
                                              		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                              		new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                              		new ParamField(":MEDICARETYPE","MEDICARETYPE"),
                                              		new ParamField(":OCCURDATE","OCCURDATE"),
                                              		new ParamField(":CANCELDETAILACCOUNTID","CANCELDETAILACCOUNTID"),
                                              		new ParamField(":CANCELMARK","CANCELMARK"),
                                              		new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK"),
                                              		new ParamField(":INHOSID","INHOSID"),
                                              		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                              		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
                                              	};
                        // Zero means no stored line has the row's INHOSID, CURRENTINHOSMARK and
                        // DETAILACCOUNTID, which stops the loop with the error below.
                        rowAffected = data.ExecuteNonQuery(dr, sql);
                        if (rowAffected == 0)
                        {
                            throw new LogonException("数据更新失败!");
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
            /// 获得住院消费费用总和
            /// </summary>
            /// <param name="InHosID"></param>
            /// <param name="CurrentInHosMark"></param>
            /// <returns></returns>
            public decimal GetLeaveHosTotalConsumeMoney(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // COALESCE turns the NULL that SUM gives over no matching rows into 0, so an
                    // admission with no lines yields 0 instead of DBNull, which Convert.ToDecimal
                    // cannot convert. No CANCELMARK filter is applied: lines of 100 and 250.50 sum
                    // to 350.50 whether or not either is marked cancelled.
                    string strQuery = "";
                    // Use a parameterized query to prevent SQL injection attacks!
                    strQuery = "SELECT COALESCE(SUM(MONEY),0) FROM H_LEAVEHOSCHARGE_DETAIL "
                               + "WHERE H_LEAVEHOSCHARGE_DETAIL.INHOSID=:INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTINHOSMARK";
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", InHosID);
                    inPara.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                    // If ExecuteScalar hands back null, Convert.ToDecimal yields 0.
                    decimal tatal = System.Convert.ToDecimal(data.ExecuteScalar(strQuery, inPara));

                    return tatal;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }
  
            /// <summary>
            /// 更新药品中间表 2010-12-03
            /// </summary>
            /// <param name="entityData"></param>
            public void UpdataStorageMidstRefund(EntityData.His.Inpatient.LeaveHosLeechdomDetailData entityData)
            {
                // Each row of entityData.Tables[0] must supply LEECHDOMNO, STOREROOMID,
                // LEECHDOMBATCH, AMOUNT, BUYPRICE, WHOLESALEPRICE and RETAILPRICE; these are the
                // only columns read from it.
                string sql;//声明sql语句
                int iNum;//声明数量
                int MedicineUnits;//声明转换比
                string period;//声明期号
                // Read once before the loop, so every ledger row written by one call gets the same
                // ENDTIME, and a newly inserted row gets it as UPTIME too.
                DateTime EndDT = DateTime.Now;//取当前时间

                QueryParameterCollection inPara = null;//获取参数
                try
                {
                    // The period is the current day's date, so the ledger holds one row per day
                    // for each storeroom, drug code and batch. The first return of the day creates
                    // that row, and later returns on the same day add to it.
                    period = DateTime.Today.ToString("yyyy-MM-dd");//取"年-月-日"
                    // One parameter collection serves the stock lookup for each row in the loop;
                    // it is cleared before each use so the three values from the previous row do
                    // not linger.
                    inPara = new QueryParameterCollection();
                    // Both helper DAOs are built on this class's data field, so their statements
                    // go through the same IDataAccess.
                    BusinessMidstDAO Din = new BusinessMidstDAO(data);
                    // The first pass clears this empty instance; after that the variable holds
                    // whatever FindBusinessMidst returned for the previous row, which the clear at
                    // the top of each pass empties before the next lookup replaces it.
                    BusinessMidstData inMidstData = new BusinessMidstData();
                    CodexChildDAO CCDAO = new CodexChildDAO(data);
                    DataRow inMidstRow = null;
                    foreach (DataRow dataRow in entityData.Tables[0].Rows)
                    {
                        // The change ratio is the divisor in every buy and wholesale money figure
                        // below.
                        MedicineUnits = CCDAO.GetChangeRatio(dataRow["LEECHDOMNO"].ToString());//根据药剂编码获取物价编码的ChangeRatio值

                        inMidstData.Tables[0].Clear();
                        // The lookup key is the period, the storeroom, the drug code and the
                        // batch. The DataSet it returns replaces the one that was cleared above.
                        inMidstData = (BusinessMidstData)Din.FindBusinessMidst(period, dataRow["STOREROOMID"].ToString(), dataRow["LEECHDOMNO"].ToString(), dataRow["LEECHDOMBATCH"].ToString());//在中间表里查看是否有相关数据登入
                        // When a day row exists the return is added to its totals; otherwise a new
                        // day row is seeded from the current stock and inserted.
                        if (inMidstData.Tables[0].Rows.Count > 0)//如果有，则修改
                        {
                            // Only the first matching row is changed; if the lookup returned
                            // several, the others stay as they were.
                            inMidstRow = inMidstData.Tables[0].Rows[0];//获取中间表信息行
                            // BeginEdit and EndEdit bracket the five assignments so they are
                            // committed to the row as a single edit.
                            inMidstRow.BeginEdit();//开始编辑
                            inMidstRow["WITHDRAWOUTAMOUNT"] = Convert.ToDecimal(inMidstRow["WITHDRAWOUTAMOUNT"]) + Convert.ToDecimal(dataRow["AMOUNT"]);//退药药品数量
                            // The buy and wholesale money divide AMOUNT by the change ratio before
                            // multiplying by the price, but the retail money multiplies AMOUNT
                            // directly. For example, AMOUNT 20, ratio 10 and BUYPRICE 5 give 20 /
                            // 10 * 5 = 10 added to the buy money.
                            inMidstRow["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(inMidstRow["WITHDRAWOUTBUYMONEY"]) + Convert.ToDecimal(dataRow["AMOUNT"]) / MedicineUnits * Convert.ToDecimal(dataRow["BUYPRICE"]);//退药药品进价
                            // Same conversion as the buy money: with ratio 10 and WHOLESALEPRICE
                            // 6, an AMOUNT of 20 adds 20 / 10 * 6 = 12. A ratio of 0 makes this
                            // division and the one above throw DivideByZeroException, which ends
                            // the loop and is rewrapped.
                            inMidstRow["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(inMidstRow["WITHDRAWOUTWHOLESALEMONEY"]) + Convert.ToDecimal(dataRow["AMOUNT"]) / MedicineUnits * Convert.ToDecimal(dataRow["WHOLESALEPRICE"]);//退药药品批发价
                            // Retail money uses AMOUNT without the ratio: an AMOUNT of 20 at
                            // RETAILPRICE 1.5 adds 30.
                            inMidstRow["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(inMidstRow["WITHDRAWOUTRETAILMONEY"]) + Convert.ToDecimal(dataRow["AMOUNT"]) * Convert.ToDecimal(dataRow["RETAILPRICE"]);//退药药品零售价
                            inMidstRow["ENDTIME"] = EndDT;//终止时间
                            inMidstRow.EndEdit();//结束编辑
                            // Hands the DataSet with the one edited row to
                            // BusinessMidstDAO.updateEntity, one write per source row.
                            Din.updateEntity(inMidstData);
                        }
                        else//如果没有，则增加记录
                        {

                            // Reads the stock on hand for the storeroom, drug code and batch,
                            // which seeds the opening balance of the new day row.
                            sql = @"SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID " 
                                          + "AND BATCHSERIAL=:BATCHSERIAL";
                            inPara.Clear();
                            inPara.Add(":OFFICEID", dataRow["STOREROOMID"]);
                            inPara.Add(":LEECHDOMNO", dataRow["LEECHDOMNO"]);
                            inPara.Add(":BATCHSERIAL", dataRow["LEECHDOMBATCH"]);
                            // Convert.ToInt32 yields 0 when the scalar is null, so a drug with no
                            // stock row starts from 0 and the opening balance below comes out
                            // negative, for example 0 - 20 = -20.
                            iNum = Convert.ToInt32(data.ExecuteScalar(sql, inPara));
                            // The opening balance is the stock on hand less the returned amount.
                            // For example, a stock of 100 with 20 returned gives 80.
                            iNum = iNum - Convert.ToInt32(dataRow["AMOUNT"]);//iNum此时代表结余数
                            // Here inMidstData is the lookup result with no rows; the table is
                            // emptied anyway and its schema supplies the columns for NewRow.
                            inMidstData.Tables[0].Clear();
                            inMidstRow = inMidstData.Tables[0].NewRow();
                            // PERIOD is the yyyy-MM-dd text of today, the same value used in the
                            // lookup, so a later return on the same day finds this row.
                            inMidstRow["PERIOD"] = period;//统计时间期号
                            inMidstRow["OFFICEID"] = dataRow["STOREROOMID"];//药房ID
                            inMidstRow["LEECHDOMNO"] = dataRow["LEECHDOMNO"];//药品药剂编码
                            inMidstRow["BATCHSERIAL"] = dataRow["LEECHDOMBATCH"];//药品批号
                            inMidstRow["BUYPRICE"] = dataRow["BUYPRICE"];//进价
                            inMidstRow["WHOLESALEPRICE"] = dataRow["WHOLESALEPRICE"];//批发价
                            inMidstRow["RETAILPRICE"] = dataRow["RETAILPRICE"];//零售价
                            inMidstRow["UPAMOUNT"] = iNum;//期初药品药剂数量
                            // The opening amounts use the same conversion as the return amounts:
                            // divide by the ratio for buy and wholesale money, and use the raw
                            // amount for retail money.
                            inMidstRow["UPBUYMONEY"] = ((decimal)iNum / MedicineUnits) * Convert.ToDecimal(dataRow["BUYPRICE"]);//期初药品进价
                            // An opening stock of 80 at ratio 10 and WHOLESALEPRICE 4 gives 80 /
                            // 10 * 4 = 32. The cast to decimal keeps the division from being
                            // integer division, so 85 / 10 gives 8.5, not 8.
                            inMidstRow["UPWHOLESALEMONEY"] = ((decimal)iNum / MedicineUnits) * Convert.ToDecimal(dataRow["WHOLESALEPRICE"]);//期初药品批发价
                            // Retail opening money uses the raw count: 80 at RETAILPRICE 1.5 gives
                            // 120.
                            inMidstRow["UPRETAILMONEY"] = iNum * Convert.ToDecimal(dataRow["RETAILPRICE"]);//期初药品零售价
                            // Every in, out, discard, withdraw-in, move, adjust and price-adjust
                            // column starts at zero, so the new row records only the opening
                            // balance and this return.
                            inMidstRow["INAMOUNT"] = 0;//入库药品药剂数量
                            inMidstRow["INBUYMONEY"] = 0;//入库药品进价
                            inMidstRow["INWHOLESALEMONEY"] = 0;//入库药品批发价
                            inMidstRow["INRETAILMONEY"] = 0;//入库药品零售价
                            inMidstRow["OUTAMOUNT"] = 0;//出库药品药剂数量
                            inMidstRow["OUTBUYMONEY"] = 0;//出库药品进价
                            inMidstRow["OUTWHOLESALEMONEY"] = 0;//出库药品批发价
                            inMidstRow["OUTRETAILMONEY"] = 0;//出库药品零售价
                            inMidstRow["DISCARDAMOUNT"] = 0;//报损药品药剂数量
                            inMidstRow["DISCARDBUYMONEY"] = 0;//报损药品进价
                            inMidstRow["DISCARDWHOLESALEMONEY"] = 0;//报损药品批发价
                            inMidstRow["DISCARDRETAILMONEY"] = 0;//报损药品零售价
                            inMidstRow["WITHDRAWINAMOUNT"] = 0;//退货药品药剂数量
                            inMidstRow["WITHDRAWINBUYMONEY"] = 0;//退货药品进价
                            inMidstRow["WITHDRAWINWHOLESALEMONEY"] = 0;//退货药品批发价
                            inMidstRow["WITHDRAWINRETAILMONEY"] = 0;//退货药品零售价
                            // The return columns use the same formulas as the update branch above,
                            // so the first return of the day and later ones are valued alike.
                            inMidstRow["WITHDRAWOUTAMOUNT"] = dataRow["AMOUNT"];//退药药品药剂数量
                            inMidstRow["WITHDRAWOUTBUYMONEY"] = Convert.ToDecimal(dataRow["AMOUNT"]) / MedicineUnits * Convert.ToDecimal(dataRow["BUYPRICE"]);//退药药品进价
                            inMidstRow["WITHDRAWOUTWHOLESALEMONEY"] = Convert.ToDecimal(dataRow["AMOUNT"]) / MedicineUnits * Convert.ToDecimal(dataRow["WHOLESALEPRICE"]);//退药药品批发价
                            inMidstRow["WITHDRAWOUTRETAILMONEY"] = Convert.ToDecimal(dataRow["AMOUNT"]) * Convert.ToDecimal(dataRow["RETAILPRICE"]);//退药药品零售价
                            inMidstRow["MOVEINAMOUNT"] = 0;//移入药品药剂数量
                            inMidstRow["MOVEINBUYMONEY"] = 0;//移入药品进价
                            inMidstRow["MOVEINWHOLESALEMONEY"] = 0;//移入药品批发价
                            inMidstRow["MOVEINRETAILMONEY"] = 0;//移入药品零售价
                            inMidstRow["MOVEOUTAMOUNT"] = 0;//移出药品药剂数量
                            inMidstRow["MOVEOUTBUYMONEY"] = 0;//移出药品进价
                            inMidstRow["MOVEOUTWHOLESALEMONEY"] = 0;//移出药品批发价
                            inMidstRow["MOVEOUTRETAILMONEY"] = 0;//移出药品零售价
                            inMidstRow["ADJUSTAMOUNT"] = 0;//调整药品药剂数量
                            inMidstRow["ADJUSTBUYMONEY"] = 0;//调整药品进价
                            inMidstRow["ADJUSTWHOLESALEMONEY"] = 0;//调整药品批发价
                            inMidstRow["ADJUSTRETAILMONEY"] = 0;//调整药品零售价
                            inMidstRow["ADJUSTPRICEAMOUNT"] = 0;//调价药品药剂数量
                            inMidstRow["ADJUSTPRICEBUYMONEY"] = 0;//调价药品进价
                            inMidstRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;//调价药品批发价
                            inMidstRow["ADJUSTPRICERETAILMONEY"] = 0;//调价药品零售价
                            inMidstRow["DOWMAMOUNT"] = 0;//药品药剂数量
                            inMidstRow["DOWMBUYMONEY"] = 0;//药品进价
                            inMidstRow["DOWNWHOLESALEMONEY"] = 0 ;//批发药品批发价
                            inMidstRow["DOWNRETAILMONEY"] = 0;//批发药品零售价
                            // UPTIME and ENDTIME both take the time captured at the start of the
                            // call.
                            inMidstRow["UPTIME"] = EndDT;//上次最后操作时间
                            inMidstRow["ENDTIME"] = EndDT;//终止时间
                            // The new row is added to a cleared table, so insertEntity inserts
                            // only this one ledger row.
                            inMidstData.Tables[0].Rows.Add(inMidstRow);//将新行添加到表
                            // Hands the one-row DataSet to BusinessMidstDAO.insertEntity. A later
                            // source row with the same storeroom, drug code and batch runs its
                            // lookup after this insert and can find this row and add to it.
                            Din.insertEntity(inMidstData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch covers the whole loop, so ledger rows already updated or inserted
                    // for earlier source rows are not undone here when a later one fails.
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }                                
            }

            /// <summary>
            /// 获得住院费用明细。
            /// </summary>
            /// <param name="InHosID"></param>
            /// <param name="CurrentInHosMark"></param>
            /// <returns>INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,ITEMID,</returns>
            public DataSet GetChargeDataByInHosID(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // Non-cancelled lines of one admission, with no joins, loaded into the typed
                    // DataSet under the table name the write methods use, so the result can be
                    // edited and saved back.
                    LeaveHosChargeDetailData AccountData = new LeaveHosChargeDetailData();

                    string strQuery = "";
                    // Use a parameterized query to prevent SQL injection attacks!
                    strQuery = @"SELECT H_LEAVEHOSCHARGE_DETAIL.* FROM H_LEAVEHOSCHARGE_DETAIL WHERE H_LEAVEHOSCHARGE_DETAIL.INHOSID=:INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTINHOSMARK AND CANCELMARK=0";
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", InHosID);
                    inPara.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, AccountData, "H_LEAVEHOSCHARGE_DETAIL");
                    return AccountData;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            ///
            /// <summary>
            /// 获得树型根节点需要数据集</summary>
            /// <param name="dsInHos">病人姓名、床号; out参数</param>
            /// <param name="dsOffice">科室数据集; out参数</param>
            public void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice)
            {
                try
                {
                    // Two independent queries fill separate DataSets; the out parameters are
                    // assigned only after both succeed, and on failure the method throws instead
                    // of returning.
                    DataSet dsO = new DataSet();
                    DataSet dsP = new DataSet();
                    string strQuery = "";

                    //查询科室信息
                    strQuery = "SELECT DISTINCT INHOSOFFICEID,T_OFFICE.OFFICE FROM H_LEAVEHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID";
                    // Lists every distinct INHOSOFFICEID found in H_LEAVEHOS_RECORD that has a
                    // T_OFFICE row, with no state filter, so it can include offices that have no
                    // patient in the second result.
                    data.ExecuteDataset(strQuery, dsO);

                    //查询住院病人信息
                    strQuery = "SELECT H_LEAVEHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
                        + "FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,H_LEAVEHOSCHARGE_DETAIL "
                        + " WHERE H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                        + "and H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID "
                        + "and H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        + "and H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE not like '%" + "滚动" + "%' "
                        + "and H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0 " //没有退费的费用
                        +"and H_LEAVEHOS_RECORD.INHOSSTATE = 1 " //在院病人
                        + "GROUP BY H_LEAVEHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID ORDER BY H_LEAVEHOS_RECORD.INHOSID";
                    // The patient query joins each admission to its charge lines only to require
                    // at least one non-cancelled line whose ACCOUNTSTYPE does not contain '滚动';
                    // GROUP BY then collapses the many line matches into one row per patient and
                    // bed, sorted by INHOSID. The '滚动' text is a fixed literal, not caller input.
                    data.ExecuteDataset(strQuery, dsP);

                    dsInHos = dsP;
                    dsOffice = dsO;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
            /// 获取在院病人的费用信息
            /// </summary>
            /// <param name="InHosID"></param>
            /// <param name="CurrentInHosMark"></param>
            /// <returns></returns>
            public DataSet GetLeaveHosChargeByInHosID(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // Inner joins with D_SUMMARY_INFO on ITEMID, T_OFFICE on EXECOFFICEID and
                    // T_OPERATOR on OPERATORID drop any line lacking one of those matches. Lines
                    // of the given admission with CANCELMARK 0 and an ACCOUNTSTYPE not containing
                    // '滚动' are kept, with EXECOFFICE and OPERATORNAME added for display.
                    DataSet dsChargeDetail = new DataSet();
                    string strQuery = "";
                    strQuery = @"SELECT H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,
                                H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,
                                H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,
                                H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,
                                H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,
                                H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,
                                H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,
                                H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,
                                D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME 
                                from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR WHERE INHOSID=:INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK =:CURRENTINHOSMARK AND CANCELMARK=0
                                And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID And H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE not like '%滚动%'
                                AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID
                                AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID";
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", InHosID);
                    inPara.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, dsChargeDetail, "H_INHOSCHARGE_DETAIL");
                    // The table is named H_INHOSCHARGE_DETAIL, not H_LEAVEHOSCHARGE_DETAIL, so
                    // callers must look it up by that name.
                    return dsChargeDetail;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
            /// Office summary of discharge settlements between StartTime and EndTime. Unlike most
            /// methods here it has no try block, so database errors reach the caller unwrapped. The
            /// inner branches group per INHOSID and office, and the outer query adds those per
            /// office.
            /// </summary>
            public DataSet QuaryLeaveHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime)
            {
                string strQuery = string.Empty;
                QueryParameterCollection inPara;
                DataSet ds = new DataSet();

                // RETURNPATCHMONEY is MONEY + PERSONALMONEY - ADVANCEMONEY per office. For
                // example, 1000 + 200 - 1500 gives -300. Charge kinds whose name lacks '医' come
                // from the first branch with PERSONALMONEY and DISCOUNTPAY fixed at 0. Only
                // settlements with MIDACCOUNTMARK 0 and OPERATETYPE 3 inside the discharge date
                // range are counted.
                strQuery = @"SELECT INHOSOFFICE,ROUND(SUM(MONEY),2) AS MONEY,SUM(PERSONALMONEY) AS PERSONALMONEY,"+
                           "SUM(DISCOUNTPAY) AS DISCOUNTPAY,SUM(ADVANCEMONEY) AS ADVANCEMONEY,"+
                           "SUM(MONEY) + SUM(PERSONALMONEY) - SUM(ADVANCEMONEY) AS  RETURNPATCHMONEY,SUM(MARGINMONEY) AS MARGINMONEY "+
                           "FROM ("+
                           "SELECT H_LEAVEHOS_RECORD.INHOSID,A.OFFICE AS INHOSOFFICE,ROUND(SUM(H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY ),2)AS MONEY,"+
                           "0 AS PERSONALMONEY,0 AS DISCOUNTPAY,SUM(ADVANCEMONEY)AS ADVANCEMONEY,"+
                           "sum(H_BALANCE_RECORD.MARGINMONEY) as MARGINMONEY "+
                           "FROM H_LEAVEHOS_RECORD,T_OFFICE A,H_BALANCE_RECORD,S_CHARGE_KIND WHERE A.OFFICEID = INHOSOFFICEID "+
                           "AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "+
                           "AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "+
                           "AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "+
                           "AND S_CHARGE_KIND.CHARGEKIND NOT LIKE '%" + "医" + "%' "+
                           "AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE BETWEEN :STARTTIME AND :ENDTIME "+
                           "AND MIDACCOUNTMARK = 0  AND OPERATETYPE = 3 GROUP BY H_LEAVEHOS_RECORD.INHOSID,A.OFFICE "+
                           "UNION ALL "+
                           "SELECT H_LEAVEHOS_RECORD.INHOSID,A.OFFICE AS INHOSOFFICE,ROUND(SUM(H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY ),2)AS MONEY,"+
                           "SUM(PERSONALMONEY) AS PERSONALMONEY,SUM(H_BALANCE_RECORD.DISCOUNTPAY) AS DISCOUNTPAY,SUM(ADVANCEMONEY)AS ADVANCEMONEY,"+
                            "sum(H_BALANCE_RECORD.MARGINMONEY) as MARGINMONEY "+
                           "FROM H_LEAVEHOS_RECORD,T_OFFICE A,H_BALANCE_RECORD,S_CHARGE_KIND WHERE A.OFFICEID = INHOSOFFICEID "+
                           "AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "+
                           "AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "+
                           "AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "+
                           "AND S_CHARGE_KIND.CHARGEKIND LIKE '%" + "医" + "%' "+
                           "AND MIDACCOUNTMARK = 0  AND OPERATETYPE = 3 "+
                           "AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE BETWEEN :STARTTIME AND :ENDTIME "+
                           "GROUP BY H_LEAVEHOS_RECORD.INHOSID,A.OFFICE "+
                           ") T GROUP BY INHOSOFFICE";

                // :STARTTIME and :ENDTIME appear in both branches; BETWEEN includes both ends, so
                // a discharge dated exactly EndTime is counted.
                inPara = new QueryParameterCollection(2);
                inPara.Add(":STARTTIME",StartTime);
                inPara.Add(":ENDTIME",EndTime);

                // Loaded with no table name, so the name of the result table is left to
                // ExecuteDataset.
                data.ExecuteDataset(strQuery, inPara, ds);

                return ds;
            }

            /// <summary>
            /// Per-day totals by invoice item for one admission: DATE() drops the time of
            /// OPERATEDATE, so lines of 30 and 20 on the same day under one invoice item give one
            /// row of 50, and rows are sorted by day. No CANCELMARK filter is applied, and there is
            /// no try block, so errors reach the caller unwrapped.
            /// </summary>
            public DataSet QuaryLeaveHosChargeSort(string inHosID, int currentInhosMark)
            {
                string strQuery = string.Empty;
                QueryParameterCollection inPara;
                DataSet ds = new DataSet();

                strQuery = @"SELECT DATE(H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE) AS OPERATEDATE,"+ 
                            "T_INHOSINVOICEITEM.INVOICEITEM,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY "+
                            "FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_INHOSINVOICEITEM WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "+
                            "AND D_SUMMARY_INFO.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID AND INHOSID = :INHOSID "+
                            "AND CURRENTINHOSMARK=:CURRENTINHOSMARK " +
                            "GROUP BY DATE(H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE),T_INHOSINVOICEITEM.INVOICEITEM " +
                            "ORDER BY DATE(H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE)";

                inPara = new QueryParameterCollection(1);
                inPara.Add(":INHOSID", inHosID);
                inPara.Add(":CURRENTINHOSMARK", currentInhosMark);

                data.ExecuteDataset(strQuery, inPara, ds);
                return ds;
            }


            /// <summary>
            /// 获取某个病人的指定历史收费项目的费用信息
            /// </summary>
            /// <param name="InHosID">住院ID</param>
            /// <param name="CurrentInHosMark">住院标识</param>
            /// <returns>INHOSID,CURRENTINHOSMARK,INVOICEITEM,INVOICEID,MONEY</returns>
            public DataSet GetLeaveHosChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // Sums one admission's lines per invoice item through
                    // D_SUMMARY_INFO.INHOSINVOICEID; no CANCELMARK filter is applied, so cancelled
                    // lines are counted. Lines of 100 and 40 under one item give MONEY 140. A line
                    // whose item or invoice link is missing drops out through the inner joins.
                    DataSet dsChargeDetail = new DataSet();
                    string strQuery = "";

                    strQuery = @"  SELECT B.INHOSID,D.INVOICEID,D.INVOICEITEM ,SUM(B.MONEY) AS MONEY 
                                   FROM 
                                   H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO C,
                                   T_INHOSINVOICEITEM D
                                   WHERE 
                                   B.INHOSID= :INHOSID AND B.CURRENTINHOSMARK = :CURRENTINHOSMARK AND B.ITEMID = C.ITEMID  
                                   AND C.InHosInvoiceID= D.InvoiceID
                                   GROUP BY B.INHOSID,D.INVOICEID,D.INVOICEITEM";
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", InHosID);
                    inPara.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, dsChargeDetail, "H_LEAVEHOSCHARGE_DETAIL");
                    return dsChargeDetail;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
            ///  获得病人费用明细
            /// </summary>
            /// <param name="InHosID">住院ID</param>
            /// <param name="CurrentInHosMark">住院标识</param>
            /// <returns>费用明细、收费项目、执行科室、操作员</returns>
            public DataSet GetLeaveHosPatientChargeDetail(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // All lines of one admission, cancelled ones included, with every
                    // D_SUMMARY_INFO column, the executing office name and the operator name.
                    // LOWMONEYPAY is returned under the alias SELFMONEYPAY, so readers of this
                    // result use that name.
                    DataSet dsConsume = new DataSet();
                    string strQuery = "";

                    strQuery = @" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,A.DETAILACCOUNTID,A.BILLID,A.ITEMID  ,A.UNITPRICE,A.AMOUNT,A.MONEY,A.BILLOFOFFICEID,A.EXECOFFICEID,A.OCCUROFFICEID,A.BILLOFDOCTORID  ,A.OPERATEDATE,A.OPERATORID,A.ACCOUNTSTYPE,A.CASHDEFRAY,A.ACCOUNTDEFRAY,A.DISCOUNTPAY  ,A.CANCELMARK,A.CHECKID,A.MEDICARETYPE,A.ESCAPECHARGEMARK,A.OCCURDATE,A.LOWMONEYPAY  AS SELFMONEYPAY,B.*,C.OFFICE,T_OPERATOR.OPERATORNAME  FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_OFFICE C,T_OPERATOR WHERE A.ITEMID=B.ITEMID AND A.EXECOFFICEID=C.OFFICEID AND A.INHOSID=:INHOSID  AND A.CURRENTINHOSMARK = :CURRENTINHOSMARK AND T_OPERATOR.OPERATORID = A.OPERATORID     ";
                    
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID",InHosID);
                    inPara.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                   
                    //加载数据 
                    data.ExecuteDataset(strQuery,inPara,dsConsume,"H_LEAVEHOSCHARGE_DETAIL");
                    return dsConsume;
                }
                catch(Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e );
                }
            }

            /// <summary>
            /// 获得费用类别统计
            /// </summary>
            /// <param name="InHosID"></param>
            /// <param name="CurrentInHosMark"></param>
            /// <returns></returns>
            public DataSet GetLeaveHosPatientChargeAccount(string InHosID, int CurrentInHosMark)
            {
                try
                {
                    // Only lines with CANCELMARK 0 are summed, one row per D_SUMMARY_INFO.SUMMARY;
                    // lines of 80 and 20 under one summary give MONEY 100.
                    DataSet dsConsume = new DataSet();
                    string strQuery = "";

                    strQuery = @"SELECT SUM(A.MONEY) AS MONEY,B.SUMMARY FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B WHERE A.ITEMID = B.ITEMID
                            AND A.INHOSID=:INHOSID AND A.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                            AND A.CANCELMARK=0 GROUP BY B.SUMMARY";

                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add(":INHOSID", InHosID);
                    inPara.Add(":CURRENTINHOSMARK", CurrentInHosMark);

                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, dsConsume, "H_LEAVEHOSCHARGE_DETAIL");
                    return dsConsume;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            #region 费用结转率统计


            /// <summary>
            /// 获取科室住院费用结转统计
            /// </summary>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns></returns>
            public DataSet PatientChargeRateAccount_Office(DateTime startTime, DateTime endTime)
            {
                try
                {
                    // The first branch counts admission records and adds TOTALCONSUMEMONEY per
                    // office, with AVERAGE its quotient: 3 admissions totalling 3000 give 1000.
                    // The second sums charge-line MONEY for ITEMID '01' to '04'. Each branch puts
                    // 0 in the other's columns, so the outer GROUP BY merges them by adding.
                    // Admissions whose MARK is '删除住院' are left out of both, and the date range
                    // includes both ends.
                    DataSet dsConsume = new DataSet();
                    // RATE is the drug money as a percentage of the total, rounded to four
                    // decimals before multiplying by 100. For example, 350 / 1000 = 0.3500, giving
                    // 35.00. The HAVING clause drops offices whose total is zero, so the divisor
                    // is never zero.
                    string strQuery = @" SELECT SUM(NUM) AS NUM,
                                         SUM(TOTAL) AS TOTAL,
                                         SUM(LEECHDOMTOTAL) AS LEECHDOMTOTAL,
                                         ROUND(DECIMAL(SUM(LEECHDOMTOTAL))/DECIMAL(SUM(TOTAL)),4)*100 AS RATE,
                                         SUM(AVERAGE) AS AVERAGE,OFFICE 
                                         FROM( 
                                         SELECT COUNT(HLR.INHOSID) AS NUM,SUM(HLR.TOTALCONSUMEMONEY) AS TOTAL,0 AS LEECHDOMTOTAL,SUM(HLR.TOTALCONSUMEMONEY)/COUNT(HLR.INHOSID) AS AVERAGE,TOF.OFFICE 
                                         FROM H_LEAVEHOS_RECORD HLR,T_OFFICE TOF 
                                         WHERE HLR.INHOSOFFICEID=TOF.OFFICEID 
                                         AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME 
                                         AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME 
                                         AND HLR.MARK <> '删除住院' 
                                         GROUP BY OFFICE 
                                         UNION ALL 
                                         SELECT 0 AS NUM,0 AS TOTAL, SUM(HLD.MONEY) AS LEECHDOMTOTAL,0 AS AVERAGE,TOF.OFFICE  
                                         FROM H_LEAVEHOSCHARGE_DETAIL HLD,H_LEAVEHOS_RECORD HLR,T_OFFICE TOF 
                                         WHERE HLR.INHOSID=HLD.INHOSID 
                                         AND HLR.CURRENTINHOSMARK=HLD.CURRENTINHOSMARK 
                                         AND HLR.INHOSOFFICEID=TOF.OFFICEID 
                                         AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME 
                                         AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME 
                                         AND (HLD.ITEMID='01' OR HLD.ITEMID='02' OR HLD.ITEMID='03' OR HLD.ITEMID='04') 
                                         AND HLR.MARK <> '删除住院'
                                         GROUP BY OFFICE 
                                         ) T 
                                         GROUP BY OFFICE
                                         HAVING SUM(TOTAL) <> 0 ";

                    // @STARTTIME and @ENDTIME are each used in both branches and added once.
                    QueryParameterCollection inPara = new QueryParameterCollection(2);
                    inPara.Add("@STARTTIME", startTime);
                    inPara.Add("@ENDTIME", endTime);

                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, dsConsume);
                    return dsConsume;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            /// <summary>
            /// 获取个人住院费用结转率统计
            /// </summary>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns></returns>
            public DataSet PatientChargeRateAccount_Person(DateTime startTime, DateTime endTime, string operatorid)
            {
                // strOperator is fixed text and never contains the operatorid value; the id
                // reaches the database only as the @OPERATORID parameter.
                string strOperator = string.Empty;
                // The value "all" adds no operator filter. @OPERATORID is still passed as a
                // parameter in either case.
                if (operatorid != "all")
                {
                    // The same text is spliced into both branches, so the totals and the drug
                    // money are filtered on the same operator.
                    strOperator = " AND HLR.LEAVEHOSOPERATORID=@OPERATORID ";
                }

                try
                {
                    // OTHER is the total less the drug money: an admission of 1000 with 350 of
                    // ITEMID '01' to '04' gives OTHER 650 and RATE 35.00. Rows are sorted by
                    // LEAVEHOSTRANSACTDATE.
                    DataSet dsConsume = new DataSet();
                    // The first branch supplies the totals and the advance money, and the second
                    // supplies the drug money for ITEMID '01' to '04'. Grouping per admission
                    // merges the two. HAVING keeps only admissions whose total is above 0, which
                    // keeps the RATE divisor nonzero.
                    string strQuery = @" SELECT * FROM 
                                         (SELECT OFFICE,INHOSID,CURRENTINHOSMARK,INHOSDAYS,PATIENTNAME,
                                         SUM(LEECHDOMTOTAL) AS LEECHDOMTOTAL,
                                         ROUND(DECIMAL(SUM(LEECHDOMTOTAL))/DECIMAL(SUM(TOTALCONSUMEMONEY)),4)*100 AS RATE,
                                         SUM(TOTALCONSUMEMONEY) AS TOTALCONSUMEMONEY,
                                         (SUM(TOTALCONSUMEMONEY)-SUM(LEECHDOMTOTAL)) AS OTHER,LEAVEHOSTRANSACTDATE,SUM(ADVANCEMONEY) AS ADVANCEMONEY,OPERATORNAME
                                         FROM (
                                         SELECT TOF.OFFICE, HLR.INHOSID,HLR.CURRENTINHOSMARK,
                                         HLR.INHOSDAYS,TPI.PATIENTNAME,0 AS LEECHDOMTOTAL,HLR.TOTALCONSUMEMONEY,HLR.LEAVEHOSTRANSACTDATE,HLR.ADVANCEMONEY,TOT.OPERATORNAME
                                         FROM H_LEAVEHOS_RECORD HLR,T_OFFICE TOF,T_PATIENT_INFO TPI,T_OPERATOR TOT
                                         WHERE HLR.INHOSOFFICEID=TOF.OFFICEID
                                         AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
                                         AND HLR.LEAVEHOSOPERATORID=TOT.OPERATORID
                                         AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME
                                         AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME "
                                         + strOperator +
                                         @" UNION ALL
                                         SELECT TOF.OFFICE, HLR.INHOSID,HLR.CURRENTINHOSMARK,
                                         HLR.INHOSDAYS,TPI.PATIENTNAME,SUM(HLD.MONEY) AS LEECHDOMTOTAL,
                                         0 AS TOTALCONSUMEMONEY,HLR.LEAVEHOSTRANSACTDATE,0 AS ADVANCEMONEY,TOT.OPERATORNAME
                                         FROM H_LEAVEHOSCHARGE_DETAIL HLD,H_LEAVEHOS_RECORD HLR,T_OFFICE TOF,T_PATIENT_INFO TPI,T_OPERATOR TOT
                                         WHERE HLR.INHOSID=HLD.INHOSID
                                         AND HLR.CURRENTINHOSMARK=HLD.CURRENTINHOSMARK
                                         AND HLR.INHOSOFFICEID=TOF.OFFICEID
                                         AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
                                         AND HLR.LEAVEHOSOPERATORID=TOT.OPERATORID
                                         AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME
                                         AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME 
                                         AND (HLD.ITEMID='01' OR HLD.ITEMID='02' OR HLD.ITEMID='03' OR HLD.ITEMID='04')"
                                         + strOperator +
                                         @" GROUP BY HLR.INHOSID,HLR.CURRENTINHOSMARK,
                                         HLR.INHOSDAYS,TOF.OFFICE,TPI.PATIENTNAME,HLR.LEAVEHOSTRANSACTDATE,TOT.OPERATORNAME
                                         ) T
                                         GROUP BY INHOSID,CURRENTINHOSMARK,INHOSDAYS,OFFICE,PATIENTNAME,LEAVEHOSTRANSACTDATE,OPERATORNAME
                                         HAVING DECIMAL(SUM(TOTALCONSUMEMONEY)) > 0
                                         ) X ORDER BY LEAVEHOSTRANSACTDATE";

                    QueryParameterCollection inPara = new QueryParameterCollection(3);
                    inPara.Add("@STARTTIME", startTime);
                    inPara.Add("@ENDTIME", endTime);
                    inPara.Add("@OPERATORID", operatorid);
                    //加载数据 
                    data.ExecuteDataset(strQuery, inPara, dsConsume);
                    return dsConsume;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            #endregion

            /// <summary>
            /// 根据发票号查询对应的费用信息
            /// </summary>
            /// <param name="invoiceID"></param>
            /// <returns></returns>
            public DataSet FindChargeDetailByInvoiceID(string invoiceID)
            {
                try
                {
                    // The two branches never return the same line for a balance record: the first
                    // takes lines with no H_DETAILCHARGEKIND row and gets their charge kind from
                    // the admission's FEETYPEID, and the second takes lines that have such a row
                    // and gets the kind from it. Both keep only CANCELMARK 0, ITEMID other than
                    // '01' to '04', and balance records of the invoice with OPERATETYPE 3.
                    DataSet dsChargeDetail = new DataSet();

                    // 查询非药品的费用信息
                    string strQuery = @" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_CHECK_TYPE.CHECKTYPE,H_LEAVEHOS_RECORD.FEETYPEID,S_CHARGE_KIND.CHARGEKIND,T_INHOSINVOICEITEM.INVOICEITEM AS SUMMARY
                                      FROM H_BALANCE_RECORD,H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CHECK_TYPE,H_LEAVEHOS_RECORD,S_CHARGE_KIND,T_INHOSINVOICEITEM
                                      WHERE H_BALANCE_RECORD.INVOICEID = @INVOICEID 
                                      AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '01' AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '02'AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '03'AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '04' 
                                      AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID 
                                      AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK 
                                      AND H_BALANCE_RECORD.OPERATETYPE = 3 
                                      AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID 
                                      AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK 
                                      AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID 
                                      AND H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID 
                                      AND H_LEAVEHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_TYPE.CHECKID 
                                      AND D_SUMMARY_INFO.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID
                                      AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0
                                      AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID FROM H_DETAILCHARGEKIND 
                                      WHERE H_DETAILCHARGEKIND.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID 
                                      AND H_DETAILCHARGEKIND.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK 
                                      AND H_DETAILCHARGEKIND.DETAILACCOUNTID = H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID)
                                      UNION ALL 
                                      SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_CHECK_TYPE.CHECKTYPE,H_DETAILCHARGEKIND.CHARGEKINDID AS FEETYPEID,S_CHARGE_KIND.CHARGEKIND,T_INHOSINVOICEITEM.INVOICEITEM AS SUMMARY
                                      FROM H_BALANCE_RECORD,H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CHECK_TYPE,H_DETAILCHARGEKIND,S_CHARGE_KIND,T_INHOSINVOICEITEM
                                      WHERE H_BALANCE_RECORD.INVOICEID = @INVOICEID 
                                      AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '01' AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '02'AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '03'AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '04'
                                      AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID 
                                      AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK 
                                      AND H_BALANCE_RECORD.OPERATETYPE = 3 
                                      AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0
                                      AND D_SUMMARY_INFO.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID
                                      AND H_DETAILCHARGEKIND.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID
                                      AND H_DETAILCHARGEKIND.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK
                                      AND H_DETAILCHARGEKIND.DETAILACCOUNTID = H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID
                                      AND H_DETAILCHARGEKIND.CHARGEKINDID = S_CHARGE_KIND.CHARGEKINDID
                                      AND H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID 
                                      AND H_LEAVEHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_TYPE.CHECKID ";

                    // @INVOICEID appears in both branches and is added once.
                    QueryParameterCollection inPara = new QueryParameterCollection(1);
                    inPara.Add("@INVOICEID", invoiceID);

                    data.ExecuteDataset(strQuery, inPara, dsChargeDetail);
                    return dsChargeDetail;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }

            #region 出院病人费用明细
            /// <summary>
            /// Builds a discharge report as four tables in one DataSet for a single admission:
            /// YileiLeechDom for drugs whose class contains '乙类', SelfLeechDom for '自费' or '非医保'
            /// drugs, SpecialCheck for items and drugs whose class contains '特', '医技' or '临床', and
            /// OutsideService for bed-fee excess and '超范围' items. Rates come from the given rebate
            /// type, and the band table is loaded into a separate DataSet that is not returned.
            /// </summary>
            public DataSet GetLOutOfHospitalReportData(string inhosid, int currentInHosMark, string rebateid)
            {
                try
                {
                    #region GetMaterialCostData
                    //获得费用优惠类型费用对应比列
                    //YileiLeechDom 乙类药品，SelfLeechDom 自费药品，SpecialCheck 其他非药品特检，治疗，特殊治疗
                    //OutsideService 超范围服务、床位费

                    SqlStruct sql = new SqlStruct();
                    string strQuery = "";                    
                    QueryParameterCollection inPara;
                    DataSet ds = new DataSet();
                    // materialCost receives the T_MEDICARE_RATE rows of the rebate type; its row
                    // count decides which class-B query runs below.
                    DataSet materialCost = new DataSet();

                    #region 通过优惠类型获取费用比例

                    strQuery = "SELECT * from t_medicare_rate WHERE " 
                               + "REBATEID=:REBATEID";

                    inPara = new QueryParameterCollection(1);
                    inPara.Add(":REBATEID", rebateid);
                    // The StopMoney and SelfRate columns of these rows are read further down when
                    // a band is chosen.
                    data.ExecuteDataset(strQuery, inPara, materialCost, "T_MEDICARE_RATE");
                    #endregion
                    #region 乙类药品费用统计
                    //当没有药品优惠比例时，按照物价药品费用优惠类型所占比例计算，以超累计部分按照比例优惠
                    if (materialCost.Tables[0].Rows.Count == 0)
                    {
                        // With no band rows, each drug takes the SELFRATE of its medicare class
                        // for this rebate type: 400 at 0.2 gives SELFMONEY 80. Rows are grouped by
                        // name, rate, ceiling price and class, and sorted by rate.
                        strQuery = @" SELECT SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY)AS MONEY ,T_CODEX.CURRENCYNAME  ,T_MATERIA_COST.SELFRATE*SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY) AS SELFMONEY,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS " 
                                     + " FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL,T_MATERIA_COST"
                                     + " WHERE INHOSID=@INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID " 
                                     + " AND (LEECHDOMSTATE=0) AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " 
                                     + " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_MATERIA_COST.REBATEID = @REBATEID " 
                                     + " AND T_MATERIA_COST.MATERIAID =T_MEDICARE_CLASS.MEDICAREID AND MEDICARECLASS LIKE '%乙类%' " 
                                     + " AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = @CURRENTINHOSMARK GROUP BY T_CODEX.CURRENCYNAME,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS order by T_MATERIA_COST.SELFRATE ";

                        inPara = new QueryParameterCollection();
                        inPara.Add("@INHOSID", inhosid);
                        inPara.Add("@REBATEID", rebateid);
                        inPara.Add("@CURRENTINHOSMARK", currentInHosMark);
                        // The class-B rows go into ds as YileiLeechDom; the same DataSet collects
                        // the other report tables below.
                        data.ExecuteDataset(strQuery, inPara, ds, "YileiLeechDom");
                    }
                    else
                    {
                        // With band rows present, the query sets SELFMONEY and SELFRATE to 0.00
                        // and skips T_MATERIA_COST; the loop below overwrites both with the one
                        // rate chosen from the bands.
                        strQuery = @" SELECT  SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY)AS MONEY,T_CODEX.CURRENCYNAME  ,0.00 AS SELFMONEY,0.00 AS SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS " 
                                     + " FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL"
                                     + " WHERE INHOSID=@INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID " 
                                     + " AND (LEECHDOMSTATE=0) AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " 
                                     + " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND MEDICARECLASS LIKE '%乙类%' " 
                                     + " AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = @CURRENTINHOSMARK GROUP BY T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS ";

                        inPara = new QueryParameterCollection();
                        inPara.Add("@INHOSID", inhosid);
                        inPara.Add("@CURRENTINHOSMARK", currentInHosMark);
                        data.ExecuteDataset(strQuery, inPara, ds, "YileiLeechDom");

                        
                        double paraMoney = 0;
                        // Compute returns DBNull when the table has no rows, so paraMoney stays 0
                        // and the lowest band applies.
                        var result = ds.Tables["YileiLeechDom"].Compute("sum(MONEY)", "1=1");
                        // paraMoney becomes the sum of MONEY over all loaded class-B rows, the
                        // admission's total class-B drug money that the band is chosen by.
                        if (result != DBNull.Value)
                        {
                            paraMoney = Convert.ToDouble(result);
                        }                        
                        DataRow[] foundRows;
                        // Picks the first cumulative band whose StopMoney is at or above the
                        // patient's total class-B drug money, and applies that band's SelfRate to
                        // every row. For example, with bands StopMoney 1000 at 0.1 and 5000 at 0.2
                        // and a total of 3200, the 5000 band is chosen, so a 500 row gets
                        // SELFMONEY 100.
                        foundRows = materialCost.Tables[0].Select("StopMoney>=" + paraMoney.ToString(), "StopMoney asc");
                        // A total above every band's StopMoney finds no rate, and this is treated
                        // as a configuration error.
                        if (foundRows.Length == 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("乙类药品累计分段比例设置有误。");
                        }
                        double selfRate = Convert.ToDouble(foundRows[0]["SelfRate"]);
                        // The new values exist only in the returned DataSet; nothing here writes
                        // them back to the database.
                        foreach(DataRow dr in ds.Tables["YileiLeechDom"].Rows)
                        {
                            dr.BeginEdit();
                            dr["SELFRATE"] = selfRate;
                            dr["SELFMONEY"] = Convert.ToDouble(dr["MONEY"]) * selfRate;
                            dr.EndEdit();
                        }
                    }
                    #endregion
                    
                    #region 自费药品费用统计
                    // Self-paid drugs are those whose class contains '自费' or '非医保', each using its
                    // own SELFRATE.
                    strQuery = @" SELECT SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY)AS MONEY ,T_CODEX.CURRENCYNAME  ,T_MATERIA_COST.SELFRATE*SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY) AS SELFMONEY,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS " +
                                " FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL,T_MATERIA_COST"+
                               " WHERE INHOSID=@INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "+
                               " AND (LEECHDOMSTATE=0) AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
                               " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_MATERIA_COST.REBATEID = @REBATEID "+
                               " AND T_MATERIA_COST.MATERIAID =T_MEDICARE_CLASS.MEDICAREID AND (MEDICARECLASS LIKE '%自费%' or MEDICARECLASS LIKE '%非医保%') "+
                               " AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = @CURRENTINHOSMARK GROUP BY T_CODEX.CURRENCYNAME,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS ";

                    inPara = new QueryParameterCollection();
                    inPara.Add("@INHOSID", inhosid);
                    inPara.Add("@REBATEID", rebateid);                    
                    inPara.Add("@CURRENTINHOSMARK", currentInHosMark);
                    // A drug class with no T_MATERIA_COST rate for this rebate type is dropped by
                    // the inner join rather than shown at zero.
                    data.ExecuteDataset(strQuery, inPara, ds, "SelfLeechDom");
                    #endregion

                    #region 特殊检查治疗费统计
                    // Charge items and drugs whose class contains '特', '医技' or '临床' are combined,
                    // ordered by self-pay rate.
                    strQuery = @" SELECT B.CHARGEITEM AS ITEMNAME,SUM(A.MONEY)AS MONEY,D.CHECKTYPE AS MEDICARECLASS,
                                  SUM(A.MONEY)*E.SELFRATE AS SELFMONEY,E.SELFRATE AS SELFSCALE,B.MEDICAREPRICEFIXING AS TOPRETAILPRICE,SUM(A.AMOUNT) AS AMOUNT
                                  FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E
                                  WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 
                                  AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND 
                                  E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND (D.CHECKTYPE LIKE '%特%' 
                                  OR D.CHECKTYPE LIKE '%医技%' OR D.CHECKTYPE LIKE '%临床%' ) 
                                  GROUP BY B.CHARGEITEM,D.CHECKTYPE,E.SELFRATE,B.MEDICAREPRICEFIXING 
                                  UNION ALL
                                  SELECT B.TRADENAME AS ITEMNAME,SUM(A.MONEY)AS MONEY,D.MEDICARECLASS,
                                  SUM(A.MONEY)*E.SELFRATE AS SELFMONEY,E.SELFRATE AS SELFSCALE,B.TOPRETAILPRICE,SUM(A.AMOUNT) AS AMOUNT
                                  FROM H_LEAVEHOSLEECHDOM_RECORD A,T_CODEX_DETAIL B,T_MEDICARE_CLASS D,T_MATERIA_COST E
                                  WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND LEECHDOMSTATE=0 
                                  AND A.MEDICARETYPE=D.MEDICAREID AND A.LEECHDOMNO=B.LEECHDOMDETAILNO 
                                  AND D.MEDICAREID=E.MATERIAID AND E.REBATEID=@REBATEID 
                                  AND (D.MEDICARECLASS LIKE '%特%' OR D.MEDICARECLASS LIKE '%医技%' OR D.MEDICARECLASS LIKE '%临床%' ) 
                                  GROUP BY B.TRADENAME,D.MEDICARECLASS,E.SELFRATE,B.TOPRETAILPRICE
                                  ORDER BY SELFSCALE ";

                    // ORDER BY SELFSCALE sorts the combined rows of both branches. Charge lines
                    // need CANCELMARK 0 and an ACCOUNTSTYPE other than '划价', drug rows need
                    // LEECHDOMSTATE 0, and ITEMNAME is CHARGEITEM for charges and TRADENAME for
                    // drugs.
                    inPara = new QueryParameterCollection(3);
                    inPara.Add("@INHOSID", inhosid);
                    inPara.Add("@REBATEID", rebateid);                    
                    inPara.Add("@CURRENTINHOSMARK", currentInHosMark);
                    data.ExecuteDataset(strQuery, inPara, ds, "SpecialCheck");
                    #endregion

                    #region 床位费超标、超范围服务统计
                    #region 床位费
                    //按优惠类型获取床位费标准
                    strQuery = "SELECT BEDFEESTANDARD FROM T_REBATETYPE WHERE REBATEID=@REBATEID";
                    inPara = new QueryParameterCollection(1);
                    inPara.Add("@REBATEID", rebateid);
                    double bedFeeStandard = Convert.ToDouble(data.ExecuteScalar(strQuery, inPara));

                    #endregion

                    // The bed-fee excess, the charge items whose check type contains '超范围', and
                    // the drugs whose class contains '超范围' are summed per item name.
                    strQuery = @" SELECT SUM(SELFMONEY) AS SELFMONEY,ITEMNAME FROM 
                                    (
                                       SELECT '床位费超标' AS ITEMNAME,CASE WHEN MONEY > @BEDSTANDARD THEN MONEY-@BEDSTANDARD ELSE 0 END AS SELFMONEY FROM 
                                        (SELECT SUM(A.MONEY) AS MONEY,date(A.OCCURDATE) 
                                         FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E
                                         WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 
                                         AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND 
                                         E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND B.SUMMARY LIKE '%床位费%'                                          GROUP  BY date(A.OCCURDATE)) X
                                     UNION ALL 

                                      SELECT B.CHARGEITEM AS ITEMNAME,A.MONEY AS SELFMONEY
                                      FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E
                                      WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 
                                      AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND 
                                      E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND D.CHECKTYPE LIKE '%超范围%'
                                      UNION ALL 
                                      SELECT B.TRADENAME AS ITEMNAME,A.MONEY AS SELFMONEY
                                      FROM H_LEAVEHOSLEECHDOM_RECORD A,T_CODEX_DETAIL B,T_MEDICARE_CLASS D,T_MATERIA_COST E
                                      WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND LEECHDOMSTATE=0 
                                      AND A.MEDICARETYPE=D.MEDICAREID AND A.LEECHDOMNO=B.LEECHDOMDETAILNO 
                                      AND D.MEDICAREID=E.MATERIAID AND E.REBATEID=@REBATEID 
                                      AND D.MEDICARECLASS LIKE '%超范围%'
                                     ) A
                                     GROUP BY ITEMNAME ";

                    // Bed-fee lines, those whose SUMMARY contains '床位费', are summed per day of
                    // OCCURDATE, and only the part above @BEDSTANDARD counts: with a standard of
                    // 30, days of 50 and 25 give 20 and 0, for 20 under '床位费超标'. Over-scope charge
                    // lines and drugs add their full MONEY under their own names.
                    inPara = new QueryParameterCollection(4);
                    inPara.Add("@BEDSTANDARD", bedFeeStandard);
                    inPara.Add("@INHOSID", inhosid);
                    inPara.Add("@REBATEID", rebateid);
                    inPara.Add("@CURRENTINHOSMARK", currentInHosMark);
                    // Stored as OutsideService, the last of the four report tables.
                    data.ExecuteDataset(strQuery, inPara, ds, "OutsideService");                    
                    #endregion

                    #endregion

                    // The returned DataSet holds YileiLeechDom, SelfLeechDom, SpecialCheck and
                    // OutsideService, filled in that order.
                    return ds;
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
            }
            #endregion
         
		#endregion database access methods
    }
}
