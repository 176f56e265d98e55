/*
 * Reads and writes material-consumption detail records in C_MATERIALSEXPEND_DETAIL. It also builds
 * report queries that join those records to item, office, patient and charge tables, and to
 * outpatient and inpatient dispensing tables for medical-material ledgers. Every method works
 * through the IDataAccess handed to the constructor: it builds an SQL string and a
 * QueryParameterCollection, runs them, and returns a new DataSet the caller owns; most methods
 * rethrow failures as LogonException. CANCELMARK carries each record's life cycle: UpdateAmount,
 * DeleteData and UpdateAuditingData touch only rows still at 0, and the audit sets 1 along with
 * the auditor and time. Several reports read 0 rows by OPERATEDATE, others read 1 rows by
 * AUDITINGTIME, and office scope is chosen by the sentinel "-1" in some methods and "全部科室" in
 * others.
 */
#region Using

using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;

#endregion

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 门诊消耗材料数据访问类
	/// </summary>
	public class ClinicMaterialsExpendDetailDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Shared data-access object used by every method of this class; it is assigned only in the
		/// constructor, so all queries and updates of one instance go through the same IDataAccess.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Stores the supplied IDataAccess without checking it; a null argument only shows up later
		/// as an exception from the first method called.
		/// </summary>
		public ClinicMaterialsExpendDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 根据OfficeID查询该库房下的消耗材料
		/// </summary>
		/// <param name="OfficeID">库房ID</param>
		/// <returns>电子数据表</returns>
		public DataSet FindByOfficeID(string OfficeID)
		{
			string mySql;
			// A fresh typed set per call keeps results of separate calls apart; it is filled under
			// the same table name that FindbyOfficeIDandDate, FindMaterialExpendInfo and
			// FindByPrimaryKey use.
			ClinicMaterialsExpendDetailData theData = new ClinicMaterialsExpendDetailData();
			QueryParameterCollection param = new QueryParameterCollection(1);
			try
			{
				// The argument is compared with each row's DRUGSTOREID, and no date or CANCELMARK
				// filter applies, so pending and audited rows both come back.
				param.Add(":OFFICEID",OfficeID);
				mySql = "SELECT * FROM C_MATERIALSEXPEND_DETAIL WHERE DRUGSTOREID = :OFFICEID ; ";
				
				data.ExecuteDataset(mySql,param,theData,
					"C_MATERIALSEXPEND_DETAIL");

				return theData;

			}
			catch(Exception ex)
			{
				// Any failure, including SQL errors from the data layer, is rethrown as
				// LogonException with the original message and the original exception attached as
				// inner exception.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据OfficeID和时间查询该库房下的消耗材料
		/// </summary>
		/// <param name="OfficeID">库房ID</param>
		/// <param name="StartTime">起始时间</param>
		/// <param name="EndTime">终止时间</param>
		/// <returns>电子数据表</returns>
		public DataSet FindbyOfficeIDandDate(string OfficeID,DateTime StartTime,DateTime EndTime)
		{
			string mySql;
			ClinicMaterialsExpendDetailData theData = new ClinicMaterialsExpendDetailData();
			QueryParameterCollection param = new QueryParameterCollection(3);
			try
			{
				param.Add(":OFFICEID",OfficeID);
				param.Add(":StartTime",StartTime);
				param.Add(":EndTime",EndTime);
				// "-1" selects all stores: the DRUGSTOREID condition is dropped while :OFFICEID
				// stays in the parameter list unused. BETWEEN includes both ends, so a row stamped
				// exactly at EndTime is returned, unlike the half-open ranges used by later
				// methods.
				if(OfficeID=="-1")
					mySql = "SELECT * FROM C_MATERIALSEXPEND_DETAIL WHERE OPERATEDATE BETWEEN :StartTime AND :EndTime; ";
				else 
					mySql = "SELECT * FROM C_MATERIALSEXPEND_DETAIL WHERE DRUGSTOREID = :OFFICEID AND OPERATEDATE BETWEEN :StartTime AND :EndTime; ";
				
				data.ExecuteDataset(mySql,param,theData,
					"C_MATERIALSEXPEND_DETAIL");

				return theData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 收费项目统计_查询门诊收费项目,所属科室查询全部信息
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">科室ID</param>
		/// <param name="filter">名称</param>
		/// <returns>科室类型，收费项目名称，已开单项目规格，单位，收费单价，收费项目代码，单价，数量，合计,别名</returns>
		public DataSet Findallinfo(DateTime startTime,DateTime endTime,string officeID,int mark,string filter)
		{
			string sql = string.Empty;
			DataSet ds=new DataSet();
			// An empty filter builds the unfiltered query and any other value appends a LIKE
			// condition; a null filter also takes the else branch, because null is not equal to
			// "".
			if(""==filter)
			{   
				switch(mark)
				{
					// mark 0 selects rows with REGISTERID = '-1', joined only to the item and
					// office tables, and reports the consumption row's own OPERATEDATE as PAYDATE.
					case 0: sql = " SELECT A.*,E.CURRENCYNAME,G.OFFICE,A.OPERATEDATE AS PAYDATE,E.SPELLNO,E.STROKENO,E.CUSTOMNO FROM C_MATERIALSEXPEND_DETAIL A,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G WHERE E.LEECHDOMNO=F.LEECHDOMNO  AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID=G.OFFICEID AND A.CANCELMARK=0 AND REGISTERID = '-1' AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = :OFFICEID";
						break;
					// mark 1 inner-joins the charge account D through CLINICDETAILACCOUNTID, its
					// summary item C and the patient through DIAGNOSEID, so a consumption row
					// lacking any of these links drops out; PAYDATE here is the account's
					// OPERATEDATE.
					case 1: sql = " SELECT A.*,B.PATIENTNAME,C.CHARGEITEM,D.INVOICEID,E.CURRENCYNAME,G.OFFICE,D.OPERATEDATE AS PAYDATE,E.SPELLNO,E.STROKENO,E.CUSTOMNO FROM C_MATERIALSEXPEND_DETAIL A,T_PATIENT_INFO B,D_SUMMARY_INFO C,D_DETAIL_ACCOUNT D,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.CLINICDETAILACCOUNTID=D.DETAILACCOUNTID AND C.ITEMID=D.ITEMID AND E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID=G.OFFICEID AND A.CANCELMARK = 0 AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = :OFFICEID";
						break;
				}
			}
			else
			{   
				switch(mark)
				{
					// Same two query shapes as above, each extended with a LIKE test on F.SPELLNO
					// or F.CUSTOMNO that uses the one :FILTER parameter twice.
					case 0: sql = " SELECT A.*,E.CURRENCYNAME,G.OFFICE,A.OPERATEDATE AS PAYDATE,E.SPELLNO,E.STROKENO,E.CUSTOMNO FROM C_MATERIALSEXPEND_DETAIL A,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G WHERE E.LEECHDOMNO=F.LEECHDOMNO  AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID=G.OFFICEID AND A.CANCELMARK=0 AND REGISTERID = '-1' AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = :OFFICEID"
						      +" AND (F.SPELLNO LIKE :FILTER OR F.CUSTOMNO LIKE :FILTER)";
						break;
					case 1: sql = " SELECT A.*,B.PATIENTNAME,C.CHARGEITEM,D.INVOICEID,E.CURRENCYNAME,G.OFFICE,D.OPERATEDATE AS PAYDATE,E.SPELLNO,E.STROKENO,E.CUSTOMNO FROM C_MATERIALSEXPEND_DETAIL A,T_PATIENT_INFO B,D_SUMMARY_INFO C,D_DETAIL_ACCOUNT D,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.CLINICDETAILACCOUNTID=D.DETAILACCOUNTID AND C.ITEMID=D.ITEMID AND E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID=G.OFFICEID AND A.CANCELMARK = 0 AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = :OFFICEID"
						      +" AND (F.SPELLNO LIKE :FILTER OR F.CUSTOMNO LIKE :FILTER)";
						break;
				}
			}
			
			QueryParameterCollection param=new QueryParameterCollection(4);
			try
			{
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				// Wraps the filter for a substring match: "abc" becomes "%abc%". With a null
				// filter the concatenation gives "%%", which LIKE matches against any non-null
				// code.
				if(""!=filter)
				{
					param.Add(":FILTER","%"+filter+"%");
				}
				// The result lands in a new untyped DataSet under the table name "table", the name
				// the other report methods here use too.
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				// Only the message is carried over; unlike most methods in this class, the
				// original exception is not attached as inner exception.
				throw new LogonException(ex.Message);
			}

		}

		/// <summary>
		/// 门诊消耗材料收费帐，查询参数科室的收费
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">药房服药</param>
		/// <param name="retailPrice">零售价格</param>
		/// <returns>电子数据表（诊疗项目的名称，数量，药房名称，批发价格，进价，零售价格，总金额，批次号）</returns>
		public DataSet FindExpendAccount(DateTime startTime,DateTime endTime,string officeID, string retailPrice)
		{
			string sql;
			DataSet ds = new DataSet();
			QueryParameterCollection param=new QueryParameterCollection(4);

			try
			{
				param.Add(":OFFICEID",officeID);
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				// retailPrice is bound as a string and used in F.RETAILPRICE >= :retailPrice, so
				// only items priced at or above it in T_CODEX_DETAIL are counted.
				param.Add(":retailPrice",retailPrice);
				// "-1" drops the DRUGSTOREID condition. Both shapes sum AMOUNT and TOTALMONEY of
				// pending rows (CANCELMARK = 0) per item name, office, the three catalogue prices
				// and BATCHSERIAL. For example, 2 and 3 units of one item from the same batch give
				// one row with AMOUNT 5, but from two batches they give two rows.
				if(officeID=="-1")
					sql =" SELECT CURRENCYNAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY,BATCHSERIAL FROM "
						+" ( "
						+" SELECT A.DETAILACCOUNTID,A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
						+" A.TOTALMONEY,A.OPERATEDATE,A.BATCHSERIAL "
						+" FROM C_MATERIALSEXPEND_DETAIL A,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G "
						+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID  "
						+" =G.OFFICEID AND A.CANCELMARK=0 AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND F.RETAILPRICE >= :retailPrice ) T "
						+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,BATCHSERIAL "
						;

				else
					sql=" SELECT CURRENCYNAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY,BATCHSERIAL FROM "
						+" ( "
						+" SELECT A.DETAILACCOUNTID,A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
						+" A.TOTALMONEY,A.OPERATEDATE,A.BATCHSERIAL "
						+" FROM C_MATERIALSEXPEND_DETAIL A,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G "
						+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID  "
						+" =G.OFFICEID AND A.CANCELMARK=0 AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND A.DRUGSTOREID = :OFFICEID AND F.RETAILPRICE >= :retailPrice"
						+") T "
						+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,BATCHSERIAL "
						;
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				// Tables[0] is read only when the query filled a table, so the original error
				// is the one passed on.
				DataRow[] rows = ds.Tables.Count > 0 ? ds.Tables[0].GetErrors() : new DataRow[0];
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 门诊医材收费帐，查询参数科室的收费
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">药房服药</param>
		/// <returns>电子数据表（诊疗项目的名称，数量，药房名称，批发价格，进价，零售价格，总金额）</returns>
		public DataSet FindExpendFeeAccount(DateTime startTime,DateTime endTime,string officeID)
		{
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(3);
			try
			{
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				// "-1" reports all stores from D_ECIPE_MEDICINE rows whose T_CODEX.RECIPROCITY is
				// '特殊耗材'; any other value restricts STOREROOMID to officeID and selects on
				// LEECHDOMCLASS = '医材' instead.
				if(officeID == "-1")
				{
					// Items join through A.LEECHDOMNO = D.LEECHDOMDETAILNO, so the dispensing
					// table's LEECHDOMNO column holds the detail item number. The subquery is
					// summed per office, item name and price triple.
					sql = " SELECT OFFICE,CURRENCYNAME,SUM(AMOUNT) AS AMOUNT,WHOLESALEPRICE,RETAILPRICE,BUYPRICE,SUM(TOTALMONEY) AS TOTALMONEY FROM "
						  +" ( "
						  +" SELECT B.OFFICE,A.AMOUNT,C.CURRENCYNAME,D.WHOLESALEPRICE,D.RETAILPRICE,D.BUYPRICE, "
						  +" A.TOTALMONEY,A.OPERATEDATE "
						  +" FROM D_ECIPE_MEDICINE A,T_OFFICE B,T_CODEX C,T_CODEX_DETAIL D "
						  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=  "
						  +" B.OFFICEID AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
						  +" AND C.RECIPROCITY = '特殊耗材') T "
						  +" GROUP BY OFFICE,CURRENCYNAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE ";

				}
				else
				{
					// Same aggregation as the all-store branch, filtered to one store through
					// A.STOREROOMID = :OFFICEID.
					sql = " SELECT OFFICE,CURRENCYNAME,SUM(AMOUNT) AS AMOUNT ,WHOLESALEPRICE,RETAILPRICE,BUYPRICE,SUM(TOTALMONEY) AS TOTALMONEY FROM "
						  +"  ( "
						  +" SELECT B.OFFICE,A.AMOUNT,C.CURRENCYNAME,D.WHOLESALEPRICE,D.RETAILPRICE,D.BUYPRICE, "
						  +" A.TOTALMONEY,A.OPERATEDATE "
						  +" FROM D_ECIPE_MEDICINE A,T_OFFICE B,T_CODEX C,T_CODEX_DETAIL D "
						  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=  "
						  +" B.OFFICEID AND A.STOREROOMID=:OFFICEID AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
						  +" AND C.LEECHDOMCLASS = '医材') T "
						  +" GROUP BY OFFICE,CURRENCYNAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE ";
				}
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				DataRow[] rows = ds.Tables.Count > 0 ? ds.Tables[0].GetErrors() : new DataRow[0];
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 门诊医材收费帐，查询参数科室的收费.统计所有医材
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">药房服药</param>
		/// <returns>电子数据表（诊疗项目的名称，数量，药房名称，批发价格，进价，零售价格，总金额）</returns>
		public DataSet FindExpendFeeAccount(DateTime startTime,DateTime endTime,string officeID,string findType)
		{
			string sql = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection param = new QueryParameterCollection(3);
			try
			{
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				// findType picks the source. "门诊" reads D_ECIPE_MEDICINE rows with CANCELMARK = 0,
				// and "住院" reads the two H_ record tables with LEECHDOMSTATE = 0.
				if(findType == "门诊")//当用于查询门诊使用的医材的时候
				{
					// "全部科室", not "-1" as in the three-argument overload, drops the STOREROOMID
					// condition. Dates are half-open (>= start and < end), so passing midnight
					// after the last wanted day covers that day fully without reaching into the
					// next.
					if(officeID == "全部科室")
					{
						// RETAILPRICE here is the dispensed UNITPRICE, not the catalogue price.
						// Because UNITPRICE is in the GROUP BY, one item sold at two unit prices
						// yields two rows; output is ordered by office, then trade name.
						sql = "SELECT D.LEECHDOMDETAILNO,B.OFFICE,SUM(A.AMOUNT) AS AMOUNT,D.TRADENAME,D.WHOLESALEPRICE,"
							+"A.UNITPRICE AS RETAILPRICE,D.BUYPRICE,SUM(TOTALMONEY) AS TOTALMONEY " 
							+" FROM D_ECIPE_MEDICINE AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							+" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=" 
							+" B.OFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME"
							+" AND C.LEECHDOMCLASS = '医材' AND A.CANCELMARK = 0 GROUP BY D.LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,UNITPRICE,BUYPRICE "
							+" ORDER BY OFFICE,TRADENAME";
					}
					else
					{
						sql = "SELECT D.LEECHDOMDETAILNO,B.OFFICE,SUM(A.AMOUNT) AS AMOUNT,D.TRADENAME,D.WHOLESALEPRICE,"
							+"A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, SUM(TOTALMONEY) AS TOTALMONEY"
							+" FROM D_ECIPE_MEDICINE AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							+" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=" 
							+" B.OFFICEID AND A.STOREROOMID=:OFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME"
							+" AND C.LEECHDOMCLASS = '医材' AND A.CANCELMARK = 0 GROUP BY D.LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,UNITPRICE,BUYPRICE "
							+" ORDER BY OFFICE,TRADENAME";
					}
				}
				else if(findType == "住院")//当是住院使用的医材的时候
				{
					if(officeID == "全部科室")
					{
						// Each H_ table is grouped on its own, UNION ALL stacks the partial sums,
						// and the outer query sums again, so an item present in both tables
						// collapses to one row. For example, 4 units worth 40.00 in-hospital plus
						// 2 units worth 20.00 discharged give AMOUNT 6 and TOTALMONEY 60.00; the
						// money comes from the tables' MONEY column.
						sql = " SELECT LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE, "
							  +" SUM(AMOUNT) AS AMOUNT,SUM(TOTALMONEY) AS TOTALMONEY FROM "
							  +" ( "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS TOTALMONEY "
							  +" FROM H_INHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME "
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE,D.BUYPRICE "
							  +" UNION ALL "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS TOTALMONEY "
							  +" FROM H_LEAVEHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME "
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE,D.BUYPRICE "
							  +" ) AS T "
							  +" GROUP BY LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE "
							  +" ORDER BY OFFICE,TRADENAME ";

					}
					else
					{
						// Same two-stage sum as the all-office branch, with A.STOREROOMID =
						// :OFFICEID added to both halves of the union.
						sql = " SELECT LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE, "
							  +" SUM(AMOUNT) AS AMOUNT,SUM(TOTALMONEY) AS TOTALMONEY FROM "
							  +" ( "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS TOTALMONEY "
							  +" FROM H_INHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.STOREROOMID=:OFFICEID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME "
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE,D.BUYPRICE "
							  +" UNION ALL "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS TOTALMONEY "
							  +" FROM H_LEAVEHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.STOREROOMID=:OFFICEID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME "
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE,D.BUYPRICE "
							  +" ) AS T "
							  +" GROUP BY LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE "
							  +" ORDER BY OFFICE,TRADENAME ";
					}
				}
				// Whichever branch was taken runs against the same three parameters; the
				// all-office queries simply leave :OFFICEID unused.
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				DataRow[] rows = ds.Tables.Count > 0 ? ds.Tables[0].GetErrors() : new DataRow[0];
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 门诊医材开单明细，查询参数科室的开单
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">药房服药</param>
		/// <returns>电子数据表（诊疗项目的名称，数量，医材户名称，批发价格，进价，零售价格，总金额）</returns>
		public DataSet FindExpendFeeAccountDetail(DateTime startTime,DateTime endTime,string officeID,string findType)
		{
			string sql = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection param = new QueryParameterCollection(3);
			try
			{
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				// Uses the same findType and "全部科室" conventions as the summary overload, but
				// returns one row per dispensing record, with patient name, age, age unit, sex and
				// OPERATEDATE instead of totals.
				if(findType == "门诊")//当用于查询门诊使用的医材的时候
				{
					if(officeID == "全部科室")
					{
						// Patient data comes through A.DIAGNOSEID = TP.DIAGNOSEID as an inner
						// join, so dispensing rows without a T_PATIENT_INFO match are left out;
						// ordering adds OPERATEDATE after office and trade name.
						sql = "SELECT D.LEECHDOMDETAILNO,B.OFFICE,A.AMOUNT,D.TRADENAME,D.WHOLESALEPRICE,"
							+"A.UNITPRICE AS RETAILPRICE,D.BUYPRICE,TOTALMONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE" 
							+" FROM D_ECIPE_MEDICINE AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP"
							+" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=" 
							+" B.OFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME"
							+" AND C.LEECHDOMCLASS = '医材' AND A.CANCELMARK = 0 AND A.DIAGNOSEID = TP.DIAGNOSEID"
							+" ORDER BY OFFICE,TRADENAME,A.OPERATEDATE";
					}
					else
					{
						sql = "SELECT D.LEECHDOMDETAILNO,B.OFFICE,A.AMOUNT,D.TRADENAME,D.WHOLESALEPRICE,"
							+"A.UNITPRICE AS RETAILPRICE,D.BUYPRICE,TOTALMONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE"
							+" FROM D_ECIPE_MEDICINE AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP"
							+" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID=" 
							+" B.OFFICEID AND A.STOREROOMID=:OFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME"
							+" AND C.LEECHDOMCLASS = '医材' AND A.CANCELMARK = 0 AND A.DIAGNOSEID = TP.DIAGNOSEID"
							+" ORDER BY OFFICE,TRADENAME,A.OPERATEDATE";
					}
				}
				else if(findType == "住院")	//当用于查询住院使用的医材的时候
				{
					if(officeID == "全部科室")
					{
						// Patients are reached through the stay record H, matched on INHOSID, and
						// then H.DIAGNOSEID; the discharged half also requires equal
						// CURRENTINHOSMARK. Rows from both halves that agree in every other column
						// are merged by the outer GROUP BY with AMOUNT and MONEY summed. The money
						// column is returned as MONEY here, not TOTALMONEY.
						sql = " SELECT LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE, "
							  +" SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,PATIENTNAME,AGE,AGEUNIT,SEX,OPERATEDATE,INHOSID "
							  +" FROM "
							  +" ("
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" FROM H_INHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP,H_INHOS_RECORD AS H "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME"
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 AND H.DIAGNOSEID = TP.DIAGNOSEID AND A.INHOSID = H.INHOSID "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE "
							  +" ,D.BUYPRICE,"
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" UNION ALL "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" FROM H_LEAVEHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP,H_LEAVEHOS_RECORD AS H "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME"
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 AND H.DIAGNOSEID = TP.DIAGNOSEID AND A.INHOSID = H.INHOSID AND A.CURRENTINHOSMARK=H.CURRENTINHOSMARK "
							  +" ) T "
							  +" GROUP BY LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE "
							  +",PATIENTNAME,AGE,AGEUNIT,SEX,OPERATEDATE,INHOSID "
							  +" ORDER BY OFFICE,TRADENAME,OPERATEDATE ";

					}
					else
					{
						// Same as the all-office detail query, with A.STOREROOMID = :OFFICEID
						// added to both halves of the union.
						sql = " SELECT LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE, "
							  +" SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,PATIENTNAME,AGE,AGEUNIT,SEX,OPERATEDATE,INHOSID "
							  +" FROM "
							  +" ("
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" FROM H_INHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP,H_INHOS_RECORD AS H "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.STOREROOMID=:OFFICEID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME"
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 AND H.DIAGNOSEID = TP.DIAGNOSEID AND A.INHOSID = H.INHOSID "
							  +" GROUP BY D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE "
							  +",D.BUYPRICE,"
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" UNION ALL "
							  +" SELECT D.LEECHDOMDETAILNO,B.OFFICE,D.TRADENAME,D.WHOLESALEPRICE,A.UNITPRICE AS RETAILPRICE,D.BUYPRICE, "
							  +" A.AMOUNT,A.MONEY,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,A.OPERATEDATE,A.INHOSID "
							  +" FROM H_LEAVEHOSLEECHDOM_RECORD AS A,T_OFFICE AS B,T_CODEX AS C,T_CODEX_DETAIL AS D,T_PATIENT_INFO AS TP,H_LEAVEHOS_RECORD AS H "
							  +" WHERE A.LEECHDOMNO=D.LEECHDOMDETAILNO AND C.LEECHDOMNO=D.LEECHDOMNO AND A.STOREROOMID= B.OFFICEID "
							  +" AND A.STOREROOMID=:OFFICEID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME"
							  +" AND C.LEECHDOMCLASS = '医材' AND A.LEECHDOMSTATE=0 AND H.DIAGNOSEID = TP.DIAGNOSEID AND A.INHOSID = H.INHOSID AND A.CURRENTINHOSMARK=H.CURRENTINHOSMARK "
							  +" ) T "
							  +" GROUP BY LEECHDOMDETAILNO,OFFICE,TRADENAME,WHOLESALEPRICE,RETAILPRICE,BUYPRICE "
							  +",PATIENTNAME,AGE,AGEUNIT,SEX,OPERATEDATE,INHOSID "
							  +" ORDER BY OFFICE,TRADENAME,OPERATEDATE ";

					}
				}
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				DataRow[] rows = ds.Tables.Count > 0 ? ds.Tables[0].GetErrors() : new DataRow[0];
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///通过材料消耗账卡号查询医材的消耗情况
		/// </summary>
		/// <param name="officeID">科室ID</param>
		/// <param name="cancelMark">是否取消</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns>电子数据表</returns>
		public DataSet FindMaterialExpendInfo(string officeID, int cancelMark, DateTime startTime, DateTime endTime)
		{ 
			string mySql="";
            QueryParameterCollection param = new QueryParameterCollection();
			ClinicMaterialsExpendDetailData theData = new ClinicMaterialsExpendDetailData();
			try
			{
				// The unqualified OFFICEID has to resolve to a single joined table, and the join
				// ties T.OFFICEID to C.DRUGSTOREID. cancelMark lets the caller ask for pending (0)
				// or audited (1) rows, the two values UpdateAuditingData moves between. The range
				// is half-open and rows come ordered by OPERATEDATE.
				mySql = "SELECT C.*,T.OFFICE,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT "
					+" FROM C_MATERIALSEXPEND_DETAIL AS C,t_OFFICE AS T,T_CODEX_DETAIL AS TD"
					+" WHERE OFFICEID = :OFFICEID AND CANCELMARK = :CANCELMARK"
					+" AND C.LEECHDOMDETAILNO = TD.LEECHDOMDETAILNO AND C.DRUGSTOREID = T.OFFICEID"
					+" AND C.OPERATEDATE >= :STARTTIME AND C.OPERATEDATE < :ENDTIME ORDER BY C.OPERATEDATE ";
				
				param.Add(":OFFICEID", officeID);
				param.Add(":CANCELMARK", cancelMark);
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);

				// Fills the typed set like FindByOfficeID, with OFFICE, TRADENAME, SPECS, PACK and
				// UNIT from the joined tables added beside the detail columns.
				data.ExecuteDataset(mySql, param, theData, 
					"C_MATERIALSEXPEND_DETAIL");

				return theData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///修改相应的某条库存账卡的数量和金额
		/// </summary>
		/// <param name="detailAccountID">账卡号</param>
		/// <param name="amount">数量</param>
		/// <param name="money">总金额</param>
		public void UpdateAmount(string detailAccountID, int amount, decimal money)
		{
			string mySql="";
            QueryParameterCollection param = new QueryParameterCollection();

			try
			{
				// Only pending rows (CANCELMARK = 0) can change; once UpdateAuditingData has set
				// the mark to 1, the same call matches nothing.
				mySql = "UPDATE C_MATERIALSEXPEND_DETAIL SET AMOUNT = :AMOUNT, " +
					"TOTALMONEY = :TOTALMONEY " +
					"WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 0"; 
				param.Add(":DETAILACCOUNTID", detailAccountID);
				param.Add(":AMOUNT", amount);
				param.Add(":TOTALMONEY", money);
				int i = data.ExecuteNonQuery(mySql,param);
				// Zero affected rows, whether the id is unknown or already audited, becomes an
				// exception, which the catch below rewraps as LogonException with the same
				// message.
				if(0 == i)
				{
					throw new Exception("数据更新失败！");
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        
		/// <summary>
		/// 删除一条库存账卡
		/// </summary>
		/// <param name="detailAccountID">明细账卡ID</param>
		public void DeleteData(string detailAccountID)
		{
			string mySql="";
            QueryParameterCollection param = new QueryParameterCollection();

			try
			{
				// Removes only a pending row. Audited rows (CANCELMARK = 1) stay, and the
				// zero-count check below reports an attempt on one as a failure.
				mySql = "DELETE FROM C_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 0";
				param.Add(":DETAILACCOUNTID", detailAccountID);
				int i = data.ExecuteNonQuery(mySql, param);
				if(0 == i)
				{
					throw new Exception("数据删除失败！");
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  住院消耗材料收费帐，查询参数科室的收费
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">药房服药</param>
		/// <param name="retailPrice">零售价格</param>
		/// <returns>电子数据表（诊疗项目的名称，数量，药房名称，批发价格，进价，零售价格，总金额）</returns>
		public DataSet FindExpendAccount(DateTime startTime,DateTime endTime,string officeID, string retailPrice, string findType)
		{
			// Maps the "全部科室" sentinel to "-1", so this overload accepts either value for all
			// offices; the mapped value is also what gets bound to :OFFICEID.
			if("全部科室" == officeID)
			{
				officeID = "-1";
			}
			string sql = "";
			DataSet ds = new DataSet();
			QueryParameterCollection param=new QueryParameterCollection(4);
			try
			{
				// "门诊" reports audited rows (CANCELMARK = 1) by AUDITINGTIME, the opposite
				// selection to the four-argument overload, which reads pending rows by
				// OPERATEDATE. BATCHSERIAL is not grouped here, so batches of one item at the same
				// prices merge into one row, and the item name is returned as TRADENAME.
				if(findType == "门诊")
				{
					if(officeID =="-1")
						sql =" SELECT CURRENCYNAME as TRADENAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY "
							+" FROM "
							+" ( "
							+" SELECT A.DETAILACCOUNTID,A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
							+" A.TOTALMONEY,A.OPERATEDATE "
							+" FROM C_MATERIALSEXPEND_DETAIL AS A,T_CODEX E,T_CODEX_DETAIL AS F,T_OFFICE AS G "
							+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID  "
							+" =G.OFFICEID AND A.CANCELMARK=1 AND A.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME AND F.RETAILPRICE >= :retailPrice "
							+") T "
							+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE "
							+" ORDER BY OFFICE"
							;

					else
						sql=" SELECT CURRENCYNAME as TRADENAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY "
							+" FROM "
							+" ( "
							+" SELECT A.DETAILACCOUNTID,A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
							+" A.TOTALMONEY,A.OPERATEDATE "
							+" FROM C_MATERIALSEXPEND_DETAIL AS A,T_CODEX E,T_CODEX_DETAIL AS F,T_OFFICE AS G "
							+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID  "
							+" =G.OFFICEID AND A.CANCELMARK=1 AND A.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME AND A.DRUGSTOREID = :OFFICEID AND F.RETAILPRICE >= :retailPrice"
							+") T "
							+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE "
							+" ORDER BY OFFICE"
							;
				}
				else if(findType == "住院")
				{
					// "住院" reads H_MEDMATERIALS_ACCOUNT, joined to the item detail by LEECHDOMNO
					// and to the office by EXECOFFICEID. It derives each row's money as
					// AMOUNT*UNITPRICE before summing, so 3 units at 12.50 contribute 37.50.
					if(officeID =="-1")
						sql =" SELECT CURRENCYNAME as TRADENAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY "
							+" FROM "
							+" ( "
							+" SELECT A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
							+" A.AMOUNT*A.UNITPRICE AS TOTALMONEY,A.OPERATEDATE "
							+" FROM H_MEDMATERIALS_ACCOUNT AS A,T_CODEX E,T_CODEX_DETAIL AS F,T_OFFICE AS G "
							+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMNO AND A.EXECOFFICEID  "
							+" =G.OFFICEID AND A.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME "
							+" AND F.RETAILPRICE >= :retailPrice "
							+" ) T "
							+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE "
							+" ORDER BY OFFICE"
							;

					else
						sql=" SELECT CURRENCYNAME as TRADENAME,SUM(AMOUNT) AS AMOUNT,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE,SUM(TOTALMONEY) AS TOTALMONEY "
							+" FROM "
							+" ( "
							+" SELECT A.AMOUNT,E.CURRENCYNAME,G.OFFICE,F.WHOLESALEPRICE,F.BUYPRICE,F.RETAILPRICE, "
							+" A.AMOUNT*A.UNITPRICE AS TOTALMONEY,A.OPERATEDATE "
							+" FROM H_MEDMATERIALS_ACCOUNT AS A,T_CODEX E,T_CODEX_DETAIL AS F,T_OFFICE AS G "
							+" WHERE E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMNO AND A.EXECOFFICEID  "
							+" =G.OFFICEID AND G.OFFICEID=:OFFICEID AND A.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME "
							+" AND F.RETAILPRICE >= :retailPrice "
							+" ) T "
							+" GROUP BY CURRENCYNAME,OFFICE,WHOLESALEPRICE,BUYPRICE,RETAILPRICE "
							+" ORDER BY OFFICE"
							;
				}
				// Parameters are bound after the SQL is chosen; all four are added in every
				// branch, including :OFFICEID when "-1" leaves it unused.
				param.Add(":OFFICEID",officeID);
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":retailPrice",retailPrice);
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				DataRow[] rows = ds.Tables.Count > 0 ? ds.Tables[0].GetErrors() : new DataRow[0];
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///审批相应的某条库存账卡
		/// </summary>
		/// <param name="detailAccountID">账卡号</param>
		/// <param name="auditingOperatorID">审批人ID</param>
		/// <param name="auditingTime">审批时间</param>
		public void UpdateAuditingData(string detailAccountID, string auditingOperatorID, DateTime auditingTime)
		{
			string mySql="";
            QueryParameterCollection param = new QueryParameterCollection();

			try
			{
				// Records the auditor and time and flips CANCELMARK from 0 to 1 in one statement.
				// The CANCELMARK = 0 condition makes the audit one-shot: a second call for the
				// same id updates nothing and reaches the exception below.
				mySql = "UPDATE C_MATERIALSEXPEND_DETAIL SET AUDITINGPERSONID = :AUDITINGPERSONID, " +
					"AUDITINGTIME = :AUDITINGTIME, CANCELMARK = 1 " +
					"WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 0"; 
				param.Add(":DETAILACCOUNTID", detailAccountID);
				param.Add(":AUDITINGPERSONID", auditingOperatorID);
				param.Add(":AUDITINGTIME", auditingTime);
				int i = data.ExecuteNonQuery(mySql,param);
				if(0 == i)
				{
					throw new Exception("数据更新失败！");
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 根据科室 统计 某段时间内材料的消耗情况
        /// </summary>
        public DataSet FindMaterialConsumptionDetailInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            string sql = "";
            string officeSql = string.Empty;
            DataSet ds = new DataSet();

            // "全部科室" leaves the office fragment empty; any other value produces a T.OFFICEID
            // condition that is spliced into the middle of the WHERE clause below.
            if ("全部科室" == officeID)
            {   
                sql = "";
            }
            else
            {   
                sql = " AND T.OFFICEID = :OFFICEID";
            }

            // Lists audited rows with the auditor's name from T_operator, joined on
            // AUDITINGPERSONID, so a row whose auditor is absent from that table is not returned.
            // The AUDITINGTIME range is half-open, and rows are ordered by trade name, then audit
            // time.
            officeSql = "SELECT TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO,tp.OPERATORNAME,A.* " +
                        "FROM C_MATERIALSEXPEND_DETAIL AS A,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE AS T,T_operator as tp " +
                        "WHERE TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMDETAILNO AND A.DRUGSTOREID = T.OFFICEID AND A.CANCELMARK = 1 and a.AUDITINGPERSONID = tp.OPERATORID" +
                        sql +
                        " AND A.AUDITINGTIME >= :STARTTIME AND A.AUDITINGTIME < :ENDTIME " +   // 审批时间
                        " ORDER BY TD.TRADENAME,A.AUDITINGTIME";
            try
            {   
                QueryParameterCollection param = new QueryParameterCollection();

                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                if ("全部科室" != officeID)
                {
                    // A null officeID reaches this branch because null differs from "全部科室", and it
                    // is bound as DBNull.Value rather than a null reference.
                    param.Add(":OFFICEID", (object)officeID ?? DBNull.Value);
                }
                // This ExecuteDataset call gets no table name, unlike the other queries in this
                // class.
                data.ExecuteDataset(officeSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Only the message is rethrown; the original exception is not attached.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message);
            }
        }

        /// <summary>
        /// 某段时间内特殊材料收费账——按材料统计，查询参数科室的收费
        /// </summary>
        public DataSet FindMaterialAllConsumptionInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            string sql = "";
            string officeSql = string.Empty;
            DataSet ds = new DataSet();

            if ("全部科室" == officeID)
            {  
                sql = "";
            }
            else
            {   
                sql = " AND T.OFFICEID = :OFFICEID";
            }

            // Aggregates the same audited rows as FindMaterialConsumptionDetailInfo, but without
            // the operator join. AMOUNT and TOTALMONEY are summed per item, office and the prices
            // stored on the detail row itself, so a price that differs between records splits one
            // item into separate rows.
            officeSql = "SELECT TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO,SUM(A.AMOUNT) AS AMOUNT,A.BUYPRICE,A.CANCELMARK,A.DRUGSTOREID,A.LEECHDOMDETAILNO,A.RETAILPRICE,SUM(A.TOTALMONEY) AS TOTALMONEY,	A.WHOLESALEPRICE " +
                        "FROM C_MATERIALSEXPEND_DETAIL AS A,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE AS T " +
                        "WHERE TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMDETAILNO AND A.DRUGSTOREID = T.OFFICEID AND A.CANCELMARK=1" +
                        sql +
                        " AND A.AUDITINGTIME >= :STARTTIME AND A.AUDITINGTIME < :ENDTIME " +   // 审批时间
                        "GROUP BY TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO,	A.BUYPRICE,A.CANCELMARK,A.DRUGSTOREID,A.LEECHDOMDETAILNO,A.RETAILPRICE,	A.WHOLESALEPRICE " +
                        "ORDER BY TD.TRADENAME";

            try
            {
                QueryParameterCollection param = new QueryParameterCollection();

                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                if ("全部科室" != officeID)
                {
                    param.Add(":OFFICEID", (object)officeID ?? DBNull.Value);
                }
                data.ExecuteDataset(officeSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message);
            }
        }

		/// <summary>
		/// 查询科室的某段时间用药统计
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">科室ID</param>
		/// <param name="leechdomNo">药品编码</param>
		/// <returns>药品名称，领用科室，处方量，批发价格，进价，零售价格，总金额</returns>
		public DataSet FindALLExpendFeeAccount(DateTime startTime,DateTime endTime,string officeID,string leechdomNo)
		{ 
			string sql = string.Empty;
			DataSet ds = new DataSet();

			string where=string.Empty;
			QueryParameterCollection param = new QueryParameterCollection(3);
			try
			{
				
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				// A null or empty leechdomNo leaves the fragment empty; otherwise the same
				// LEECHDOMNO condition is spliced into all three subqueries and bound once.
				if(leechdomNo!=null && leechdomNo.Length>0)
				{
					where=" AND LEECHDOMNO=:LEECHDOMNO ";
					param.Add(":LEECHDOMNO",leechdomNo);
				}

				// Sums AMOUNT per STOREROOMID and LEECHDOMNO across D_ECIPE_MEDICINE (CANCELMARK =
				// 0) and the two H_ record tables (LEECHDOMSTATE = 0). UNION ALL keeps the partial
				// sums apart until the outer GROUP BY adds them, so 5, 3 and 2 units give AMOUNT
				// 10. officeID has no all-offices sentinel here, and only id columns plus amounts
				// come back.
				sql = " SELECT STOREROOMID,SUM(AMOUNT) AS AMOUNT ,LEECHDOMNO FROM "
					+" ( "
					+" SELECT STOREROOMID,SUM(AMOUNT) AS AMOUNT ,LEECHDOMNO FROM D_ECIPE_MEDICINE "
 					+" WHERE  OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME AND STOREROOMID=:OFFICEID "
 					+" AND CANCELMARK = 0 "+where+" GROUP BY STOREROOMID,LEECHDOMNO "
					+" UNION ALL "
					+" SELECT STOREROOMID,SUM(AMOUNT) AS AMOUNT ,LEECHDOMNO "
 					+" FROM H_INHOSLEECHDOM_RECORD WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME AND STOREROOMID=:OFFICEID " 
					+" AND LEECHDOMSTATE = 0 "+where+" GROUP BY STOREROOMID,LEECHDOMNO "
					+" UNION ALL "
					+" SELECT STOREROOMID,SUM(AMOUNT) AS AMOUNT ,LEECHDOMNO "
 					+" FROM H_LEAVEHOSLEECHDOM_RECORD WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE <:ENDTIME AND STOREROOMID=:OFFICEID "
					+" AND LEECHDOMSTATE = 0 "+where+" GROUP BY STOREROOMID,LEECHDOMNO "
					+" )AS T "
					+" GROUP BY STOREROOMID,LEECHDOMNO "
					+" ORDER BY LEECHDOMNO "
					;
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询参数中的一条消息
		/// </summary>
		/// <param name="strKeyValue">ArrayList</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{   
			string sql = string.Empty;
			QueryParameterCollection param;
			ClinicMaterialsExpendDetailData theData=new ClinicMaterialsExpendDetailData();
			param= new QueryParameterCollection(2);
			// The key must be an ArrayList holding the detail account id at index 0 and the cancel
			// mark at index 1, both sent as strings. Another object type fails the cast, a shorter
			// list fails the index, and with no try block these exceptions and any database error
			// reach the caller unwrapped.
			param.Add("@DETAILACCOUNTID",((System.Collections.ArrayList)strKeyValue)[0].ToString());
			param.Add("@CANCELMARK",((System.Collections.ArrayList)strKeyValue)[1].ToString());
			sql = "SELECT * FROM C_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";

			data.ExecuteDataset(sql,param,theData,"C_MATERIALSEXPEND_DETAIL");

			return theData;

		}

		/// <summary>
		/// 查询参数中的一条消息
		/// </summary>
		/// <param name="strKeyValue">ArrayList</param>
		public DataSet FindByPrimaryKey(ArrayList strKeyValue)
		{   
			// C# overload resolution picks this method over the object overload whenever the
			// argument's static type is ArrayList; it runs the same query, also without
			// LogonException wrapping.
			string sql = string.Empty;
			QueryParameterCollection param;
			ClinicMaterialsExpendDetailData theData=new ClinicMaterialsExpendDetailData();

			param= new QueryParameterCollection(2);
			param.Add("@DETAILACCOUNTID",strKeyValue[0].ToString());
			param.Add("@CANCELMARK",strKeyValue[1].ToString());
			sql = "SELECT * FROM C_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";

			data.ExecuteDataset(sql,param,theData,"C_MATERIALSEXPEND_DETAIL");

			return theData;

		}

		/// <summary>
		/// 在数据库中插入一条数据
		/// </summary>
		/// <param name="entityData">DataSet类型</param>
		public void insertEntity(DataSet entityData)
		{   
			int result;
			SqlStruct theSql=new SqlStruct();
			// Each of the 16 ParamField entries pairs an @ parameter with a column name, in the
			// order of the INSERT column list.
			ParamField[] pField=new ParamField[16];
		
			try
			{
				theSql.SqlString="INSERT INTO C_MATERIALSEXPEND_DETAIL (DETAILACCOUNTID, CLINICDETAILACCOUNTID," 
                                 +"CANCELMARK, DRUGSTOREID, REGISTEROFFICEID,REGISTERID, DIAGNOSEID, LEECHDOMDETAILNO,"
								 +" BATCHSERIAL, AMOUNT, RETAILPRICE, TOTALMONEY, WHOLESALEPRICE, BUYPRICE, OPERATEDATE, OPERATORID)"
								 +" VALUES(@DETAILACCOUNTID,@CLINICDETAILACCOUNTID,@CANCELMARK,@DRUGSTOREID,@REGISTEROFFICEID,@REGISTERID,"
								 +"@DIAGNOSEID,@LEECHDOMDETAILNO,@BATCHSERIAL,@AMOUNT,@RETAILPRICE,@TOTALMONEY,@WHOLESALEPRICE,"
								 +"@BUYPRICE,@OPERATEDATE,@OPERATORID)";

				pField[0]=new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID");
				pField[1]=new ParamField("@CLINICDETAILACCOUNTID","CLINICDETAILACCOUNTID");
				pField[2]=new ParamField("@CANCELMARK","CANCELMARK");
				pField[3]=new ParamField("@DRUGSTOREID","DRUGSTOREID");
				pField[4]=new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID");
				pField[5]=new ParamField("@REGISTERID","REGISTERID");
				pField[6]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
				pField[7]=new ParamField("@LEECHDOMDETAILNO","LEECHDOMDETAILNO");
				pField[8]=new ParamField("@BATCHSERIAL","BATCHSERIAL");
				pField[9]=new ParamField("@AMOUNT","AMOUNT");
				pField[10]=new ParamField("@RETAILPRICE","RETAILPRICE");
				pField[11]=new ParamField("@TOTALMONEY","TOTALMONEY");
				pField[12]=new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE");
				pField[13]=new ParamField("@BUYPRICE","BUYPRICE");
				pField[14]=new ParamField("@OPERATEDATE","OPERATEDATE");
				pField[15]=new ParamField("@OPERATORID","OPERATORID");
				theSql.ParamFields=pField;

				// Rows of the first table are inserted one at a time with the same statement, and
				// an empty table inserts nothing. A row reported as zero affected stops the loop
				// with an exception; earlier rows are already sent, since this method opens no
				// transaction.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{   
					result = data.ExecuteNonQuery(dr,theSql);
					if(result == 0)
					{
						throw new Exception("插入数据失败");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 在数据库中更新一条数据
		/// </summary>
		/// <param name="entityData">DataSet类型</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct theSql=new SqlStruct();
				ParamField[] pField;

				// GetChanges keeps only added, deleted and modified rows, so unchanged rows
				// produce no SQL, and each row's RowState picks its statement.
				foreach(DataRow dr in entityData.GetChanges().Tables[0].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added :   //插入行
							// Same INSERT text and 16 parameter bindings as insertEntity, rebuilt
							// for each added row.
							pField=new ParamField[16];
							theSql.SqlString="INSERT INTO C_MATERIALSEXPEND_DETAIL (DETAILACCOUNTID, CLINICDETAILACCOUNTID," 
                                         +"CANCELMARK, DRUGSTOREID, REGISTEROFFICEID,REGISTERID, DIAGNOSEID, LEECHDOMDETAILNO,"
										 +" BATCHSERIAL, AMOUNT, RETAILPRICE, TOTALMONEY, WHOLESALEPRICE, BUYPRICE, OPERATEDATE, OPERATORID)"
										 +" VALUES(@DETAILACCOUNTID,@CLINICDETAILACCOUNTID,@CANCELMARK,@DRUGSTOREID,@REGISTEROFFICEID,@REGISTERID,"
										 +"@DIAGNOSEID,@LEECHDOMDETAILNO,@BATCHSERIAL,@AMOUNT,@RETAILPRICE,@TOTALMONEY,@WHOLESALEPRICE,"
										 +"@BUYPRICE,@OPERATEDATE,@OPERATORID)";
							pField[0]=new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID");
							pField[1]=new ParamField("@CLINICDETAILACCOUNTID","CLINICDETAILACCOUNTID");
							pField[2]=new ParamField("@CANCELMARK","CANCELMARK");
							pField[3]=new ParamField("@DRUGSTOREID","DRUGSTOREID");
							pField[4]=new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID");
							pField[5]=new ParamField("@REGISTERID","REGISTERID");
							pField[6]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
							pField[7]=new ParamField("@LEECHDOMDETAILNO","LEECHDOMDETAILNO");
							pField[8]=new ParamField("@BATCHSERIAL","BATCHSERIAL");
							pField[9]=new ParamField("@AMOUNT","AMOUNT");
							pField[10]=new ParamField("@RETAILPRICE","RETAILPRICE");
							pField[11]=new ParamField("@TOTALMONEY","TOTALMONEY");
							pField[12]=new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE");
							pField[13]=new ParamField("@BUYPRICE","BUYPRICE");
							pField[14]=new ParamField("@OPERATEDATE","OPERATEDATE");
							pField[15]=new ParamField("@OPERATORID","OPERATORID");
							theSql.ParamFields=pField;
							data.ExecuteNonQuery(dr,theSql);
							break;
						case DataRowState.Deleted:   //删除行
							pField=new ParamField[2];
							theSql.SqlString="DELETE FROM C_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
							pField[0]=new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID");
							pField[1]=new ParamField("@CANCELMARK","CANCELMARK");
							theSql.ParamFields=pField;
							// Reading a deleted DataRow's current values throws, so RejectChanges
							// restores the original values to make DETAILACCOUNTID and CANCELMARK
							// bindable. The row belongs to the copy GetChanges returned, so
							// entityData still holds it as deleted.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,theSql);
							break;
						case DataRowState.Modified:   //修改行
							// The row is found by its current DETAILACCOUNTID, and every other
							// column is overwritten from the row. That includes CANCELMARK, so a
							// modified row can move a record between pending and audited.
							theSql.SqlString="UPDATE C_MATERIALSEXPEND_DETAIL SET DRUGSTOREID = @DRUGSTOREID, REGISTEROFFICEID = @REGISTEROFFICEID" +
								 " ,REGISTERID = @REGISTERID, DIAGNOSEID = @DIAGNOSEID, LEECHDOMDETAILNO = @LEECHDOMDETAILNO, BATCHSERIAL = @BATCHSERIAL" +
								 " ,AMOUNT = @AMOUNT, RETAILPRICE = @RETAILPRICE, TOTALMONEY = @TOTALMONEY, WHOLESALEPRICE = @WHOLESALEPRICE, BUYPRICE = @BUYPRICE " +
								 " ,OPERATEDATE = @OPERATEDATE, OPERATORID = @OPERATORID,CLINICDETAILACCOUNTID = @CLINICDETAILACCOUNTID,CANCELMARK = @CANCELMARK" +
								 " WHERE DETAILACCOUNTID = @DETAILACCOUNTID";

							pField=new ParamField[16];
							pField[0]=new ParamField("@DRUGSTOREID","DRUGSTOREID");
							pField[1]=new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID");
							pField[2]=new ParamField("@REGISTERID","REGISTERID");
							pField[3]=new ParamField("@DIAGNOSEID","DIAGNOSEID");
							pField[4]=new ParamField("@LEECHDOMDETAILNO","LEECHDOMDETAILNO");
							pField[5]=new ParamField("@BATCHSERIAL","BATCHSERIAL");
							pField[6]=new ParamField("@AMOUNT","AMOUNT");
							pField[7]=new ParamField("@RETAILPRICE","RETAILPRICE");
							pField[8]=new ParamField("@TOTALMONEY","TOTALMONEY");
							pField[9]=new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE");
							pField[10]=new ParamField("@BUYPRICE","BUYPRICE");
							pField[11]=new ParamField("@OPERATEDATE","OPERATEDATE");
							pField[12]=new ParamField("@OPERATORID","OPERATORID");
							pField[13]=new ParamField("@CLINICDETAILACCOUNTID","CLINICDETAILACCOUNTID");
							pField[14]=new ParamField("@CANCELMARK","CANCELMARK");
							pField[15]=new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID");
							theSql.ParamFields=pField;
							data.ExecuteNonQuery(dr,theSql);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据库中的数据
		/// </summary>
		/// <param name="entityData">DataSet类型</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct theSql=new SqlStruct();
				ParamField[] pField=new ParamField[2];

				// Each row is deleted by its own DETAILACCOUNTID and CANCELMARK values; unlike
				// DeleteData, the mark comes from the row, so audited rows can be removed too.
				theSql.SqlString="DELETE FROM C_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";

				pField[0]=new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID");
				pField[1]=new ParamField("@CANCELMARK","CANCELMARK");
				theSql.ParamFields=pField;

				foreach(DataRow dr in entityData.Tables["C_MATERIALSEXPEND_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr,theSql);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 门诊消耗材料查询,所属科室查询全部信息
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="officeID">科室ID</param>
		/// <param name="filter">名称</param>
		/// <returns>科室类型，收费项目名称，已开单项目规格，单位，收费单价，收费项目代码，单价，数量，合计,别名</returns>
		public DataSet Findallinfo(DateTime startTime,DateTime endTime,string officeID,string filter)
		{
			string sql = string.Empty;
			// The filter is upper-cased before being wrapped in %, so "ab" is searched as "%AB%".
			// A null filter throws here, before the try block, so that exception is not wrapped in
			// LogonException.
			filter = filter.ToUpper();

			DataSet ds=new DataSet();
            // Same joins as the mark 1 query of the other Findallinfo overload: pending rows only,
            // tied to a charge account and a patient, with the payment date taken from D.
            sql = " SELECT A.*,B.PATIENTNAME,C.CHARGEITEM,D.INVOICEID,E.CURRENCYNAME,G.OFFICE,D.OPERATEDATE AS PAYDATE,E.SPELLNO,E.STROKENO,E.CUSTOMNO FROM C_MATERIALSEXPEND_DETAIL A,T_PATIENT_INFO B,D_SUMMARY_INFO C,D_DETAIL_ACCOUNT D,T_CODEX E,T_CODEX_DETAIL F,T_OFFICE G WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.CLINICDETAILACCOUNTID=D.DETAILACCOUNTID AND C.ITEMID=D.ITEMID AND E.LEECHDOMNO=F.LEECHDOMNO AND F.LEECHDOMDETAILNO=A.LEECHDOMDETAILNO AND A.DRUGSTOREID=G.OFFICEID AND A.CANCELMARK = 0 AND A.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = :OFFICEID";
			
			if(filter != string.Empty)
			{
                // With a filter, the match covers SPELLNO, CUSTOMNO and STROKENO of T_CODEX and
                // rows are sorted newest first; without one, no ORDER BY is added.
                sql += " AND (E.SPELLNO LIKE :FILTER OR E.CUSTOMNO LIKE :FILTER OR E.STROKENO LIKE :FILTER) ORDER BY OPERATEDATE DESC ";
			}
			
			QueryParameterCollection param=new QueryParameterCollection(4);
			try
			{
				param.Add(":STARTTIME",startTime);
				param.Add(":ENDTIME",endTime);
				param.Add(":OFFICEID",officeID);
				if(filter != string.Empty)
				{
					param.Add(":FILTER","%"+filter+"%");
				}
				data.ExecuteDataset(sql,param,ds,"table");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message);
			}

		}

	}
}
