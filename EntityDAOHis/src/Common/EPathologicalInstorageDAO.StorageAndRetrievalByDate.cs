/*
 * Loads case-record storage information for a date window into a new EPathologicalInstorageData
 * and returns it. One query filters first-page records by discharge date and archive flag. The
 * others join stored records with first pages, patients and either the discharge table or the
 * in-hospital and balance tables, filtering by storage time or by discharge date. The Amount
 * overloads build different SQL depending on this.data.DatabaseType so that the row count is
 * capped. Each method binds its dates as named parameters, runs the text through the shared data
 * member, and rethrows any failure as a LogonException that wraps the original.
 */
using System;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common 
{
	public partial class EPathologicalInstorageDAO : IEntityDAO
	{

		#region 从归档管理的病案登记表查询病案信息
		/// <summary>
		/// 按出院日期查询病案留存信息
		/// </summary>
		/// <param name="iStartTime">开始时间</param>
		/// <param name="iEndTime">终止时间</param>
        public EPathologicalInstorageData FindPathologicalInfoByDate(DateTime iStartTime, DateTime iEndTime, string workkind, bool usingerp)
        {
            string sqlSelect = "";
            // A fresh data set is created on each call, so results never build up across calls;
            // ExecuteDataset fills this instance, and the same object is returned.
            EPathologicalInstorageData iEPathologicalInstorageData = new EPathologicalInstorageData();
            QueryParameterCollection parameters = new QueryParameterCollection(1);

            try
            {
                // usingerp only changes the archive flag the rows must carry: false selects first
                // pages with ISPIGEONHOLE = 0 and true selects those with ISPIGEONHOLE = 1. The
                // rest of the SQL is the same in both texts.
                if (!usingerp)
                {
                    // The first half takes cases from the discharge table and drops rows whose
                    // MARK equals the literal; NULL MARK is kept explicitly, since a <> test alone
                    // rejects NULLs. The second half takes cases in the in-hospital table that
                    // have a balance row with OPERATETYPE = 1. Both halves join on INHOSID plus
                    // the visit counter and select the same aliased columns, which UNION requires.
                    // UNION removes duplicate rows, so a case matching both halves appears once.
                    sqlSelect =
                        " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE, "
                        + " E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1, "
                        + " E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5, "
                        + " E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8, "
                        + " T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE, "
                        + " T_O.OFFICE AS OUTHOSOFFICE "
                        + " FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        + " WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        + " H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        + " E.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        + " AND E.LEAVEHOSDATE>=:STARTTIME AND E.LEAVEHOSDATE<=:ENDTIME "
                        + " UNION "
                        + " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE, "
                        + " E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1, "
                        + " E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5, "
                        + " E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8, "
                        + " T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE, "
                        + " T_O.OFFICE AS OUTHOSOFFICE "
                        + " FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD, "
                        + " T_PATIENT_INFO T,T_OFFICE T_O "
                        + " WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        + " H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        + " AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        + " E.ISPIGEONHOLE = 0 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        + " AND E.LEAVEHOSDATE>=:STARTTIME AND E.LEAVEHOSDATE<=:ENDTIME ";
                }
                else
                {
                    // This is the same two-part query as the other branch, and only the
                    // ISPIGEONHOLE value differs, so keeping the branches in step means editing
                    // both texts.
                    sqlSelect =
                        " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE, "
                        + " E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1, "
                        + " E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5, "
                        + " E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8, "
                        + " T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE, "
                        + " T_O.OFFICE AS OUTHOSOFFICE "
                        + " FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        + " WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        + " H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        + " E.ISPIGEONHOLE = 1 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        + " AND E.LEAVEHOSDATE>=:STARTTIME AND E.LEAVEHOSDATE<=:ENDTIME "
                        + " UNION "
                        + " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE, "
                        + " E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1, "
                        + " E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5, "
                        + " E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8, "
                        + " T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE, "
                        + " T_O.OFFICE AS OUTHOSOFFICE "
                        + " FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD, "
                        + " T_PATIENT_INFO T,T_OFFICE T_O "
                        + " WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        + " H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        + " AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        + " E.ISPIGEONHOLE = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        + " AND E.LEAVEHOSDATE>=:STARTTIME AND E.LEAVEHOSDATE<=:ENDTIME ";
                    
                }

                // Both ends are inclusive and are used exactly as passed, without the end-of-day
                // widening the queries below apply. An iEndTime at midnight therefore matches
                // discharges only up to that instant.
                parameters.Add(":STARTTIME", iStartTime);
                parameters.Add(":ENDTIME", iEndTime);
                // ExecuteDataset fills the E_PATHOLOGICAL_INSTORAGE table of the new set. Every
                // method here uses that table name, so callers read results from the same table
                // whichever query ran.
                data.ExecuteDataset(sqlSelect, parameters, iEPathologicalInstorageData,
                    "E_PATHOLOGICAL_INSTORAGE");
                return iEPathologicalInstorageData;
            }
            catch (Exception ex)
            {
                // Any failure, whether while adding parameters or running the SQL, surfaces as a
                // LogonException that carries the original message and holds the original
                // exception as its inner exception.
                throw (new LogonException(ex.Message, ex));
            }
        }
		#endregion

		#region 病案入库
		/// <summary>
		/// 按入库时间条件查询得到该段人院范围内的数据
		/// </summary>
		/// <param name="BeginDate">开始时间</param>
		/// <param name="EndDate">终止时间</param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime BeginDate, DateTime EndDate)
		{ 
			string sqlSelect = "";
			EPathologicalInstorageData iEPathologicalInstorageData = new EPathologicalInstorageData();
			QueryParameterCollection parameters = new QueryParameterCollection(2);
			
			try
			{
				// Rows come from the storage table E, with details added from the first page EP
				// and the patient table T. The first branch covers discharged cases through
				// H_LEAVEHOS_RECORD, with the same MARK exclusion as above. The second covers
				// cases in H_INHOS_RECORD that have a balance row with OPERATETYPE = 1. UNION ALL
				// keeps duplicates, so a case present in both branches comes back twice. The
				// trailing ORDER BY INHOSID sorts the combined result, and REGISTEREDADDRESS is
				// filled from T.WORKUNIT.
				sqlSelect = 
					"SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                    + "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
                    + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
                    + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE"
                    + " AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                    + " UNION ALL "
                    + "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                    + "FROM E_PATHOLOGICAL_INSTORAGE  e,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "
                    + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1"
                    + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE ORDER BY INHOSID ";
				parameters.Add(":BEGINDATE", BeginDate);
				// The end bound is widened to the last second of its day by formatting only the
				// date part and parsing it back. For example, an EndDate of 10:30 on some day
				// becomes 23:59:59 that day, so records stored later that day still match.
				// BeginDate is used as passed, including its time of day.
				parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				data.ExecuteDataset(sqlSelect, parameters, iEPathologicalInstorageData,
					"E_PATHOLOGICAL_INSTORAGE");
                return iEPathologicalInstorageData;
			}
			catch(Exception ex)
			{
                throw (new LogonException(ex.Message, ex));
			}
		}
		/// <summary>
		/// 按入库时间条件查询得到该段人院范围内的数据
		/// </summary>
		/// <param name="BeginDate">开始时间</param>
		/// <param name="EndDate">终止时间</param>
		/// <param name="Amount">查询数量</param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime BeginDate, DateTime EndDate,int Amount)
		{ 
			string sqlSelect="";
			EPathologicalInstorageData iEPathologicalInstorageData=new EPathologicalInstorageData();
			QueryParameterCollection parameters=new QueryParameterCollection(2);
			
			try
			{
				// How to limit the row count depends on the database, so the text is chosen by the
				// provider type that data reports. Any type other than Oracle gets the FETCH FIRST
				// form. Both texts select the same columns, and these include EP.LEAVEHOSSCENE_0,
				// which the overload without Amount does not return.
				switch(this.data.DatabaseType)
				{
                    case DatabaseType.Oracle:
                        // The whole UNION ALL, sorted by INHOSID, is wrapped as a derived table
                        // aliased T, and ROWNUM <= Amount is tested outside it, so the rows kept
                        // are those with the lowest INHOSID values; the outer ORDER BY sorts them
                        // again. With Amount 50 and 120 matching rows, the first 50 by INHOSID are
                        // returned, and with Amount 0 the result is empty.
                        sqlSelect =
                            "SELECT * FROM ( SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                            + "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
                            + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
                            + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE"
                            + " AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                            + " UNION ALL "
                            + "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                            + "FROM E_PATHOLOGICAL_INSTORAGE  e,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "
                            + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1"
                            + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE ORDER BY INHOSID ASC ) T WHERE ROWNUM <="
                            +
                            Amount +
                            " ORDER BY INHOSID ASC ";
                        break;
                    default:
                        // FETCH FIRST n ROWS ONLY is standard SQL row limiting, applied after the
                        // final ORDER BY, so it returns the same first Amount rows by INHOSID as
                        // the Oracle text. Amount is written into the SQL as decimal text rather
                        // than bound as a parameter.
                        sqlSelect =
                            "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                            + "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
                            + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
                            + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE"
                            + " AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                            + " UNION ALL "
                            + "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                            + "FROM E_PATHOLOGICAL_INSTORAGE  e,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "
                            + "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1"
                            + " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE ORDER BY INHOSID ASC FETCH FIRST "
                            + Amount +
                            " ROWS ONLY ";
					break;
				}
				parameters.Add(":BEGINDATE",BeginDate);
				// This applies the same end-of-day widening as the overload without Amount, so
				// both overloads cover the same date window and differ only in the row cap.
				parameters.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				data.ExecuteDataset(sqlSelect,parameters,iEPathologicalInstorageData,
					"E_PATHOLOGICAL_INSTORAGE");
                return iEPathologicalInstorageData;
			}
			catch(Exception ex)
			{
                throw (new LogonException(ex.Message, ex));
			}
		}
		#endregion
	
		#region 病案接出
		/// <summary>
		/// 根据出院日期查询得到期间出院的住院病人的病案信息
		/// </summary>
		/// <param name="BeginDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime BeginDate, DateTime EndDate)
		{
			string sqlSelect="";
			EPathologicalInstorageData iEPathologicalInstorageData=new EPathologicalInstorageData();
			QueryParameterCollection parameters=new QueryParameterCollection(2);   
			
			try
			{
				// Only stored cases that have a matching H_LEAVEHOS_RECORD row are read, because
				// there is no in-hospital branch. The window is on EP.LEAVEHOSDATE, the first-page
				// discharge date, not on the storage time. The MARK exclusion matches the other
				// queries, and rows are ordered by E.INHOSID.
				sqlSelect = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
							+ "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
							+ "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
                             + " AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE"
                            + " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) ORDER BY E.INHOSID ASC ";   
				parameters.Add(":BEGINDATE",BeginDate);
				// The end is widened to 23:59:59, so a discharge at any time on the end day is
				// included. BeginDate keeps its time of day, so a midnight value is needed to
				// cover the whole first day.
				parameters.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				data.ExecuteDataset(sqlSelect,parameters,iEPathologicalInstorageData,
					"E_PATHOLOGICAL_INSTORAGE");
                return iEPathologicalInstorageData;
			}
			catch(Exception ex)
			{
                throw (new LogonException(ex.Message, ex));
			}
		}
		/// <summary>
		/// 根据出院时间条件查询得到该段出院范围内的数据
		/// </summary>
		/// <param name="BeginDate">开始时间</param>
		/// <param name="EndDate">终止时间</param>
		/// <param name="Amount">查询数量</param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime BeginDate, DateTime EndDate,int Amount)
		{ 
			string sqlSelect="";
			EPathologicalInstorageData iEPathologicalInstorageData=new EPathologicalInstorageData();
			QueryParameterCollection parameters=new QueryParameterCollection(3);
			
			try
			{
				// As in the storage-date overload, the row cap is written per database type. Both
				// texts read only the discharge table, and apply the MARK and discharge-date
				// filters before the INHOSID sort that the cap relies on.
				switch(this.data.DatabaseType)
				{
					case DatabaseType.Oracle:
                        // In this Oracle text the filtered rows are sorted in a subquery, and the
                        // ROWNUM test is applied outside it. Oracle evaluates ROWNUM before ORDER BY.
                        sqlSelect =
							"SELECT * FROM ( SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
							+ "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
							+ "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
							+ "  AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE ORDER BY INHOSID ASC ) "
							+ "WHERE ROWNUM <= "+Amount
							+"  ORDER BY INHOSID ASC "; 
						break;
					default:
                        // In the text for other databases, rows are sorted by INHOSID and FETCH
                        // FIRST keeps Amount of them, which gives the same top-N rows as the
                        // Oracle text.
                        sqlSelect =
							"SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
							+ "FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE AS EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
							+ "WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID"
							+ "  AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE ORDER BY "
							+ " INHOSID ASC "
							+ " FETCH FIRST " + Amount + " ROWS ONLY"; 
						break;
				}
				parameters.Add(":BEGINDATE",BeginDate);
				parameters.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				parameters.Add(":AMOUNT",Amount);
				data.ExecuteDataset(sqlSelect,parameters,iEPathologicalInstorageData,
					"E_PATHOLOGICAL_INSTORAGE");
                // The returned object is the instance created above, so it is never null. An empty
                // window leaves it without rows, and otherwise it holds at most Amount rows.
                return iEPathologicalInstorageData;
			}
			catch(Exception ex)
			{
                throw (new LogonException(ex.Message, ex));
			}
		}
		#endregion
	}
}
