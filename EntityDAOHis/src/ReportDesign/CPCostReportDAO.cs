/*
 * Builds and runs one filtered query that joins patient clinical-path records, their schedule rows
 * and the path definitions, and returns the rows as a DataSet. A left join adds the office name. A
 * filter is appended, with its own named parameter, only for each argument that is supplied. Any
 * failure is rethrown as LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// Description:表查询
    /// </summary>
    public class CPCostReportDAO:CPReportBaseDAO
    {
        /// <summary>
        /// The data access is handed to CPReportBaseDAO. GetPatientInfo runs its query through the
        /// inherited _dataAccess member.
        /// </summary>
        public CPCostReportDAO(IDataAccess dataAccess)
            : base(dataAccess)
        {
        }
        /// <summary>
        /// 获取路径患者信息
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="officeid"></param>
        /// <param name="pathid"></param>
        /// <returns></returns>
        public DataSet GetPatientInfo(DateTime? start, DateTime? end, string officeid, string pathid)
        {
                // The base query yields one row per schedule row, so a patient path that has
                // several schedule rows appears several times.
                string sqlSearch = @"select pc.PATIENTSCLINICALID,cp.CLINICALPATHID,DATEDESCRIPTION,STARTDAY,ENDDAY,cp.OFFICEID ,o.office,pc.INHOSID,pc.CURRENTINHOSMARK
                            from CP_PATIENTSCLINICAL pc,CP_PATIENTSCHEDULE ps,CP_CLINICALPATH cp
                            left join t_office o on cp.OFFICEID = o.OFFICEID 
                            where pc.PATIENTSCLINICALID = ps.PATIENTSCLINICALID and cp.CLINICALPATHID = pc.CLINICALPATHID
                            ";
                try
                {
                    DataSet ds = new DataSet();
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    // The date filter applies only when both bounds are given. A single bound on
                    // its own is ignored.
                    if (start.HasValue && end.HasValue)
                    {
                        sqlSearch += " and ps.STARTTIME between @STARTTIME and @ENDTIME";
                        parameters.Add("@STARTTIME", start.Value.Date);
                        // Start is cut to midnight. End is pushed to 23:59:59 of its day, so rows
                        // up to the last whole second of that day fall inside the inclusive
                        // BETWEEN.
                        parameters.Add("@ENDTIME", DateTime.Parse(end.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                    }
                    // An empty string is treated like null here, and no office filter is added.
                    if (!string.IsNullOrEmpty(officeid))
                    {
                        sqlSearch += " and cp.OFFICEID = @OFFICEID";
                        parameters.Add("@OFFICEID", officeid);
                    }
                    if (!string.IsNullOrEmpty(pathid))
                    {
                        sqlSearch += " and cp.CLINICALPATHID = @PATHID";
                        parameters.Add("@PATHID", pathid);
                    }

                    _dataAccess.ExecuteDataset(sqlSearch, parameters, ds);
                    return ds;
                }
                catch(Exception exp)
                {
                    throw new LogonException(exp.Message, exp);
                }
        }
    }
}
