/*
 * Posts daily rolling bed charges for one hospital stay, and builds two report data sets from the
 * charge and drug records. AccountRollFeeX finds each rolling item's last billed date and reverses
 * the rolling rows posted after it. It then posts one new row per day up to today and recomputes
 * the stay's total spend and balance. GetLOutOfHospitalReportData returns four named tables of
 * drug, examination and over-limit amounts for one medicare type. MedicineSpendDetailSum returns
 * per-invoice-item totals for a date range, filtered by admission number or by charge kind. All
 * three methods run their SQL through the shared `data` helper and rebuild a
 * QueryParameterCollection for each statement.
 */
using System;
using System.Data.OracleClient;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// 日记账明细表数据访问层
    /// </summary>
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        /// <summary>
        ///  床位费按天生成
        /// </summary>
        public int AccountRollFeeX(string InHosID, int CurrentInHosMark)
        {
            #region 床位费处理定义
            DataSet aDataSet = new DataSet();
            string aStrSQL = "";
            aStrSQL = " SELECT * FROM  H_INHOS_RECORD "
                    + " WHERE INHOSID=:INHOSID  AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
            QueryParameterCollection parms = new QueryParameterCollection(2);
            parms.Add(":INHOSID", InHosID);
            parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            data.ExecuteDataset(aStrSQL, parms, aDataSet);
            // Nothing is posted unless a record matches both the admission number and the stay
            // mark and its INHOSSTATE is not "1". Only the first matching row is checked.
            if (aDataSet.Tables[0].Rows.Count <= 0)
            {
                throw new Exception("系统没有查询到该患者的住院信息！");
            }
            if (aDataSet.Tables[0].Rows[0]["INHOSSTATE"].ToString() == "1")
            {
                throw new Exception("该患者已经结算！");
            }
            DataSet bDataSet = new DataSet();
            // Each row is one rolling item of this stay with ROLLTYPE = 1. COUNTPRICEENDDATE is
            // the date up to which that item has been billed. ESPECIALCHECK comes from the joined
            // D_SUMMARY_INFO row and becomes MEDICARETYPE on every row posted for the item.
            aStrSQL = "SELECT H_INHOS_ROLLFEE.*,D_SUMMARY_INFO.ESPECIALCHECK,BEDID " +
                      " FROM H_INHOS_ROLLFEE,D_SUMMARY_INFO " +
                      " WHERE H_INHOS_ROLLFEE.CHARGEITEMID = D_SUMMARY_INFO.ITEMID " +
                      " AND INHOSID=:INHOSID  AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND ROLLTYPE = 1";
            // The same collection is cleared and refilled before every statement, so each call
            // carries exactly the parameters its SQL names.
            parms.Clear();
            parms.Add(":INHOSID", InHosID);
            parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            bDataSet.Clear();
            data.ExecuteDataset(aStrSQL, parms, bDataSet, "H_INHOS_ROLLFEE");
            aStrSQL = "select DIAGNOSEID " +
            " From " +
            " H_InHos_Record" +
            " Where InHosID=:INHOSID " +
            " and CurrentInHosMark=:CURRENTINHOSMARK";
            parms.Clear();
            parms.Add(":INHOSID", InHosID);
            parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            // DIAGNOSEID and the ward office are read from the record confirmed above. The office
            // fills both the billing office and the executing office of each posted row.
            string DiagnosID = data.ExecuteScalar(aStrSQL, parms).ToString();
            //取出患者所在病区
            aStrSQL = "select InHosOfficeID" +
            " From " +
            " H_InHos_Record" +
            " Where InHosID=:INHOSID " +
            " and CurrentInHosMark=:CURRENTINHOSMARK";
            parms.Clear();
            parms.Add(":INHOSID", InHosID);
            parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            string InHosOfficeID = data.ExecuteScalar(aStrSQL, parms).ToString();
            DateTime LastDate;
            int CountDays = 0;
            foreach (DataRow aDataRow in bDataSet.Tables[0].Rows)
            {
                //床位费开始计价时间
                LastDate = Convert.ToDateTime(aDataRow["COUNTPRICEENDDATE"]);
                // TimeSpan.Days counts only whole days. A last date of the 10th at 15:00 and today
                // at midnight on the 13th gives 2 days 9 hours, so CountDays is 2. A last date
                // later than today gives a negative count, and no rows are posted for that item.
                CountDays = (DateTime.Today - LastDate).Days;
                // Copies every unreversed rolling row of this item dated after the last billed
                // date as a new row. The copy has CANCELMARK 2, negated AMOUNT and MONEY, and the
                // same DETAILACCOUNTID and BILLID, so the pair sums to zero.
                aStrSQL =
                    " INSERT INTO H_INHOSCHARGE_DETAIL(INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,  " +
                    " CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE, AMOUNT, MONEY,  " +
                    " BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID,  " +
                    " ACCOUNTSTYPE, CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY,MEDICARETYPE,OCCURDATE,ESCAPECHARGEMARK)  " +
                    " SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,  " +
                    " 2 AS CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE, -AMOUNT AS AMOUNT, -MONEY AS MONEY,  " +
                    " BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID,  " +
                    " ACCOUNTSTYPE, CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY,MEDICARETYPE,OCCURDATE,ESCAPECHARGEMARK  " +
                    " FROM H_INHOSCHARGE_DETAIL " +
                    " WHERE INHOSID=:INHOSID  AND CURRENTINHOSMARK=:CURRENTINHOSMARK" +
                    " AND OCCURDATE>'" + LastDate.ToString("yyyy-MM-dd-HH.mm.ss") + "'" +
                    " AND ACCOUNTSTYPE LIKE '%滚动%' AND CANCELMARK=0 AND ITEMID = :ITEMID";
                parms.Clear();
                parms.Add(":INHOSID", InHosID);
                parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                parms.Add(":ITEMID", aDataRow["CHARGEITEMID"].ToString().Trim());
                data.ExecuteNonQuery(aStrSQL, parms);

                // This must follow the copy. The copy only selects rows with CANCELMARK 0, so
                // marking them first would leave nothing to reverse. The reversal rows carry
                // CANCELMARK 2 and are not matched here.
                aStrSQL =
                    " UPDATE H_INHOSCHARGE_DETAIL SET CANCELMARK=1 WHERE INHOSID=:INHOSID AND " +
                    " CURRENTINHOSMARK=:CURRENTINHOSMARK " +
                    " AND OCCURDATE > '" + LastDate.ToString("yyyy-MM-dd-HH.mm.ss") + "'" +
                    " AND ACCOUNTSTYPE LIKE '%滚动%'" +
                    " AND CANCELMARK=0 AND " +
                    " ITEMID = :ITEMID";
                parms.Clear();
                parms.Add(":INHOSID", InHosID);
                parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                parms.Add(":ITEMID", aDataRow["CHARGEITEMID"].ToString().Trim());
                data.ExecuteNonQuery(aStrSQL, parms);

                // These strings also act as a flag. They stay empty when no days are owed, which
                // skips the counter write-back after the loop.
                string MaxDetailAccount = string.Empty;
                string MaxBillID = string.Empty;
                if (CountDays > 0)
                {
                    //取得最大账目编号
                    aStrSQL = "SELECT MAXDETAILACCOUNT,MAXBILLID FROM H_PATIENTBUSINESSID WHERE INHOSID =:INHOSID";
                    parms.Clear();
                    parms.Add(":INHOSID", InHosID);
                    aDataSet.Clear();
                    data.ExecuteDataset(aStrSQL, parms, aDataSet, "H_PATIENTBUSINESSID");
                    if (aDataSet.Tables["H_PATIENTBUSINESSID"].Rows.Count <= 0)
                    {
                        // This seeds a new counter row with zeros on first use. parms still holds
                        // only :INHOSID from the select, which is the only parameter this insert
                        // needs.
                        aStrSQL = " INSERT INTO  H_PATIENTBUSINESSID(INHOSID,MAXDETAILACCOUNT,MAXBILLID) VALUES(:INHOSID,0,0)";
                        data.ExecuteNonQuery(aStrSQL, parms);
                        MaxDetailAccount = "0";
                        MaxBillID = "0";
                    }
                    else
                    {
                        MaxDetailAccount = aDataSet.Tables["H_PATIENTBUSINESSID"].Rows[0]["MAXDETAILACCOUNT"].ToString();
                        MaxBillID = aDataSet.Tables["H_PATIENTBUSINESSID"].Rows[0]["MAXBILLID"].ToString();
                    }
                }

                // Posts one positive row per day owed, counting CountDays down to 1, so each row's
                // OCCURDATE is the last billed end date plus the remaining day count. With 3 days
                // owed, the rows fall on that date +3, +2 and +1.
                for (; CountDays > 0; CountDays--)
                {
                    // Both counters are parsed, incremented and re-padded on each pass. For
                    // example, "00041" becomes 42 and then "00042". PadLeft never truncates, so
                    // counts of six digits or more keep their full length.
                    MaxDetailAccount = (Convert.ToInt32(MaxDetailAccount) + 1).ToString();
                    MaxBillID = (Convert.ToInt32(MaxBillID) + 1).ToString();

                    MaxDetailAccount = MaxDetailAccount.PadLeft(5, '0');
                    MaxBillID = MaxBillID.PadLeft(5, '0');

                    aStrSQL = "";
                    // The account and bill numbers are concatenated into the VALUES list as bare
                    // literals, while the other per-row values are bound parameters. CANCELMARK
                    // starts at 0 and AMOUNT is fixed at 1.
                    aStrSQL = " INSERT INTO H_INHOSCHARGE_DETAIL(INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,  " +
                              " CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE, AMOUNT, MONEY,  " +
                              " BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID,  " +
                              " ACCOUNTSTYPE, CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY,MEDICARETYPE,OCCURDATE,ESCAPECHARGEMARK)  " +
                              " VALUES (:INHOSID," +
                              " :CURRENTINHOSMARK," + MaxDetailAccount + ",0,";
                    aStrSQL = aStrSQL + ":DIAGNOSEID," + MaxBillID + ",  " +
                              ":ITEMID," +
                              ":UNITPRICE,1," +
                              ":MONEY,:BILLOFOFFICEID,  ''," +
                              ":EXECOFFICEID,'',";
                    // OPERATEDATE takes today's date through DateTime's default string form. The
                    // two fixed text literals fill OPERATORID and ACCOUNTSTYPE, and the
                    // ACCOUNTSTYPE literal matches the reversal step's filter. The remaining
                    // payment columns and ESCAPECHARGEMARK are 0.
                    aStrSQL = aStrSQL + "'" + DateTime.Today + "'" +
                              " ,'自动滚动','滚动',0,0,0,0,:ESPECIALCHECK" +
                              ",'" + LastDate.AddDays(CountDays) + "',0) ";

                    parms.Clear();
                    parms.Add(":INHOSID", InHosID);
                    parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                    parms.Add(":DIAGNOSEID", DiagnosID.Trim());
                    parms.Add(":ITEMID", aDataRow["CHARGEITEMID"].ToString().Trim());
                    // UNITPRICE and MONEY both take the item's PRICE with AMOUNT 1, so each posted
                    // row bills one day at that price.
                    parms.Add(":UNITPRICE", aDataRow["PRICE"]);
                    parms.Add(":MONEY", aDataRow["PRICE"]);
                    parms.Add(":BILLOFOFFICEID", InHosOfficeID.Trim());
                    parms.Add(":EXECOFFICEID", InHosOfficeID.Trim());
                    parms.Add(":ESPECIALCHECK", aDataRow["ESPECIALCHECK"]);
                    data.ExecuteNonQuery(aStrSQL, parms);
                }
                // This runs once per item, after its last day is posted, and stores the last
                // numbers used. The next item reads these numbers back from the table.
                if (MaxDetailAccount.Length > 0)
                {
                    aStrSQL = "UPDATE  H_PATIENTBUSINESSID SET  MAXDETAILACCOUNT=" + MaxDetailAccount + ",MAXBILLID=" + MaxBillID + " WHERE  INHOSID=:INHOSID";
                    parms.Clear();
                    parms.Add(":INHOSID", InHosID);
                    data.ExecuteNonQuery(aStrSQL, parms);
                }
            }

            // The sum has no CANCELMARK filter. Cancelled originals and their negated copies both
            // count and cancel out. For example, 120 + (-120) + 3 × 40 of new rows adds 120.
            aStrSQL = "SELECT SUM(MONEY) AS H_TOTALCONSUMEMONEY FROM H_INHOSCHARGE_DETAIL " +
                      " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
            parms.Clear();
            parms.Add(":INHOSID", InHosID);
            parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            aDataSet = new DataSet();
            data.ExecuteDataset(aStrSQL, parms, aDataSet);
            // SUM over no rows returns DBNull, whose ToString is empty. In that case neither the
            // record nor COUNTPRICEENDDATE is updated, and the next run counts from the old dates
            // again.
            if (aDataSet.Tables[0].Rows[0]["H_TOTALCONSUMEMONEY"] != null &&
                aDataSet.Tables[0].Rows[0]["H_TOTALCONSUMEMONEY"].ToString() != "")
            {
                Decimal TotalConsumeMoney = Convert.ToDecimal(aDataSet.Tables[0].Rows[0]["H_TOTALCONSUMEMONEY"]);
                // The total is concatenated into the SQL text rather than bound. With ADVANCEMONEY
                // 5000 and a total of 1234.5, BALANCEMONEY becomes 3765.5, and BEDDATE is set to
                // today.
                aStrSQL = "UPDATE H_INHOS_RECORD "
                         + "SET TOTALCONSUMEMONEY=" + TotalConsumeMoney
                         + ",BALANCEMONEY=ADVANCEMONEY - " + TotalConsumeMoney
                         + ",BEDDATE =:BEDDATE " //床位收费日期
                         + " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
                parms.Clear();
                parms.Add(":INHOSID", InHosID);
                parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                parms.Add(":BEDDATE", DateTime.Today);
                data.ExecuteNonQuery(aStrSQL, parms);

                // This advances the billed-up-to date of every rolling row of the stay, not only
                // those with ROLLTYPE = 1. A rerun on the same day then finds CountDays 0 for
                // every item.
                aStrSQL = "UPDATE H_INHOS_ROLLFEE SET COUNTPRICEENDDATE=:COUNTPRICEENDDATE" +
                          " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                parms.Clear();
                parms.Add(":INHOSID", InHosID);
                parms.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                parms.Add(":COUNTPRICEENDDATE", DateTime.Today);
                data.ExecuteNonQuery(aStrSQL, parms);
            }
            #endregion
            // Returns 0 on every path that does not throw.
            return 0;
        }

        /// <summary>
        /// 医保带出院报表
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentmark">床次</param>
        /// <param name="rebateid">医保类别</param>
        public DataSet GetLOutOfHospitalReportData(string inhosid, int currentmark, string rebateid)
        {
            // Any failure, including the tier error below, is rethrown as a LogonException with
            // the original message and inner exception.
            try
            {
                SqlStruct ss = new SqlStruct();
                string sql = string.Empty;
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                DataSet ds = new DataSet();
                //判断医保类型是否有乙类费用，有则进行累计判断
                sql = "SELECT * from t_medicare_rate WHERE REBATEID=:REBATEID";
                parms = new QueryParameterCollection(1);
                parms.Add(":REBATEID", rebateid);
                data.ExecuteDataset(sql, parms, ds, "T_MEDICARE_RATE");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // With no tiers, each class-B drug group takes its self-pay rate from
                    // T_MATERIA_COST for this medicare type. SELFMONEY is that rate times the
                    // group's summed MONEY, and the rows are ordered by rate.
                    sql = " SELECT SUM(H_INHOSLEECHDOM_RECORD.MONEY)AS MONEY "
                        + " ,T_CODEX.CURRENCYNAME  "
                        + " ,T_MATERIA_COST.SELFRATE*SUM(H_INHOSLEECHDOM_RECORD.MONEY) AS SELFMONEY"
                        + " ,T_MATERIA_COST.SELFRATE"
                        + " ,T_CODEX_DETAIL.TOPRETAILPRICE"
                        + " ,T_MEDICARE_CLASS.MEDICARECLASS "
                        + " FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL,T_MATERIA_COST "
                        + " WHERE INHOSID=@INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                        + " AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_MATERIA_COST.REBATEID = @REBATEID "
                        + " AND T_MATERIA_COST.MATERIAID =T_MEDICARE_CLASS.MEDICAREID AND MEDICARECLASS LIKE '%乙类%' "
                        + " GROUP BY T_CODEX.CURRENCYNAME,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS order by T_MATERIA_COST.SELFRATE ";
                    parms = new QueryParameterCollection(2);
                    parms.Add("@INHOSID", inhosid);
                    parms.Add("@REBATEID", rebateid);
                    data.ExecuteDataset(sql, parms, dataSet, "YileiLeechDom");
                }
                else
                {
                    // With tiers, SELFRATE and SELFMONEY are returned as 0 placeholders.
                    // T_MATERIA_COST is not joined, so the rows are filled in below from one tier.
                    sql = " SELECT  SUM(H_INHOSLEECHDOM_RECORD.MONEY)AS MONEY"
                        + " ,T_CODEX.CURRENCYNAME  "
                        + " ,0.00 AS SELFMONEY"
                        + " ,0.00 AS SELFRATE"
                        + " ,T_CODEX_DETAIL.TOPRETAILPRICE"
                        + " ,T_MEDICARE_CLASS.MEDICARECLASS "
                        + " FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL "
                        + " WHERE INHOSID=@INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                        + " AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND MEDICARECLASS LIKE '%乙类%' "
                        + " GROUP BY T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS ";
                    parms = new QueryParameterCollection(1);
                    parms.Add("@INHOSID", inhosid);
                    data.ExecuteDataset(sql, parms, dataSet, "YileiLeechDom");
                    double sum = 0;
                    // Compute over an empty table returns DBNull. sum then stays 0, and the lowest
                    // tier at or above 0 is used.
                    object classBTotal = dataSet.Tables["YileiLeechDom"].Compute("sum(MONEY)", "1=1");
                    if (classBTotal != System.DBNull.Value)
                    {
                        sum = System.Convert.ToDouble(classBTotal);
                    }
                    // Picks the tier with the smallest StopMoney at or above the class-B total.
                    // With tiers of 1000 at rate 0.1 and 5000 at rate 0.2, a total of 1200 selects
                    // 0.2.
                    DataRow[] drs = ds.Tables[0].Select("StopMoney>=" + sum.ToString(), "StopMoney asc");
                    if (drs.Length == 0)
                    {
                        // This is reached when the total exceeds every tier's StopMoney.
                        throw new LogonException("乙类药品累计分段比例设置有误。");
                    }
                    double rate = System.Convert.ToDouble(drs[0]["SelfRate"]);
                    //更改自负比例及金额
                    foreach (DataRow dr in dataSet.Tables["YileiLeechDom"].Rows)
                    {
                        dr.BeginEdit();
                        dr["SELFRATE"] = rate;
                        dr["SELFMONEY"] = System.Convert.ToDouble(dr["MONEY"]) * rate;
                        dr.EndEdit();
                    }
                }
                // Self-paid and non-medicare drugs use the same joins and per-rebate rate as the
                // no-tier class-B query. The rows go into the SelfLeechDom table.
                sql = " SELECT SUM(H_INHOSLEECHDOM_RECORD.MONEY)AS MONEY "
                    + " ,T_CODEX.CURRENCYNAME  "
                    + " ,T_MATERIA_COST.SELFRATE*SUM(H_INHOSLEECHDOM_RECORD.MONEY) AS SELFMONEY"
                    + " ,T_MATERIA_COST.SELFRATE"
                    + " ,T_CODEX_DETAIL.TOPRETAILPRICE"
                    + " ,T_MEDICARE_CLASS.MEDICARECLASS "
                    + " FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_MEDICARE_CLASS,T_CODEX_DETAIL,T_MATERIA_COST"
                    + " WHERE INHOSID=@INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID"
                    + " AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_MATERIA_COST.REBATEID = @REBATEID "
                    + " AND T_MATERIA_COST.MATERIAID =T_MEDICARE_CLASS.MEDICAREID AND (MEDICARECLASS LIKE '%自费%' or MEDICARECLASS LIKE '%非医保%') "
                    + " GROUP BY T_CODEX.CURRENCYNAME,T_MATERIA_COST.SELFRATE,T_CODEX_DETAIL.TOPRETAILPRICE,T_MEDICARE_CLASS.MEDICARECLASS ";
                parms = new QueryParameterCollection(2);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@REBATEID", rebateid);
                data.ExecuteDataset(sql, parms, dataSet, "SelfLeechDom");
                //特殊检查明细
                sql = " SELECT B.CHARGEITEM AS ITEMNAME,SUM(A.MONEY)AS MONEY,D.CHECKTYPE AS MEDICARECLASS, "
                    + " SUM(A.MONEY)*E.SELFRATE AS SELFMONEY,E.SELFRATE AS SELFSCALE,B.MEDICAREPRICEFIXING AS TOPRETAILPRICE,SUM(A.AMOUNT) AS AMOUNT "
                    + " FROM H_INHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E "
                    + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 "
                    + " AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND "
                    + " E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND (D.CHECKTYPE LIKE '%特%' OR D.CHECKTYPE LIKE '%医技%' OR D.CHECKTYPE LIKE '%临床%' ) "
                    + " GROUP BY B.CHARGEITEM,D.CHECKTYPE,E.SELFRATE,B.MEDICAREPRICEFIXING "
                    + " UNION ALL "
                    + " SELECT B.TRADENAME AS ITEMNAME,SUM(A.MONEY)AS MONEY,D.MEDICARECLASS, "
                    + " SUM(A.MONEY)*E.SELFRATE AS SELFMONEY,E.SELFRATE AS SELFSCALE,B.TOPRETAILPRICE,SUM(A.AMOUNT) AS AMOUNT "
                    + " FROM H_INHOSLEECHDOM_RECORD A,T_CODEX_DETAIL B,T_MEDICARE_CLASS D,T_MATERIA_COST E "
                    + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND LEECHDOMSTATE=0 "
                    + " AND A.MEDICARETYPE=D.MEDICAREID AND A.LEECHDOMNO=B.LEECHDOMDETAILNO "
                    + " AND D.MEDICAREID=E.MATERIAID AND E.REBATEID=@REBATEID "
                    + " AND (D.MEDICARECLASS LIKE '%特%' OR D.MEDICARECLASS LIKE '%医技%' OR D.MEDICARECLASS LIKE '%临床%' ) "
                    + " GROUP BY B.TRADENAME,D.MEDICARECLASS,E.SELFRATE,B.TOPRETAILPRICE "
                    + " ORDER BY SELFSCALE ";
                parms = new QueryParameterCollection(3);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@REBATEID", rebateid);
                parms.Add("@CURRENTINHOSMARK", currentmark);
                data.ExecuteDataset(sql, parms, dataSet, "SpecialCheck");
                //超范围费用
                sql = "SELECT BEDFEESTANDARD FROM T_REBATETYPE WHERE REBATEID=@REBATEID";
                parms = new QueryParameterCollection(1);
                parms.Add("@REBATEID", rebateid);
                // The bed fee limit for this medicare type, used in the next query.
                double bedstandard = System.Convert.ToDouble(data.ExecuteScalar(sql, parms));
                // Bed fee charges are summed per calendar day, and any excess over the limit is
                // kept. With a limit of 30, days of 45 and 25 give 15 and 0. All these rows share
                // one ITEMNAME, so the outer GROUP BY adds them up. Out-of-scope charges and drugs
                // are listed at their full MONEY.
                sql = " SELECT SUM(SELFMONEY) AS SELFMONEY,ITEMNAME FROM "
                    + " ( "
                    + " SELECT '床位费超标' AS ITEMNAME,CASE WHEN MONEY > @BEDSTANDARD THEN MONEY-@BEDSTANDARD ELSE 0 END AS SELFMONEY FROM "
                    + " (SELECT SUM(A.MONEY) AS MONEY,date(A.OCCURDATE) "
                    + " FROM H_INHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E "
                    + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 "
                    + " AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND "
                    + " E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND B.SUMMARY LIKE '%床位费%' "
                    + " GROUP BY date(A.OCCURDATE)) X "
                    + " UNION ALL "
                    + " SELECT B.CHARGEITEM AS ITEMNAME,A.MONEY AS SELFMONEY "
                    + " FROM H_INHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_CHECK_TYPE D,T_CHECK_COST E "
                    + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND CANCELMARK=0 "
                    + " AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND "
                    + " E.REBATEID=@REBATEID AND A.ACCOUNTSTYPE<>'划价' AND D.CHECKTYPE LIKE '%超范围%' "
                    + " UNION ALL "
                    + " SELECT B.TRADENAME AS ITEMNAME,A.MONEY AS SELFMONEY "
                    + " FROM H_INHOSLEECHDOM_RECORD A,T_CODEX_DETAIL B,T_MEDICARE_CLASS D,T_MATERIA_COST E "
                    + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK AND LEECHDOMSTATE=0 "
                    + " AND A.MEDICARETYPE=D.MEDICAREID AND A.LEECHDOMNO=B.LEECHDOMDETAILNO "
                    + " AND D.MEDICAREID=E.MATERIAID AND E.REBATEID=@REBATEID "
                    + " AND D.MEDICARECLASS LIKE '%超范围%' "
                    + " ) A "
                    + " GROUP BY ITEMNAME ";
                parms = new QueryParameterCollection(4);
                parms.Add("@BEDSTANDARD", bedstandard);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@REBATEID", rebateid);
                parms.Add("@CURRENTINHOSMARK", currentmark);
                data.ExecuteDataset(sql, parms, dataSet, "OutsideService");
                // The returned set holds the tables YileiLeechDom, SelfLeechDom, SpecialCheck and
                // OutsideService. The tier table in ds is not included.
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品消费明细汇总查询 
        /// </summary>
        /// <param name="inHosID">住院号</param>
        public DataSet MedicineSpendDetailSum(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            try
            {
                string strSql = string.Empty;
                DataSet myDataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();
                // The literal compared here switches the filter. When it matches, the query
                // selects one admission number across all charge kinds. Otherwise feeType is taken
                // as a charge kind name, and the query covers every admission of that kind.
                if (feeType == "住院号")
                {
                    // Sums charge MONEY per invoice item for each admission, over rows whose
                    // OCCURDATE lies between the two bounds inclusive. Patient, ward, bed, advance
                    // and total columns are repeated on every row.
                    strSql = " SELECT ENTERHOSDATE AS INHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID AS BEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND AS FEETYPE "
                           + " ,ADVANCEMONEY AS ADVANCE,TOTALCONSUMEMONEY AS TOTALMONEY,INVOICEITEM,MONEY,ENTERHOSDIAGNOSEID "
                           + " FROM "
                           + " (SELECT C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,T_OFFICE.OFFICE "
                           + " AS INHOSOFFICE,INVOICEITEM,SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,CHARGEKIND,H.ADVANCEMONEY "
                           + " ,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,ENTERHOSDIAGNOSEID "
                           + " FROM H_INHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE "
                           + " ,S_CHARGE_KIND,T_INHOSINVOICEITEM "
                           + " WHERE C.ITEMID=D.ITEMID AND T_OFFICE .OFFICEID=H.INHOSOFFICEID "

                           + " AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID AND T.DIAGNOSEID=H.DIAGNOSEID "
                           + " AND (C.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME) "
                           + " AND H.INHOSID=C.INHOSID AND D.INHOSINVOICEID=T_INHOSINVOICEITEM.INVOICEID "
                           + " AND C.INHOSID = :INHOSID "
                           + " GROUP BY INVOICEITEM,C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE "
                           + " ,CHARGEKIND,H.ADVANCEMONEY,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,T_OFFICE.OFFICE,ENTERHOSDIAGNOSEID)T ";
                }
                else
                {
                    // This query has the same shape and grouping, but it filters on the charge
                    // kind name instead of the admission number.
                    strSql = " SELECT ENTERHOSDATE AS INHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID AS BEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND AS FEETYPE "
                           + " ,ADVANCEMONEY AS ADVANCE,TOTALCONSUMEMONEY AS TOTALMONEY,INVOICEITEM,MONEY,ENTERHOSDIAGNOSEID "
                           + " FROM "
                           + " (SELECT C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,T_OFFICE.OFFICE "
                           + " AS INHOSOFFICE,INVOICEITEM,SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,CHARGEKIND,H.ADVANCEMONEY "
                           + " ,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,ENTERHOSDIAGNOSEID "
                           + " FROM H_INHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE "
                           + " ,S_CHARGE_KIND,T_INHOSINVOICEITEM "
                           + " WHERE C.ITEMID=D.ITEMID AND T_OFFICE .OFFICEID=H.INHOSOFFICEID "

                           + " AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID AND T.DIAGNOSEID=H.DIAGNOSEID "
                           + " AND (C.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME) "
                           + " AND H.INHOSID=C.INHOSID AND D.INHOSINVOICEID=T_INHOSINVOICEITEM.INVOICEID "
                           + " AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE "
                           + " GROUP BY INVOICEITEM,C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE "
                           + " ,CHARGEKIND,H.ADVANCEMONEY,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,T_OFFICE.OFFICE,ENTERHOSDIAGNOSEID)T ";
                }
                // All four parameters are added on both paths. Each query names only three of
                // them, one of :FEETYPE and :INHOSID plus the two dates.
                parms.Add(":STARTTIME", startDate);
                parms.Add(":ENDTIME", endDate);
                parms.Add(":FEETYPE", feeType);
                parms.Add(":INHOSID", inHosID);
                data.ExecuteDataset(strSql, parms, myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a LogonException that keeps the message and inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
