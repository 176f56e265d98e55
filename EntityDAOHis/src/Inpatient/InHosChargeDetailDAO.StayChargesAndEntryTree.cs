/*
 * Reads inpatient charge-detail rows and related patient, item-summary and office data from Oracle
 * tables through the shared data helper, and returns them as DataSets. Each query is built as a
 * fixed SQL string with named colon-prefixed bind parameters and filled into a new DataSet. Some
 * methods return a typed InHosChargeDetailData or InHosChargeDetailRefundData so callers receive
 * the expected table schema. Any failure, including a bad argument, is rethrown as LogonException
 * with the original exception kept as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// Summary description for InHosChargeDetailDAO.
	/// </summary>
	public partial class InHosChargeDetailDAO:IEntityDAO
	{
		#region 方法定义
		
		/// <summary>
		/// Expects KeyValue to hold at least four values in this order: INHOSID, CURRENTINHOSMARK,
		/// DETAILACCOUNTID, CANCELMARK. A shorter list makes the ArrayList indexer throw inside the
		/// try, so the caller sees a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlS = new SqlStruct();
				string sql = "";
				QueryParameterCollection qps;
				EntityData.His.Inpatient.InHosChargeDetailData p = new EntityData.His.Inpatient.InHosChargeDetailData();

				
				// Filters on all four key columns, so it yields at most the rows for that one
				// stay, account line and cancel state.
				sql = "SELECT H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE from H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
				qps = new QueryParameterCollection(4);
				qps.Add(":INHOSID",KeyValue[0]);
				qps.Add(":CURRENTINHOSMARK",KeyValue[1]);
				qps.Add(":DETAILACCOUNTID",KeyValue[2]);
				qps.Add(":CANCELMARK",KeyValue[3]);
		
				// Fills the typed dataset under the table name H_INHOSCHARGE_DETAIL, which its
				// schema and callers rely on.
				data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				return p;
			}
			catch(Exception e)
			{
				// Same wrapping as every method here: the message is copied and the cause kept as
				// the inner exception.
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Unlike most queries here, it has no CANCELMARK or ACCOUNTSTYPE filter, so cancelled and
		/// 滚动 rows are returned as well.
		/// </summary>
		public DataSet FindInHosChargeDataAll(string InHosID,int currentInHosMark)
		{
			try
			{
				EntityData.His.Inpatient.InHosChargeDetailData p = new EntityData.His.Inpatient.InHosChargeDetailData();
				string sql = string.Empty;	
				
				// The inner join on ITEMID drops any charge whose item has no D_SUMMARY_INFO row.
				// The constant ORDERID column is '1' on every row. Rows are ordered by
				// DETAILACCOUNTID.
				sql = "SELECT H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.*,'1' as ORDERID " 
					+ "FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO " 
					+ "WHERE INHOSID=:INHOSID  AND CURRENTINHOSMARK =:CURRENTINHOSMARK " 
					+ " AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY H_INHOSCHARGE_DETAIL.DETAILACCOUNTID";
                QueryParameterCollection qps;
				qps = new QueryParameterCollection(2);
				qps.Add(":INHOSID",InHosID);
				qps.Add(":CURRENTINHOSMARK",currentInHosMark);
				data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Builds the two lists behind a patient tree: offices that appear in inpatient records,
		/// and the patients that have matching live charges. Operation picks entry (false) or audit
		/// (true). A non-null Operator filters by OPERATORID and makes OperatorOffice irrelevant.
		/// YJ only matters in entry mode when OperatorOffice is given and Operator is null.
		/// </summary>
		public void GetTreeDs(out DataSet dsInHos,out DataSet dsOffice,string Operator,string OperatorOffice, Boolean Operation, Boolean YJ)//,1,3:按人员录入：Operator=null正常操作，为其他值按条件查找；
		{															//按科室为OperatorOffice;审核操作：Operation=False录入操作；true审核操作；
			//Operation = true:审核；false：录入；
			try
			{
				// Results go into locals and are copied to the out parameters only at the end. If
				// a query throws, the method throws instead of returning partly filled outputs.
				DataSet dsInHos1 = new DataSet();
				DataSet dsOffice1 = new DataSet();
				string sql = "";
				//取得有记录记录的科室
				sql  = "SELECT DISTINCT INHOSOFFICEID,T_OFFICE.OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID";
				// The office list does not depend on any argument, so it is loaded the same way in
				// every branch.
				data.ExecuteDataset(sql, dsOffice1);

				QueryParameterCollection qps;

				// Every patient query below shares the same base. It keeps patients with
				// INHOSSTATE=0 that have at least one charge detail whose CANCELMARK is 0 and
				// whose ACCOUNTSTYPE does not contain 滚动. GROUP BY then collapses many charges
				// into one row per patient.
				if(Operation == false)
				{
					// With neither filter given, the query lists every such patient and has no
					// office, operator or OCCUROFFICEID condition.
					if(OperatorOffice == null && Operator == null)
					{
						sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
							+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID "

							+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

							+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
						data.ExecuteDataset(sql, dsInHos1);
					}
					else
					{
						if(Operator == null)
						{
							// In entry mode YJ chooses the office column compared with
							// OperatorOffice: EXECOFFICEID when true, BILLOFOFFICEID when false.
							// Both variants keep only charges with no OCCUROFFICEID.
							if(YJ)
							{
								sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
									+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
									+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
									+ " AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND H_INHOSCHARGE_DETAIL.EXECOFFICEID =:OPERATOROFFICE "
									+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

									+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
								qps = new QueryParameterCollection(1);
								qps.Add(":OPERATOROFFICE",OperatorOffice);
								data.ExecuteDataset(sql, qps,dsInHos1);
							}
							else
							{
								sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
									+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
									+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
									+ " AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID =:OPERATOROFFICE "
									+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

									+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
								qps = new QueryParameterCollection(1);
								qps.Add(":OPERATOROFFICE",OperatorOffice);
								data.ExecuteDataset(sql, qps,dsInHos1);
							}
						}
						else
						{
							// Reached whenever Operator is non-null, whether or not OperatorOffice
							// is set. It binds only :OPERATORID.
							sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
								+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
								+ " AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATORID "
								+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

								+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
							qps = new QueryParameterCollection(1);
							qps.Add(":OPERATORID",Operator);
							data.ExecuteDataset(sql, qps,dsInHos1);
						}
					}
				}
				else
				{				
					// Audit mode mirrors entry mode, but its conditions are written as
					// OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> ''.
					if(OperatorOffice == null && Operator == null)
					{
						sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
							+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
							+ " AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') "


							+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

							+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";

						data.ExecuteDataset(sql, dsInHos1);
					}
					else
					{
						// The office filter here compares OperatorOffice with OCCUROFFICEID
						// itself, not the executing or billing office, and YJ plays no part.
						if(Operator == null)
						{
							sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
								+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
								+ " AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID =:OPERATOROFFICE "
								
								+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

								+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
							qps = new QueryParameterCollection(1);
							qps.Add(":OPERATOROFFICE",OperatorOffice);
							data.ExecuteDataset(sql, qps,dsInHos1);
						}
						else
						{
							sql  = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID "
								+ "FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " 
								+ " AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATORID "
								
								+ " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " 

								+ " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
							qps = new QueryParameterCollection(1);
							qps.Add(":OPERATORID",Operator);
							data.ExecuteDataset(sql, qps,dsInHos1);
						}
					}
				}
				// Reached only if every query succeeded, so both out parameters are assigned
				// together.
				dsInHos = dsInHos1;
				dsOffice = dsOffice1;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// There is no CURRENTINHOSMARK condition, so charges from every stay under this InHosID
		/// are returned. Only rows with CANCELMARK 0 and no 滚动 in ACCOUNTSTYPE are kept, each
		/// joined to the item's CHARGEITEM and UNIT.
		/// </summary>
		public DataSet GetInHosChargeByInHosID(string InHosID,string strOperator)
		{
			try
			{
				DataSet p = new DataSet();
				string sql = "";
				QueryParameterCollection qps;
				// A null strOperator returns all operators' charges. Any other value, even an
				// empty string, adds an OPERATORID filter and binds a second parameter.
				if(strOperator==null)
				{						
					sql = "SELECT H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%'";
					qps = new QueryParameterCollection(1);
					qps.Add(":INHOSID",InHosID);
					data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				}
				else
				{
					sql = "SELECT H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATORID AND ACCOUNTSTYPE NOT LIKE '%滚动%'";
					qps = new QueryParameterCollection(2);
					qps.Add(":INHOSID",InHosID);
					qps.Add(":OPERATORID",strOperator);
					data.ExecuteDataset(sql, qps,p,"H_INHOSCHARGE_DETAIL");
				}
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		//发药退药
		public DataSet GetInHosChargeDataByInHosID(string InHosID)
		{
			try
			{				
				// The refund-typed dataset is filled here. The query joins T_OFFICE on
				// EXECOFFICEID and exposes the office name as EXECOFFICE, so charges whose item or
				// executing office cannot be matched are left out. Only CANCELMARK is filtered, so
				// 滚动 rows remain.
				EntityData.His.Inpatient.InHosChargeDetailRefundData p = new EntityData.His.Inpatient.InHosChargeDetailRefundData();
				string sql = "";
				sql = "SELECT H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT"
					+ ",D_SUMMARY_INFO.SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE FROM H_INHOSCHARGE_DETAIL"
					+ ",D_SUMMARY_INFO,T_OFFICE WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID"
					+ " AND INHOSID=:INHOSID AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND CANCELMARK=0";
				QueryParameterCollection qps;
				qps = new QueryParameterCollection(1);
				qps.Add(":INHOSID",InHosID);
				data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet GetInHosPatientChargeDetail(string InHosID,int CurrentInHosMark)
		{
			try
			{
				DataSet p = new DataSet();
				string sql = "";
				// Combines two sources into one table. The first is current charge details for the
				// InHosID, with no CANCELMARK filter. The second is leave-hospital charge details
				// whose stay has an H_BALANCE_RECORD with MIDACCOUNTMARK=1 and OPERATETYPE=1. Both
				// halves list the same 25 columns in the same order, then B.* and C.OFFICE, so
				// UNION can line them up. LOWMONEYPAY is aliased as SELFMONEYPAY to fit the first
				// half. UNION also removes identical rows, for example ones repeated when several
				// balance records match one stay.
				sql = "SELECT  H_INHOSCHARGE_DETAIL.INHOSID, H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK, H_INHOSCHARGE_DETAIL.DIAGNOSEID, " 
					+"	H_INHOSCHARGE_DETAIL.DETAILACCOUNTID, H_INHOSCHARGE_DETAIL.BILLID, H_INHOSCHARGE_DETAIL.ITEMID, " 
					+"	H_INHOSCHARGE_DETAIL.UNITPRICE, H_INHOSCHARGE_DETAIL.AMOUNT, H_INHOSCHARGE_DETAIL.MONEY, " 
					+"	H_INHOSCHARGE_DETAIL.BILLOFOFFICEID, H_INHOSCHARGE_DETAIL.EXECOFFICEID, H_INHOSCHARGE_DETAIL.OCCUROFFICEID, " 
					+"	H_INHOSCHARGE_DETAIL.BILLOFDOCTORID, H_INHOSCHARGE_DETAIL.OPERATEDATE, H_INHOSCHARGE_DETAIL.OPERATORID, " 
					+"	H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE, H_INHOSCHARGE_DETAIL.CASHDEFRAY, H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY, " 
					+"	H_INHOSCHARGE_DETAIL.DISCOUNTPAY, H_INHOSCHARGE_DETAIL.CANCELMARK, H_INHOSCHARGE_DETAIL.CHECKID, " 
					+"	H_INHOSCHARGE_DETAIL.MEDICARETYPE,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK, H_INHOSCHARGE_DETAIL.OCCURDATE ,H_INHOSCHARGE_DETAIL.SELFMONEYPAY ,"
					+"	B.*, C.OFFICE "
					+"	FROM  H_INHOSCHARGE_DETAIL ,D_SUMMARY_INFO B,T_OFFICE C " 
					+"	WHERE H_INHOSCHARGE_DETAIL.ITEMID = B.ITEMID AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = C.OFFICEID " 
					+"	AND H_INHOSCHARGE_DETAIL.INHOSID=:INHOSID"
					+"	union"
					+"	SELECT A.INHOSID, A.CURRENTINHOSMARK, A.DIAGNOSEID, " 
					+"	A.DETAILACCOUNTID, A.BILLID, A.ITEMID, " 
					+"	A.UNITPRICE, A.AMOUNT, A.MONEY, " 
					+"	A.BILLOFOFFICEID, A.EXECOFFICEID, A.OCCUROFFICEID, " 
					+"	A.BILLOFDOCTORID, A.OPERATEDATE, A.OPERATORID, " 
					+"	A.ACCOUNTSTYPE, A.CASHDEFRAY, A.ACCOUNTDEFRAY, " 
					+"	A.DISCOUNTPAY, A.CANCELMARK, A.CHECKID, " 
					+"	A.MEDICARETYPE,A.ESCAPECHARGEMARK, A.OCCURDATE ,A.LOWMONEYPAY AS SELFMONEYPAY ,"
					+"	B.*, C.OFFICE " 
					+"	FROM  H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_OFFICE C ,H_BALANCE_RECORD D" 
					+"	WHERE A.ITEMID = B.ITEMID AND A.EXECOFFICEID = C.OFFICEID " 
					+"	AND A.INHOSID=:INHOSID"
					+"	and A.INHOSID=D.INHOSID"
					+"	and A.CURRENTINHOSMARK=D.CURRENTINHOSMARK"
					+"	and D.MIDACCOUNTMARK=1 and D.OPERATETYPE=1";

				// One :INHOSID binding serves both places the name appears in the UNION.
				QueryParameterCollection qps=new QueryParameterCollection(1);
				qps.Add(":INHOSID",InHosID);
				data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		public DataSet GetInHosPatientChargeAccount(string InHosID,int CurrentInHosMark)
		{
			try
			{
				DataSet p = new DataSet();
				string sql = "";
				// Totals MONEY per SUMMARY over non-cancelled charges of one stay. For example,
				// two charges of 10.5 and 4.5 whose items share a SUMMARY give a single row with
				// MONEY 15.0. SUM skips NULL MONEY values.
				sql = "SELECT SUM(A.MONEY) AS MONEY,B.SUMMARY FROM H_INHOSCHARGE_DETAIL A,D_SUMMARY_INFO B" 
					+ " WHERE A.ITEMID = B.ITEMID AND A.INHOSID=:INHOSID AND A.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+ " AND A.CANCELMARK=0 GROUP BY B.SUMMARY";
				QueryParameterCollection qps=new QueryParameterCollection(2);
				qps.Add(":INHOSID",InHosID);
				qps.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(sql,qps,p,"H_INHOSCHARGE_DETAIL");
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}
		/// <summary>
		/// The range is half-open: OPERATEDATE &gt;= startTime and &lt; endTime. A start at one
		/// midnight and an end at the next midnight covers exactly that day, and a charge exactly
		/// at the end time falls into the next range. DISTINCT gives one row per operator, and a
		/// NULL OPERATORID also shows up as one row.
		/// </summary>
		public DataSet FindOperatorID(System.DateTime startTime,DateTime endTime)
		{
			string sql = "";
			DataSet p = new DataSet();
			try
			{
				sql="SELECT DISTINCT OPERATORID FROM H_INHOSCHARGE_DETAIL WHERE OPERATEDATE >=:STARTTIME and OPERATEDATE <:ENDTIME";
				QueryParameterCollection qps;
				qps = new QueryParameterCollection(2);
				qps.Add(":STARTTIME",startTime);
				qps.Add(":ENDTIME",endTime);
				data.ExecuteDataset(sql,qps,p);
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Same half-open range as FindOperatorID, but it leaves out the operator '自动滚动'. The !=
		/// comparison is never true for NULL, so rows with no OPERATORID are also excluded here,
		/// unlike in FindOperatorID.
		/// </summary>
		public DataSet FindOperatorIDBytime(System.DateTime startTime,DateTime endTime)
		{
			string sql = "";
			DataSet p = new DataSet();
			try
			{
				sql="SELECT DISTINCT OPERATORID FROM H_INHOSCHARGE_DETAIL WHERE OPERATEDATE >=:STARTTIME and OPERATEDATE <:ENDTIME and OPERATORID!='自动滚动'";
				QueryParameterCollection qps;
				qps = new QueryParameterCollection(2);
				qps.Add(":STARTTIME",startTime);
				qps.Add(":ENDTIME",endTime);
				data.ExecuteDataset(sql,qps,p);
				return p;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		#endregion
	}
}
