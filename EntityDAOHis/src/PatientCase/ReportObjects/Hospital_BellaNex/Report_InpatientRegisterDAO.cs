/*
 * Builds the data for a department admission-register report by choosing one of six fixed SQL
 * queries and running it through the injected data-access object. ReturnReport_InpatientRegInfo
 * picks the query from the report mode (iflag 0, 1 or 2) and from whether an office filter is
 * given. It binds the date and office parameters and returns the filled DataSet. The IEntityDAO
 * members exist only for the interface: the key lookup returns null and the three write methods do
 * nothing. Any error while querying is rethrown as a LogonException that wraps the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// <p>文件名:Report_InpatientRegisterDAO.cs</p>
    /// <p>创建日期:2008-07-16</p>
    /// <p>备注:根据数据表报表所需而设计，具体请看报表说明。</p>
    /// </summary>
    public class Report_InpatientRegisterDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor. The report method calls it, so an instance built
        /// with the parameterless constructor has no data access and cannot run a query.
        /// </summary>
        private IDataAccess data = null;
        public Report_InpatientRegisterDAO()
        { }

        public Report_InpatientRegisterDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Always returns null; rows for this report are read through
        /// ReturnReport_InpatientRegInfo.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null; 
        }

        /// <summary>
        /// Empty, as are updateEntity and deleteEntity below: this report object writes nothing.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
           
        }

        public void updateEntity(DataSet entityData)
        {
            
        }

        public void deleteEntity(DataSet entityData)
        {
          
        }
        #endregion

        #region 定义常量

        #region 科室入院登记本

        #region 入院患者
        //入院患者
        private const string SQL_SELECT_LEAVE_REPORT_INPATIENTREG_MULTI_DATETIME = @"SELECT HIR.INHOSID,HIR.CURRENTINHOSMARK,SCK.CHARGEKIND,TOF.OFFICE,HIR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT FROM H_INHOS_RECORD  HIR,T_PATIENT_INFO  TPI,T_OFFICE  TOF,S_CHARGE_KIND  SCK  WHERE HIR.ENTERHOSDATE >= @StartDate AND HIR.ENTERHOSDATE <= @EndDate AND  HIR.DIAGNOSEID = TPI.DIAGNOSEID AND HIR.FEETYPEID = SCK.CHARGEKINDID AND HIR.INHOSOFFICEID = TOF.OFFICEID  UNION ALL  SELECT HLR.INHOSID,HLR.CURRENTINHOSMARK,SCK.CHARGEKIND,TOF.OFFICE,HLR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT  FROM H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD  HBR,T_PATIENT_INFO  TPI, T_OFFICE  TOF,S_CHARGE_KIND  SCK  WHERE HLR.ENTERHOSDATE >= @StartDate AND HLR.ENTERHOSDATE <= @EndDate AND  HLR.INHOSID = HBR.INHOSID AND  HLR.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK  AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID AND HLR.FEETYPEID = SCK.CHARGEKINDID AND HLR.INHOSOFFICEID = TOF.OFFICEID ORDER BY INHOSID ";

        private const string SQL_SELECT_LEAVE_REPORT_INPATIENTREG_MULTI_DATETIME_BYOFFICE = @"SELECT HIR.INHOSID,HIR.INHOSTIMES,SCK.CHARGEKIND,TOF.OFFICE,HIR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT FROM H_INHOS_RECORD  HIR,T_PATIENT_INFO  TPI,T_OFFICE  TOF,S_CHARGE_KIND  SCK  WHERE  HIR.INHOSOFFICEID = @OFFICEID AND HIR.ENTERHOSDATE >= @StartDate AND HIR.ENTERHOSDATE <= @EndDate AND  HIR.DIAGNOSEID = TPI.DIAGNOSEID AND HIR.FEETYPEID = SCK.CHARGEKINDID AND HIR.INHOSOFFICEID = TOF.OFFICEID  UNION ALL  SELECT HLR.INHOSID,HLR.INHOSTIMES,SCK.CHARGEKIND,TOF.OFFICE,HLR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT  FROM H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD  HBR,T_PATIENT_INFO  TPI, T_OFFICE  TOF,S_CHARGE_KIND  SCK  WHERE HLR.INHOSOFFICEID = @OFFICEID AND HLR.ENTERHOSDATE >= @StartDate AND HLR.ENTERHOSDATE <= @EndDate AND  HLR.INHOSID = HBR.INHOSID AND  HLR.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK  AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID AND HLR.FEETYPEID = SCK.CHARGEKINDID AND HLR.INHOSOFFICEID = TOF.OFFICEID ORDER BY INHOSID ";
        #endregion

        #region 按科室
        //在院患者
        private const string SQL_SELECT_UNLEAVE_REPORT_INPATIENTREG = @" SELECT HIR.INHOSID,HIR.CURRENTINHOSMARK,SCK.CHARGEKIND,TOF.OFFICE,HIR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT FROM H_INHOS_RECORD  HIR,T_PATIENT_INFO  TPI,T_OFFICE  TOF,S_CHARGE_KIND  SCK WHERE HIR.ENTERHOSDATE <= @EndDate AND HIR.INHOSSTATE = 0 AND HIR.DIAGNOSEID = TPI.DIAGNOSEID AND HIR.FEETYPEID = SCK.CHARGEKINDID  AND HIR.INHOSOFFICEID = TOF.OFFICEID AND HIR.INHOSOFFICEID = HIR.ENTERHOSOFFICEID ORDER BY HIR.INHOSID";
        private const string SQL_SELECT_UNLEAVE_REPORT_INPATIENTREG_DATETIME_BYOFFICE = @" SELECT HIR.INHOSID,HIR.CURRENTINHOSMARK,SCK.CHARGEKIND,TOF.OFFICE,HIR.ENTERHOSDATE,TPI.PATIENTNAME,TPI.SEX,TPI.AGE, TPI.WORKUNIT FROM H_INHOS_RECORD  HIR,T_PATIENT_INFO  TPI,T_OFFICE  TOF,S_CHARGE_KIND  SCK WHERE HIR.INHOSOFFICEID = @OFFICEID AND HIR.INHOSSTATE = 0 AND HIR.ENTERHOSDATE <= @EndDate AND HIR.DIAGNOSEID = TPI.DIAGNOSEID AND HIR.FEETYPEID = SCK.CHARGEKINDID  AND HIR.INHOSOFFICEID = TOF.OFFICEID AND HIR.INHOSOFFICEID = HIR.ENTERHOSOFFICEID ORDER BY HIR.INHOSID";
        #endregion

        #region 病案首页

        /// <summary>
        /// Front-page records selected by discharge date. The first half takes stays in
        /// H_LEAVEHOS_RECORD, dropping those whose MARK equals the literal in the query but keeping
        /// NULL marks. The second half takes stays still in H_INHOS_RECORD that have a balance
        /// record with OPERATETYPE = 1. Both halves filter on the front page's own LEAVEHOSDATE,
        /// while the returned LEAVEHOSDATE column comes from the leave record or the balance
        /// record. No ORDER BY is applied.
        /// </summary>
        private const string QUERY_INHOSPITAL_PATHOLOGICALFIRSTPAGE = @" SELECT A.*,B.LEAVEHOSDATE, D.*  FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,T_PATIENT_INFO D  WHERE A.INHOSID = B.INHOSID  AND A.CURRENTINHOSMARK = B.INHOSTIMES AND  A.LEAVEHOSDATE >= @STARTDATE AND A.LEAVEHOSDATE <= @ENDDATE  AND B.DIAGNOSEID=D.DIAGNOSEID   AND (B.MARK<>'中途结转' OR B.MARK IS NULL)  UNION ALL  SELECT A.*,C.LEAVEHOSDATE, D.*   FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D  WHERE A.INHOSID = B.INHOSID AND B.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  AND B.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 1 AND  A.LEAVEHOSDATE >= @STARTDATE AND A.LEAVEHOSDATE <= @ENDDATE  AND B.DIAGNOSEID=D.DIAGNOSEID  ";

        private const string QUERY_INHOSPITAL_PATHOLOGICALFIRSTPAGE_VS_OFFICE = @" SELECT A.*,B.LEAVEHOSDATE, D.*  FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,T_PATIENT_INFO D  WHERE A.INHOSID = B.INHOSID  AND A.CURRENTINHOSMARK = B.INHOSTIMES AND  A.LEAVEHOSDATE >= @STARTDATE AND A.LEAVEHOSDATE <= @ENDDATE  AND B.DIAGNOSEID=D.DIAGNOSEID   AND (B.MARK<>'中途结转' OR B.MARK IS NULL) and A.LEAVEOFFICEID= @OFFICEID UNION ALL  SELECT A.*,C.LEAVEHOSDATE, D.*   FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D  WHERE A.INHOSID = B.INHOSID AND B.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  AND B.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 1 AND  A.LEAVEHOSDATE >= @STARTDATE AND A.LEAVEHOSDATE <= @ENDDATE  AND B.DIAGNOSEID=D.DIAGNOSEID  and A.LEAVEOFFICEID= @OFFICEID";

        #endregion

        #endregion

        #endregion


        #region 科室入院登记本
        /// <summary>
        ///科室入院登记本 
        /// </summary>
        /// <param name="iflag">0-入院人数、1-借床人数</param>
        /// <param name="officeid">科室编号</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <returns></returns>
        public DataSet ReturnReport_InpatientRegInfo(int iflag, string officeid, DateTime StartDate, DateTime EndDate)
        {
            // Every exception from building parameters or running the query is rethrown as a
            // LogonException carrying the original message and inner exception.
            try
            {
                string Sql = string.Empty;
                QueryParameterCollection QueryParameters = new QueryParameterCollection(2);

                // A plain, untyped DataSet: ExecuteDataset fills it with whatever columns the
                // chosen query returns, so its shape depends on iflag.
                DataSet dt = new DataSet();

                //入院人数
                if (iflag == 0)
                {
                    // Only an exactly empty string selects all offices; any other value, null
                    // included, takes the office-filtered query.
                    if (officeid == string.Empty)
                    {
                        Sql = SQL_SELECT_LEAVE_REPORT_INPATIENTREG_MULTI_DATETIME;

                        QueryParameters.Add("@StartDate", StartDate);
                        // Moves the end date to the last second of its day so the whole day is
                        // included: an EndDate at 10:30 becomes 23:59:59 of that day. StartDate is
                        // passed unchanged, time of day included.
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    }
                    else
                    {
                        Sql = SQL_SELECT_LEAVE_REPORT_INPATIENTREG_MULTI_DATETIME_BYOFFICE;

                        QueryParameters.Add("@OFFICEID", officeid);
                        QueryParameters.Add("@StartDate", StartDate);
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    }
                } //借床人数
                else if (iflag == 1)
                {
                    if (officeid == string.Empty)
                    {
                        // Mode 1 binds only the end date, since the in-hospital queries have no
                        // start bound.
                        Sql = SQL_SELECT_UNLEAVE_REPORT_INPATIENTREG;
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    }
                    else
                    {
                        Sql = SQL_SELECT_UNLEAVE_REPORT_INPATIENTREG_DATETIME_BYOFFICE;
                        QueryParameters.Add("@OFFICEID", officeid);
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                    }
                }
                else if (iflag == 2)
                {
                    if (officeid == string.Empty)
                    {
                        // Mode 2 reads front-page records by discharge date rather than admission
                        // date.
                        Sql = QUERY_INHOSPITAL_PATHOLOGICALFIRSTPAGE;
                        QueryParameters.Add("@StartDate", StartDate);
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    }
                    else
                    {
                        Sql = QUERY_INHOSPITAL_PATHOLOGICALFIRSTPAGE_VS_OFFICE;
                        QueryParameters.Add("@StartDate", StartDate);
                        QueryParameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        QueryParameters.Add("@OFFICEID", officeid);
                    }
                }

                // Runs the chosen SQL with the bound parameters and fills dt in place; that same
                // object is returned.
                data.ExecuteDataset(Sql, QueryParameters, dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
