/*
 * Runs read-only SQL queries over inpatient charge data and returns the rows as DataSets or single
 * decimal totals. Each method builds one SQL string with named ":" parameters, fills a
 * QueryParameterCollection, and runs it through the shared data field's ExecuteDataset or
 * ExecuteScalar. The methods keep no state between calls, so they can be called in any order.
 * Several statistics combine the H_INHOSCHARGE_DETAIL and H_LEAVEHOSCHARGE_DETAIL tables with
 * UNION ALL before totalling. Methods that have a try/catch rethrow any failure as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

/// <summary>
///14_住院病人收费明细记录DAO
/// </summary>
namespace EntityDAO.His.Inpatient
{
	// InHos_ChargeDetail 的摘要说明
	public partial class InHosChargeDetailDAO : Sylatro.Framework.IEntityDAO
	{
        #region 中间账户查询最近一次转账
        /// <summary>
        /// 中间账户查询最近一次转账
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>EntityData.DataSet</returns>
        public DataSet GetMidAccountChargeInfoBarringYJ(string InHosID, string strOperator, string OperatorOffice)
        {
            // Picks one of three query variants from which filter arguments are null. InHosID is
            // always bound, and every variant reads H_LEAVEHOSCHARGE_DETAIL.
            try
            {
                DataSet objData = new DataSet();
                string sql;
                QueryParameterCollection paramCollection;
                // Both filters are null here, so only the admission number restricts the rows. If
                // both filters are given, the final else branch runs, filters by operator, and
                // ignores OperatorOffice.
                if (OperatorOffice == null && strOperator == null)
                {
                   sql = "";
                   // Joins each detail row to a balance record of the same admission (INHOSID and
                   // CURRENTINHOSMARK) that has OPERATETYPE = 1 and MIDACCOUNTMARK = 1. Rows must
                   // have CANCELMARK = 0 and CANCELDETAILACCOUNTID '0'. Rows whose ACCOUNTSTYPE
                   // contains the quoted literal are dropped, as are rows whose executing office
                   // has either of the two excluded OFFICETYPE values. The joins are inner joins,
                   // so a detail row with no matching item, office or operator row is left out.
                   sql = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";
                    paramCollection = new QueryParameterCollection(1);

                    paramCollection.Add(":INHOSID", InHosID);
                    // Results go into a table named H_INHOSCHARGE_DETAIL even though the source is
                    // the leave-hospital table, so callers must read that table name.
                    data.ExecuteDataset(sql, paramCollection, objData, "H_INHOSCHARGE_DETAIL");
                }
                else
                {
                    if (strOperator == null)
                    {
                        sql = "";
                        // Same query as the unfiltered branch, plus two conditions: the billing
                        // office must equal OperatorOffice, and OCCUROFFICEID must be null or
                        // empty.
                        sql = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";
                        paramCollection = new QueryParameterCollection(2);

                        paramCollection.Add(":INHOSID", InHosID);
                        paramCollection.Add(":OPERATOROFFICE", OperatorOffice);
                        data.ExecuteDataset(sql, paramCollection, objData, "H_INHOSCHARGE_DETAIL");
                    }
                    else
                    {
                        sql = "";
                        // Same as the office branch, except the row's OPERATORID must equal
                        // strOperator instead of matching a billing office.
                        sql = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";
                        paramCollection = new QueryParameterCollection(2);

                        paramCollection.Add(":INHOSID", InHosID);
                        paramCollection.Add(":OPERATOR", strOperator);
                        data.ExecuteDataset(sql, paramCollection, objData, "H_INHOSCHARGE_DETAIL");
                    }
                }
                return objData;
            }
            catch (Exception exception)
            {
                // Any failure, including a database error, reaches the caller as a LogonException
                // that wraps the original exception.
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion
        #region 主治医师提示病人费用信息

        public DataSet GetPatientChargeAccountByInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            try
            {

                DataSet objData = new DataSet();
                string sql = "";
                // Sums MONEY per summary name for one admission. Patient name comes through the
                // admission record's DIAGNOSEID. The range is half-open: a row stamped exactly at
                // endTime is excluded, and one at startTime is included. No CANCELMARK condition
                // is applied, so the sums include rows of every cancel state.
                sql = " SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOSCHARGE_DETAIL.INHOSID,  D_SUMMARY_INFO.SUMMARY,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY  FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_PATIENT_INFO,H_INHOS_RECORD  WHERE H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID  AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID  AND H_INHOSCHARGE_DETAIL.INHOSID =:INHOSID  and H_INHOSCHARGE_DETAIL.OPERATEDATE >=:STARTTIME  and H_INHOSCHARGE_DETAIL.OPERATEDATE <:ENDTIME   GROUP BY PATIENTNAME,H_INHOSCHARGE_DETAIL.INHOSID,SUMMARY  ORDER BY SUMMARY ";
                QueryParameterCollection paramCollection = new   QueryParameterCollection(3); 
                paramCollection.Add(":INHOSID", InHosID);
                paramCollection.Add(":STARTTIME", startTime);
                paramCollection.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, paramCollection, objData, "H_INHOSCHARGE_DETAIL");

                return objData;

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        
        public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            try
            {

                DataSet objData = new DataSet();
                string sql = "";
                // Mirrors GetPatientChargeAccountByInHosID against the leave-hospital detail and
                // record tables. It has the same half-open time window and the same grouping by
                // patient name, admission and summary, ordered by summary.
                sql = " SELECT T_PATIENT_INFO.PATIENTNAME,H_LEAVEHOSCHARGE_DETAIL.INHOSID,  D_SUMMARY_INFO.SUMMARY,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY  FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_PATIENT_INFO,H_LEAVEHOS_RECORD  WHERE H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID  AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  AND H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID  AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = :INHOSID  and H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE >=:STARTTIME  and H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <:ENDTIME  GROUP BY PATIENTNAME,H_LEAVEHOSCHARGE_DETAIL.INHOSID, SUMMARY  ORDER BY SUMMARY "; 
                QueryParameterCollection paramCollection = new QueryParameterCollection(3); 
                paramCollection.Add(":INHOSID", InHosID);
                paramCollection.Add(":STARTTIME", startTime);
                paramCollection.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, paramCollection, objData, "H_LEAVEHOSCHARGE_DETAIL");
                return objData;

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion
        
        #region 住院帐单打印
        /// <summary>
        /// 查询住院帐单打印
        /// </summary>
        /// <returns></returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark, DateTime startTime, DateTime endTime)
        {
            try
            {
                EntityData.His.Inpatient.InHosChargeDetailData ent = new EntityData.His.Inpatient.InHosChargeDetailData();
                                
                string strTmp = string.Empty;
                // Returns the leave-hospital record rows for one admission and one
                // CURRENTINHOSMARK, with the patient name appended. The OPERATEDATE of the record
                // itself must fall in the half-open window.
                strTmp = " SELECT H_LEAVEHOS_RECORD.*,T_PATIENT_INFO.PATIENTNAME   FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO   WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  AND H_LEAVEHOS_RECORD.INHOSID = :INHOSID AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK =:CURRENTINHOSMARK  and H_LEAVEHOS_RECORD.OPERATEDATE >=:STARTTIME  and H_LEAVEHOS_RECORD.OPERATEDATE <:ENDTIME ";

                QueryParameterCollection paramCollection = new   QueryParameterCollection(4); 
                paramCollection.Add(":INHOSID", InHosID);
                paramCollection.Add(":CURRENTINHOSMARK", currentInHosMark);
                paramCollection.Add(":STARTTIME", startTime);
                paramCollection.Add(":ENDTIME", endTime);
                // Fills the typed InHosChargeDetailData set under the table name
                // H_INHOSCHARGE_DETAIL, so the returned object is that typed set and not a plain
                // DataSet.
                data.ExecuteDataset(strTmp, paramCollection, ent, "H_INHOSCHARGE_DETAIL");
                return ent;

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        #endregion

        #region  住院费用总和

        /// <summary>
        /// 查询住院费用总和
        /// </summary>
        /// <returns></returns>
        public decimal QuaryInHosChargeStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {

                SqlStruct sql = new SqlStruct();
                string strTmp = "";
                QueryParameterCollection paramCollection;
                DataSet objData = new DataSet();
                
                // UNION ALL keeps duplicate amounts, and the total depends on that. If each table
                // has one row of 10, the sum is 20. A plain UNION would merge the identical MONEY
                // values and give 10. COALESCE turns the null sum from an empty window into 0.
                // BETWEEN includes both ends, unlike the half-open windows elsewhere in this
                // class.
                strTmp = "SELECT COALESCE(SUM(MONEY),0) FROM ( SELECT MONEY FROM H_INHOSCHARGE_DETAIL WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME UNION ALL SELECT MONEY FROM H_LEAVEHOSCHARGE_DETAIL WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME) T";
                paramCollection = new   QueryParameterCollection(2);
                paramCollection.Add(":STARTTIME", StartTime);
                paramCollection.Add(":ENDTIME", EndTime);

                // Because of the COALESCE, the scalar is always a number, and Convert.ToDecimal
                // turns it into the decimal result.
                return Convert.ToDecimal(data.ExecuteScalar(strTmp, paramCollection));

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 查询出院费用总和
        /// </summary>
        /// <returns></returns>
        public decimal QuaryOutHosChargeStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {

                SqlStruct sql = new SqlStruct();
                string strTmp = "";
                QueryParameterCollection paramCollection;
                DataSet objData = new DataSet();
                
                // Each value is rounded to two places before summing, and the two column sums are
                // then added together. For example, two rows of 1.004 give 1.00 + 1.00 = 2.00,
                // whereas rounding the raw sum 2.008 would give 2.01. Only balance rows of the
                // same admission with MIDACCOUNTMARK = 0 and OPERATETYPE = 3 are joined.
                // LEAVEHOSTRANSACTDATE, not OPERATEDATE, picks the window, and both ends are
                // inclusive.
                strTmp = "SELECT COALESCE(SUM(ROUND(H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,2)),0) + COALESCE(SUM(ROUND(H_BALANCE_RECORD.MARGINMONEY,2)),0) FROM H_LEAVEHOS_RECORD ,H_BALANCE_RECORD WHERE LEAVEHOSTRANSACTDATE BETWEEN :STARTTIME AND :ENDTIME AND H_LEAVEHOS_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND MIDACCOUNTMARK = 0  AND OPERATETYPE = 3 ";
                paramCollection = new   QueryParameterCollection(2);
                paramCollection.Add(":STARTTIME", StartTime);
                paramCollection.Add(":ENDTIME", EndTime);

                return Convert.ToDecimal(data.ExecuteScalar(strTmp, paramCollection));

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        #endregion

        /// <summary>
        /// 查询草药费用
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryPreparationCharge(string InHosID, string itemID)
        {
            try
            {
                string strTmp = string.Empty;
                // Returns the uncancelled rows (CANCELMARK = 0) of one item for one admission. A
                // constant ORDERID column of '0' is prepended, so every returned row carries that
                // value ahead of the detail columns.
                strTmp = "SELECT '0' AS ORDERID,H_INHOSCHARGE_DETAIL.* FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = :INHOSID AND ITEMID = :ITEMID AND CANCELMARK = 0";

                QueryParameterCollection paramCollection = new   QueryParameterCollection(2);
                paramCollection.Add(":INHOSID", InHosID);
                paramCollection.Add(":ITEMID", itemID);

                EntityData.His.Inpatient.InHosChargeDetailData ent = new EntityData.His.Inpatient.InHosChargeDetailData();
                data.ExecuteDataset(strTmp, paramCollection, ent, "H_INHOSCHARGE_DETAIL");
                return ent;
                
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        #region 根据出入院时间查询收费费用代码统计

        /// <summary>
        /// 根据出入院时间查询收费费用代码统计
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryInHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime)
        {
                // This method has no try/catch, so database errors reach the caller unwrapped
                // instead of as LogonException.
                string strTmp = string.Empty;
                QueryParameterCollection paramCollection;
                DataSet objData = new DataSet();

                // Each inner branch sums MONEY per billing office, report item and charge kind for
                // its table. The outer query merges charge kinds and both tables per office and
                // report item, then rounds. For example, 3.333 from the in-hospital table and
                // 1.111 from the leave table for the same office and item become one row of 4.44.
                // Detail rows are joined to their admission record on both INHOSID and
                // CURRENTINHOSMARK.
                strTmp = "SELECT BILLOFOFFICE,REPORTITEM,ROUND(SUM(MONEY),2) AS MONEY FROM ( SELECT A.OFFICE AS BILLOFOFFICE,REPORTITEM,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_INHOS_RECORD,T_OFFICE A,S_CHARGE_KIND WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID  AND A.OFFICEID = BILLOFOFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME GROUP BY A.OFFICE,REPORTITEM,CHARGEKIND UNION ALL SELECT A.OFFICE AS BILLOFOFFICE,REPORTITEM,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_LEAVEHOS_RECORD,T_OFFICE A,S_CHARGE_KIND WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID AND A.OFFICEID = BILLOFOFFICEID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME GROUP BY A.OFFICE,REPORTITEM,CHARGEKIND) C GROUP BY BILLOFOFFICE,REPORTITEM";

                paramCollection = new   QueryParameterCollection(2);
                paramCollection.Add(":STARTTIME", StartTime);
                paramCollection.Add(":ENDTIME", EndTime);
                // No table name is passed, so the result lands in whatever default table the data
                // helper assigns. Callers should read it by index.
                data.ExecuteDataset(strTmp, paramCollection, objData);
                
                return objData;
        }

        #endregion

        /// <summary>
        /// 查询住院退还费用
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryReturnChargeByInHosID(string InHosID)
        {
            string strTmp = "";
            DataSet objData = new DataSet();

            // Lists the rows of one admission with CANCELMARK = 2 from the in-hospital table only.
            // Unlike the mid-account query, it applies no office-type or balance-record filter,
            // and it selects SELFMONEYPAY where that query selects LOWMONEYPAY. Rows whose
            // ACCOUNTSTYPE contains the quoted literal are still excluded.
            strTmp = "SELECT H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR WHERE INHOSID=:INHOSID  AND CANCELMARK=2 AND H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID";

            QueryParameterCollection paramCollection = new   QueryParameterCollection(1);
            paramCollection.Add(":INHOSID", InHosID);
            data.ExecuteDataset(strTmp, paramCollection, objData);

            return objData;
        }



        #region 查询药房药剂款

        /// <summary>
        /// 查询药房药剂款
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryDrugstoreMoney(DateTime startTime,DateTime endTime)
        {
            string strTmp = "";
            DataSet objData = new DataSet();

            // Each dispensing row counts toward exactly one office. It goes to OCCUROFFICEID when
            // that is set, and otherwise to BILLOFOFFICEID when OCCUROFFICEID is null or empty.
            // Four branches apply this to both pharmacy tables. Sums are rounded per calendar day,
            // office and executing pharmacy. The outer query then joins on EXECPHARMACYID, so the
            // returned office and officeid name the executing pharmacy, and the money is summed
            // per pharmacy. The inner ORDER BY does not order the final rows.
            strTmp = "select sum(money) money,t_office.office,t_office.officeid from( SELECT round(SUM(MONEY),2) AS MONEY,OFFICEID,OFFICE,bb,EXECPHARMACYID FROM (SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb,P.EXECPHARMACYID FROM P_INHOSSENDLEECHDOM P,T_OFFICE T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE>=:STARTTIME and P.OPERATEDATE < :ENDTIME GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE),P.EXECPHARMACYID UNION ALL SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb,P.EXECPHARMACYID FROM P_INHOSSENDLEECHDOM P,T_OFFICE T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE>=:STARTTIME and P.OPERATEDATE < :ENDTIME GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE),P.EXECPHARMACYID UNION ALL SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb,P.EXECPHARMACYID FROM P_LEAVEHOSSENDLEECHDOM P,T_OFFICE T WHERE P.BILLOFOFFICEID = T.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.OPERATEDATE>=:STARTTIME and P.OPERATEDATE < :ENDTIME GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE),P.EXECPHARMACYID UNION ALL SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE) bb,P.EXECPHARMACYID FROM P_LEAVEHOSSENDLEECHDOM P,T_OFFICE T WHERE  P.OCCUROFFICEID = T.OFFICEID AND P.OPERATEDATE>=:STARTTIME and P.OPERATEDATE < :ENDTIME GROUP BY T.OFFICEID,T.OFFICE,Date(P.OPERATEDATE),P.EXECPHARMACYID )T GROUP BY bb,OFFICEID,OFFICE,EXECPHARMACYID ORDER BY bb,OFFICE)tb,t_office where tb.EXECPHARMACYID=t_office.officeid group by t_office.office,t_office.officeid";

            QueryParameterCollection paramCollection = new   QueryParameterCollection(2);
            paramCollection.Add(":STARTTIME", startTime);
            paramCollection.Add(":ENDTIME", endTime);
            data.ExecuteDataset(strTmp, paramCollection, objData);

            return objData;
        }

        #endregion

        #region 住院冲账统计

        /// <summary>
        /// Has no try/catch, so failures propagate unwrapped, and it always returns a single
        /// summary row.
        /// </summary>
        public DataSet QuaryStrikeBalance(DateTime startTime, DateTime endTime)
        {
            string strTmp = "";
            DataSet objData = new DataSet();
            // Counts and sums rows with CANCELMARK = 2 from both detail tables, with both window
            // ends inclusive. Item IDs '01' to '04' feed the LEECHDOM columns, and all other items
            // feed the CHARGE columns. Rows with a null ITEMID match neither branch. Each branch
            // aggregates without GROUP BY, so it always yields one row, and the literal zeros make
            // the outer sums return 0 rather than null when nothing matches. For example, three
            // other-item rows and two rows of item '01' give CHARGECOUNT 3 and LEECHDOMCOUNT 2.
            strTmp = "SELECT SUM(CHARGECOUNT) AS CHARGECOUNT,SUM(CHARGEMONEY) AS CHARGEMONEY,SUM(LEECHDOMCOUNT) AS LEECHDOMCOUNT,SUM(LEECHDOMMONEY) AS LEECHDOMMONEY FROM( SELECT COUNT(*) AS CHARGECOUNT,SUM(MONEY) AS CHARGEMONEY,0 AS LEECHDOMCOUNT, 0 AS LEECHDOMMONEY FROM H_INHOSCHARGE_DETAIL WHERE CANCELMARK = 2 AND ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME UNION ALL SELECT 0 AS CHARGECOUNT, 0 AS CHARGEMONEY,COUNT(*) AS LEECHDOMCOUNT,SUM(MONEY) AS LEECHDOMMONEY FROM H_INHOSCHARGE_DETAIL WHERE CANCELMARK = 2 AND (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04') AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME UNION ALL SELECT COUNT(*) AS CHARGECOUNT,SUM(MONEY) AS CHARGEMONEY,0 AS LEECHDOMCOUNT, 0 AS LEECHDOMMONEY FROM H_LEAVEHOSCHARGE_DETAIL WHERE CANCELMARK = 2 AND ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME UNION ALL SELECT 0 AS CHARGECOUNT, 0 AS CHARGEMONEY,COUNT(*) AS LEECHDOMCOUNT,SUM(MONEY) AS LEECHDOMMONEY FROM H_LEAVEHOSCHARGE_DETAIL WHERE CANCELMARK = 2 AND (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04') AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME ) A ";
            QueryParameterCollection paramCollection = new   QueryParameterCollection(2);
            paramCollection.Add(":STARTTIME", startTime);
            paramCollection.Add(":ENDTIME", endTime);
            data.ExecuteDataset(strTmp, paramCollection, objData);

            return objData;
        }

        #endregion
        }
}
