/*
 * Reads and updates clinic charge lines in D_DETAIL_ACCOUNT. It lists settled charges together
 * with registration fees for one diagnose ID, counts and sums lines in BALANCESTATE 0, stamps
 * lines with an invoice or moves a whole invoice to a new state, and builds several date-range
 * reports. Each method builds SQL text and a QueryParameterCollection, then hands both to
 * this.data through ExecuteDataset, ExecuteScalar or ExecuteNonQuery. The methods are independent
 * and share no state beyond that data object. Most of them rethrow any failure as a LogonException
 * carrying the original message; QueryApplyPatientInfo and FindCheckWorkInfo let exceptions pass
 * through unwrapped.
 */
namespace EntityDAO.His.Clinic
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Data;

    public partial class DetailAccountDAO : IEntityDAO
    {
        public DataSet FindByUnifiedBalanceDiagnoseID(string diagnoseID)
        {
            try
            {
                string cmdText = string.Empty;
                DataSet dataset = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // The inner query joins two branches. Branch 1 holds detail lines in BALANCESTATE
                // 2 that are not cancelled. Branch 2 holds the matching registration row, with a
                // fee of REGISTERFEE+EXAMINEMONEY+CASECOST+CHECKFEE+BESPEAKMONEY; that sum is null
                // if any part is null, so COALESCE turns it into 0. The outer GROUP BY merges
                // lines that share invoice, summary, operate date and balance info, and sums their
                // money. For example, two lines of 10 and 5 on the same invoice and summary become
                // one row with MONEY 15. Branch 1 uses inner joins, so a line with no matching
                // office, doctor or summary is dropped. Branch 2 uses LEFT JOINs, so its row is
                // kept with a null OFFICE or USERNAME.
                cmdText = " SELECT CLINICMARK,PATIENTNAME,OFFICE,USERNAME,INVOICEID,SUMMARY,OPERATEDATE,BALANCEDATE,BALANCEOPERATOR,SUM(MONEY) AS MONEY,SUM(SELFMONEY) AS SELFMONEY,SUM(BILLFEE) AS BILLFEE FROM (  SELECT 1 AS CLINICMARK,A.INVOICEID,A.DIAGNOSEID,D.SUMMARY,A.MONEY,A.SELFMONEY,A.OPERATEDATE,  " + " B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,ESCAPECHARGEMARK,COALESCE(A.BILLFEE,0) AS BILLFEE,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,A.BALANCESTATE,A.EXECOFFICEID,A.ECIPENUM,'1' AS OLDORDERID,T_CLINICINVOICEITEM.INVOICEITEM,'' AS BALANCEMODE,A.REGISTEROFFICEID,A.DOCTORID,'' AS WINDOWID,'' AS UNITENAME,A.ACCOUNTDEFRAY,A.ACCOUNTBALANCE,'FALSE' AS PITCHON,A.ITEMID,D.CHARGEITEM,D.CODENO,  " + " A.AMOUNT,A.UNITPRICE,D.UNIT,A.DISCOUNTDEFRAY,A.CASHDEFRAY,A.SICKTYPEID,A.BALANCEDATE,A.BALANCEOPERATOR  FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND,T_CLINICINVOICEITEM  WHERE A.DIAGNOSEID = :DIAGNOSEID  " + " AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0  AND C.OFFICEID=A.EXECOFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID AND A.BALANCESTATE = 2  " + " AND D.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID  UNION ALL  SELECT 2 AS CLINICMARK,A.INVOICEID,A.DIAGNOSEID,'挂号费' AS SUMMARY,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS MONEY,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS SELFMONEY,A.OPERATEDATE,  " + " B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,0 AS ESCAPECHARGEMARK,0 AS BILLFEE,'' AS CHARGEKIND,'' AS ISNOTMEDINSURANCE,A.BALANCESTATE,C.OFFICEID AS EXECOFFICEID,'' AS ECIPENUM,'1' AS OLDORDERID,'挂号费' AS INVOICEITEM,'' AS BALANCEMODE,A.REGISTEROFFICEID,A.DOCTORID,'' AS WINDOWID,'' AS UNITENAME,0 AS ACCOUNTDEFRAY,0 AS ACCOUNTBALANCE,'FALSE' AS PITCHON,'999999999' AS ITEMID,'挂号费' AS CHARGEITEM,'' AS CODENO,  " + " 1 AS AMOUNT,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS UNITPRICE,'' AS UNIT,0 AS DISCOUNTDEFRAY,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS CASHDEFRAY,'0001' AS SICKTYPEID,A.BALANCEDATE,A.BALANCEOPERATOR  FROM T_REGISTER_INFO A LEFT JOIN T_OFFICE C ON C.OFFICEID=A.REGISTEROFFICEID  LEFT JOIN T_USERS E ON E.USERID=A.DOCTORID,T_PATIENT_INFO B  WHERE A.DIAGNOSEID = :DIAGNOSEID  " + " AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0  AND A.BALANCESTATE = 2) T  GROUP BY CLINICMARK,PATIENTNAME,OFFICE,USERNAME,INVOICEID,SUMMARY,OPERATEDATE,BALANCEDATE,BALANCEOPERATOR  ORDER BY INVOICEID  DESC ";
                // The SQL names :DIAGNOSEID once in each branch, but the parameter is added only
                // once.
                param.Add(":DIAGNOSEID", diagnoseID);
                // The rows are loaded into a table named D_DETAIL_ACCOUNT inside the returned
                // DataSet.
                this.data.ExecuteDataset(cmdText, param, dataset, "D_DETAIL_ACCOUNT");
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int FindNoCheckoutRecord(string diagnoseID)
        {
            try
            {
                string cmdText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                cmdText = "SELECT Count(1) FROM D_DETAIL_ACCOUNT WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE = 0 AND CANCELMARK = 0";
                param.Add(":DIAGNOSEID", diagnoseID);
                // Convert.ToInt16 throws an OverflowException above 32767 rows, and the catch
                // below rethrows it as a LogonException.
                return Convert.ToInt16(this.data.ExecuteScalar(cmdText, param));
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public decimal FindNoCheckoutMoney(string diagnoseID)
        {
            try
            {
                string cmdText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                // Like the count above, this sum covers only unsettled lines that are not
                // cancelled. COALESCE returns 0 when there are no rows.
                cmdText = "SELECT COALESCE(SUM(SELFMONEY),0) FROM D_DETAIL_ACCOUNT WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE = 0 AND CANCELMARK = 0";
                param.Add(":DIAGNOSEID", diagnoseID);
                // COALESCE in the query keeps the scalar from being null, so the conversion always
                // gets a number.
                return Convert.ToDecimal(this.data.ExecuteScalar(cmdText, param));
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Sums SELFMONEY for every state other than 0 and does not filter on CANCELMARK, so
        /// cancelled lines are included. For example, a line in state 0 with 20 and a line in state
        /// 2 with 30 return 30.
        /// </summary>
        public decimal FindSettledByDiagnoseID(string diagnoseID)
        {
            try
            {
                string cmdText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                cmdText = "SELECT COALESCE(SUM(SELFMONEY),0) FROM D_DETAIL_ACCOUNT WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE <> 0";
                param.Add(":DIAGNOSEID", diagnoseID);
                return Convert.ToDecimal(this.data.ExecuteScalar(cmdText, param));
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Works in two modes and returns the number of rows changed. With balanceState 1 or 2, it
        /// stamps one line, found by detailID, with the invoice, state, operator, date and sick
        /// type. The update only matches while that line is in state 0, so calling it again returns
        /// 0. With any other state, it moves every state-2 line on invoiceID to the new state;
        /// detailID and sicktypeID are ignored. For example, balanceState 3 on an invoice with four
        /// state-2 lines returns 4.
        /// </summary>
        public int UpdateInvoiceByDetailID(string detailID, string invoiceID, int balanceState, string balanceOper, DateTime balanceDate, string sicktypeID)
        {
            string cmdText = "";
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(5);
                if ((balanceState == 1) || (balanceState == 2))
                {
                    cmdText = "UPDATE D_DETAIL_ACCOUNT SET INVOICEID = :INVOICEID,BALANCESTATE=:BALANCESTATE,BALANCEDATE=:BALANCEDATE,BALANCEOPERATOR=:BALANCEOPERATOR,INVOICEDATE = :BALANCEDATE2,INVOICEOPERATOR=:BALANCEOPERATOR2,SICKTYPEID = :SICKTYPEID WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND BALANCESTATE = 0";
                    parameters.Add(":INVOICEID", invoiceID);
                    parameters.Add(":BALANCESTATE", balanceState);
                    parameters.Add(":BALANCEDATE", balanceDate);
                    parameters.Add(":BALANCEOPERATOR", balanceOper);
                    // The same date and operator are bound a second time under new names to fill
                    // INVOICEDATE and INVOICEOPERATOR.
                    parameters.Add(":BALANCEDATE2", balanceDate);
                    parameters.Add(":BALANCEOPERATOR2", balanceOper);
                    parameters.Add(":SICKTYPEID", sicktypeID);
                    parameters.Add(":DETAILACCOUNTID", detailID);
                }
                else
                {
                    // This branch updates INVOICEDATE and INVOICEOPERATOR but leaves BALANCEDATE
                    // and BALANCEOPERATOR as they were.
                    cmdText = "UPDATE D_DETAIL_ACCOUNT SET BALANCESTATE=:BALANCESTATE,INVOICEDATE = :BALANCEDATE,INVOICEOPERATOR=:BALANCEOPERATOR WHERE INVOICEID = :INVOICEID AND BALANCESTATE = 2";
                    parameters.Add(":BALANCESTATE", balanceState);
                    parameters.Add(":BALANCEDATE", balanceDate);
                    parameters.Add(":BALANCEOPERATOR", balanceOper);
                    parameters.Add(":INVOICEID", invoiceID);
                }
                return this.data.ExecuteNonQuery(cmdText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns one row per invoice and date for the lines of a diagnose ID that have a matching
        /// row in D_CLINICRETURNLEECHDOMAPPLY, are not cancelled, and have an invoice date on or
        /// after operateDate. The rows are ordered newest first. A null or empty operator skips the
        /// operator filter. Any other value also requires INVOICEOPERATOR to match. There is no
        /// try/catch here.
        /// </summary>
        public DataSet QueryApplyPatientInfo(DateTime operateDate, string strOperator, string DiagnoseID)
        {
            string cmdText = "";
            QueryParameterCollection param = new QueryParameterCollection();
            DataSet dataset = new DataSet();
            if ((strOperator == null) || (strOperator == string.Empty))
            {
                cmdText = " SELECT INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,INVOICEDATE AS OPERATEDATE,  " + " MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE  FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND,D_CLINICRETURNLEECHDOMAPPLY  WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0  " + " AND INVOICEDATE>= :OPERATEDATE AND S_CHARGE_KIND.CHARGEKINDID=D_DETAIL_ACCOUNT.SICKTYPEID  " + " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_CLINICRETURNLEECHDOMAPPLY.DETAILACCOUNTID AND D_DETAIL_ACCOUNT.DIAGNOSEID = :DIAGNOSEID  " + " GROUP BY INVOICEID,PATIENTNAME,SEX,CHARGEKIND,INVOICEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE  " + " ORDER BY INVOICEDATE DESC ";
                param.Add(":OPERATEDATE", operateDate);
                param.Add(":DIAGNOSEID", DiagnoseID);
            }
            else
            {
                cmdText = " SELECT INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,INVOICEDATE AS OPERATEDATE,  " + " MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE  FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND,D_CLINICRETURNLEECHDOMAPPLY  WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0  " + " AND INVOICEDATE>= :OPERATEDATE AND S_CHARGE_KIND.CHARGEKINDID=D_DETAIL_ACCOUNT.SICKTYPEID  " + " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_CLINICRETURNLEECHDOMAPPLY.DETAILACCOUNTID AND D_DETAIL_ACCOUNT.DIAGNOSEID = :DIAGNOSEID AND D_DETAIL_ACCOUNT.INVOICEOPERATOR=:OPERATORID  " + " GROUP BY INVOICEID,PATIENTNAME,SEX,CHARGEKIND,INVOICEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE  " + " ORDER BY INVOICEDATE DESC ";
                param.Add(":OPERATEDATE", operateDate);
                param.Add(":OPERATORID", strOperator);
                param.Add(":DIAGNOSEID", DiagnoseID);
            }
            this.data.ExecuteDataset(cmdText, param, dataset);
            return dataset;
        }

        /// <summary>
        /// Parses both bounds with Convert.ToDateTime under the current culture; a string that
        /// cannot be parsed throws, and the catch rethrows it as a LogonException. The range is
        /// half-open, start inclusive and end exclusive, and both the balance record and the detail
        /// line must fall inside it. The two UNION ALL branches differ only in REFUNDSIGN, 0 and 1,
        /// and both rows are added together. Each branch uses DISTINCT on invoice, report item and
        /// ACCOUNTPAY, so an invoice's ACCOUNTPAY counts once per report item, not once per line.
        /// For example, an invoice paying 100 with lines under two report items adds 100 to each
        /// item.
        /// </summary>
        public DataSet FindMediCareIncome(string startTime, string endTime)
        {
            try
            {
                DataSet dataset = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                string cmdText = "SELECT REPORTITEM,SUM(ACCOUNTPAY) AS MONEY FROM ( SELECT DISTINCT I_BALANCE_RECORD.INVOICEID,D_SUMMARY_INFO.REPORTITEM,ACCOUNTPAY FROM I_BALANCE_RECORD,D_DETAIL_ACCOUNT,D_SUMMARY_INFO WHERE I_BALANCE_RECORD.OPERATEDATE>=:STARTTIME AND I_BALANCE_RECORD.OPERATEDATE <:ENDTIME AND BALANCESIGN=1 AND CLINICTYPE=1 AND REFUNDSIGN = 0 AND I_BALANCE_RECORD.INVOICEID = D_DETAIL_ACCOUNT.INVOICEID AND D_DETAIL_ACCOUNT.OPERATEDATE>=:STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <:ENDTIME AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID UNION ALL SELECT DISTINCT I_BALANCE_RECORD.INVOICEID,D_SUMMARY_INFO.REPORTITEM,ACCOUNTPAY FROM I_BALANCE_RECORD,D_DETAIL_ACCOUNT,D_SUMMARY_INFO WHERE I_BALANCE_RECORD.OPERATEDATE>=:STARTTIME AND I_BALANCE_RECORD.OPERATEDATE <:ENDTIME AND BALANCESIGN=1 AND CLINICTYPE=1 AND REFUNDSIGN = 1 AND I_BALANCE_RECORD.INVOICEID = D_DETAIL_ACCOUNT.INVOICEID AND D_DETAIL_ACCOUNT.OPERATEDATE>=:STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE <:ENDTIME AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID)T GROUP BY REPORTITEM";
                param.Add(":STARTTIME", Convert.ToDateTime(startTime));
                param.Add(":ENDTIME", Convert.ToDateTime(endTime));
                this.data.ExecuteDataset(cmdText, param, dataset);
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindInvoiceIDByRecipeID(string recipeID)
        {
            try
            {
                DataSet dataset = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // Returns full rows for a recipe that are not cancelled and are in state 1 or 3.
                // Lines in state 0 and state 2 are left out.
                string cmdText = "SELECT * FROM D_DETAIL_ACCOUNT WHERE CLINICRECIPEID = :RECIPEID AND CANCELMARK=0 AND (BALANCESTATE = 1 OR BALANCESTATE = 3)";
                param.Add(":RECIPEID", recipeID);
                this.data.ExecuteDataset(cmdText, param, dataset);
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Totals amount and money per operator name, recipe, unit price and office for one
        /// executing office. The date range uses BETWEEN, so both ends are included. The inner
        /// DISTINCT counts a recipe once per executing operator, even when it has several detail
        /// lines. An empty operatorid or regofficeid skips that filter. A null is not equal to "",
        /// so it still adds the filter, bound to null. There is no try/catch here.
        /// </summary>
        public DataSet FindCheckWorkInfo(string operatorid, string exeofficeid, string regofficeid, DateTime startTime, DateTime endTime)
        {
            DataSet dataset = new DataSet();
            string cmdText = " select RECIPECONTENT,RECIPENAME,RECIPETYPE,UNITPRICE,OFFICE,COALESCE(SUM(AMOUNT),0) AS AMOUNT,COALESCE(SUM(TOTALMONEY) ,0) AS TOTALMONEY,OPERATORNAME from (  " + "select * from (" + " SELECT distinct C.CLINICRECIPEID, C.RECIPECONTENT,SM.MEDORDNAME AS RECIPENAME,C.RECIPETYPE,C.UNITPRICE,TOF.OFFICE,C.AMOUNT, C.TOTALMONEY, D.OPERATORID FROM D_DETAIL_ACCOUNT D,CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN  SM,T_OFFICE  TOF WHERE D.CLINICRECIPEID=C.CLINICRECIPEID AND D.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND C.RECIPECONTENT = SM.MEDORDID AND D.EXECOFFICEID = TOF.OFFICEID " + " AND D.EXECOFFICEID=:EXECOFFICEID";
            QueryParameterCollection param = new QueryParameterCollection();
            param.Add(":STARTTIME", startTime);
            param.Add(":ENDTIME", endTime);
            param.Add(":EXECOFFICEID", exeofficeid);
            if (operatorid != "")
            {
                param.Add(":OPERATORID", operatorid);
                // The optional filters must be appended before the closing text below, because
                // that text ends the subqueries opened above.
                cmdText = cmdText + " AND D.OPERATORID =:OPERATORID";
            }
            if (regofficeid != "")
            {
                param.Add(":REGISTEROFFICEID", regofficeid);
                cmdText = cmdText + " AND D.REGISTEROFFICEID =:REGISTEROFFICEID";
            }
            // Closes both subqueries and joins T_OPERATOR, so rows whose operator has no
            // T_OPERATOR record drop out.
            cmdText = cmdText + ") t, T_OPERATOR oper where oper.OPERATORID=t.OPERATORID) f group by OPERATORNAME,RECIPECONTENT,RECIPENAME,RECIPETYPE,UNITPRICE,OFFICE  order by OPERATORNAME,RECIPENAME,RECIPETYPE  ";
            this.data.ExecuteDataset(cmdText, param, dataset);
            return dataset;
        }

        public DataSet getDetailAccountByDiagnoseid(string diagnoseid)
        {
            try
            {
                DataSet dataset = new DataSet();
                // Joins three branches and orders them by charge time, newest first. Branch 1:
                // lines from the last 30 days that have an order code in UNITECODE, labelled with
                // the order name from S_MEDORD_MAIN. Branch 2: lines from the last 90 days with no
                // UNITECODE and CANCELMARK 0 or 1; the charge item fills both text columns. Branch
                // 3: registration rows from the last 30 days, with the five fee fields summed as
                // both money and unit price and a quantity of 1.
                string cmdText = " SELECT A.OPERATEDATE 收费时间,D.OFFICE 执行科室,A.BALANCESTATE 是否打印发票,B.MEDORDNAME 医嘱用语,  " + " C.CHARGEITEM 收费项目,A.AMOUNT 数量,A.MONEY 金额,A.UNITPRICE 单价 FROM D_DETAIL_ACCOUNT A,  " + " S_MEDORD_MAIN B,D_SUMMARY_INFO C,T_OFFICE D,T_OPERATOR E WHERE A.UNITECODE=B.MEDORDID  " + " AND A.EXECOFFICEID=D.OFFICEID AND C.ITEMID=A.ITEMID  " + " AND A.OPERATEDATE > (CURRENT TIMESTAMP - 30 DAYS) AND A.DIAGNOSEID=:DIAGNOSEID  " + " GROUP BY A.OPERATEDATE,D.OFFICE,A.BALANCESTATE,B.MEDORDNAME,C.CHARGEITEM,A.MONEY,A.UNITPRICE,A.AMOUNT  " + " UNION ALL SELECT A.OPERATEDATE 收费时间,D.OFFICE 执行科室,A.BALANCESTATE 是否打印发票,C.CHARGEITEM 医嘱用语,  " + " C.CHARGEITEM 收费项目,A.AMOUNT 数量,A.MONEY 金额,A.UNITPRICE 单价 FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO C,  " + " T_OFFICE D WHERE  A.EXECOFFICEID=D.OFFICEID AND C.ITEMID=A.ITEMID AND (A.CANCELMARK=0 OR A.CANCELMARK=1)  " + " AND A.OPERATEDATE > (CURRENT TIMESTAMP - 90 DAYS) AND (A.UNITECODE IS NULL) AND A.DIAGNOSEID=:DIAGNOSEID  " + " UNION ALL SELECT A.OPERATEDATE 收费时间,B.OFFICE 执行科室,A.BALANCESTATE 是否打印发票,'挂号费' 医嘱用语,'挂号费' 收费项目,  " + " 1 数量,SUM(A.REGISTERFEE+A.EXAMINEMONEY+A.CASECOST+A.CHECKFEE+A.BESPEAKMONEY) 金额,  " + " SUM(A.REGISTERFEE+A.EXAMINEMONEY+A.CASECOST+A.CHECKFEE+A.BESPEAKMONEY) 单价 FROM T_REGISTER_INFO A,  " + " T_OFFICE B WHERE  A.REGISTEROFFICEID=B.OFFICEID  " + " AND A.OPERATEDATE > (CURRENT TIMESTAMP - 30 DAYS) AND A.DIAGNOSEID=:DIAGNOSEID  " + " GROUP BY A.OPERATEDATE,B.OFFICE,A.BALANCESTATE,'挂号费','挂号费',1 ORDER BY 收费时间 DESC ";
                QueryParameterCollection param = new QueryParameterCollection(5);
                // All three branches share the one :DIAGNOSEID value.
                param.Add(":DIAGNOSEID", diagnoseid);
                this.data.ExecuteDataset(cmdText, param, dataset);
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindDetailBydetailID(string DetailAccountID)
        {
            try
            {
                string cmdText = "";
                DataSet dataset = new DataSet();
                // Returns the line, if it is not cancelled, with the patient's name and sex. It
                // uses '@' placeholders rather than the ':' ones used elsewhere. The embedded \r\n
                // is only whitespace inside the SQL.
                cmdText = "SELECT A.*,C.PATIENTNAME,C.SEX FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO C\r\n                        WHERE C.DIAGNOSEID=A.DIAGNOSEID AND CANCELMARK=0 AND DETAILACCOUNTID=@DETAILACCOUNTID ORDER BY OPERATEDATE";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DETAILACCOUNTID", DetailAccountID);
                this.data.ExecuteDataset(cmdText, param, dataset);
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindSellAmount(string leechdomno, DateTime sDate, DateTime eDate)
        {
            try
            {
                string cmdText = "";
                DataSet dataset = new DataSet();
                // Sums leechdomamount for one item over an inclusive date range, leaving out rows
                // with cancelmark 1. There is no COALESCE, so a range with no rows returns a
                // single row whose amount is null, not 0.
                cmdText = "SELECT sum(leechdomamount) amount FROM d_ecipe_detail where leechdomno=@leechdomno\r\n                        and  operatedate between @sDate and @eDate and cancelmark<>1";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@leechdomno", leechdomno);
                param.Add("@sDate", sDate);
                param.Add("@eDate", eDate);
                this.data.ExecuteDataset(cmdText, param, dataset);
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public bool IsEscapechargeMark(string DetailAccountID, int cancelMark, string InvoiceID)
        {
            try
            {
                string cmdText = "";
                // CANCELMARK is fixed at 0 and also compared with cancelMark, so any nonzero
                // cancelMark finds no row. When several rows match, ExecuteScalar takes the first
                // column of the first row, which is the earliest by OPERATEDATE.
                cmdText = "SELECT ESCAPECHARGEMARK FROM D_DETAIL_ACCOUNT A\r\n                        WHERE  CANCELMARK=0 AND DETAILACCOUNTID=@DETAILACCOUNTID AND CANCELMARK=@CANCELMARK AND INVOICEID=@INVOICEID ORDER BY OPERATEDATE";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DETAILACCOUNTID", DetailAccountID);
                param.Add("@CANCELMARK", cancelMark);
                param.Add("@INVOICEID", InvoiceID);
                object escapeMark = this.data.ExecuteScalar(cmdText, param);
                // Returns false when no row matches and true only when the mark equals 1.
                return ((escapeMark != null) && (Convert.ToInt32(escapeMark) == 1));
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
