/*
 * Runs parameterized SQL queries that list inpatient stays for a doctor or a patient name, split
 * by whether an E_PATHOLOGICALFIRSTPAGE row exists and by its ISPIGEONHOLE value. Each query
 * combines two sources with UNION ALL: stays found in H_LEAVEHOS_RECORD, and stays found in
 * H_INHOS_RECORD joined to an H_BALANCE_RECORD row with OPERATETYPE = 1. Both sources are keyed by
 * INHOSID plus INHOSTIMES/CURRENTINHOSMARK. Every method binds its values as named parameters and
 * fills a dataset through the class's data field and ExecuteDataset. Any exception is rethrown as
 * LogonException with the original kept as its inner exception. The date-range overloads stretch
 * the end date to 23:59:59 so that the whole end day is included.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public partial class EPathologicalInstorageDAO:IEntityDAO
	{
        /// <summary>
        /// 医师查询个人数据，查询已完成首页的病案
        /// </summary>
        /// <param name="ChargeDoctorId">责任医师编码</param>
        /// <param name="ChargeDoctor">责任医师姓名</param>
        /// <param name="flag">0表示查询已入库的病案，其他值表示查询未归档的病案</param>
        /// <returns>返回病历</returns>
        public EPathologicalInstorageData QueryPIIbyChargeDoctorId(string ChargeDoctorId, string ChargeDoctor, int flag)
        {
            string sqlstr = "";
            EPathologicalInstorageData addata = new EPathologicalInstorageData();
            DataSet dataset = new DataSet();
            // Both SQL branches use :CHARGEDOCTORID and :CHARGEDOCTOR, so the two values are bound
            // once, before the branch. A row matches when the first page's CHARGEDOCTORID equals
            // the code or its COMEHOSDOCTOR equals the name, so either value alone can select
            // rows.
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":CHARGEDOCTORID", ChargeDoctorId);
            parameters.Add(":CHARGEDOCTOR", ChargeDoctor);
            try
            {
                // flag == 0 selects stays that have an E_PATHOLOGICAL_INSTORAGE row and a first
                // page with ISPIGEONHOLE = 2. Every other value, negatives included, selects first
                // pages with ISPIGEONHOLE = 0 and never joins the instorage table, so CASENUMBER,
                // INSTORAGEOPTIME, MARK and the other E.* columns are absent from that result.
                if (flag == 0)
                {
                    // The first half reaches the stay through H_LEAVEHOS_RECORD, matching
                    // INHOSTIMES to CURRENTINHOSMARK. It drops leave rows whose MARK equals the
                    // literal in the query but keeps NULL marks, because a plain <> would also
                    // discard NULL. The second half reaches the same instorage and first-page rows
                    // through H_INHOS_RECORD plus an H_BALANCE_RECORD row with OPERATETYPE = 1.
                    // UNION ALL keeps duplicates, so a stay found in both sources, or with several
                    // matching balance rows, appears more than once. ORDER BY INHOSID sorts the
                    // combined result.
                    sqlstr = @"SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                                FROM   E_PATHOLOGICAL_INSTORAGE  E,
                                       H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 2 AND
                                      E.INHOSID = EP.INHOSID AND
                                      E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND
                                      E.INHOSID = H.INHOSID AND
                                      E.CURRENTINHOSMARK = H.INHOSTIMES AND
                                      H.DIAGNOSEID = T.DIAGNOSEID and (H.MARK<>'中途结转' OR H.MARK IS NULL)
                                UNION ALL
                                SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     E_PATHOLOGICAL_INSTORAGE  E,
                                       E_PATHOLOGICALFIRSTPAGE EP,
                                       H_INHOS_RECORD HIR,
                                       H_BALANCE_RECORD HBR,
                                       T_PATIENT_INFO T 
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 2 AND 
                                      E.INHOSID = EP.INHOSID AND
                                      E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND
                                      E.INHOSID=HIR.INHOSID AND
                                      E.CURRENTINHOSMARK = HIR.INHOSTIMES AND 
                                      E.INHOSID=HBR.INHOSID AND
                                      E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND
                                      HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1
                              ORDER BY INHOSID ";
                }
                else
                {
                    // Same two-source union as the flag == 0 query, but it starts from
                    // E_PATHOLOGICALFIRSTPAGE with ISPIGEONHOLE = 0 and has no instorage join. It
                    // returns first pages without any instorage columns, and both halves share the
                    // shorter column list, as UNION ALL requires matching column count and order.
                    sqlstr = @" SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 0 AND
                                      EP.INHOSID = H.INHOSID AND
                                      EP.CURRENTINHOSMARK = H.INHOSTIMES AND
                                      H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
                              UNION ALL
                              SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     E_PATHOLOGICALFIRSTPAGE EP,
                                       H_INHOS_RECORD HIR,
                                       H_BALANCE_RECORD HBR,
                                       T_PATIENT_INFO T 
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 0 AND
                                      EP.INHOSID=HIR.INHOSID AND
                                      EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND
                                      EP.INHOSID=HBR.INHOSID AND
                                      EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND
                                      HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1
                              ORDER BY INHOSID ";
                }
                // The union result lands in the untyped DataSet under the table name
                // E_PATHOLOGICAL_INSTORAGE, which is how it is handed on in the next step.
                data.ExecuteDataset(sqlstr, parameters, dataset, "E_PATHOLOGICAL_INSTORAGE");
                // The raw DataSet is not returned directly. It is passed to RemoveRepateRecorda,
                // and the EPathologicalInstorageData that call returns replaces the instance
                // created at the top and becomes this method's result.
                addata = RemoveRepateRecorda(dataset);
                return addata;
            }
            catch (Exception error)
            {
                // Every exception, whatever its type, leaves as LogonException carrying the
                // original message and the original exception as InnerException, so callers must
                // catch that type. Nothing is logged here.
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 医师查询个人数据，查询已完成首页的病案
        /// </summary>
        /// <param name="ChargeDoctorId">责任医师编码</param>
        /// <param name="ChargeDoctor">责任医师姓名</param>
        public EPathologicalInstorageData QueryPIIbyChargeDoctorId(string ChargeDoctorId, string ChargeDoctor,DateTime BeginDate,DateTime EndDate, int flag)
        {
            string sqlstr = "";
            EPathologicalInstorageData addata = new EPathologicalInstorageData(); ;
            // Four parameters: the doctor code and name, as in the three-argument overload, plus
            // the two date bounds used by every half of both queries.
            QueryParameterCollection parameters = new QueryParameterCollection(4);
            parameters.Add(":CHARGEDOCTORID", ChargeDoctorId);
            parameters.Add(":CHARGEDOCTOR", ChargeDoctor);
            // BeginDate is bound with its time part unchanged. A BeginDate carrying 08:00
            // therefore excludes rows from earlier that morning; only the end bound is widened.
            parameters.Add(":BEGINDATE", BeginDate);
            // EndDate's time is dropped by formatting only its date and appending 23:59:59, then
            // parsing the text back. An EndDate at 00:00 or at 15:20 both become 23:59:59 of that
            // same day, so a leave date at 18:30 on that day still passes <= :ENDDATE.
            parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            try
            {
                // flag means the same as in the three-argument overload: 0 gives instorage records
                // with ISPIGEONHOLE = 2, and anything else gives first pages with ISPIGEONHOLE =
                // 0.
                if (flag == 0)
                {
                    // The two halves apply the date range to different columns. The leave-record
                    // half tests EP.LEAVEHOSDATE, while the balance half tests HBR.BALANCEDATE, so
                    // an in-hospital stay is picked by its balance date rather than by its first
                    // page's leave date. In every other respect this matches the undated flag == 0
                    // query.
                    sqlstr = @"SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                                FROM   E_PATHOLOGICAL_INSTORAGE  E,
                                       H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 2 AND
                                      EP.LEAVEHOSDATE >= :BEGINDATE AND
                                      EP.LEAVEHOSDATE <= :ENDDATE AND
                                      E.INHOSID = EP.INHOSID AND
                                      E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND 
                                      E.INHOSID = H.INHOSID AND
                                      E.CURRENTINHOSMARK = H.INHOSTIMES AND
                                      H.DIAGNOSEID = T.DIAGNOSEID and (H.MARK<>'中途结转' OR H.MARK IS NULL)
                                UNION ALL
                                SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     E_PATHOLOGICAL_INSTORAGE  E,
                                       E_PATHOLOGICALFIRSTPAGE EP,
                                       H_INHOS_RECORD HIR,
                                       H_BALANCE_RECORD HBR,
                                       T_PATIENT_INFO T 
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 2 AND
                                      E.INHOSID = EP.INHOSID AND
                                      E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND
                                      E.INHOSID=HIR.INHOSID AND
                                      E.CURRENTINHOSMARK = HIR.INHOSTIMES AND
                                      E.INHOSID=HBR.INHOSID AND
                                      E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND
                                      HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND
                                      HBR.BALANCEDATE >= :BEGINDATE AND
                                      HBR.BALANCEDATE <= :ENDDATE
                                      ORDER BY INHOSID ";
                }
                else
                {
                    // Here both halves test EP.LEAVEHOSDATE, unlike the flag == 0 query, so a stay
                    // reached through the balance record still needs a first-page leave date
                    // inside the range. A NULL LEAVEHOSDATE fails both comparisons and drops the
                    // row.
                    sqlstr = @" SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND
                                      EP.INHOSID = H.INHOSID AND
                                      EP.CURRENTINHOSMARK = H.INHOSTIMES AND
                                      H.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEHOSDATE >= :BEGINDATE AND 
                                      EP.LEAVEHOSDATE <= :ENDDATE
                              UNION ALL
                              SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE 
                              FROM     E_PATHOLOGICALFIRSTPAGE EP,
                                       H_INHOS_RECORD HIR,
                                       H_BALANCE_RECORD HBR,
                                       T_PATIENT_INFO T 
                              WHERE ( EP.CHARGEDOCTORID = :CHARGEDOCTORID OR
                                            EP.COMEHOSDOCTOR = :CHARGEDOCTOR) AND
                                      EP.ISPIGEONHOLE = 0 AND
                                      EP.INHOSID=HIR.INHOSID AND
                                      EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND
                                      EP.INHOSID=HBR.INHOSID AND
                                      EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND
                                      HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND EP.LEAVEHOSDATE >= :BEGINDATE AND 
                                      EP.LEAVEHOSDATE <= :ENDDATE
                              ORDER BY INHOSID ";
                }
                // Rows are filled straight into the typed EPathologicalInstorageData under table
                // E_PATHOLOGICAL_INSTORAGE and returned as they are. Unlike the three-argument
                // overload, no RemoveRepateRecorda step runs, so any rows repeated by UNION ALL
                // stay in the result.
                data.ExecuteDataset(sqlstr, parameters, addata, "E_PATHOLOGICAL_INSTORAGE");
                return addata;
            }
            catch (Exception error)
            {
                // Same wrapping as the other overload: any failure becomes LogonException, with
                // the original kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
        }
		/// <summary>
		/// 医师查询个人数据，查询未完成首页的病案
		/// </summary>
		/// <param name="ChargeDoctorId">责任医师编码</param>
		public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string ChargeDoctorId)
		{
			string sqlstr="";
            DataSet dataset = new DataSet();
			// Only :CHARGEDOCTORID is bound. Unlike the first-page queries, this one matches the
			// doctor by code alone, with no name alternative.
			QueryParameterCollection parameters=new QueryParameterCollection(2);
			parameters.Add(":CHARGEDOCTORID",ChargeDoctorId);

			try
			{
				// Lists stays that have no E_PATHOLOGICALFIRSTPAGE row for the same INHOSID and
				// INHOSTIMES, which is what the NOT EXISTS clauses test. The first half takes
				// current in-hospital records with INHOSSTATE = 1 and a balance row with
				// OPERATETYPE = 1; the second half takes leave-hospital records. The second half
				// aliases ENTERHOSTRANSACTDATE as TRANSACTDATE and LEAVEHOSTRANSACTDATE as
				// BALANCEDATE, so its columns, B.* included, line up by position with the first.
				// T_OFFICE is joined twice: C, matched on INHOSOFFICEID, feeds both INOFFICE and
				// LEAVEOFFICE, and E, matched on ENTERHOSOFFICEID, feeds OUTOFFICE. There is no
				// ORDER BY, so row order is left to the database.
				sqlstr=" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID AND A.CHARGEDOCTORID =:CHARGEDOCTORID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)  UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.CHARGEDOCTORID =:CHARGEDOCTORID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID ";

				// The result goes into a new untyped DataSet under table
				// E_PATHOLOGICAL_Not_INSTORAGE and is returned without further processing, so
				// callers must look the rows up under that table name.
				data.ExecuteDataset(sqlstr,parameters,dataset,"E_PATHOLOGICAL_Not_INSTORAGE");
				return dataset;
			}
			catch (Exception error)
			{
				// Any failure is rethrown as LogonException, with the original as InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(error.Message,error);
			}
			
		}

		/// <summary>
		/// 医师查询个人数据，查询未完成首页的病案
		/// </summary>
		/// <param name="ChargeDoctorId">责任医师编码</param>
		public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string ChargeDoctorId,DateTime BeginDate,DateTime EndDate)
		{
			string sqlstr="";
            DataSet dataset = new DataSet();
			QueryParameterCollection parameters=new QueryParameterCollection(3);
			// Binds the doctor code plus two date bounds; the end bound is widened below to the
			// last second of EndDate's day.
			parameters.Add(":CHARGEDOCTORID",ChargeDoctorId);
			parameters.Add(":BEGINDATE",BeginDate);
			// As in the dated first-page overload, EndDate's time is replaced by 23:59:59, so rows
			// from any time on the end day are included.
			parameters.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

			try
			{
				// Same query as the one-argument overload, with a date window added to each half.
				// Each window tests the column that appears as BALANCEDATE in the output:
				// D.BALANCEDATE for in-hospital stays and A.LEAVEHOSTRANSACTDATE for leave
				// records. A stay with NULL in that column fails both bounds and is left out.
				sqlstr=" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID AND A.CHARGEDOCTORID =:CHARGEDOCTORID AND D.BALANCEDATE>=:BEGINDATE AND D.BALANCEDATE<=:ENDDATE AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.CHARGEDOCTORID =:CHARGEDOCTORID AND A.LEAVEHOSTRANSACTDATE>=:BEGINDATE AND A.LEAVEHOSTRANSACTDATE<=:ENDDATE AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID ";

				// Returned as a raw DataSet under table E_PATHOLOGICAL_Not_INSTORAGE, with the
				// same column layout as the undated overload.
				data.ExecuteDataset(sqlstr,parameters,dataset,"E_PATHOLOGICAL_Not_INSTORAGE");
				return dataset;
			}
			catch (Exception error)
			{
				// Any failure is rethrown as LogonException, with the original as InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(error.Message,error);
			}
			
		}

		/// <summary>
		/// 按病人姓名查询未完成首页的病案
		/// </summary>
		/// <param name="patientname">病人姓名</param>
		public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname,DateTime BeginDate,DateTime EndDate)
		{
			string sqlstr="";
            DataSet dataset = new DataSet();
			QueryParameterCollection parameters=new QueryParameterCollection(3);
			// The patient name is compared with = in both halves, so it must match
			// T_PATIENT_INFO.PATIENTNAME exactly. There is no wildcard or partial match, and every
			// patient with that same name is returned.
			parameters.Add(":PATIENTNAME",patientname);
			parameters.Add(":BEGINDATE",BeginDate);
			// The end bound is widened to 23:59:59 of EndDate's day, as in the other dated
			// queries.
			parameters.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

			try
			{
				// Same query as the dated doctor overload, with B.PATIENTNAME = :PATIENTNAME in
				// place of the doctor code test, so it covers every doctor's stays for that name.
				// The date window again applies to D.BALANCEDATE and A.LEAVEHOSTRANSACTDATE, the
				// two columns returned as BALANCEDATE.
				sqlstr="SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID AND B.PATIENTNAME =:PATIENTNAME AND D.BALANCEDATE>=:BEGINDATE AND D.BALANCEDATE<=:ENDDATE AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE B.PATIENTNAME =:PATIENTNAME AND A.LEAVEHOSTRANSACTDATE>=:BEGINDATE AND A.LEAVEHOSTRANSACTDATE<=:ENDDATE AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID";

				// Filled into a new DataSet under E_PATHOLOGICAL_Not_INSTORAGE, with the same
				// table name and column layout as the doctor-based queries that skip the first
				// page.
				data.ExecuteDataset(sqlstr,parameters,dataset,"E_PATHOLOGICAL_Not_INSTORAGE");
				return dataset;
			}
			catch (Exception error)
			{
				// Any error is rewrapped as LogonException, with the original exception kept as
				// inner.
				throw new Sylatro.ExceptionManagement.LogonException(error.Message,error);
			}
			
		}
	}
}
