/*
 * Reads and updates clinic charge-detail records for escape-charge marks, and builds the cashier
 * payment report and the price-item charge report from them. Each method builds a fixed SQL text
 * with named placeholders, fills a QueryParameterCollection and hands both to the shared data
 * helper, which either runs a non-query or fills a DataSet. The escape-mark setter writes to the
 * outpatient detail table. For any other type it writes to the inpatient charge table and the
 * temporary order-execution table, using two separate ExecuteNonQuery calls. The report methods
 * read D_DETAIL_ACCOUNT joined to summary, office, user, patient and drug tables. Most failures
 * are rethrown wrapped in LogonException, but the escape-mark setter rethrows a plain Exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Clinic;

using Sylatro.Framework.Common;
namespace EntityDAO.His.Clinic
{
    /// <summary>
    /// 详细帐目数据访问类
    /// </summary>
    public partial class DetailAccountDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// 根据详细帐目Id更新是否逃费标志
        /// </summary>
        /// <param name="DetailAccountID">详细帐目Id</param>
        /// <returns>操作记录数，若小于等于0，说明操作失败</returns>
        public int UpdateEscapeChargeMarkByDetailAccountID(string DetailAccountID)
        {
            string strSql = "";
            try
            {
                // This only clears the mark: the matched row's ESCAPECHARGEMARK becomes 0 whatever
                // it held. Setting it to 1 is done only by SetEscapechargemark in this class.
                strSql = "UPDATE D_DETAIL_ACCOUNT SET ESCAPECHARGEMARK=0 WHERE DETAILACCOUNTID=@DETAILACCOUNTID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@DETAILACCOUNTID", DetailAccountID);
                // The count returned is what the data helper reports for the update, so an unknown
                // DETAILACCOUNTID yields 0, which the doc comment treats as failure.
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                // Any database or parameter error reaches the caller as LogonException, with the
                // original exception kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 根据诊断Id查询未作废的详细帐目
        /// </summary>
        /// <param name="diagnoseId">诊断Id</param>
        /// <returns>详细帐目信息</returns>
        public DataSet FindDetailAccountInfo(string diagnoseId)
        {
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Lines with a CANCELMARK other than 0 are left out, so a diagnosis whose lines
                // are all cancelled yields no rows. The colon-prefixed placeholder matches the
                // name added below.
                string strSql = "SELECT * FROM D_DETAIL_ACCOUNT WHERE DIAGNOSEID = :DIAGNOSEID AND  CANCELMARK = 0";

                parameters.Add(":DIAGNOSEID", diagnoseId);
                data.ExecuteDataset(strSql, parameters, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 设置或取消逃费标志
        /// </summary>
        /// <param name="clinicrecipeid">门诊处方Id或住院Id</param>
        /// <param name="ExeDoctorid">操作人Id</param>
        /// <param name="detailaccountid">详细帐目Id</param>
        /// <param name="isCancel">是否取消逃费</param>
        /// <param name="type">门诊或住院</param>
        public void SetEscapechargemark(string clinicrecipeid, string ExeDoctorid, string detailaccountid, bool isCancel, string type)
        {
            try
            {
                string strSql = string.Empty;
                // The type argument is compared as an exact string. Only "门诊" selects the
                // outpatient table; every other value, null included, takes the inpatient branch.
                if (type == "门诊")
                {
                    // When isCancel is false the mark is set to 1, and when it is true the mark is
                    // set back to 0. The else-if always matches when reached, so strSql is always
                    // assigned in this branch.
                    if (!isCancel)
                    {
                        strSql = " UPDATE D_DETAIL_ACCOUNT SET ESCAPECHARGEMARK = 1 WHERE CLINICRECIPEID = :CLINICRECIPEID  AND DETAILACCOUNTID =:DETAILACCOUNTID ";
                    }
                    else if (isCancel)
                    {
                        strSql = " UPDATE D_DETAIL_ACCOUNT SET ESCAPECHARGEMARK = 0 WHERE CLINICRECIPEID = :CLINICRECIPEID  AND DETAILACCOUNTID =:DETAILACCOUNTID ";
                    }
                }
                else
                {

                    // In the inpatient branch, clinicrecipeid is treated as the inpatient id. It
                    // is bound to INHOSID in both statements, and the matching order-execution
                    // rows are updated along with the charge line.
                    string execSql = string.Empty;
                    if (!isCancel)
                    {
                        strSql = " UPDATE H_INHOSCHARGE_DETAIL SET ESCAPECHARGEMARK = 1 WHERE INHOSID = :CLINICRECIPEID  AND DETAILACCOUNTID =:DETAILACCOUNTID ";
                        // Marking sets ISCHARGE to 3 and stamps the operator id and the operation
                        // time on the order-execution row.
                        execSql = "update C_TEMPMEDORDEXEC set ISCHARGE = 3,TAKEOPERATORID = :ExeDoctorid,TAKEOPERATTIME = :TAKEOPERATTIME where DETAILACCOUNTID=:DETAILACCOUNTID and INHOSID=:INHOSID";
                    }
                    else if (isCancel)
                    {
                        strSql = " UPDATE H_INHOSCHARGE_DETAIL SET ESCAPECHARGEMARK = 0 WHERE INHOSID = :CLINICRECIPEID  AND DETAILACCOUNTID =:DETAILACCOUNTID ";
                        // Cancelling sets ISCHARGE back to 1 and clears the operator and time. The
                        // :ExeDoctorid and :TAKEOPERATTIME parameters are still bound below, but
                        // this text does not use them.
                        execSql = "update C_TEMPMEDORDEXEC set ISCHARGE = 1,TAKEOPERATORID = '',TAKEOPERATTIME = NULL where DETAILACCOUNTID=:DETAILACCOUNTID and INHOSID=:INHOSID";
                    }

                    // The current time is formatted to a minute-precision string and parsed back,
                    // which drops seconds and fractions. For example, 14:35:27.8 becomes 14:35:00.
                    DateTime dt = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    QueryParameterCollection execParameters = new QueryParameterCollection();
                    execParameters.Add(":ExeDoctorid", ExeDoctorid);
                    execParameters.Add(":TAKEOPERATTIME", dt);
                    execParameters.Add(":DETAILACCOUNTID", detailaccountid);
                    execParameters.Add(":INHOSID", clinicrecipeid);
                    // The order-execution update is sent as its own call, before the charge-detail
                    // update at the end of the method.
                    data.ExecuteNonQuery(execSql, execParameters);
                }

                // Both branches share this collection. For outpatients the value fills the
                // CLINICRECIPEID filter; for inpatients the same :CLINICRECIPEID name fills the
                // INHOSID filter.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":CLINICRECIPEID", clinicrecipeid);
                parameters.Add(":DETAILACCOUNTID", detailaccountid);
                data.ExecuteNonQuery(strSql, parameters);

            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this rethrows a plain Exception that carries only
                // the message, without the original exception attached.
                throw new Exception(ex.Message);
            }

        }


        /// <summary>
        /// 交款报表计算统计
        /// </summary>
        /// <param name="operatorID">操作员编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>统计结果</returns>
        public DataSet FindSumMoneyOperatorID(string operatorID, DateTime startTime, DateTime endTime)
        {
            // This is read before the try block, so any exception from this lookup is not wrapped
            // in LogonException.
            string isReportRegisterFee = SystemInfo.SystemConfigs["门诊交款报表是否统计挂号费用"].DefaultValue; //4.1~
            string strSql = "";
            DataSet ds = new DataSet();
            try
            {
                // When the setting is "1", only D_DETAIL_ACCOUNT is summed and REGISTERFEE is the
                // constant 0. Any other value adds registration income from T_REGISTER_INFO.
                if (isReportRegisterFee == "1")               //4.1~
                {
                    strSql = "SELECT OPERATORID,COALESCE(SUM(MONEY),0) AS MONEY,COALESCE(SUM(SELFMONEY),0) AS SELFMONEY,0 AS REGISTERFEE "
                    + "FROM D_DETAIL_ACCOUNT WHERE OPERATEDATE >:STARTTIME AND OPERATEDATE <=:ENDTIME AND OPERATORID = :OPERATORID GROUP BY OPERATORID";
                }
                else
                {
                    // The detail table and T_REGISTER_INFO are summed separately, stacked with
                    // UNION ALL, and summed again per operator. For example, detail MONEY 120 plus
                    // a registration row with REGISTERFEE 5, EXAMINEMONEY 3 and CASECOST 2 gives
                    // one row with MONEY 120 and REGISTERFEE 10. In both forms the window excludes
                    // startTime and includes endTime. An operator with no rows in either table in
                    // that window gets no row at all, not zeros.
                    strSql = " SELECT OPERATORID,COALESCE(SUM(MONEY),0) AS MONEY,COALESCE(SUM(SELFMONEY),0) AS SELFMONEY,COALESCE(SUM(REGISTERFEE),0) AS REGISTERFEE "
                                      + " FROM (  SELECT OPERATORID,COALESCE(SUM(MONEY),0) AS MONEY,COALESCE(SUM(SELFMONEY),0) AS SELFMONEY,0 AS REGISTERFEE "
                                      + " FROM D_DETAIL_ACCOUNT"
                                      + " WHERE OPERATEDATE >:STARTTIME AND OPERATEDATE <=:ENDTIME AND OPERATORID=:OPERATORID "
                                      + " GROUP BY OPERATORID "
                                      + " UNION ALL "
                                      + " SELECT OPERATORID,0 AS MONEY,0 AS SELFMONEY,COALESCE(SUM(REGISTERFEE + EXAMINEMONEY + CASECOST),0) AS REGISTERFEE "
                                      + " FROM T_REGISTER_INFO"
                                      + " WHERE OPERATEDATE >:STARTTIME AND OPERATEDATE <=:ENDTIME AND OPERATORID=:OPERATORID"
                                      + " GROUP BY OPERATORID) T "
                                      + " GROUP BY OPERATORID";
                }
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                parameters.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按价表项目统计报表的查询
        /// </summary>
        /// <param name="officeID">科室编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="itemID">价表项目编号</param>
        /// <returns>返回按价表项目统计表</returns>
        public DataSet FindChargeInfoByChargeItem(string officeID, string startTime, string endTime, string itemID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection parameters;

                // When officeID is "全部", the register-office filter is dropped; when itemID is
                // "全部", the item filter is dropped. The four SQL texts differ only in those two
                // conditions. T_OFFICE is joined twice: alias B gives the register office
                // (REOFFICE) and alias A the executing office (EXEOFFICE). Grouping goes down to
                // unit price, so one item charged at both 2.00 and 2.50 yields two rows, each with
                // its own CHARGECOUNT and MONEY.
                if (officeID == "全部")
                {
                    if (itemID == "全部")
                    {
                        // 项目ID按汇总表查找
                        strSql = " SELECT B.OFFICE as REOFFICE,A.OFFICE as EXEOFFICE , D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.UNITPRICE,SUM(AMOUNT) AS CHARGECOUNT,SUM(MONEY)  AS MONEY "
                            + " FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_OFFICE B, T_OFFICE A "
                             + " WHERE D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID "
                            + " AND D_DETAIL_ACCOUNT.OPERATEDATE>=@STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <=@ENDTIME "
                            + " AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = B.OFFICEID  and A.OFFICEID  = D_DETAIL_ACCOUNT.EXECOFFICEID "
                            + " GROUP BY B.OFFICE,A.OFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE "
                            + " ORDER BY B.OFFICE,SUMMARY ,REPORTITEM,CHARGEITEM";
                    }
                    else
                    {
                        // 项目ID按价表项目表查找
                        strSql = " SELECT B.OFFICE as REOFFICE,A.OFFICE as EXEOFFICE ,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE,SUM(AMOUNT) AS CHARGECOUNT,SUM(MONEY)  AS MONEY "
                             + " FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_OFFICE B, T_OFFICE A "
                            + " WHERE D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID "
                            + " AND D_DETAIL_ACCOUNT.OPERATEDATE>=@STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <=@ENDTIME "
                            + " AND D_SUMMARY_INFO.ITEMID = @ITEMID AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = B.OFFICEID and A.OFFICEID  = D_DETAIL_ACCOUNT.EXECOFFICEID "
                            + " GROUP BY B.OFFICE,A.OFFICE,"
                            + " D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE"
                            + " ORDER BY B.OFFICE,SUMMARY ,REPORTITEM,CHARGEITEM";
                    }
                    // @ITEMID is bound even when the chosen text has no item condition. The date
                    // strings are parsed with Convert.ToDateTime, so an unparsable string throws
                    // and reaches the caller as LogonException. Both ends of the range are
                    // inclusive here, unlike in FindSumMoneyOperatorID.
                    parameters = new QueryParameterCollection(3);
                    parameters.Add("@STARTTIME", Convert.ToDateTime(startTime));
                    parameters.Add("@ENDTIME", Convert.ToDateTime(endTime));
                    parameters.Add("@ITEMID", itemID);
                    // The result table is named H_INHOSCHARGE_DETAIL even though the rows come
                    // from D_DETAIL_ACCOUNT, so callers find it under that name.
                    data.ExecuteDataset(strSql, parameters, ds, "H_INHOSCHARGE_DETAIL");
                }
                else
                {
                    if (itemID == "全部")
                    {
                        // 项目ID按汇总表查找
                        strSql = " SELECT B.OFFICE as REOFFICE,A.OFFICE as EXEOFFICE ,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE,SUM(AMOUNT) AS CHARGECOUNT,SUM(MONEY)  AS MONEY  "
                            + " FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_OFFICE B, T_OFFICE A "
                            + " WHERE D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID "
                            + " AND D_DETAIL_ACCOUNT.OPERATEDATE>=@STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <=@ENDTIME "
                            + " AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = @OFFICEID AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = B.OFFICEID and A.OFFICEID  = D_DETAIL_ACCOUNT.EXECOFFICEID "
                            + " GROUP BY B.OFFICE,A.OFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE "
                            + " ORDER BY B.OFFICE,SUMMARY ,REPORTITEM,CHARGEITEM";
                    }
                    else
                    {
                        // 项目ID按价表项目表查找
                        strSql = " SELECT B.OFFICE as REOFFICE,A.OFFICE as EXEOFFICE ,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE,SUM(AMOUNT) AS CHARGECOUNT,SUM(MONEY)  AS MONEY  "
                            + " FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_OFFICE B, T_OFFICE A "
                            + " WHERE D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID "
                            + " AND D_DETAIL_ACCOUNT.OPERATEDATE>=@STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <=@ENDTIME "
                            + " AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = @OFFICEID AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = B.OFFICEID and A.OFFICEID  = D_DETAIL_ACCOUNT.EXECOFFICEID "
                            + " AND D_SUMMARY_INFO.ITEMID = @ITEMID "
                            + " GROUP BY B.OFFICE,A.OFFICE,"
                            + " D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.UNITPRICE"
                            + " ORDER BY B.OFFICE,SUMMARY ,REPORTITEM,CHARGEITEM";
                    }
                    // These are the same parameters as the all-office case plus @OFFICEID. It is
                    // compared with REGISTEROFFICEID, not with the executing office.
                    parameters = new QueryParameterCollection(4);
                    parameters.Add("@OFFICEID", officeID);
                    parameters.Add("@STARTTIME", Convert.ToDateTime(startTime));
                    parameters.Add("@ENDTIME", Convert.ToDateTime(endTime));
                    parameters.Add("@ITEMID", itemID);
                    data.ExecuteDataset(strSql, parameters, ds, "H_INHOSCHARGE_DETAIL");
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 查询交款记录
        /// </summary>
        /// <param name="OperatorID">操作员编号</param>
        /// <param name="accountsDate">起始日期</param>
        /// <param name="detailAccountData">详细帐目</param>
        /// <param name="ecipeMedicineData">处方药品</param>
        /// <returns>交款记录汇总</returns>
        public DataSet FindChargeInfoByAccountsDate(string OperatorID, DateTime accountsDate, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData) //4.4
        {
            DataSet ds = new DataSet();
            try
            {
                // The first query builds one summary row per invoice, diagnosis, operate time and
                // recipe. It covers this operator's uncancelled lines with BALANCESTATE 1 or 3
                // entered strictly after accountsDate, newest invoice first. Inner joins drop any
                // line whose patient, office, item, doctor or charge kind has no match.
                // ESCAPECHARGEMARK is summed, so with marks of 0 or 1 a value of 2 means two lines
                // in that group are marked.
                string sqlStr = " SELECT A.INVOICEID,A.DIAGNOSEID,SUM(A.MONEY) AS MONEY,SUM(A.SELFMONEY) AS SELFMONEY,A.OPERATEDATE,A.CLINICRECIPEID,"
                              + "  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,sum(ESCAPECHARGEMARK) as ESCAPECHARGEMARK,"
                              + "COALESCE(SUM(A.BILLFEE),0) AS BILLFEE,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " //4.0~3  //4.1~1
                              + " FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND " //4.4
                              + " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.OPERATORID = :OPERATORID AND CANCELMARK=0 AND (A.BALANCESTATE = 1 OR A.BALANCESTATE = 3) " //4.0~3
                              + " AND C.OFFICEID=A.REGISTEROFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID " //4.4
                              + " AND A.OPERATEDATE > :ACCOUNTSDATE AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " //4.4
                              + " GROUP BY A.INVOICEID,A.DIAGNOSEID,A.OPERATEDATE,A.CLINICRECIPEID,B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " //4.4   //4.1~2  
                              + " ORDER BY A.INVOICEID  DESC "; //4.4
                // This one collection serves all three queries, which use only :OPERATORID and
                // :ACCOUNTSDATE.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OPERATORID", OperatorID);
                parameters.Add(":ACCOUNTSDATE", accountsDate);
                data.ExecuteDataset(sqlStr, parameters, ds);

                // The second query returns the same operator, date, cancel and balance-state
                // selection line by line. EXISTINGAMOUNT and OLDMONEY start equal to AMOUNT and
                // MONEY, ORDERID is the constant '0' and PITCHON is the constant 'true'. The joins
                // also require a matching invoice item for the line's summary entry.
                sqlStr = " SELECT ESCAPECHARGEMARK,A.OFFICE,'0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,"
                      + "  D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,"
                      + "  D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY ,D_DETAIL_ACCOUNT.MONEY AS OLDMONEY,D_DETAIL_ACCOUNT.DIAGNOSEID,"
                      + "  D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID,"
                      + "  D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.REGISTERID,"
                      + "  D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID,"
                      + "  D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,"
                      + "  D_DETAIL_ACCOUNT.CASHDEFRAY,D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,T_USERS.USERNAME AS DOCTOR,T_USERS.CODENO AS DOCTORCODENO,B.OFFICE as REGISTEROFFICE,"
                      + "  D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.ECIPENUM,D_DETAIL_ACCOUNT.SICKTYPEID,D_DETAIL_ACCOUNT.MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.CODENO,D_DETAIL_ACCOUNT.CLINICRECIPEID,'true' as PITCHON "
                      + " FROM T_OFFICE A,T_OFFICE B,D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_USERS,T_CLINICINVOICEITEM"
                      + " WHERE D_DETAIL_ACCOUNT.OPERATORID = :OPERATORID AND D_DETAIL_ACCOUNT.OPERATEDATE > :ACCOUNTSDATE AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 AND (D_DETAIL_ACCOUNT.BALANCESTATE = 1 OR D_DETAIL_ACCOUNT.BALANCESTATE = 3)"
                      + " AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID";   //4.3  
                DetailAccountData detail = new DetailAccountData();
                // Rows go into the typed DetailAccountData under the table name D_DETAIL_ACCOUNT.
                // Each out parameter is assigned only after its query has succeeded, and a failure
                // throws instead.
                data.ExecuteDataset(sqlStr, parameters, detail, "D_DETAIL_ACCOUNT");
                detailAccountData = detail;

                // The third query lists drug lines in two parts joined by UNION ALL. Unsent lines
                // (SENDLEECHDOMMARK 0) keep their stored TOTALMONEY and require CANCELMARK 0 on
                // the detail line. Sent lines (SENDLEECHDOMMARK 1) have no cancel filter, pass
                // through DISTINCT, and get TOTALMONEY recomputed as EXISTINGAMOUNT times
                // UNITPRICE. For example, EXISTINGAMOUNT 3 at 1.5 gives 4.5, while OLDMONEY keeps
                // the stored total. PACKAMOUNT is AMOUNT divided by CHANGERATIO, so 20 units at
                // ratio 10 give 2 packs.
                sqlStr = "SELECT A.AMOUNT AS EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO AS LEECHDOMNO,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO "
               + " FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL "
               + " WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATORID = :OPERATORID AND C.OPERATEDATE > :ACCOUNTSDATE AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3) "
               + " UNION ALL "
               + " SELECT DISTINCT * FROM ("
               + "SELECT A.EXISTINGAMOUNT,A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.EXISTINGAMOUNT*A.UNITPRICE AS TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO "
               + " FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL "
               + " WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATORID = :OPERATORID AND C.OPERATEDATE > :ACCOUNTSDATE AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3) AND A.SENDLEECHDOMMARK=1 )t ";
                EcipeMedicineData medicine = new EcipeMedicineData();
                // Drug rows go into EcipeMedicineData under the table name D_ECIPE_MEDICINE.
                data.ExecuteDataset(sqlStr, parameters, medicine, "D_ECIPE_MEDICINE");
                ecipeMedicineData = medicine;

                // Only the invoice summary is returned directly; the line and drug tables reach
                // the caller through the out parameters.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
    }
}
