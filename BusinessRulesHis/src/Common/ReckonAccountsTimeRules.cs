/*
 * Saves operator hand-in periods and the report data tied to them, on top of ReckonAccountsTimeDAO
 * and several report DAOs. Each public method opens its own connection from DataAccessFactory and
 * closes it in finally. Where a method catches failures, it rethrows them as a LogonException that
 * keeps the original message and inner exception, so calls share no state. insertEntity, the two
 * batch methods and ReckonAccountCancel group their writes in one SingleTransaction. The batch
 * methods get report data from a stored procedure or a ReportDesign rules class, chosen by a
 * system config value, turn it into report rows and save them with a period row.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;
using EntityDAO.His.Clinic;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.Clinic;
using EntityData.His.Pharmacy;
using EntityData.His.Inpatient;

using IBusinessRules.His.Common;
using IBusinessRules.His.Clinic;
using IBusinessRules.His.Inpatient;

using BusinessRules;
using BusinessRules.His.Clinic;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 描述:
    ///     结帐规则
    /// </summary>
    public class ReckonAccountsTimeRules
    {
        public ReckonAccountsTimeRules()
        {
        }

        /// <summary>
        /// 交账
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own connection, so nothing read or written here is shared with
            // other methods of this class except through the database.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            // The transaction is begun before the duplicate check, so the check and the insert sit
            // inside one try whose catch rolls back.
            SingleTransaction transaction = new SingleTransaction(dataAccess);

            transaction.Begin();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsDAO = new ReckonAccountsTimeDAO(dataAccess);

                // Only the first row of the first table supplies the key fields for the check; an
                // empty table, a missing column or a STARTTIME that cannot be converted throws
                // here and is turned into a LogonException by the catch below. This finder opens
                // its own connection, so its lookup does not run on the transaction begun above.
                DataSet dataSet = this.FindReckonAccountInfoByStartTime
                    (Convert.ToDateTime(entityData.Tables[0].Rows[0]["STARTTIME"])
                    , entityData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim()
                    , entityData.Tables[0].Rows[0]["RECKONACCOUNTSTYPE"].ToString().Trim());

                // Any existing record for the same start time, operator and type blocks the
                // insert. Because this LogonException is thrown inside the try, the catch below
                // rolls back and wraps it in a second LogonException with the same message.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    throw new LogonException("该时间段已经交款,请重新打开界面!");
                }
                else
                {
                    // The whole dataset goes to the DAO, not only the first row that was checked.
                    reckonAccountsDAO.insertEntity(entityData);
                }
                transaction.Commit();
            }
            catch (Exception exception)
            {
                // Rollback undoes whatever this connection wrote since Begin; the rethrown
                // exception keeps the original as its inner exception.
                transaction.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
        }

        public void deleteEntity(DataSet entityData)
        {
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            return null;
        }

        /// <summary>
        /// 查询自定义时间段操作员的交款情况
        /// </summary>
        /// <param name="OperatorID">操作员编号</param>
        /// <param name="Days">查询天数</param>
        /// <returns></returns>
        public DataSet FindCustomByOperatorAndDays(string OperatorID, string ReckonAccountType, string Days)
        {
            // Same pattern as every finder below: open a new connection, query through a DAO bound
            // to it, and close it in finally even when the DAO throws.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Days and ReckonAccountType are passed through as strings; any parsing of Days is
                // left to the DAO.
                return reckonAccountsTimeDAO.FindCustomByOperatorAndDays(OperatorID, ReckonAccountType, Days);


            }
            catch (Exception exception)
            {
                // Any failure, whatever its type, reaches callers as a LogonException carrying the
                // original message and inner exception.
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据结帐类型、结帐日期和结帐标记查找帐
        /// </summary>
        /// <param name="reckonAccountType">结帐类型</param>
        /// <param name="balanceDate">结帐时间</param>
        /// <param name="accountMark">结帐标记</param>
        /// <returns>结帐信息</returns>
        public DataSet FindReckonAccountInfo(string reckonAccountType, DateTime balanceDate, int accountMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Returns the DAO result as is; an empty result is returned as is, not turned into
                // an error.
                return reckonAccountsTimeDAO.FindReckonAccountInfo(reckonAccountType, balanceDate, accountMark);


            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindReckonAccountInfoByStartTime(DateTime startTime, string operatorID, string reckonAccountType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // insertEntity calls this method as its duplicate check, so changing what it
                // matches changes which hand-ins insertEntity rejects.
                return reckonAccountsTimeDAO.FindReckonAccountInfoByStartTime(startTime, operatorID, reckonAccountType);

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据结帐类型和结帐标记查找帐
        /// </summary>
        /// <param name="reckonAccountType">结帐类型</param>
        /// <param name="accountMark">结帐标记</param>
        /// <returns>结帐信息</returns>
        public DataSet FindReckonAccountInfo(string reckonAccountType, int accountMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // This is one of four FindReckonAccountInfo overloads; the compiler picks the one
                // to call from argument types and order, so reordering arguments at a call site
                // can silently select a different query.
                return reckonAccountsTimeDAO.FindReckonAccountInfo(reckonAccountType, accountMark);


            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据操作员编号查找最近一次的一条帐
        /// </summary>
        /// <param name="operatorId">操作员编号</param>
        /// <param name="accountMark">结帐标志</param>
        /// <returns></returns>
        public DataSet FindOperatorReckonAccountInfo(string operatorId, int accountMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // The accountMark value is passed straight to the DAO with no range check.
                return reckonAccountsTimeDAO.FindOperatorReckonAccountInfo(operatorId, accountMark);


            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新结帐标记
        /// </summary>
        /// <param name="operatorId">操作员编号</param>
        /// <param name="reckonAccountsType">结帐类型</param>
        /// <param name="pharmacyBalanceTime">操作员结帐时间</param>
        public void UpdateReckonAccountMark(string operatorId,
            string reckonAccountsType,
            DateTime pharmacyBalanceTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // This update runs without a SingleTransaction, so it is not grouped with any
                // other write made by this class.
                reckonAccountsTimeDAO.UpdateReckonAccountMark(operatorId, reckonAccountsType, pharmacyBalanceTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按天数查找结帐信息
        /// </summary>
        /// <param name="Days">查询天数</param>
        /// <returns>查找后的信息</returns>
        public DataSet FindAllSettleDateByDays(string Days, string Settletype)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Days is parsed with Convert.ToInt32 and subtracted from today at midnight; for
                // example "7" gives the date seven days before today at 00:00. A non-numeric Days
                // throws a FormatException that is wrapped below, and a negative value moves the
                // cut-off into the future.
                return reckonAccountsTimeDAO.FindAllSettleDateByDays(System.DateTime.Today.AddDays(-System.Convert.ToInt32(Days)), Settletype);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找操作员交账信息
        /// </summary>
        /// <param name="endTime"></param>
        /// <param name="operatorID"></param>
        /// <param name="reckonAccountType"></param>
        /// <returns></returns>
        public DataSet FindReckonAccountInfo(DateTime endTime, string operatorID, string reckonAccountType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // This overload takes the end time first, unlike the (string, DateTime, int)
                // overload, which takes the type first.
                return reckonAccountsTimeDAO.FindReckonAccountInfo(endTime, operatorID, reckonAccountType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindReckonAccountInfoByPreview(string reckonAccountType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Only the account type is given; the DAO decides what counts as the preview set.
                return reckonAccountsTimeDAO.FindReckonAccountInfoByPreview(reckonAccountType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindReckonAccountInfo(string reckonAccountType, string operatorId, int accountMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Same argument list as FindAllReckonAccountInfo below, but a different DAO
                // method; keep the two distinct when changing callers.
                return reckonAccountsTimeDAO.FindReckonAccountInfo(reckonAccountType, operatorId, accountMark);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindAllReckonAccountInfo(string reckonAccountType, string operatorId, int accountMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                return reckonAccountsTimeDAO.FindAllReckonAccountInfo(reckonAccountType, operatorId, accountMark);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询交账信息中准备生成数据报表的信息类型和操作员
        /// </summary>
        /// <param name="dateTime">yyyyMMdd</param>
        /// <returns></returns>
        public DataSet FindAccountInfo(string reckonAccountType, string operatorId, string dateTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // dateTime is handed over unparsed, so it must already be in the yyyyMMdd form the
                // summary names; no validation happens here.
                return reckonAccountsTimeDAO.FindAccountInfo(reckonAccountType, operatorId, dateTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取上次交账时间
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="reckonAccountType"></param>
        /// <returns></returns>
        public DateTime GetEndTime(string operatorID, string reckonAccountType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Returns the DAO's DateTime unchanged; how a missing previous hand-in is
                // represented is decided by the DAO.
                return reckonAccountsTimeDAO.GetEndTime(operatorID, reckonAccountType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询交账信息中未在中间表内的交账信息
        /// </summary>
        /// <param name="reckonAccountType"></param>
        /// <returns></returns>
        public DataSet QueryAccountInfoNotInMiddleTable(string reckonAccountType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Read-only lookup with the same open, query, wrap and close pattern as the other
                // finders.
                return reckonAccountsTimeDAO.QueryAccountInfoNotInMiddleTable(reckonAccountType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 批量处理住院人员结帐
        /// </summary>
        /// <param name="operatorid"></param>
        public void BatchSettleAccounts(string operatorid, string starttime, string endtime)
        {
            // The connection is opened now, but the transaction created next is begun only just
            // before the inserts, so the report queries run outside it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            try
            {
                // The period row is built in memory first and only written at the end, inside the
                // transaction, together with the report rows.
                ReckonAccountsTimeData reckonAccountsTimeData =
                        new ReckonAccountsTimeData();
                DataRow dataRow = reckonAccountsTimeData.Tables[0].NewRow();
                dataRow["OPERATORID"] = operatorid;

                dataRow["STARTTIME"] = starttime;
                dataRow["ENDTIME"] = endtime;
                // The type is fixed here, and ACCOUNTMARK starts at 0 for every batch hand-in.
                dataRow["RECKONACCOUNTSTYPE"] = "住院";
                dataRow["ACCOUNTMARK"] = 0;
                reckonAccountsTimeData.Tables[0].Rows.Add(dataRow);
                // ht holds the parameter values, htPro gives a type only for err (which has no
                // value in ht), and alProperties fixes the order in which the names are passed to
                // the stored procedure.
                Hashtable ht = new Hashtable();
                Hashtable htPro = new Hashtable();
                ArrayList alProperties = new ArrayList();
                string strOutput = string.Empty;
                string strErr = string.Empty;

                ht.Add("StartTime", starttime);
                ht.Add("EndTime", endtime);
                ht.Add("CountType", 0);
                ht.Add("op", operatorid);
                htPro.Add("err", "VARCHAR");

                alProperties.Add("StartTime");
                alProperties.Add("EndTime");
                alProperties.Add("CountType");
                alProperties.Add("op");
                alProperties.Add("err");

                try
                {
                    DataSet tempds = new DataSet();
                    bool exist = false;
                    ReportSolutionDAO reportDAO = new ReportSolutionDAO(dataAccess);
                    // The config value "0" selects the stored procedure path; any other value uses
                    // the ReportDesign rules class. Both paths are expected to return the same
                    // column names, which the mapping below reads by name.
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim() == "0")
                    {
                        tempds = reportDAO.ExecStoredProc("zycbzd", alProperties, ht, htPro);
                    }
                    else
                    {
                        ReportDesign.ZYCBZDRules zrules = new ReportDesign.ZYCBZDRules();
                        // StartTime and EndTime are converted from the strings stored in ht; an
                        // unparsable value throws and is caught by the generic catch below.
                        tempds = zrules.ZYCBZD(Convert.ToDateTime(ht["StartTime"]), Convert.ToDateTime(ht["EndTime"]), Convert.ToInt32(ht["CountType"]), ht["op"].ToString().Trim());
                    }


                    InhosPersonPayReportBydayDAO ippbyday = new InhosPersonPayReportBydayDAO(dataAccess);
                    InhosPersonPayReportDetialsDAO ippd = new InhosPersonPayReportDetialsDAO(dataAccess);
                    InhosPersonPayReportBydayData ippdata = new InhosPersonPayReportBydayData();
                    InhosPersonPayReportDetialsData ippddetial = new InhosPersonPayReportDetialsData();

                    // Commas are removed from the operator id before it is used as a key. For
                    // example "12,3" becomes "123", and every row written below uses this cleaned
                    // value.
                    String strOperatorID = ht["op"].ToString().Trim().Replace(",", "");
                    // Report rows are built and saved only when IsExist returns true; otherwise
                    // nothing is written, not even the period row, and no error is raised.
                    exist = ippbyday.IsExist(Convert.ToDateTime(ht["StartTime"]), Convert.ToDateTime(ht["EndTime"]), strOperatorID);
                    if (exist)
                    {
                        // One by-day row, plus its detail rows, is produced for each row of the
                        // report result.
                        foreach (DataRow rows in tempds.Tables[0].Rows)
                        {
                            // A new serial is fetched for each report row: the current date as
                            // eight digits followed by the counter padded to four digits. For
                            // example a counter of 37 becomes "0037". PadLeft never truncates, so
                            // a counter above 9999 keeps all its digits.
                            string maxserialno = DateTime.Now.ToString("yyyyMMdd") + InhosPersonPayReportBydayDAO.GetMaxSerialNo(dataAccess, strOperatorID, "住院收费", "住院收费操作员最大号").ToString().PadLeft(4, '0');
                            DataRow row = ippdata.Tables[0].NewRow();
                            row["ARREAR"] = rows["参保统筹挂帐"];
                            // Long invoice lists are cut here. A 200-character string keeps its
                            // first 181 characters, a 181-character string is kept whole, and
                            // anything of 180 or fewer is kept as is.
                            row["BLANKOUTINVOICE"] = rows["废票预交款发票明细"].ToString().Length > 180 ? rows["废票预交款发票明细"].ToString().Substring(0, 181) : rows["废票预交款发票明细"].ToString();
                            row["BLANKOUTINVOICENUM"] = Convert.ToInt32(rows["作废出院发票数"]);
                            row["CASHADVANCE"] = rows["现金预交款"];
                            row["CHARGEID"] = maxserialno;
                            row["CHECKOUTPERSON"] = rows["操作员"].ToString().Trim();
                            row["CHECKOUTTIME"] = rows["结帐操作时间"];
                            row["CHEQUEADVANCE"] = rows["支票预交款"];
                            // The period bounds come from the method arguments via ht, not from
                            // the report row.
                            row["ENDTIME"] = Convert.ToDateTime(ht["EndTime"]);
                            row["GATHERINGDATE"] = rows["结帐操作时间"];
                            row["GATHERINGMONEY"] = rows["项目合计金额"];
                            row["INDIVIDUALPAY"] = rows["参保帐户自付合计"];
                            row["INVOICEENDNO"] = rows["终止票号"].ToString().Trim();
                            row["INVOICENUM"] = rows["出院发票总票数"];
                            row["INVOICESTARTNO"] = rows["起始票号"].ToString().Trim();
                            row["OPERATORID"] = strOperatorID;
                            row["REMARK"] = "";
                            row["RETURNINVOICE"] = rows["退预交款发票明细"].ToString().Length > 180 ? rows["退预交款发票明细"].ToString().Substring(0, 181) : rows["退预交款发票明细"].ToString();
                            // The number of returned invoices is counted as the number of commas
                            // in the list. For example "A,B,C" gives 5 − 3 = 2.
                            row["RETURNINVOICENUM"] = rows["退预交款发票明细"].ToString().Length - rows["退预交款发票明细"].ToString().Replace(",", "").Length;
                            row["STARTTIME"] = Convert.ToDateTime(ht["StartTime"]);
                            row["JILHOSINVOICENUM"] = rows["参保出院发票总票数"];
                            row["SILHOSINVOICENUM"] = rows["特保出院发票总票数"];
                            row["JILPERSONNUM"] = rows["参保出院人数"];
                            row["CUTRATEMONEY"] = rows["打折优惠金额"];
                            row["SILPERSONNUM"] = rows["特保出院人数"];
                            row["ADVANCEINVOICENUM"] = rows["预交款发票数"];
                            row["NORMALLEAVEHOSNUM"] = rows["正常出院发票数"];
                            row["REPRTLEAVEHOSNUM"] = rows["重打出院发票数"];
                            row["LEAVECHANGENUM"] = rows["出院发票换票数"];
                            row["JICSUM"] = rows["参保现金自付合计"];
                            row["SIARREAR"] = rows["特保统筹挂帐"];
                            row["JIPPAY"] = rows["参保病人总花费"];
                            row["SIPPAY"] = rows["特保病人总花费"];
                            row["ACCOUNTBALANCE"] = rows["结转余额"];
                            row["CCHADVANCE"] = rows["清理现金预交款"];
                            row["CCQADVANCE"] = rows["清理支票预交款"];
                            row["CCHADVANCENUM"] = rows["清理现金预交款票数"];
                            row["CCQADVANCENUM"] = rows["清理支票预交款票数"];
                            row["ARREARAGEINVOICENUM"] = rows["欠费出院发票数"];
                            row["ARREARAGEPERSONNUM"] = rows["欠费出院人数"];
                            row["ARREARAGEMONEY"] = rows["欠费金额"];
                            row["FACTMONEY"] = rows["实交款"];
                            row["RETURNARREARAGE"] = rows["出院欠款收回"];
                            row["JIHTEMPPAY"] = rows["参保院内垫付"];
                            // Reprint and exchange lists use the same length rule as
                            // BLANKOUTINVOICE above.
                            row["REPRTINVOICE"] = rows["重打发票号明细"].ToString().Length > 180 ? rows["重打发票号明细"].ToString().Substring(0, 181) : rows["重打发票号明细"].ToString();
                            row["CHANGEINVOICE"] = rows["换票发票号明细"].ToString().Length > 180 ? rows["换票发票号明细"].ToString().Substring(0, 181) : rows["换票发票号明细"].ToString();
                            // BLANKBLANCEINVOICE is filled from the same source column as
                            // BLANKOUTINVOICE, with the same length rule.
                            row["BLANKBLANCEINVOICE"] = rows["废票预交款发票明细"].ToString().Length > 180 ? rows["废票预交款发票明细"].ToString().Substring(0, 181) : rows["废票预交款发票明细"].ToString();
                            row["BLANKOUTVOICE"] = rows["作废发票号明细"];
                            row["ADVANCEINVOICEIDSTART"] = rows["预交款起始发票号"];
                            row["ADVANCEINVOICEIDEND"] = rows["预交款终止发票号"];
                            ippdata.Tables[0].Rows.Add(row);

                            // Every column of the report result is a candidate detail row; only
                            // columns that fall into one of the three categories below are kept.
                            foreach (DataColumn colum in tempds.Tables[0].Columns)
                            {
                                DataRow rowdetial = ippddetial.Tables[0].NewRow();
                                // The invoice item list is fetched again for every column of every
                                // report row, so FindAll runs once per row and column.
                                InHosInvoiceDAO ihidao = new InHosInvoiceDAO(dataAccess);
                                InHosInvoiceData ihidata = (InHosInvoiceData)ihidao.FindAll();
                                // A column whose caption matches an INVOICEITEM is filed as a
                                // report item first. This check wins over the insurance and
                                // advance checks, so a caption that matches more than one rule
                                // takes this branch.
                                if (ihidata.Tables[0].Select("INVOICEITEM = '" + colum.Caption.ToString().Trim() + "'").Length > 0)
                                {
                                    rowdetial["CHARGEID"] = maxserialno;
                                    rowdetial["OPERATORID"] = strOperatorID;
                                    rowdetial["CHARGEMONEY"] = rows[colum.Caption];
                                    rowdetial["CHARGENAME"] = colum.Caption.ToString();
                                    rowdetial["CHARGETYPE"] = "报表项目";
                                }
                                else if (colum.Caption.ToString().EndsWith("医保") || colum.Caption.ToString() == "基本医疗统筹" || colum.Caption.ToString() == "公务员补助" || colum.Caption.ToString() == "医保自付合计")
                                {
                                    rowdetial["CHARGEID"] = maxserialno;
                                    rowdetial["OPERATORID"] = strOperatorID;
                                    rowdetial["CHARGEMONEY"] = rows[colum.Caption];
                                    rowdetial["CHARGENAME"] = colum.Caption.ToString();
                                    rowdetial["CHARGETYPE"] = "医保项目";
                                }
                                else if (colum.Caption.ToString().EndsWith("预交款"))
                                {
                                    rowdetial["CHARGEID"] = maxserialno;
                                    rowdetial["OPERATORID"] = strOperatorID;
                                    rowdetial["CHARGEMONEY"] = rows[colum.Caption];
                                    rowdetial["CHARGENAME"] = colum.Caption.ToString();
                                    rowdetial["CHARGETYPE"] = "预交款";
                                }
                                // Only rows that one of the three branches filled in are kept.
                                // This relies on an unassigned CHARGEID reading as an empty
                                // string.
                                if (rowdetial["CHARGEID"].ToString() != "")
                                {
                                    ippddetial.Tables[0].Rows.Add(rowdetial);
                                }
                            }
                        }

                        if (ippdata != null && ippddetial != null)
                        {
                            // The period row, the by-day rows and the detail rows are inserted in
                            // that order under one transaction, so a failure in any of them rolls
                            // back all three.
                            transaction.Begin();
                            ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                            reckonAccountsTimeDAO.insertEntity(reckonAccountsTimeData);

                            ippbyday.insertEntity(ippdata);
                            ippd.insertEntity(ippddetial);
                            transaction.Commit();
                        }
                    }
                }
                catch (Sylatro.ExceptionManagement.LogonException ex)
                {
                    // A LogonException from this block is published through ExceptionManager and
                    // then rethrown as a plain Exception prefixed "数据插入失败！原因："; any other failure
                    // gets the prefix "数据生成失败！". Both then reach the outer catch, which rolls back
                    // and wraps them again.
                    ExceptionManager.Publish(ex);
                    throw new Exception("数据插入失败！原因：" + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new Exception("数据生成失败！" + ex.Message);
                }
                // These clears run only when the inner block succeeds.
                ht.Clear();
                htPro.Clear();
                alProperties.Clear();

            }
            catch (Exception exception)
            {
                // Rollback is reached for any failure in this method, including failures that
                // happen before transaction.Begin is called.
                transaction.Rollback();
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 批量处理门诊人员结帐
        /// </summary>
        /// <param name="operatorid"></param>
        public void BatchSettleAccounts_Clinic(string operatorid, string starttime, string endtime)
        {
            // As in the inpatient batch, the transaction is begun only after all reports are read
            // and all rows are built.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            try
            {
                ReckonAccountsTimeData reckonAccountsTimeData =
                        new ReckonAccountsTimeData();
                DataRow dataRow = reckonAccountsTimeData.Tables[0].NewRow();
                dataRow["OPERATORID"] = operatorid;

                dataRow["STARTTIME"] = starttime;
                dataRow["ENDTIME"] = endtime;
                // The period row is tagged with this type and ACCOUNTMARK 0, and is saved only if
                // no gathering record already covers the period.
                dataRow["RECKONACCOUNTSTYPE"] = "门诊";
                dataRow["ACCOUNTMARK"] = 0;
                reckonAccountsTimeData.Tables[0].Rows.Add(dataRow);


                Hashtable ht = new Hashtable();
                Hashtable htPro = new Hashtable();
                ArrayList alProperties = new ArrayList();

                Hashtable ht2 = new Hashtable();
                Hashtable htPro2 = new Hashtable();
                ArrayList alProperties2 = new ArrayList();
                // setmode picks stored procedures ("0") or ReportDesign rules classes (anything
                // else), as in the inpatient batch.
                string setmode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim();

                // The flag must parse as an integer, otherwise Convert.ToInt32 throws and the
                // method fails before any query. Zero means registration fees are left out; any
                // other number means they are included.
                int isincludereg = Convert.ToInt32(Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊交款报表是否统计挂号费用"].DefaultValue.Trim());

                DataSet tempds;
                DataSet invoicetempds;
                if (setmode == "0")
                {

                    // In stored procedure mode only the main report gets Register from the flag;
                    // the invoice report always gets Register 0 and no DetailMark. For example, a
                    // flag of 2 gives the main report Register 1 and the invoice report Register
                    // 0.
                    if (isincludereg == 0)
                    {
                        ht.Add("StartTime", Convert.ToDateTime(starttime));
                        ht.Add("EndTime", Convert.ToDateTime(endtime));
                        ht.Add("OperatorID", operatorid);
                        ht.Add("Register", 0);
                        ht.Add("DetailMark", 1);

                        ht2.Add("StartTime", Convert.ToDateTime(starttime));
                        ht2.Add("EndTime", Convert.ToDateTime(endtime));
                        ht2.Add("OperatorID", operatorid);
                        ht2.Add("Register", 0);

                        alProperties.Add("OperatorID");
                        alProperties.Add("StartTime");
                        alProperties.Add("EndTime");
                        alProperties.Add("Register");
                        alProperties.Add("DetailMark");
                        alProperties2.Add("OperatorID");
                        alProperties2.Add("StartTime");
                        alProperties2.Add("EndTime");
                        alProperties2.Add("Register");
                    }
                    else
                    {


                        ht.Add("StartTime", Convert.ToDateTime(starttime));
                        ht.Add("EndTime", Convert.ToDateTime(endtime));
                        ht.Add("OperatorID", operatorid);
                        ht.Add("Register", 1);
                        ht.Add("DetailMark", 1);

                        ht2.Add("StartTime", Convert.ToDateTime(starttime));
                        ht2.Add("EndTime", Convert.ToDateTime(endtime));
                        ht2.Add("OperatorID", operatorid);
                        ht2.Add("Register", 0);

                        alProperties.Add("OperatorID");
                        alProperties.Add("StartTime");
                        alProperties.Add("EndTime");
                        alProperties.Add("Register");
                        alProperties.Add("DetailMark");
                        alProperties2.Add("OperatorID");
                        alProperties2.Add("StartTime");
                        alProperties2.Add("EndTime");
                        alProperties2.Add("Register");
                    }

                    // The two result sets feed OrganizeData: tempds supplies the single summary
                    // row, and invoicetempds supplies one row per invoice use.
                    tempds = new ReportSolutionRules().ExecStoredProc("PH_FinancingReport", alProperties, ht, htPro);
                    invoicetempds = new ReportSolutionRules().ExecStoredProc("PH_FinancingReport_invoice", alProperties2, ht2, htPro2);
                }
                else
                {
                    // In this mode both the summary and the invoice report receive the
                    // registration flag as 0 or 1.
                    tempds = new ReportDesign.FinancingReportRules().FinancingReport(operatorid, Convert.ToDateTime(starttime), Convert.ToDateTime(endtime), (isincludereg == 0 ? 0 : 1));
                    invoicetempds = new ReportDesign.FinancingReportInvoiceRules().ReportDataSet(operatorid, Convert.ToDateTime(starttime), Convert.ToDateTime(endtime), (isincludereg == 0 ? 0 : 1));
                }
                GatheringMasterRules ftrules = new GatheringMasterRules();
                // An existing gathering record for the same operator and period makes the method
                // skip all writes, including the period row, without raising an error.
                DataSet ds = ftrules.FindByOperatorIDAndTime(Convert.ToDateTime(starttime), Convert.ToDateTime(endtime), operatorid);
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    GatheringMasterData gatheringMasterData = new GatheringMasterData();        //门诊结帐主表数据集
                    GatheringDetailData gatheringDetailData = new GatheringDetailData();        //门诊结帐细表数据集
                    GatheringInvoiceUseDetailData gatheringInvoiceUseDetailData = new GatheringInvoiceUseDetailData();        //门诊结帐票据细表数据集
                    // OrganizeData adds rows to the three datasets created just above; every
                    // GATHERINGID is left as the placeholder "0" until the loops below set it.
                    OrganizeData(tempds, invoicetempds, starttime, endtime, operatorid, ref gatheringMasterData, ref gatheringDetailData, ref gatheringInvoiceUseDetailData);

                    // The counter is looked up with the operator id taken from the master row that
                    // OrganizeData built, which is the operatorid argument.
                    string maxserialno = Convert.ToString(InhosPersonPayReportBydayDAO.GetMaxSerialNo(dataAccess, gatheringMasterData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊", ""));
                    // The prefix is year, month and day with no zero padding, so its length
                    // varies. A month of 3 contributes "3" rather than "03". The counter is padded
                    // to four digits.
                    maxserialno = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + maxserialno.PadLeft(4, '0');
                    // Master, detail and invoice-use rows all receive the same serial, which links
                    // them for the delete in ReckonAccountCancel.
                    foreach (DataRow row in gatheringMasterData.Tables[0].Rows)
                    {
                        row["GATHERINGID"] = maxserialno;
                        row["OPERATEDATE"] = DateTime.Now;
                    }
                    foreach (DataRow row in gatheringDetailData.Tables[0].Rows)
                        row["GATHERINGID"] = maxserialno;
                    foreach (DataRow row in gatheringInvoiceUseDetailData.Tables[0].Rows)
                    {
                        // Each invoice-use row gets a real ID from the "GATHERINGINVOICE"
                        // sequence, replacing the temporary 0, -1, -2… IDs set in OrganizeData.
                        row["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "GATHERINGINVOICE");
                        row["GATHERINGID"] = maxserialno;
                    }

                    // The period row and the three gathering tables are inserted together, so a
                    // failure in any insert rolls back the others.
                    transaction.Begin();
                    ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                    reckonAccountsTimeDAO.insertEntity(reckonAccountsTimeData);

                    GatheringMasterDAO gatheringMasterDAO = new GatheringMasterDAO(dataAccess);
                    gatheringMasterDAO.insertEntity(gatheringMasterData);
                    GatheringDetailDAO gatheringDetailDAO = new GatheringDetailDAO(dataAccess);
                    gatheringDetailDAO.insertEntity(gatheringDetailData);
                    GatheringInvoiceUseDetailDAO gatheringInvoiceUseDetailDAO = new GatheringInvoiceUseDetailDAO(dataAccess);
                    gatheringInvoiceUseDetailDAO.insertEntity(gatheringInvoiceUseDetailData);
                    transaction.Commit();
                }
                // Clears run only after a successful pass; on failure the catch below handles
                // cleanup of the transaction.
                ht.Clear();
                ht2.Clear();
                htPro.Clear();
                htPro2.Clear();
                alProperties.Clear();
                alProperties2.Clear();

            }
            catch (Exception exception)
            {
                // Rollback is also reached for failures in the report queries and row building,
                // before Begin was called.
                transaction.Rollback();
                throw new LogonException(exception.Message, exception);

            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据报表数据组织门诊结帐主表、细表及票据使用明细表数据
        /// </summary>
        /// <param name="dsFinancing"></param>
        private void OrganizeData(DataSet dsFinancing,
            DataSet dsTemp,
            string starttime,
            string endtime,
            string operatorid,
            ref EntityData.His.Clinic.GatheringMasterData gatheringMasterData,      //门诊结帐主表数据集
            ref EntityData.His.Clinic.GatheringDetailData gatheringDetailData,      //门诊结帐细表数据集
            ref EntityData.His.Clinic.GatheringInvoiceUseDetailData gatheringInvoiceUseDetailData)      //门诊结帐票据细表数据集
        {
            // The detail rows depend on the report item list from this rule class and on the
            // balance mode list below. Each listed name must have matching columns in dsFinancing.
            SummaryInfoRules sirules = new SummaryInfoRules();
            #region 组织结帐主表数据

            // The master row is built from the first summary row only. dsFinancing must have at
            // least one row, and every column named below must exist; a missing column makes the
            // DataRow indexer throw.
            DataRow drNewMaster = gatheringMasterData.Tables[0].NewRow();
            // The placeholder ID is replaced by the caller once the real serial is known.
            drNewMaster["GATHERINGID"] = "0";                                                       //门诊结帐ID
            drNewMaster["STARTDATE"] = Convert.ToDateTime(starttime);                                       //结帐起始时间
            drNewMaster["ENDDATE"] = Convert.ToDateTime(endtime);                                           //结帐终止时间
            drNewMaster["INVOICECOUNT"] = dsFinancing.Tables[0].Rows[0]["发票数"];            //发票本数
            drNewMaster["STARTINVOICE"] = dsFinancing.Tables[0].Rows[0]["起始发票号"];        //起始发票号
            drNewMaster["ENDINVOICE"] = dsFinancing.Tables[0].Rows[0]["截止发票号"];          //截止发票号
            drNewMaster["INVOICESEGMENT"] = dsFinancing.Tables[0].Rows[0]["发票号段"];        //发票号段
            drNewMaster["RETURNCOUNT"] = dsFinancing.Tables[0].Rows[0]["退票数量"];           //退票数量
            drNewMaster["RETURNPAYMENT"] = dsFinancing.Tables[0].Rows[0]["退票应收"];         //退票应收
            drNewMaster["RETURNMONEY"] = dsFinancing.Tables[0].Rows[0]["退票实收"];           //退票实收
            drNewMaster["NULLITYCOUNT"] = dsFinancing.Tables[0].Rows[0]["废票数量"];          //废票数量
            drNewMaster["NULLITYPAYMENT"] = dsFinancing.Tables[0].Rows[0]["废票应收"];        //废票应收
            drNewMaster["NULLITYMONEY"] = dsFinancing.Tables[0].Rows[0]["废票实收"];          //废票实收
            drNewMaster["REJECTCOUNT"] = dsFinancing.Tables[0].Rows[0]["报损数量"];           //报损数量
            drNewMaster["REPRINTCOUNT"] = dsFinancing.Tables[0].Rows[0]["重打数量"];          //重打数量
            drNewMaster["POSPAYMENT"] = dsFinancing.Tables[0].Rows[0]["POS应收金额"];         //POS应收金额
            drNewMaster["POSMONEY"] = dsFinancing.Tables[0].Rows[0]["POS实收金额"];           //POS实收金额
            drNewMaster["POSHANG"] = dsFinancing.Tables[0].Rows[0]["POS挂账金额"];            //POS挂账金额
            drNewMaster["SUBJOINPAYMENT"] = dsFinancing.Tables[0].Rows[0]["附加费应收金额"]; //附加费应收金额
            drNewMaster["SUBJOINMONEY"] = dsFinancing.Tables[0].Rows[0]["附加费实收金额"];   //附加费实收金额
            drNewMaster["SUBJOINHANG"] = dsFinancing.Tables[0].Rows[0]["附加费挂账金额"];    //附加费挂账金额
            drNewMaster["REGISTERMONEY"] = dsFinancing.Tables[0].Rows[0]["挂号金额"];         //挂号金额
            drNewMaster["DIAGNOSISMONEY"] = dsFinancing.Tables[0].Rows[0]["诊金"];            //诊金
            drNewMaster["STUFFMONEY"] = dsFinancing.Tables[0].Rows[0]["工本费"];              //工本费
            drNewMaster["REBATEMONEY"] = dsFinancing.Tables[0].Rows[0]["优惠打折"];           //优惠打折
            drNewMaster["PAYMENTMONEY"] = dsFinancing.Tables[0].Rows[0]["应收合计"];          //应收合计
            drNewMaster["INFACTMONEY"] = dsFinancing.Tables[0].Rows[0]["实收合计"];           //实收合计
            drNewMaster["HANGMONEY"] = dsFinancing.Tables[0].Rows[0]["挂账合计"];            //挂账合计
            drNewMaster["PLANMONEY"] = dsFinancing.Tables[0].Rows[0]["统筹挂账"];            //统筹挂账
            drNewMaster["NOPRINTMONEY"] = dsFinancing.Tables[0].Rows[0]["不打票应收金额"];       //不打票应收金额
            drNewMaster["NOPRINTSELFMONEY"] = dsFinancing.Tables[0].Rows[0]["不打票实收金额"];   //不打票实收金额
            drNewMaster["CHRONICPLAN"] = dsFinancing.Tables[0].Rows[0]["慢性病统筹"];      //慢性病统筹
            drNewMaster["BESPEAKMONEY"] = dsFinancing.Tables[0].Rows[0]["挂号预约费"];      //挂号预约费
            drNewMaster["CARDPAY"] = dsFinancing.Tables[0].Rows[0]["卡支付额"];              //卡支付额
            // PERSONMONEY is always written as 0.
            drNewMaster["PERSONMONEY"] = 0;                                               //结帐员ID
            drNewMaster["OPERATORID"] = operatorid;                                         //操作员ID
            // The caller overwrites OPERATEDATE with its own DateTime.Now after this method
            // returns.
            drNewMaster["OPERATEDATE"] = DateTime.Now;                //操作时间

            gatheringMasterData.Tables[0].Rows.Add(drNewMaster);
            #endregion

            #region 组织结帐细表数据
            // One detail row per report item, whose money columns are found by suffixing the item
            // name. For example an item "X" reads "X应收", "X实收", "X挂账", "X应收退费" and "X实收退费" from
            // the summary row.
            DataSet ds = sirules.FindReportItem();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow drNewDetail = gatheringDetailData.Tables[0].NewRow();
                drNewDetail["GATHERINGID"] = "0";
                drNewDetail["ITEM"] = row["REPORTITEM"];        //类别
                drNewDetail["PAYMENTMONEY"] = dsFinancing.Tables[0].Rows[0][row["REPORTITEM"].ToString() + "应收"];   //应收合计
                drNewDetail["INFACTMONEY"] = dsFinancing.Tables[0].Rows[0][row["REPORTITEM"].ToString() + "实收"];    //实收合计
                drNewDetail["HANGMONEY"] = dsFinancing.Tables[0].Rows[0][row["REPORTITEM"].ToString() + "挂账"];    //挂账合计
                drNewDetail["PAYMENTRETURN"] = dsFinancing.Tables[0].Rows[0][row["REPORTITEM"].ToString() + "应收退费"];    //应收退费额
                drNewDetail["INFACTRETURN"] = dsFinancing.Tables[0].Rows[0][row["REPORTITEM"].ToString() + "实收退费"];    //实收退费额

                drNewDetail["PERSONMONEY"] = 0;                          //结帐员ID
                drNewDetail["PLANMONEY"] = 0;                                       //统筹挂账费用
                drNewDetail["OPERATORID"] = operatorid;                             //操作员ID

                gatheringDetailData.Tables[0].Rows.Add(drNewDetail);
            }
            // One detail row per balance mode follows the report items. Only the 应收, 实收 and 挂账
            // columns are read here, and both refund amounts are set to 0.
            BalanceModeRules bmRules = new BalanceModeRules();
            DataSet dsbalance = bmRules.FindAll();
            foreach (DataRow row in dsbalance.Tables[0].Rows)
            {
                DataRow drNewDetail = gatheringDetailData.Tables[0].NewRow();
                drNewDetail["GATHERINGID"] = "0";
                drNewDetail["ITEM"] = row["BALANCEMODE"];        //类别
                drNewDetail["PAYMENTMONEY"] = dsFinancing.Tables[0].Rows[0][row["BALANCEMODE"].ToString() + "应收"];   //应收合计
                drNewDetail["INFACTMONEY"] = dsFinancing.Tables[0].Rows[0][row["BALANCEMODE"].ToString() + "实收"];    //实收合计
                drNewDetail["HANGMONEY"] = dsFinancing.Tables[0].Rows[0][row["BALANCEMODE"].ToString() + "挂账"];    //挂账合计

                drNewDetail["PERSONMONEY"] = 0;                          //结帐员ID
                drNewDetail["PLANMONEY"] = 0;                                       //统筹挂账费用
                drNewDetail["PAYMENTRETURN"] = 0;    //应收退费额
                drNewDetail["INFACTRETURN"] = 0;    //实收退费额
                drNewDetail["OPERATORID"] = operatorid;                             //操作员ID

                gatheringDetailData.Tables[0].Rows.Add(drNewDetail);
            }
            #endregion

            #region 组织结帐票据使用明细表数据

            // Temporary IDs count down from zero, so three rows get 0, -1 and -2. The caller
            // replaces them before inserting.
            int newid = 0;
            foreach (DataRow row in dsTemp.Tables[0].Rows)
            {
                DataRow drNewInvoiceUse = gatheringInvoiceUseDetailData.Tables[0].NewRow();
                drNewInvoiceUse["ID"] = (-1 * newid++);
                drNewInvoiceUse["GATHERINGID"] = "0";
                // The operator comes from each invoice report row, not from the operatorid
                // parameter.
                drNewInvoiceUse["OPERATORID"] = row["操作员编号"];     //操作员
                drNewInvoiceUse["OPERATETYPE"] = row["类型"];    //操作类型
                drNewInvoiceUse["CURRENTINVOICE"] = row["当前发票号"];    //当前发票号
                drNewInvoiceUse["QUONDAMINVOICE"] = row["原始发票号"];    //原始发票号
                drNewInvoiceUse["SUMMARY"] = row["摘要"];                //摘要
                drNewInvoiceUse["MONEY"] = row["金额"];                    //金额
                drNewInvoiceUse["ACTUALMONEY"] = row["应收金额"];              //应收金额

                gatheringInvoiceUseDetailData.Tables[0].Rows.Add(drNewInvoiceUse);
            }

            #endregion
        }

        public void ReckonAccountCancel(string operatorID,
           string reckonAccountType,
           DateTime endSettleDate,
           string cancelOperatorID,
           bool deleteAll)
        {
            //保证更新报表数据.交账数据和取消结帐的事务一致性.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The transaction begins at once, so every delete and the final insert below commit or
            // roll back together.
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                // Both DAOs share the transaction's connection, so their deletes are part of the
                // same unit of work.
                ReckonAccountsDAO reckonAccountsDAO = new ReckonAccountsDAO(dataAccess);
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);

                //删除指定有交账信息
                if (deleteAll)
                {
                    // The hand-in records are removed only when deleteAll is true; the DAO decides
                    // which records match the operator, type and end date.
                    reckonAccountsDAO.DeleteEntityThanEndTime(operatorID, reckonAccountType, endSettleDate);
                    reckonAccountsTimeDAO.DeleteEntityThanEndTime(operatorID, reckonAccountType, endSettleDate);
                }

                //更新报表信息
                if (reckonAccountType == "门诊")
                {
                    //门诊信息
                    GatheringMasterDAO gatheringMasterDAO = new GatheringMasterDAO(dataAccess);
                    // Only the exact type "门诊" takes this branch; any other value is handled as
                    // the inpatient case.
                    GatheringDetailDAO gatheringDetailDAO = new GatheringDetailDAO(dataAccess);
                    GatheringInvoiceUseDetailDAO gatheringInvoiceUseDetailDAO = new GatheringInvoiceUseDetailDAO(dataAccess);
                    // deleteAll is passed on to the finder, which decides how many gathering
                    // records match.
                    GatheringMasterData gatheringMasterData = (GatheringMasterData)
                            gatheringMasterDAO.FindByOperatorIDAndEndTime(operatorID, endSettleDate, deleteAll);
                    foreach (DataRow dataRow in gatheringMasterData.Tables[0].Rows)
                    {
                        // Each matching record is removed from the master, detail and invoice-use
                        // tables by operator and GATHERINGID, the serial the clinic batch wrote to
                        // all three.
                        string gatheringID = dataRow["GATHERINGID"].ToString().Trim();
                        gatheringMasterDAO.DeleteEntity(operatorID, gatheringID);
                        gatheringDetailDAO.DeleteEntity(operatorID, gatheringID);
                        gatheringInvoiceUseDetailDAO.DeleteEntity(operatorID, gatheringID);
                    }
                }
                else
                {
                    //住院信息
                    InhosPersonPayReportBydayDAO ippbyDAO = new InhosPersonPayReportBydayDAO(dataAccess);
                    // The inpatient by-day and detail tables are keyed by CHARGEID, the serial the
                    // inpatient batch wrote to both.
                    InhosPersonPayReportDetialsDAO ippdetailDAO = new InhosPersonPayReportDetialsDAO(dataAccess);
                    InhosPersonPayReportBydayData ippbydayData = (InhosPersonPayReportBydayData)
                            ippbyDAO.FindByOperatorIDAndEndTime(operatorID, endSettleDate, deleteAll);

                    foreach (DataRow dataRow in ippbydayData.Tables[0].Rows)
                    {
                        // CHARGEID is not trimmed here, unlike GATHERINGID in the clinic branch.
                        string gatheringID = dataRow["CHARGEID"].ToString();
                        ippbyDAO.DeleteEntity(operatorID, gatheringID);
                        ippdetailDAO.DeleteEntity(operatorID, gatheringID);
                    }
                }

                //插入取消结帐信息
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                // A cancellation row records whose hand-in was cancelled, its type and end date,
                // and who cancelled it and when; it is written in every case, whether or not any
                // row was deleted.
                ReckonAccountCancelData reckonAccountCancelData = new ReckonAccountCancelData();
                DataRow dataRowTemp = reckonAccountCancelData.Tables[0].NewRow();
                dataRowTemp["SETTLEOPERATORID"] = operatorID;
                dataRowTemp["RECKONACCOUNTTYPE"] = reckonAccountType;
                dataRowTemp["ENDSETTLEDATE"] = endSettleDate;
                dataRowTemp["OPERATORID"] = cancelOperatorID;
                dataRowTemp["OPERATEDATE"] = DateTime.Now;
                reckonAccountCancelData.Tables[0].Rows.Add(dataRowTemp);
                reckonAccountCancelDAO.insertEntity(reckonAccountCancelData);


                // Commit runs only after every delete and the cancellation insert succeed.
                transaction.Commit();


            }
            catch (Exception exception)
            {
                // On any failure all deletes and the cancellation row are rolled back, and the
                // error reaches the caller as a LogonException.
                transaction.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }

        }
    }
}
