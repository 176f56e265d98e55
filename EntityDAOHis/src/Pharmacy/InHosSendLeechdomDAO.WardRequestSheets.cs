/*
 * Reads ward request-sheet data from P_INHOSSENDLEECHDOM dispensing rows through the class's data
 * object. Three queries match an apply ID and an exact OPERATEDATE, keep only LEECHDOMSTATE 0, and
 * split on TOXICITY. SyyFindApplyIdSendLeeInfo leaves out drugs whose TOXICITY contains 精, 麻 or 毒.
 * The two Jmd queries keep only those drugs: one sums per drug, the other lists per patient. An
 * execType of 口服 or 非口服 adds a usage filter; FindSendInfusionSummary counts infusions per patient
 * and configuration batch within an audit-time window, and all failures are rethrown as
 * LogonException.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;


namespace EntityDAO.His.Pharmacy
{
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// 按请领单 执行时间查询请领单药品信息
        /// </summary>
        /// <param name="applyId">请领单号</param>
        /// <param name="sendTime">执行时间</param>
        /// <param name="leechdomSource">医嘱类型（长期/临时）</param>
        /// <param name="execType">用法（口服/非口服）</param>
        /// <returns></returns>
        public DataSet SyyFindApplyIdSendLeeInfo(string applyId, DateTime sendTime,string leechdomSource, string execType)
        {
            try
            {
                string sql = string.Empty;

                DataSet myDataSet = new DataSet();

                QueryParameterCollection myParam = new QueryParameterCollection();
                string exectedSql = string.Empty;
                string leechdomstateSql = string.Empty;

                string outerSelectSql = string.Empty;
                string outerGroupSql = string.Empty;
                // exectedSql filters on CE.EXECTYPE from the order-execution table.
                // leechdomstateSql filters on P.EXECTYPE for the union branch that has no CE
                // alias. Any other execType, null included, leaves both empty and adds no usage
                // filter.
                if ("口服" == execType)
                {
                    exectedSql += " AND CE.EXECTYPE = '口服'";
                    leechdomstateSql = " AND P.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    exectedSql += " AND CE.EXECTYPE != '口服'";
                    leechdomstateSql = " AND P.EXECTYPE != '口服'";
                }
                // 长期 builds one grouped query. 临时 wraps a UNION ALL in an outer regroup. Any other
                // leechdomSource leaves sql, outerSelectSql and outerGroupSql empty, so
                // ExecuteDataset receives empty command text.
                if ("长期" == leechdomSource)
                {
                    // Joins each dispensing row to its long-term execution on INHOSID,
                    // DETAILACCOUNTID and CURRENTINHOSMARK, then to the order by PARENTNO and
                    // CHILDNO. AMOUNT is summed per patient, drug, frequency, dose and unit price,
                    // and ordered by bed, then diagnose ID. The leading \t on each fragment is the
                    // only whitespace between tokens such as :SENDTIME and AND, so dropping it
                    // fuses them.
                    sql = "SELECT P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,SUM(P.AMOUNT) AS AMOUNT,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE "
                        + "FROM P_INHOSSENDLEECHDOM AS P,C_LONGTERMMEDORD AS CL,C_LTMEDORDEXEC AS CE,"
                            + "\tH_INHOS_RECORD AS H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL AS TX,C_PERFORMFREQ,S_CHARGE_KIND AS S "
                        + "WHERE P.LEECHDOMSTATE = 0 AND P.OPERATEDATE = :SENDTIME"
                            + "\tAND P.INHOSID = CE.INHOSID AND P.DETAILACCOUNTID = CE.DETAILACCOUNTID AND P.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND CL.INHOSID = CE.INHOSID AND CL.PARENTNO = CE.PARENTNO AND CL.CHILDNO = CE.CHILDNO AND CL.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND P.INHOSID = H.INHOSID " 
                            + "\tAND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                            + "\tAND P.LEECHDOMNO = TX.LEECHDOMDETAILNO"
                            + "\tAND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO"
                            + "\tAND CL.FREQID = C_PERFORMFREQ.FREQID"
                            + "\tAND H.FEETYPEID = S.CHARGEKINDID"
                            + "\tAND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%'"
                            + "\tAND P.APPLYID = :APPLYID " + exectedSql + " GROUP BY P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE ORDER BY H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID";
                }
                else if ("临时" == leechdomSource)
                {
                    // Opens a derived table that outerGroupSql closes. It re-sums AMOUNT so that
                    // matching rows from both union branches merge.
                    outerSelectSql = "SELECT INHOSID,OFFICEBEDID,DIAGNOSEID,PATIENTNAME,SEX,AGE,"
                                        + "\tTRADENAME,SPECS,PERFORMFREQ,EXECTYPE,DOSE,SUM(AMOUNT) AS AMOUNT,DOSEUNIT,CHARGEKIND,UNITPRICE FROM (";
                    // Same shape as the long-term query, but over C_TEMPMEDORD and
                    // C_TEMPMEDORDEXEC; it has no ORDER BY because ordering is applied by the
                    // outer query.
                    sql = "SELECT P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,SUM(P.AMOUNT) AS AMOUNT,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE FROM P_INHOSSENDLEECHDOM AS P,C_TEMPMEDORD AS CL,C_TEMPMEDORDEXEC AS CE, "
                            + "H_INHOS_RECORD AS H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL AS TX,C_PERFORMFREQ,S_CHARGE_KIND AS S "
                        + "WHERE P.LEECHDOMSTATE = 0 AND P.OPERATEDATE = :SENDTIME AND P.INHOSID = CE.INHOSID AND P.DETAILACCOUNTID = CE.DETAILACCOUNTID "
                            +"AND P.CURRENTINHOSMARK = CE.CURRENTINHOSMARK "
                            + "AND CL.INHOSID = CE.INHOSID AND CL.PARENTNO = CE.PARENTNO AND CL.CHILDNO = CE.CHILDNO "
                            +"AND CL.CURRENTINHOSMARK = CE.CURRENTINHOSMARK AND P.INHOSID = H.INHOSID  AND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID "
                            + "AND P.LEECHDOMNO = TX.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO "
                            + "AND CL.FREQID = C_PERFORMFREQ.FREQID AND H.FEETYPEID = S.CHARGEKINDID "
                            + "AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%' AND P.APPLYID = :APPLYID " 
                            + exectedSql + " GROUP BY P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE";

                    // UNION ALL keeps duplicate rows, so amounts from both branches survive to be
                    // added outside. Both branches must list the same number of columns in the
                    // same order.
                    sql = sql + " UNION ALL ";

                    // Covers dispensing rows with no order-execution join, those whose
                    // LEECHSOURCETYPE starts with 划价 or is empty. Literal '' and 0 fill
                    // PERFORMFREQ, EXECTYPE, DOSE and DOSEUNIT to line up with the first branch.
                    // The usage filter therefore goes on P.EXECTYPE.
                    sql = sql + " SELECT P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,'' PERFORMFREQ,'' EXECTYPE,"
                            + "\t0 DOSE,SUM(P.AMOUNT) AS AMOUNT,'' DOSEUNIT,S.CHARGEKIND,P.UNITPRICE FROM P_INHOSSENDLEECHDOM AS P, "
                            + "H_INHOS_RECORD AS H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL AS TX,S_CHARGE_KIND AS S "
                            + "WHERE P.LEECHDOMSTATE = 0 AND P.OPERATEDATE = :SENDTIME AND P.INHOSID = H.INHOSID  AND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID "
                            + "AND P.LEECHDOMNO = TX.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO "
                            + "AND H.FEETYPEID = S.CHARGEKINDID "
                            + "AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%' AND P.APPLYID = :APPLYID "
                            + "AND (P.LEECHSOURCETYPE LIKE '划价%' OR P.LEECHSOURCETYPE='') "
                            + leechdomstateSql + " GROUP BY P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
                            + "\tTX.TRADENAME,TX.SPECS,S.CHARGEKIND,P.UNITPRICE";
                    // Rows merge only when every key matches. For example, an order row with DOSE
                    // 2 and AMOUNT 3 stays apart from a 划价 row of AMOUNT 1 for the same drug,
                    // because that row's DOSE is 0.
                    outerGroupSql = " ) PP  GROUP BY INHOSID,OFFICEBEDID,DIAGNOSEID,PATIENTNAME,SEX,AGE,"
                                        + "\tTRADENAME,SPECS,PERFORMFREQ,EXECTYPE,CHARGEKIND,DOSEUNIT,UNITPRICE,DOSE ORDER BY OFFICEBEDID,DIAGNOSEID";

                }
                // Both parameters are bound by name, so one binding serves each placeholder, which
                // appears once per branch in the 临时 text.
                myParam.Add(":APPLYID", applyId);
                myParam.Add(":SENDTIME", sendTime);
                // The prefix's opening parenthesis is closed only by outerGroupSql, so the three
                // parts must be joined in this order. For 长期 both wrappers are empty.
                data.ExecuteDataset(outerSelectSql + sql + outerGroupSql, myParam, myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按请领单 汇总剧毒麻药
        /// </summary>
        /// <param name="applyId">请领单号</param>
        /// <param name="sendTime">执行时间</param>
        /// <param name="execType">用法（口服/非口服）</param>
        /// <returns></returns>
        public DataSet SyyFindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime,string execType)
        {
            try
            {
                string execTypeSql = string.Empty;
                string sql = string.Empty;

                DataSet myDataSet = new DataSet();

                QueryParameterCollection myParam = new QueryParameterCollection();

                // Filters P.EXECTYPE directly because this query joins no order-execution table.
                if ("口服" == execType)
                {
                    execTypeSql = " AND P.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    execTypeSql = " AND P.EXECTYPE != '口服'";
                }
                // Keeps rows whose LEECHSOURCETYPE starts with 长期 or 临时 and whose TOXICITY marks a
                // controlled drug. It sums AMOUNT and MONEY per drug along with its class, retail
                // price and unit. APPLYID is a group key but is fixed by the parameter, so there
                // is one row per drug. execTypeSql supplies its own leading space after the
                // closing parenthesis.
                sql = "SELECT P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,"
                                    + "TD.RETAILPRICE,TD.UNIT,SUM(P.AMOUNT) AS AMOUNT,SUM(P.MONEY) AS MONEY "
                      + "FROM P_INHOSSENDLEECHDOM AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD "
                      + "WHERE (P.LEECHSOURCETYPE like '长期%' OR P.LEECHSOURCETYPE like '临时%')" + execTypeSql + " AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME AND P.LEECHDOMSTATE = 0"
                             + "\tAND P.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                             + "\tAND TC.LEECHDOMNO = TD.LEECHDOMNO AND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%') "
                      + "GROUP BY P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,"
                                + "TD.RETAILPRICE,TD.UNIT";


                myParam.Add(":APPLYID", applyId);
                myParam.Add(":SENDTIME", sendTime);

                data.ExecuteDataset(sql, myParam, myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按请领单 剧毒麻药明细
        /// </summary>
        /// <param name="applyId">请领单号</param>
        /// <param name="sendTime">执行时间</param>
        /// <param name="execType">用法（口服/非口服）</param>
        /// <returns></returns>
        public DataSet SyyFindJmdApplyIdSendLeeInfo(string applyId, DateTime sendTime,string execType)
        {
            try
            {
                string sql = string.Empty;

                DataSet myDataSet = new DataSet();

                QueryParameterCollection myParam = new QueryParameterCollection();
                string exectedSql = string.Empty;
                if ("口服" == execType)
                {
                    exectedSql = " AND CE.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    exectedSql = " AND CE.EXECTYPE != '口服'";
                }
                // The inner union selects raw P.AMOUNT from both the long-term and the temporary
                // branch, each carrying exectedSql because both join CE. The outer query then sums
                // per patient, drug, frequency, dose, price and usage. For example, two long-term
                // rows of 1 and one temporary row of 1 with equal keys give AMOUNT 3. Rows are
                // ordered by bed, then diagnose ID.
                sql = "SELECT INHOSID,OFFICEBEDID,DIAGNOSEID,PATIENTNAME,SEX,AGE,TRADENAME,SPECS,PERFORMFREQ,"
                        + "\tDOSE,SUM(AMOUNT) AS AMOUNT,DOSEUNIT,CHARGEKIND,UNITPRICE,EXECTYPE FROM (SELECT P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE, " 
                            + "TX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,P.AMOUNT,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE "
                        + "FROM P_INHOSSENDLEECHDOM AS P,C_LONGTERMMEDORD AS CL,C_LTMEDORDEXEC AS CE,"
                            + "\tH_INHOS_RECORD AS H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL AS TX,C_PERFORMFREQ,S_CHARGE_KIND AS S "
                        + "WHERE P.LEECHDOMSTATE = 0 AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME"
                            + "\tAND P.INHOSID = CE.INHOSID AND P.DETAILACCOUNTID = CE.DETAILACCOUNTID AND P.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND CL.INHOSID = CE.INHOSID AND CL.PARENTNO = CE.PARENTNO AND CL.CHILDNO = CE.CHILDNO AND CL.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND P.INHOSID = H.INHOSID"
                            + "\tAND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                            + "\tAND P.LEECHDOMNO = TX.LEECHDOMDETAILNO"
                            + "\tAND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO"
                            + "\tAND CL.FREQID = C_PERFORMFREQ.FREQID"
                            + "\tAND H.FEETYPEID = S.CHARGEKINDID"
                            + "\tAND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%')"
                            + exectedSql + " UNION ALL SELECT P.INHOSID,H.OFFICEBEDID,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE, "
                              + "TX.TRADENAME,TX.SPECS,C_PERFORMFREQ.PERFORMFREQ,CE.EXECTYPE,"
                            + "\tCL.DOSE,P.AMOUNT,CL.DOSEUNIT,S.CHARGEKIND,P.UNITPRICE "
                       + "FROM P_INHOSSENDLEECHDOM AS P,C_TEMPMEDORD AS CL,C_TEMPMEDORDEXEC AS CE,"
                            + "\tH_INHOS_RECORD AS H,T_PATIENT_INFO,T_CODEX,T_CODEX_DETAIL AS TX,C_PERFORMFREQ,S_CHARGE_KIND AS S "
                        + "WHERE P.LEECHDOMSTATE = 0 AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME"
                            + "\tAND P.INHOSID = CE.INHOSID AND P.DETAILACCOUNTID = CE.DETAILACCOUNTID AND P.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND CL.INHOSID = CE.INHOSID AND CL.PARENTNO = CE.PARENTNO AND CL.CHILDNO = CE.CHILDNO AND CL.CURRENTINHOSMARK = CE.CURRENTINHOSMARK"
                            + "\tAND P.INHOSID = H.INHOSID"
                            + "\tAND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                            + "\tAND P.LEECHDOMNO = TX.LEECHDOMDETAILNO"
                            + "\tAND T_CODEX.LEECHDOMNO = TX.LEECHDOMNO"
                            + "\tAND CL.FREQID = C_PERFORMFREQ.FREQID"
                            + "\tAND H.FEETYPEID = S.CHARGEKINDID"
                            + "\tAND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%')"
                            + exectedSql + " )T GROUP BY INHOSID,OFFICEBEDID,DIAGNOSEID,PATIENTNAME,SEX,AGE,"
                        + "TRADENAME,SPECS,PERFORMFREQ,"
                        + "\tDOSE,DOSEUNIT,CHARGEKIND,UNITPRICE,EXECTYPE ORDER BY OFFICEBEDID,DIAGNOSEID";

                // One binding per name serves the placeholders repeated in both union branches.
                myParam.Add(":APPLYID", applyId);
                myParam.Add(":SENDTIME", sendTime);

                data.ExecuteDataset(sql, myParam, myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按审核时间、执行科室、开单科室 汇总病人各配置批次的输液数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">执行科室编码</param>
        /// <param name="officeId">开单科室编码</param>
        /// <returns>病人、配置批次及输液数</returns>
        public DataSet FindSendInfusionSummary(string startTime, string endTime, string pharmacyId, string officeId)
        {
            string pharmacy = string.Empty;
            string execoffice = string.Empty;
            string sql = string.Empty;
            DataSet myDataSet = new DataSet();

            QueryParameterCollection myParam = new QueryParameterCollection();
            try
            {
                // Only string.Empty skips a filter. A null pharmacyId or officeId is not equal to
                // it, so the filter is added and bound to null.
                if (string.Empty == pharmacyId)
                {
                    pharmacy = " ";
                }
                else
                {
                    pharmacy = " and A.EXECOFFICEID  =@pharmacyId ";
                }
                if (string.Empty == officeId)
                {
                    execoffice = " ";
                }
                else
                {
                    execoffice = " and  A.BILLOFOFFICEID  = @OFFICEID  ";
                }

                // NUM counts distinct INHOSID, PARENTNO and EXECTIMES concatenations built with
                // CHAR, so several drug rows of one order group at one execution time count once;
                // two rows with parentno 5 and exectimes 1 give NUM 1. Only 第一批 to 第四批 are kept. F
                // gives the patient's ward. O and T only require the execution and billing offices
                // to exist in T_OFFICE. Placeholders here use @ rather than :.
                sql = " SELECT A.INHOSID,CONFIGBATCH,F.OFFICE  科室,H.OFFICEBEDID 床号,PATIENTNAME 姓名 , count(distinct(A.INHOSID||CHAR(parentno)||CHAR(exectimes)))   NUM "                
                         + "  FROM C_LTMEDORDEXEC A,T_OFFICE O,T_OFFICE T,H_INHOS_RECORD H,T_OFFICE F,T_PATIENT_INFO P "
                         + " WHERE A.INHOSID=H.INHOSID AND H.INHOSOFFICEID=F.OFFICEID AND P.DIAGNOSEID=H.DIAGNOSEID  AND O.OFFICEID=A.EXECOFFICEID AND T.OFFICEID=A.BILLOFOFFICEID "
                         + pharmacy + " " + execoffice + "  AND A.AUDITINGDATE >=@STARTTIME "
                         + " AND A.AUDITINGDATE <=@ENDTIME AND ( CONFIGBATCH='第一批'  OR CONFIGBATCH='第二批' OR CONFIGBATCH=  '第三批' OR CONFIGBATCH='第四批') "
                         + " GROUP BY A.INHOSID,CONFIGBATCH,F.OFFICE,H.OFFICEBEDID,PATIENTNAME ";

                // startTime and endTime are bound as strings and both bounds are inclusive on
                // AUDITINGDATE. All four parameters are added even when the office filters are
                // left out of the text.
                myParam.Add("@STARTTIME", startTime);
                myParam.Add("@ENDTIME", endTime);
                myParam.Add("@OFFICEID", officeId);
                myParam.Add("@pharmacyId", pharmacyId);

                // Returns the value ExecuteDataset returns, whereas the other methods return the
                // DataSet they passed in.
                return data.ExecuteDataset(sql, myParam, myDataSet);
            }
            catch (Exception ex)
            {
                // Failures are rethrown as LogonException, keeping the original as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
