/*
 * Settles one outpatient balance inside a single database transaction. It gives invoice numbers to
 * the rows of the detail dataset, grouping rows onto shared invoices according to configuration.
 * It then writes those numbers back through the detail and register DAOs and saves the balance
 * records. Next it debits the stored card for prepaid payments, optionally refunds the remaining
 * card balance, and builds the invoice output dataset. Every DAO call uses the one opened data
 * access object, so any exception rolls everything back before it is rethrown as a LogonException,
 * and the connection is closed in the finally block.
 */
using System;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// The INVOICEID and PITCHON columns of detailAccountData are changed in place. The method
        /// returns invoice data, or null when the detail table has no rows. balanceMoney is the
        /// card balance read after the prepaid debit. transactionID stays empty unless a refund
        /// entry is written.
        /// </summary>
        public System.Data.DataSet ClinicSingleBalance(System.Data.DataSet detailAccountData, System.Data.DataSet clinicBalanceData,
            string operatorID, out decimal balanceMoney, out string transactionID, bool isRefund)
        {
            Sylatro.Data.IDataAccess parentAccess;
            Sylatro.Data.SingleTransaction transaction;
            // This one access object is handed to every DAO and rules call below, so all their
            // writes fall inside the transaction begun further down and are committed or rolled
            // back together.
            parentAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            parentAccess.Open();
            transaction = new Sylatro.Data.SingleTransaction(parentAccess);
            try
            {
                DateTime serverTime;
                int pitchOn;
                int pitchCount;
                // The local machine clock supplies the single timestamp for every write, and it is
                // also compared against the operator's closing end time.
                serverTime = System.DateTime.Now;
                #region"是否分票计算公式........................................................................"
                ///添加内容:根据系统配置参数”收费项目分票张数“根据一次结算的不同项目制作发票，已达
                ///到一次结算制作多张发票的目的。达到收费项目分票张数时，需要重新
                ///检查发票表，得出下一张发票。
                ///根据设置判断打印项目内容从那个字段读取
                ///1           收费项目
                ///页面不做修改，取当前详细项目表SUMMARY字段数据
                ///判断：1 完整显示费用细项目，2 收费项目
                ///初始化分票张数            
                #region"分票判断：按结算项目分票..................................";
                pitchOn = Convert.ToInt32(Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);
                string showProjectFee;        ///是否打印项目细单
                string showDrugFee;           ///是否打印药品细单
                string medicalMethodName;     ///报销方式
                string officeID;
                // Passed by ref to GetMaxInvoiceID on each call, so its value comes back from the
                // invoice lookup rather than from this method.
                int serialNumber;
                showProjectFee = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
                showDrugFee = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;
                medicalMethodName = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊个人结算发票分票方式"].DefaultValue;
                // The transaction starts after the configuration reads, so the closing check and
                // every write after it share it.
                transaction.Begin();
                EntityDAO.His.Common.ReckonAccountsTimeDAO reckonAccountsTimeDAO;
                DateTime endTime;
                reckonAccountsTimeDAO = new EntityDAO.His.Common.ReckonAccountsTimeDAO(parentAccess);
                endTime = reckonAccountsTimeDAO.GetEndTime(operatorID, "门诊");
                // If the operator's outpatient closing end time lies after now, settlement is
                // refused; the throw lands in the outer catch, which rolls back.
                if (endTime > serverTime)
                {
                    throw new Exception("该时间段已经结帐，不能进行个人结算业务，请重试!");
                }
                // pitchOn caps how many first-pass rows share one invoice, while rows pulled in by
                // grouping are not counted. For example, with pitchOn 2 and summaries A, A, B, C
                // in mode "0", the first A takes invoice X and pulls in the second A, B also takes
                // X, and C triggers a new invoice Y.
                if (pitchOn != 0)
                {
                    serialNumber = 0;
                    pitchCount = 0;
                    string invoiceID;
                    invoiceID = string.Empty;
                    // An invoice number is requested only when there is at least one CLINICMARK 1
                    // row; otherwise invoiceID stays empty and the loop below does not run.
                    if (detailAccountData.Tables[0].Select("CLINICMARK = 1").Length > 0)
                    {
                        invoiceID = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(parentAccess, operatorID, "门诊发票", false, ref serialNumber);
                    }

                    System.Data.DataRow[] drDetailAccountData = detailAccountData.Tables[0].Select("CLINICMARK = 1");
                    for (int detailiIndex = 0; detailiIndex < drDetailAccountData.Length; detailiIndex++)
                    {
                        System.Data.DataRow drPitchOn;
                        drPitchOn = drDetailAccountData[detailiIndex];
                        string summary;
                        summary = drPitchOn["SUMMARY"].ToString();
                        officeID = drPitchOn["OFFICE"].ToString();
                        // Rows already marked, either on entry or by the grouping loops earlier in
                        // this pass, are skipped. Select returns the same row objects, so edits
                        // made through the inner arrays show up here.
                        if (!Convert.ToBoolean(drPitchOn["PITCHON"]))
                        {
                            // The new invoice is fetched before the current row is assigned, so
                            // the row that reaches the limit starts the next invoice.
                            if (pitchCount == pitchOn)
                            {
                                invoiceID = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(parentAccess, operatorID, "门诊发票", false, ref serialNumber);
                                pitchCount = 0;
                            }
                            string detailId;
                            // The old INVOICEID is kept before it is overwritten, because the else
                            // branch groups rows by that earlier value.
                            detailId = drPitchOn["INVOICEID"].ToString();
                            drPitchOn.BeginEdit();
                            drPitchOn["INVOICEID"] = invoiceID;
                            drPitchOn["PITCHON"] = true;
                            drPitchOn.EndEdit();
                            // When neither detail print option is "1", rows are grouped by SUMMARY
                            // (mode "0") or by SUMMARY plus OFFICE (mode "1"). Any other mode
                            // value marks only the current row. When either option is "1",
                            // grouping is by the old INVOICEID.
                            if (showProjectFee != "1" && showDrugFee != "1")
                            {
                                if (medicalMethodName == "0")
                                {
                                    System.Data.DataRow[] drSummaryDetail;
                                    // Single quotes are doubled so the value stays a valid
                                    // DataTable filter literal. PITCHON = false leaves out the
                                    // current row, which has already been marked.
                                    drSummaryDetail = detailAccountData.Tables[0].Select("SUMMARY = '" + summary.Replace("'", "''") + "' AND PITCHON = false AND CLINICMARK = 1");
                                    for (int i = 0; i < drSummaryDetail.Length; i++)
                                    {
                                        System.Data.DataRow drTempDetail;
                                        drTempDetail = drSummaryDetail[i];
                                        drTempDetail.BeginEdit();
                                        drTempDetail["INVOICEID"] = invoiceID;
                                        drTempDetail["PITCHON"] = true;
                                        drTempDetail.EndEdit();
                                    }
                                }
                                if (medicalMethodName == "1")
                                {
                                    System.Data.DataRow[] drSummaryDetail;

                                    #region
                                    drSummaryDetail = detailAccountData.Tables[0].Select("SUMMARY = '" + summary.Replace("'", "''") + "' AND OFFICE = '" + officeID.Replace("'", "''") + "' AND PITCHON = false AND CLINICMARK = 1");
                                    for (int i = 0; i < drSummaryDetail.Length; i++)
                                    {
                                        System.Data.DataRow drTempDetail;
                                        drTempDetail = drSummaryDetail[i];
                                        drTempDetail.BeginEdit();
                                        drTempDetail["INVOICEID"] = invoiceID;
                                        drTempDetail["PITCHON"] = true;
                                        drTempDetail.EndEdit();
                                    }

                                    #endregion
                                }
                            }
                            else
                            {
                                System.Data.DataRow[] drSummaryDetail;
                                // Picks up every unmarked row that carried the same original
                                // INVOICEID as the current row and moves them all onto the current
                                // invoice.
                                drSummaryDetail = detailAccountData.Tables[0].Select("INVOICEID = '" + detailId.Replace("'", "''") + "' AND PITCHON = false AND CLINICMARK = 1");
                                for (int i = 0; i < drSummaryDetail.Length; i++)
                                {
                                    System.Data.DataRow drTempDetail;
                                    drTempDetail = drSummaryDetail[i];
                                    drTempDetail.BeginEdit();
                                    drTempDetail["INVOICEID"] = invoiceID;
                                    drTempDetail["PITCHON"] = true;
                                    drTempDetail.EndEdit();
                                }
                            }
                            // Only the current row is counted, so a group of any size uses one
                            // slot of the pitchOn limit.
                            pitchCount = pitchCount + 1;
                        }
                    }
                }
                else
                {
                    // With pitchOn 0, every unmarked CLINICMARK 1 row shares one invoice number.
                    // This inner catch wraps the error, and the outer catch wraps it again.
                    serialNumber = 0;
                    try
                    {
                        string invoiceID;
                        invoiceID = string.Empty;
                        if (detailAccountData.Tables[0].Select("CLINICMARK = 1").Length > 0)
                        {
                            invoiceID = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(parentAccess, operatorID, "门诊发票", false, ref serialNumber);
                        }

                        System.Data.DataRow[] drDetailAccountData = detailAccountData.Tables[0].Select("CLINICMARK = 1");
                        for (int detailIndex = 0; detailIndex < drDetailAccountData.Length; detailIndex++)
                        {
                            System.Data.DataRow drPitchOn;
                            drPitchOn = drDetailAccountData[detailIndex];
                            if (!Convert.ToBoolean(drPitchOn["PITCHON"]))
                            {
                                drPitchOn.BeginEdit();
                                drPitchOn["INVOICEID"] = invoiceID;
                                drPitchOn["PITCHON"] = true;
                                drPitchOn.EndEdit();
                            }
                        }
                    }
                    catch (Exception objEx)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException(objEx.Message, objEx);
                    }
                }
                #endregion

                #region"分票判断：按挂号收据分票..................................";
                ///按挂号收据分票，便于ＨＩＳ获取发票号时不显示之前无用的序号。
                ///将配置判断移到最后，降低传入数据集合中把挂号费替换成挂号发票号
                ///后此表返回VIEWCLINICBALANCE触发器时导致错误。
                if (detailAccountData.Tables[0].Select("CLINICMARK = 2").Length > 0)
                {
                    System.Data.DataRow[] drRegInvoiceID;
                    drRegInvoiceID = detailAccountData.Tables[0].Select("CLINICMARK = 2");
                    for (int detailIndex = 0; detailIndex < drRegInvoiceID.Length; detailIndex++)
                    {
                        System.Data.DataRow drRegID;
                        drRegID = drRegInvoiceID[detailIndex];
                        // serialNumber is reset and a fresh invoice number is fetched for each
                        // CLINICMARK 2 row, so each such row gets its own number and its PITCHON
                        // value is left untouched.
                        serialNumber = 0;
                        string invoiceID;
                        invoiceID = string.Empty;
                        invoiceID = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(parentAccess, operatorID, "门诊发票", false, ref serialNumber);
                        drRegID["INVOICEID"] = invoiceID;
                    }
                }
                #endregion
                #endregion

                EntityDAO.His.Clinic.DetailAccountDAO detailAccountDAO;
                detailAccountDAO = new EntityDAO.His.Clinic.DetailAccountDAO(parentAccess);
                // Only rows whose BALANCESTATE is "0" are written. An update count of zero or less
                // means the row was settled elsewhere, and the throw rolls back the whole
                // settlement.
                System.Data.DataRow[] dr = detailAccountData.Tables[0].Select("CLINICMARK = 1");
                for (int i = 0; i < dr.Length; i++)
                {
                    System.Data.DataRow de;
                    de = dr[i];
                    if (de["BALANCESTATE"].ToString().Trim() == "0")
                    {
                        int detailTotalChange;
                        detailTotalChange = detailAccountDAO.UpdateInvoiceByDetailID(de["DETAILACCOUNTID"].ToString().Trim(), de["INVOICEID"].ToString().Trim(), 1, operatorID, serverTime, de["SICKTYPEID"].ToString().Trim());
                        if (detailTotalChange <= 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("明细账号: " + de["DETAILACCOUNTID"].ToString().Trim() + " 已结算，请重新查询!");
                        }
                    }

                }
                ///挂号费用更新
                EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO;
                registerInfoDAO = new EntityDAO.His.Register.RegisterInfoDAO(parentAccess);
                System.Data.DataRow[] drRegHavingChanged = detailAccountData.Tables[0].Select("CLINICMARK = 2");
                for (int i = 0; i < drRegHavingChanged.Length; i++)
                {
                    System.Data.DataRow de;
                    de = drRegHavingChanged[i];
                    if (de["BALANCESTATE"].ToString().Trim() == "0")
                    {
                        int detailTotalChange;
                        // This mirrors the detail update above but goes through the register DAO
                        // and passes no SICKTYPEID.
                        detailTotalChange = registerInfoDAO.UpdateInvoiceByDetailID(de["DETAILACCOUNTID"].ToString().Trim(), de["INVOICEID"].ToString().Trim(), 1, operatorID, serverTime);
                        if (detailTotalChange <= 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("挂号号: " + de["DETAILACCOUNTID"].ToString().Trim() + " 已结算，请重新查询!");
                        }
                    }
                }
                ///费用更新
                UpdateClinicBalanceInfo(detailAccountData, clinicBalanceData, operatorID, serverTime);
                ClinicBalanceRules clinicBalanceRules;
                clinicBalanceRules = new ClinicBalanceRules();
                // The shared access object is passed in, so the inserted balance rows are
                // committed or rolled back with the invoice updates.
                clinicBalanceRules.insertEntity(clinicBalanceData, parentAccess, serverTime);
                BusinessRules.His.CardClubManager.CardSavingRules cardSavingRules;
                cardSavingRules= new BusinessRules.His.CardClubManager.CardSavingRules();
                
                //判断支付方式中存在预交金
                if (clinicBalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                {
                    decimal takeMoney;
                    // The amount is summed over the stored-card prepaid rows only, and is written
                    // as a negative card entry. For example, stored-card prepaid rows of 30 and
                    // 20 give one entry of -50.
                    takeMoney = Convert.ToDecimal(clinicBalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金' AND ISSTOREDCARD = 1"));

                    // The card is identified by the DIAGNOSEID of the first detail row, so this
                    // step needs at least one detail row.
                    cardSavingRules.InsertByBalance(parentAccess,detailAccountData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(),takeMoney * -1,"结算", operatorID, serverTime);

                }

                BusinessRules.His.CardClubManager.CardAuthorizationRules cardAuthorizationRules;
                cardAuthorizationRules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                // The balance is read through the same access object after the debit above, so it
                // already reflects this settlement's prepaid deduction.
                balanceMoney = cardAuthorizationRules.FindCardBalance(detailAccountData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(),parentAccess);
                transactionID = string.Empty;
                // A refund is written only for a positive balance when isRefund is set. It takes
                // out the whole balance, so a balance of 80 gives one entry of -80, and its
                // returned ID becomes transactionID.
                if (balanceMoney > 0 && isRefund)
                {
                    transactionID = cardSavingRules.InsertByBalance(parentAccess,detailAccountData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(),balanceMoney * -1,"退款", operatorID, serverTime);
                }

                //配置信息获取需要打印发票的个数
                System.Data.DataSet outputInvoiceData;
                outputInvoiceData = new System.Data.DataSet();
                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    // For nonzero pitchOn, mode "0" builds invoices through BuildInvoiceBySummary
                    // and mode "1" through BuildInvoiceBySingleBalance. Any other mode returns the
                    // empty DataSet created above.
                    if (pitchOn != 0)
                    {
                        if (medicalMethodName == "0")
                        {
                            #region"按项目分类"
                            outputInvoiceData = BuildInvoiceBySummary(detailAccountData, pitchOn);
                            #endregion
                        }
                        if (medicalMethodName == "1")
                        {
                            #region"按病历表分类"
                            outputInvoiceData = BuildInvoiceBySingleBalance(detailAccountData, pitchOn);
                            #endregion
                        }
                    }
                    else
                    {
                        if (pitchOn == 0)
                        {
                            outputInvoiceData = BuildInvoice(detailAccountData);
                        }
                    }
                }
                else
                {
                    // With no detail rows there is nothing to print, so callers receive null
                    // instead of a dataset.
                    outputInvoiceData = null;
                }

                // The commit comes after the invoice data is built, so a failure while building it
                // still rolls back every write.
                transaction.Commit();
                return outputInvoiceData;
            }
            catch (Exception objEx)
            {
                // Rollback runs before rethrowing, so a failure at any step leaves no partial
                // settlement. The original exception is kept as the inner exception.
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(objEx.Message, objEx);
            }
            finally
            {
                // The connection is closed on every path, after the commit or the rollback.
                parentAccess.Close();
            }
        }
    }
}
