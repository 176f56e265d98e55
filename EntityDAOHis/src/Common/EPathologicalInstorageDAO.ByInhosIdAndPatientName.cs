/*
 * Looks up one patient's medical-record archive entries, either by admission number (INHOSID) or
 * by exact patient name, with some overloads limited to a date window. Each method builds a SQL
 * string and binds colon-prefixed named parameters in a QueryParameterCollection. It then runs the
 * query through the shared data object's ExecuteDataset into a new DataSet. Most queries are a
 * UNION ALL of two halves: one reaches the visit through H_LEAVEHOS_RECORD, the other through
 * H_INHOS_RECORD plus a H_BALANCE_RECORD row with OPERATETYPE = 1, so a visit is found whichever
 * table holds it. The flag-driven methods pass the raw rows through RemoveRepateRecorda and return
 * EPathologicalInstorageData, while the NotInPageNotCallBack methods return the raw DataSet. Any
 * failure is rethrown as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// EPathologicalInstorageDAO 类
	/// </summary>
	public partial class EPathologicalInstorageDAO:Sylatro.Framework.IEntityDAO 
	{
		//根据传入的住院号获得病案的病历内容
		#region public EPathologicalInstorageData QueryPIIbyInhosId(string inhosid,DateTime BeginDate,DateTime EndDate,int flag)
		/// <summary>
		/// 根据住院号获得病案的病历内容
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPIIbyInhosId(string inhosid,DateTime BeginDate,DateTime EndDate,int flag)
		{
			string sql="";
			EPathologicalInstorageData Ds=new EPathologicalInstorageData();
			DataSet DsSource=new DataSet();
			// The capacity of 3 matches the three names bound below. Each name must match a colon
			// placeholder used in the SQL, and both halves of the union share them.
			QueryParameterCollection param=new QueryParameterCollection(3);
			param.Add(":INHOSID", inhosid);
			param.Add(":BEGINDATE",BeginDate);
			// The end date is widened to the last second of its day: any EndDate, even midnight,
			// is formatted as that day plus the literal 23:59:59 and parsed back. Rows discharged
			// late on the final day therefore still pass the <= test. BeginDate is bound
			// unchanged, so its time of day still counts.
			param.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
			try
			{
                // Only 0 selects the archived branch; every other value, negative ones included,
                // takes the else branch.
                if(flag==0)
                {           
                    // The flag 0 query returns visits that have an E_PATHOLOGICAL_INSTORAGE row
                    // and whose first page has ISPIGEONHOLE = 2, including the storage columns
                    // (CASENUMBER, INSTORAGEOPTIME and the others). The first half keeps only
                    // leave records whose MARK is empty or null, and windows on EP.LEAVEHOSDATE.
                    // The second half requires a settlement row with OPERATETYPE = 1 and windows
                    // on HBR.BALANCEDATE instead. ORDER BY INHOSID applies to the whole union.
                    sql=" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK," +
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE," +
                        "EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS," +
                        "T.TELEPHONE " +
                        " FROM E_PATHOLOGICAL_INSTORAGE  E, H_LEAVEHOS_RECORD  H, " +
                        " E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE E.INHOSID =:INHOSID " +
                        " AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
                        " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
						" AND (H.MARK='' OR H.MARK IS NULL) "+
						" AND "+
						" EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "+
						" UNION ALL "+
						" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,"+
						" EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
						" EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
						" T.TELEPHONE "+
						" FROM E_PATHOLOGICAL_INSTORAGE  E, "+
						" E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
						" WHERE E.INHOSID =:INHOSID "+
						" AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "+
						" AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES "+
						" AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
						" AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <=:ENDDATE "+
						" ORDER BY INHOSID ";
                }
                else
                {
                    // The non-zero flag query skips E_PATHOLOGICAL_INSTORAGE and takes first pages
                    // with ISPIGEONHOLE = 0, so the result has no storage columns. The first half
                    // excludes leave records marked 中途结转 but keeps null marks. Unlike the flag 0
                    // branch, both halves window on EP.LEAVEHOSDATE, and the settlement half only
                    // requires a matching OPERATETYPE = 1 row.
                    sql=" SELECT EP.INHOSID,EP.CURRENTINHOSMARK," +
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE," +
                        "EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS," +
                        "T.TELEPHONE " +
                        " FROM  H_LEAVEHOS_RECORD  H,  " +
                        " E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE EP.INHOSID =:INHOSID " +
                        " AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
						" AND " +
						" EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "+
						" UNION ALL "+
						" SELECT EP.INHOSID,EP.CURRENTINHOSMARK,"+
						" EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
						" EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
						" T.TELEPHONE "+
						" FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
						" WHERE EP.INHOSID =:INHOSID "+
						" AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES "+
						" AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
						" AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "+ 
						" ORDER BY INHOSID ";
                }
				
				// Both branches fill a table named E_PATHOLOGICAL_INSTORAGE even though their
				// column sets differ, so code reading the result must allow for the missing
				// storage columns when flag is non-zero.
				data.ExecuteDataset(sql,param,DsSource,"E_PATHOLOGICAL_INSTORAGE");
				// UNION ALL keeps a visit that both halves match, and the sort is only by INHOSID.
				// That is why the raw rows go through RemoveRepateRecorda, whose result replaces
				// the empty instance created above.
				Ds=RemoveRepateRecorda(DsSource);
				return Ds;
			}
			catch(Exception ex)
			{
				// Database and conversion errors alike surface to callers as LogonException, with
				// the cause kept as the inner exception.
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		//根据传入的住院号获得未录入病案首页,但病程已经中途结转的病员
		#region public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid)
		/// <summary>
		/// 根据传入的住院号获得未录入病案首页,但病程已经中途结转的病员
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid)
		{
			string sql="";
			DataSet Ds=new DataSet();
			QueryParameterCollection param=new QueryParameterCollection(1);
			param.Add(":INHOSID", inhosid);
			try
			{
				// This query finds visits for the given admission number that have no
				// E_PATHOLOGICALFIRSTPAGE row for the same INHOSID and visit counter. The first
				// half takes in-hospital records with INHOSSTATE = 1 that have an OPERATETYPE = 1
				// settlement. The second half takes leave records and aliases ENTERHOSTRANSACTDATE
				// and LEAVEHOSTRANSACTDATE to TRANSACTDATE and BALANCEDATE, so the columns line up
				// by position. T_OFFICE is joined twice: C on INHOSOFFICEID feeds both INOFFICE
				// and LEAVEOFFICE, and E on ENTERHOSOFFICEID feeds OUTOFFICE. B.* makes the column
				// set follow T_PATIENT_INFO.
				sql="SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, "+
					" A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+
					" FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+ 
					" WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 "+
					" AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK "+
					" AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID"+
					" AND A.ENTERHOSOFFICEID = E.OFFICEID AND A.INHOSID = :INHOSID "+ 
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)" +
                    " UNION ALL" +
                    " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,"+
					" A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+  
					" FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+
					" WHERE A.INHOSID =:INHOSID "+
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)" +
					" AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID ";
				// No duplicate removal happens here; rows come back exactly as the union produced
				// them, in the table E_PATHOLOGICAL_Not_INSTORAGE.
				data.ExecuteDataset(sql,param,Ds,"E_PATHOLOGICAL_Not_INSTORAGE");
				return Ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		//根据传入的住院登记表中的出院时间来获得未录入病案首页,但病程已经中途结转的病员
		#region public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid,DateTime BeginDate,DateTime EndDate)
		/// <summary>
		/// 根据传入的住院登记表中的出院时间来获得未录入病案首页,但病程已经中途结转的病员
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid,DateTime BeginDate,DateTime EndDate)
		{
			string sql="";
			DataSet Ds=new DataSet();
			QueryParameterCollection param=new QueryParameterCollection(3);
			param.Add(":INHOSID", inhosid);
			param.Add(":BEGINDATE",BeginDate);
			// As in the other windowed queries, the end date is moved to 23:59:59 of its day,
			// while the begin date keeps its time.
			param.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
			try
			{
				// The overload adds a window on the column each half exposes as BALANCEDATE. The
				// first half uses D.BALANCEDATE from the settlement, and the second uses
				// A.LEAVEHOSTRANSACTDATE from the leave record. Otherwise the joins and the NOT
				// EXISTS test on the first page match the single-argument overload.
				sql="SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, "+
					" A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+
					" FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+ 
					" WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 "+
					" AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK "+
					" AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID"+
					" AND A.ENTERHOSOFFICEID = E.OFFICEID AND A.INHOSID =:INHOSID "+ 
					" AND D.BALANCEDATE>=@BEGINDATE AND D.BALANCEDATE<=@ENDDATE"+
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
					" UNION ALL " +
					" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,"+
					" A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+  
					" FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+
					" WHERE A.INHOSID =:INHOSID"+
					" AND A.LEAVEHOSTRANSACTDATE>=@BEGINDATE AND A.LEAVEHOSTRANSACTDATE<=@ENDDATE"+
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES =E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
					" AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID " ;
				// The table name matches the single-argument overload, so callers can read either
				// result the same way.
				data.ExecuteDataset(sql,param,Ds,"E_PATHOLOGICAL_Not_INSTORAGE");
				return Ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region  根据病员姓名查询病案的病历内容
		/// <summary>
		/// 根据病员姓名查询病案的病历内容
		/// </summary>
		/// <param name="patientname"></param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPIIbyPatientName(string patientname,int flag)
		{
			string sql="";
			EPathologicalInstorageData Ds=new EPathologicalInstorageData();
			DataSet DsSource=new DataSet();
			// Only the name is bound, and it is added after a branch is chosen. Both branches use
			// the same :PATIENTNAME placeholder twice, once per union half.
			QueryParameterCollection param=new QueryParameterCollection(1);

			try
			{
                // The branches mirror QueryPIIbyInhosId (0 gives archived rows with storage
                // columns, anything else gives ISPIGEONHOLE = 0 first pages), but they filter on
                // T.PATIENTNAME and have no date window. Here the flag 0 first half excludes only
                // MARK 中途结转, rather than requiring an empty or null mark.
                if(flag==0)
                {
                    //直接打开互斥迁移住院历史号记录。解决中途结转更改过病人姓名后找不到要整改的的问题
                    sql=" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK," +
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE," +
                        "EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS," +
                        "T.TELEPHONE " +
                        " FROM E_PATHOLOGICAL_INSTORAGE  E,  H_LEAVEHOS_RECORD  H,  " +
                        " E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T " +
                        " WHERE T.PATIENTNAME =:PATIENTNAME " +
                        " AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
                        " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID "+
						" AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "+
						" UNION ALL "+
						" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,"+
						" EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
						" EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
						" T.TELEPHONE "+
						" FROM E_PATHOLOGICAL_INSTORAGE  E, "+
						" E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
						" WHERE T.PATIENTNAME = :PATIENTNAME "+
						" AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "+
						" AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES "+
						" AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
						" ORDER BY INHOSID ";
                }
                else
                {
					//直接打开迁移住院历史号记录，以解决中途结转更改病人姓名找不到数据问题
                    sql="SELECT EP.INHOSID,EP.CURRENTINHOSMARK,"+
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
                        " EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
                        " T.TELEPHONE "+
                        " FROM  H_LEAVEHOS_RECORD  H, "+
                        " E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE T.PATIENTNAME =:PATIENTNAME "+
                        " AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID "+
                        " UNION ALL "+
                        " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,"+
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
                        " EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
                        " T.TELEPHONE "+
                        " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
                        " WHERE T.PATIENTNAME = :PATIENTNAME "+
                        " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES "+
                        " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
                        " ORDER BY INHOSID ";

                }
                // No wildcard is added, so only a stored name equal to the argument matches.
                // Patients who share the name under different DIAGNOSEID values are all returned,
                // sorted by INHOSID.
                param.Add(":PATIENTNAME", patientname);
				// DsSource receives the raw union, which may hold a visit twice when both halves
				// match it.
				data.ExecuteDataset(sql,param,DsSource,"E_PATHOLOGICAL_INSTORAGE");
				//去除重复记录
				Ds=RemoveRepateRecorda(DsSource);
                return Ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		
		//根据病员姓名查询病案的病历内容
		#region public EPathologicalInstorageData QueryPIIbyPatientName(string patientname,DateTime BeginDate,DateTime EndDate,int flag)
		/// <summary>
		/// 根据病员姓名查询病案的病历内容
		/// </summary>
		/// <param name="patientname"></param>
		/// <returns></returns>
		public EPathologicalInstorageData QueryPIIbyPatientName(string patientname,DateTime BeginDate,DateTime EndDate,int flag)
		{
			string sql="";
			EPathologicalInstorageData Ds=new EPathologicalInstorageData();
			DataSet DsSource=new DataSet();
			// Three slots for the name and the two window bounds, all bound after the SQL is
			// chosen.
			QueryParameterCollection param=new QueryParameterCollection(3);
			try
			{
                if(flag==0)
                {
                    // In the flag 0 branch the leave-record half windows on EP.LEAVEHOSDATE and
                    // excludes MARK 中途结转. The settlement half windows on HBR.BALANCEDATE, so one
                    // visit can pass through either date.
                    sql="SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,"+
							"EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"+
							"EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,"+
							"T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "+
							"FROM E_PATHOLOGICAL_INSTORAGE  E, H_LEAVEHOS_RECORD  H, E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE T.PATIENTNAME = :PATIENTNAME "+
							" AND EP.ISPIGEONHOLE = 2 "+
							"AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "+ 
							"AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "+
							"AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES "+
							"AND H.DIAGNOSEID = T.DIAGNOSEID "+
							" AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "+
							"UNION ALL"+
							" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,"+
							"EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"+
							"EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,"+
							"T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "+
							"FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
							" WHERE T.PATIENTNAME = :PATIENTNAME "+
							" AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "+
							"AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES "+
							"AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
							"AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE "+
							"ORDER BY INHOSID ";
                }
                else
                {
                    // The non-zero branch uses the same split as flag 0: EP.LEAVEHOSDATE for leave
                    // records and HBR.BALANCEDATE for settled in-hospital records. It returns no
                    // storage columns.
                    sql="SELECT EP.INHOSID,EP.CURRENTINHOSMARK,"+
                        " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
                        " EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
                        " T.TELEPHONE "+
                        " FROM  H_LEAVEHOS_RECORD  H, E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T "+
						" WHERE T.PATIENTNAME = :PATIENTNAME "+
                        " AND EP.ISPIGEONHOLE = 0 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "+ 
                        " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID "+
					    " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "+
					    " UNION ALL "+
					    " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,"+
					    " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,"+
					    " EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
					    " T.TELEPHONE "+
					    " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T "+
					    " WHERE T.PATIENTNAME = :PATIENTNAME "+
					    " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES "+
					    " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "+
					    " AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE "+ 
					    " ORDER BY INHOSID ";
                }
				
				param.Add(":PATIENTNAME", patientname);
				param.Add(":BEGINDATE",BeginDate);
				// The end bound becomes 23:59:59 of EndDate's day. With BeginDate at midnight of
				// the same day, the window therefore covers that whole day.
				param.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
				data.ExecuteDataset(sql,param,DsSource,"E_PATHOLOGICAL_INSTORAGE");
				Ds=RemoveRepateRecorda(DsSource);
				return Ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		//根据病员姓名获得未录入病案首页,但病程已经中途结转的病员
		#region public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname)
		/// <summary>
		/// 根据病员姓名获得未录入病案首页,但病程已经中途结转的病员
		/// </summary>
		/// <param name="patientname"></param>
		/// <returns></returns>
		public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname)
		{
			string sql="";
			DataSet Ds=new DataSet();
			QueryParameterCollection param=new QueryParameterCollection(1);
			param.Add(":PATIENTNAME",patientname);

			try
			{
				// The name version joins the first half's settlement on A.INHOSTIMES =
				// D.CURRENTINHOSMARK and tests the first page with A.INHOSTIMES. The
				// admission-number overloads use A.CURRENTINHOSMARK there instead. The second half
				// and the office joins are the same as in those overloads.
				sql="SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, "+
					" A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+
					" FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+ 
					" WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 "+
					" AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK "+
					" AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID"+
					" AND A.ENTERHOSOFFICEID = E.OFFICEID AND B.PATIENTNAME =:PATIENTNAME "+ 
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
					" UNION ALL "+
					" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,"+
					" A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, "+
					" A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE "+  
					" FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+
					" WHERE B.PATIENTNAME =:PATIENTNAME "+
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE "+
					" A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)" +
					" AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID" ;
				// The raw union is returned without duplicate removal, unlike
				// QueryPIIbyPatientName.
				data.ExecuteDataset(sql,param,Ds,"E_PATHOLOGICAL_Not_INSTORAGE");
				return Ds;
			}
			catch(Exception ex)
			{
				// The cause is kept as the inner exception, so the original error survives the
				// rethrow as LogonException.
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
