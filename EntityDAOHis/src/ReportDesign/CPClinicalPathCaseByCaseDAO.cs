/*
 * Builds report rows for clinical-path cases from inpatient tables through the injected
 * IDataAccess. GetFirstData combines a leave-date range with two optional name filters in one
 * grouped query. It returns stay length, money totals and yes/no text columns in a table named
 * Report. GetOutAndInHosAgeinData returns raw admission records from a window shifted after the
 * given dates. Both methods truncate dates to midnight, query a half-open range and rethrow
 * failures inside their try as LogonException, while the date conversion runs before the try and
 * is not wrapped.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Transactions;

namespace EntityDAO.His.ReportDesign
{
    public class CPClinicalPathCaseByCaseDAO
    {
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CPClinicalPathCaseByCaseDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 治疗费用表取首页数据
        /// <summary>
        /// 治疗费用表取首页数据
        /// </summary>
        public DataSet GetFirstData(string diseasName, string officeName, DateTime startDate, DateTime endDate)
        {
            // Truncates to midnight by formatting and parsing, so a startDate at any time on day D
            // becomes D 00:00.
            DateTime start = Convert.ToDateTime(startDate.ToString("yyyy-MM-dd 00:00:00"));
            // The exclusive upper bound is 00:00 on the day after endDate, so endDate on day E
            // gives E+1 00:00 and keeps leave times anywhere on day E.
            DateTime end = Convert.ToDateTime(endDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            DataSet ds = new DataSet();
            // PREVENTIONDAY uses COUNT, so every non-aggregate selected column must also appear in
            // GROUP BY, including any column added later. Because PA.VARIATIONREASON is grouped,
            // one stay with two different reasons gives two rows. For stay length, entering on day
            // 10 and leaving on day 12 gives 12 - 10 + 1 = 3. ALLMONEY sums eighteen charge
            // columns and TOTALMEDICINEMONYE three of them. The MARK test keeps NULL marks
            // explicitly, because <> against NULL is not true.
            string strsql = "";
            try
            {
                // Extra AND conditions are appended after the date range and before GROUP BY; the
                // string stays empty when neither filter is given.
                string strWhere = "";
                // Each filter adds its condition here and its parameter below only for non-empty
                // text. The two checks must stay in step, or the SQL gets an unbound placeholder
                // or an unused parameter.
                if (!string.IsNullOrEmpty(diseasName))
                {
                    strWhere = strWhere + " and D.CONDITIONNAME like @DISEASNAME";
                }
                if (!string.IsNullOrEmpty(officeName))
                {
                    strWhere = strWhere + " and C.OFFICENAME like @OFFICENAME";
                }

                // Stay length counts both ends. Entering and leaving on the same day gives 1, not
                // 0. The left join to C_OUTHOSTEMPMEDORD keeps every case that has no such order
                // row, with PREVENTIONDAY 0. PREVENTIONDAY counts distinct inpatient-and-date
                // pairs of LSTEXECDATE, so several executions on one day count once.
                strsql = strsql +
                    " select B.INHOSID,H.LEAVEHOSDATE,(days(date(H.LEAVEHOSDATE)) - days(date(H.ENTEROFFICEDATE))+1) INHOSDAYS,(B.CHARGECHINESEMED+B.CHARGEMIDMED+B.CHARGEWESTMED) AS TOTALMEDICINEMONYE,0 BEFORESURGERYDAY, "
                    + " (B.CHARGEACCOMPANYBED+B.CHARGEACCOUCHE+B.CHARGEASSAY+B.CHARGEBABA+B.CHARGEBED+B.CHARGEBLOOD+B.CHARGECHECK +B.CHARGECHINESEMED+B.CHARGEDIAGNOSE+B.CHARGEMIDMED+B.CHARGENARCOSIS +B.CHARGENURSE+B.CHARGEOPS "
                    + " +B.CHARGEOXYGEN+B.CHARGEOTHER+B.CHARGERADIA+B.CHARGETREATMENT+B.CHARGEWESTMED) AS ALLMONEY, COALESCE(COUNT(DISTINCT CO.INHOSID || CHAR(DATE(CO.LSTEXECDATE))),0) PREVENTIONDAY,"
                    + "(case when PA.VARIATIONREASON is null or PA.VARIATIONREASON='' then '否' else '是' end) ISVARIATIONREASON,"
                    + "(case when PA.VARIATIONREASON is null or PA.VARIATIONREASON='' then '' else PA.VARIATIONREASON end) VARIATIONREASON "
                    + " ,(case when A.ISNORMAL=4 then '是' else '否' end) ISOUTREASON, (case when A.ISNORMAL=4  then PA.VARIATIONREASON else '' end ) OUTREASON," +
                                         "'否' SECONDINOPERATIONROOM," +
                                        "'否' THEDAYINHOS, " +
                                       "'否' OUT2AND31INAGEIN," +
                    "(case when B.LEAVEHOSMODE='死亡' then '是' else '否' end) ISDEATH ," +
                                    "'' HANDINFECTION, " +
                   "  B.LEAVEHOSDIAGNOSE_7 AS HOSINFECTION, " +
                "'' ISCOMPLICATIONS, H.ENTEROFFICEDATE,B.OPSDATE_0,B.OPSDATE_1,B.OPSDATE_2,B.OPSDATE_3,B.OPSDATE_4,B.CLOSEUP_0,B.CLOSEUP_1,B.CLOSEUP_2,B.CLOSEUP_3,B.CLOSEUP_4,B.CURRENTINHOSMARK,B.SYNDROME_0,B.SYNDROME_1 " +
                    " from CP_PATIENTSCLINICAL A  "
                    + " inner join CP_PATIENTSVARIATION PA on PA.PATIENTSCLINICALID=A.PATIENTSCLINICALID "
                    + " inner join H_LEAVEHOS_RECORD H on A.INHOSID=H.INHOSID AND  A.CURRENTINHOSMARK=H.CURRENTINHOSMARK "
                    + " inner join E_PATHOLOGICALFIRSTPAGE B ON A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK "
                    + " inner join CP_CLINICALPATH C ON A.CLINICALPATHID=C.CLINICALPATHID "
                    + " inner join CP_CONDITIONINFO D ON D.CLINICALPATHID=A.CLINICALPATHID "
                    + " left join C_OUTHOSTEMPMEDORD CO ON CO.INHOSID=A.INHOSID AND CO.CURRENTINHOSMARK=A.CURRENTINHOSMARK "
                     + " where (H.MARK<>'中途结转' OR H.MARK IS NULL) and H.LEAVEHOSDATE>=@STARTDATE and H.LEAVEHOSDATE<@ENDDATE" + strWhere + " GROUP BY " +
                     " B.INHOSID,B.OPSDATE_0,B.OPSDATE_1,B.OPSDATE_2,B.OPSDATE_3,B.OPSDATE_4,B.CLOSEUP_0,B.CLOSEUP_1,B.CLOSEUP_2,B.CLOSEUP_3,B.CLOSEUP_4,B.CURRENTINHOSMARK,B.SYNDROME_0,B.SYNDROME_1,B.SYNDROME_2,B.SYNDROME_3,B.SYNDROME_4, B.LEAVEHOSDIAGNOSE_7,B.LEAVEHOSMODE,A.ISNORMAL,PA.VARIATIONREASON," +
                    "B.CHARGEACCOMPANYBED," +
                    " B.CHARGEACCOUCHE," +
                    " B.CHARGEASSAY," +
                    " B.CHARGEBABA," +
                    " B.CHARGEBED," +
                    " B.CHARGEBLOOD," +
                    " B.CHARGECHECK," +
                    " B.CHARGECHINESEMED," +
                    " B.CHARGEDIAGNOSE," +
                    " B.CHARGEMIDMED," +
                    " B.CHARGENARCOSIS," +
                    " B.CHARGENURSE," +
                    " B.CHARGEOPS," +
                    " B.CHARGEOXYGEN," +
                    " B.CHARGEOTHER," +
                    " B.CHARGERADIA," +
                    " B.CHARGETREATMENT," +
                    " B.CHARGEWESTMED ,H.LEAVEHOSDATE,H.ENTEROFFICEDATE";
                // A capacity of four covers the two dates plus both optional filters.
                QueryParameterCollection Parameter = new QueryParameterCollection(4);

                Parameter.Add("@STARTDATE", start);
                Parameter.Add("@ENDDATE", end);
                if (!string.IsNullOrEmpty(diseasName))
                {
                    // Wrapping the text in % gives a substring match, so a diseasName of abc
                    // matches any CONDITIONNAME containing abc.
                    Parameter.Add("@DISEASNAME", "%" + diseasName + "%");
                }
                if (!string.IsNullOrEmpty(officeName))
                {
                    Parameter.Add("@OFFICENAME", "%" + officeName + "%");
                }

                return data.ExecuteDataset(strsql, Parameter, ds, "Report");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 进出院留观病例数- 取留观病例记录总数据
        /// <summary>
        ///  取留观病例记录总数据
        /// </summary>
        public DataSet GetOutAndInHosAgeinData( DateTime startDate, DateTime endDate)
        {
            // The window starts at 00:00 on the day after startDate, so startDate on day S gives
            // S+1 00:00.
            DateTime start = Convert.ToDateTime(startDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            // The exclusive end is 00:00 on endDate plus 32 days, so admissions on days S+1
            // through E+31 are returned. When S equals E, that is a window of 31 days.
            DateTime end = Convert.ToDateTime(endDate.AddDays(32).ToString("yyyy-MM-dd 00:00:00"));
            DataSet ds = new DataSet();
            string strsql = "";
            try
            {
                 // Selects every column of H_INHOS_RECORD, filtered only by admission time; the
                 // rows land in a table named InHosAndOutHos.
                 strsql =" select * from H_INHOS_RECORD where  ENTERHOSDATE>=@STARTDATE and ENTERHOSDATE<@ENDDATE ";
                QueryParameterCollection Parameter = new QueryParameterCollection(2);
                Parameter.Add("@STARTDATE", start);
                Parameter.Add("@ENDDATE", end);

                return data.ExecuteDataset(strsql, Parameter, ds, "InHosAndOutHos");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
