/*
 * Builds SQL queries over the inpatient drug record table H_INHOSLEECHDOM_RECORD and its joined
 * tables, binds named colon parameters, and fills a DataSet through data.ExecuteDataset. Most
 * queries keep only rows with LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0, narrowed by admission id
 * (INHOSID), storeroom id, and either the billing office or the occur office. The methods share no
 * state besides the data object, and each call builds and returns a new set. Several take an
 * intState switch and an optional LEAVEHOSLEECHDOM filter that decide which conditions are added.
 * Every method catches any exception and rethrows it as a LogonException built from the original
 * message and exception.
 */
using System;
using System.Data;

namespace EntityDAO.His.Inpatient
{
	public partial class InHosLeechdomRecordDAO:Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// 根据住院流水号获取病人的未发药和已发药药品数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>数据集</returns>
		public DataSet GetInHosLeechdomDataByInHosID(string InHosID)
		{
			string strSql = "";
			try
			{
				// Typed set that is filled and returned; the rows go into its table named
				// H_INHOSLEECHDOM_RECORD.
				EntityData.His.Inpatient.InHosLeechdomRecordRefundData datainHosLeechdomRecord = new EntityData.His.Inpatient.InHosLeechdomRecordRefundData();

				#region 1.未发药
                // First branch: record rows for the admission still in state 0 with
                // SENDLEECHDOMMARK 0. Each row is joined to T_CODEX_DETAIL by LEECHDOMNO =
                // LEECHDOMDETAILNO and then to T_CODEX. STOREROOMID must match an OFFICEID in
                // T_OFFICE, so a record whose storeroom has no office row is dropped. ECIPENUM is
                // the constant '0', and T_CODEX.LEECHDOMCLASS is returned under the alias SUMMARY.
                strSql = "SELECT '0' ECIPENUM,SENDLEECHDOMMARK,H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.OPERATEDATE,H_INHOSLEECHDOM_RECORD.OPERATORID,T_CODEX_DETAIL.MEDICARETYPE,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE,H_INHOSLEECHDOM_RECORD.SERIALNO,H_INHOSLEECHDOM_RECORD.EXECTYPE,H_INHOSLEECHDOM_RECORD.FREQ,H_INHOSLEECHDOM_RECORD.DOSE,H_INHOSLEECHDOM_RECORD.DOSEUNIT,H_INHOSLEECHDOM_RECORD.MEDICINEAPPROVE,H_INHOSLEECHDOM_RECORD.NMEDICARETYPE,T_CODEX.LEECHDOMCLASS  SUMMARY,H_INHOSLEECHDOM_RECORD.TRANSNUMBER,H_INHOSLEECHDOM_RECORD.UPLOADTIME,H_INHOSLEECHDOM_RECORD.DISCOUNTDEFRAY  FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL  WHERE H_INHOSLEECHDOM_RECORD.INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
				#endregion

				#region 2.已发药
				// Second branch, joined by UNION ALL: P_INHOSSENDLEECHDOM rows in state 1. Each is
				// matched to its H_INHOSLEECHDOM_RECORD row on INHOSID, CURRENTINHOSMARK,
				// DETAILACCOUNTID and SERIALNO, and that record must still be in state 0.
				// SENDLEECHDOMMARK is the literal 1 and EXECPHARMACYID is aliased to STOREROOMID,
				// so both SELECTs give the same columns in the same positions, which UNION ALL
				// requires. A column added to one SELECT must be added at the same position in the
				// other. UNION ALL keeps duplicate rows.
				strSql = strSql
                + " union all "
                + " SELECT '0' ECIPENUM,1  SENDLEECHDOMMARK,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,P_INHOSSENDLEECHDOM.UNITPRICE,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.MONEY,P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.BILLOFOFFICEID,P_INHOSSENDLEECHDOM.OCCUROFFICEID,P_INHOSSENDLEECHDOM.BILLOFDOCTORID,P_INHOSSENDLEECHDOM.EXECPHARMACYID  STOREROOMID,P_INHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,P_INHOSSENDLEECHDOM.OPERATEDATE,P_INHOSSENDLEECHDOM.OPERATORID,T_CODEX_DETAIL.MEDICARETYPE ,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE,P_INHOSSENDLEECHDOM.SERIALNO,P_INHOSSENDLEECHDOM.EXECTYPE,H_INHOSLEECHDOM_RECORD.FREQ,H_INHOSLEECHDOM_RECORD.DOSE,H_INHOSLEECHDOM_RECORD.DOSEUNIT,H_INHOSLEECHDOM_RECORD.MEDICINEAPPROVE,H_INHOSLEECHDOM_RECORD.NMEDICARETYPE,T_CODEX.LEECHDOMCLASS  SUMMARY,H_INHOSLEECHDOM_RECORD.TRANSNUMBER,H_INHOSLEECHDOM_RECORD.UPLOADTIME,H_INHOSLEECHDOM_RECORD.DISCOUNTDEFRAY  FROM P_INHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD WHERE P_INHOSSENDLEECHDOM.INHOSID=:INHOSID AND P_INHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE=1 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and H_INHOSLEECHDOM_RECORD.INHOSID = P_INHOSSENDLEECHDOM.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = P_INHOSSENDLEECHDOM.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = P_INHOSSENDLEECHDOM.DETAILACCOUNTID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.SERIALNO = H_INHOSLEECHDOM_RECORD.SERIALNO";
				#endregion

                // :INHOSID is the only parameter, and both halves of the union use that name.
                Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(1);
                qpc.Add(":INHOSID", InHosID);
                // Passing the table name H_INHOSLEECHDOM_RECORD directs the rows into the matching
                // table of the typed set returned below.
                data.ExecuteDataset(strSql, qpc, datainHosLeechdomRecord, "H_INHOSLEECHDOM_RECORD");
			
				return datainHosLeechdomRecord;
			}
			catch(Exception e)
			{
				// Callers never see the original database or SQL exception type. They get a
				// LogonException carrying the original message, with the caught exception passed
				// as its second argument.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据病区Id获取病人药品药剂数据
		/// </summary>
		/// <param name="inOffice">病区Id</param>
		/// <param name="pharmacyId">药剂科Id</param>
		/// <returns>病人药品药剂数据</returns>
		public DataSet GetLeechdomByOffice(string inOffice, string pharmacyId)
		{
			DataSet returnSet=new DataSet();
			try
			{
				// Lists each patient (admission id, name, sex) who has at least one pending record
				// for the given storeroom. The ward is matched by T_OFFICE.OFFICE, reached through
				// BILLOFOFFICEID = OFFICEID, not by the office id itself, so inOffice must hold
				// that column's value. Patients are reached through H_INHOS_RECORD.DIAGNOSEID to
				// T_PATIENT_INFO. DISTINCT folds the many records of one patient into one row.
				string sqlStr = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :BILLOFOFFICE";
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(2);
				qpc.Add(":STOREROOMID", pharmacyId);
				qpc.Add(":BILLOFOFFICE", inOffice);
				// No table name is passed here, unlike the typed-set methods, so the rows go into
				// a plain DataSet.
				data.ExecuteDataset(sqlStr, qpc,returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据病区ID、药剂科ID，组织和查询状态获取病人药品药剂数据
		/// </summary>
		/// <param name="strOfficeId">病区ID</param>
		/// <param name="strPharmacyId">药房ID</param>
		/// <param name="intState">状态，0，查询全部的，申领出库和退药，1，只查询（发药）申领出库的药品，2，只查询退药的药品</param>
		/// <returns>病人药品药剂数据</returns>
		public DataSet GetPatientInfoByOfficeIDPharmacyID(string strOfficeId, string strPharmacyId, int intState)
		{
			try
			{
				string strSql=string.Empty;
				DataSet returnSet=new DataSet();

				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(2);
				// intState adds a filter on top of the shared pending-record conditions. For
				// example, with office A: intState 1 returns patients whose records were billed by
				// A and have an empty or NULL occur office. intState 2 ignores the billing office
				// and matches occur office A instead.
				if(0==intState)
				{
					// State 0: records billed by the office, whatever their occur office.
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID";
				}
				else if(1==intState)
				{
					// State 1: as state 0, plus OCCUROFFICEID must be empty or NULL, so records
					// assigned to an executing office are left out.
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID AND (H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = '' or H_INHOSLEECHDOM_RECORD.OCCUROFFICEID is null)";
				}
				else if(2==intState)
				{
					// State 2: :OFFICEID is compared with OCCUROFFICEID instead of BILLOFOFFICEID.
					// The pieces are joined with tab characters, which SQL treats as whitespace.
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO"
						+ "\tWHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0"
						+ "\tAND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OFFICEID";
				}
				// These are added after the branch because each branch's text uses both
				// :STOREROOMID and :OFFICEID.
				qpc.Add(":STOREROOMID", strPharmacyId);
				qpc.Add(":OFFICEID", strOfficeId);

				data.ExecuteDataset(strSql, qpc,returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据病区ID、药剂科ID，组织和查询状态获取病人药品药剂数据
		/// </summary>
		/// <param name="strOfficeId">病区ID</param>
		/// <param name="strPharmacyId">药房ID</param>
		/// <param name="intState">状态，0，查询全部的，申领出库和退药，1，只查询（发药）申领出库的药品，2，只查询退药的药品</param>
		/// <returns>病人药品药剂数据</returns>
		public DataSet GetPatientInfoByOfficeIDPharmacyID(string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
		{
			try
			{
				string strSql=string.Empty;
				string strWhere = "";
				DataSet returnSet=new DataSet();

				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(2);

				// leaveHosLeechdom picks an extra condition on LEAVEHOSLEECHDOM. With 0 or 1, only
				// records with that value are kept. With 2, or any other value, strWhere stays
				// empty and nothing is added.
				if(0 == leaveHosLeechdom)
				{
					strWhere = " AND H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM = 0";
				}
				else if( 1 == leaveHosLeechdom)
				{
					strWhere = " AND H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM = 1";
				}
				else if(2 == leaveHosLeechdom)
				{
					strWhere = "";
				}

				if(0==intState)
				{
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID";
					// The extra condition is spliced in before ORDER BY so it stays inside the
					// WHERE clause. Patients come back sorted by name.
					strSql = strSql + strWhere + " ORDER BY T_PATIENT_INFO.PATIENTNAME";
				}
				else if(1==intState)
				{
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID AND (H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = '' or H_INHOSLEECHDOM_RECORD.OCCUROFFICEID is null)";
					strSql = strSql + strWhere + " ORDER BY T_PATIENT_INFO.PATIENTNAME";
				}
				else if(2==intState)
				{
					// State 2 matches the occur office and already ends with its own ORDER BY on
					// patient name.
					strSql = "SELECT DISTINCT H_INHOSLEECHDOM_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO"
						+ " WHERE H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0"
						+ "\tAND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OFFICEID ORDER BY T_PATIENT_INFO.PATIENTNAME";
				}

				// No parameter is needed for LEAVEHOSLEECHDOM because its 0 or 1 is written into
				// the text itself.
				qpc.Add(":STOREROOMID", strPharmacyId);
				qpc.Add(":OFFICEID", strOfficeId);

				data.ExecuteDataset(strSql, qpc, returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据病人住院流水号、药剂科ID和开单科室名差询未发药的退药的退药明细表
		/// </summary>
		/// <param name="inHosID">病人住院流水号</param>
		/// <param name="pharmacyId">药剂科ID</param>
		/// <param name="officeName">病区</param>
		/// <returns>未发药的明细退药表</returns>
		public DataSet GetLeechdomByInHosIDPharmacyIdOfficeName(string inHosID, string pharmacyId, string officeName)
		{
			try
			{
				DataSet returnSet = new DataSet();
				// Returns each distinct DETAILACCOUNTID of pending records for one admission and
				// storeroom whose billing office has T_OFFICE.OFFICE equal to officeName. INHOSID,
				// STOREROOMID, LEECHDOMSTATE and SENDLEECHDOMMARK are unqualified, so T_OFFICE
				// must not have columns with those names, or the query becomes ambiguous.
				string strSql = "SELECT DISTINCT INHOSID,DETAILACCOUNTID FROM H_INHOSLEECHDOM_RECORD,T_OFFICE WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :OFFICE";
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(3);
				qpc.Add(":INHOSID",inHosID);
				qpc.Add(":STOREROOMID",pharmacyId); 
				qpc.Add(":OFFICE",officeName);
				data.ExecuteDataset(strSql,qpc,returnSet);
				return returnSet;

			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据病人住院流水号、药剂科ID，开单科室ID，执行科室ID，退药类型查询明细流水号
		/// </summary>
		/// <param name="strInHosId">住院流水号</param>
		/// <param name="strOfficeId">开单科室ID</param>
		/// <param name="strPharmacyId">药剂科Id</param>
		/// <param name="intState">0，开单科室，1，开单科室和执行科室，2，执行科室</param>
		/// <returns>明细流水号</returns>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosId, string strOfficeId, string strPharmacyId, int intState)
		{
			try
			{
				DataSet returnSet=new DataSet();
				string sqlStr = string.Empty;
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(3);
				// Same three-way intState switch as GetPatientInfoByOfficeIDPharmacyID, but for
				// one admission, returning DETAILACCOUNTID and LEECHSOURCETYPE ordered by
				// DETAILACCOUNTID. DISTINCT covers all three columns, so a detail id whose records
				// carry two source types appears twice.
				if(0==intState)
				{
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID ORDER BY DETAILACCOUNTID";
				}
				else if(1==intState)
				{
					// State 1 keeps billing-office records whose occur office is empty or NULL.
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) ORDER BY DETAILACCOUNTID";
				}
				else if(2 == intState)
				{
					// State 2 filters on the occur office only; the billing office is not tested.
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OFFICEID ORDER BY DETAILACCOUNTID";
				}
				// Added after the switch because all three texts reference :INHOSID, :STOREROOMID
				// and :OFFICEID.
				qpc.Add(":INHOSID",strInHosId);
				qpc.Add(":STOREROOMID",strPharmacyId);
				qpc.Add(":OFFICEID",strOfficeId);

				data.ExecuteDataset(sqlStr,qpc,returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据病人住院流水号、药剂科ID，开单科室ID，执行科室ID，退药类型查询明细流水号
		/// </summary>
		/// <param name="strInHosId">住院流水号</param>
		/// <param name="strOfficeId">开单科室ID</param>
		/// <param name="strPharmacyId">药剂科Id</param>
		/// <param name="intState">0，开单科室，1，开单科室和执行科室，2，执行科室</param>
		/// <returns>明细流水号</returns>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosId, string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
		{
			try
			{
				DataSet returnSet=new DataSet();
				string sqlStr = string.Empty;
				string strWhere = "";
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(3);

				// Same LEAVEHOSLEECHDOM choice as the four-argument patient query: 0 or 1 adds an
				// equality test, and 2 or any other value adds none.
				if(0 == leaveHosLeechdom)
				{
					strWhere = " AND LEAVEHOSLEECHDOM = 0";
				}
				else if( 1 == leaveHosLeechdom)
				{
					strWhere = " AND LEAVEHOSLEECHDOM = 1";
				}
				else if(2 == leaveHosLeechdom)
				{
					strWhere = "";
				}

				if(0==intState)
				{
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID";
					// Example: with leaveHosLeechdom = 1 the text ends "BILLOFOFFICEID = :OFFICEID
					// AND LEAVEHOSLEECHDOM = 1 ORDER BY DETAILACCOUNTID".
					sqlStr = sqlStr + strWhere + " ORDER BY DETAILACCOUNTID";
				}
				else if(1==intState)
				{
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
					sqlStr = sqlStr + strWhere + " ORDER BY DETAILACCOUNTID";
				}
				else if(2 == intState)
				{
					// State 2 matches the occur office and carries its own ORDER BY.
					sqlStr = "SELECT DISTINCT INHOSID,DETAILACCOUNTID,LEECHSOURCETYPE FROM H_INHOSLEECHDOM_RECORD WHERE LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OFFICEID ORDER BY DETAILACCOUNTID";
				}
				qpc.Add(":INHOSID",strInHosId);
				qpc.Add(":STOREROOMID",strPharmacyId);
				qpc.Add(":OFFICEID",strOfficeId);

				data.ExecuteDataset(sqlStr,qpc,returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据病人住院流水号、药剂科Id和药房Id查询正在使用中的药品数据
		/// </summary>
		/// <param name="inHosID">病人住院流水号</param>
		/// <param name="pharmacyId">药剂科Id</param>
		/// <returns>医嘱药品数据</returns>
		public DataSet GetLeechdomByInHosIDPharmacyId(string inHosID, string pharmacyId)
		{
			DataSet returnSet = new DataSet();
			try
			{
				// Pending detail ids for one admission at one storeroom, with no office filter.
				// DISTINCT on (INHOSID, DETAILACCOUNTID) gives one row per detail id.
				string strSql = "SELECT DISTINCT INHOSID,DETAILACCOUNTID FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(3);
				qpc.Add(":INHOSID",inHosID);
				qpc.Add(":STOREROOMID",pharmacyId);
				data.ExecuteDataset(strSql,qpc,returnSet);
				return returnSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 获取当前病人用药记录数据
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="mxzh">明细流水号，为空时查询全部</param>
		/// <returns>带病人用药记录数据的数据集</returns>
		public DataSet getLeechdomData(string inHosID, string mxzh)
		{
			try
			{
				string strSql=string.Empty;
			
				EntityData.His.Inpatient.InHosLeechdomRecordData dataInHosLeechdomRecord =new EntityData.His.Inpatient.InHosLeechdomRecordData();

				// An empty mxzh selects every state-0 record of the admission; any other value
				// selects only the pending records of that detail id. The test is equality with
				// string.Empty, so a null mxzh takes the second branch and is bound as the detail
				// id.
				if(mxzh == string.Empty)
				{
					#region 
					// All-records branch. MONEY is recomputed as AMOUNT * RETAILPRICE instead of
					// read from the record; for example, AMOUNT 3 at RETAILPRICE 2.5 gives 7.5.
					// The inline view named T_CODEX merges T_CODEX with T_CODEX_DETAIL and exposes
					// LEECHDOMDETAILNO as LEECHDOMNO and TRADENAME as LEECHDOMNAME, so the outer
					// join on T.LEECHDOMNO matches detail numbers. Each record also needs an
					// H_InHosCharge_Detail row with the same CURRENTINHOSMARK, INHOSID and
					// DETAILACCOUNTID. SENDLEECHDOMMARK is not tested here.
					strSql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
						+ "T.AMOUNT,T.LEECHSOURCETYPE,(T.AMOUNT*T_CODEX.RETAILPRICE)  MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
						+ "T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,"
						+ "T_CODEX.LEECHDOMNAME,0  ORDERID,T.SERIALNO,T_CODEX.PRODUCTAREA,T_CODEX.DOSAGETYPE,T_CODEX.OUTPATIENTUNIT,"
						+ " T_CODEX.INHOSPITALUNIT,T_CODEX.ANTIBACTERIALLEVEL"
						+ " FROM H_INHOSLEECHDOM_RECORD T,H_InHosCharge_Detail T2,("
						+ " select CURRENCYNAME, LEECHDOMCHEMNAME,"
						+ "  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
						+ "  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
						+ "  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
						+ "  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
						+ "  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
						+ "  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
						+ "  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
						+ "  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
						+ "  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.ANTIBACTERIALLEVEL" 
						+ "  FROM T_CODEX ,T_CODEX_DETAIL  " 
						+ "where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
						+ " )  T_CODEX"
						+ "  WHERE T.LEECHDOMNO=T_CODEX.LEECHDOMNO "
						+ "AND T.INHOSID=:INHOSID"
						+ "  AND T.LEECHDOMSTATE=0 "
						+ "AND T.CURRENTINHOSMARK = T2.CURRENTINHOSMARK"
						+ " AND T.InHosID = T2.InHosID"
						+ " AND T.DetailAccountID = T2.DetailAccountID";
					#endregion
					// Only :INHOSID is bound; this text has no detail-id condition.
					Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(1);
					qpc.Add(":INHOSID",inHosID);
					data.ExecuteDataset(strSql,qpc,dataInHosLeechdomRecord,"H_INHOSLEECHDOM_RECORD");
				}
				else
				{
					#region
					// Single-detail branch. It also requires SENDLEECHDOMMARK = 0 and reads the
					// stored MONEY. Next to it, it returns TJHUNITPRICE (the current retail price)
					// and TJHMONEY = AMOUNT * RETAILPRICE, ordered by SERIALNO. ANTIBACTERIALLEVEL
					// is unqualified, so a column of that name added to another joined table would
					// make the query ambiguous.
					strSql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
						+ " T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
						+ " T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
						+ " T.MEDICARETYPE,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,"
						+ " T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX.LEECHDOMALIAS,"
						+ " T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK, "
						+ " T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,T.SERIALNO,T.FREQ,"
						+ " T_CODEX_DETAIL.EXECTYPE  CODEXEXECTYPE,T.DOSE,T.DOSEUNIT,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX.DOSAGETYPE,"
						+ " T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,ANTIBACTERIALLEVEL "
						+ " FROM H_INHOSLEECHDOM_RECORD "
						+ " T,T_CODEX,T_CODEX_DETAIL "
						+ "WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
						+ "AND T.INHOSID = :INHOSID "
						+ "AND T.DETAILACCOUNTID = :DETAILACCOUNTID "
						+ "ORDER BY SERIALNO";

					#endregion
					// mxzh is bound as :DETAILACCOUNTID alongside the admission id.
					Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(2);
					qpc.Add(":INHOSID",inHosID);
					qpc.Add(":DETAILACCOUNTID",mxzh);
					data.ExecuteDataset(strSql,qpc,dataInHosLeechdomRecord,"H_INHOSLEECHDOM_RECORD");
				}
			

				// Both branches fill the same typed set and table, but their column lists differ;
				// for example, only the single-detail branch returns SENDLEECHDOMMARK, TJHMONEY
				// and FREQ. Callers must check which columns exist.
				return dataInHosLeechdomRecord;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据药剂科ID、住院流水号，获取病人药品用药明细数据
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="PharmacyId">药剂科ID</param>
		/// <returns>病人药品用药明细数据</returns>
		public DataSet GetLeechdomData(string inHosID, string PharmacyId)
		{
			string strSql = "";
			try
			{
				EntityData.His.Inpatient.InHosLeechdomRecordRefundData dataInHosLeechdomRecord = new EntityData.His.Inpatient.InHosLeechdomRecordRefundData();
                // Pending records of one admission at one storeroom. Drug name and class come from
                // T_CODEX (alias T1), specs and unit from T_CODEX_DETAIL, and the patient's
                // DIAGNOSEID from H_INHOS_RECORD. The join on both INHOSID and CURRENTINHOSMARK
                // ties each record to the admission row with the same mark, so a record whose mark
                // matches no H_INHOS_RECORD row is dropped.
                strSql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,"
                    + "T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,"
                    + "T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T1.CURRENCYNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "T1.LEECHDOMALIAS,T.LEECHSOURCETYPE,T1.LEECHDOMCLASS,H.DIAGNOSEID,T.SERIALNO,T_CODEX_DETAIL.ANTIBACTERIALLEVEL"
                    + " FROM H_INHOSLEECHDOM_RECORD T,T_CODEX T1,T_CODEX_DETAIL,H_INHOS_RECORD "
                    + " H WHERE T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T.INHOSID = :INHOSID "
                    + " AND T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID"
                    + " and T1.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK";
				Sylatro.Data.QueryParameterCollection qpc = new  Sylatro.Data.QueryParameterCollection(2);
				qpc.Add(":INHOSID",inHosID);
				qpc.Add(":STOREROOMID",PharmacyId);
				// Filled into the same refund typed set type as GetInHosLeechdomDataByInHosID,
				// under the table name H_INHOSLEECHDOM_RECORD. This method differs from
				// getLeechdomData only in letter case, which C# treats as a separate name.
				data.ExecuteDataset(strSql,qpc,dataInHosLeechdomRecord,"H_INHOSLEECHDOM_RECORD");
				return dataInHosLeechdomRecord;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
