/*
 * Runs read-only reporting queries over the pharmacy dispensing tables, mainly
 * P_INHOSSENDLEECHDOM, joined with the drug catalogue, office, patient and charge tables. Each
 * method follows the same path: it builds one SQL text, adds named parameters to a
 * QueryParameterCollection, lets the class's data member fill a new DataSet, and returns that
 * DataSet. No shown method writes, and calls share no state except data, so they can run in any
 * order. Several queries credit money to the office where a drug was used (OCCUROFFICEID) when
 * that column is filled in, and to the ordering office (BILLOFOFFICEID) otherwise. Methods with a
 * try block rethrow any failure as LogonException, keeping the original message and inner
 * exception; the others let errors pass through unchanged.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.Pharmacy
{
	/// <summary>
	/// InHosSendLeechdom。
	/// </summary>
	public partial class InHosSendLeechdomDAO:Sylatro.Framework.IEntityDAO
	{
		#region 根据寄售药品在库统计初始化查询信息
		/// <summary>
		/// 根据寄售药品在库统计初始化查询信息
		/// </summary>
		/// <param name="officeSendLeeNum">发药申请单号</param>
		public DataSet FindOfficeBYDSendLeeInfo(string officeSendLeeNum)
		{
			// Any failure while building or running the query reaches the caller as
			// LogonException, not as the provider's own exception type.
			try
			{
				string str = string.Empty;
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				DataSet ds = new DataSet();

				// Keeps rows with LEECHDOMSTATE 0 for in-hospital records with INHOSSTATE 0.
				// Because all joins are inner joins, a dispensing row with no matching in-hospital
				// record, patient or catalogue detail is dropped. Amount and money are summed per
				// bed, patient, drug, price, dose and frequency, so two identical orders for one
				// patient on the same application merge into one line. Rows are sorted by bed.
				str = @"SELECT P.LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,
								TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID,
								 SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,
							TD.CHANGERATIO,P.FREQ,P.APPLYID,
							TP.PATIENTNAME,TP.SEX,TP.AGE,P.DOSE,P.DOSEUNIT,TD.UNIT		
							FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,
							T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD
								 WHERE P.LEECHDOMSTATE= 0
									AND P.INHOSID = H_INHOS_RECORD.INHOSID  
									
							    AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO
									AND H_INHOS_RECORD.DIAGNOSEID =TP.DIAGNOSEID
									AND P.APPLYID=:OFFICESENDLEENUM  
								
								AND H_INHOS_RECORD.INHOSSTATE = 0   
								 GROUP BY H_INHOS_RECORD.OFFICEBEDID, TP.PATIENTNAME,TP.SEX,TP.AGE,
							P.LEECHDOMNO,
							TD.TRADENAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,
							TD.CHANGERATIO,P.FREQ,P.APPLYID,P.DOSE,P.DOSEUNIT,
							TD.UNIT 
								ORDER BY H_INHOS_RECORD.OFFICEBEDID ASC ";

				// The name given here must match the placeholder in the SQL text, prefix included,
				// or the value is not bound.
				qpc.Add(":OFFICESENDLEENUM",officeSendLeeNum);

				data.ExecuteDataset(str, qpc, ds);
				return ds ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据操作员、日期，统计药房收费金额和退费金额
		/// <summary>
		/// 根据操作员、日期，统计药房收费金额和退费金额
		/// </summary>
		/// <param name="operatorId">操作员ID</param>
		/// <param name="startTime">统计开始时间</param>
		/// <returns>统计药房收费金额和退费金额</returns>
		public DataSet FindLeechdomStatisticInfo(string operatorId,DateTime startTime)
		{
			string str = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(2);
			try
			{
			// The first branch rounds each dispensing row to one decimal and totals it per
			// DETAILACCOUNTID, then sums those totals. The second branch sums rounded discounts
			// from charge items '01', '02' and '04'. Each branch puts 0 in the column it does not
			// fill, so the outer SUM merges them into a single row. Example: account A has rows of
			// 1.24 and 2.36, giving 1.2 + 2.4 = 3.6, and one discount of 0.43 gives 0.4; the
			// result is TOTALMONEY 3.6, DISCOUNTDEFRAY 0.4. Rows dated exactly at startTime are
			// excluded by the strict '>'.
			str = @"SELECT SUM(ROUND(TOTALMONEY,1))  TOTALMONEY,
							  ROUND(SUM(DISCOUNTDEFRAY),1)  DISCOUNTDEFRAY FROM 
					    (SELECT SUM(ROUND(TOTALMONEY,1))  TOTALMONEY,0  DISCOUNTDEFRAY
					     FROM (SELECT SUM(ROUND(MONEY,1))  TOTALMONEY FROM P_InHosSendLeechdom
						       WHERE ECIPEOPERATEDATE > :STARTTIME
					    		 AND ECIPEOPERATORID = :OPERATORID
						       GROUP BY DETAILACCOUNTID
						      )T UNION ALL
					  SELECT 0  TOTALMONEY,SUM(ROUND(DISCOUNTPAY,1))  DISCOUNTDEFRAY
					  FROM H_InHosCharge_Detail
					  WHERE (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '04')
						AND OPERATORID = :OPERATORID
						AND  OPERATEDATE > :STARTTIME)T";
			qpc.Add(":OPERATORID",operatorId);
			qpc.Add(":STARTTIME",startTime);

			data.ExecuteDataset(str,qpc,ds);

			return ds ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据操作员的开始结束日期，取药房收入
		/// <summary>
		/// 根据操作员的开始结束日期，取药房收入
		/// </summary>
		/// <param name="operatorId">操作员ID</param>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <returns>查询到的药房收入</returns>
		public DataSet FindLeechdomStatisticInfo(string operatorId,DateTime startTime,DateTime endTime)
		{
			string str = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(2);
			try
			{
			// Same two-branch sum as the single-date overload, but BETWEEN includes rows dated
			// exactly at startTime and exactly at endTime.
			str = @"SELECT SUM(ROUND(TOTALMONEY,1))  TOTALMONEY,
							  ROUND(SUM(DISCOUNTDEFRAY),1)  DISCOUNTDEFRAY
						FROM (SELECT SUM(ROUND(TOTALMONEY,1))  TOTALMONEY,0  DISCOUNTDEFRAY
							 FROM (SELECT SUM(ROUND(MONEY,1))  TOTALMONEY FROM P_InHosSendLeechdom
								   WHERE ECIPEOPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
									AND ECIPEOPERATORID = :OPERATORID
								   GROUP BY DETAILACCOUNTID
							      )T UNION ALL
							  SELECT 0  TOTALMONEY,SUM(ROUND(DISCOUNTPAY,1))  DISCOUNTDEFRAY
							  FROM H_InHosCharge_Detail
							  WHERE (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '04')
								AND OPERATORID = :OPERATORID
								AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME)T";

				qpc.Add(":OPERATORID",operatorId);
				qpc.Add(":STARTTIME",startTime);
				qpc.Add(":ENDTIME",endTime);

				data.ExecuteDataset(str,qpc,ds);

				return ds ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 查询当日药房发药统计日报信息
		/// <summary>
		/// 查询当日药房发药统计日报信息
		/// </summary>
		/// <param name="statDateTime">统计日期</param>
		/// <param name="pharmacyId">发药药室ID</param>
		/// <returns>查询到的发药日报信息</returns>
		public DataSet FindDaySaleStatReportInfo(DateTime statDateTime,string pharmacyId)
		{
			// This method has no try block, so database errors reach the caller unwrapped.
			string str = "";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc=new QueryParameterCollection();

			// Four branches total money per office from the in-hospital and leave-hospital
			// dispensing tables. In each table, a row with an empty or null OCCUROFFICEID is
			// credited to its BILLOFOFFICEID, and any other row is credited to its OCCUROFFICEID.
			// The outer query then adds an office's figures from all branches and rounds the
			// result to two decimals. Example: one office with 12.50 in-hospital and 3.20
			// leave-hospital yields a single row of 15.70. Offices with no dispensing that day
			// produce no row.
			str=@"SELECT ROUND(SUM(MONEY),2)  MONEY,OFFICEID,OFFICE FROM (
SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T
 WHERE P.BILLOFOFFICEID = T.OFFICEID  AND (P.OCCUROFFICEID IS NULL or P.OCCUROFFICEID='') AND DATE(P.OPERATEDATE) = :STATDATETIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE
UNION ALL
SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T
 WHERE  P.OCCUROFFICEID = T.OFFICEID AND DATE(P.OPERATEDATE) = :STATDATETIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE 
UNION ALL
SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T
 WHERE P.BILLOFOFFICEID = T.OFFICEID  AND (P.OCCUROFFICEID IS NULL or P.OCCUROFFICEID='') AND DATE(P.OPERATEDATE) = :STATDATETIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE
UNION ALL
SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T
 WHERE  P.OCCUROFFICEID = T.OFFICEID AND DATE(P.OPERATEDATE) = :STATDATETIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE
)T GROUP BY OFFICEID,OFFICE ORDER BY OFFICE";
			
			// .Date drops the time part so that the value lines up with DATE(P.OPERATEDATE). A
			// value of 14:30 on a given day becomes midnight of that day and matches every row
			// from that day.
			qpc.Add(":STATDATETIME",statDateTime.Date);
			qpc.Add(":PHARMACYID",pharmacyId);
 
			data.ExecuteDataset(str,qpc,ds);

			return ds ;

		}
		#endregion

		#region 查询寄售药品计划
		/// <summary>
		/// 查询寄售药品计划
		/// </summary>
		/// <returns>寄售药品计划</returns>
		public DataSet FindSendLeechdomInfo(string sendLeeNum)
		{
			string str = "";
			DataSet ds=new DataSet();
			QueryParameterCollection qpc=new QueryParameterCollection();


			// Sums amount and money per drug for one application, with the same office attribution
			// as the daily report. The second branch aliases OCCUROFFICEID as BILLOFOFFICEID, so
			// callers read the crediting office from one column whichever branch a row came from.
			// There is no outer grouping, so a drug used by several offices appears once per
			// office. Catalogue prices come from T_CODEX_DETAIL, not from the dispensing row.
			str=@"SELECT P.LEECHDOMNO,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,EXECPHARMACYID,P.BILLOFOFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,
						 TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE
FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_OFFICE  TF 
WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.BILLOFOFFICEID = TF.OFFICEID  AND P.APPLYID = :SENDLEENUM  AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) 
  GROUP BY P.LEECHDOMNO,EXECPHARMACYID,P.BILLOFOFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE
UNION ALL
SELECT P.LEECHDOMNO,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,EXECPHARMACYID,P.OCCUROFFICEID  BILLOFOFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,
					 TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE
FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_OFFICE  TF 
WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.OCCUROFFICEID = TF.OFFICEID  AND P.APPLYID = :SENDLEENUM  
  GROUP BY P.LEECHDOMNO,EXECPHARMACYID,P.OCCUROFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE";
    
			qpc.Add(":SENDLEENUM",sendLeeNum);

			data.ExecuteDataset(str,qpc,ds);

			return ds ;
		}
		#endregion

		#region 查询寄售药品打印的信息
		/// <summary>
		/// 查询寄售药品打印的信息
		/// </summary>
		/// <param name="sendLeeNum">寄售发药单号</param>
		/// <returns>寄售药品打印的信息</returns>
		public DataSet FindSendLeeReprintInfo(string sendLeeNum)
		{
			string str="";
			DataSet ds=new DataSet();
			QueryParameterCollection qpc=new QueryParameterCollection();

			// Returns one ungrouped row per dispensing record, ordered by INHOSID, DETAILACCOUNTID
			// and SERIALNO for printing. Because the joins are inner joins, a record whose drug
			// has no catalogue header or no medicare class match is left out of the printout.
			str=@"SELECT P.INHOSID,P.DETAILACCOUNTID,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,P.AMOUNT,TD.SPECS,P.UNITPRICE,
							P.MONEY,TM.MEDICARECLASS,TD.CHANGERATIO,P.APPLYID 
							FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_CODEX  TC,T_MEDICARE_CLASS  TM
							WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO
							AND TD.MEDICARETYPE = TM.MEDICAREID
							AND P.APPLYID = :SENDLEENUM
						    ORDER BY P.INHOSID,P.DETAILACCOUNTID,P.SERIALNO";
    
			qpc.Add(":SENDLEENUM",sendLeeNum);

			data.ExecuteDataset(str,qpc,ds);

			return ds ;
		}
		#endregion

		#region 统计药品汇总情况
		/// <summary>
		/// 统计药品汇总情况
		/// </summary>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <param name="pharmacyId">药房Id</param>
		/// <returns>统计药品汇总数据集</returns>
		public DataSet FindSendLeechdomInfo(string startTime,string endTime,string pharmacyId)
		{
			string str="";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc=new QueryParameterCollection();


			// Covers the half-open range from startTime inclusive to endTime exclusive, for one
			// executing pharmacy, and only rows with LEECHDOMSTATE 0. OPERATEDATE is part of the
			// grouping, so rows of one drug dispensed at different times stay separate. The second
			// branch's crediting-office column carries no alias; in a UNION, result column names
			// come from the first SELECT, so it is still read as BILLOFOFFICEID.
			str=@"SELECT P.APPLYID,P.LEECHDOMNO,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,P.BILLOFOFFICEID,
			        TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE
				FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_OFFICE  TF
				WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.BILLOFOFFICEID = TF.OFFICEID
				AND P.LEECHDOMSTATE = 0
				AND P.EXECPHARMACYID=:PHARMACYID
						AND P.OPERATEDATE >= :STARTTIME
						AND P.OPERATEDATE < :ENDTIME  AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) 
				GROUP BY P.APPLYID,P.LEECHDOMNO,P.BILLOFOFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,
				 TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE 
		
				UNION ALL
				SELECT P.APPLYID,P.LEECHDOMNO,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,P.OCCUROFFICEID ,
			      TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE
				FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_OFFICE  TF
				WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.OCCUROFFICEID = TF.OFFICEID
				AND P.LEECHDOMSTATE = 0
				AND P.EXECPHARMACYID=:PHARMACYID
						AND P.OPERATEDATE >= :STARTTIME
						AND P.OPERATEDATE < :ENDTIME
				GROUP BY P.APPLYID,P.LEECHDOMNO,P.OCCUROFFICEID,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,
				 TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE";

			qpc.Add(":PHARMACYID",pharmacyId);
			// The times are bound as strings, so the database does the conversion to a date for
			// the comparison.
			qpc.Add(":STARTTIME",startTime);
			qpc.Add(":ENDTIME",endTime);

			data.ExecuteDataset(str,qpc,ds);


			return ds ;
		}
		#endregion

		#region 病区寄售统计初始化查询信息
		/// <summary>
		/// 病区寄售统计初始化查询信息
		/// </summary>
		/// <param name="officeSendLeeNum">发药申请单号</param>
		/// <param name="leechdomSource">药品来源分类</param>
		/// <param name="execType">执行方式分类</param>
		public DataSet FindOfficeSendLeeSumInfo(string officeSendLeeNum,string leechdomSource,string execType)
		{
			try
			{
				string str = string.Empty;
				string strQuery =string.Empty;

				DataSet ds=new DataSet();
				QueryParameterCollection qpc=new QueryParameterCollection();

				// Only the exact values "长期" and "临时" add a source filter. The "临时" filter also
				// matches rows whose source starts with "划价" or is an empty string. Any other
				// value, including null, leaves the source unfiltered. The execType checks below
				// work the same way and are appended to whatever source filter was chosen.
				if("长期"==leechdomSource)
				{
					strQuery = " AND P.LEECHSOURCETYPE LIKE '长期%'";
				}
				else if("临时"==leechdomSource)
				{
					strQuery = " AND (P.LEECHSOURCETYPE LIKE '临时%' OR P.LEECHSOURCETYPE LIKE '划价%' OR P.LEECHSOURCETYPE = '')";
				}

				if("口服"==execType)
				{
					strQuery += " AND P.EXECTYPE = '口服'";
				}
				else if("非口服"==execType)
				{
					// In SQL, '!=' is never true for a NULL EXECTYPE, so rows with no execution
					// type are excluded from the "非口服" result as well as from the "口服" result.
					strQuery += " AND P.EXECTYPE != '口服'";
				}

				// strQuery begins with " AND" and is spliced directly after the APPLYID condition.
				// Only the fixed literals above are concatenated; the application number is still
				// bound as a parameter. Unlike the detail query, this summary does not filter on
				// LEECHDOMSTATE. It reports the latest OPERATEDATE per drug line and sorts by
				// class, dosage type and custom number.
				str =@"SELECT P.APPLYID,P.LEECHDOMNO,P.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,
							  TD.RETAILPRICE,TD.UNIT,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,MAX(P.OPERATEDATE)  OPERATEDATE,
							  TC.DOSAGETYPE,TC.LEECHDOMALIAS,TD.CUSTOMNO ,TD.PACK,TD.UNIT,TD.INHOSPITALUNIT,TD.CHANGERATIO 
					      FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD
						  WHERE P.APPLYID = :OFFICESENDLEENUM" + strQuery + @"
						    AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO
							AND TC.LEECHDOMNO = TD.LEECHDOMNO
						  GROUP BY P.APPLYID,P.LEECHDOMNO,P.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,
								 TD.RETAILPRICE,TD.UNIT,TC.DOSAGETYPE,TC.LEECHDOMALIAS,TD.CUSTOMNO,
								 TD.PACK,TD.UNIT,TD.INHOSPITALUNIT,TD.CHANGERATIO ORDER  BY TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.CUSTOMNO ";

				qpc.Add(":OFFICESENDLEENUM",officeSendLeeNum);

				data.ExecuteDataset(str,qpc,ds);
				return ds ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据发药单号查询病区药品寄售明细账信息
		/// <summary>
		/// 根据发药单号查询病区药品寄售明细账信息
		/// </summary>
		/// <param name="officeSendLeeNum">发药单号</param>
		/// <param name="leechdomSource">药品来源分类</param>
		/// <param name="execType">执行方式分类</param>
		public DataSet FindOfficeSendLeeDetailInfo(string officeSendLeeNum,string leechdomSource,string execType)
		{
			try
			{
				string str = string.Empty;
				string strQuery =string.Empty;

				DataSet ds=new DataSet();
				QueryParameterCollection qpc=new QueryParameterCollection();

				// The source and execType filters match FindOfficeSendLeeSumInfo, but here they
				// are appended after the last join condition.
				if("长期" == leechdomSource)
				{
					strQuery = " AND P.LEECHSOURCETYPE LIKE '长期%'";
				}
				else if("临时" == leechdomSource)
				{
					strQuery = " AND (P.LEECHSOURCETYPE LIKE '临时%' OR P.LEECHSOURCETYPE LIKE '划价%' OR P.LEECHSOURCETYPE = '') ";
				}

				if("口服" == execType)
				{
					strQuery += " AND P.EXECTYPE = '口服'";
				}
				else if("非口服" == execType)
				{
					strQuery += " AND P.EXECTYPE != '口服'";
				}

				// Returns per-patient lines for one application, covering rows with LEECHDOMSTATE
				// 0 only. Amount is summed per bed, patient, drug, frequency, execution type, dose
				// and price. Rows are ordered by bed, patient and custom number, so each patient's
				// drugs are listed together.
				str = @"SELECT H.OFFICEBEDID,P.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,TX.CUSTOMNO,
							   TX.TRADENAME,TX.SPECS,P.FREQ,P.EXECTYPE,P.DOSE,P.DOSEUNIT,SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,
							   TX.UNIT,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS,TX.INHOSPITALUNIT,TX.CHANGERATIO,TX.PACK 
						FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD  H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL  TX
						WHERE P.LEECHDOMSTATE = 0
						 AND P.APPLYID = :OFFICESENDLEENUM
						 AND P.INHOSID = H.INHOSID
						 AND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID
						 AND P.LEECHDOMNO = TX.LEECHDOMDETAILNO 
						 AND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO" + strQuery + @"
						GROUP BY H.OFFICEBEDID,P.INHOSID,PATIENTNAME,SEX,T_PATIENT_INFO.AGE,TX.CUSTOMNO,TRADENAME,TX.SPECS,
								 P.FREQ,P.EXECTYPE,P.DOSE,P.DOSEUNIT,P.UNITPRICE,TX.UNIT,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS,
								 TX.INHOSPITALUNIT,TX.CHANGERATIO,TX.PACK  ORDER BY OFFICEBEDID,PATIENTNAME,SEX,T_PATIENT_INFO.AGE,TX.CUSTOMNO";

				qpc.Add(":OFFICESENDLEENUM",officeSendLeeNum);

				data.ExecuteDataset(str,qpc,ds);
				return ds ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 查询代领药申请领药金额
		/// <summary>
		/// 查询代领药申请领药金额
		/// </summary>
		public DataSet GetOfficeAndMoney(string officeid,string starttime, string endtime)
		{
			string sqlStr=string.Empty;
			DataSet ds=new DataSet();
			try
			{
				QueryParameterCollection qpc = new QueryParameterCollection();

				// Credits money only to BILLOFOFFICEID and ignores OCCUROFFICEID. It covers the
				// half-open range from start inclusive to end exclusive, with no LEECHDOMSTATE
				// filter. The result holds one row per ordering office name.
				sqlStr =@"SELECT B.OFFICE,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM A,T_OFFICE B 
						WHERE A.EXECPHARMACYID = @OFFICEID  AND A.BILLOFOFFICEID = B.OFFICEID
						AND A.OPERATEDATE >= @STARTTIME AND A.OPERATEDATE < @ENDTIME 
						GROUP BY B.OFFICE ORDER BY B.OFFICE"; 
				
				// These names use the '@' prefix to match this SQL text, while the earlier methods
				// use ':'. Each name must match its own query.
				qpc.Add("@OFFICEID", officeid );
				qpc.Add("@STARTTIME", starttime );
				qpc.Add("@ENDTIME", endtime );

				// The DataSet returned by ExecuteDataset is handed straight back to the caller.
				return data.ExecuteDataset(sqlStr, qpc, ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion

		#region 查询代领药申请单明细
		/// <summary>
		/// 查询代领药申请单明细
		/// </summary>
		public DataSet GetOfficeAndMoneyList(string officeid,string starttime, string endtime)
		{
		
			string sqlStr=string.Empty;
			DataSet ds=new DataSet();
			try
			{
				QueryParameterCollection qpc = new QueryParameterCollection(2);

				// Joins T_OFFICE twice: B is the executing pharmacy and D is the ordering office.
				// Both selected columns are named OFFICE, so callers should tell them apart by
				// position: the first is the pharmacy, the second the ordering office. Lines are
				// grouped per drug name, spec and unit price, and are sorted by pharmacy, then
				// office.
				sqlStr =@" SELECT  B.OFFICE,
                                   D.OFFICE,
                              TRADENAME,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT,
                                   SUM(MONEY)  MONEY 
							    FROM P_INHOSSENDLEECHDOM A, T_OFFICE B, T_CODEX_DETAIL C,T_OFFICE D 
								WHERE  A.EXECPHARMACYID=@OFFICEID 
                                   AND A.EXECPHARMACYID = B.OFFICEID
								   AND  A.BILLOFOFFICEID=D.OFFICEID
									 AND A.LEECHDOMNO=C.LEECHDOMDETAILNO 
									AND A.OPERATEDATE>=@STARTTIME AND A.OPERATEDATE<@ENDTIME
								GROUP BY  B.OFFICE,D.OFFICE,
							TRADENAME,SPECS,UNITPRICE ORDER BY B.OFFICE,D.OFFICE"; 
				
				qpc.Add("@OFFICEID", officeid );
				qpc.Add("@STARTTIME", starttime );
				qpc.Add("@ENDTIME", endtime );

				return data.ExecuteDataset(sqlStr, qpc, ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 药品汇总清单
		/// <summary>
		/// 药品汇总清单
		/// </summary>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <param name="pharmacyId">药房Id</param>
		/// <returns>药品汇总清单数据集</returns>
		public DataSet FindLeechdomSaleSumByLeechdomClass(string startTime,string endTime,string pharmacyId)
		{
			string str = string.Empty;
			DataSet ds=new DataSet();
			try
			{
				QueryParameterCollection qpc=new QueryParameterCollection();

				// Combines three sources: P_DIAGSENDLEECHDOM, which contributes its TOTALMONEY
				// column, plus the in-hospital and leave-hospital tables, which contribute MONEY.
				// All use the same pharmacy filter and the same half-open date range. The outer
				// query merges one drug's lines across sources and exposes RECIPROCITY under the
				// name LEECHDOMCLASS. Example: a drug with 3 units worth 4.50 from the first table
				// and 2 units worth 3.00 from the in-hospital table becomes one row with AMOUNT 5
				// and MONEY 7.50. Retail price and money are rounded to two decimals.
				str = @"SELECT LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,
                    		 SUM(AMOUNT)  AMOUNT,ROUND(RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY 
                    	FROM (
						SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,
								 TD.UNIT,SUM(P.AMOUNT) AMOUNT,TD.RETAILPRICE,SUM(TOTALMONEY) MONEY 
						FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD
						WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO
							AND TC.LEECHDOMNO = TD.LEECHDOMNO
							AND P.EXECPHARMACYID = @PHARMACYID
							AND P.OPERATEDATE >= @STARTTIME
							AND P.OPERATEDATE < @ENDTIME  
						GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,
								 TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE
						UNION ALL
						SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,
						          TD.UNIT,SUM(P.AMOUNT) AMOUNT,TD.RETAILPRICE,SUM(MONEY) MONEY 
						FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD
						WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO
							AND TC.LEECHDOMNO = TD.LEECHDOMNO
							 AND P.EXECPHARMACYID = @PHARMACYID
							AND P.OPERATEDATE >= @STARTTIME
							AND P.OPERATEDATE < @ENDTIME									
						GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,
								 TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE
						UNION ALL
						SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,
						          TD.UNIT,SUM(P.AMOUNT) AMOUNT,TD.RETAILPRICE,SUM(MONEY) MONEY 
						FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD
						WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO
							AND TC.LEECHDOMNO = TD.LEECHDOMNO
							 AND P.EXECPHARMACYID = @PHARMACYID
							AND P.OPERATEDATE >= @STARTTIME
							AND P.OPERATEDATE < @ENDTIME
						GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,
								 TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE)T 
                    GROUP BY RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,RETAILPRICE 
                    ORDER BY RECIPROCITY,LEECHDOMUSE,TRADENAME ";
 
				// The same three parameters serve all three union branches.
				qpc.Add("@PHARMACYID",pharmacyId);
				qpc.Add("@STARTTIME",startTime);
				qpc.Add("@ENDTIME",endTime);

				return data.ExecuteDataset(str, qpc, ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
