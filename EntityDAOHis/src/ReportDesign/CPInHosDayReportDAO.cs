/*
 * Fetches the two data sets behind an in/out daily report. GetInHosInfo returns in-hospital
 * records whose first-page diagnosis code matches a CP_CONDITIONINFO ICDCODE linked to a
 * CP_CLINICALPATH row, together with that path's office and the balance record's INHOSDAYS.
 * GetPatientInfo returns first-page diagnosis rows joined to in-hospital, patient and office data.
 * Both methods start from a fixed SQL text, append a date filter only when both bounds are given,
 * and append an office filter only when officeid is non-empty. Both run through the IDataAccess
 * from the constructor and rethrow failures as LogonException.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;


namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 入出径日报表
    /// </summary>
    public class CPInHosDayReportDAO
    {
        public CPInHosDayReportDAO(IDataAccess dataaccess)
        {
            // No null check; a null dataaccess only fails when a query runs, and then surfaces as
            // a LogonException.
            _dataAccess = dataaccess;
        }
        /// <summary>
        /// 数据处理类
        /// </summary>
        IDataAccess _dataAccess = null;


        /// <summary>
        /// 取得入出径记录
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">截止时间</param>
        /// <param name="officeid">科室编码</param>
        /// <returns></returns>
        public DataSet GetInHosInfo(DateTime? start, DateTime? end, string officeid)
        {
            // The T_OFFICE left join keeps a path row even without a matching office. r pairs each
            // in-hospital record with its balance record on INHOSID and CURRENTINHOSMARK, and the
            // first page is matched to r on CURRENTINHOSMARK = INHOSTIMES.
            string strSql = @"select r.INHOSID,r.CURRENTINHOSMARK,INHOSDIAGNOSENO,t.OFFICEID,t.OFFICE,r.inhosdays 
                            from E_PATHOLOGICALFIRSTPAGE e,CP_CONDITIONINFO c,CP_CLINICALPATH cp
                            left join T_OFFICE t on cp.OFFICEID = t.OFFICEID,
                            (
	                            select h.INHOSID,h.CURRENTINHOSMARK,h.INHOSTIMES,b.INHOSDAYS 
	                            from H_INHOS_RECORD h,H_BALANCE_RECORD b
	                            where h.INHOSID = b.INHOSID and h.CURRENTINHOSMARK = b.CURRENTINHOSMARK
                            	
                            --union all

	                          --  select h.INHOSID,h.CURRENTINHOSMARK,h.INHOSTIMES,b.INHOSDAYS 
	                           -- from H_LEAVEHOS_RECORD h,H_BALANCE_RECORD b
	                           -- where h.INHOSID = b.INHOSID and h.CURRENTINHOSMARK = b.CURRENTINHOSMARK
                            ) r
                            where E.INHOSDIAGNOSENO = c.ICDCODE and c.CLINICALPATHID = cp.CLINICALPATHID
                            and e.INHOSID = r.INHOSID and e.CURRENTINHOSMARK = r.INHOSTIMES";


            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // A filter is added only when both bounds are present; a single bound is ignored
                // and the whole period is read. Each appended filter begins with and, so filters
                // chain onto the fixed WHERE clause in any order.
                if (start.HasValue && end.HasValue)
                {
                    strSql += " and e.OPERATORDATETIME between @STARTTIME and @ENDTIME ";
                    parameters.Add("@STARTTIME", start.Value.Date);
                    // The start is cut to midnight and the end is stretched to 23:59:59 of its own
                    // day, e.g. an end of 14:30 on some day becomes 23:59:59 of that day, so the
                    // whole end day is included.
                    parameters.Add("@ENDTIME", DateTime.Parse(end.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                }
                // A null or empty officeid means all offices. A given office also drops rows whose
                // left-joined office is missing.
                if (!string.IsNullOrEmpty(officeid))
                {
                    strSql += " and t.OFFICEID = @OFFICEID ";
                    parameters.Add("@OFFICEID", officeid);
                }
                _dataAccess.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 取得患者信息
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">截止时间</param>
        /// <param name="officeid">科室编码</param>
        /// <returns></returns>
        public DataSet GetPatientInfo(DateTime? start, DateTime? end, string officeid)
        {
            // Created outside the try block, unlike GetInHosInfo; it is still returned only from
            // inside the try block.
            DataSet ds = new DataSet();

            // r joins in-hospital records to patient and office rows; first-page rows must match r
            // on INHOSID and on CURRENTINHOSMARK = INHOSTIMES.
            string strSql = @"select e.ENTERHOSDATE,e.INHOSID,r.CURRENTINHOSMARK,INHOSOFFICEID,e.INHOSDIAGNOSE,e.INHOSDIAGNOSENO,OFFICEID from E_PATHOLOGICALFIRSTPAGE e,
                        (
                        SELECT h.INHOSID,h.CURRENTINHOSMARK,h.INHOSTIMES,T_PATIENT_INFO.AGE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,OFFICE,INHOSOFFICEID,TOTALCONSUMEMONEY,T_OFFICE.OFFICEID
                        FROM H_INHOS_RECORD h
                        LEFT JOIN T_USERS ON T_USERS.USERID=h.CAUTIONERID
                        ,T_PATIENT_INFO,T_OFFICE
                        WHERE T_OFFICE.OFFICEID=INHOSOFFICEID AND h.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID
                        ) r 
                        where e.INHOSID = r.INHOSID  
                        and e.CURRENTINHOSMARK = r.INHOSTIMES 
                        and (e.INHOSDIAGNOSE is not null or e.INHOSDIAGNOSE != '') ";

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                if (start.HasValue && end.HasValue)
                {
                    strSql += " and e.OPERATORDATETIME BETWEEN @STARTTIME AND @ENDTIME";
                    parameters.Add("@STARTTIME", start.Value.Date);
                    parameters.Add("@ENDTIME", DateTime.Parse(end.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                }
                if (!string.IsNullOrEmpty(officeid))
                {
                    // This filters on INHOSOFFICEID from r, whereas GetInHosInfo filters on
                    // t.OFFICEID from the clinical path's office.
                    strSql += " and INHOSOFFICEID = @OFFICEID";
                    parameters.Add("@OFFICEID", officeid);
                }

                _dataAccess.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
