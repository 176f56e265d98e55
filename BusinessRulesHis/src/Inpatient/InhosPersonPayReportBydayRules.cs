/*
 * Business-rule layer for the inpatient daily payment report (交款单): it produces a report, stores
 * it with its detail rows, and reads stored reports back as single records or per-operator totals.
 * Every public method gets a fresh IDataAccess from DataAccessFactory, builds the DAOs it needs on
 * that one connection, and closes it in finally. Write paths run inside a SingleTransaction, and
 * any failure is rethrown as LogonException. InsertInhosPersonReport runs the report source,
 * splits each result row into a main row plus classified detail rows, and saves them.
 * GetReportData and GetReportDataSum merge those detail rows back in as extra columns, and
 * GetReportDataSum folds rows together through ReportData.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;
using EntityData.His.Common;
using Sylatro.LoggingService;
using Sylatro.Framework.Common;
using EntityDAO.His.Common;
using EntityDAO.His.Medicare;
using BusinessRules.His.ReportDesign;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// InhosPersonPayReportBydayRules
    /// 住院交款单规则类
    /// </summary>
    public class InhosPersonPayReportBydayRules
    {
        /// <summary>
        /// Logger shared by all methods of this instance; it is only written to by
        /// InsertInhosPersonReport, GetReportData and GetReportDataSum.
        /// </summary>
        private LogService log;
        public InhosPersonPayReportBydayRules()
        {
            // Every instance logs through the "HisServer" logging channel.
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// insert table to DataSet,if fails throws a CreateException object
        /// 插入表记录到DataSet
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own connection, so no state is kept between calls and the
            // instance holds no open connection.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction transaction = new SingleTransaction(currentData);
            // The transaction is started before the DAO is built, so everything the DAO writes
            // from the DataSet is committed or rolled back as one unit.
            transaction.Begin();
            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow so a partly applied insert is undone; the
                // caller gets a LogonException with the original message and inner exception.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, so the connection is released even when
                // Rollback or the rethrow happens.
                currentData.Close();
            }
        }

        /// <summary>
        /// update record to DataSet,if fails throws a CreateException object
        ///修改DataSet到表
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction transaction = new SingleTransaction(currentData);
            transaction.Begin();
            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                // Same open, begin, commit or rollback, close pattern as insertEntity; only the
                // DAO call differs.
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// delete table from DataSet,if fails throws a CreateException object
        ///删除DataSet的表
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction transaction = new SingleTransaction(currentData);
            transaction.Begin();
            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                // Same transactional pattern as insertEntity, but the DAO is asked to delete the
                // rows described by the DataSet.
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


        /// <summary>
        /// select table from a primary key,return DataSet
        ///根据主键查表
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup, so no transaction is opened; errors are still wrapped in
            // LogonException and the connection is closed in finally.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();

            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        ///select table from primary keys,return DataSet
        /// 根据多个主键查找表
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                // The list holds the parts of a composite key in the order the DAO expects;
                // GetReportData and GetReportDataSum pass the charge id first and the operator id
                // second.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 插入报账单信息
        /// </summary>
        public DataSet InsertInhosPersonReport(string storedProc, ArrayList keys, Hashtable inParamList, Hashtable outParamList)
        {
            // Flow: look up an existing 住院 settlement record, run the report source, then build
            // main and detail rows in memory. It opens the transaction only for the final inserts
            // and returns the raw report DataSet. inParamList must contain "op", "StartTime" and
            // "EndTime", and also "CountType" when the non-stored-procedure source is used.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction transaction = new SingleTransaction(currentData);
            // The transaction object is created here but is not begun until all reads and row
            // building are done.
            try
            {
                ReckonAccountsTimeData accountsData = null;
                ReckonAccountsTimeDAO accountsDAO = new ReckonAccountsTimeDAO(currentData);
                // Finds an existing 住院 settlement record for this operator ending at EndTime; the
                // operator string is trimmed and stripped of commas exactly as at the later uses.
                DataSet accInfoDataSet = accountsDAO.FindAccountInfo("住院", inParamList["op"].ToString().Trim().Replace(",",string.Empty), inParamList["EndTime"].ToString());
                // A settlement row is built only when none exists, so repeating the call for the
                // same operator and end time adds no second settlement record.
                if (accInfoDataSet.Tables[0].Rows.Count == 0)
                {
                    log.Info("插入报账单数据:开始构建结帐实体");
                    accountsData = new ReckonAccountsTimeData();
                    DataRow accountsRow = accountsData.Tables[0].NewRow();
                    accountsRow["OPERATORID"] = inParamList["op"].ToString().Trim().Replace(",", string.Empty);
                    accountsRow["STARTTIME"] = inParamList["StartTime"].ToString();
                    accountsRow["ENDTIME"] = inParamList["EndTime"].ToString();
                    accountsRow["RECKONACCOUNTSTYPE"] = "住院";
                    // New settlement records are saved with ACCOUNTMARK 0.
                    accountsRow["ACCOUNTMARK"] = 0;
                    accountsData.Tables[0].Rows.Add(accountsRow);
                    log.Info("插入报账单数据:构建结帐实体完成");
                }
                log.Info("插入报账单数据:调用报账单存储过程" );

                DataSet reportDataSet=new DataSet();
                ReportSolutionDAO reportSolutionDAO = new ReportSolutionDAO(currentData);

                bool isExist = false;

                // Trim then remove every comma: " A01, " becomes "A01", and a list "A01,B02"
                // collapses into the single string "A01B02".
                string OperatorId = inParamList["op"].ToString().Trim().Replace(",", string.Empty);

                // The system setting 统计报表调用模式 picks the report source: "0" runs the named stored
                // procedure with keys and in/out parameters, and any other value computes the
                // report in code through ZYCBZDRules.
                if (SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim() == "0")
                {
                    reportDataSet = reportSolutionDAO.ExecStoredProc(storedProc, keys, inParamList, outParamList);
                }
                else
                {
                    ZYCBZDRules rul = new ZYCBZDRules();
                    // Start and end are converted to DateTime and CountType to int, so
                    // non-convertible values throw here and end in the rollback path.
                    reportDataSet = rul.ZYCBZD(Convert.ToDateTime(inParamList["StartTime"]), Convert.ToDateTime(inParamList["EndTime"]), Convert.ToInt32(inParamList["CountType"]), OperatorId);
                }
                log.Info("插入报账单数据:调用存储过程成功");
                InhosPersonPayReportBydayDAO reportBydayDAO = new InhosPersonPayReportBydayDAO(currentData);
                InhosPersonPayReportDetialsDAO reportDetailDAO = new InhosPersonPayReportDetialsDAO(currentData);
                InhosPersonPayReportBydayData reportBydayData = new InhosPersonPayReportBydayData();
                InhosPersonPayReportDetialsData reportDetailData = new InhosPersonPayReportDetialsData();

                log.Info("插入报账单数据:判断中间表数据是否存在");
                // Main and detail rows are built and inserted only when the DAO's IsExist returns
                // true for this operator and time range; otherwise only the settlement row (if
                // any) is saved.
                isExist = reportBydayDAO.IsExist(Convert.ToDateTime(inParamList["StartTime"]), Convert.ToDateTime(inParamList["EndTime"]), OperatorId);
                if (isExist)
                {
                    log.Info("插入报账单数据:中间表不存在，开始构建中间表数据");
                    // Each row of the report's first table becomes one main row with its own
                    // charge id, plus detail rows for its classifiable columns.
                    foreach (DataRow row in reportDataSet.Tables[0].Rows)
                    {
                       // Charge id is today's date as yyyyMMdd followed by the operator's serial
                       // number from GetMaxSerialNo, left-padded with zeros to four digits: serial
                       // 7 gives the date followed by "0007".
                       string chargeId = DateTime.Now.ToString("yyyyMMdd") + InhosPersonPayReportBydayDAO.GetMaxSerialNo(currentData, OperatorId, "住院收费", "住院收费操作员最大号").ToString().PadLeft(4, '0');
                       #region 构建报账信息
                       DataRow reportBydayRow = reportBydayData.Tables[0].NewRow();
                       reportBydayRow["ARREAR"] = row["参保统筹挂帐"];//欠统筹合计
                       // Invoice-list texts longer than 180 characters are cut to their first 181
                       // characters; a 200-character list is stored as 181 characters, and shorter
                       // ones are kept whole.
                       reportBydayRow["BLANKOUTINVOICE"] = row["废票预交款发票明细"].ToString().Length > 180 ? row["废票预交款发票明细"].ToString().Substring(0, 181) : row["废票预交款发票明细"].ToString();//作废发票号明细
                       reportBydayRow["BLANKOUTINVOICENUM"] = Convert.ToInt32(row["作废出院发票数"]);//作废收据数
                       reportBydayRow["CASHADVANCE"] = row["现金预交款"];//现金交款合计
                       reportBydayRow["CHARGEID"] = chargeId;//交款单编号
                       reportBydayRow["CHECKOUTPERSON"] = row["操作员"].ToString().Trim();//结帐员
                       reportBydayRow["CHECKOUTTIME"] = row["结帐操作时间"];//结帐时间
                       reportBydayRow["CHEQUEADVANCE"] = row["支票预交款"];//支票交款合计
                       // Start and end times come from the caller's parameters, not from the
                       // report row, so every main row of one call shares the same range.
                       reportBydayRow["ENDTIME"] = Convert.ToDateTime(inParamList["EndTime"]);//结束时间
                       reportBydayRow["GATHERINGDATE"] = row["结帐操作时间"];//交款日期
                       reportBydayRow["GATHERINGMONEY"] = row["项目合计金额"];//应交款金额
                       reportBydayRow["INDIVIDUALPAY"] = row["参保帐户自付合计"];//参保统筹个人支付
                       reportBydayRow["INVOICEENDNO"] = row["终止票号"].ToString().Trim();//发票使用终止号
                       reportBydayRow["INVOICENUM"] = row["出院发票总票数"];//出院发票张数
                       reportBydayRow["INVOICESTARTNO"] = row["起始票号"].ToString().Trim();//发票使用起始号
                       reportBydayRow["OPERATORID"] = OperatorId;//操作员编号
                       reportBydayRow["REMARK"] = "";//备注                       
                       reportBydayRow["RETURNINVOICE"] = row["退预交款发票明细"].ToString().Length > 180 ? row["退预交款发票明细"].ToString().Substring(0, 181) : row["退预交款发票明细"].ToString();//退预交款发票号明细
                       reportBydayRow["RETURNINVOICENUM"] = Convert.ToInt32(row["废票预交款发票数"]);//退预交款发票张数
                       reportBydayRow["STARTTIME"] = Convert.ToDateTime(inParamList["StartTime"]);//起始时间                   
                       
                       reportBydayRow["JILHOSINVOICENUM"] = row["参保出院发票总票数"];
                        reportBydayRow["SILHOSINVOICENUM"] = row["特保出院发票总票数"];
                       reportBydayRow["JILPERSONNUM"] = row["参保出院人数"];
                        reportBydayRow["CUTRATEMONEY"] = row["打折优惠金额"];
                        reportBydayRow["SILPERSONNUM"] = row["特保出院人数"];
                        reportBydayRow["ADVANCEINVOICENUM"] = row["预交款发票数"];
                        reportBydayRow["NORMALLEAVEHOSNUM"] = row["正常出院发票数"];
                        reportBydayRow["REPRTLEAVEHOSNUM"] = row["重打出院发票数"];
                        reportBydayRow["LEAVECHANGENUM"] = row["出院发票换票数"];
                        reportBydayRow["JICSUM"] = row["参保现金自付合计"];
                        reportBydayRow["SIARREAR"] = row["特保统筹挂帐"]; 
                        reportBydayRow["JIPPAY"] = row["参保病人总花费"]; 
                        reportBydayRow["SIPPAY"] = row["特保病人总花费"]; 
                        reportBydayRow["ACCOUNTBALANCE"] = row["结转余额"]; 
                        reportBydayRow["CCHADVANCE"] = row["清理现金预交款"];
                        reportBydayRow["CCQADVANCE"] = row["清理支票预交款"];
                        reportBydayRow["CCHADVANCENUM"] = row["清理现金预交款票数"];
                        reportBydayRow["CCQADVANCENUM"] = row["清理支票预交款票数"];
                        reportBydayRow["ARREARAGEINVOICENUM"] = row["欠费出院发票数"];
                        reportBydayRow["ARREARAGEPERSONNUM"] = row["欠费出院人数"];
                        reportBydayRow["ARREARAGEMONEY"] = row["欠费金额"];
                        reportBydayRow["FACTMONEY"] = row["实交款"];
                        reportBydayRow["RETURNARREARAGE"] = row["出院欠款收回"];
                        reportBydayRow["JIHTEMPPAY"] = row["参保院内垫付"];
                        // Same cut to 181 characters as the other invoice-detail texts.
                        reportBydayRow["REPRTINVOICE"] = row["重打发票号明细"].ToString().Length > 180 ? row["重打发票号明细"].ToString().Substring(0, 181) : row["重打发票号明细"].ToString();
                        reportBydayRow["CHANGEINVOICE"] = row["换票发票号明细"].ToString().Length > 180 ? row["换票发票号明细"].ToString().Substring(0, 181) : row["换票发票号明细"].ToString();
                        reportBydayRow["BLANKBLANCEINVOICE"] = row["废票预交款发票明细"].ToString().Length > 180 ? row["废票预交款发票明细"].ToString().Substring(0, 181) : row["废票预交款发票明细"].ToString();
                        reportBydayRow["BLANKOUTVOICE"] = row["作废发票号明细"];
                        reportBydayRow["ADVANCEINVOICEIDSTART"] = row["预交款起始发票号"];
                        reportBydayRow["ADVANCEINVOICEIDEND"] = row["预交款终止发票号"];

                        // The main row is added before its detail rows are built, so the extension
                        // branch below can read OPERATORID back from it.
                        reportBydayData.Tables[0].Rows.Add(reportBydayRow);
                        #endregion

                        #region 构建报账明细

                        // Every column of the report is tested against four rules in order, and
                        // the first match decides CHARGETYPE; columns matching none produce no
                        // detail row.
                        foreach (DataColumn column in reportDataSet.Tables[0].Columns)
                        {  
                            DataRow reportDetailRow = reportDetailData.Tables[0].NewRow();
                            // Both lookup tables are reloaded from the database for every column
                            // of every row; their contents drive the first two classification
                            // rules.
                            InHosInvoiceDAO inHosInvoiceDAO = new InHosInvoiceDAO(currentData);
                            InHosInvoiceData inHosInvoiceData = (InHosInvoiceData)inHosInvoiceDAO.FindAll();

                            ChargeKindDAO chargeKindDAO = new ChargeKindDAO(currentData);
                            ChargeKindData chargeKindData = (ChargeKindData)chargeKindDAO.FindAll();

                            // Rule one: a caption equal to an INVOICEITEM from the invoice table
                            // is a 报表项目, and this wins even if the caption would match a later
                            // rule.
                            if (inHosInvoiceData.Tables[0].Select("INVOICEITEM = '" + column.Caption.ToString().Trim() + "'").Length > 0)
                            {
                                reportDetailRow["CHARGEID"] = chargeId;
                                reportDetailRow["OPERATORID"] = OperatorId;
                                reportDetailRow["CHARGEMONEY"] = row[column.Caption];
                                reportDetailRow["CHARGENAME"] = column.Caption.ToString();
                                reportDetailRow["CHARGETYPE"] = "报表项目";
                            }
                            else if (column.Caption.ToString().EndsWith("医保") || column.Caption.ToString() == "基本医疗统筹" || column.Caption.ToString() == "公务员补助" || column.Caption.ToString() == "医保自付合计" || chargeKindData.Tables[0].Select("CHARGEKIND = '" + column.Caption.ToString().Trim() + "'").Length > 0 || column.Caption.ToString().Trim().IndexOf("数量") >= 0 || column.Caption.ToString() == "优惠金额" || column.Caption.ToString().EndsWith("账户支付") || column.Caption.ToString().EndsWith("其他补助") || column.Caption.ToString().EndsWith("农合二次报销"))
                            {
                                // Rule two, 医保项目: captions ending in 医保, 账户支付, 其他补助 or 农合二次报销,
                                // containing 数量, matching a CHARGEKIND, or equal to one of the
                                // listed fixed names.
                                reportDetailRow["CHARGEID"] = chargeId;
                                reportDetailRow["OPERATORID"] = OperatorId;
                                reportDetailRow["CHARGEMONEY"] = row[column.Caption];
                                reportDetailRow["CHARGENAME"] = column.Caption.ToString();
                                reportDetailRow["CHARGETYPE"] = "医保项目";
                            }
                            else if (column.Caption.ToString().EndsWith("预交款"))
                            {
                                // Rule three: any remaining caption ending in 预交款 becomes a 预交款
                                // detail.
                                reportDetailRow["CHARGEID"] = chargeId;
                                reportDetailRow["OPERATORID"] = OperatorId;
                                reportDetailRow["CHARGEMONEY"] = row[column.Caption];
                                reportDetailRow["CHARGENAME"] = column.Caption.ToString();
                                reportDetailRow["CHARGETYPE"] = "预交款";
                            }
                            else if (column.Caption.ToString().EndsWith("退款") || column.Caption.ToString().EndsWith("预交款票数") || column.Caption.ToString() == "现金补款" || 
                                     column.Caption.ToString() == "普通退款票数" || column.Caption.ToString() == "医保退款票数" || 
                                     column.Caption.ToString() == "现金补款票数" || column.Caption.ToString() == "项目合计金额普通" || 
                                     column.Caption.ToString() == "项目合计金额医保" || column.Caption.ToString() == "退出院发票数")
                            {
                                reportDetailRow["CHARGEID"] = chargeId;
                                // Rule four, 扩展项目: refund-related captions and the listed fixed
                                // names. The operator is read back from the main row, which holds
                                // the same value as OperatorId.
                                reportDetailRow["OPERATORID"] = reportBydayRow["OPERATORID"].ToString().Trim();
                                reportDetailRow["CHARGEMONEY"] = row[column.Caption];
                                reportDetailRow["CHARGENAME"] = column.Caption.ToString();
                                reportDetailRow["CHARGETYPE"] = "扩展项目";
                            }

                            // An unclassified row never had CHARGEID set, so it still holds
                            // DBNull, whose ToString() is "", and it is dropped instead of being
                            // added.
                            if (reportDetailRow["CHARGEID"].ToString() != "")
                            {
                                reportDetailData.Tables[0].Rows.Add(reportDetailRow); 
                            }                             
                        }
                        #endregion
                    }           
                    log.Info("插入报账单数据:构建中间表数据完成");
                }
                // Only the inserts below run inside the transaction; the report call and the
                // lookups above ran outside it.
                transaction.Begin();
                //插入结账信息
                if (accountsData != null)
                {
                    // Saves the settlement row built earlier, if one was needed.
                    new ReckonAccountsTimeDAO(currentData).insertEntity(accountsData);
                }
                if (isExist)
                {
                    //插入报账信息
                    if (reportBydayData != null && reportDetailData != null)
                    {
                        log.Info("插入报账单数据:插入主表");
                        // The main table is inserted before the detail table, in the same
                        // transaction, so both are saved or neither is.
                        reportBydayDAO.insertEntity(reportBydayData);
                        log.Info("插入报账单数据:插入明细表");
                        reportDetailDAO.insertEntity(reportDetailData);
                    }
                }
                log.Info("插入报账单数据:提交事务");
                transaction.Commit();
                // The caller gets the raw report result, not the stored main or detail rows.
                return reportDataSet;
            }
            catch (Exception ex)
            {
                log.Info("插入报账单数据:" + ex.Message);
                // The error is logged first, then the transaction is rolled back and the error is
                // rethrown as LogonException.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// Thin wrapper: the DAO does the search by operator and day count; this layer only manages
        /// the connection and wraps errors.
        /// </summary>
        public DataSet FindByDays(string operatorId, int days)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();

            try
            {
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                return dao.FindByDays(operatorId, days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 查询住院报账单数据
        /// </summary>
        public DataSet GetReportData(ArrayList KeyValue)
        {
            // Rebuilds one stored report as a single wide row: the main record's columns plus one
            // column per detail row, named by CHARGENAME.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction Transaction = new SingleTransaction(currentData);
            Transaction.Begin();
            try
            {
                DataSet allDS = new DataSet();
                DataSet reportDataSet = new DataSet();
                InhosPersonPayReportDetialsData reportDetailData = new InhosPersonPayReportDetialsData();
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                reportDataSet = dao.FindByPrimaryKey(KeyValue);
                InhosPersonPayReportDetialsDAO accessreportdetailDb = new InhosPersonPayReportDetialsDAO(currentData);
                // Main and detail rows are fetched with the same key list, so the details belong
                // to the main record found above.
                reportDetailData = (InhosPersonPayReportDetialsData)accessreportdetailDb.FindByPrimaryKey(KeyValue);
                // The merge happens only when exactly one main row matches; with zero or several
                // matches the returned DataSet has no tables.
                if (reportDataSet.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows.Count == 1)
                {
                    // A copy is extended, so the DataSet returned by the DAO is not changed.
                    DataTable dt = reportDataSet.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Copy();
                    foreach (DataRow dr in reportDetailData.Tables["H_INHOSPERSONPAYREPORTDETIALS"].Rows)
                    {
                        string title = dr["CHARGENAME"].ToString();
                        // The new column has the default string type. CHARGENAME values must be
                        // unique and must not clash with main-table columns, because Columns.Add
                        // throws on a duplicate name and the method then rolls back.
                        DataColumn col = dt.Columns.Add(title);
                        dt.Rows[0][title] = dr["CHARGEMONEY"];
                    }
                    allDS.Tables.Add(dt);
                }
                // The transaction only wraps reads, so Commit changes nothing stored.
                Transaction.Commit();
                return allDS;

            }
            catch (Exception ex)
            {
                Transaction.Rollback();
                log.Info("查询报账单数据" + ex.Message);
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 查询操作员的预交款
        /// </summary>
        /// <param name="operatorID">操作员</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>汇总金额</returns>
        public decimal FindSumAdvance(string operatorID, DateTime startTime, DateTime endTime)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InhosPersonPayReportBydayDAO accountsDAO = new InhosPersonPayReportBydayDAO(currentData);
                return accountsDAO.FindSumAdvance(operatorID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }
        /// <summary>
        /// 查询报账单数据
        /// </summary>
        public DataSet GetReportDataSum(Hashtable inParamList)
        {
            // Totals stored reports in the StartTime to EndTime range for each operator in the
            // comma-separated "op" list. Each report row is widened with its detail amounts and
            // other-money items, and all rows of one operator are folded into one row. CountType
            // "1" folds those operator rows into a single grand total.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction Transaction = new SingleTransaction(currentData);
            Transaction.Begin();
            try
            {
                // One key list is reused for every detail lookup; it is cleared before each use.
                ArrayList keyValue = new ArrayList();
                DataSet hjDataSet = new DataSet();
                DataSet reportDataSet = new DataSet();
                DateTime startDate = Convert.ToDateTime(inParamList["StartTime"]);
                DateTime endDate = Convert.ToDateTime(inParamList["EndTime"]);
                InhosPersonPayReportDetialsData reportDetailData = new InhosPersonPayReportDetialsData();
                InhosPersonPayReportDetialsDAO accessreportdetailDb = new InhosPersonPayReportDetialsDAO(currentData);
                InhosPersonPayReportBydayDAO dao = new InhosPersonPayReportBydayDAO(currentData);
                // Unlike the insert path, commas here separate operators: "A01,B02" is queried as
                // A01 and then B02.
                string[] ops = inParamList["op"].ToString().Split(',');
                for (int i = 0; i < ops.Length; i++)
                {
                    reportDataSet = new DataSet();
                    // Each operator gets a fresh result set; its first table holds that operator's
                    // stored main rows in the range.
                    reportDataSet = dao.FindDataByTime(startDate, endDate, ops[i].ToString());
                    if (reportDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in reportDataSet.Tables[0].Rows)
                        {
                            keyValue.Clear();
                            keyValue.Add(dr["交款单编号"]);
                            keyValue.Add(dr["操作员ID"]);
                            reportDetailData = (InhosPersonPayReportDetialsData)accessreportdetailDb.FindByPrimaryKey(keyValue);
                            foreach (DataRow drn in reportDetailData.Tables["H_INHOSPERSONPAYREPORTDETIALS"].Rows)
                            {
                                string name = drn["CHARGENAME"].ToString();
                                // A detail name missing from the report table becomes a decimal
                                // column, and it is also added to the running totals table once
                                // that exists, so later operators' detail amounts have a matching
                                // column.
                                if (dr.Table.Columns[name] == null)
                                {
                                    reportDataSet.Tables[0].Columns.Add(name, typeof(decimal));
                                    if (hjDataSet.Tables.Count > 0)
                                    {
                                        if (hjDataSet.Tables[0].Columns[name] == null)
                                        {
                                            hjDataSet.Tables[0].Columns.Add(name, typeof(decimal));
                                        }
                                    }
                                }

                                // The detail amount lands in the column named by its CHARGENAME on
                                // the current report row.
                                dr[name] = drn["CHARGEMONEY"];
                            }

                            I_BALANCE_OTHERMONEYINFODAO otherMoneyDAO = new I_BALANCE_OTHERMONEYINFODAO(currentData);
                            // Every other-money item name gets a decimal column before the amounts
                            // are filled in, so rows lacking an item read 0.
                            DataSet itemNameDs = otherMoneyDAO.FindAllItemName();
                            foreach (DataRow itemRow in itemNameDs.Tables[0].Rows)
                            {
                                if (reportDataSet.Tables[0].Columns.IndexOf(itemRow["ITEMNAME"].ToString()) < 0)
                                {
                                    DataColumn itemColumn = new DataColumn();
                                    itemColumn.DataType = System.Type.GetType("System.Decimal");
                                    itemColumn.ColumnName = itemRow["ITEMNAME"].ToString();
                                    // Default 0 means rows added later, including summary rows,
                                    // start this item at zero instead of DBNull.
                                    itemColumn.DefaultValue = 0;
                                    reportDataSet.Tables[0].Columns.Add(itemColumn);

                                    if (hjDataSet.Tables.Count > 0 && hjDataSet.Tables[0].Columns[itemRow["ITEMNAME"].ToString()] == null)
                                    {
                                        DataColumn hjColumn = new DataColumn();
                                        hjColumn.DataType = System.Type.GetType("System.Decimal");
                                        hjColumn.ColumnName = itemRow["ITEMNAME"].ToString();
                                        hjColumn.DefaultValue = 0;
                                        hjDataSet.Tables[0].Columns.Add(hjColumn);
                                    }
                                }
                            }

                            // Item amounts are read for the operator and the exact time range
                            // stored on this report row.
                            DataSet queryDs = otherMoneyDAO.FindItemMoney(dr["操作员ID"].ToString(), Convert.ToDateTime(dr["开始时间"]), Convert.ToDateTime(dr["结束时间"]), 2, 0, "2");

                            if (queryDs.Tables.Count > 0)
                            {
                                foreach (DataRow moneyRow in queryDs.Tables[0].Rows)
                                {
                                    // Each returned item amount is written into the column named
                                    // by its ITEMNAME, replacing the default 0.
                                    dr[moneyRow["ITEMNAME"].ToString()] = Convert.ToDecimal(moneyRow["ITEMVALUE"]);
                                }
                            }
                        }

                        if (hjDataSet.Tables.Count == 0)
                        {
                            // The first operator with data fixes the totals table's schema; later
                            // operators only add missing columns to it.
                            hjDataSet = reportDataSet.Clone();
                        }
                        DataRow row = hjDataSet.Tables[0].NewRow();
                        // Mode "0" folds all of this operator's rows into one row, and each
                        // operator with data adds exactly one row to the totals table.
                        ReportData(reportDataSet, ref row, "0");
                        hjDataSet.Tables[0].Rows.Add(row);
                    }
                }
                // Clone copies only the schema, so the grand-total path starts from an empty table
                // of the same shape.
                DataSet allds = hjDataSet.Clone();
                // CountType "1" collapses the per-operator rows into one grand-total row; if no
                // operator had data there is no table and an empty DataSet is returned.
                if (inParamList["CountType"].ToString() == "1")
                {
                    if (hjDataSet.Tables.Count > 0)
                    {
                        DataRow hjRow = allds.Tables[0].NewRow();
                        ReportData(hjDataSet, ref hjRow, "1");
                        allds.Tables[0].Rows.Add(hjRow);
                    }
                }
                else
                {
                    // Any other CountType returns the per-operator rows as they are.
                    allds = hjDataSet;
                }
                Transaction.Commit();

                return allds;

            }
            catch (Exception ex)
            {
                Transaction.Rollback();
                log.Info("报账单汇总" + ex.Message);
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// Folds every row of ds's first table into the given row, column by column. Strings are
        /// joined with commas, Decimal and Int32 columns are summed, and other column types are
        /// left as they are. ds must have at least one row, which both callers ensure.
        /// </summary>
        private void ReportData(DataSet ds, ref DataRow row, string CountType)
        {
            string columnName = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    columnName = dc.ColumnName;
                    // Columns are matched on the full type name; columns of any other type are not
                    // copied into the summary row by this loop.
                    switch (dc.DataType.ToString())
                    {
                        case "System.String":
                            // A non-null value is appended only when both the summary and the
                            // source cell hold one; otherwise the branch below copies the first
                            // non-null source value.
                            if (row[columnName] != DBNull.Value && dr[columnName] != DBNull.Value)
                            {
                                if (CountType == "0")
                                {
                                    // Mode "0" skips blank values and any column whose name
                                    // contains 操作员 or is 结帐人, so those keep the first row's value
                                    // instead of a joined list.
                                    if (dr[columnName].ToString().Trim() != "" && columnName.IndexOf("操作员") < 0 && columnName != "结帐人")
                                    {
                                        // Stray empty entries are collapsed before appending:
                                        // "1001,,1002" with source "1003" becomes
                                        // "1001,1002,1003".
                                        row[columnName] = row[columnName].ToString().Replace(",,", ",").Replace(", ,", ",") + "," + dr[columnName].ToString().Trim();
                                    }
                                }
                                else
                                {
                                    if (dr[columnName].ToString().Trim() != "")
                                    {
                                        // Mode "1" joins every non-blank value, operator columns
                                        // included; only ",," is collapsed here, so per-operator
                                        // values "A" and "B" become "A,B".
                                        row[columnName] = row[columnName].ToString().Replace(",,", ",") + "," + dr[columnName].ToString().Trim();
                                    }
                                }
                            }
                            else
                            {
                                if (dr[columnName] != DBNull.Value)
                                {
                                    // The first non-null source value is copied as-is, without a
                                    // leading comma.
                                    row[columnName] = dr[columnName];
                                }
                            }
                            break;
                        case "System.Decimal":
                        case "System.Int32":
                            if (row[columnName] != DBNull.Value)
                            {
                                if (dr[columnName] != DBNull.Value)
                                {
                                    // Sums pass through decimal: a summary value 10.5 plus a
                                    // source value 4 gives 14.5. A DBNull source cell leaves the
                                    // total unchanged.
                                    row[columnName] = Convert.ToDecimal(row[columnName]) + Convert.ToDecimal(dr[columnName]);
                                }
                            }
                            else
                            {
                                if (dr[columnName] != DBNull.Value)
                                {
                                    // A DBNull total takes the source value directly, so cells
                                    // that are DBNull in every row stay DBNull instead of becoming
                                    // 0.
                                    row[columnName] = dr[columnName];
                                }
                            }
                            break;

                    }
                }
            }
            // The range is taken from the first row's start and the last row's end, which gives
            // the full span only if the rows are in time order.
            row["开始时间"] = ds.Tables[0].Rows[0]["开始时间"];
            row["结束时间"] = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["结束时间"];
        }

        /// <summary>
        /// Thin wrapper around the DAO's IsExist, the same check InsertInhosPersonReport uses to
        /// decide whether to build and insert report rows.
        /// </summary>
        public bool IsExist(DateTime sTime, DateTime eTime, string OperatorId)
        {
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {   
                    InhosPersonPayReportBydayDAO accountsDAO = new InhosPersonPayReportBydayDAO(currentData);
                    return accountsDAO.IsExist(sTime, eTime, OperatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

    }
}
