/*
 * Records inpatient drug dispensing and refund movements in a daily per-storeroom, per-drug,
 * per-batch stock ledger, and reads or rolls patient charge totals from the charge detail table.
 * The two ledger methods share one pattern: look up today's ledger row through BusinessMidstDAO,
 * add to its counters if found, or else insert a new row whose opening stock comes from the
 * current storage quantity. Quantities are turned into buy and wholesale money through the drug's
 * conversion ratio from CodexChildDAO. Every database call goes through the class's data object,
 * and most failures are rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityDAO.His.Common;
using EntityData.His.Common;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// 病人摆药表
    /// </summary>
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        /// <summary>
        /// 药品库存 中间表
        /// </summary>
        /// <param name="entityData">药品中间表</param>
        public void UpdataStorageMidst(DataSet entityData)
        {
            string strSql;
            int last, changeRatio;
            string nowPeriod;
            // Taken once before the loop so every ledger row touched in this call gets the same
            // ENDTIME, and new rows the same UPTIME.
            DateTime now = DateTime.Now;
            QueryParameterCollection parms = null;
            try
            {
                // The ledger period key is today's date as text, so each day gets its own row per
                // storeroom, drug and batch.
                nowPeriod = DateTime.Today.ToString("yyyy-MM-dd");
                parms = new QueryParameterCollection();
                BusinessMidstDAO dao = new BusinessMidstDAO(data);
                BusinessMidstData dataSet = new BusinessMidstData();
                CodexChildDAO codexDao = new CodexChildDAO(data);
                DataRow row = null;

                // Each row must carry LEECHDOMNO, STOREROOMID, LEECHDOMBATCH, AMOUNT and the three
                // prices; a missing column or a null that Convert cannot handle throws and is
                // wrapped by the catch below.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The ratio is the number of counted units per priced unit. A ratio of zero or
                    // less would make the money divisions below meaningless or fail, so processing
                    // stops here.
                    changeRatio = codexDao.GetChangeRatio(dr["LEECHDOMNO"].ToString());
                    if (changeRatio <= 0)
                        throw new LogonException("发生系统错误，药品（" + dr["LEECHDOMNO"].ToString() + "的转换倍率维护不正确！");
                    dataSet.Tables[0].Clear();
                    // Looks up today's ledger row for this storeroom, drug and batch. Only the
                    // first returned row is used.
                    dataSet = (BusinessMidstData)dao.FindBusinessMidst(nowPeriod, dr["STOREROOMID"].ToString()
                        , dr["LEECHDOMNO"].ToString(), dr["LEECHDOMBATCH"].ToString());

                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        row = dataSet.Tables[0].Rows[0];
                        row.BeginEdit();
                        // The dispensed amount is added to the existing outbound counters. The
                        // opening (UP) values set when the row was created are left unchanged.
                        row["OUTAMOUNT"] = Convert.ToDecimal(row["OUTAMOUNT"]) + Convert.ToDecimal(dr["AMOUNT"]);
                        // Buy and wholesale money divide the amount by the ratio before applying
                        // the price. Example: amount 30, ratio 10, buy price 4.5 adds 30 / 10 *
                        // 4.5 = 13.5.
                        row["OUTBUYMONEY"] = Convert.ToDecimal(row["OUTBUYMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["OUTWHOLESALEMONEY"] = Convert.ToDecimal(row["OUTWHOLESALEMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        // Retail money is not divided by the ratio, so the retail price is applied
                        // per counted unit. Example: amount 30 at retail price 0.5 adds 15.
                        row["OUTRETAILMONEY"] = Convert.ToDecimal(row["OUTRETAILMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        row["ENDTIME"] = now;
                        row.EndEdit();

                        dao.updateEntity(dataSet);
                    }
                    else
                    {
                        // Reads the current storage quantity for the same drug, storeroom and
                        // batch. This is needed only when no ledger row exists yet for today.
                        strSql = @"SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";	
		 
                        parms.Clear();
                        parms.Add(":OFFICEID", dr["STOREROOMID"]);
                        parms.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                        parms.Add(":BATCHSERIAL", dr["LEECHDOMBATCH"]);
                        // If the query finds no row and ExecuteScalar returns null,
                        // Convert.ToInt32 gives 0. A fractional quantity is rounded to the nearest
                        // whole number, with ties going to even.
                        last = Convert.ToInt32(data.ExecuteScalar(strSql, parms));
                        // The opening quantity is the current storage plus this row's amount.
                        // Example: storage 40 and amount 10 give UPAMOUNT 50.
                        last += Convert.ToInt32(dr["AMOUNT"]);

                        // The dataset may still hold the empty lookup result, so it is cleared to
                        // make the new row the only one passed to insertEntity.
                        dataSet.Tables[0].Clear();
                        row = dataSet.Tables[0].NewRow();
                        row["PERIOD"] = nowPeriod;
                        row["OFFICEID"] = dr["STOREROOMID"];
                        row["LEECHDOMNO"] = dr["LEECHDOMNO"];
                        row["BATCHSERIAL"] = dr["LEECHDOMBATCH"];
                        row["BUYPRICE"] = dr["BUYPRICE"];
                        row["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        row["RETAILPRICE"] = dr["RETAILPRICE"];

                        row["UPAMOUNT"] = last;
                        // Continuing the example with ratio 10 and buy price 4.5, UPBUYMONEY = 50
                        // / 10 * 4.5 = 22.5.
                        row["UPBUYMONEY"] = (Convert.ToDecimal(last) / changeRatio) * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["UPWHOLESALEMONEY"] = (Convert.ToDecimal(last) / changeRatio) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        // Opening retail money uses the rounded integer quantity times the retail
                        // price, with no ratio division, matching the outbound retail rule.
                        row["UPRETAILMONEY"] = last * Convert.ToDecimal(dr["RETAILPRICE"]);

                        // Every movement group other than outbound starts at zero. The new row
                        // therefore holds only the opening stock and this first dispensing.
                        row["INAMOUNT"] = 0;
                        row["INBUYMONEY"] = 0;
                        row["INWHOLESALEMONEY"] = 0;
                        row["INRETAILMONEY"] = 0;

                        // The first outbound figures equal this row's amount and money. Later
                        // dispensings on the same day go through the update branch and add to
                        // them.
                        row["OUTAMOUNT"] = dr["AMOUNT"];
                        row["OUTBUYMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["OUTWHOLESALEMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        row["OUTRETAILMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);

                        row["DISCARDAMOUNT"] = 0;
                        row["DISCARDBUYMONEY"] = 0;
                        row["DISCARDWHOLESALEMONEY"] = 0;
                        row["DISCARDRETAILMONEY"] = 0;

                        row["WITHDRAWINAMOUNT"] = 0;
                        row["WITHDRAWINBUYMONEY"] = 0;
                        row["WITHDRAWINWHOLESALEMONEY"] = 0;
                        row["WITHDRAWINRETAILMONEY"] = 0;

                        row["WITHDRAWOUTAMOUNT"] = 0;
                        row["WITHDRAWOUTBUYMONEY"] = 0;
                        row["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        row["WITHDRAWOUTRETAILMONEY"] = 0;

                        row["MOVEINAMOUNT"] = 0;
                        row["MOVEINBUYMONEY"] = 0;
                        row["MOVEINWHOLESALEMONEY"] = 0;
                        row["MOVEINRETAILMONEY"] = 0;

                        row["MOVEOUTAMOUNT"] = 0;
                        row["MOVEOUTBUYMONEY"] = 0;
                        row["MOVEOUTWHOLESALEMONEY"] = 0;
                        row["MOVEOUTRETAILMONEY"] = 0;

                        row["ADJUSTAMOUNT"] = 0;
                        row["ADJUSTBUYMONEY"] = 0;
                        row["ADJUSTWHOLESALEMONEY"] = 0;
                        row["ADJUSTRETAILMONEY"] = 0;

                        row["ADJUSTPRICEAMOUNT"] = 0;
                        row["ADJUSTPRICEBUYMONEY"] = 0;
                        row["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        row["ADJUSTPRICERETAILMONEY"] = 0;

                        row["DOWMAMOUNT"] = 0;
                        row["DOWMBUYMONEY"] = 0;
                        row["DOWNWHOLESALEMONEY"] = 0;
                        row["DOWNRETAILMONEY"] = 0;

                        // UPTIME and ENDTIME both take the call's shared timestamp. Later updates
                        // move only ENDTIME.
                        row["UPTIME"] = now;
                        row["ENDTIME"] = now;

                        dataSet.Tables[0].Rows.Add(row);
                        // Each input row is written on its own, so rows processed before a failure
                        // stay written unless the caller's data object rolls them back.
                        dao.insertEntity(dataSet);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including those from the lookup, update and insert calls, leaves
                // as a LogonException with the original exception kept as the inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药品库存 中间表  退药单生成
        /// </summary>
        /// <param name="entityData">药品中间表</param>
        public void UpdataStorageMidstRefund(EntityData.His.Inpatient.InHosLeechdomDetailData entityData)
        {
            string strSql;
            int last, changeRatio;
            string nowPeriod;
            DateTime now = DateTime.Now;
            QueryParameterCollection parms = null;
            try
            {
                nowPeriod = DateTime.Today.ToString("yyyy-MM-dd");
                parms = new QueryParameterCollection();
                BusinessMidstDAO dao = new BusinessMidstDAO(data);
                BusinessMidstData dataSet = new BusinessMidstData();
                CodexChildDAO codexDao = new CodexChildDAO(data);
                DataRow row = null;

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // No ratio check is made here. A ratio of zero raises DivideByZeroException in
                    // the money divisions below, and the catch wraps it.
                    changeRatio = codexDao.GetChangeRatio(dr["LEECHDOMNO"].ToString());
                    dataSet.Tables[0].Clear();
                    // Uses the same key as the dispensing path, so refunds and dispensings for one
                    // drug batch on one day share a single ledger row.
                    dataSet = (BusinessMidstData)dao.FindBusinessMidst(nowPeriod, dr["STOREROOMID"].ToString()
                        , dr["LEECHDOMNO"].ToString(), dr["LEECHDOMBATCH"].ToString());

                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        row = dataSet.Tables[0].Rows[0];
                        row.BeginEdit();
                        // A refund adds to the WITHDRAWIN counters and leaves the outbound
                        // counters as they are.
                        row["WITHDRAWINAMOUNT"] = Convert.ToDecimal(row["WITHDRAWINAMOUNT"]) + Convert.ToDecimal(dr["AMOUNT"]);
                        row["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(row["WITHDRAWINBUYMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(row["WITHDRAWINWHOLESALEMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        // As in the outbound case, retail money uses the unconverted amount, while
                        // buy and wholesale money divide it by the ratio.
                        row["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(row["WITHDRAWINRETAILMONEY"]) +
                            Convert.ToDecimal(dr["AMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        row["ENDTIME"] = now;
                        row.EndEdit();

                        dao.updateEntity(dataSet);
                    }
                    else
                    {
                        strSql = @"SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";	
		 
                        parms.Clear();
                        parms.Add(":OFFICEID", dr["STOREROOMID"]);
                        parms.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                        parms.Add(":BATCHSERIAL", dr["LEECHDOMBATCH"]);
                        // As above, a null scalar becomes 0 and a fractional quantity is rounded.
                        last = Convert.ToInt32(data.ExecuteScalar(strSql, parms));
                        // The opening quantity is the current storage minus the refunded amount.
                        // Example: storage 40 and a refund of 10 give UPAMOUNT 30.
                        last -= Convert.ToInt32(dr["AMOUNT"]);

                        dataSet.Tables[0].Clear();
                        row = dataSet.Tables[0].NewRow();
                        row["PERIOD"] = nowPeriod;
                        row["OFFICEID"] = dr["STOREROOMID"];
                        row["LEECHDOMNO"] = dr["LEECHDOMNO"];
                        row["BATCHSERIAL"] = dr["LEECHDOMBATCH"];
                        row["BUYPRICE"] = dr["BUYPRICE"];
                        row["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        row["RETAILPRICE"] = dr["RETAILPRICE"];

                        // Opening money follows the same formulas as the dispensing path. With
                        // ratio 10 and buy price 4.5, an UPAMOUNT of 30 gives 13.5.
                        row["UPAMOUNT"] = last;
                        row["UPBUYMONEY"] = (Convert.ToDecimal(last) / changeRatio) * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["UPWHOLESALEMONEY"] = (Convert.ToDecimal(last) / changeRatio) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        row["UPRETAILMONEY"] = last * Convert.ToDecimal(dr["RETAILPRICE"]);

                        row["INAMOUNT"] = 0;
                        row["INBUYMONEY"] = 0;
                        row["INWHOLESALEMONEY"] = 0;
                        row["INRETAILMONEY"] = 0;

                        // Outbound starts at zero on a row created by a refund, unlike the
                        // dispensing path, which fills it in.
                        row["OUTAMOUNT"] = 0;
                        row["OUTBUYMONEY"] = 0;
                        row["OUTWHOLESALEMONEY"] = 0;
                        row["OUTRETAILMONEY"] = 0;

                        row["DISCARDAMOUNT"] = 0;
                        row["DISCARDBUYMONEY"] = 0;
                        row["DISCARDWHOLESALEMONEY"] = 0;
                        row["DISCARDRETAILMONEY"] = 0;

                        // The refunded amount and its money go into the WITHDRAWIN group, computed
                        // with the same ratio rules as outbound.
                        row["WITHDRAWINAMOUNT"] = dr["AMOUNT"];
                        row["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["BUYPRICE"]);
                        row["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) / changeRatio * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        row["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(dr["AMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);

                        row["WITHDRAWOUTAMOUNT"] = 0;
                        row["WITHDRAWOUTBUYMONEY"] = 0;
                        row["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        row["WITHDRAWOUTRETAILMONEY"] = 0;

                        row["MOVEINAMOUNT"] = 0;
                        row["MOVEINBUYMONEY"] = 0;
                        row["MOVEINWHOLESALEMONEY"] = 0;
                        row["MOVEINRETAILMONEY"] = 0;

                        row["MOVEOUTAMOUNT"] = 0;
                        row["MOVEOUTBUYMONEY"] = 0;
                        row["MOVEOUTWHOLESALEMONEY"] = 0;
                        row["MOVEOUTRETAILMONEY"] = 0;

                        row["ADJUSTAMOUNT"] = 0;
                        row["ADJUSTBUYMONEY"] = 0;
                        row["ADJUSTWHOLESALEMONEY"] = 0;
                        row["ADJUSTRETAILMONEY"] = 0;

                        row["ADJUSTPRICEAMOUNT"] = 0;
                        row["ADJUSTPRICEBUYMONEY"] = 0;
                        row["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        row["ADJUSTPRICERETAILMONEY"] = 0;

                        row["DOWMAMOUNT"] = 0;
                        row["DOWMBUYMONEY"] = 0;
                        row["DOWNWHOLESALEMONEY"] = 0;
                        row["DOWNRETAILMONEY"] = 0;

                        row["UPTIME"] = now;
                        row["ENDTIME"] = now;

                        dataSet.Tables[0].Rows.Add(row);
                        dao.insertEntity(dataSet);
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps any failure in a LogonException with the original as the inner exception,
                // the same as the dispensing method.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 住院病人费用滚动，执行成功返回1，执行失败返回0
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public int AccountRollFee(string InHosID, int CurrentInHosMark)
        {
            try
            {
                // Input parameters zyh and zybs carry the patient's inpatient ID and current
                // admission mark to the stored procedure.
                QueryParameterCollection parms = new QueryParameterCollection(3);

                QueryParameter parm = null;
                parm = new QueryParameter("zyh", InHosID, "VARCHAR", ParameterDirection.Input);
                parms.Add(parm);

                parm = new QueryParameter("zybs", CurrentInHosMark, "INTEGER", ParameterDirection.Input);
                parms.Add(parm);

                // ERR is an output parameter. Its starting value of 0 is replaced by whatever the
                // procedure writes.
                QueryParameter output = new QueryParameter("ERR", 0, "INTEGER", ParameterDirection.Output);
                parms.Add(output);

                // Whatever the fee roll does happens inside the PH_ACCOUNTROLLFEE stored
                // procedure; this method only passes the arguments and reads back the result.
                data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_ACCOUNTROLLFEE", parms);

                // Returns the ERR value the procedure set. A value that cannot be converted throws
                // and is rethrown as LogonException.
                return Convert.ToInt32(output.Value);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过病人住院号和药品名称，返回滚动费用金额，返回滚动费用金额
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="ItemID"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public decimal RollFeeMoney(string InHosID, string ItemID, DateTime dt)
        {
            // The sum covers only uncancelled rows whose accounts type contains the rolling-fee
            // text and whose occur date falls strictly after dt's date. COALESCE returns 0 when no
            // rows match.
            string strSql = "SELECT  COALESCE(SUM(MONEY),0) AS MONEY FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND ITEMID=:ITEMID AND DATE(OCCURDATE)>:DT AND CANCELMARK=0  AND ACCOUNTSTYPE LIKE '%滚动%'";	
	 
            try
            {
                QueryParameterCollection parameter = new QueryParameterCollection(3);
                parameter.Add(":INHOSID", InHosID);
                parameter.Add(":ITEMID", ItemID);
                // Only the date part is passed. Because the comparison is strictly greater,
                // charges on dt's own day are excluded.
                parameter.Add(":DT", dt.Date);

                return Convert.ToDecimal(data.ExecuteScalar(strSql, parameter));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region 获取病人滚动金额数据集
        /// <summary>
        /// 通过病人住院号，返回滚动费用明细
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="transferOfficeTime"></param>
        /// <returns></returns>
        public DataSet getPatientRollFee(string inhosID, string transferOfficeTime)
        {
            try
            {
                string strSql = "";

                QueryParameterCollection parameter;
                EntityData.His.Inpatient.InHosChargeDetailData dataSet = new EntityData.His.Inpatient.InHosChargeDetailData();

                // Returns the uncancelled rolling-fee rows for one patient that occurred at or
                // after the given time.
                strSql = "SELECT H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK from H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID and OCCURDATE>=:OPERATEDATE AND ACCOUNTSTYPE LIKE '%滚动%' AND CANCELMARK=0";
                parameter = new QueryParameterCollection(2);
                parameter.Add(":INHOSID", inhosID);
                // The time is bound as the caller's string, so how it compares with OCCURDATE
                // depends on the database's conversion of that text.
                parameter.Add(":OPERATEDATE", transferOfficeTime);

                // Fills the H_INHOSCHARGE_DETAIL table of the typed charge-detail dataset that is
                // returned.
                data.ExecuteDataset(strSql, parameter, dataSet, "H_INHOSCHARGE_DETAIL");
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 按指定时间计算费用
        /// <summary>
        /// 按时间计算费用(不包括今日）
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public double CalcChargeByTime(string InHosID, DateTime endTime)
        {
            string strSql = "";
            QueryParameterCollection parameter;

            DataSet dataSet = new DataSet();

            // Oracle gets to_DATE on OCCURDATE and other databases get DATE, because the two
            // dialects use different functions to compare day values.
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                strSql = "SELECT COALESCE(SUM(MONEY),0) AS MONEY FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID and to_DATE(OCCURDATE)<=:OPERATEDATE";
            }
            else
            {
                // The sum includes cancelled rows and every accounts type, and COALESCE makes a
                // patient with no charges yield 0.
                strSql = "SELECT COALESCE(SUM(MONEY),0) AS MONEY FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID and DATE(OCCURDATE)<=:OPERATEDATE";
            }

            parameter = new QueryParameterCollection(2);

            parameter.Add(":INHOSID", InHosID);
            // Only endTime's date is bound and the test is on-or-before, so charges on endTime's
            // own day are counted. The result leaves out the current day only when the caller
            // passes an earlier date.
            parameter.Add(":OPERATEDATE", endTime.Date);

            // There is no try here, so database errors reach the caller as they are, not wrapped
            // in LogonException.
            return Convert.ToDouble(data.ExecuteScalar(strSql, parameter));
        }
        #endregion

        #region 医生查询自己的收费记录
        /// <summary>
        /// 医生查询自己收费记录
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="Number">查询个数</param>
        /// <returns>数据集</returns>
        public DataSet QueryOperatorCharge(string OperatorID, string Number)
        {
            DataSet returnDataset = new DataSet();

            try
            {
                int rowCount;
                // If Number is not a valid integer, TryParse leaves rowCount at 0, so the query
                // returns no rows.
                int.TryParse(Number, out rowCount);
                // Joins each charge to its patient, item summary and executing office, keeps only
                // non-negative money, and takes the newest rows first by operate date. The row
                // limit is spliced in as an integer's digits, because FETCH FIRST takes a literal
                // count here.
                string strSql = "SELECT A.*,B.*,C.*,T_OFFICE.OFFICE AS EXECOFFICE  FROM H_InHosCharge_Detail A,T_PATIENT_INFO B, D_SUMMARY_INFO C,T_OFFICE  WHERE A.ITEMID = C.ITEMID AND A.DIAGNOSEID=B.DIAGNOSEID AND MONEY >= 0 AND A.OPERATORID = :OPERATORID AND T_OFFICE.OFFICEID = EXECOFFICEID  ORDER BY A.OPERATEDATE  DESC FETCH FIRST " + rowCount.ToString() + " ROWS ONLY ";
                QueryParameterCollection Parameters = new QueryParameterCollection(1);
                Parameters.Add(":OPERATORID", OperatorID);

                // The result goes into a default table of an untyped DataSet, so the columns are
                // whatever A.*, B.* and C.* expand to.
                data.ExecuteDataset(strSql, Parameters, returnDataset);

                return returnDataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
