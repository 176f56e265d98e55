/*
 * Queries a hospital database for drug records and returns each result as a new DataSet. It reads
 * temporary medication orders, and it sums inpatient drug records per drug or per admission and
 * drug. Every method builds SQL from a fixed SELECT plus optional filter fragments, each chosen by
 * an int or string switch argument, then binds values into a QueryParameterCollection and fills
 * the DataSet through this.data.ExecuteDataset. The only shared state is this.data. FindTempData
 * closes it in a finally block, while the other methods leave it as it is. FindTempData rethrows
 * failures unchanged; the others wrap them in LogonException with the original kept as inner
 * exception.
 */
namespace EntityDAO.His.Doctor
{
    using EntityData.His.Doctor;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;

    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// Returns temporary medication rows whose LSTEXECDATE falls between starttime and endtime,
        /// with both ends included, and whose catalog TOXICITY equals exectype exactly. Each row
        /// also has MEDORDTYPE containing '药', EXECTIMES above zero and INVALIDMARK 0. A non-empty
        /// inhosid or officeid narrows the result further. When both are empty, no ORDER BY is
        /// appended and row order is left to the database.
        /// </summary>
        public DataSet FindTempData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
        {
            try
            {
                string commandText;
                // The fixed parameters are added up front. Each optional parameter is added only
                // inside the branch that appends its own fragment, so a fragment and its value
                // always go in together.
                QueryParameterCollection parameters = new QueryParameterCollection(4);
                // The INNER JOINs drop any order that lacks a matching frequency, usage, patient,
                // admission, office or catalog row. The admission join also requires
                // CURRENTINHOSMARK to match, which ties each order to its own admission episode. T
                // is the admitting office, which the officeid filter tests, and T1 is the
                // executing office, returned as DOOFFICE.
                commandText = " SELECT ct.PARENTNO,ct.MEDORD,ct.FREQID,ct.USAGEID,ct.DOSE,ct.DOSEUNIT,ct.TOTALAMOUNT,Ct.LSTEXECDATE,Ct.INHOSID,ct.AMOUNT,ct.UNITPRICE,  CP.CHINESENAME,CP.PERFORMFREQ,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.IDENTITYCARD,HI.OFFICEBEDID,HI.ENTERHOSOFFICEID,  CM.MEDUSAGE,T1.OFFICE  DOOFFICE FROM C_TEMPMEDORD ct  INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=ct.FREQID  INNER JOIN C_MEDUSAGE CM ON CM.USAGEID=ct.USAGEID  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = ct.DIAGNOSEID  INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=ct.INHOSID AND ct.CURRENTINHOSMARK=HI.CURRENTINHOSMARK  INNER JOIN T_OFFICE T ON T.OFFICEID= HI.ENTERHOSOFFICEID  INNER JOIN T_OFFICE T1 ON T1.OFFICEID= ct.EXECOFFICEID  INNER JOIN T_CODEX_DETAIL TC ON TC.LEECHDOMDETAILNO= Ct.ITEMNO  INNER JOIN T_CODEX TX ON TC.LEECHDOMNO= TX.LEECHDOMNO  WHERE TX.TOXICITY = :EXECTYPE AND ct.MEDORDTYPE LIKE '%药%' AND ct.EXECTIMES>0  AND ct.INVALIDMARK=0 AND Ct.LSTEXECDATE>=:STARTDATE AND Ct.LSTEXECDATE<=:ENDDATE ";
                parameters.Add("@EXECTYPE", exectype);
                parameters.Add("@STARTDATE", starttime);
                parameters.Add("@ENDDATE", endtime);
                // Collects the optional tail. It is appended after commandText, so its AND clauses
                // extend the WHERE and any ORDER BY it carries ends up last.
                string selectCmdText = "";
                if (!string.IsNullOrEmpty(inhosid))
                {
                    // When officeid is given too, its fragment supplies the only ORDER BY.
                    selectCmdText = selectCmdText + " AND HI.INHOSID=@INHOSID " + (string.IsNullOrEmpty(officeid) ? "ORDER BY CT.PARENTNO " : "");
                    parameters.Add("@INHOSID", inhosid);
                }
                // This block must stay after the inhosid block because its fragment ends in ORDER
                // BY; swapping the two would place an AND after the ORDER BY. For example, inhosid
                // "A" with officeid "B" produces the inhosid clause followed by the office clause
                // and one final ORDER BY.
                if (!string.IsNullOrEmpty(officeid))
                {
                    // Besides the office match, this drops admissions whose INHOSSTATE is 1 and
                    // sorts by admission and then by parent order number.
                    selectCmdText = selectCmdText + " AND T.OFFICEID=@OFFICEID AND HI.INHOSSTATE<>1 ORDER BY Ct.INHOSID,CT.PARENTNO ";
                    parameters.Add("@OFFICEID", officeid);
                }
                DataSet dataSet = new DataSet();
                // The tail is concatenated with no separator, but every fragment begins with a
                // space, so the SQL text stays well formed.
                this.data.ExecuteDataset(commandText + selectCmdText, parameters, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                // Passes the caught exception on to the caller as it is; unlike the other methods
                // here, it is not wrapped in LogonException.
                throw exception;
            }
            finally
            {
                // Runs after both success and failure, so this.data is closed whenever
                // FindTempData returns or throws.
                this.data.Close();
            }
        }

        /// <summary>
        /// 获取 申领的药品信息——操作时间范围内 
        /// </summary>
        /// <param name="leechdomSource">药品来源:长期、临时、临时医嘱包含划价记账药品</param>
        public DataSet FindApplyLeechdomInfo(
            string officeId, string pharmacyId, string startTime, string endTime,
            int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource)
        {
            try
            {
                // Each fragment starts empty, so a switch value outside the handled cases adds no
                // filter at all. Examples are officeType 3, an execType other than the two
                // literals, isJmd 2 or an unrecognised leechdomSource; each of these widens the
                // query.
                string selSql = "";
                string execSql = "";
                string jmdSql = "";
                string officeSql = "";
                string leeSourceSql = "";

                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();

                //按科室类型过滤
                if (0 == officeType)//全部
                {
                    // officeType 0 matches on BILLOFOFFICEID alone. Type 1 also requires
                    // OCCUROFFICEID to be empty or NULL, and type 2 matches on OCCUROFFICEID
                    // instead.
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEIDD";
                }
                else if (1 == officeType)//医嘱
                {
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)//执行
                {
                    officeSql = " AND H.OCCUROFFICEID = :OFFICEID";
                }

                //执行方式
                if ("口服" == execType)
                {
                    execSql = " AND H.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    // The explicit IS NULL keeps rows without an EXECTYPE, which the <> comparison
                    // alone would drop under SQL null rules. With it, '口服' and '非口服' together
                    // cover every row.
                    execSql = " AND ( H.EXECTYPE <> '口服' OR H.EXECTYPE IS NULL)";
                }
                //麻剧毒         
                if (0 == isJmd)
                {//非麻剧毒
                    // NOT LIKE on a NULL TOXICITY is never true, so drugs without a toxicity value
                    // appear under neither isJmd 0 nor isJmd 1; only a value with no filter
                    // returns them. For example, TOXICITY '麻醉' passes isJmd 1 and fails isJmd 0.
                    jmdSql = " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                }
                else if (1 == isJmd)
                {//麻剧毒
                    jmdSql = " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                }

                //药品来源
                if ("长期" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE LIKE '长期%'";
                }
                else if ("临时" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE LIKE '临时%'";
                }
                else if ("临时医嘱包含划价记账药品" == leechdomSource)
                {
                    // This keeps every source type that does not start with '长期', so it is a
                    // superset of the '临时' case, which needs the '临时' prefix. A NULL
                    // LEECHSOURCETYPE passes neither test.
                    leeSourceSql = " AND LEECHSOURCETYPE NOT LIKE '长期%'";
                }

                // Groups by drug, unit price and storeroom, summing MONEY into PAYSUM and AMOUNT
                // into TOTALAMOUNT, so one drug sold at two prices gives two rows. Example: two
                // records of one drug at price 2.5, with amounts 3 and 4 and money 7.5 and 10,
                // give one row with TOTALAMOUNT 7 and PAYSUM 17.5. OPERATEDATE must be on or after
                // the start and before the end. The join to HR requires a matching admission, but
                // none of its columns are selected.
                selSql = "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  TOTALAMOUNT,TF.OFFICE,TF.OFFICEID,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD " +
                          "FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF " +
                          "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = :SENDLEEMARK AND H.STOREROOMID = :STOREROOMID " +
                          "AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME  AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                          "AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID" +
                          officeSql + execSql + jmdSql + leeSourceSql +
                          " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS," +
                          "TC.TOXICITY,TF.OFFICE,TF.OFFICEID,TD.PACK,TD.UNIT ORDER BY TF.OFFICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS";

                // sendLeeMark is compared with SENDLEECHDOMMARK as given, and pharmacyId must
                // equal the record's STOREROOMID.
                parms.Add(":SENDLEEMARK", sendLeeMark);
                parms.Add(":STOREROOMID", pharmacyId);
                // Convert.ToDateTime parses with the current culture. An unparseable string throws
                // FormatException here, before any query runs, and the catch below wraps it.
                parms.Add(":STARTTIME", Convert.ToDateTime(startTime));
                parms.Add(":ENDTIME", Convert.ToDateTime(endTime));
                parms.Add(":OFFICEID", officeId);

                this.data.ExecuteDataset(selSql, parms, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
               // Wraps any failure, parse errors included, in LogonException, keeping the original
               // message and the original exception as inner exception.
               throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取 申领的药品信息——操作时间范围内 
        /// </summary>
        /// <param name="leechdomSource">药品来源:长期、临时、临时医嘱包含划价记账药品</param>
        public DataSet FindApplyLeechdomInfo(
            string officeId, string pharmacyId, string startTime, string endTime,
            int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource, int leaveHosLeechdom)
        {
            try
            {
                // Uses the same filters and grouping as the nine-argument overload, with an added
                // LEAVEHOSLEECHDOM filter driven by leaveHosLeechdom.
                string selSql = "";
                string execSql = "";
                string jmdSql = "";
                string officeSql = "";
                string leeSourceSql = "";
                string leaveHosSql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();

                //按科室类型过滤
                if (0 == officeType)//全部
                {
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEIDD";
                }
                else if (1 == officeType)//医嘱
                {
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)//执行
                {
                    officeSql = " AND H.OCCUROFFICEID = :OFFICEID";
                }
                //执行方式
                if ("口服" == execType)
                {
                    execSql = " AND H.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    execSql = " AND ( H.EXECTYPE <> '口服' OR H.EXECTYPE IS NULL)";
                }
                //麻剧毒         
                if (0 == isJmd)
                {//非麻剧毒
                    jmdSql = " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                }
                else if (1 == isJmd)
                {//麻剧毒
                    jmdSql = " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                }
                //药品来源
                if ("长期" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE LIKE '长期%'";
                }
                else if ("临时" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE LIKE '临时%'";
                }
                else if ("临时医嘱包含划价记账药品" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE NOT LIKE '长期%'";
                }
                //出院带药
                if (0 == leaveHosLeechdom)
                {//非出院带药
                    // Values 0 and 1 compare LEAVEHOSLEECHDOM with that value. Value 2, and any
                    // other value, leave the fragment empty, so they return rows of both kinds.
                    leaveHosSql = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {//出院带药
                    leaveHosSql = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {//全部
                    leaveHosSql = "";
                }

                // AMOUNT and TOTALAMOUNT hold the same sum. CHANGERATIO and INHOSPITALUNIT are
                // selected without aggregation, so they are also in the GROUP BY; one drug with
                // differing values for them would split into separate rows.
                selSql = "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,SUM(H.AMOUNT)  TOTALAMOUNT,TF.OFFICE,TF.OFFICEID,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT " +
                          "FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF " +
                          "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = :SENDLEEMARK AND H.STOREROOMID = :STOREROOMID " +
                          "AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME  AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                          "AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID" +
                          officeSql + execSql + jmdSql + leeSourceSql + leaveHosSql +
                          " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS," +
                          "TC.TOXICITY,TF.OFFICE,TF.OFFICEID,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT ORDER BY TF.OFFICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS";

                parms.Add(":SENDLEEMARK", sendLeeMark);
                parms.Add(":STOREROOMID", pharmacyId);
                parms.Add(":STARTTIME", Convert.ToDateTime(startTime));
                parms.Add(":ENDTIME", Convert.ToDateTime(endTime));
                parms.Add(":OFFICEID", officeId);

                this.data.ExecuteDataset(selSql, parms, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取 申领的药品信息——患者信息
        /// </summary>
        /// <param name="leechdomSource">药品来源:长期、临时</param>
        public DataSet FindApplyPatientInfo(
            string officeId, string pharmacyId, string startTime, string endTime,
            int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource)
        {
            try
            {
                // Per-patient form of the drug sum: it also joins T_PATIENT_INFO through
                // HR.DIAGNOSEID and groups by INHOSID, so each row is one admission, drug and
                // price.
                string selSql = "";
                string execSql = "";
                string jmdSql = "";
                string officeSql = "";
                string leeSourceSql = "";

                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();

                #region 组织过滤条件语句
                if (0 == officeType)//全部
                {
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEIDD";
                }
                else if (1 == officeType)//医嘱
                {
                    officeSql = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)//执行
                {
                    officeSql = " AND H.OCCUROFFICEID = :OFFICEID";
                }

                if ("口服" == execType)
                {
                    execSql = " AND H.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    execSql = " AND ( H.EXECTYPE <> '口服' OR H.EXECTYPE IS NULL)";
                }

                if (0 == isJmd)
                {//非麻剧毒
                    jmdSql = " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                }
                else if (1 == isJmd)
                {//麻剧毒
                    jmdSql = " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                }

                //药品来源
                if ("长期" == leechdomSource)
                {
                    leeSourceSql = " AND LEECHSOURCETYPE LIKE '长期%'";
                }
                else if ("临时" == leechdomSource)
                {
                    // Here '临时' maps to NOT LIKE '长期%', the broad form that FindApplyLeechdomInfo
                    // uses only for its third source value. Only two source values are handled in
                    // this method.
                    leeSourceSql = " AND LEECHSOURCETYPE NOT LIKE '长期%'";
                }
                #endregion

                // Sorted by drug and then admission, so all patients for one drug are adjacent.
                // Example: two patients given the same drug at one price yield two rows, each with
                // that patient's own sums.
                selSql = "SELECT H.INHOSID,HR.OFFICEBEDID,H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,TP.PATIENTNAME, TD.TRADENAME  MEDORD,TD.SPECS,H.UNITPRICE, SUM(AMOUNT)  TOTALAMOUNT,SUM(MONEY)  PAYSUM,TF.OFFICE,HR.OFFICEBEDID " +
                                      "FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF,T_PATIENT_INFO TP " +
                                      "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = :SENDLEEMARK AND H.STOREROOMID = :STOREROOMID " +
                                      "AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME  AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                                      "AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID AND HR.DIAGNOSEID = TP.DIAGNOSEID" +
                                      officeSql + execSql + jmdSql + leeSourceSql +
                                      " GROUP BY H.INHOSID,HR.OFFICEBEDID,H.LEECHDOMNO,TP.PATIENTNAME,TD.TRADENAME,TD.SPECS,H.UNITPRICE,TF.OFFICE,HR.OFFICEBEDID ORDER BY H.LEECHDOMNO,H.INHOSID";
                parms.Add(":SENDLEEMARK", sendLeeMark);
                parms.Add(":STOREROOMID", pharmacyId);
                parms.Add(":STARTTIME", Convert.ToDateTime(startTime));
                parms.Add(":ENDTIME", Convert.ToDateTime(endTime));
                parms.Add(":OFFICEID", officeId);

                this.data.ExecuteDataset(selSql, parms, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 查询 未发药的药品汇总信息——明细 
        /// </summary>
        /// <param name="state">0-申请科室,1-医嘱科室,2-执行科室</param>
        /// <param name="leechSourceType">药品来源，长期、临时</param>
        /// <param name="leechdomConfig">临时医嘱包含划价记账药品配置 0-包含 1-不包含</param>
        public DataSet FindNotSendLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig, int leaveHosLeechdom,string LeechdomSign)
        {
            try
            {
                // The time window, pharmacy and office all come from the C_APPLYDRAWLEECHDOM row
                // matched by APPLYID, which must also have SENDMARK 0. If no such row exists the
                // result is empty. SENDLEECHDOMMARK is fixed at 0 in the text rather than passed
                // in.
                string sqlStr = "";
                string officeSql = string.Empty;
                string leeSourceType = string.Empty;
                string leaveHosSql = string.Empty;

                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();

                //按科室类型过滤
                if (0 == state)
                {
                    // Unlike the methods above, the office test compares H against CA.OFFICEID, a
                    // column of the apply row, instead of a bound parameter.
                    officeSql = " AND H.BILLOFOFFICEID = CA.OFFICEID";//申请科室
                }
                else if (1 == state)
                {
                    officeSql = " AND H.BILLOFOFFICEID = CA.OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";//医嘱科室
                }
                else if (2 == state)
                {
                    officeSql = " AND H.OCCUROFFICEID = CA.OFFICEID";//执行科室
                }

                //药品来源
                if (leechSourceType == "长期")
                {
                    leeSourceType = " AND H.LEECHSOURCETYPE LIKE '长期%'";
                }
                else if (leechSourceType == "临时")
                {
                    // For '临时', leechdomConfig "0" keeps only sources prefixed '临时' and "1" keeps
                    // everything not prefixed '长期'. Any other config, or a leechSourceType other
                    // than the two literals, adds no source filter.
                    if ("0" == leechdomConfig)
                    {//按药品经营科室药品标识包含划价记账药品
                        leeSourceType = " AND H.LEECHSOURCETYPE LIKE '临时%'";
                    }
                    else if ("1" == leechdomConfig)
                    {
                        leeSourceType = " AND H.LEECHSOURCETYPE NOT LIKE '长期%'";
                    }
                }

                //出院带药
                if (0 == leaveHosLeechdom)
                {//非出院带药
                    leaveHosSql = " AND H.LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {//出院带药
                    leaveHosSql = " AND H.LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {//全部
                    leaveHosSql = "";
                }

                // Among rows with a non-null TOXICITY, the four LeechdomSign values pick disjoint
                // sets. "1" takes TOXICITY containing '精', '麻' or '毒', and the others exclude
                // those values. "2" takes H.EXECTYPE '口服' outside '大输液'. "3" takes every other
                // H.EXECTYPE outside '大输液'. "4" takes TD.EXECTYPE containing '大输液'.
                if ("1" == LeechdomSign)
                {///一般药品
                    // Has no EXECTYPE condition, so it spans oral, non-oral and '大输液' rows alike,
                    // and sorts by class, name and specification.
                    sqlStr = "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') " +
                             " GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME," +
                             "TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT ORDER " +
                             "BY TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS";
                }
                else if ("2" == LeechdomSign)
                {///普通口服药
                    // The UNION ALL splits on TD.EXECTYPE because NOT LIKE is not true for NULL.
                    // The first branch takes non-null values without '大输液' and the second takes
                    // NULL values, which together mean null or lacking '大输液'. The outer query
                    // regroups the union and sums PAYSUM and AMOUNT, so a key found in both
                    // branches still yields one row; ordering is applied only there.
                    sqlStr = "SELECT LEECHDOMNO,LEECHDOMNO  ITEMNO,UNITPRICE,SUM(PAYSUM)  PAYSUM,LEECHDOMCLASS,LEECHDOMNAME,SPECS,TOXICITY,SUM(AMOUNT)  AMOUNT,PACK,UNIT,MEDORD,CHANGERATIO,INHOSPITALUNIT  " +
                             "FROM( SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND H.EXECTYPE='口服' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                             " AND TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME ," +
                             "TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT " +

                             " UNION ALL " +
                             "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT  " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND H.EXECTYPE='口服' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                             " AND TD.EXECTYPE IS NULL GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME," +
                             "TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT)T GROUP BY LEECHDOMNO,UNITPRICE,LEECHDOMCLASS,LEECHDOMNAME, " +
                             "SPECS,TOXICITY,PACK,UNIT,MEDORD,CHANGERATIO,INHOSPITALUNIT ORDER BY LEECHDOMCLASS,LEECHDOMNAME,SPECS";
                }
                else if ("3" == LeechdomSign)
                {///注射药品
                    // Here the split is on H.EXECTYPE: the first branch takes non-null values
                    // other than '口服' and the second takes NULL ones. Both branches apply the same
                    // null-inclusive TD.EXECTYPE test, written as a single OR condition.
                    sqlStr = "SELECT LEECHDOMNO,LEECHDOMNO  ITEMNO,UNITPRICE,SUM(PAYSUM)  PAYSUM,LEECHDOMCLASS,LEECHDOMNAME,SPECS,TOXICITY,SUM(AMOUNT)  AMOUNT,PACK,UNIT,MEDORD,CHANGERATIO,INHOSPITALUNIT  " +
                             "FROM( SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND H.EXECTYPE<>'口服' AND H.EXECTYPE IS NOT NULL AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                             " AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL) GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME ," +
                             "TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT " +

                             " UNION ALL " +
                             "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT  " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND H.EXECTYPE IS NULL AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                             " AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL) GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME," +
                             "TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT)T GROUP BY LEECHDOMNO,UNITPRICE,LEECHDOMCLASS,LEECHDOMNAME, " +
                             "SPECS,TOXICITY,PACK,UNIT,MEDORD,CHANGERATIO,INHOSPITALUNIT ORDER BY LEECHDOMCLASS,LEECHDOMNAME,SPECS";
                }
                else if ("4" == LeechdomSign)
                {///大输液药品
                    // Tests only the catalog detail's TD.EXECTYPE, so H.EXECTYPE makes no
                    // difference. No union is needed, because LIKE already excludes NULL values.
                    sqlStr = "SELECT H.LEECHDOMNO,H.LEECHDOMNO  ITEMNO,H.UNITPRICE,SUM(H.MONEY)  PAYSUM,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME, " +
                             "TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TD.PACK,TD.UNIT,TD.TRADENAME  MEDORD,TD.CHANGERATIO,TD.INHOSPITALUNIT " +
                             "FROM H_INHOSLEECHDOM_RECORD H,T_CODEX TC,T_CODEX_DETAIL TD,C_APPLYDRAWLEECHDOM  CA WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " + leeSourceType +
                             " AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                             " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                             " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + officeSql + leaveHosSql +
                             " AND TD.EXECTYPE LIKE '%大输液%' AND " +
                             "(TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                             "GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TD.PACK,TD.UNIT,TD.CHANGERATIO,TD.INHOSPITALUNIT ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS";
                }
                // applyId is the only bound value. Every other condition is literal text or a
                // comparison with CA columns.
                parms.Add(":APPLYID", applyId);
                this.data.ExecuteDataset(sqlStr, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
    }
}
