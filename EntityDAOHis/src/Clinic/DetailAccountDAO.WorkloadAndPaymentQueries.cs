/*
 * Reads, and in one case updates, itemized outpatient charge lines in D_DETAIL_ACCOUNT, joined as
 * needed to patients, item summaries, offices, operators, medicine lines and invoice usage. Most
 * methods follow one pattern: build SQL text, bind named values in a QueryParameterCollection, run
 * it through the shared data member, and return the filled DataSet. Inside those try blocks any
 * exception is rethrown as a LogonException that keeps the original message and inner exception.
 * Several queries treat ITEMID values '01' to '04' as their own group, leaving them out of item
 * listings or counting them separately. UpdateHangData is the only method that writes; the others
 * only read, and data is the only state they share.
 */
using System;
using Sylatro.Data;
using EntityData.His.Clinic;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Clinic
{
    public partial class DetailAccountDAO : IEntityDAO
    {
        /// <summary>
        /// Returns one patient's charge lines in a time window as a UNION ALL of two row sets. The
        /// first holds non-medicine items, meaning any ITEMID other than '01' to '04', with
        /// quantity and money taken from D_Detail_Account. The second has no ITEMID filter and
        /// holds medicine lines from D_Ecipe_Medicine, where the item column is the drug's trade
        /// name and quantity and money come from the medicine line. Both branches compare
        /// char(OperateDate) with the start and end strings as text, so the strings must match the
        /// database's text form of the date.
        /// </summary>
        public System.Data.DataSet getChargeDetailByLeechdom(string patientName, String startTime, String endTime)
        {
            try
            {
                DataSet temp = new DataSet();
                QueryParameterCollection Parameter = new QueryParameterCollection(3);

                // CancelMark is returned as a column rather than filtered on, so refunded lines
                // appear alongside the others. The join to T_OPERATOR adds no columns and only
                // keeps lines whose operator exists.
                string sql = "SELECT D_Detail_Account.InvoiceID AS 发票号,T_PATIENT_INFO.PatientName AS 姓名,D_Detail_Account.DetailAccountID AS 明细帐号,D_Detail_Account.RegisterID AS 挂号号,D_Detail_Account.CancelMark AS 退费标识,D_SUMMARY_INFO.Summary AS 摘要,D_SUMMARY_INFO.ChargeItem AS 收费项目,D_Detail_Account.Amount AS 数量,D_Detail_Account.Money AS 金额,D_Detail_Account.OperateDate AS 日期  FROM D_Detail_Account,D_SUMMARY_INFO,T_OPERATOR,T_PATIENT_INFO  WHERE D_Detail_Account.ITEMID=D_SUMMARY_INFO.ITEMID AND D_Detail_Account.OperatorID=T_OPERATOR.OPERATORID AND D_Detail_Account.DiagnoseID=T_PATIENT_INFO.DiagnoseID  and (D_Detail_Account.ITEMID<>'01' and D_Detail_Account.ITEMID<>'02' and D_Detail_Account.ITEMID<>'03' and D_Detail_Account.ITEMID<>'04')  and T_PATIENT_INFO.PatientName = @PatientName and char(D_Detail_Account.OperateDate)>=@STARTTIME and char(D_Detail_Account.OperateDate)<=@ENDTIME UNION all  SELECT D_Detail_Account.InvoiceID AS 发票号,T_PATIENT_INFO.PatientName AS 姓名,D_Detail_Account.DetailAccountID AS 明细帐号,D_Detail_Account.RegisterID AS 挂号号,D_Detail_Account.CancelMark AS 退费标识,D_SUMMARY_INFO.Summary AS 摘要,t_codex_detail.tradeName AS 收费项目,D_Ecipe_Medicine.Amount AS 数量,D_Ecipe_Medicine.TotalMoney AS 金额,D_Detail_Account.OperateDate AS 日期 FROM D_Detail_Account,D_SUMMARY_INFO,T_OPERATOR,T_PATIENT_INFO,t_codex_detail,D_Ecipe_Medicine WHERE D_Detail_Account.ITEMID=D_SUMMARY_INFO.ITEMID AND D_Detail_Account.OperatorID=T_OPERATOR.OPERATORID AND D_Detail_Account.DiagnoseID=T_PATIENT_INFO.DiagnoseID and D_Ecipe_Medicine.DETAILACCOUNTID = d_detail_account.DETAILACCOUNTID and D_Ecipe_Medicine.LEECHDOMNO=t_codex_detail.leechdomdetailno and T_PATIENT_INFO.PatientName = @PatientName and char(D_Detail_Account.OperateDate)>=@STARTTIME and char(D_Detail_Account.OperateDate)<=@ENDTIME";

                Parameter.Add(":PatientName", patientName);
                Parameter.Add(":STARTTIME", startTime);
                Parameter.Add(":ENDTIME", endTime);

                // ExecuteDataset fills temp in place, and that same instance is what the method
                // returns.
                data.ExecuteDataset(sql, Parameter, temp);
                return temp;
            }
            catch (Exception exception)
            {
                // The original exception is kept as InnerException, so callers see database
                // failures from these queries as LogonException.
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 根据就诊流水号查询出所有未退费的发票
        /// </summary>
        /// <param name="diagnoseID">就诊流水号</param>
        /// <param name="RefundData">最后一次退费时间</param>
        /// <returns>发票号码，价格，自付费用</returns>
        public DataSet FindChargeInfoByDiagnoseID(string diagnoseID, DateTime RefundData)
        { 
            try
            {
                string sql = string.Empty;
                DataSet OUT_data = new DataSet();
                QueryParameterCollection Parameter = new QueryParameterCollection();

                // Groups the visit's uncancelled lines in BALANCESTATE 1 or 3, with INVOICEDATE on
                // or after RefundData, into one row per INVOICEID. MONEY and SELFMONEY are summed
                // within each group. Example: two lines on invoice X worth 30 and 20, with
                // self-paid parts 10 and 5, give the single row X, 50, 15. An invoice with no
                // qualifying lines produces no row.
                sql = @" SELECT INVOICEID,SUM(MONEY) AS MONEY,SUM(SELFMONEY) AS SELFMONEY 
                        FROM D_DETAIL_ACCOUNT 
                        WHERE D_DETAIL_ACCOUNT.CANCELMARK = 0 AND (D_DETAIL_ACCOUNT.BALANCESTATE  = 1 or D_DETAIL_ACCOUNT.BALANCESTATE  = 3) 
                        AND D_DETAIL_ACCOUNT.DIAGNOSEID=:DIAGNOSEID AND INVOICEDATE>=:OPERATEDATE 
                        GROUP BY INVOICEID";
                Parameter.Add(":DIAGNOSEID", diagnoseID);
                Parameter.Add(":OPERATEDATE", RefundData);

                data.ExecuteDataset(sql, Parameter, OUT_data);
                return OUT_data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 审查单据打印
        /// </summary>
        public DataSet FindBarCodeByDiagnoseID(string diagnoseID)
        { 
            try
            {
                string sql = string.Empty;
                DataSet OUT_data = new DataSet();
                QueryParameterCollection Parameter = new QueryParameterCollection();

                // Lists the visit's uncancelled lines that carry a prescription number, meaning
                // ECIPENUM is neither '0' nor NULL. Each row adds the patient name, the
                // registering office, CHARGEITEM and LISITEM. Grouping by every selected column
                // works like DISTINCT: two lines for the same item under the same prescription and
                // OPERATEDATE come back once. A line whose REGISTEROFFICEID has no T_OFFICE match
                // is dropped by the inner join. Rows are ordered newest first.
                sql = @"SELECT D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,
                               T_OFFICE.OFFICE AS REGISTEROFFICE,
                               D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,
                               D_SUMMARY_INFO.LISITEM,
                               D_DETAIL_ACCOUNT.OPERATEDATE
                        FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO ,D_SUMMARY_INFO,T_OFFICE
                        WHERE D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID 
                        AND D_DETAIL_ACCOUNT.ECIPENUM <> '0' 
                        AND D_DETAIL_ACCOUNT.ECIPENUM IS NOT NULL 
                        AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID 
                        AND D_DETAIL_ACCOUNT.DIAGNOSEID = :DIAGNOSEID
                        AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID
                        AND D_DETAIL_ACCOUNT.CANCELMARK = 0
                        GROUP BY D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,
                               T_OFFICE.OFFICE,
                               D_DETAIL_ACCOUNT.ECIPENUM,
                               D_SUMMARY_INFO.CHARGEITEM,
                               D_SUMMARY_INFO.LISITEM,
                               D_DETAIL_ACCOUNT.OPERATEDATE
                        ORDER  BY D_DETAIL_ACCOUNT.OPERATEDATE DESC";

                Parameter.Add(":DIAGNOSEID", diagnoseID);

                data.ExecuteDataset(sql, Parameter, OUT_data);
                return OUT_data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 个人工作量统计
        /// </summary>
        public DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet temp = new DataSet();
                QueryParameterCollection Parameter = new QueryParameterCollection(3);

                // Builds a per-operator report from seven subqueries stacked with UNION ALL. Each
                // subquery fills one group of metrics and sets the rest to 0. The outer query then
                // sums the rows per operator name and code. Example: 100 charged, 80 self-paid
                // over 3 invoices, plus 2 voided outpatient invoices, gives subquery rows (100,
                // 80, 20, 3, 0…) and (…, 2, …), which merge into one row. An operator appears only
                // if some subquery finds rows for them, and BETWEEN includes both ends of the
                // window.
                string sql = @"SELECT 操作员,操作员代码,
SUM(应收金额) AS 应收金额,
SUM(实收金额) AS 实收金额,
SUM(挂帐金额) AS 挂帐金额,
SUM(发票总数) AS 发票总数,                               
SUM(处方数) AS 处方数,                               
SUM(挂号金额) AS 挂号金额,                           
SUM(挂号票数) AS 挂号票数,                          
SUM(废票数) AS 废票数 ,                              
SUM(退票数) AS 退票数 ,                              
SUM(挂号废票数) AS 挂号废票数 ,                    
SUM(挂号退票数) AS 挂号退票数               
FROM(SELECT
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
COALESCE(SUM(MONEY),0) AS 应收金额,
COALESCE(SUM(SELFMONEY),0) AS 实收金额,
COALESCE(SUM(MONEY),0) - COALESCE(SUM(SELFMONEY),0) AS 挂帐金额,
COUNT(DISTINCT INVOICEID) AS 发票总数,
0 AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数,
0 AS 废票数 ,
0 AS 退票数, 
0 AS 挂号废票数 ,
0 AS 挂号退票数               
FROM D_DETAIL_ACCOUNT,T_OPERATOR
WHERE D_DETAIL_ACCOUNT.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME     
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额,
0 AS 发票总数,
COUNT(DISTINCT INVOICEID) AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数 ,
0 AS 废票数 ,
0 AS 退票数, 
0 AS 挂号废票数 ,
0 AS 挂号退票数               
FROM D_DETAIL_ACCOUNT,T_OPERATOR
WHERE D_DETAIL_ACCOUNT.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND (D_DETAIL_ACCOUNT.ITEMID = '01' OR D_DETAIL_ACCOUNT.ITEMID = '02' OR D_DETAIL_ACCOUNT.ITEMID = '03' OR D_DETAIL_ACCOUNT.ITEMID = '04')
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额,
0 AS 发票总数,
0 AS 处方数,  
COALESCE(SUM(REGISTERFEE + EXAMINEMONEY + CASECOST),0) AS 挂号金额,
COUNT(DISTINCT INVOICEID) AS 挂号票数 ,
0 AS 废票数 ,
0 AS 退票数, 
0 AS 挂号废票数 ,
0 AS 挂号退票数               
FROM T_REGISTER_INFO,T_OPERATOR
WHERE T_REGISTER_INFO.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额,  
0 AS 发票总数,
0 AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数 ,
COUNT(*) AS 废票数 ,
0 AS 退票数, 
0 AS 挂号废票数 ,
0 AS 挂号退票数               
FROM T_INVOICEUSEDETAIL,T_OPERATOR
WHERE INVOICETYPE = '门诊发票' AND INVOICESTATE = 3          
AND T_INVOICEUSEDETAIL.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额, 
0 AS 发票总数,
0 AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数 ,
0 AS 废票数 ,
COUNT(*) AS 退票数, 
0 AS 挂号废票数 ,
0 AS 挂号退票数               
FROM T_INVOICEUSEDETAIL,T_OPERATOR
WHERE INVOICETYPE = '门诊发票' AND INVOICESTATE = 2             
AND T_INVOICEUSEDETAIL.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额,
0 AS 发票总数,
0 AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数 ,
0 AS 废票数 ,
0 AS 退票数, 
COUNT(*) AS 挂号废票数 ,
0 AS 挂号退票数               
FROM T_INVOICEUSEDETAIL,T_OPERATOR
WHERE INVOICETYPE = '挂号发票' AND INVOICESTATE = 3
AND T_INVOICEUSEDETAIL.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO

UNION ALL

SELECT 
T_OPERATOR.OPERATORNAME AS 操作员,
T_OPERATOR.CODENO AS 操作员代码,
0 AS 应收金额,
0 AS 实收金额,
0 AS 挂帐金额, 
0 AS 发票总数,
0 AS 处方数,
0 AS 挂号金额,
0 AS 挂号票数 ,
0 AS 废票数 , 
0 AS 退票数,
0 AS 挂号废票数,         
COUNT(*) AS 挂号退票数               
FROM T_INVOICEUSEDETAIL,T_OPERATOR
WHERE INVOICETYPE = '挂号发票' AND INVOICESTATE = 2
AND T_INVOICEUSEDETAIL.OPERATORID = T_OPERATOR.OPERATORID
AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO)A
GROUP BY 操作员,操作员代码";

                // Both names appear in each of the seven subqueries, and each is bound once here.
                Parameter.Add(":STARTTIME", StartTime);
                Parameter.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, Parameter, temp);
                return temp;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        // 查询用户最近的一笔收费信息
        // <例如： 病人信息、发票号、费用明细、执行科室、费用明细> 
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet QueryLastestCharge(string operatorID)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                // Returns every line the operator wrote at their latest OPERATEDATE, which a
                // subquery finds as MAX(OPERATEDATE) over that operator's lines. Each line comes
                // with patient, executing office, summary and money. Only rows with that exact
                // timestamp come back, so lines the same operator saved a moment earlier are
                // excluded. An operator with no lines makes MAX return NULL, and the equality then
                // matches nothing, so the result is empty.
                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);

                //查询
                string sql = @"SELECT DDA.DIAGNOSEID,TPI.PATIENTNAME,DDA.INVOICEID,DDA.DETAILACCOUNTID,TOF.OFFICE,DSI.SUMMARY,DDA.MONEY " +
                             @"FROM D_DETAIL_ACCOUNT DDA,T_PATIENT_INFO TPI,T_OFFICE TOF,D_SUMMARY_INFO DSI  " +
                             @"WHERE TPI.DIAGNOSEID=DDA.DIAGNOSEID AND TOF.OFFICEID=DDA.EXECOFFICEID AND DSI.ITEMID=DDA.ITEMID " +
                             @"AND DDA.OPERATORID=@OPERATORID AND DDA.OPERATEDATE=(SELECT MAX(OPERATEDATE) FROM D_DETAIL_ACCOUNT " +
                             @"WHERE OPERATORID=@OPERATORID) ";

                // The same parameter name serves both the outer filter and the subquery.
                parameterCollection.Add("@OPERATORID", operatorID);

                data.ExecuteDataset(sql, parameterCollection, tempDataSet);
                return tempDataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Passes null for both bounds, so the two-argument overload adds no date condition.
        /// </summary>
        public DataSet QueryPatientPayList(string[] Condition)
        {
            DateTime? noDate = null;
            return this.QueryPatientPayList(Condition, noDate, noDate);
        }

        /// <summary>
        /// Condition is read by position: 0 is the patient name, 1 the register ID, 2 the invoice
        /// ID and 3 the diagnose ID. Each non-empty entry adds one equality filter to each UNION
        /// branch and one parameter, and an empty string means no filter. An array shorter than
        /// four or a null entry throws here, before the try block, so that error is not wrapped in
        /// LogonException.
        /// </summary>
        public DataSet QueryPatientPayList(string[] Condition, DateTime? StartTime, DateTime? EndTime)
        {
            string PatientName = Condition.GetValue(0).ToString();
            string RegisterID = Condition.GetValue(1).ToString();
            string InvoiceID = Condition.GetValue(2).ToString();
            string DiagnoseID = Condition.GetValue(3).ToString();
            string chargeCondition = "";
            string medicineCondition = "";
            string dateCondition = "";

            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            // If either bound has a value, both parameters are added. The window is exclusive at
            // the start and inclusive at the end. dateCondition is appended to both UNION
            // branches, so it filters charge items and medicine lines alike.
            if (StartTime.HasValue || EndTime.HasValue)
            {
                // In the medicine branch A is D_ECIPE_MEDICINE, so there the window tests the
                // medicine line's own OPERATEDATE, not the parent charge line's.
                dateCondition += @" AND A.OPERATEDATE>:StartTime AND A.OPERATEDATE<=:EndTime ";
                parameterCollection.Add(":StartTime", StartTime);
                parameterCollection.Add(":EndTime", EndTime);
            }

            // B and G are both T_PATIENT_INFO, aliased differently in the two branches, so the
            // name needs one clause per branch but only one parameter.
            if (PatientName.CompareTo("") != 0)
            {
                chargeCondition += @" AND B.PATIENTNAME=:PATIENTNAME ";
                medicineCondition += @" AND G.PATIENTNAME=:PATIENTNAME ";
                parameterCollection.Add(":PATIENTNAME", PatientName);
            }

            // In the medicine branch C is the parent D_DETAIL_ACCOUNT row, so the register and
            // invoice filters apply to the charge line that owns the medicine.
            if (RegisterID.CompareTo("") != 0)
            {
                chargeCondition += @" AND A.REGISTERID=:REGISTERID ";
                medicineCondition += @" AND C.REGISTERID=:REGISTERID ";
                parameterCollection.Add(":REGISTERID", RegisterID);
            }

            if (InvoiceID.CompareTo("") != 0)
            {
                chargeCondition += @" AND A.INVOICEID=:INVOICEID ";
                medicineCondition += @" AND C.INVOICEID=:INVOICEID ";
                parameterCollection.Add(":INVOICEID", InvoiceID);
            }

            // A refers to a different table in each branch: D_DETAIL_ACCOUNT in the charge branch,
            // D_ECIPE_MEDICINE in the medicine branch. The medicine branch therefore compares the
            // medicine line's own DIAGNOSEID.
            if (DiagnoseID.CompareTo("") != 0)
            {
                chargeCondition += @" AND A.DIAGNOSEID=:DIAGNOSEID ";
                medicineCondition += @" AND A.DIAGNOSEID=:DIAGNOSEID ";
                parameterCollection.Add(":DIAGNOSEID", DiagnoseID);
            }

            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                // Both branches yield the same 14 columns in the same order, which UNION ALL
                // needs. The charge branch fills MEDICARETYPE and NMEDICARETYPE with empty
                // strings, and the medicine branch leaves UNITENAME empty. In the medicine branch
                // UNIT is built with || as unit, two spaces, then the specs in angle brackets.
                // Only CANCELMARK 0 rows are kept in each branch. The LEFT JOINs keep a row when
                // no UNITENAME or NMEDICARETYPE matches, but the inner join on B.MEDICARETYPE
                // drops drugs with no class. DISTINCT works per branch, and the merged rows are
                // sorted by OPERATEDATE ascending.
                sql = @" SELECT *
                         FROM (

                         SELECT DISTINCT A.INVOICEID,A.DETAILACCOUNTID,C.SUMMARY,C.CHARGEITEM,C.UNIT,A.UNITPRICE  
                         ,A.AMOUNT,A.MONEY,D.OFFICE,A.OPERATEDATE,E.UNITENAME,B.PATIENTNAME,'' as MEDICARETYPE,'' as NMEDICARETYPE
                         FROM D_DETAIL_ACCOUNT A LEFT JOIN S_UNITE_CHARGE E ON A.UNITECODE = E.UNITECODE,T_PATIENT_INFO B,D_SUMMARY_INFO C,T_OFFICE D
                         WHERE A.DIAGNOSEID = B.DIAGNOSEID
                         AND A.ITEMID = C.ITEMID 
                         AND D.OFFICEID=A.EXECOFFICEID 
                         AND CANCELMARK=0
                         AND A.ITEMID<>'01'
                         AND A.ITEMID<>'02'
                         AND A.ITEMID<>'03'
                         AND A.ITEMID<>'04'
                         " + chargeCondition + dateCondition + @"
                         UNION ALL 
                         SELECT DISTINCT C.INVOICEID,A.DETAILACCOUNTID,D.SUMMARY,B.TRADENAME AS CHARGEITEM,(B.UNIT||'  <'||B.SPECS||'>') AS UNIT,A.UNITPRICE,A.AMOUNT,A.TOTALMONEY AS MONEY,E.OFFICE,A.OPERATEDATE, 
                         '' AS UNITENAME,G.PATIENTNAME,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,M.MEDICARECLASS AS NMEDICARETYPE 
                         FROM D_ECIPE_MEDICINE A,T_CODEX_DETAIL B left join T_MEDICARE_CLASS M on B.NMEDICARETYPE = M.MEDICAREID, D_DETAIL_ACCOUNT C,D_SUMMARY_INFO D,T_PATIENT_INFO G,T_OFFICE E,T_MEDICARE_CLASS 
                         WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO 
                         AND A.DETAILACCOUNTID = C.DETAILACCOUNTID 
                         AND C.ITEMID = D.ITEMID 
                         AND C.DIAGNOSEID = G.DIAGNOSEID 
                         AND E.OFFICEID=C.EXECOFFICEID 
                         AND B.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID 
                         AND A.CANCELMARK=0
                         " + medicineCondition + dateCondition + @"
                         )
                         T 
                         ORDER BY OPERATEDATE 
                         ";

                // The collection holds only the filters switched on above, so it matches the
                // placeholders that made it into the text.
                data.ExecuteDataset(sql, parameterCollection, dataSet);

                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 将申请结算的数据状态更新为已结算
        /// </summary>
        /// <param name="hangId"></param>
        public void UpdateHangData(string hangId)
        {
            string sql = string.Empty;
            try
            {
                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);
                parameterCollection.Add(":HANGID", hangId);
                // Marks every row with this HANGID. The affected-row count is not checked, so an
                // unknown ID quietly updates nothing.
                sql = @"UPDATE D_DETAIL_ACCOUNT_HANG SET BALANCEMARK = '1' WHERE HANGID=:HANGID ";
                data.ExecuteNonQuery(sql, parameterCollection);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message,err);
            }
        }

        /// <summary>
        /// 根据结算ID查询结算明细账 --所有结算明细汇总
        /// </summary>
        /// <param name="dealID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByDealID(string dealID)
        {
            string sql = "";
            // Loads into the D_DETAIL_ACCOUNT table of a typed DetailAccountData rather than a
            // plain DataSet.
            DetailAccountData detailAccount = new DetailAccountData();
            try
            {
                // dealID is compared with BALANCEMARK, so this returns every uncancelled line
                // stamped with that mark. T_OFFICE is joined twice: A for the executing office,
                // returned as OFFICE, and B for the registering office, returned as
                // REGISTEROFFICE. AMOUNT and MONEY come back a second time as EXISTINGAMOUNT and
                // OLDMONEY, and ORDERID is the constant '0'. All joins are inner, so a line is
                // left out if its doctor, charge kind, invoice item or either office has no match.
                sql = @" SELECT ESCAPECHARGEMARK,A.OFFICE,'0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,
                         D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT, 
                         D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY ,D_DETAIL_ACCOUNT.MONEY AS OLDMONEY,D_DETAIL_ACCOUNT.DIAGNOSEID, 
                         D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID, 
                         D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.REGISTERID, 
                         D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID, 
                         D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY, 
                         D_DETAIL_ACCOUNT.CASHDEFRAY,D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,T_USERS.USERNAME AS DOCTOR,B.OFFICE as REGISTEROFFICE, 
                         D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.ECIPENUM,D_DETAIL_ACCOUNT.SICKTYPEID,D_DETAIL_ACCOUNT.MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.CODENO,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,UPLOADTIME, TRANSNUMBER,BALANCEOPERATOR, BALANCEDATE, BALANCESTATE,INVOICEDATE,INVOICEOPERATOR 
                         FROM T_OFFICE A,T_OFFICE B,D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_USERS,T_CLINICINVOICEITEM,S_CHARGE_KIND 
                         WHERE D_DETAIL_ACCOUNT.BALANCEMARK=:BALANCEMARK AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT.SICKTYPEID 
                         AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID";
                QueryParameterCollection dataBaseParameter = new QueryParameterCollection(1);
                dataBaseParameter.Add(":BALANCEMARK", dealID);
                data.ExecuteDataset(sql, dataBaseParameter, detailAccount, "D_DETAIL_ACCOUNT");

                return detailAccount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据ID查询执行科室，开单时间的明细
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="amount"></param>
        /// <param name="officeID"></param>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public DataSet QueryDetailbyOfficeIDandDate(DateTime startTime, DateTime endTime, int amount, string officeID, string ItemID)
        {
            try
            {
                string sql = "";
                DataSet detailAccount = new DataSet();

                // Returns full rows for one item at one executing office where AMOUNT equals
                // amount exactly and OPERATEDATE falls in the inclusive window. Each row adds the
                // item name, patient, registering office and doctor. Only uncancelled lines are
                // kept, oldest first.
                sql = @"SELECT A.*,B.CHARGEITEM,C.PATIENTNAME,D.OFFICE AS REGISTEROFFICE,E.USERNAME AS DOCTORNAME FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO B,
                           T_PATIENT_INFO C,T_OFFICE D,T_USERS E 
                        WHERE A.ITEMID=B.ITEMID AND C.DIAGNOSEID=A.DIAGNOSEID AND D.OFFICEID=A.REGISTEROFFICEID AND E.USERID = A.DOCTORID 
                           AND CANCELMARK=0 AND A.OPERATEDATE BETWEEN :STARETIME AND :ENDTIME AND AMOUNT = :AMOUNT AND A.EXECOFFICEID = :OFFICEID 
                           AND A.ITEMID = :ITEMID ORDER BY OPERATEDATE";

                QueryParameterCollection dataBaseParameter = new QueryParameterCollection(5);
                dataBaseParameter.Add(":STARETIME", startTime);
                dataBaseParameter.Add(":ENDTIME", endTime);
                dataBaseParameter.Add(":AMOUNT", amount);
                dataBaseParameter.Add(":OFFICEID", officeID);
                dataBaseParameter.Add(":ITEMID", ItemID);

                // The filled table is named DetailAccountData, which is the name callers must use
                // to find it.
                data.ExecuteDataset(sql, dataBaseParameter, detailAccount, "DetailAccountData");
                return detailAccount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据执行科室查询项目信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet QueryItembyOfficeIDandDate(string officeID)
        {
            try
            {
                string sql = "";
                DataSet detailAccount = new DataSet();
                // Filters only by office, with no date: it lists the items linked to the executing
                // office through D_SUMMARY_OFFICE, with CODENO, SPELLNO, CUSTOMNO and STROKENO. An
                // item linked to the office more than once appears once per link.
                sql = " SELECT A.ITEMID,A.CHARGEITEM,A.CODENO,A.SPELLNO,A.CUSTOMNO,A.STROKENO FROM D_SUMMARY_INFO A,D_SUMMARY_OFFICE B WHERE A.ITEMID=B.ITEMID AND B.EXECOFFICEID = :OFFICEID";

                QueryParameterCollection dataBaseParameter = new QueryParameterCollection(1);
                dataBaseParameter.Add(":OFFICEID", officeID);

                data.ExecuteDataset(sql, dataBaseParameter, detailAccount, "table");
                return detailAccount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


       
        /// <summary>
        /// 查询发票上项目信息
        /// </summary>
        /// <param name="InvoiceID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByInvoiceID(string InvoiceID)
        {
            string sql = "";
            DetailAccountData detailAccount = new DetailAccountData();
            try
            {
                // Selects the invoice's uncancelled lines whose ESCAPECHARGEMARK is not 0, with
                // patient, item and executing office details. CHECKTYPE repeats MEDICARETYPE.
                // MEDICAREMONEY and HOSPAYMONEY are computed as MONEY*0, so they are zero, or NULL
                // where MONEY is NULL.
                sql = "SELECT A.INVOICEID,A.DETAILACCOUNTID,B.PATIENTNAME,B.MEDICARESAFETYID,A.ITEMID,C.SUMMARY,C.CHARGEITEM,C.UNIT "
                + ",A.AMOUNT,A.MONEY,A.DIAGNOSEID,A.UNITPRICE,A.OPERATEDATE,A.OPERATORID,A.OVERTYPE,A.BILLFEE,A.SELFMONEY,A.REGISTERID,A.CARDID,A.EXECOFFICEID "
                + ",A.BALANCEMARK,A.OPERATEORDERID,A.UNITECODE,A.BALANCEMODE,A.ACCOUNTDEFRAY,A.DISCOUNTDEFRAY,A.CASHDEFRAY,T_OFFICE.OFFICE AS EXECOFFICE,A.DOCTORID "
                + ",A.ECIPENUM,A.SICKTYPEID,A.MEDICARETYPE,A.MEDICARETYPE AS CHECKTYPE,A.MONEY*0 AS SELFMONEY,A.MONEY*0 AS MEDICAREMONEY,A.MONEY*0 AS HOSPAYMONEY "//D_DETAIL_ACCOUNT 具体项目收费明细表 T_PATIENT_INFO：病人基本信息 D_SUMMARY_INFO摘要表 MEDICARESAFETYID：医保门诊特殊病病种代码 
                + ",A.CANCELMARK,A.ESCAPECHARGEMARK,A.CLINICRECIPEID FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B,D_SUMMARY_INFO C,T_OFFICE "
                + " WHERE A.DIAGNOSEID=B.DIAGNOSEID"
                + " AND A.ITEMID=C.ITEMID "
                + " AND CANCELMARK=0"
                + " AND A.INVOICEID=:INVOICEID"
                + " AND A.EXECOFFICEID = T_OFFICE.OFFICEID"
                + " AND ESCAPECHARGEMARK<>0"
                ;
                QueryParameterCollection dataBaseParameter = new QueryParameterCollection(1);
                dataBaseParameter.Add(":INVOICEID", InvoiceID);
                // The result goes into the D_DETAIL_ACCOUNT table of the typed set, so its column
                // names come from this select list.
                data.ExecuteDataset(sql, dataBaseParameter, detailAccount, "D_DETAIL_ACCOUNT");
                return detailAccount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 查询病人收费项目
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByDiagnoseID(string DiagnoseID)
        {
            string sql = "";
            DetailAccountData detailAccount = new DetailAccountData();
            try
            {
                // Uses the same column list and filters as QueryDetailAccountByInvoiceID but
                // selects by DIAGNOSEID. All of the visit's qualifying lines come back, across
                // every invoice, in the same table shape. The two select lists must stay alike for
                // callers that handle both results the same way.
                sql = "SELECT A.INVOICEID,A.DETAILACCOUNTID,B.PATIENTNAME,B.MEDICARESAFETYID,A.ITEMID,C.SUMMARY,C.CHARGEITEM,C.UNIT "
                + ",A.AMOUNT,A.MONEY,A.DIAGNOSEID,A.UNITPRICE,A.OPERATEDATE,A.OPERATORID,A.OVERTYPE,A.BILLFEE,A.SELFMONEY,A.REGISTERID,A.CARDID,A.EXECOFFICEID "
                + ",A.BALANCEMARK,A.OPERATEORDERID,A.UNITECODE,A.BALANCEMODE,A.ACCOUNTDEFRAY,A.DISCOUNTDEFRAY,A.CASHDEFRAY,T_OFFICE.OFFICE AS EXECOFFICE,A.DOCTORID "
                + ",A.ECIPENUM,A.SICKTYPEID,A.MEDICARETYPE,A.MEDICARETYPE AS CHECKTYPE,A.MONEY*0 AS SELFMONEY,A.MONEY*0 AS MEDICAREMONEY,A.MONEY*0 AS HOSPAYMONEY "//D_DETAIL_ACCOUNT 具体项目收费明细表 T_PATIENT_INFO：病人基本信息 D_SUMMARY_INFO摘要表 MEDICARESAFETYID：医保门诊特殊病病种代码 
                + ",A.CANCELMARK,A.ESCAPECHARGEMARK,A.CLINICRECIPEID FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B,D_SUMMARY_INFO C,T_OFFICE "
                + " WHERE A.DIAGNOSEID=B.DIAGNOSEID"
                + " AND A.ITEMID=C.ITEMID "
                + " AND CANCELMARK=0"
                + " AND A.DIAGNOSEID=:DIAGNOSEID"
                + " AND A.EXECOFFICEID = T_OFFICE.OFFICEID"
                + " AND ESCAPECHARGEMARK<>0"
                ;
                QueryParameterCollection dataBaseParameter = new QueryParameterCollection(1);
                dataBaseParameter.Add(":DIAGNOSEID", DiagnoseID);
                data.ExecuteDataset(sql, dataBaseParameter, detailAccount, "D_DETAIL_ACCOUNT");
                return detailAccount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
