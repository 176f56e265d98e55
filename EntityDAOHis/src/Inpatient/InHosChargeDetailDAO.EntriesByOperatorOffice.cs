/*
 * Reads the uncancelled charge-detail rows of one inpatient stay, and builds the patient list and
 * office list shown beside them. Each method picks one of several fixed SQL texts according to
 * which filter arguments are null and one or two flags. Caller values are bound as named
 * parameters. Every query drops rows with CANCELMARK set and rows whose ACCOUNTSTYPE contains 滚动.
 * A non-null operator takes precedence over an office, and any failure is rethrown as
 * LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// `InHosChargeDetailDAO` 的摘要说明。
	/// </summary>
	public partial class InHosChargeDetailDAO 
        :	Sylatro.Framework.IEntityDAO
	{
		#region "扩展功能"
        /// <summary>
        /// 根据在院病人查到账本实体
        /// </summary>
        /// <param name="InHosID">在院病人ID</param>
        /// <param name="strOperator">操作人</param>
        /// <param name="OperatorOffice">操作科室</param>
        /// <param name="Operation">滚动使用</param>
        /// <param name="YJ">是否医技</param>
        /// <returns></returns>
        public System.Data.DataSet GetInHosChargeByInHosID(string InHosID, string strOperator,
            string OperatorOffice, bool Operation, bool YJ)
        {
            // Any failure in choosing or running a query, including an error raised by the data
            // layer, is caught below and rethrown as LogonException. Callers therefore see that
            // type, not the provider's own exception.
            try
            {
                // A new set is created on each call and handed back to the caller, filled under
                // the table name passed at the end.
                System.Data.DataSet ds = new DataSet();
                string sSql = "";
                // Left unassigned here; each of the six branches below assigns it, which the
                // compiler requires before the call at the end. Its capacity matches the number of
                // placeholders in that branch's SQL.
                QueryParameterCollection qParam;

                // Operation splits rows by OCCUROFFICEID. False keeps rows with no occurring
                // office, except in the both-null case below, which has no such test. True keeps
                // rows that pass the OCCUROFFICEID IS NOT NULL OR <> '' test.
                if (!Operation)
                {
                    // Only when both filters are null is the query limited to the stay alone. A
                    // non-null operator with a null office falls to the final else and filters by
                    // operator.
                    if (OperatorOffice == null && strOperator == null)
                    {
                        // All six texts share the same column list and joins. The item name and
                        // unit come from D_SUMMARY_INFO by ITEMID, the executing office name from
                        // T_OFFICE, the operator name from T_OPERATOR, and the billing office name
                        // from the second T_OFFICE alias B. Because these are inner joins, a
                        // detail row whose item, office or operator ID has no match is dropped.
                        // MIDACCOUNTMARK is a constant 0 column added to each row. This text has
                        // no OCCUROFFICEID test, so rows with or without an occurring office both
                        // appear.
                        sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                           "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                        qParam = new QueryParameterCollection(1);
                        qParam.Add(":INHOSID", InHosID);

                    }

                    else if (strOperator == null)
                    {
                        // YJ picks which column the office argument is compared with: the
                        // executing office when true, the billing office when false. In the
                        // Operation branch YJ is not consulted.
                        if (YJ)
                        {
                            // Example: with OperatorOffice "A" and YJ true, this returns the
                            // stay's uncancelled rows that office A executed and that have no
                            // occurring office, whichever office billed them.
                            sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                               "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.EXECOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                            qParam = new QueryParameterCollection(2);
                            qParam.Add(":INHOSID", InHosID);
                            qParam.Add(":OPERATOROFFICE", OperatorOffice);
                        }
                        else
                        {
                            // Same as the YJ text except that BILLOFOFFICEID replaces EXECOFFICEID
                            // in the office test. Rows billed by the office are returned wherever
                            // they were executed.
                            sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                               "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                            qParam = new QueryParameterCollection(2);
                            qParam.Add(":INHOSID", InHosID);
                            qParam.Add(":OPERATOROFFICE", OperatorOffice);
                        }

                    }
                    else
                    {
                        // Reached whenever strOperator is non-null, whatever OperatorOffice holds.
                        // The office argument is then not bound at all, and only rows entered by
                        // that operator with no occurring office are returned.
                        sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                               "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                        qParam = new QueryParameterCollection(2);
                        qParam.Add(":INHOSID", InHosID);
                        qParam.Add(":OPERATOR", strOperator);
                    }
                }
                else
                {
                    // Same three-way choice on the null filters as above, but every text here
                    // carries the OCCUROFFICEID IS NOT NULL OR <> '' test in place of the
                    // no-occurring-office test.
                    if (OperatorOffice == null && strOperator == null)
                    {
                        sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                              "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                        qParam = new QueryParameterCollection(1);
                        qParam.Add(":INHOSID", InHosID);

                    }
                    else if (strOperator == null)
                    {
                        // With an office given, the office is matched against OCCUROFFICEID rather
                        // than the executing or billing office, so YJ has no effect here.
                        sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                              "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                        qParam = new QueryParameterCollection(2);
                        qParam.Add(":INHOSID", InHosID);
                        qParam.Add(":OPERATOROFFICE", OperatorOffice);
                    }
                    else
                    {
                        // Operator filter as in the non-Operation branch; OperatorOffice is again
                        // ignored.
                        sSql = "SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.ESCAPECHARGEMARK,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,H_INHOSCHARGE_DETAIL.OCCURDATE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME,B.OFFICE as BILLOFOFFICE from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,T_OFFICE B WHERE INHOSID=:INHOSID" +
                               "  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = B.OFFICEID";
                        qParam = new QueryParameterCollection(2);
                        qParam.Add(":INHOSID", InHosID);
                        qParam.Add(":OPERATOR", strOperator); 
                    }

                }
                // Every branch passes the same target table name, so callers read the result from
                // the H_INHOSCHARGE_DETAIL table of the returned set whichever query ran.
                data.ExecuteDataset(sSql, qParam, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {

                // Only the message and inner exception are kept; the SQL text and parameter values
                // are not attached.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 获取非医技、检验科室的在院病人及科室
        /// </summary>
        /// <param name="dsInHos">病人</param>
        /// <param name="dsOffice">科室</param>
        /// <param name="Operator">操作人</param>
        /// <param name="OperatorOffice">操作科室</param>
        public void GetTreeDsBarringYJ(out DataSet dsInHos, out DataSet dsOffice
            , string Operator, string OperatorOffice)
        {
            // Both result sets are built before either out parameter is assigned. If a query
            // throws, the catch rethrows, so the method never returns with the outs unset.
            try
            {
                // ds receives the office list and ds1 the patient list; neither call below names a
                // target table.
                DataSet ds = new DataSet();
                DataSet ds1 = new DataSet();
                string sSql = "";

                // The office list is read from every inpatient record, with no INHOSSTATE or
                // charge test. It can therefore name offices that have no patient in the patient
                // list. DISTINCT leaves one row per office.
                sSql = "SELECT DISTINCT INHOSOFFICEID,T_OFFICE.OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID";
                data.ExecuteDataset(sSql, ds);

                // Same precedence as GetInHosChargeByInHosID: when both are null there is no
                // office or operator filter. A non-null Operator wins, and OperatorOffice is then
                // ignored.
                if (OperatorOffice == null && Operator == null)
                {
                    // Joins each active stay (INHOSSTATE=0) to its patient and to its charge rows.
                    // It keeps only charges that are uncancelled, whose executing office type is
                    // neither 医技 nor 检验, and whose account type does not contain 滚动. GROUP BY
                    // collapses the charge rows of one stay into a single row, so a patient with
                    // 12 qualifying charges appears once. A stay with no qualifying charge does
                    // not appear. Unlike the other two texts, this one has no OCCUROFFICEID test.
                    sSql = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL,T_OFFICE" +
                        " WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " +
                        " and H_INHOSCHARGE_DETAIL.execofficeID = T_OFFICE.officeID and T_OFFICE.officetype <> '医技' and T_OFFICE.officetype <> '检验' AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " +
                        " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
                    data.ExecuteDataset(sSql, ds1);
                }
                else if (Operator == null)
                {
                    // Adds two tests to the text above: no occurring office, and a billing office
                    // equal to the given office. The office is matched against BILLOFOFFICEID, as
                    // in the YJ-false case of GetInHosChargeByInHosID.
                    sSql = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL,T_OFFICE" +
                        " WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " +
                        " and H_INHOSCHARGE_DETAIL.execofficeID = T_OFFICE.officeID and T_OFFICE.officetype <> '医技' and T_OFFICE.officetype <> '检验' AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID =:OPERATOROFFICE AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " +
                        " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
                    QueryParameterCollection qParam = new QueryParameterCollection(1);
                    qParam.Add(":OPERATOROFFICE", OperatorOffice);
                    data.ExecuteDataset(sSql, qParam, ds1);
                }
                else
                {
                    // Filters charge rows by the entering operator instead of an office, with the
                    // same no-occurring-office test.
                    sSql = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL,T_OFFICE" +
                        " WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " +
                        " and H_INHOSCHARGE_DETAIL.execofficeID = T_OFFICE.officeID and T_OFFICE.officetype <> '医技' and T_OFFICE.officetype <> '检验' AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 " +
                        " GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID ,OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
                    QueryParameterCollection qParam = new QueryParameterCollection(1);
                    qParam.Add(":OPERATOR", Operator);
                    data.ExecuteDataset(sSql, qParam, ds1);
                }

                // Watch the pairing: the patient query result goes to dsInHos, and the office list
                // from the first query goes to dsOffice.
                dsInHos = ds1;
                dsOffice = ds;
            }
            catch (Exception ex)
            {
                // As in GetInHosChargeByInHosID, any failure surfaces as LogonException carrying
                // the original message and inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
	}
}
