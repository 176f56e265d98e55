/*
 * Runs the clinical-pathway report queries through _dataAccess. Each method builds one SQL string,
 * adds optional filters as SQL fragments through string.Format with their values as parameters,
 * and returns the DataSet that ExecuteDataset fills. GetByDateCPInfo, GetInCPInfo and the
 * parameterless GetCPInfo share one derived table r. It unions H_INHOS_RECORD and
 * H_LEAVEHOS_RECORD rows joined to E_PATHOLOGICALFIRSTPAGE, groups them by stay and diagnosis, and
 * joins them to CP_PATIENTSCLINICAL on INHOSID and CURRENTINHOSMARK. The filtered GetCPInfo builds
 * a wider version that also sums charges, and all four return only pathways with ISENABLE = 1.
 */
using System;
using System.Linq;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;

namespace EntityDAO.His.ReportDesign
{
    public class CPReportBaseDAO
    {
        protected IDataAccess _dataAccess = null;
        /// <summary>
        /// The argument is stored without a check, so a null here only fails at the first query,
        /// inside the try, where it surfaces as LogonException.
        /// </summary>
        public CPReportBaseDAO(IDataAccess dataaccess)
        {
            _dataAccess = dataaccess;
        }
        #region 路径统计情况查询

        /// <summary>
        /// Returns one row per patient stay on an enabled pathway, with office, pathway, operator
        /// name as DOCTORNAME, patient name, charge kind, diagnosis and summed TOTALCONSUMEMONEY.
        /// Each filter is optional, and null or empty arguments leave that field unfiltered, so
        /// four empty arguments return every enabled pathway stay.
        /// </summary>
        public DataSet GetCPInfo(DateTime? startTime, DateTime? endTime, string officeID, string pathID)
        {
            DataSet dataSet = new DataSet();
            // {0} holds the pathway and office filters for the outer query. {1} holds the
            // entry-time filter, a pathway filter, or both. {1} is placed into both union
            // branches and the outer query, so its parameters must make sense at all three places.
            string strSql = "select T_OFFICE.OFFICE AS OFFICENAME,c.CLINICALPATHNAME,c.CLINICALPATHID,p.INTOPATHTIME,p.OUTPATHTIME,p.ISNORMAL,p.INHOSID,p.CURRENTINHOSMARK,p.PATIENTSCLINICALID,o.OPERATORNAME AS DOCTORNAME,r.PATIENTNAME,r.TOTALCONSUMEMONEY,r.CHARGEKIND,r.INHOSTIMES,r.INHOSDIAGNOSE,c.DATEOFADMISSION" +
                            " from CP_CLINICALPATH c,T_OFFICE," +
                            " CP_PATIENTSCLINICAL p," +
                            " (" +
                            " select INHOSID,CURRENTINHOSMARK,CHARGEKIND,INHOSTIMES,AGE,PATIENTNAME,SEX,INHOSOFFICEID,Sum(TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY,INHOSDIAGNOSE" +
                            " from (" +
                            " SELECT H.INHOSID,H.CURRENTINHOSMARK,S_CHARGE_KIND.CHARGEKIND,H.INHOSTIMES,T_PATIENT_INFO.AGE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,INHOSOFFICEID,TOTALCONSUMEMONEY,e.INHOSDIAGNOSE" +
                            " FROM H_INHOS_RECORD H left join S_CHARGE_KIND on H.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID" +
                            ",T_PATIENT_INFO,E_PATHOLOGICALFIRSTPAGE e,CP_PATIENTSCLINICAL p" +
                            " WHERE H.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                            " and e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                            " and h.INHOSID =p.INHOSID AND h.CURRENTINHOSMARK = p.CURRENTINHOSMARK" +
                            " {1}" +
                            " union ALL" +
                            " select H.INHOSID,H.CURRENTINHOSMARK,S_CHARGE_KIND.CHARGEKIND,H.INHOSTIMES,T_PATIENT_INFO.AGE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,INHOSOFFICEID,TOTALCONSUMEMONEY,e.INHOSDIAGNOSE" +
                            " FROM H_LEAVEHOS_RECORD H left join S_CHARGE_KIND on H.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID" +
                            ",T_PATIENT_INFO,E_PATHOLOGICALFIRSTPAGE e,CP_PATIENTSCLINICAL p" +
                            " WHERE H.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                            " and e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                            " and h.INHOSID =p.INHOSID AND h.CURRENTINHOSMARK = p.CURRENTINHOSMARK {1}" +
                            " ) y group by INHOSID,CURRENTINHOSMARK,CHARGEKIND,INHOSTIMES,AGE,PATIENTNAME,SEX,INHOSOFFICEID,INHOSDIAGNOSE" +
                            " ) r ," +
                            " T_OPERATOR o" +
                            " where c.CLINICALPATHID = p.CLINICALPATHID" +
                            " and T_OFFICE.OFFICEID = C.OFFICEID" +
                            " and p.OPERATIONUSER = o.OPERATORID" +
                            " and p.INHOSID = r.INHOSID " +
                            " and p.CURRENTINHOSMARK = r.CURRENTINHOSMARK" +
                            " and c.ISENABLE = 1 {0} {1}";
            // The inner group adds TOTALCONSUMEMONEY over all rows from both record tables that
            // share the grouped columns, so a stay with several rows, or rows in both tables,
            // becomes one row whose money is their total.
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();
                string strCPID = string.Empty;
                string strCPTime = string.Empty;
                // Dates filter only when both bounds are given; with just one of them, no date
                // condition is added at all.
                if (startTime != null && endTime != null)
                {
                    strCPTime += " and p.INTOPATHTIME BETWEEN @STARTTIME AND @ENDTIME";
                    parm.Add("@STARTTIME", startTime.Value.Date);
                    // The end bound is moved to 23:59:59 of endTime's calendar day by formatting
                    // the date and parsing it back, while the start is cut to midnight, so BETWEEN
                    // spans whole days; for example an end of 10:30 on some day becomes 23:59:59
                    // that same day.
                    parm.Add("@ENDTIME", DateTime.Parse(endTime.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                }
                if (!string.IsNullOrEmpty(officeID))
                {
                    // Assignment rather than append, since the office filter is the first text
                    // written into {0}.
                    strCPID = " and T_OFFICE.OFFICEID=@OFFICEID";
                    parm.Add("@OFFICEID", officeID);
                }
                if (!String.IsNullOrEmpty(pathID))
                {
                    // The pathway goes into {0} against c and into {1} against p, and both places
                    // share the single @PATHID parameter.
                    strCPID += " and c.CLINICALPATHID = @PATHID";
                    // This line appends to strCPTime. When a pathID is given, the date-range
                    // filter set above is kept and the pathway filter is added to {1}.
                    strCPTime += " and p.CLINICALPATHID = @PATHID";
                    parm.Add("@PATHID", pathID);
                }
                // Empty fragments make their placeholders vanish, leaving only the fixed joins and
                // the ISENABLE test.
                _dataAccess.ExecuteDataset(string.Format(strSql, strCPID, strCPTime), parm, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                // Any failure inside the try is rethrown as LogonException carrying the original
                // message and the original exception as inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns pathway entries whose INTOPATHTIME falls in the month of firstTime or the month
        /// of lastTime, with pathway, type, office and diagnosis columns. Only those two months
        /// match, so months lying between them are not included, and equal arguments give a single
        /// month.
        /// </summary>
        public DataSet GetByDateCPInfo(DateTime firstTime, DateTime lastTime, string officeid,string pathid)
        {
            string strSql = "select c.CLINICALPATHID,c.CLINICALPATHNAME,c.PATHTYPE,p.INTOPATHTIME,p.OUTPATHTIME,p.ISNORMAL,r.INHOSDIAGNOSE,c.OFFICEID,t.OFFICE " +
                                 "from CP_CLINICALPATH c" +
                                 " LEFT JOIN T_OFFICE t ON c.OFFICEID = t.OFFICEID," +
                                 "CP_PATIENTSCLINICAL p," +
                                "(" +
                                     "select INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                                        " from (" +
                                        "SELECT H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                        " FROM H_INHOS_RECORD H ,E_PATHOLOGICALFIRSTPAGE e" +
                                        " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                        " union ALL" +
                                        " select H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                        " FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE e" +
                                        " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                        ") y group by INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                                ") r" +
                                " where c.CLINICALPATHID = p.CLINICALPATHID and c.ISENABLE = 1 " +
                                "and r.INHOSID = p.INHOSID and r.CURRENTINHOSMARK = p.CURRENTINHOSMARK" +
                                " {0} " +
                                "and rtrim(char(year(INTOPATHTIME))) || rtrim(char(month(INTOPATHTIME))) in (@FIRST,@LAST)";
            try
            {
                DataSet dataSet = new DataSet(); ;
                QueryParameterCollection parm = new QueryParameterCollection();
                // Month keys use yyyyM, with no leading zero on the month, to match the SQL that
                // concatenates the trimmed year and month numbers; the third month of a year
                // becomes the four year digits followed by 3, the eleventh by 11.
                parm.Add("@FIRST", firstTime.ToString("yyyyM"));
                parm.Add("@LAST", lastTime.ToString("yyyyM"));
                string str = string.Empty;
                // Office and pathway filters share the single {0} fragment in that order. The
                // office test is on t in the WHERE clause, so although T_OFFICE is left-joined,
                // giving an office drops pathways without a matching office row.
                if (!string.IsNullOrEmpty(officeid))
                {
                    str = " and t.OFFICEID=@OFFICEID";
                    parm.Add("@OFFICEID", officeid);
                }
                if (!String.IsNullOrEmpty(pathid))
                {
                    str += " and c.CLINICALPATHID = @PATHID";
                    parm.Add("@PATHID", pathid);
                }
                _dataAccess.ExecuteDataset(string.Format(strSql,str), parm, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns one row per pathway entry with stay keys, pathway, office, admission-date column
        /// and diagnosis, narrowed by any mix of the optional filters. Dates apply only when both
        /// are non-null, with the end stretched to 23:59:59 of its day, and the test is &gt;= start
        /// and &lt; end instead of BETWEEN.
        /// </summary>
        public DataSet GetInCPInfo(DateTime? startTime, DateTime? endTime, string officeID, string pathID)
        {
            string strSql = "select p.INHOSID,p.CURRENTINHOSMARK,c.CLINICALPATHID,c.CLINICALPATHNAME,c.PATHTYPE,c.OFFICEID,t.OFFICE,c.DATEOFADMISSION,p.INTOPATHTIME,p.OUTPATHTIME,p.ISNORMAL,r.INHOSDIAGNOSE" +
                            " from " +
                                " CP_CLINICALPATH c" +
                                " LEFT JOIN T_OFFICE t ON c.OFFICEID = t.OFFICEID," +
                                "CP_PATIENTSCLINICAL p," +
                                "(" +
                                     "select INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                                        " from (" +
                                        "SELECT H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                        " FROM H_INHOS_RECORD H ,E_PATHOLOGICALFIRSTPAGE e" +
                                        " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                        " union ALL" +
                                        " select H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                        " FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE e" +
                                        " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                        ") y group by INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                                ") r" +
                                " where c.CLINICALPATHID = p.CLINICALPATHID and c.ISENABLE = 1 " +
                                "and r.INHOSID = p.INHOSID and r.CURRENTINHOSMARK = p.CURRENTINHOSMARK {0}";

            try
            {
                DataSet dataSet = new DataSet(); ;
                QueryParameterCollection parm = new QueryParameterCollection();
                string str = string.Empty;
                if (startTime != null && endTime != null)
                {
                    str += " and p.INTOPATHTIME >= @STARTTIME AND p.INTOPATHTIME < @ENDTIME";
                    // Truncating to the date means any time part passed in the start is ignored.
                    parm.Add("@STARTTIME", startTime.Value.Date);
                    parm.Add("@ENDTIME", DateTime.Parse(endTime.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                }
                if (!string.IsNullOrEmpty(officeID))
                {
                    // Filters here are appended with AND in every case. As in GetCPInfo, a pathID
                    // keeps the date range.
                    str += " and t.OFFICEID=@OFFICEID"; ;
                    parm.Add("@OFFICEID", officeID);
                }
                if (!String.IsNullOrEmpty(pathID))
                {
                    str += " and c.CLINICALPATHID = @PATHID";
                    parm.Add("@PATHID", pathID);
                }
                // With every argument empty, {0} is empty and the query returns each enabled
                // pathway entry that has a diagnosis row.
                _dataAccess.ExecuteDataset(string.Format(strSql, str), parm, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Runs the shared pathway and diagnosis join with no filters, returning every enabled
        /// pathway entry with its stay keys, pathway type, admission-date column and diagnosis.
        /// </summary>
        public DataSet GetCPInfo()
        {
            string strSql = "select pc.INHOSID,pc.CURRENTINHOSMARK,pc.CLINICALPATHID,CLINICALPATHNAME,cp.PATHTYPE,cp.DATEOFADMISSION,r.INHOSDIAGNOSE" +
                        " from CP_CLINICALPATH cp,CP_PATIENTSCLINICAL pc," +
                            "(" +
                                 "select INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                                    " from (" +
                                    "SELECT H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                    " FROM H_INHOS_RECORD H ,E_PATHOLOGICALFIRSTPAGE e" +
                                    " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                    " union ALL" +
                                    " select H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE" +
                                    " FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE e" +
                                    " WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES" +
                                    ") y group by INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE" +
                            ") r" +
                        " where cp.ISENABLE = 1" +
                        " and pc.CLINICALPATHID = cp.CLINICALPATHID and r.INHOSID = pc.INHOSID and r.CURRENTINHOSMARK = pc.CURRENTINHOSMARK ";
            try
            {
                DataSet dataSet = new DataSet(); ;
                // There are no parameters, so the ExecuteDataset overload without a parameter
                // collection is used.
                _dataAccess.ExecuteDataset(strSql, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
