/*
 * Reads discharge and mid-account billing data for one inpatient number by running parameterised
 * SELECT statements through the data member shared by the partial InHosChargeDetailDAO class. Each
 * method builds one SQL text and binds the inpatient number as a named parameter, sometimes also a
 * stay number, office or operator. It then either fills a new DataSet under a fixed table name or
 * returns a scalar count. The methods keep no state of their own between calls, so they can be
 * called in any order. Any exception raised while querying is rethrown as LogonException, carrying
 * the original message and the original exception.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	public partial class InHosChargeDetailDAO : IEntityDAO
	{
        #region 业务逻辑方法

		#region GetPatientChargeAccountByLeaveInHosID
		/// <summary>
		/// 查询医忌账信息

		/// </summary>
		/// <param name="InHosID">病人住院号</param>
		/// <returns>医忌账信息Dataset</returns>
		public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID)
		{
			// Returns per-item totals for a discharged patient. Detail rows are joined to their
			// leave record, patient name and item summary, then grouped by name, inpatient number
			// and SUMMARY, so MONEY is summed per summary. For example, with one matching leave
			// record, two detail rows of the same summary with MONEY 30 and 20 yield one row with
			// MONEY 50. The join to H_LEAVEHOS_RECORD uses INHOSID only, so each detail row is
			// counted once per leave record carrying that number.
			try
			{
				// A new DataSet is created on every call; the result lands in a table named
				// H_LEAVEHOSCHARGE_DETAIL, and callers must read it under that name.
				DataSet ds = new DataSet();
				string strSQL="";
                strSQL = " SELECT T_PATIENT_INFO.PATIENTNAME,H_LEAVEHOSCHARGE_DETAIL.INHOSID," +
                    "  D_SUMMARY_INFO.SUMMARY,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_PATIENT_INFO,H_LEAVEHOS_RECORD " +
                    " WHERE H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                    " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                    " AND H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                    " AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = :INHOSID " +
                    " GROUP BY PATIENTNAME,H_LEAVEHOSCHARGE_DETAIL.INHOSID, SUMMARY " +
                    " ORDER BY SUMMARY ";
				// The inpatient number is bound as a parameter rather than concatenated, so the
				// SQL text stays fixed; the name added here must match the :INHOSID placeholder
				// exactly.
				QueryParameterCollection qpc=new QueryParameterCollection(1);
				qpc.Add(":INHOSID",InHosID);
				data.ExecuteDataset(strSQL,qpc,ds,"H_LEAVEHOSCHARGE_DETAIL");
				return ds;
			}
			catch (Exception err)
			{
				// Every failure, whether in connecting, in the SQL or in filling the DataSet,
				// reaches callers as LogonException; the original exception stays available as its
				// inner exception.
				throw new LogonException(err.Message,err);
			}
		}
		#endregion

        #region GetPatientInHosTimeByInhosID
        /// <summary>
        /// 根据InhosID查询病人住院次数

        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <returns>病人住院次数</returns>
        public int GetPatientInHosTimeByInhosID(string InHosID)
        {
            // Counts the leave records stored under the inpatient number, which callers can use as
            // the number of stays. COUNT always yields one row, so an unknown number gives 0
            // rather than an empty result.
            try
            {
                int count;
                string strSQL = "";
                strSQL = " SELECT COUNT(INHOSID) FROM H_LEAVEHOS_RECORD WHERE INHOSID = :INHOSID ";

                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID", InHosID);
                // Convert.ToInt32 accepts whatever numeric type the provider returns for COUNT; a
                // null scalar would convert to 0.
                count = Convert.ToInt32(data.ExecuteScalar(strSQL, qpc));

                return count;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region GetSomePatientByLeaveInHosID
        /// <summary>
        /// 查询医忌病人信息

        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <returns>病人信息Dataset</returns>
        public DataSet GetSomePatientByLeaveInHosID(string InHosID)
        {
            // Lists every leave record for the inpatient number with the patient's name, one row
            // per stay, ordered by INHOSTIMES. Records whose DIAGNOSEID has no T_PATIENT_INFO row
            // are dropped by the inner join.
            try
            {
                DataSet ds = new DataSet();
                string strSQL = "";
                // H_LEAVEHOS_RECORD.* returns all record columns, so a column added to that table
                // appears in the result without changing this text.
                strSQL = " SELECT H_LEAVEHOS_RECORD.*,T_PATIENT_INFO.PATIENTNAME " +
                    "  FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO   WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                    " AND H_LEAVEHOS_RECORD.INHOSID = :INHOSID ORDER BY INHOSTIMES";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID", InHosID);
                // Rows go to a table named H_LEAVEHOS_RECORD, whereas FindPatientInHosChargeData
                // returns the same columns under another table name.
                data.ExecuteDataset(strSQL, qpc, ds, "H_LEAVEHOS_RECORD");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region FindPatientInHosChargeData
        /// <summary>
        /// 根据主索引、住院次数查询病人信息

        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <param name="currentInHosMark">病人住院次数</param>
        /// <returns>病人信息</returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark)
        {
            // Runs the same join as GetSomePatientByLeaveInHosID, narrowed to the stay whose
            // CURRENTINHOSMARK equals currentInHosMark, and applies no ORDER BY.
            try
            {
                // Fills a typed InHosChargeDetailData rather than a plain DataSet. The rows go to
                // its H_INHOSCHARGE_DETAIL table, even though the columns are those of
                // H_LEAVEHOS_RECORD plus PATIENTNAME.
                InHosChargeDetailData ds = new InHosChargeDetailData();
                string strSQL = string.Empty;
                strSQL = " SELECT H_LEAVEHOS_RECORD.*,T_PATIENT_INFO.PATIENTNAME " +
                    "  FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO   WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                    " AND H_LEAVEHOS_RECORD.INHOSID = :INHOSID AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK =:CURRENTINHOSMARK ";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add(":INHOSID", InHosID);
                // currentInHosMark is bound as an int; both parameter names must match the
                // placeholders in the SQL.
                qpc.Add(":CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region GetMidAccountChargeByInHosID
        /// <summary>
        /// 根据主索引查询中途账单信息

        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <param name="strOperator">操作员</param>
        /// <param name="OperatorOffice">操作员科室</param>
        /// <param name="Operation">权限1：查询本科室开出的费用
        /// 权限2：只是查询本人按照自己科室开出的费用 </param>
        /// <param name="YJ">启用药剂药疗权限1:启用；2：不启用</param>
        /// <returns>中途住院账单信息</returns>
        public DataSet GetMidAccountChargeByInHosID(string InHosID, string strOperator, string OperatorOffice, bool Operation, bool YJ)
        {
            // Returns the uncancelled charge details of the patient's stays that have a balance
            // record with OPERATETYPE 1 and MIDACCOUNTMARK 1. Rows whose ACCOUNTSTYPE matches the
            // '%滚动%' pattern are excluded, and item name, unit, executing office name and operator
            // name are added. Exactly one of five SQL variants runs, chosen by Operation and by
            // which of strOperator and OperatorOffice are null. Only null counts as absent, so an
            // empty string takes a filtered branch and is bound as the value.
            try
            {
                // Every branch fills the same table name, H_INHOSCHARGE_DETAIL, in this DataSet,
                // so callers read the result from one place whatever filter was applied.
                DataSet ds = new DataSet();
                string strSQL;
                // When Operation is false, an office or operator given keeps only rows with an
                // empty OCCUROFFICEID. When it is true, only rows with an OCCUROFFICEID are
                // returned. Each time the operator-office argument is matched against a different
                // column.
                if (!Operation)
                {
                    //按照科室开单判断
                    if (OperatorOffice == null && strOperator == null)
                    {
                        strSQL = "";
                        // No office or operator given: all qualifying rows are returned for the
                        // patient, whatever their OCCUROFFICEID.
                        strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                        // All five variants share the same joins. The inner joins to
                        // D_SUMMARY_INFO, T_OFFICE and T_OPERATOR drop detail rows whose item,
                        // executing office or operator has no lookup row. Because H_BALANCE_RECORD
                        // is matched on INHOSID and CURRENTINHOSMARK, each detail row appears once
                        // per qualifying balance record of its stay.
                        QueryParameterCollection qpc = new QueryParameterCollection(1);
                        qpc.Add(":INHOSID", InHosID);

                        data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");
                    }
                    else
                    {
                        // Reached only when at least one of the two arguments is non-null. A
                        // non-null strOperator always wins: that branch filters on OPERATORID and
                        // ignores OperatorOffice. For example, Operation false, OperatorOffice "A"
                        // and strOperator "op1" give rows with OPERATORID "op1" from any office.
                        if (strOperator == null)
                        {
                            // YJ matters only here, in the office-filtered path with Operation
                            // false. True matches OperatorOffice against EXECOFFICEID; false
                            // matches it against BILLOFOFFICEID. For example, with office "A", YJ
                            // true keeps rows executed by "A", while YJ false keeps rows billed by
                            // "A" whichever office executed them.
                            if (YJ) //启用药剂药疗权限  执行科室==操作员科室 
                            {
                                strSQL = "";
                                strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                                QueryParameterCollection qpc = new QueryParameterCollection(2);
                                qpc.Add(":INHOSID", InHosID);
                                // Both office branches use the same :OPERATOROFFICE placeholder,
                                // so the YJ choice changes only the SQL text, not the parameters.
                                qpc.Add(":OPERATOROFFICE", OperatorOffice);

                                data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");

                            }
                            else
                            {
                                strSQL = "";
                                strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                                QueryParameterCollection qpc = new QueryParameterCollection(2);
                                qpc.Add(":INHOSID", InHosID);
                                qpc.Add(":OPERATOROFFICE", OperatorOffice);

                                data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");

                            }

                        }
                        else
                        {
                            strSQL = "";
                            strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                            // The operator id is bound under :OPERATOR; OperatorOffice is passed
                            // to no parameter in this branch.
                            QueryParameterCollection qpc = new QueryParameterCollection(2);
                            qpc.Add(":INHOSID", InHosID);
                            qpc.Add(":OPERATOR", strOperator);

                            data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");

                        }
                    }
                }
                else
                {
                    //按照操作人开单判断
                    if (OperatorOffice == null && strOperator == null)
                    {
                        strSQL = "";
                        // With Operation true and both arguments null, no office or operator
                        // condition is added; only the OCCUROFFICEID test sets this text apart
                        // from the Operation-false unfiltered query.
                        strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                        QueryParameterCollection qpc = new QueryParameterCollection(1);
                        qpc.Add(":INHOSID", InHosID);

                        data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");
                    }
                    else
                    {
                        if (strOperator == null)
                        {
                            strSQL = "";
                            // Here OperatorOffice is compared with OCCUROFFICEID itself, not with
                            // EXECOFFICEID or BILLOFOFFICEID. YJ is not consulted in any branch
                            // where Operation is true.
                            strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                            QueryParameterCollection qpc = new QueryParameterCollection(2);
                            qpc.Add(":INHOSID", InHosID);
                            qpc.Add(":OPERATOROFFICE", OperatorOffice);

                            data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");
                        }
                        else
                        {
                            strSQL = "";
                            // This applies the same OPERATORID filter as the Operation-false
                            // operator branch; the two texts differ only in the OCCUROFFICEID
                            // test. Any change to the shared columns or joins must be repeated in
                            // all five strings.
                            strSQL = "SELECT H_BALANCE_RECORD.MIDACCOUNTMARK,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSCHARGE_DETAIL.DIAGNOSEID,H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID,H_LEAVEHOSCHARGE_DETAIL.BILLID,H_LEAVEHOSCHARGE_DETAIL.ITEMID,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,H_LEAVEHOSCHARGE_DETAIL.AMOUNT,H_LEAVEHOSCHARGE_DETAIL.MONEY,H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID,H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID,H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID,H_LEAVEHOSCHARGE_DETAIL.BILLOFDOCTORID,H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE,H_LEAVEHOSCHARGE_DETAIL.OPERATORID,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_LEAVEHOSCHARGE_DETAIL.CASHDEFRAY,H_LEAVEHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_LEAVEHOSCHARGE_DETAIL.DISCOUNTPAY,H_LEAVEHOSCHARGE_DETAIL.LOWMONEYPAY,H_LEAVEHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME from H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID  AND CANCELMARK=0 And H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_LEAVEHOSCHARGE_DETAIL.CANCELDETAILACCOUNTID = '0'";

                            QueryParameterCollection qpc = new QueryParameterCollection(2);
                            qpc.Add(":INHOSID", InHosID);
                            qpc.Add(":OPERATOR", strOperator);

                            data.ExecuteDataset(strSQL, qpc, ds, "H_INHOSCHARGE_DETAIL");

                        }
                    }
                }

                // One branch has always run by this point, because the conditions cover every
                // combination of Operation, the two null checks and YJ.
                return ds;
            }
            catch (Exception err)
            {
                // Failures from every branch are wrapped the same way, so callers cannot tell from
                // the exception type which query variant failed.
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

		#endregion
	}
}
