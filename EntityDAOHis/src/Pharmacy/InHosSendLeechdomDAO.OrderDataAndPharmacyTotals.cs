/*
 * Reads in-hospital drug dispensing records and builds pharmacy totals from them, returning each
 * result as a DataSet filled by the class's shared data accessor. The three order readers select
 * one patient stay's undispensed-state rows: those tied to long-term orders, to temporary orders,
 * or to both order kinds with a fixed execution type. The other methods aggregate dispensed money
 * and amounts by office, drug class, drug or day, and most also read leave-hospital dispensing so
 * that both sources add into one total. Every method builds its SQL text, binds named parameters
 * and runs it once, except the two-table pharmacy report, which runs two queries. Every method
 * rethrows any failure, including bad numeric or date text, as a LogonException that carries the
 * original message and inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
namespace EntityDAO.His.Pharmacy
{
	public partial class InHosSendLeechdomDAO : IEntityDAO
	{
		/// <summary>
		/// Lists a patient stay's dispensed rows with LEECHDOMSTATE 0 that belong to long-term
		/// orders. Each row comes with patient name, sex, age, bed, operator name, pharmacy office
		/// name and drug details. A dispensed row is matched to its order on stay id, detail
		/// account id and stay mark together. The drug subquery renames LEECHDOMDETAILNO to
		/// LEECHDOMNO and TRADENAME to LEECHDOMNAME, so the join uses the detail-level drug number.
		/// A row with no matching operator, office, patient or stay record drops out because all
		/// the joins are inner.
		/// </summary>
		public DataSet GetLongTermMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
		{
			try
			{
				// The stay mark comes in as text but is bound as an integer. Text such as "abc"
				// throws here and is rethrown as a LogonException. Null becomes 0.
				int iCurrentInHosMark = Convert.ToInt32(CurrentInhosMark);
				string cmdText = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,A.EXECTYPE,L.BILLOFOFFICEID, L.FREQ,L.DOSE,L.DOSEUNIT,L.DOSAGE,T.MEDICARECLASS,  T.LEECHDOMCLASS,T.LEECHDOMNAME,T.SPECS,T.MEDICARETYPE,L.INHOSID,L.DETAILACCOUNTID,L.AMOUNT,L.MONEY,L.UNITPRICE,L.OPERATEDATE,L.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY,T.CHANGERATIO,T.INHOSPITALUNIT,T.UNIT,T.PACK  FROM C_LTMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MEDICARECLASS,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID )  T  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK  AND L.LEECHDOMNO = T.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID  AND L.INHOSID = :inHosId AND L.DETAILACCOUNTID = :detailAccountId  AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND TF.OFFICEID = L.EXECPHARMACYID AND A.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND A.DIAGNOSEID=H.DIAGNOSEID";
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(3);
				queryParameterCollection.Add(":inHosId", inHosId);
				queryParameterCollection.Add(":detailAccountId", detailAccountId);
				queryParameterCollection.Add(":CURRENTINHOSMARK", iCurrentInHosMark);
				DataSet dataSet = new DataSet();
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Same result shape and filters as GetLongTermMedOrdData, but rows are matched against the
		/// temporary-order execution table instead. The two methods differ only in that table, so a
		/// change to the column list or filters usually needs making in both.
		/// </summary>
		public DataSet GetTempMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
		{
			try
			{
				int iCurrentInHosMark = Convert.ToInt32(CurrentInhosMark);
				string cmdText = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,A.EXECTYPE,L.BILLOFOFFICEID,  L.FREQ,L.DOSE,L.DOSEUNIT,L.DOSAGE,T.MEDICARECLASS,  T.LEECHDOMCLASS,T.LEECHDOMNAME,T.SPECS,T.MEDICARETYPE,L.INHOSID,L.DETAILACCOUNTID,  L.AMOUNT,L.MONEY,L.UNITPRICE,L.OPERATEDATE,L.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY,  T.CHANGERATIO,T.INHOSPITALUNIT,T.UNIT,T.PACK  FROM C_TEMPMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MEDICARECLASS,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID  )  T  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK AND TF.OFFICEID = L.EXECPHARMACYID  AND L.LEECHDOMNO = T.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID AND A.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND L.INHOSID = :inHosId AND L.DETAILACCOUNTID = :detailAccountId AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND A.DIAGNOSEID=H.DIAGNOSEID";
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(3);
				queryParameterCollection.Add(":inHosId", inHosId);
				queryParameterCollection.Add(":detailAccountId", detailAccountId);
				queryParameterCollection.Add(":CURRENTINHOSMARK", iCurrentInHosMark);
				DataSet dataSet = new DataSet();
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Merges the temporary and long-term order sources with UNION ALL, keeping only orders
		/// whose execution type equals the literal in the query. It then applies the same stay,
		/// state and join filters as the single-source readers. Each subquery row is the full
		/// dispensing row plus the order's DIAGNOSEID, which later links patient and stay records.
		/// A dispensing row matched by both an order of each kind, or by several orders, appears
		/// once per match. Unlike the other two readers it omits CHANGERATIO, INHOSPITALUNIT, UNIT
		/// and PACK.
		/// </summary>
		public DataSet GetKouFuMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
		{
			try
			{
				int iCurrentInHosMark = Convert.ToInt32(CurrentInhosMark);
				string cmdText = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,T.EXECTYPE, T.BILLOFOFFICEID, T.FREQ,T.DOSE,T.DOSEUNIT,T.DOSAGE, C.MEDICARECLASS, C.LEECHDOMCLASS,C.LEECHDOMNAME,C.SPECS,C.MEDICARETYPE,T.INHOSID,T.DETAILACCOUNTID,  T.AMOUNT,T.MONEY,T.UNITPRICE,T.OPERATEDATE,T.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY FROM(  SELECT L.*,A.DIAGNOSEID FROM C_TEMPMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.EXECTYPE = '口服' AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK  UNION ALL  SELECT L.*,A.DIAGNOSEID FROM C_LTMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.EXECTYPE = '口服' AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK  )T,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME, MEDICARECLASS,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID  )  C  WHERE T.LEECHDOMSTATE = 0 AND T.LEECHDOMNO = C.LEECHDOMNO  AND T.OPERATORID = P.OPERATORID AND T.EXECPHARMACYID = TF.OFFICEID  AND T.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T.DIAGNOSEID=H.DIAGNOSEID AND T.INHOSID = :inHosId AND T.DETAILACCOUNTID = :detailAccountId  AND T.CURRENTINHOSMARK = :CURRENTINHOSMARK ";
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(3);
				queryParameterCollection.Add(":inHosId", inHosId);
				queryParameterCollection.Add(":detailAccountId", detailAccountId);
				queryParameterCollection.Add(":CURRENTINHOSMARK", iCurrentInHosMark);
				DataSet dataSet = new DataSet();
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Totals amount and money per drug, spec, unit and unit price for one pharmacy at one
		/// exact OPERATEDATE. Rows with the same drug but different unit prices stay separate
		/// lines. state chooses the office filter: 0 matches the billing office, 1 matches the
		/// billing office only where the occurring office is empty or null, and 2 matches the
		/// occurring office. Any other value adds no office filter. Results are ordered by drug
		/// class, execution type, dosage type and trade name.
		/// </summary>
		public DataSet GetOfficeSendLeechdomInfo(DateTime sendLeeTime, string officeId, string pharmacyId, int state)
		{
			try
			{
				string cmdText = string.Empty;
				// Capacity is given as 1, though three parameters are added below.
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
				DataSet dataSet = new DataSet();
				cmdText = "SELECT TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, P.UNITPRICE,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_CODEX  TC WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND P.OPERATEDATE = :SENDLEETIME AND P.EXECPHARMACYID = :PHARMACYID";
				switch (state)
				{
				case 0:
					cmdText += " AND BILLOFOFFICEID = :OFFICEID";
					break;
				case 1:
					cmdText += " AND BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
					break;
				case 2:
					cmdText += " AND OCCUROFFICEID = :OFFICEID";
					break;
				}
				cmdText += " GROUP BY TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.EXECTYPE,TD.TRADENAME,TD.SPECS,TD.UNIT,P.UNITPRICE,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT ORDER BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME";
				// On Oracle the time is formatted and parsed back at whole-second precision. This
				// drops any fraction before the equality match: 10:15:30.750 is bound as 10:15:30.
				// Other databases receive the value unchanged.
				if (data.DatabaseType == DatabaseType.Oracle)
				{
					queryParameterCollection.Add(":SENDLEETIME", Convert.ToDateTime(sendLeeTime.ToString("yyyy-MM-dd HH:mm:ss")));
				}
				else
				{
					queryParameterCollection.Add(":SENDLEETIME", sendLeeTime);
				}
				queryParameterCollection.Add(":PHARMACYID", pharmacyId);
				// :OFFICEID is bound even when state is outside 0–2 and the text has no office
				// filter.
				queryParameterCollection.Add(":OFFICEID", officeId);
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Sums dispensed money (LEECHDOMSTATE 0) per executing pharmacy name and drug class. Both
		/// bounds are exclusive. Each of the in-hospital and leave-hospital tables is grouped on
		/// its own, and the outer GROUP BY adds the two partial sums for the same pharmacy and
		/// class into one row. No pharmacy filter is applied.
		/// </summary>
		public DataSet FindSendLeechdomInfo(DateTime startTime, DateTime endTime, int state)
		{
			try
			{
				string cmdText = string.Empty;
				DataSet dataSet = new DataSet();
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(2);
				cmdText = "SELECT OFFICE,LEECHDOMCLASS,SUM(MONEY)  MONEY FROM( SELECT T.OFFICE,C.LEECHDOMCLASS,SUM(P.MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T,( SELECT LEECHDOMCLASS,LEECHDOMDETAILNO FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO )  C WHERE P.EXECPHARMACYID = T.OFFICEID AND P.LEECHDOMNO = C.LEECHDOMDETAILNO AND OPERATEDATE > :STARTTIME AND OPERATEDATE < :ENDTIME AND P.LEECHDOMSTATE = 0 GROUP BY OFFICE,LEECHDOMCLASS UNION ALL SELECT T.OFFICE,C.LEECHDOMCLASS,SUM(P.MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T,( SELECT LEECHDOMCLASS,LEECHDOMDETAILNO FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO )  C WHERE P.EXECPHARMACYID = T.OFFICEID AND P.LEECHDOMNO = C.LEECHDOMDETAILNO AND OPERATEDATE > :STARTTIME AND OPERATEDATE < :ENDTIME AND P.LEECHDOMSTATE = 0 GROUP BY OFFICE,LEECHDOMCLASS )  A GROUP BY OFFICE,LEECHDOMCLASS";
				// state only sets the row order: 0 sorts by drug class then pharmacy, and 1 sorts
				// by pharmacy then class. Any other value leaves the rows unordered.
				if (0 == state)
				{
					cmdText += " ORDER BY LEECHDOMCLASS,OFFICE";
				}
				if (1 == state)
				{
					cmdText += " ORDER BY OFFICE,LEECHDOMCLASS";
				}
				queryParameterCollection.Add(":STARTTIME", startTime);
				queryParameterCollection.Add(":ENDTIME", endTime);
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Fills one DataSet with two results for a pharmacy: per-drug totals first, then a single
		/// grand money total in a table named "table1". An empty startTime means every row before
		/// endTime, which is exclusive. Any other startTime is parsed with Convert.ToDateTime, and
		/// the range becomes BETWEEN, inclusive at both ends. Null is not equal to string.Empty, so
		/// it takes the ranged branch and parses to DateTime.MinValue.
		/// </summary>
		public DataSet FindSendLeechdomInfo(string pharmacyId, string startTime, DateTime endTime)
		{
			try
			{
				string cmdText = string.Empty;
				DataSet dataSet = new DataSet();
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
				if (string.Empty == startTime)
				{
					// Per-drug query: sums amount and money per trade name, spec, unit, wholesale
					// price and unit price, adding the in-hospital and leave-hospital tables
					// together. LEECHDOMSTATE is not filtered here.
					cmdText = "SELECT LEECHDOMNAME,SPECS,SUM(AMOUNT)  AMOUNT,SUM(TOTALMONEY)  TOTALMONEY,UNIT,WHOLESALEPRICE,UNITPRICE FROM (SELECT T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT)  AMOUNT,	SUM(MONEY)  TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE FROM P_InHosSendLeechdom  D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	AND D.OPERATEDATE < :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE UNION ALL SELECT T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT)  AMOUNT,	SUM(MONEY)  TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE FROM P_LeaveHosSendLeechdom  D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	AND D.OPERATEDATE < :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE ) T GROUP BY LEECHDOMNAME,SPECS,UNIT,WHOLESALEPRICE,UNITPRICE";
					queryParameterCollection.Add(":ENDTIME", endTime);
					queryParameterCollection.Add(":PHARMACYID", pharmacyId);
				}
				else
				{
					cmdText = "SELECT LEECHDOMNAME,SPECS,SUM(AMOUNT)  AMOUNT,SUM(TOTALMONEY)  TOTALMONEY,UNIT,WHOLESALEPRICE,UNITPRICE FROM (SELECT T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT)  AMOUNT,	SUM(MONEY)  TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE FROM P_InHosSendLeechdom  D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	AND D.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE UNION ALL SELECT T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT)  AMOUNT,	SUM(MONEY)  TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE FROM P_LeaveHosSendLeechdom  D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	AND D.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE ) T GROUP BY LEECHDOMNAME,SPECS,UNIT,WHOLESALEPRICE,UNITPRICE";
					queryParameterCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
					queryParameterCollection.Add(":ENDTIME", endTime);
					queryParameterCollection.Add(":PHARMACYID", pharmacyId);
				}
				// The parameters bound above stay in the collection and are reused by the second
				// query, which names the same placeholders in the matching branch.
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				if (string.Empty == startTime)
				{
					// Each row counts under its occurring office when one is set, and otherwise
					// under its billing office when the occurring office is empty or null. Totals
					// are first taken per calendar day (Date of OPERATEDATE) and office, and each
					// of these is rounded to 2 decimals before the outer sum. For example, two
					// day-office groups of 10.004 and 5.004 become 10.00 and 5.00, so the result
					// is 15.00, not 15.008.
					cmdText = "select sum(money) money from (SELECT round(SUM(MONEY),2)  MONEY,OFFICEID,OFFICE,bb FROM (SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE < :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE < :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE < :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE < :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) )T GROUP BY bb,OFFICEID,OFFICE ORDER BY bb,OFFICE) TT";
				}
				else
				{
					// Same grand-total query as the branch above, with the inclusive BETWEEN range
					// instead of the open start.
					cmdText = "select sum(money) money from (SELECT round(SUM(MONEY),2)  MONEY,OFFICEID,OFFICE,bb FROM (SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE BETWEEN :STARTTIME and :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE BETWEEN :STARTTIME and :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE BETWEEN :STARTTIME and :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) UNION ALL SELECT SUM(MONEY)  MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb FROM P_LEAVEHOSSENDLEECHDOM  P,T_OFFICE  T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE BETWEEN :STARTTIME and :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) )T GROUP BY bb,OFFICEID,OFFICE ORDER BY bb,OFFICE) TT";
				}
				// The target table name keeps this single total separate from the per-drug rows
				// loaded into the same DataSet.
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet, "table1");
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
		/// <summary>
		/// Returns one row with the earliest OPERATEDATE and the total money of a pharmacy's
		/// LEECHDOMSTATE 0 dispensing across both tables. The date range works as in
		/// FindSendLeechdomInfo: empty startTime gives an open start, otherwise the range is
		/// inclusive. Each branch gives one row, and the outer MIN and SUM merge them.
		/// </summary>
		public DataSet FindSendLeechdomSumInfo(string pharmacyId, string startTime, DateTime endTime)
		{
			try
			{
				string cmdText = string.Empty;
				DataSet dataSet = new DataSet();
				QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
				if (string.Empty == startTime)
				{
					// A table with no matching rows yields NULL for its MIN and SUM, and the outer
					// aggregates ignore it. If neither table matches, both columns come back NULL
					// rather than 0.
					cmdText = "SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(TOTALMONEY)  TOTALMONEY FROM( SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(MONEY)  TOTALMONEY FROM P_InHosSendLeechdom WHERE OPERATEDATE < :ENDTIME AND EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0 UNION ALL SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(MONEY)  TOTALMONEY FROM P_LeaveHosSendLeechdom WHERE OPERATEDATE < :ENDTIME AND EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0 )T";
					queryParameterCollection.Add(":ENDTIME", endTime);
					queryParameterCollection.Add(":PHARMACYID", pharmacyId);
				}
				else
				{
					cmdText = "SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(TOTALMONEY)  TOTALMONEY FROM( SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(MONEY)  TOTALMONEY FROM P_InHosSendLeechdom WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0 UNION ALL SELECT MIN(OPERATEDATE)  OPERATEDATE,SUM(MONEY)  TOTALMONEY FROM P_LeaveHosSendLeechdom WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0 )T";
					// Parsing depends on the current culture's date format. Unparseable text
					// throws and is rethrown as a LogonException.
					queryParameterCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
					queryParameterCollection.Add(":ENDTIME", endTime);
					queryParameterCollection.Add(":PHARMACYID", pharmacyId);
				}
				data.ExecuteDataset(cmdText, queryParameterCollection, dataSet);
				return dataSet;
			}
			catch (Exception innerException)
			{
				throw new LogonException(innerException.Message, innerException);
			}
		}
	}
}
