/*
 * Reads and writes the detail charge rows of the D_DETAIL_ACCOUNT table through the IDataAccess
 * object held in the data field, which every method shares. Insert, update and delete take a
 * DataSet, bind each row of its D_DETAIL_ACCOUNT table to a fixed SQL statement and execute that
 * statement once per row. The other methods build parameterised SQL, often joining patient,
 * summary, office, user and charge-kind tables, and return the filled DataSet. Most methods wrap
 * any failure in a LogonException that carries the inner exception's message. CheckDiagnoseID and
 * QueryPatientInfo let exceptions pass unwrapped.
 */
using System;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using System.Data.OleDb;
using Sylatro.Framework.Common;
using EntityData.His.Clinic;

namespace EntityDAO.His.Clinic
{
    public partial class DetailAccountDAO : IEntityDAO
    {
        /// <summary>
        /// Every query and statement in the class goes through this object. It must be set, through
        /// the constructor that takes it, before any method runs.
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// Leaves data null. A method called on an instance built this way fails with a
        /// NullReferenceException when it reaches data, and the methods that use a try block wrap
        /// that exception in a LogonException.
        /// </summary>
        public DetailAccountDAO()
		{
		}

		public DetailAccountDAO(IDataAccess data)
		{
			// The reference is kept as given and is not checked for null here.
			this.data = data;
		}



        #region  成员方法
         

        /// <summary>
        /// 增加门诊明细
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Each failure is caught by the catch below and rethrown as a LogonException. That
            // includes the LogonException thrown inside the loop, so a zero-row insert reaches the
            // caller wrapped in a second LogonException with the same message.
            try
            {
                #region sql语句
                // The statement and its bindings are built once, before the loop, and every row
                // reuses them.
                SqlStruct sqlsrt = new SqlStruct();
                sqlsrt.SqlString =
                    "INSERT INTO D_DETAIL_ACCOUNT " +
                    " (DETAILACCOUNTID,INVOICEID,ITEMID,AMOUNT,MONEY,DIAGNOSEID,UNITPRICE,OPERATEDATE,OPERATORID,OVERTYPE,BILLFEE," +
                    " SELFMONEY,REGISTERID,CARDID,EXECOFFICEID,BALANCEMARK,OPERATEORDERID,UNITECODE,BALANCEMODE,ACCOUNTDEFRAY,DISCOUNTDEFRAY," +
                    " CASHDEFRAY,CANCELMARK,REGISTEROFFICEID,DOCTORID,ECIPENUM,SICKTYPEID,MEDICARETYPE,ESCAPECHARGEMARK,ACCOUNTBALANCE,CLINICRECIPEID,TRANSNUMBER," +
                    " UPLOADTIME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR) " +
                    " values " +
                    " (:DETAILACCOUNTID,:INVOICEID,:ITEMID,:AMOUNT,:MONEY,:DIAGNOSEID,:UNITPRICE,:OPERATEDATE,:OPERATORID,:OVERTYPE,:BILLFEE," +
                    " :SELFMONEY,:REGISTERID,:CARDID,:EXECOFFICEID,:BALANCEMARK,:OPERATEORDERID,:UNITECODE,:BALANCEMODE,:ACCOUNTDEFRAY," +
                    " :DISCOUNTDEFRAY,:CASHDEFRAY,:CANCELMARK,:REGISTEROFFICEID,:DOCTORID,:ECIPENUM,:SICKTYPEID,:MEDICARETYPE,:ESCAPECHARGEMARK,:ACCOUNTBALANCE,:CLINICRECIPEID,:TRANSNUMBER,:UPLOADTIME,@BALANCESTATE,@BALANCEDATE,@BALANCEOPERATOR,@INVOICEDATE,@INVOICEOPERATOR)";

                // Each ParamField pairs a placeholder in the SQL text with a column name of the
                // row. ExecuteNonQuery(dr, sqlsrt) receives both, so the row's columns must carry
                // these names.
                sqlsrt.ParamFields = new ParamField[] {
                                                          new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
                                                          ,new ParamField(":INVOICEID","INVOICEID")
                                                          ,new ParamField(":ITEMID","ITEMID")
                                                          ,new ParamField(":AMOUNT","AMOUNT")
                                                          ,new ParamField(":MONEY","MONEY")
                                                          ,new ParamField(":DIAGNOSEID","DIAGNOSEID")
                                                          ,new ParamField(":UNITPRICE","UNITPRICE")
                                                          ,new ParamField(":OPERATEDATE","OPERATEDATE")
                                                          ,new ParamField(":OPERATORID","OPERATORID")
                                                          ,new ParamField(":OVERTYPE","OVERTYPE")
                                                          ,new ParamField(":BILLFEE","BILLFEE")
                                                          ,new ParamField(":SELFMONEY","SELFMONEY")
                                                          ,new ParamField(":REGISTERID","REGISTERID")
                                                          ,new ParamField(":CARDID","CARDID")
                                                          ,new ParamField(":EXECOFFICEID","EXECOFFICEID")
                                                          ,new ParamField(":BALANCEMARK","BALANCEMARK")
                                                          ,new ParamField(":OPERATEORDERID","OPERATEORDERID")
                                                          ,new ParamField(":UNITECODE","UNITECODE")
                                                          ,new ParamField(":BALANCEMODE","BALANCEMODE")
                                                          ,new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY")
                                                          ,new ParamField(":DISCOUNTDEFRAY","DISCOUNTDEFRAY")
                                                          ,new ParamField(":CASHDEFRAY","CASHDEFRAY")
                                                          ,new ParamField(":CANCELMARK","CANCELMARK")
                                                          ,new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID")
                                                          ,new ParamField(":DOCTORID","DOCTORID")
                                                          ,new ParamField(":ECIPENUM","ECIPENUM")
                                                          ,new ParamField(":SICKTYPEID","SICKTYPEID")
                                                          ,new ParamField(":MEDICARETYPE","MEDICARETYPE")
                                                          ,new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK")
                                                          ,new ParamField(":ACCOUNTBALANCE","ACCOUNTBALANCE")
                                                          ,new ParamField(":CLINICRECIPEID","CLINICRECIPEID")
                                                          ,new ParamField(":TRANSNUMBER","TRANSNUMBER")
                                                          ,new ParamField(":UPLOADTIME","UPLOADTIME")
                                                          ,new ParamField(":BALANCESTATE","BALANCESTATE")
                                                          ,new ParamField(":BALANCEDATE","BALANCEDATE")
                                                          ,new ParamField(":BALANCEOPERATOR","BALANCEOPERATOR")
                                                          ,new ParamField(":INVOICEDATE","INVOICEDATE")
                                                          ,new ParamField(":INVOICEOPERATOR","INVOICEOPERATOR")
                                                      };
                #endregion
  
                // Rows are sent one at a time in table order, and this method opens no transaction
                // of its own. If the third row fails, the first two have already been executed. An
                // empty table runs nothing and returns normally. If the DataSet has no table with
                // this name, the indexer yields null and the loop throws a NullReferenceException,
                // which is then wrapped.
                foreach (System.Data.DataRow dr in entityData.Tables["D_DETAIL_ACCOUNT"].Rows)
                {
                    // MONEY is passed through DecimalRound.Round with 2 as the second argument and
                    // written back into the caller's row before it is bound, so the caller's
                    // DataSet is changed as well. A DBNull MONEY makes Convert.ToDecimal throw
                    // InvalidCastException, which the catch wraps.
                    dr["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["MONEY"]),2);
                    int result = data.ExecuteNonQuery(dr, sqlsrt);
                    // A result of zero rows counts as a failure and stops the loop at this row.
                    if (result == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message and the inner exception are kept, and the original type is
                // reachable only through InnerException.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 修改门诊明细
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void updateEntity(System.Data.DataSet entityData)
        {
            #region sql语句
            // Uses the same wrapping pattern as insertEntity, so a zero-row update is wrapped
            // twice.
            try
            {
                SqlStruct sqlsrt = new SqlStruct();
                // The WHERE clause matches one row by INVOICEID plus DETAILACCOUNTID, and only
                // while its stored CANCELMARK is 0. A row that is already cancelled matches
                // nothing, returns 0 and raises the update failure. The SET list also writes
                // CANCELMARK, so one update can cancel a live row, and after that the row can no
                // longer be updated here.
                sqlsrt.SqlString =
                    "UPDATE D_DETAIL_ACCOUNT SET ITEMID=:ITEMID,AMOUNT=:AMOUNT,MONEY=:MONEY,DIAGNOSEID=:DIAGNOSEID," +
                    "UNITPRICE=:UNITPRICE,OPERATEDATE=:OPERATEDATE," +
                    "OPERATORID=:OPERATORID,OVERTYPE=:OVERTYPE,BILLFEE=:BILLFEE,SELFMONEY=:SELFMONEY,REGISTERID=:REGISTERID," +
                    "CARDID=:CARDID,EXECOFFICEID=:EXECOFFICEID,BALANCEMARK=:BALANCEMARK,OPERATEORDERID=:OPERATEORDERID," +
                    "UNITECODE=:UNITECODE,BALANCEMODE=:BALANCEMODE,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTDEFRAY=:DISCOUNTDEFRAY,CASHDEFRAY=:CASHDEFRAY," +
                    "REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,ECIPENUM=:ECIPENUM,SICKTYPEID=:SICKTYPEID,MEDICARETYPE=:MEDICARETYPE,ESCAPECHARGEMARK=:ESCAPECHARGEMARK,CANCELMARK=:CANCELMARK,ACCOUNTBALANCE=:ACCOUNTBALANCE" +
                    " ,CLINICRECIPEID=:CLINICRECIPEID,TRANSNUMBER=:TRANSNUMBER,UPLOADTIME=:UPLOADTIME,BALANCESTATE=:BALANCESTATE," +
                    "BALANCEDATE=:BALANCEDATE,BALANCEOPERATOR=:BALANCEOPERATOR,INVOICEDATE=:INVOICEDATE,INVOICEOPERATOR=:INVOICEOPERATOR " +
                    "WHERE INVOICEID=:INVOICEID AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=0";
                // The last two bindings feed the WHERE clause rather than the SET list. Each row
                // must therefore carry its key columns INVOICEID and DETAILACCOUNTID as well as
                // every SET column.
                sqlsrt.ParamFields = new ParamField[] {
                                                          new ParamField(":ITEMID","ITEMID")
                                                          ,new ParamField(":AMOUNT","AMOUNT")
                                                          ,new ParamField(":MONEY","MONEY")
                                                          ,new ParamField(":DIAGNOSEID","DIAGNOSEID")
                                                          ,new ParamField(":UNITPRICE","UNITPRICE")
                                                          ,new ParamField(":OPERATEDATE","OPERATEDATE")
                                                          ,new ParamField(":OPERATORID","OPERATORID")
                                                          ,new ParamField(":OVERTYPE","OVERTYPE")
                                                          ,new ParamField(":BILLFEE","BILLFEE")
                                                          ,new ParamField(":SELFMONEY","SELFMONEY")
                                                          ,new ParamField(":REGISTERID","REGISTERID")
                                                          ,new ParamField(":CARDID","CARDID")
                                                          ,new ParamField(":EXECOFFICEID","EXECOFFICEID")
                                                          ,new ParamField(":BALANCEMARK","BALANCEMARK")
                                                          ,new ParamField(":OPERATEORDERID","OPERATEORDERID")
                                                          ,new ParamField(":UNITECODE","UNITECODE")
                                                          ,new ParamField(":BALANCEMODE","BALANCEMODE")
                                                          ,new ParamField(":ACCOUNTDEFRAY","ACCOUNTDEFRAY")
                                                          ,new ParamField(":DISCOUNTDEFRAY","DISCOUNTDEFRAY")
                                                          ,new ParamField(":CASHDEFRAY","CASHDEFRAY")
                                                          ,new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID")
                                                          ,new ParamField(":DOCTORID","DOCTORID")
                                                          ,new ParamField(":ECIPENUM","ECIPENUM")
                                                          ,new ParamField(":SICKTYPEID","SICKTYPEID")
                                                          ,new ParamField(":MEDICARETYPE","MEDICARETYPE")
                                                          ,new ParamField(":ESCAPECHARGEMARK","ESCAPECHARGEMARK")
                                                          ,new ParamField(":CANCELMARK","CANCELMARK")
                                                          ,new ParamField(":ACCOUNTBALANCE","ACCOUNTBALANCE")
                                                          ,new ParamField(":CLINICRECIPEID","CLINICRECIPEID")
                                                          ,new ParamField(":TRANSNUMBER","TRANSNUMBER")
                                                          ,new ParamField(":UPLOADTIME","UPLOADTIME")
                                                          ,new ParamField(":BALANCESTATE","BALANCESTATE")
                                                          ,new ParamField(":BALANCEDATE","BALANCEDATE")
                                                          ,new ParamField(":BALANCEOPERATOR","BALANCEOPERATOR")
                                                          ,new ParamField(":INVOICEDATE","INVOICEDATE")
                                                          ,new ParamField(":INVOICEOPERATOR","INVOICEOPERATOR")
                                                          ,new ParamField(":INVOICEID","INVOICEID")
                                                          ,new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                      };
                #endregion
                // Rows are updated in order without a transaction opened here. A failure on a
                // later row leaves the earlier rows already sent.
                foreach (System.Data.DataRow dr in entityData.Tables["D_DETAIL_ACCOUNT"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, sqlsrt);
                    if (result == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }												
        }

        /// <summary>
        /// 删除门诊明细
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void deleteEntity(System.Data.DataSet entityData)
        {

            #region sql语句
            try
            {
                SqlStruct sqlsrt = new SqlStruct();
                // The row's own CANCELMARK value must equal the stored one for the delete to hit.
                // For example, a row carrying CANCELMARK 0 against a stored value of 1 deletes
                // nothing, returns 0 and raises the delete failure.
                sqlsrt.SqlString =
                    "DELETE FROM D_DETAIL_ACCOUNT WHERE INVOICEID=:INVOICEID AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
                sqlsrt.ParamFields = new ParamField[]{
                                                         new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
                                                         ,new ParamField(":CANCELMARK","CANCELMARK")
                                                         ,new ParamField(":INVOICEID","INVOICEID")
                                                     };
                #endregion
                // Each row must hold DETAILACCOUNTID, CANCELMARK and INVOICEID. An empty table
                // deletes nothing and raises no error.
                foreach (System.Data.DataRow dr in entityData.Tables["D_DETAIL_ACCOUNT"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, sqlsrt);
                    if (result == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 按照主键检索
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object KeyValue)
        {
            // Returns null for any key, so callers that need data must use the ArrayList overload.
            return null;  
        }

        /// <summary>
        /// 按照多个主键检索
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
           
            // KeyValue is read by position. Index 0 is the detail id and index 1 is the cancel
            // mark. A list with fewer than two items throws ArgumentOutOfRangeException, and a
            // null list throws NullReferenceException. Both are wrapped below.
            string strSQL = "";
            System.Data.DataSet ds=new DataSet();			
		
            try
            {
                #region sql语句
                SqlStruct sqlsrt = new SqlStruct();
				// The comma join with D_SUMMARY_INFO on CODENO is an inner join, so a detail row
				// with no matching CODENO is not returned even when its id and cancel mark match.
				strSQL="SELECT D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,D_DETAIL_ACCOUNT.ITEMID,"
					+"D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,D_DETAIL_ACCOUNT.MONEY,D_DETAIL_ACCOUNT.DIAGNOSEID,"
					+"D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID,"
					+"D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.REGISTERID,"
					+"D_DETAIL_ACCOUNT.CARDID,D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID,D_DETAIL_ACCOUNT.UNITECODE,"
					+"D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT.CASHDEFRAY,"
					+"D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID "
					+"from D_DETAIL_ACCOUNT,D_SUMMARY_INFO WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK "
					+"AND D_DETAIL_ACCOUNT.CODENO=D_SUMMARY_INFO.CODENO";
			
				QueryParameterCollection colQueryParm = new QueryParameterCollection(2);
				colQueryParm.Add(":DETAILACCOUNTID",KeyValue[0]);
				colQueryParm.Add(":CANCELMARK",KeyValue[1]);
				// Results land in a table named D_DETAIL_ACCOUNT, the same name the write methods
				// read. A DataSet returned here can therefore be edited and passed back to them.
				data.ExecuteDataset(strSQL,colQueryParm,ds,"D_DETAIL_ACCOUNT");
                #endregion

				return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region   增加函数
        /// <summary>
        /// 检验门诊号是否存在
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public bool CheckDiagnoseID( string DiagnoseID )
        {
            // Nothing here catches exceptions, so database errors reach the caller with their
            // original type instead of as a LogonException.
            string strSQL = "";
            DataSet ds = new DataSet();

            strSQL = "SELECT DIAGNOSEID FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

			QueryParameterCollection colQueryParm = new QueryParameterCollection(1);
            colQueryParm.Add( ":DIAGNOSEID" , DiagnoseID );
            data.ExecuteDataset( strSQL , colQueryParm , ds );

            // Reads the first table that ExecuteDataset added. The result is true when at least
            // one T_PATIENT_INFO row has this DIAGNOSEID, and false when none does.
            if ( ds.Tables[0].Rows.Count == 0 )
                return false;
            else
                return true;
        }

        /// <summary>
        /// 门诊处方重发票据
        /// </summary>
        /// <param name="newInvoiceId"></param>
        /// <param name="oldInvoiceID"></param>
        /// <returns></returns>
        public void SetRepeatInvoice( string newInvoiceId , string oldInvoiceID )
        {
            string strSQL = "";
            try
            {
				// Moves every row of the old invoice to the new invoice id and sets OVERTYPE to 1,
				// whatever the row's CANCELMARK is. Because every row moves, a second call with
				// the same old id finds nothing, returns 0 and raises the update failure.
				strSQL = "UPDATE D_DETAIL_ACCOUNT SET INVOICEID = :NEWINVOICEID,OVERTYPE=1 WHERE INVOICEID = :INVOICEID";
				QueryParameterCollection colQueryParm = new QueryParameterCollection(2);

				colQueryParm.Add( ":NEWINVOICEID" , newInvoiceId );
				colQueryParm.Add( ":INVOICEID" , oldInvoiceID );
				int result = data.ExecuteNonQuery(strSQL,colQueryParm);
				// Zero affected rows means no row had the old invoice id. The catch below wraps
				// this exception again.
				if (result == 0)
				{
					throw new LogonException("数据更新失败!");
				}
				
            }
            catch ( Exception e )
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 得到细帐信息
        /// </summary>
        /// <param name="InvoiceID"></param>
        /// <returns></returns>
        public DataSet GetDetailInfoByInvoiceID( string InvoiceID )
        {
            string strSQL = "";
            // The result is filled into a DetailAccountData instance and returned as a DataSet, so
            // callers can cast it back to that type.
            DetailAccountData ds = new DetailAccountData();

            try
            {
                // The two LEFT JOINs keep rows with no unite-charge match or no doctor match, and
                // give them null UNITENAME or DOCTOR. The comma-listed tables are inner joins, so
                // a row is dropped when its patient, summary item, register office or charge kind
                // has no match. Only rows with CANCELMARK 0 are returned. A.MEDICARETYPE appears a
                // second time as CHECKTYPE. MONEY*0 yields 0, or null where MONEY is null, for
                // MEDICAREMONEY and HOSPAYMONEY.
                strSQL = " SELECT A.INVOICEID,A.DETAILACCOUNTID,B.PATIENTNAME,B.MEDICARESAFETYID,B.WORKUNIT,A.ITEMID,C.SUMMARY "
					+" ,C.CHARGEITEM,C.UNIT,A.AMOUNT,A.MONEY,A.DIAGNOSEID,A.UNITPRICE,A.OPERATEDATE,A.OPERATORID "
					+" ,A.OVERTYPE,A.BILLFEE,A.SELFMONEY,A.REGISTERID,A.CARDID,A.EXECOFFICEID,A.BALANCEMARK "
					+" ,A.OPERATEORDERID,A.UNITECODE,A.BALANCEMODE,A.ACCOUNTDEFRAY,A.DISCOUNTDEFRAY,A.CASHDEFRAY "
					+" ,A.REGISTEROFFICEID,T_OFFICE.OFFICE AS REGISTEROFFICE,A.DOCTORID,A.ECIPENUM,A.SICKTYPEID "
					+" ,A.MEDICARETYPE,A.MEDICARETYPE AS CHECKTYPE,A.MONEY*0 AS SELFMONEY,A.MONEY*0 AS MEDICAREMONEY "
					+" ,A.MONEY*0 AS HOSPAYMONEY,A.CANCELMARK,A.ESCAPECHARGEMARK,S_UNITE_CHARGE.UNITENAME,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,"
					+"TRANSNUMBER,UPLOADTIME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR,T_USERS.USERNAME AS DOCTOR "
					+" FROM D_DETAIL_ACCOUNT A LEFT JOIN S_UNITE_CHARGE ON A.UNITECODE = S_UNITE_CHARGE.UNITECODE AND A.ITEMID = S_UNITE_CHARGE.CODEID "
					+"LEFT JOIN T_USERS ON A.DOCTORID = T_USERS.USERID,T_PATIENT_INFO B,D_SUMMARY_INFO C,T_OFFICE,S_CHARGE_KIND "
					+" WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.ITEMID=C.ITEMID AND CANCELMARK=0 AND A.INVOICEID=:INVOICEID "
					+" AND A.REGISTEROFFICEID=T_OFFICE.OFFICEID "
					+" AND S_CHARGE_KIND.CHARGEKINDID = A.SICKTYPEID "; 

				QueryParameterCollection colQueryParm = new QueryParameterCollection(1);
				colQueryParm.Add(":INVOICEID" , InvoiceID );
                // The cast is needed because this ExecuteDataset overload takes a plain DataSet
                // and fills the D_DETAIL_ACCOUNT table inside the typed set.
                data.ExecuteDataset( strSQL , colQueryParm , ( System.Data.DataSet )ds , "D_DETAIL_ACCOUNT" );
            }
            catch ( Exception e )
            {
                throw new LogonException(e.Message,e);
            }

            // Returned after the try, so an invoice with no matching rows gives an empty table
            // rather than an error.
            return ds;
        }

        /// <summary>
        /// 取门诊明细 - 今天以前的X天 为随机结帐使用
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet GetDetailInfoByOperatorID(string OperatorID,int Days,string Number)
        {
            DataSet dsDt = new DataSet();
            try
            {
       
                 // The window starts Days days before the current moment, keeping the time of day.
                 // For example, with Days = 7 at 10:00, it starts at 10:00 seven days earlier. A
                 // negative Days moves the start into the future, so nothing matches.
                 DateTime dt = System.DateTime.Now.AddDays(-Days);
                // Filters on INVOICEOPERATOR, not OPERATORID, against the OperatorID argument. It
                // keeps only rows with BALANCESTATE 1 or 3 whose charge kind's ISNOTMEDINSURANCE
                // differs from the quoted literal. A NULL ISNOTMEDINSURANCE fails the <> test and
                // drops the row. The result is sorted by INVOICEID through the wrapping derived
                // table.
                string SqlStr =
                    "SELECT * FROM ( SELECT A.INVOICEID,A.DETAILACCOUNTID,C.CHARGEITEM,B.PATIENTNAME,A.OPERATEDATE,"
					+" C.SUMMARY,A.MONEY, A.DOCTORID,"
					+" A.REGISTEROFFICEID, A.OPERATORID,TRANSNUMBER,UPLOADTIME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR "
					+" FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,D_SUMMARY_INFO C,S_CHARGE_KIND "
					+" WHERE A.CANCELMARK=0 AND "
					+" A.DIAGNOSEID=B.DIAGNOSEID AND A.ITEMID=C.ITEMID "
					+" AND A.INVOICEOPERATOR = :OPERATORID "
					+" AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID "
					+" AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '是' "
					+" AND (A.BALANCESTATE = 1 OR A.BALANCESTATE = 3) "
					+" AND INVOICEDATE >= :STATETIME "
					+" AND INVOICEDATE <= :ENDTIME "
					+" )T ORDER BY INVOICEID " ;

				QueryParameterCollection colQueryParm = new QueryParameterCollection(3);
                colQueryParm.Add(":OPERATORID" , OperatorID );
				colQueryParm.Add(":STATETIME" , dt );
				// DateTime.Now is read again here, so the end bound is a little later than the
				// moment used for the start. INVOICEDATE values written between the two reads
				// still fall inside the window.
				colQueryParm.Add(":ENDTIME" , System.DateTime.Now );
                data.ExecuteDataset( SqlStr ,colQueryParm, dsDt , "D_DETAIL_ACCOUNT" );
                return dsDt;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 根据操作员取得最近若干天的收费单
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet GetDetailInfoBeforeTenTimesByOperatorID(string OperatorID,string Number)
        {
            DataSet dsDt = new DataSet();
            try
            {
                // Sums MONEY, SELFMONEY and ACCOUNTDEFRAY for each group of invoice, diagnose id,
                // operate date, patient, office, summary and doctor name. For example, two rows of
                // one invoice at 10.00 and 5.50 with the same group values give one row with MONEY
                // 15.50. Rows of one invoice that differ in OPERATEDATE or summary produce
                // separate lines. The inner join to T_USERS drops rows whose DOCTORID has no user.
                // Results are newest invoice id first.
                string SqlStr ="SELECT A.INVOICEID,A.DIAGNOSEID,sum(A.MONEY) as MONEY,"
                    +"SUM(A.SELFMONEY) AS SELFMONEY,SUM(A.ACCOUNTDEFRAY) AS ACCOUNTDEFRAY,A.OPERATEDATE," 
                    +" B.PATIENTNAME ,C.OFFICE ,D.SUMMARY,E.USERNAME "
                    +"  FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E"
                    +" WHERE A.DIAGNOSEID=B.DIAGNOSEID "
                    +"AND A.OPERATORID = :OPERATORID " 
                    +"AND CANCELMARK=0 "
                    +" AND C.OFFICEID=A.REGISTEROFFICEID"
                    +" AND D.ITEMID=A.ITEMID"
                    +" AND E.USERID=A.DOCTORID"
                    +" AND A.OPERATEDATE >= :OPERATEDATE "
                    +" GROUP BY A.INVOICEID,A.DIAGNOSEID,A.OPERATEDATE,B.PATIENTNAME ,C.OFFICE ,D.SUMMARY,E.USERNAME "
                    +" ORDER BY A.INVOICEID DESC ";

                QueryParameterCollection queryParam = new QueryParameterCollection(2);
                queryParam.Add(":OPERATORID",OperatorID);
                // Number is parsed as a count of days. For example, "3" gives a cut-off three days
                // before now. A null string converts to 0, so only rows dated from this moment on
                // match. A non-numeric string throws FormatException, which the catch wraps.
                queryParam.Add(":OPERATEDATE",System.DateTime.Now.AddDays(Convert.ToDouble(Number) * -1));
                data.ExecuteDataset( SqlStr ,queryParam, dsDt );
                return dsDt;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 门诊处方重发票据
        /// </summary>
        /// <param name="InvoiceID"></param>
        /// <returns></returns>
        public void SetOverType( string InvoiceID )
        {
            string strSQL = "";
            try
            {
                // Sets OVERTYPE to 1 on every row of the invoice, cancelled or not, and leaves the
                // invoice id unchanged.
                strSQL = "UPDATE D_DETAIL_ACCOUNT SET OVERTYPE=1 WHERE INVOICEID=:INVOICEID";
				QueryParameterCollection colQueryParm = new QueryParameterCollection(1);
				colQueryParm.Add( ":INVOICEID" , InvoiceID );
				// Zero rows means the invoice id matched nothing. The resulting exception is
				// wrapped a second time by the catch below.
				int result = data.ExecuteNonQuery(strSQL,colQueryParm);
				if (result == 0)
				{
					throw new LogonException("数据更新失败!");
				}
            }
            catch ( Exception e )
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 根据时间寻找收费员
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public DataSet FindOperatorID( DateTime startTime , DateTime endTime)
        {
            string strSQL = "";
            DataSet ds = new DataSet();

            try
            {
                #region sql语句
                // For each operator, the latest SETTLEDATE in T_RECKONACCOUNTS is the cut-off.
                // Detail and register rows whose BALANCEDATE is at or after that cut-off name the
                // operator. UNION ALL may repeat an operator, and the outer DISTINCT reduces the
                // result to one row per operator. An operator with no T_RECKONACCOUNTS row never
                // appears, because the join to SETTLEINFO is an inner join.
                strSQL = " SELECT DISTINCT OPERATORID FROM " +
                    " (  SELECT BALANCEOPERATOR AS OPERATORID FROM D_DETAIL_ACCOUNT ," +
                    "  (SELECT OPERATORID,MAX(SETTLEDATE) AS SETTLEDATE FROM T_RECKONACCOUNTS GROUP BY OPERATORID) AS SETTLEINFO" +
                    "  WHERE D_DETAIL_ACCOUNT.BALANCEOPERATOR = SETTLEINFO.OPERATORID " +
                    "  AND BALANCEDATE >= SETTLEDATE " +
                    "  UNION ALL" +
                    "  SELECT BALANCEOPERATOR AS OPERATORID FROM T_REGISTER_INFO ," +
                    "  (SELECT OPERATORID,MAX(SETTLEDATE) AS SETTLEDATE FROM T_RECKONACCOUNTS GROUP BY OPERATORID) AS SETTLEINFO" +
                    "  WHERE T_REGISTER_INFO.BALANCEOPERATOR = SETTLEINFO.OPERATORID " +
                    "  AND BALANCEDATE >= SETTLEDATE) T ";
                QueryParameterCollection colQueryParm = new QueryParameterCollection(2);
                colQueryParm.Add(":STARTTIME" , startTime );
                colQueryParm.Add(":ENDTIME" , endTime );

                data.ExecuteDataset( strSQL , colQueryParm , ds);

                return ds;
                #endregion
            }
            catch ( Exception e )
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 根据时间，病人姓名寻找InvoiceID
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="patientName"></param>
        /// <returns></returns>
        public DataSet getInvoiceByTimes( DateTime startTime , DateTime endTime , string patientName)
        {
            string strSQL = "";
            DataSet ds = new DataSet();

            try
            {
				// The time window is half-open. A row at exactly startTime is included, and a row
				// at exactly endTime is excluded. The name must match exactly. DISTINCT collapses
				// an invoice's many detail rows into one row per invoice and patient name pair,
				// and cancelled rows are skipped.
				strSQL = "SELECT DISTINCT A.INVOICEID,B.PATIENTNAME"
						+ " FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B"
						+ " WHERE A.DIAGNOSEID=B.DIAGNOSEID "
						+ " AND OPERATEDATE >=:STARTTIME"
						+ " AND OPERATEDATE <:ENDTIME"
						+ " AND B.PATIENTNAME=:PATIENTNAME"
						+ " AND CANCELMARK=0";
				QueryParameterCollection colQueryParm = new QueryParameterCollection(3);
                colQueryParm.Add( ":STARTTIME" , startTime );
                colQueryParm.Add( ":ENDTIME" , endTime );
                colQueryParm.Add( ":PATIENTNAME" , patientName );

                data.ExecuteDataset( strSQL , colQueryParm , ds);

                return ds;
            }
            catch ( Exception e )
            {
                throw new LogonException(e.Message,e);
            }
        }

        public DataSet QueryPatientInfo(string InvoiceID)
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            // A null or empty InvoiceID selects the list of every invoice. Any other value selects
            // that one invoice. Neither branch catches exceptions.
            if (InvoiceID == null || InvoiceID == "")
            {
                // Groups detail rows so that each invoice appears once for each distinct
                // OPERATEDATE, with patient, sex and charge-kind fields. An invoice whose rows
                // carry two different operate times shows twice. The newest rows come first.
                strSQL = "SELECT INVOICEID,PATIENTNAME,SEX,OPERATEDATE,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME " +
                    "FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND " +
                    " WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0 " +
                    " AND D_DETAIL_ACCOUNT.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " +
                    " GROUP BY INVOICEID,PATIENTNAME,SEX,OPERATEDATE,CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME "+
                    "ORDER BY OPERATEDATE DESC";
                data.ExecuteDataset(strSQL,ds);
            }
            else
            {
                // Leaves OPERATEDATE out of both the select list and the GROUP BY, so one invoice
                // collapses to a single row per patient and charge kind. Callers that read
                // OPERATEDATE must handle its absence in this branch. No ORDER BY is applied.
                strSQL = "SELECT INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME " + 
                    "FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND " +
                    " WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0 " +
                    " AND INVOICEID=:INVOICEID " + 
                    " AND D_DETAIL_ACCOUNT.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID "+
                    " GROUP BY INVOICEID,PATIENTNAME,SEX,CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME ";
                QueryParameterCollection colQueryParm = new QueryParameterCollection(1);
                colQueryParm.Add(":INVOICEID",InvoiceID);
                // An id with no live, fully joined rows returns an empty first table rather than
                // an error.
                data.ExecuteDataset(strSQL,colQueryParm,ds);
            }
            return ds;
        }

        #endregion

    }
}
