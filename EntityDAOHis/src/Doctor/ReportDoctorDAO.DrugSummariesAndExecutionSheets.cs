/*
 * Builds SQL text for drug-dispensing summary reports and medical-order execution sheets, runs it
 * through the instance's data field with ExecuteDataset, and returns the filled DataSet. The two
 * summary methods turn string and int flags into WHERE fragments for office role, order source
 * type and drug category, then bind pharmacy, time window and office as named parameters. The
 * FindCurebilling methods and FindCurebillingTemp assign a fresh, opened data access object from
 * DataAccessFactory to this.data and close it in finally, so later calls on the same instance use
 * that object. The remaining methods use this.data as they find it.
 */
using Sylatro.Data;
using System;
using System.Data;

namespace EntityDAO.His.Doctor
{
    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// 汇总医嘱药品明细统计
        /// </summary>
        /// <param name="inOfficeId">科室id</param>
        /// <param name="pharmacyId">药房id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>计价数据表</returns>
        public DataSet FindBillDrawLeechdomDetailInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string LeechdomSign, string DoctorAdviceSign, int officeType)
        {
            // Any failure, including unparseable date text, is rethrown as LogonException carrying
            // the original message and inner exception.
            try
            {
                string strSQL = "";
                string strSQLSection = string.Empty;
                string strDoctorAdviceSign = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection sqlParameter = new QueryParameterCollection();

                //开医嘱科室，领药科室，执行科室下拉列表下方的单选按钮
                if (0 == officeType)
                {
                    // officeType 0 filters by the billing office, 1 by the billing office for rows
                    // with no occurring office (empty or NULL), and 2 by the occurring office. Any
                    // other value leaves the fragment empty, so no office filter applies even
                    // though :OFFICEID is still bound.
                    strSQLSection = " AND H.BILLOFOFFICEID = :OFFICEID";
                }
                else if (1 == officeType)
                {
                    strSQLSection = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)
                {
                    strSQLSection = " AND H.OCCUROFFICEID = :OFFICEID";
                }

                //长期、临时、全部的单选按钮选项
                if (DoctorAdviceSign == "1")
                {
                    // The fragment completes the comparison that the query text starts with "AND
                    // H.LEECHSOURCETYPE", so DoctorAdviceSign is expected to be 1, 2 or 3. Value 3
                    // selects every source type not starting with '长期', which is broader than
                    // value 2's '临时' prefix.
                    strDoctorAdviceSign = " LIKE '长期%'";
                }
                else if (DoctorAdviceSign == "2")
                {
                    strDoctorAdviceSign = " LIKE '临时%'";
                }
                else if ("3" == DoctorAdviceSign)
                {
                    strDoctorAdviceSign = " NOT LIKE '长期%'";
                }

                //药品化验材料单选按钮选项
                if (LeechdomSign == "1")
                {
                    // Category 1 keeps only drugs whose TOXICITY contains '精', '麻' or '毒', with no
                    // route filter. Every category shares the base rules: LEECHDOMSTATE 0,
                    // SENDLEECHDOMMARK 0, the given storeroom, and OPERATEDATE in the half-open
                    // window [start, end). Rows are grouped per drug detail, price, office, route
                    // and leave-hospital flag, and MONEY and AMOUNT are summed.
                    strSQL = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,H.LEAVEHOSLEECHDOM,"
                             + "  SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                             + "  FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                             + "  WHERE H.LEECHDOMSTATE =0"
                             + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID =:STOREROOMID "
                             + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE "
                             + strDoctorAdviceSign
                             + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND H.STOREROOMID = TF.OFFICEID "
                             + strSQLSection
                             + " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') "
                             + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT,H.LEAVEHOSLEECHDOM ";
                }
                else if (LeechdomSign == "2")
                {
                    // Category 2 keeps oral rows (H.EXECTYPE '口服') of drugs outside the three
                    // toxicity classes whose catalogue route is not large-volume infusion. The OR
                    // TD.EXECTYPE IS NULL branch keeps drugs with no catalogue route, because NOT
                    // LIKE on NULL is unknown and would otherwise drop them.
                    strSQL = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,H.LEAVEHOSLEECHDOM,"
                             + "  SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                             + "  FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                             + "  WHERE H.LEECHDOMSTATE =0"
                             + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                             + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE "
                             + strDoctorAdviceSign
                             + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND H.STOREROOMID = TF.OFFICEID "
                             + strSQLSection
                             + " AND H.EXECTYPE='口服' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                             + " AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL)"
                             + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT,H.LEAVEHOSLEECHDOM";
                }
                else if (LeechdomSign == "3")
                {
                    // Category 3 combines two branches with UNION ALL. The first takes non-oral
                    // rows with a route, and the second takes rows whose route is NULL, because
                    // H.EXECTYPE<>'口服' is unknown for NULL and would drop them. Both branches
                    // exclude toxic classes and infusions. The outer query groups again by the
                    // same columns over derived table T and sums MONEY and AMOUNT.
                    strSQL = "SELECT LEECHDOMNO,UNITPRICE,LEECHDOMNAME,SPECS,TOXICITY,OFFICE,OFFICEID,EXECTYPE,PACK,UNIT,LEAVEHOSLEECHDOM,"
                             + "SUM(MONEY)  MONEY,SUM(AMOUNT)  AMOUNT"
                             + " FROM("
                             + " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,H.LEAVEHOSLEECHDOM,"
                             + "  SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                             + "  FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                             + "  WHERE H.LEECHDOMSTATE =0"
                             + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                             + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE "
                             + strDoctorAdviceSign
                             + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND H.STOREROOMID = TF.OFFICEID "
                             + strSQLSection
                             + " AND H.EXECTYPE<>'口服' AND H.EXECTYPE is not null AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL)"
                             + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                             + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT,H.LEAVEHOSLEECHDOM "
                             + " UNION ALL "
                             + " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,H.LEAVEHOSLEECHDOM,"
                             + "  SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                             + "  FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                             + "  WHERE H.LEECHDOMSTATE =0"
                             + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                             + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE "
                             + strDoctorAdviceSign
                             + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND H.STOREROOMID = TF.OFFICEID "
                             + strSQLSection
                             + " AND H.EXECTYPE is null AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL)"
                             + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                             + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT,H.LEAVEHOSLEECHDOM "
                             + " )T GROUP BY LEECHDOMNO,UNITPRICE,LEECHDOMNAME,SPECS,TOXICITY,OFFICE,OFFICEID,EXECTYPE,PACK,UNIT,LEAVEHOSLEECHDOM";
                }
                else if (LeechdomSign == "4")
                {
                    // Category 4 keeps non-toxic drugs whose catalogue route contains '大输液',
                    // whatever the recorded route on the row.
                    strSQL = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,H.LEAVEHOSLEECHDOM,"
                             + "  SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                             + "  FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                             + "  WHERE H.LEECHDOMSTATE =0"
                             + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                             + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE "
                             + strDoctorAdviceSign
                             + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND H.STOREROOMID = TF.OFFICEID "
                             + strSQLSection
                             + " AND TD.EXECTYPE LIKE '%大输液%' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                             + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT,H.LEAVEHOSLEECHDOM ";

                }

                // Category 3's outer SELECT reads from derived table T, where the aliases TF and
                // TD are out of scope, so it must order by output column names. Category 2 uses
                // the same unqualified names, and the other categories order by the qualified
                // columns.
                if (LeechdomSign == "2" || LeechdomSign == "3")
                {
                    strSQL += " ORDER BY OFFICE,LEECHDOMNAME,SPECS";
                }
                else
                {
                    strSQL += " ORDER BY TF.OFFICE,TD.TRADENAME,TD.SPECS";
                }

                // All four parameters are bound whatever branch was taken. Convert.ToDateTime
                // parses the text with the current culture, and a null string becomes
                // DateTime.MinValue.
                sqlParameter.Add(":STOREROOMID", pharmacyId);
                sqlParameter.Add(":STARTTIME", Convert.ToDateTime(startTime));
                sqlParameter.Add(":ENDTIME", Convert.ToDateTime(endTime));
                sqlParameter.Add(":OFFICEID", inOfficeId);
                // ExecuteDataset fills ds from the query, and the method returns the same
                // instance.
                data.ExecuteDataset(strSQL, sqlParameter, ds);

                return ds;
            }
            catch (Exception ex)
            {
                // Wrapping here means callers see LogonException for SQL and parsing errors alike,
                // with the cause kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询长临时医嘱药品汇总表数据
        /// </summary>
        /// <param name="inOfficeId">科室id</param>
        /// <param name="pharmacyId">药房id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="sign">长期or临时标识，长期传入1，临时传入2</param>
        /// <param name="officeType">科室类型，取0、1、2</param>
        /// <param name="leechdomConfig">临时分类传入0,临时全部传入1</param>
        /// <returns>计价数据表</returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomApplyInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign, int officeType, string leechdomConfig)
        {
            // Failures are rethrown as LogonException, as in the detail query above.
            try
            {
                string strSQL = "";
                string strSQLSection = string.Empty;
                string strLeechdomdConfig = "";
                DataSet ds = new DataSet();
                QueryParameterCollection sqlParameter = new QueryParameterCollection();

                //开医嘱科室，领药科室，执行科室下拉列表下方的单选按钮
                if (0 == officeType)
                {
                    // Office filtering uses the same three-way officeType rule as
                    // FindBillDrawLeechdomDetailInfo. Any other value leaves the office
                    // unfiltered.
                    strSQLSection = " AND H.BILLOFOFFICEID = :OFFICEID";
                }
                else if (1 == officeType)
                {
                    strSQLSection = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)
                {
                    strSQLSection = " AND H.OCCUROFFICEID = :OFFICEID";
                }

                // sign 1 totals long-term orders ('长期' prefix) for drugs outside the '精', '麻' and
                // '毒' classes. Unlike the detail query, it does not group by LEAVEHOSLEECHDOM, so
                // a drug's leave-hospital and in-hospital rows are summed together.
                if (sign == "1")
                {
                    //长期总量
                    strSQL = "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                                    + " FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                                    + " WHERE H.LEECHDOMSTATE =0"
                                    + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                                    + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE LIKE '长期%' AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + " AND H.STOREROOMID = TF.OFFICEID"
                                    + strSQLSection
                                    + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                                    + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                else if (sign == "2")
                {
                    //统计临时医嘱类型为领药的总量
                    if ("0" == leechdomConfig)
                    {
                        // For sign 2, leechdomConfig 0 limits rows to '临时'-prefixed sources, and 1
                        // takes everything not starting with '长期'. Any other value adds nothing,
                        // so every source type is counted. The fragment carries its own AND, so
                        // leaving it empty keeps the SQL valid.
                        strLeechdomdConfig = " AND H.LEECHSOURCETYPE LIKE '临时%'";
                    }
                    else if ("1" == leechdomConfig)
                    {
                         strLeechdomdConfig = " AND H.LEECHSOURCETYPE NOT LIKE '长期%'";
                    }
                    strSQL = "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                                    + " FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                                    + " WHERE H.LEECHDOMSTATE =0"
                                    + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                                    + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + " AND H.STOREROOMID = TF.OFFICEID"
                                    + strSQLSection
                                    + strLeechdomdConfig
                                    + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "
                                    + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                else if (sign == "3")
                {
                    //统计精一类小计、大计
                    if ("0" == leechdomConfig)
                    {
                        // sign 3 totals only the toxic and psychotropic classes. leechdomConfig 0
                        // drops source types starting with '划价', and any other value keeps all
                        // sources. A sign other than 1, 2 or 3 leaves strSQL holding only the
                        // ORDER BY clause.
                        strLeechdomdConfig = " AND H.LEECHSOURCETYPE NOT LIKE '划价%'";
                    }
                    strSQL = "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                                    + " FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF"
                                    + " WHERE H.LEECHDOMSTATE =0"
                                    + " AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                                    + " AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + " AND H.STOREROOMID = TF.OFFICEID"
                                    + strSQLSection
                                    + strLeechdomdConfig
                                    + " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') "
                                    + " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                // ORDER BY is appended last, after the GROUP BY, and uses qualified columns, which
                // is valid because none of these queries is wrapped in a derived table.
                strSQL += " ORDER BY TF.OFFICE,TD.TRADENAME,TD.SPECS";

                sqlParameter.Add(":STOREROOMID", pharmacyId);
                sqlParameter.Add(":STARTTIME", Convert.ToDateTime(startTime));
                sqlParameter.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // :OFFICEID is bound even when officeType matched no branch and the query text
                // does not reference it.
                sqlParameter.Add(":OFFICEID", inOfficeId);
                data.ExecuteDataset(strSQL, sqlParameter, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
     
        /// <summary>
        /// 用来查询医嘱执行单
        /// </summary>
        public DataSet FindCurebilling(string officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string model, string exectype)
        {
            try
            {
                // Replaces the shared data field with a new connection and opens it, so the
                // finally block closes the connection this call opened.
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql;
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                // These parameters use the '@' prefix, unlike the ':' prefix in the summary
                // methods above.
                queryParameter.Add("@STARTDDATE", statetime);
                queryParameter.Add("@ENDDATE", endtime);
                queryParameter.Add("@TYPE", type);
                // Selects long-term drug orders (MEDORDTYPE containing '药') that are not
                // invalidated and not stopped, where STOPDOCTORID is NULL or empty. Orders must
                // have OCCURDATE in [start, end) and a usage type equal to @TYPE. The inpatient
                // join also matches CURRENTINHOSMARK so only the current admission's record is
                // used. The office comes from ENTERHOSOFFICEID. The CASE collapses usage type into
                // '口服', '静滴' or '其它'.
                strSql = " SELECT CL.*,CP.CHINESENAME,CP.PERFORMFREQ,TP.PATIENTNAME,TP.SEX,TP.AGE,HI.OFFICEBEDID,HI.ENTERHOSOFFICEID, "
                         + " CM.MEDUSAGE,CASE WHEN CM.TYPE='口服' THEN '口服' WHEN CM.TYPE='静滴' THEN '静滴' ELSE '其它' END "
                         + " TYPE FROM C_LONGTERMMEDORD CL "
                         + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                         + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID=CL.USAGEID "
                         + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = CL.DIAGNOSEID "
                         + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND CL.CURRENTINHOSMARK=HI.CURRENTINHOSMARK "
                         + " INNER JOIN T_OFFICE T ON T.OFFICEID= HI.ENTERHOSOFFICEID "
                         + " WHERE CL.MEDORDTYPE LIKE '%药%' AND CL.INVALIDMARK=0 AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID = '') AND CL.OCCURDATE >=@STARTDDATE AND CL.OCCURDATE<@ENDDATE AND CM.TYPE=@TYPE  ";
                string strthis = "";
                // model "1" restricts the result to confirmed orders (ISAFFIRM=1). model is
                // trimmed, so a null model throws and is rethrown.
                if (model.Trim().Equals("1"))
                {
                    strthis += " AND CL.ISAFFIRM=1";
                }
                if (!string.IsNullOrEmpty(inhosid))
                {
                    // ORDER BY must end the statement, so the patient filter adds it only when no
                    // office filter follows. For example, inhosid set and officeid empty gives
                    // "AND HI.INHOSID=@INHOSID ORDER BY CL.PARENTNO". With both set, the office
                    // branch supplies "ORDER BY HI.INHOSID,CL.PARENTNO". With neither set, no
                    // ORDER BY is added.
                    strthis += " AND HI.INHOSID=@INHOSID " + (string.IsNullOrEmpty(officeid) ? "ORDER BY CL.PARENTNO " : "");

                    queryParameter.Add("@INHOSID", inhosid);
                }
                if (!string.IsNullOrEmpty(officeid))
                {
                    strthis += " AND T.OFFICEID=@OFFICEID ORDER BY HI.INHOSID,CL.PARENTNO ";
                    queryParameter.Add("@OFFICEID", officeid);
                }
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql + strthis, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Rethrows after the finally block closes the connection.
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, closing the connection opened at the top of
                // this call.
                data.Close();
            }
        }

        /// <summary>
        /// This overload has no date window and keeps only current, unstopped long-term drug
        /// orders. The office join uses INHOSOFFICEID instead of ENTERHOSOFFICEID, and T.OFFICE and
        /// TP.AGEUNIT are added to the output.
        /// </summary>
        public DataSet FindCurebilling(string officeid, string inhosid, string type, string model, string exectype)
        {
            try
            {
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql;
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                strSql = " SELECT CL.*,CP.CHINESENAME,CP.PERFORMFREQ,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,HI.OFFICEBEDID,HI.ENTERHOSOFFICEID,T.OFFICE, "
                         + " CM.MEDUSAGE,CASE WHEN CM.TYPE='口服' THEN '口服' WHEN CM.TYPE='静滴' THEN '静滴' ELSE '其它' END "
                         + " TYPE FROM C_LONGTERMMEDORD CL "
                         + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                         + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID=CL.USAGEID "
                         + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = CL.DIAGNOSEID "
                         + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND CL.CURRENTINHOSMARK=HI.CURRENTINHOSMARK "
                         + " INNER JOIN T_OFFICE T ON T.OFFICEID= HI.INHOSOFFICEID "
                         + " WHERE CL.MEDORDTYPE LIKE '%药%' AND CL.INVALIDMARK=0 AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID ='')";
                string strthis = "";
                if (model.Trim().Equals("1"))
                {
                    strthis += " AND CL.ISAFFIRM=1 ";
                }
                // An empty or null type removes the usage filter, so every usage type is returned,
                // each labelled by the CASE.
                if (!string.IsNullOrEmpty(type))
                {
                    strthis += " AND CM.TYPE=@TYPE ";
                    queryParameter.Add("@TYPE", type);
                }
                // exectype "执行" keeps orders executed at least once, "未执行" keeps orders with
                // EXECTIMES 0, and any other text applies no execution filter. A null exectype
                // throws at Trim.
                if (exectype.Trim() == "执行")
                {
                    strthis += " AND CL.EXECTIMES>0 ";
                }
                else if (exectype.Trim() == "未执行")
                {
                    strthis += " AND CL.EXECTIMES=0 ";
                }
                if (!string.IsNullOrEmpty(inhosid))
                {
                    strthis += " AND HI.INHOSID=@INHOSID " + (string.IsNullOrEmpty(officeid) ? "ORDER BY CL.PARENTNO " : "");

                    queryParameter.Add("@INHOSID", inhosid);
                }
                if (!string.IsNullOrEmpty(officeid))
                {
                    // The office filter also excludes inpatient records whose INHOSSTATE is 1, and
                    // orders rows by bed, then admission, then parent number.
                    strthis += " AND T.OFFICEID=@OFFICEID AND HI.INHOSSTATE<>1  ORDER BY OFFICEBEDID, HI.INHOSID,CL.PARENTNO ";
                    queryParameter.Add("@OFFICEID", officeid);
                }
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql + strthis, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the connection this call opened, whether or not the query succeeded.
                data.Close();
            }
        }

        /// <summary>
        /// Reads temporary orders from C_TEMPMEDORD, using the same joins and output columns as the
        /// overload without dates. It adds an [start, end) OCCURDATE window and excludes rows with
        /// ISAPPLICATION -1. Unlike the long-term queries, it has no stopped-order filter.
        /// </summary>
        public DataSet FindCurebillingTemp(string officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string model, string exectype)
        {
            try
            {
                this.data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strSql;
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@STARTDDATE", statetime);
                queryParameter.Add("@ENDDATE", endtime);
                strSql = " SELECT CL.*,CP.CHINESENAME,CP.PERFORMFREQ,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,HI.OFFICEBEDID,HI.ENTERHOSOFFICEID,T.OFFICE, "
                         + " CM.MEDUSAGE,CASE WHEN CM.TYPE='口服' THEN '口服' WHEN CM.TYPE='静滴' THEN '静滴' ELSE '其它' END "
                         + " TYPE FROM C_TEMPMEDORD CL "
                         + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                         + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID=CL.USAGEID "
                         + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = CL.DIAGNOSEID "
                         + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND CL.CURRENTINHOSMARK=HI.CURRENTINHOSMARK "
                         + " INNER JOIN T_OFFICE T ON T.OFFICEID= HI.INHOSOFFICEID "
                         + " WHERE CL.MEDORDTYPE LIKE '%药%' AND CL.INVALIDMARK=0 "
                         + " AND CL.ISAPPLICATION<>-1 AND CL.OCCURDATE >=@STARTDDATE AND CL.OCCURDATE<@ENDDATE  ";
                string strthis = "";
                if (model.Trim().Equals("1"))
                {
                    strthis += " AND CL.ISAFFIRM=1 ";
                }
                if (!string.IsNullOrEmpty(type))
                {
                    strthis += " AND CM.TYPE=@TYPE ";
                    queryParameter.Add("@TYPE", type);
                }
                // The execution-state filter behaves as in FindCurebilling: "执行" means
                // EXECTIMES>0, "未执行" means EXECTIMES=0, and anything else applies no filter.
                if (exectype.Trim() == "执行")
                {
                    strthis += " AND CL.EXECTIMES>0 ";
                }
                else if (exectype.Trim() == "未执行")
                {
                    strthis += " AND CL.EXECTIMES=0 ";
                }
                if (!string.IsNullOrEmpty(inhosid))
                {
                    // The ORDER BY is placed by the same rule as in the long-term queries, so it
                    // is added once and last.
                    strthis += " AND HI.INHOSID=@INHOSID " + (string.IsNullOrEmpty(officeid) ? "ORDER BY CL.PARENTNO " : "");

                    queryParameter.Add("@INHOSID", inhosid);
                }
                if (!string.IsNullOrEmpty(officeid))
                {
                    // The office branch here orders by admission and parent number only, not by
                    // bed.
                    strthis += " AND T.OFFICEID=@OFFICEID AND HI.INHOSSTATE<>1 ORDER BY HI.INHOSID,CL.PARENTNO ";
                    queryParameter.Add("@OFFICEID", officeid);
                }
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql + strthis, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the connection opened at the start of this call.
                data.Close();
            }
        }

        #region 皮试管理查询
        public DataSet FindAllDL(string tox)
        {
            try
            {
                string sql = "";
                if (!string.IsNullOrEmpty(tox))
                {
                    sql = "SELECT T_CODEX.LEECHDOMNO FROM T_CODEX WHERE TOXICITY = @TOX";
                }
                else
                {
                    sql = "SELECT * FROM T_TOXICITY_TYPE";
                }
                QueryParameterCollection sqlParameter;
                DataSet dataSet = new DataSet();
                sqlParameter = new Sylatro.Data.QueryParameterCollection(1);
                sqlParameter.Add("@TOX", tox);
                data.ExecuteDataset(sql, sqlParameter, dataSet);
                return dataSet;

            }

            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //根据药品编码查找明细编码
        public DataSet FindLeechdomNo(string leechdomNo)
        {
            try
            {
                string sql = "";
                // Returns every detail number listed under one drug number, which may be several
                // rows or none.
                sql = "SELECT T_CODEX_DETAIL.LEECHDOMDETAILNO FROM T_CODEX_DETAIL where LEECHDOMNO=:LEECHDOMNO";

                Sylatro.Data.QueryParameterCollection sqlParameter = new Sylatro.Data.QueryParameterCollection(1);
                sqlParameter.Add("@LEECHDOMNO", leechdomNo);
                DataSet dataSet = new DataSet();
                data.ExecuteDataset(sql, sqlParameter, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// Selects long-term drug orders whose catalogue TOXICITY equals the exectype argument,
        /// that have been executed at least once and are neither invalid nor stopped. LSTEXECDATE
        /// must fall within the window including both ends. The extra join on EXECOFFICEID supplies
        /// the executing office as DOOFFICE.
        /// </summary>
        public DataSet FindLongData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
        {
            try
            {
                // This method does not open this.data but closes it in finally, so it relies on
                // the field being open on entry, and later use of the same object needs it
                // reopened.
                string strSql;
                QueryParameterCollection queryParameter = new QueryParameterCollection(4);
                strSql = " SELECT CL.PARENTNO,CL.MEDORD,CL.FREQID,CL.USAGEID,CL.DOSE,CL.DOSEUNIT,CL.TOTALAMOUNT,Cl.LSTEXECDATE,Cl.INHOSID,cl.AMOUNT,cl.UNITPRICE, "
                    + " CP.CHINESENAME,CP.PERFORMFREQ,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.IDENTITYCARD,HI.OFFICEBEDID,HI.ENTERHOSOFFICEID, "
                    + " CM.MEDUSAGE,T1.OFFICE  DOOFFICE FROM C_LONGTERMMEDORD CL "
                    + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                    + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID=CL.USAGEID "
                    + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = CL.DIAGNOSEID "
                    + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND CL.CURRENTINHOSMARK=HI.CURRENTINHOSMARK "
                    + " INNER JOIN T_OFFICE T ON T.OFFICEID= HI.ENTERHOSOFFICEID "
                    + "INNER JOIN T_OFFICE T1 ON T1.OFFICEID= CL.EXECOFFICEID "
                    + " INNER JOIN T_CODEX_DETAIL TC ON TC.LEECHDOMDETAILNO= Cl.ITEMNO "
                    + "INNER JOIN T_CODEX TX ON TC.LEECHDOMNO= TX.LEECHDOMNO"
                    + " WHERE TX.TOXICITY = @EXECTYPE  AND CL.MEDORDTYPE LIKE '%药%' AND CL.EXECTIMES>0 "
                    + " AND CL.INVALIDMARK=0 AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID = '') AND Cl.LSTEXECDATE>=:STARTDATE AND Cl.LSTEXECDATE<=:ENDDATE ";

                queryParameter.Add("@EXECTYPE", exectype);
                queryParameter.Add("@STARTDATE", starttime);
                queryParameter.Add("@ENDDATE", endtime);
                string strthis = "";
                if (!string.IsNullOrEmpty(inhosid))
                {
                    // The ORDER BY goes here only when no office filter follows, keeping it at the
                    // end of the statement as in the execution-sheet queries.
                    strthis += " AND HI.INHOSID=@INHOSID " + (string.IsNullOrEmpty(officeid) ? "ORDER BY CL.PARENTNO " : "");
                    queryParameter.Add("@INHOSID", inhosid);
                }
                if (!string.IsNullOrEmpty(officeid))
                {
                    // The office filter excludes INHOSSTATE 1 and orders by the order's admission
                    // ID, then parent number.
                    strthis += " AND T.OFFICEID=@OFFICEID AND HI.INHOSSTATE<>1 ORDER BY Cl.INHOSID,CL.PARENTNO ";
                    queryParameter.Add("@OFFICEID", officeid);
                }
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql + strthis, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
    }
}
