/*
 * Prepares outpatient charge rows for billing and wraps the lookups used by the charge screens.
 * The private helpers change in-memory DataSets. UpdateClinicMoney moves a rounding difference
 * into one row's SELFMONEY. UpdateDetailAccountID gives charge rows fresh ids and carries each new
 * id to the matching prescription rows. The invoice helpers stamp INVOICEID using PITCHON as the
 * "already done" flag and draw numbers from MaxOrder. Helpers that take an IDataAccess work on the
 * caller's connection, while most public methods open their own connection, call one DAO, rewrap
 * any error as LogonException and close the connection in finally. The two loaders for an invoice
 * and for unsettled charges also reset selection flags and convert packaged medicines to pack
 * units.
 */
using System;
using System.Linq;

using System.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Clinic;
using EntityDAO.His.Common;
using EntityData.His.Clinic;
using EntityData.His.Common;
using Sylatro.Data;


namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// 门诊结算操作Rules
    /// </summary>
    public partial class DetailAccountRules
    {
        #region  ins 2006-08-01

        /// <summary>
        /// 修改门诊发票中的收费金额
        /// </summary>
        /// <param name="iConfigClinicMoney">修改方式</param>
        /// <param name="detailAccountData">收费明细</param>
        private void UpdateClinicMoney(string iConfigClinicMoney, DataSet detailAccountData)
        {
            // cashDefrays sums CASHDEFRAY and selfMoney sums SELFMONEY over the uncancelled rows.
            // ReSetCashDefrays holds the rounded cash total. NeedChangeToSelfMoney is the gap that
            // is later added to exactly one row's SELFMONEY, so the self-paid amounts add up to
            // the rounded figure.
            decimal cashDefrays = 0;
            decimal ReSetCashDefrays = 0;
            decimal selfMoney = 0;
            decimal NeedChangeToSelfMoney = 0;

            //本选择收费项是否已经修改
            bool IsModify = false;
            // IsCancel is set only in mode "1", which refuses to adjust anything once any row has
            // a non-zero CANCELMARK.
            bool IsCancel = false;

            // The mode string selects the rounding rule. "0" and any unrecognised value return
            // with the data untouched, while "1" and "2" total the rows first.
            switch (iConfigClinicMoney)
            {
                case "0":
                    return;
                case "1":                    
                    //向上整取一位
                    foreach (DataRow row in detailAccountData.Tables[0].Rows)
                    {
                        //发票生成有取消的,就不生成发票了
                        if (Convert.ToInt32(row["CANCELMARK"]) != 0)
                        {
                            // One cancelled row ends the scan, and the IsCancel return below
                            // throws away the partial sums gathered before it.
                            IsCancel = true;
                            break;
                        }
                        cashDefrays += Convert.ToDecimal(row["CASHDEFRAY"]);
                        selfMoney += Convert.ToDecimal(row["SELFMONEY"]);
                    }
                    break;

                case "2":
                    //四舍五入
                    foreach (DataRow row in detailAccountData.Tables[0].Rows)
                    {
                        // Mode "2" accepts cancelled rows and leaves them out of both totals.
                        if (Convert.ToInt32(row["CANCELMARK"]) == 0)
                        {
                            cashDefrays += Convert.ToDecimal(row["CASHDEFRAY"]);
                            selfMoney += Convert.ToDecimal(row["SELFMONEY"]);
                        }

                    }
                    break;

                default:
                    return;

            }

            //如果发票生成有取消的,就不生成发票了
            if (IsCancel)
            {
                // Returning here leaves every SELFMONEY exactly as it was loaded.
                return;
            }

            //向上取一位
            if (iConfigClinicMoney == "1")
            {
                // Mode "1" passes the raw cash total to DecimalRound.Round with one decimal digit.
                ReSetCashDefrays = DecimalRound.Round(cashDefrays, 1);
            }
            //四舍五入
            else
            {
                // Mode "2" adds 0.04 before making the same one-digit DecimalRound.Round call. For
                // a cash total of 12.34, the value passed in is 12.38.
                ReSetCashDefrays = DecimalRound.Round(cashDefrays + Convert.ToDecimal(0.04), 1);

            }
            // The gap can be positive or negative, and it is applied whole to a single row. For
            // example, if the rounded total comes back as 12.40 and the SELFMONEY values sum to
            // 12.34, the chosen row gains 0.06.
            NeedChangeToSelfMoney = ReSetCashDefrays - selfMoney;

            //目标项为”西药费，中草药，中成药，医材费“和中细项
            foreach (DataRow row in detailAccountData.Tables[0].Rows)
            {
                // First choice is the earliest row whose trimmed SUMMARY is one of the four listed
                // fee names and whose SELFMONEY text has a '.' after its first character. A
                // whole-number text such as "12" does not qualify. This pass does not look at
                // CANCELMARK.
                if (row["SUMMARY"].ToString().Trim() == "西药费" || row["SUMMARY"].ToString().Trim() == "中草药" || row["SUMMARY"].ToString().Trim() == "中成药" || row["SUMMARY"].ToString().Trim() == "医材费")
                {
                    if (row["SELFMONEY"].ToString().IndexOf(".") > 0)
                    {
                        // The break makes sure only this first match receives the difference, so
                        // no second row is adjusted.
                        row["SELFMONEY"] = Convert.ToDecimal( row["SELFMONEY"])+Convert.ToDecimal( NeedChangeToSelfMoney);
                        IsModify = true;
                        break;
                    }
                }
            }
            if (!IsModify)
            {
                //任何带有零头的现金项
                foreach (DataRow row in detailAccountData.Tables[0].Rows)
                {
                    // Second choice, used only when no named fee row qualified, is the first row
                    // of any kind whose SELFMONEY text contains a '.' after its first character.
                    if (row["SELFMONEY"].ToString().IndexOf(".") > 0)
                    {
                        row["SELFMONEY"] = Convert.ToDecimal(row["SELFMONEY"])+Convert.ToDecimal( NeedChangeToSelfMoney);
                        IsModify = true;
                        break;
                    }
                }
            }
            if (!IsModify)
            {
                //目标项为”西药费，中草药，中成药，医材费“
                foreach (DataRow row in detailAccountData.Tables[0].Rows)
                {
                    // Third choice is the first uncancelled row carrying one of the four fee
                    // names, even if its amount is whole.
                    if (Convert.ToInt32(row["CANCELMARK"]) == 0)
                    {
                        if (row["SUMMARY"].ToString().Trim() == "西药费" || row["SUMMARY"].ToString().Trim() == "中草药" || row["SUMMARY"].ToString().Trim() == "中成药" || row["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            row["SELFMONEY"] = Convert.ToDecimal(row["SELFMONEY"])+Convert.ToDecimal( NeedChangeToSelfMoney);
                            IsModify = true;
                            break;
                        }
                    }
                }
            }

            if (!IsModify)
            {
                //修改第一项自费
                foreach (DataRow row in detailAccountData.Tables[0].Rows)
                {
                    // Last resort is the first uncancelled row of any kind. If the table has no
                    // uncancelled rows at all, nothing is changed and the difference is dropped.
                    if (Convert.ToInt32(row["CANCELMARK"]) == 0)
                    {
                        row["SELFMONEY"] = Convert.ToDecimal(row["SELFMONEY"])+Convert.ToDecimal( NeedChangeToSelfMoney);
                        IsModify = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives each uncancelled charge row its own new DETAILACCOUNTID, with one
        /// MaxOrder.GetMaxDetailAccountID() call per row. It also moves the uncancelled
        /// prescription rows that share both that row's SUMMARY and its old id onto the new id.
        /// </summary>
        private void UpdateDetailAccountID(DataSet detailAccountData, DataSet ecipeMedicineData)
        {
            string maxDetailAccountID = "";
            try
            {
                DataRow[] rowsArray = detailAccountData.Tables[0].Select("CANCELMARK = 0");
                for (int j = 0; j < rowsArray.Length; j++)
                {
                    DataRow ds = rowsArray[j];
                    maxDetailAccountID = MaxOrder.GetMaxDetailAccountID();
                    // The prescription filter runs again for every charge row. Rows renumbered on
                    // an earlier pass are therefore compared against later charge rows by their
                    // new id.
                    DataRow[] medicineRowArray = ecipeMedicineData.Tables[0].Select("CANCELMARK = 0");
                    for (int k = 0; k < medicineRowArray.Length; k++)
                    {
                        DataRow row = medicineRowArray[k];
                        if ((ds["SUMMARY"].ToString().Trim() == row["SUMMARY"].ToString().Trim()) && (ds["DETAILACCOUNTID"].ToString().Trim() == row["DETAILACCOUNTID"].ToString().Trim()))
                        {
                            row.BeginEdit();
                            row["DETAILACCOUNTID"] = maxDetailAccountID;
                            row.EndEdit();
                        }
                    }
                    // The charge row takes its new id only after the inner loop, because the match
                    // above compares against its old DETAILACCOUNTID. Overwriting it first would
                    // leave no prescription rows to match.
                    ds.BeginEdit();
                    ds["DETAILACCOUNTID"] = maxDetailAccountID;
                    ds.EndEdit();
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as a missing column or a failing id call, reaches the caller
                // as LogonException with the original message and inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Performs the same renumbering as the overload above, but draws ids on the caller's
        /// connection through GetMaxDetailAccountID(data).
        /// </summary>
        private void UpdateDetailAccountID(IDataAccess data, DataSet detailAccountData, DataSet ecipeMedicineData)
        {
            string maxDetailAccountID = "";
            try
            {
                DataRow[] rowsArray = detailAccountData.Tables[0].Select("CANCELMARK = 0");
                for (int j = 0; j < rowsArray.Length; j++)
                {
                    DataRow ds = rowsArray[j];
                    maxDetailAccountID = MaxOrder.GetMaxDetailAccountID(data);
                    DataRow[] medicineRowArray = ecipeMedicineData.Tables[0].Select("CANCELMARK = 0");
                    for (int k = 0; k < medicineRowArray.Length; k++)
                    {
                        DataRow row = medicineRowArray[k];
                        // Prescription rows are matched on DETAILACCOUNTID alone here. Every
                        // uncancelled prescription row under the old id follows the charge row,
                        // whatever its SUMMARY.
                        if (ds["DETAILACCOUNTID"].ToString().Trim() == row["DETAILACCOUNTID"].ToString().Trim())
                        {
                            row.BeginEdit();
                            row["DETAILACCOUNTID"] = maxDetailAccountID;
                            row.EndEdit();
                        }
                    }
                    // As in the other overload, the charge row is renumbered only after its
                    // prescription rows have been matched by its old id.
                    ds.BeginEdit();
                    ds["DETAILACCOUNTID"] = maxDetailAccountID;
                    ds.EndEdit();
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Assigns outpatient invoice numbers so that each number covers up to n DETAILACCOUNTID
        /// groups of uncancelled rows not yet marked PITCHON. For example, with n = 2 and groups A,
        /// B and C in table order, A and B share the first number, and reaching C triggers a second
        /// GetMaxInvoiceID call.
        /// </summary>
        private void UpdateInvoiceID(IDataAccess data, DataSet detailAccountData, int n)
        {
            //剩余发票数
            int remainNumber = 0;
            //已修改发票数
            int updateNumber = 0;

            // Reading Rows[0] needs at least one row. Its operator is used for every number drawn
            // in this call.
            string operatorId = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                string maxInvoiceId = string.Empty;
                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    // The first number is drawn before the loop, so the first group can use it
                    // without passing through the counter check.
                    maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);
                };

                foreach (DataRow ds in detailAccountData.Tables[0].Select("CANCELMARK = 0"))
                {
                    string detailAccountId = ds["DETAILACCOUNTID"].ToString();
                    // PITCHON serves as the "already invoiced" flag. This foreach walks a Select
                    // snapshot, so it still visits rows stamped by an earlier group's inner loop,
                    // and this test skips them.
                    if (!Convert.ToBoolean(ds["PITCHON"]))
                    {
                        //判断发票数并修改发票信息
                        if (updateNumber == n)
                        {
                            // updateNumber counts the groups placed on the current number. When it
                            // reaches n, the next invoice number is drawn and the count starts
                            // again from zero.
                            maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);
                            updateNumber = 0;
                        }

                        ds.BeginEdit();
                        ds["INVOICEID"] = maxInvoiceId;
                        ds["PITCHON"] = true;
                        ds.EndEdit();

                        //update detail with the same detailaccountid
                        DataRow[] rowArray = detailAccountData.Tables[0].Select("DETAILACCOUNTID = '" + detailAccountId + "' AND CANCELMARK = 0 AND PITCHON = false");
                        // The filter picks the rest of this row's group: the same DETAILACCOUNTID,
                        // uncancelled and still unstamped. The row itself is excluded because it
                        // was just set to PITCHON true.
                        for (int k = 0; k < rowArray.Length; k++)
                        {
                            DataRow row = rowArray[k];

                            row.BeginEdit();
                            row["INVOICEID"] = maxInvoiceId;
                            row["PITCHON"] = true;
                            row.EndEdit();
                        }

                        // The count rises once per group, not once per row, so n limits groups per
                        // invoice rather than rows.
                        updateNumber++;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 指定最大发票号
        /// </summary>
        /// <param name="data"></param>
        /// <param name="detailAccountData"></param>
        private void UpdateDetailInvoiceID(IDataAccess data, DataSet detailAccountData)
        {
            //剩余发票数
            int remainNumber = 0;
            //已修改发票数
            int updateNumber = 0;

            // Draws a separate invoice number for each ORDERID group of uncancelled, unstamped
            // rows, so no number is shared across orders. Rows[0] must exist and supplies the
            // operator for every draw.
            string operatorId = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                string maxInvoiceId = string.Empty;

                foreach (DataRow ds in detailAccountData.Tables[0].Select("CANCELMARK = 0"))
                {
                    string orderId = ds["ORDERID"].ToString();
                    if (!Convert.ToBoolean(ds["PITCHON"]))
                    {

                        // A number is drawn only when an unstamped row opens a new group. Later
                        // rows of the same ORDERID were already stamped by the inner loop and are
                        // skipped by the PITCHON test.
                        maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);

                        ds.BeginEdit();
                        ds["INVOICEID"] = maxInvoiceId;
                        ds["PITCHON"] = true;
                        ds.EndEdit();

                        //update detail with the same orderid
                        DataRow[] rowArray = detailAccountData.Tables[0].Select("ORDERID = '" + orderId + "' AND CANCELMARK = 0 AND PITCHON = false");
                        // The other uncancelled, unstamped rows of the same order get the number
                        // just drawn and are flagged PITCHON, so the outer loop passes over them.
                        for (int k = 0; k < rowArray.Length; k++)
                        {
                            DataRow row = rowArray[k];

                            row.BeginEdit();
                            row["INVOICEID"] = maxInvoiceId;
                            row["PITCHON"] = true;
                            row.EndEdit();
                        }

                        updateNumber++;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Renumbers invoices for a return. Every row not yet marked PITCHON, cancelled rows
        /// included, is grouped by its current INVOICEID, and each group receives one newly drawn
        /// number, so one old invoice maps to one new one.
        /// </summary>
        private void UpdateReturnInvoiceID(IDataAccess data, DataSet detailAccountData, int n)
        {
            //剩余发票数
            int remainNumber = 0;
            //已修改发票数
            int updateNumber = 0;

            string operatorId = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                string maxInvoiceId = string.Empty;

                foreach (DataRow ds in detailAccountData.Tables[0].Rows)
                {
                    // The old INVOICEID is read before the row is overwritten, because the filter
                    // below needs it to find the rest of the group.
                    string oldInvoiceId = ds["INVOICEID"].ToString();
                    if (!Convert.ToBoolean(ds["PITCHON"]))
                    {
                        maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);

                        ds.BeginEdit();
                        ds["INVOICEID"] = maxInvoiceId;
                        ds["PITCHON"] = true;
                        ds.EndEdit();

                        //update detail with the same invoiceid
                        DataRow[] rowArray = detailAccountData.Tables[0].Select("INVOICEID = '" + oldInvoiceId + "' AND PITCHON = false");
                        // Matching on the old number together with PITCHON = false picks up the
                        // other rows of the same original invoice. Rows already stamped, including
                        // the current one, no longer match.
                        for (int k = 0; k < rowArray.Length; k++)
                        {
                            DataRow row = rowArray[k];

                            row.BeginEdit();
                            row["INVOICEID"] = maxInvoiceId;
                            row["PITCHON"] = true;
                            row.EndEdit();
                        }

                        updateNumber++;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Places every unstamped row, cancelled or not, under one invoice number drawn once on the
        /// caller's connection.
        /// </summary>
        private void UpdateInvoiceID(IDataAccess data, DataSet detailAccountData)
        {
            //剩余发票数
            int remainNumber = 0;

            string operatorId = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                string maxInvoiceId = string.Empty;

                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);
                };

                foreach (DataRow ds in detailAccountData.Tables[0].Rows)
                {
                    // Rows already marked PITCHON keep the INVOICEID they had.
                    if (!Convert.ToBoolean(ds["PITCHON"]))
                    {
                        ds.BeginEdit();
                        ds["INVOICEID"] = maxInvoiceId;
                        ds["PITCHON"] = true;
                        ds.EndEdit();
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Does the same renumbering as the overload that takes n. Each distinct old INVOICEID
        /// among unstamped rows gets one new number, and cancelled rows are included.
        /// </summary>
        private void UpdateReturnInvoiceID(IDataAccess data, DataSet detailAccountData)
        {
            //剩余发票数
            int remainNumber = 0;
            //已修改发票数
            int updateNumber = 0;

            string operatorId = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                string maxInvoiceId = string.Empty;

                foreach (DataRow ds in detailAccountData.Tables[0].Rows)
                {
                    // The old number is captured before the overwrite, so the filter below can
                    // still find the other rows that carried it.
                    string oldInvoiceId = ds["INVOICEID"].ToString();
                    if (!Convert.ToBoolean(ds["PITCHON"]))
                    {
                        maxInvoiceId = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);

                        ds.BeginEdit();
                        ds["INVOICEID"] = maxInvoiceId;
                        ds["PITCHON"] = true;
                        ds.EndEdit();

                        //update detail with the same invoiceid
                        DataRow[] rowArray = detailAccountData.Tables[0].Select("INVOICEID = '" + oldInvoiceId + "' AND PITCHON = false");
                        for (int k = 0; k < rowArray.Length; k++)
                        {
                            DataRow row = rowArray[k];

                            row.BeginEdit();
                            row["INVOICEID"] = maxInvoiceId;
                            row["PITCHON"] = true;
                            row.EndEdit();
                        }

                        updateNumber++;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        #endregion ins

        /// <summary>
        /// 根据发票号查询本次发票下的门诊费用明细
        /// </summary>
        /// <param name="InvoiceID">发票号</param>
        /// <param name="OperatorID">操作员</param>
        /// <returns>门诊费用明细集（DetailAccountData）</returns>
        public DetailAccountData QueryDetailAccountByInvoice(string InvoiceID, string OperatorID)
        {
            // Each public query follows one pattern: create and open a connection, give it to a
            // single DAO, and close it in finally. The connection is therefore released whether
            // the DAO returns or throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.QueryDetailAccountByInvoice(InvoiceID, OperatorID);
            }
            catch (Exception exception)
            {
                // Errors from the DAO reach the caller as LogonException, with the original
                // exception kept as the inner exception.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据操作员查询该操作员收取的门诊费用
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllByOperatorID(string OperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // The operator id is passed unchanged to DetailAccountDAO.FindAllByOperatorID, and
                // its DataSet is returned as is.
                return detailAccountDAO.FindAllByOperatorID(OperatorID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询开方数
        /// </summary>
        /// <param name="LeechdomID">药品类型ID(01:西药；02：中成药；03：中草药)</param>
        /// <param name="ExecOffice">发药药房科室，查询所有发药科室则输入all</param>
        /// <returns>(Dataset 中有如下Column, LeechdomID Numbers  ExecOffice  ExecOfficeName)</returns>
        public DataSet QueryLeechdomCount(string LeechdomID, string ExecOffice)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //调用dao,执行sql语句
                SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(data);
                // LeechdomID and ExecOffice are forwarded unchanged, since this layer does not
                // check either value.
                return summaryInfoDAO.QueryLeechdomCount(LeechdomID, ExecOffice);
            }
            catch (Exception exception)
            {

                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                //连接必须关闭
                data.Close();
            }
        }

        /// <summary>
        /// 根据一段时间范围查询，此段时间内收取门诊费用的全部操作员ID
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // Both bounds go to the DAO exactly as given, and this method does not compare
                // startTime with endTime.
                return detailAccountDAO.FindOperatorID(startTime, endTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 外部调用发票号
        /// </summary>
        /// <param name="OperatorNo">操作员</param>
        /// <param name="InvoiceType">发票类型</param>
        /// <param name="OnlyShow">只显示发票号</param>
        /// <param name="RemainNumber">剩余数</param>
        /// <returns>发票号</returns>
        public string GetMaxInvoiceID(string OperatorNo, string InvoiceType, bool OnlyShow, ref int RemainNumber)
        {
            try
            {
                // Unlike the other public methods, this one opens no connection itself. It calls
                // the MaxOrder overload that has no IDataAccess and passes RemainNumber by
                // reference, so the caller sees whatever value MaxOrder writes into it.
                return MaxOrder.GetMaxInvoiceID(OperatorNo, InvoiceType, OnlyShow, ref RemainNumber);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据发票号查询发票费用详细信息
        /// </summary>
        /// <param name="InvoiceID">发票号</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailInfoByInvoiceID(string InvoiceID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // Looks up the details of one invoice number on a connection opened and closed
                // within this call.
                return detailAccountDAO.GetDetailInfoByInvoiceID(InvoiceID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据应收费人查询费用详细记录
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="Days">天数</param>
        /// <param name="Number">数量</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailInfoByOperatorID(string OperatorID, int Days, string Number)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // Days and Number are passed through untouched, and Number stays a string at this
                // layer.
                return detailAccountDAO.GetDetailInfoByOperatorID(OperatorID, Days, Number);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据应收费人查询费用详细记录
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="Number">数量</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailInfoBeforeTenTimesByOperatorID(string OperatorID,  string Number)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // The result is held in a local only to return it. The finally block closes the
                // connection after the DAO call has finished.
                DataSet ds = detailAccountDAO.GetDetailInfoBeforeTenTimesByOperatorID(OperatorID, Number);
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据操作员查询操作员的权限
        /// </summary>
        /// <param name="strOperator">操作员</param>
        /// <returns>DataSet</returns>
        public DataSet QueryDataPriv(string strOperator)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataPrivDAO dataPrivDAO = new DataPrivDAO(data);
                // The fixed code "0003" is passed as the second argument on every call, so only
                // strOperator varies between calls.
                return dataPrivDAO.QueryDataPriv(strOperator, "0003");
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 得到第一次收费时间
        /// </summary>
        /// <returns></returns>
        public string GetFirstChargeTime()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // The first charge time comes back from the DAO as a string, not as a DateTime.
                return detailAccountDAO.GetFirstChargeTime();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询所有的挂号类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllSickType()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                SickTypeDAO sicktypeDAO = new SickTypeDAO(data);
                // Returns everything SickTypeDAO.FindAll gives, with no filter applied here.
                return sicktypeDAO.FindAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 得到最早的一次收费日期
        /// </summary>
        /// <returns></returns>
        public DataSet GetMinChargeDate(string Days)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // Days is parsed with Convert.ToInt32 and subtracted from DateTime.Today, whose
                // time part is midnight. For example, Days "7" gives midnight seven days before
                // today. A non-numeric Days throws before the DAO is reached, and the error is
                // wrapped in LogonException.
                return detailAccountDAO.GetMinChargeDate(System.DateTime.Today.AddDays(-(Convert.ToInt32(Days))));
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询最近的5个病人的费用明细
        /// </summary>
        /// <param name="strCustom">体检卡号或病历号</param>
        /// <returns>DataSet</returns>
        public DataSet QueryPatientInfo(string strCustom)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // strCustom goes to the DAO's single-argument QueryPatientInfo overload.
                return detailAccountDAO.QueryPatientInfo(strCustom);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询病人的情况
        /// </summary>
        /// <param name="dt">收费时间</param>
        /// <param name="strOperator">操作员</param>
        /// <param name="Number">取数量</param>
        /// <returns>DataSet</returns>
        public DataSet QueryPatientInfo(DateTime dt, string strOperator, string Number)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                // This overload narrows the query by charge time and operator. As with the other
                // Number parameters, Number stays a string.
                return detailAccountDAO.QueryPatientInfo(dt, strOperator, Number);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 首退方式得到查询发票的记录
        /// </summary>
        /// <param name="strInvoice">发票号</param>
        /// <returns></returns>
        public DetailAccountData QueryDetailAccountByInvoice(string strInvoice, out EcipeMedicineData ecipeMedicineData)
        {
            // Loads the charge rows and prescription rows of one invoice. Charge rows are
            // preselected by ESCAPECHARGEMARK, and packaged medicines are converted to pack units.
            DetailAccountData dsDetailAccount = null;
            UnitToPack unitTopack = new UnitToPack();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                dsDetailAccount = detailAccountDAO.QueryDetailAccountByInvoice(strInvoice);
                if (dsDetailAccount.Tables[0].Rows.Count == 0)
                {
                    // The catch below catches this LogonException and rewraps it, so callers
                    // receive a LogonException whose inner exception carries this message.
                    throw new LogonException("该发票号没有找到！请确认后再输入！");
                }
                foreach (DataRow row in dsDetailAccount.Tables[0].Rows)
                {
                    // Rows whose trimmed ESCAPECHARGEMARK is "0" or "2" start selected with their
                    // amounts intact. Every other row is unselected, and its EXISTINGAMOUNT, MONEY
                    // and SELFMONEY are reset to 0.
                    if ((row["ESCAPECHARGEMARK"].ToString().Trim() == "0") || (row["ESCAPECHARGEMARK"].ToString().Trim() == "2"))
                    {
                        row["PITCHON"] = true;
                    }
                    else
                    {
                        row["PITCHON"] = false;
                        row["EXISTINGAMOUNT"] = 0;
                        row["MONEY"] = 0;
                        row["SELFMONEY"] = 0;
                    }
                }
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(data);
                ecipeMedicineData = ecipeMedicineDAO.FindByInvoiceID(strInvoice);
                int ChineseWrite = Convert.ToInt32(SystemInfo.SystemConfigs["中草药是否划价"].DefaultValue);
                //处理处方的包装
                foreach (DataRow row in ecipeMedicineData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // Rows dispensed by package are switched to pack units. UNIT takes the PACK
                    // value, and UNITPRICE becomes the unit price times CHANGERATIO; for example,
                    // 0.50 with CHANGERATIO 20 becomes 10.00.
                    if (row["OUTPATIENTUNIT"].ToString().Trim() == "包装")
                    {
                        row["UNIT"] = row["PACK"];
                        // The original unit price and amount are copied to OLDUNITPRICE and
                        // OLDUNITAMOUNT before they are overwritten, so the per-unit figures stay
                        // on the row.
                        row["OLDUNITPRICE"] = row["UNITPRICE"];
                        row["UNITPRICE"] = Convert.ToDecimal(row["UNITPRICE"]) * Convert.ToDecimal(row["CHANGERATIO"]);
                        row["OLDUNITAMOUNT"] = row["AMOUNT"];
                        // AMOUNT and EXISTINGAMOUNT are both converted with GetPackAmount, which
                        // receives CHANGERATIO converted to int. PACKAMOUNT then copies the
                        // converted AMOUNT.
                        row["AMOUNT"] = Convert.ToDecimal(unitTopack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["AMOUNT"])));
                        row["PACKAMOUNT"] = row["AMOUNT"];

                        row["EXISTINGAMOUNT"] = Convert.ToDecimal(unitTopack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["EXISTINGAMOUNT"])));
                    }
                    // Every prescription row ends selected, whether it was packaged or not.
                    row["PITCHON"] = true;
                    row.EndEdit();
                }
                return dsDetailAccount;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据诊疗码查询未结算费用
        /// </summary>
        /// <param name="diagnoseID">诊疗码</param>
        /// <returns>费用记录集</returns>
        public DetailAccountData QueryDetailAccountNoCheckoutByDiagnoseID(string diagnoseID, out EcipeMedicineData ecipeMedicineData)
        {
            // Loads the unsettled charges for a diagnosis code. Charge rows start unselected with
            // zero amounts, and prescription rows are selected only when EXISTINGAMOUNT is
            // non-zero.
            DetailAccountData dsDetailAccount = null;
            UnitToPack unitTopack = new UnitToPack();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                dsDetailAccount = detailAccountDAO.QueryDetailAccountNoCheckoutByDiagnoseID(diagnoseID);
                if (dsDetailAccount.Tables[0].Rows.Count == 0)
                {
                    // An empty result is raised as LogonException and, like any other error here,
                    // rewrapped by the catch below.
                    throw new LogonException("没有该诊疗号的未结算费用,请检查诊疗号是否正确！");
                }
                foreach (DataRow row in dsDetailAccount.Tables[0].Rows)
                {
                    // Every charge row, whatever its ITEMID, ends unselected with EXISTINGAMOUNT,
                    // MONEY and SELFMONEY at 0.
                    if ((row["ITEMID"].ToString() == "01") || (row["ITEMID"].ToString() == "02") || (row["ITEMID"].ToString() == "03") || (row["ITEMID"].ToString() == "04"))
                    {
                        row["EXISTINGAMOUNT"] = 0;
                        row["MONEY"] = 0;
                        row["SELFMONEY"] = 0;
                        row["PITCHON"] = false;
                    }
                    else
                    {
                        row["PITCHON"] = false;
                        row["EXISTINGAMOUNT"] = 0;
                        row["MONEY"] = 0;
                        row["SELFMONEY"] = 0;
                    }

                }
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(data);
                ecipeMedicineData = ecipeMedicineDAO.FindNoCheckoutByDiagnoseID(diagnoseID);
                //处理处方的包装
                foreach (DataRow row in ecipeMedicineData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // Packaged rows are converted to pack units as in the invoice loader, except
                    // that EXISTINGAMOUNT is left for the branch below.
                    if (row["OUTPATIENTUNIT"].ToString().Trim() == "包装")
                    {
                        row["UNIT"] = row["PACK"];
                        row["OLDUNITPRICE"] = row["UNITPRICE"];
                        row["UNITPRICE"] = Convert.ToDecimal(row["UNITPRICE"]) * Convert.ToDecimal(row["CHANGERATIO"]);
                        row["OLDUNITAMOUNT"] = row["AMOUNT"];
                        row["AMOUNT"] = Convert.ToDecimal(unitTopack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["AMOUNT"])));
                        row["PACKAMOUNT"] = row["AMOUNT"];
                    }
                    // This test reads EXISTINGAMOUNT in its original units. Convert.ToInt32 rounds
                    // to the nearest whole number with ties to even. An amount of 0.4 or 0.5
                    // therefore counts as zero, and the row is cleared and unselected, while 0.6
                    // rounds to 1 and keeps the row.
                    if (Convert.ToInt32(row["EXISTINGAMOUNT"]) == 0)
                    {
                        row["EXISTINGAMOUNT"] = 0;
                        row["TOTALMONEY"] = 0;
                        row["PITCHON"] = false;
                    }
                    else
                    {
                        if (row["OUTPATIENTUNIT"].ToString().Trim() == "包装")
                        {
                            // Only a remaining amount is converted to packs, and the row is then
                            // preselected.
                            row["EXISTINGAMOUNT"] = Convert.ToDecimal(unitTopack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["EXISTINGAMOUNT"])));
                        }
                        row["PITCHON"] = true;
                    }

                    row.EndEdit();
                }
                return dsDetailAccount;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改门诊费用明细表的发票号
        /// </summary>
        /// <param name="ds">需要修改的费用名细</param>
        private void UpdateInvoiceID(DetailAccountData ds)
        {
            // Stamps every row not yet marked PITCHON, cancelled rows included, with a single
            // number from GetInvoiceID, which opens its own connection.
            string maxInvoiceId = "";

            string operatorId = ds.Tables[0].Rows[0]["OPERATORID"].ToString();

            try
            {
                maxInvoiceId = GetInvoiceID(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!Convert.ToBoolean(row["PITCHON"]))
                    {
                        row.BeginEdit();
                        row["INVOICEID"] = maxInvoiceId;
                        row["PITCHON"] = true;
                        row.EndEdit();
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 得到发票号
        /// </summary>
        /// <param name="showDetailAccount">所有的明细</param>
        /// <returns>发票号</returns>
        private string GetInvoiceID(DetailAccountData showDetailAccount)
        {
            //剩余发票数
            int remainNumber = 0;
            //发票号
            string invoiceID = "";

            // This overload opens its own connection and closes it in finally, even when drawing
            // the number fails.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {

                // The operator comes from the first row, so an empty table fails here and the
                // error surfaces as LogonException.
                string operatorId = showDetailAccount.Tables[0].Rows[0]["OPERATORID"].ToString();
                invoiceID = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);
                return invoiceID;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Makes the same draw on the caller's connection and leaves that connection open; closing
        /// it is the caller's job.
        /// </summary>
        private string GetInvoiceID(IDataAccess data, DetailAccountData showDetailAccount)
        {
            //剩余发票数
            int remainNumber = 0;
            //发票号
            string invoiceID = "";

            try
            {

                string operatorId = showDetailAccount.Tables[0].Rows[0]["OPERATORID"].ToString();
                invoiceID = MaxOrder.GetMaxInvoiceID(data, operatorId, "门诊发票", false, ref remainNumber);
                return invoiceID;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

    }
}
