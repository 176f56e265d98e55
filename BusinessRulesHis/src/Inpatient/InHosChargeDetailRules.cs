/*
 * Posts inpatient charge detail rows and their drug prescription rows to the database, and wraps
 * the charge-detail data access object for queries, reports and small updates. The main write
 * path, insertEntity, does its work in one transaction. It renumbers bill and detail account IDs
 * on the caller's DataSets, links drug rows to their detail rows by the new IDs, and can reduce
 * stock. It then inserts both sets of rows, clears any saved hang entry and adds the total to the
 * patient record. InsertHang saves the same pair of DataSets aside under a hang ID, which
 * insertEntity later passes to the hang delete. Most other public methods open their own
 * connection, call one DAO method, wrap any exception in LogonException and close the connection
 * in finally.
 */
using Sylatro.Framework.Common;
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Common;
using EntityData.His.Inpatient;
using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;
using BusinessRules.His.Common;
using BusinessRules.His.Pharmacy;
namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 作用：住院明细帐规则层。
    /// </summary>
    public class InHosChargeDetailRules
    {
        #region IRules 成员

        /// <summary>
        /// 药房库存代理
        /// </summary>
        CountDrugstoreProxy CDSProxy;

        /// <summary>
        /// Sets up nothing; each method below gets its connection either from DataAccessFactory or
        /// from its caller, and CDSProxy is only assigned inside insertEntity.
        /// </summary>
        public InHosChargeDetailRules()
        {
        }

        /// <summary>
        /// 作用：插入一条新的住院明细帐记录。
        /// 参数： detailAccountData  住院明细帐实体，ecipeMedicineData药品处方信息。
        /// </summary>
        /// <param name="detailAccountData">预记帐列表</param>
        /// <param name="ecipeMedicineData">药品处方列表</param>
        public System.Data.DataSet insertEntity(DataSet detailAccountData, ref DataSet ecipeMedicineData)
        {
            // Taken once before any work, so every drug row posted in this call carries the same
            // OPERATEDATE, and every detail row the same OPERATEDATE and OCCURDATE.
            DateTime currentDateTime = DateTime.Now;
            string caseNO = string.Empty;
            // The three configuration values are read once and compared with string literals
            // below. mark '1' reduces stock row by row while drug rows are stamped. mark '2'
            // together with isEcipetoAccount '1' removes the detail rows that back non-material
            // drug rows. isLISInterface '1' builds LIS serial numbers before the detail insert.
            string mark = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            string isEcipetoAccount = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim();
            string isLISInterface = SystemInfo.SystemConfigs["住院是否启用LIS接口"].DefaultValue;
            // The first detail row's hang ID decides later whether a saved hang entry is deleted.
            // The detail table therefore needs at least one row, and a DBNull hang ID becomes an
            // empty string, which skips that delete.
            string hangID = detailAccountData.Tables[0].Rows[0]["HANGID"].ToString();
            CountStorageData csData = new CountStorageData();

            // All DAOs below share this one connection, as do the stock calls that receive data.
            // The transaction begun on it therefore covers the inserts, updates and stock changes
            // made through it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
            InHosChargeDetailHangDAO inHosChargeDetailHangDAO = new InHosChargeDetailHangDAO(data);
            InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(data);
            SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(data);
            LeechdomEcipeInfoDAO EcipeDAO = new LeechdomEcipeInfoDAO(data);

            // Begun before the bill and detail ID lookups, so those lookups also run on the
            // transaction's connection.
            SingleTransaction transaction = new SingleTransaction(data);
            //开始事务
            transaction.Begin();
            try
            {
                //更新预记帐的单据号;
                UpdateInvoiceID(data, detailAccountData, 1);

                //更新预记帐和药品处方信息的明细帐号;
                UpdateDetailAccountID(data, detailAccountData, ecipeMedicineData);

                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO notecipemedicinedao = new InHosLeechdomRecordDAO(data);
                DataSet ouputdataset = new DataSet();
                // The instance field is bound to this call's connection, which is closed in
                // finally, so the proxy is only usable while this call runs.
                CDSProxy = new CountDrugstoreProxy(data);

                // First pass over drug rows, before any drug row is inserted. It checks the
                // prescription numbers, stamps the fields and, depending on configuration, reduces
                // stock through the shared connection inside the transaction.
                foreach (DataRow dr in ecipeMedicineData.Tables[0].Rows)
                {
                    DataRow drow = (DataRow)dr;
                    // '0' means the row has no prescription number. Any other value must still be
                    // found as uncharged; otherwise the throw below ends the whole call through
                    // the rollback in catch.
                    if (drow["ECIPENUM"].ToString() != "0")
                    {
                        ouputdataset = EcipeDAO.GetNotChargeEcipeInfo(drow["ECIPENUM"].ToString());
                        if (ouputdataset.Tables[0].Rows.Count == 0)
                        {
                            throw new Exception("该划价号已使用!");
                        }
                    }
                    // STOREROOM is copied from STOREROOMID, and the source type is set to the same
                    // fixed value for every drug row posted here.
                    drow.BeginEdit();
                    drow["OPERATEDATE"] = currentDateTime;
                    drow["STOREROOM"] = drow["STOREROOMID"];//添加记账的时候同时设置药房为STOREROOMID字段的值
                    drow["LEECHSOURCETYPE"] = "划价";//住院药品来源：划价
                    drow.EndEdit();
                    // Medical-material rows follow their own configuration switch regardless of
                    // mark: they reduce stock only when that switch is '1', and the else-if below
                    // never sees them.
                    if (drow["SUMMARY"].ToString() == "医材费")
                    {
                        if (SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue == "1")//住院医材减库存方式
                        {
                            InHosSendLeechdomRules inHosSendLeechdomRules = new InHosSendLeechdomRules();
                            inHosSendLeechdomRules.MinusInHosStore(drow, data, currentDateTime);
                        }
                    }
                    else if (mark == "1")
                    {
                        // Non-material rows reduce stock while being posted only under mark '1';
                        // under any other mark this loop leaves stock alone.
                        InHosSendLeechdomRules inHosSendLeechdomRules = new InHosSendLeechdomRules();
                        inHosSendLeechdomRules.MinusInHosStore(drow, data, currentDateTime);
                    }
                }
                // Drug rows are inserted with their new detail account IDs and stamped fields. The
                // prescriptions are flagged as charged only after this insert has run.
                notecipemedicinedao.insertEntity(ecipeMedicineData);
                foreach (DataRow dr in ecipeMedicineData.Tables[0].Rows)
                {
                    DataRow drow = (DataRow)dr;
                    if (drow["ECIPENUM"].ToString() != "0")
                    {
                        // Flags each referenced prescription so that posting the same number again
                        // fails the GetNotChargeEcipeInfo check above. A number that appears on
                        // several drug rows is passed to the update once per row.
                        EcipeDAO.UpdateNotChargeEcipeInfo(drow["ECIPENUM"].ToString());
                    }
                }
                // Under mark '2' with isEcipetoAccount '1', the detail rows behind non-material
                // drug rows are removed before the detail insert. They are then neither written to
                // the detail table nor counted in tot_money, while the drug rows themselves were
                // already inserted above.
                if (mark == "2")
                {
                    if (isEcipetoAccount == "1")
                    {
                        ArrayList array = new ArrayList();
                        foreach (DataRow dr in ecipeMedicineData.Tables[0].Rows)
                        {
                            DataRow drow = (DataRow)dr;
                            //药品记账业务
                            if (array.IndexOf(drow["DETAILACCOUNTID"].ToString().Trim()) < 0 && drow["SUMMARY"].ToString() != "医材费")
                            {
                                // Select returns only current rows, and the ArrayList of handled
                                // IDs keeps each DETAILACCOUNTID from being processed twice when
                                // several drug rows share it. Example: drug rows with IDs 7, 7 and
                                // 9 delete the detail rows for 7 once and for 9 once.
                                foreach (DataRow drr in detailAccountData.Tables[0].Select("DETAILACCOUNTID = '" + drow["DETAILACCOUNTID"].ToString().Trim() + "'"))
                                {
                                    drr.Delete();
                                }
                                array.Add(drow["DETAILACCOUNTID"].ToString().Trim());
                            }
                        }
                        // AcceptChanges turns the Delete calls into real removals. Without it, the
                        // next foreach would still reach the deleted rows, and reading their
                        // fields throws; the insert and the Rows.Count checks would also still see
                        // them.
                        detailAccountData.AcceptChanges();
                    }
                }
                //更新预记帐的住院号和日期;
                decimal tot_money = Convert.ToDecimal(0);
                ///获取预记账录入明细表的金额合计
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    DataRow drow = (DataRow)dr;
                    drow.BeginEdit();
                    drow["OPERATEDATE"] = currentDateTime;
                    drow["OCCURDATE"] = currentDateTime;

                    // LISITEM is copied from the summary information for the row's ITEMID. The
                    // lookup must return at least one row, or Rows[0] throws and the whole posting
                    // rolls back.
                    drow["LISITEM"] = summaryInfoDAO.Get_SummaryInfoByItemNo(drow["ITEMID"].ToString().Trim()).Tables[0].Rows[0]["LISITEM"];
                    // Item IDs '01' to '04' are the rows linked to drug rows. Their MONEY is
                    // replaced by the sum of the linked drug rows' MONEY, each rounded to two
                    // places by DecimalRound.Round. Example: linked drug rows of 12.30 and 4.05
                    // set MONEY to 16.35. A row with no linked drug rows gets 0.
                    if (drow["ITEMID"].ToString() == "01" || drow["ITEMID"].ToString() == "02" ||
                        drow["ITEMID"].ToString() == "03" || drow["ITEMID"].ToString() == "04")
                    {
                        decimal sumMoney = new decimal(0);
                        foreach (DataRow drE in ecipeMedicineData.Tables[0].Select("DETAILACCOUNTID = '" + drow["DETAILACCOUNTID"].ToString() + "'"))
                        {
                            sumMoney += DecimalRound.Round(Convert.ToDecimal(drE["MONEY"]), 2);
                        }
                        drow["MONEY"] = sumMoney;
                        tot_money += sumMoney;
                    }
                    else
                    {
                        // Other rows keep their stored MONEY, and only the running total uses the
                        // two-place rounded value, so tot_money can differ from the sum of stored
                        // MONEY by that rounding.
                        tot_money += DecimalRound.Round(Convert.ToDecimal(drow["MONEY"]), 2);
                    }
                    drow.EndEdit();
                }
                // The LIS step uses the value GetInHosTimes returns for the first row's INHOSID.
                // CreateSerieNO returns a DataSet that replaces detailAccountData, and that
                // replacement is what gets inserted and returned.
                if (isLISInterface == "1")
                {
                    if (detailAccountData.Tables[0].Rows.Count > 0)
                    {
                        caseNO = inHosRecordDAO.GetInHosTimes(detailAccountData.Tables[0].Rows[0]["INHOSID"].ToString());
                        LisInterfaceRules lisRule = new LisInterfaceRules();
                        detailAccountData = lisRule.CreateSerieNO(detailAccountData, caseNO);
                    }
                }
                // Inserted after all renumbering, money, LISITEM and LIS steps, so the stored rows
                // carry the final values.
                inHosChargeDetailDAO.insertEntity(detailAccountData);
                // A non-empty hang ID means these rows were saved earlier by InsertHang. The saved
                // entry is deleted in the same transaction as the real posting, so both happen or
                // neither does.
                if (hangID != string.Empty)
                {
                    inHosChargeDetailHangDAO.DeleteHangData(hangID);
                }
                // Skipped when the mark '2' step removed every detail row, so a posting that
                // contains only such drug rows leaves the patient record untouched.
                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    //更新病人档案信息
                    int rightUpdate = inHosRecordDAO.UpdateInHosMoney(detailAccountData.Tables[0].Rows[0]["INHOSID"].ToString().Trim(), detailAccountData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim(), tot_money);
                    // An affected-row count of zero or less is treated as failure. Throwing here
                    // rolls back every insert, stock change and prescription flag made above on
                    // this connection.
                    if (rightUpdate <= 0)
                    {
                        throw new LogonException("更新病人档案失败！");
                    }
                }
                // Reached only after every step succeeded. The caller's drug rows have been edited
                // in place, and the returned DataSet may be the one CreateSerieNO produced.
                transaction.Commit();
                return detailAccountData;
            }
            catch (Exception e)
            {
                // Every failure, including the LogonException thrown above, is rolled back and
                // wrapped again, so callers see a LogonException whose inner exception is the one
                // caught here.
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after Commit or after Rollback, so the connection is closed on both paths.
                data.Close();
            }
        }

        /// <summary>
        /// 作用：更新预记帐和药品处方信息的明细帐号;
        ///参数： IDataAccess data, DataSet detailAccountData, DataSet ecipeMedicineData
        /// </summary>
        /// <param name="data">数据库访问接口 </param>
        /// <param name="detailAccountData">预记帐信息 </param>
        /// <param name="ecipeMedicineData">药品处方信息 </param>
        private void UpdateDetailAccountID(IDataAccess data, DataSet detailAccountData, DataSet ecipeMedicineData)
        {
            // Renumbers every detail row one at a time, so each GetMaxDetailAccountID call uses
            // the INHOSID of the row being renumbered.
            string detailAccountID = "";
            string oldDetailID = "";
            try
            {
                ///更新预记帐表的返回明细帐号
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    // The old ID is kept because the drug rows still hold it and are matched
                    // against it below.
                    oldDetailID = dr["DETAILACCOUNTID"].ToString();
                    detailAccountID = InHosMaxSerialNo.GetMaxDetailAccountID(data, dr["INHOSID"].ToString());

                    dr.BeginEdit();
                    dr["DETAILACCOUNTID"] = detailAccountID;
                    dr.EndEdit();
                    // Only item IDs '01' to '04' have drug rows linked to them; for other items
                    // the drug table is not touched.
                    if (dr["ITEMID"].ToString() == "01" || dr["ITEMID"].ToString() == "02" ||
                        dr["ITEMID"].ToString() == "03" || dr["ITEMID"].ToString() == "04"
                        )
                    {
                        // When ecipeMedicineData is null, only the detail rows are renumbered.
                        if (ecipeMedicineData != null)
                        {
                            foreach (DataRow dr1 in ecipeMedicineData.Tables[0].Rows)
                            {
                                // A drug row is relinked only when all three match: same trimmed
                                // SUMMARY, a STOREROOMID equal to the detail row's EXECOFFICEID,
                                // and a DETAILACCOUNTID equal to the detail row's old ID. Example:
                                // a detail row with old ID 3, summary X and office 12 moves drug
                                // rows with ID 3, summary X and storeroom 12 to the new ID, while
                                // a drug row with ID 3 and storeroom 15 keeps ID 3.
                                if (dr["SUMMARY"].ToString().Trim() == dr1["SUMMARY"].ToString().Trim()
                                    && dr["EXECOFFICEID"].ToString().Trim() == dr1["STOREROOMID"].ToString().Trim()
                                    && oldDetailID == dr1["DETAILACCOUNTID"].ToString())
                                {
                                    dr1.BeginEdit();
                                    dr1["DETAILACCOUNTID"] = detailAccountID;
                                    dr1.EndEdit();
                                }
                            }
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                // Wrapped in LogonException here; insertEntity's catch then rolls back and wraps
                // it a second time.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 作用：更新预记帐的单据号;
        ///参数： IDataAccess data, DataSet detailAccountData,int n 
        /// </summary>
        /// <param name="data">数据库访问接口 </param>
        /// <param name="detailAccountData">预记帐信息 </param>
        /// <param name="n">每票明细数 </param>
        private void UpdateInvoiceID(IDataAccess data, DataSet detailAccountData, int n)
        {
            // i counts the bill groups given the current bill number. When it reaches n, a new
            // number is fetched and i restarts at 0.
            int i = 0;
            string operatorID = detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString();
            try
            {
                string invoiceID = string.Empty;
                // The first bill number is fetched in advance for the first row's INHOSID; later
                // numbers use the INHOSID of the row that triggers them.
                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    invoiceID = InHosMaxSerialNo.GetMaxBillID(data, detailAccountData.Tables[0].Rows[0]["INHOSID"].ToString());
                }
                ///更新预记帐表的返回单据号
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    string oldBillID = dr["BILLID"].ToString();
                    // Rows already marked PITCHON keep their BILLID and do not count toward n. The
                    // inner Select marks rows the same way, which stops a group from being
                    // numbered twice.
                    if (!Convert.ToBoolean(dr["PITCHON"]))
                    {
                        // Example with n = 1 and unmarked rows whose old BILLIDs are A, A, B. The
                        // first row takes the number X fetched in advance, the Select gives the
                        // second A row X as well, and i becomes 1. The second row is then skipped
                        // as marked. The B row finds i == 1, fetches Y and resets i, so groups A
                        // and B get X and Y.
                        if (i == n)
                        {
                            invoiceID = InHosMaxSerialNo.GetMaxBillID(data, dr["INHOSID"].ToString());
                            i = 0;
                        }
                        dr.BeginEdit();
                        dr["BillID"] = invoiceID;
                        // Marked on the row itself before the Select, so the PITCHON = false
                        // filter excludes this row and picks up only the rest of its group.
                        dr["PITCHON"] = true;
                        dr.EndEdit();

                        //更新同一原单据号的其它明细的单据号
                        foreach (DataRow ecipeData in detailAccountData.Tables[0].Select("BILLID = '" + oldBillID + "' AND PITCHON = false"))
                        {
                            ecipeData.BeginEdit();
                            ecipeData["BillID"] = invoiceID;
                            ecipeData["PITCHON"] = true;
                            ecipeData.EndEdit();
                        }
                        // Counted once per group, not per row, so n limits how many groups share
                        // one bill number.
                        i++;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 作用：修改预记帐信息。
        ///参数： entityData 预记帐实体; 
        /// </summary>
        /// <param name="entityData">预记帐信息 </param>
        public void updateEntity(DataSet entityData)
        {
            // Opens its own connection and transaction, so this update commits on its own and
            // cannot take part in a caller's transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //申明事务，以便修改预记帐表和其它表。
            SingleTransaction transaction = new SingleTransaction(data);
            //开始事务
            transaction.Begin();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                inHosChargeDetailDAO.updateEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception e)
            {
                // Rolls back before wrapping; the caught exception is kept as the inner exception
                // of the LogonException.
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }


        /// <summary>
        /// Uses the same connection and transaction pattern as updateEntity but calls the DAO's
        /// updateMedicareInfo on the given rows. A failure rolls back and is wrapped in
        /// LogonException.
        /// </summary>
        public void updateMedicareInfo(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //申明事务，以便修改预记帐表和其它表。
            SingleTransaction transaction = new SingleTransaction(data);
            //开始事务
            transaction.Begin();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                inHosChargeDetailDAO.updateMedicareInfo(entityData);
                transaction.Commit();
            }
            catch (System.Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据传入的实体删除预记帐表数据。
        ///参数： entityData 预记帐实体; 
        /// </summary>
        /// <param name="entityData">预记帐信息 </param>
        public void deleteEntity(DataSet entityData)
        {
            // The DAO delete runs inside its own transaction, so a failure part way rolls back
            // what the DAO already did on this connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //申明事务，以便修改预记帐表和其它表。
            SingleTransaction transaction = new SingleTransaction(data);
            //开始事务
            transaction.Begin();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                inHosChargeDetailDAO.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据预记帐实体主键值查询记录。
        ///参数： strKeyValue 预记帐实体主键值。
        /// </summary>
        /// <param name="strKeyValue">预记帐记录主键值  </param>
        /// <returns> 返回预记帐记录结果集 </returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read only, with no transaction. The DAO result is taken before finally closes the
            // connection, and a DataSet holds its rows in memory, so it stays usable after the
            // close.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：查询代理的方法
        ///参数： KeyValue ArrayList 
        ///返回： DataSet 
        /// </summary>
        /// <param name="KeyValue">参数传入主键值 </param>
        /// <returns> 查询返回的结果集 </returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Same as the single-key overload, except that the whole ArrayList of key values goes
            // to the DAO overload that takes a list.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：树结构查询，得到科室树和住院树的数据，此用于科室浏览
        ///参数： DataSet    dsInHos、dsOffice，为out型参数，outer结构数据，
        ///参数：string Operator, string OperatorOffice登陆员工，员工科室，
        ///参数：bool Operation, bool  YJ 手术权限、医师权限
        /// </summary>
        /// <param name="dsInHos">住院树 </param>
        /// <param name="dsOffice">科室树 </param>
        /// <param name="Operator">登录人员 </param>
        /// <param name="OperatorOffice">操作人员科室 </param>
        /// <param name="Operation">手术权限 </param>
        /// <param name="YJ">医师权限 </param>
        public void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice, string Operator, string OperatorOffice,
            bool Operation, bool YJ)
        {
            // The DAO fills both out DataSets. If it throws, the caller receives the
            // LogonException instead of the out values.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                inHosChargeDetaildao.GetTreeDs(out dsInHos, out dsOffice, Operator, OperatorOffice, Operation, YJ);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 作用：修改预记帐信息。
        ///参数： entityData 预记帐实体
        /// only update offset field or accountstatus field
        /// </summary>
        /// <param name="entityData">预记帐信息 </param>
        public void _updateEntity(DataSet entityData)
        {
            // Same transaction pattern as updateEntity; which columns change is decided by the
            // DAO's _updateEntity.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //申明事务，以便修改预记帐表和其它表。
            SingleTransaction transaction = new SingleTransaction(data);
            //开始事务
            transaction.Begin();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                inHosChargeDetailDAO._updateEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 作用：在调用方的连接中插入住院明细帐记录。
        ///参数： data 数据库访问接口，detailAccountData  住院明细帐实体实例。
        /// 返回： 住院明细帐。
        /// </summary>
        public DataSet insertEntityOperation(IDataAccess data, DataSet detailAccountData)
        {
            // Works on the caller's connection. It opens, commits, rolls back and closes nothing,
            // so the caller must own the transaction and roll it back when this method throws.
            DateTime currentDateTime = DateTime.Now;
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(data);

                //更新预记帐的单据号;
                UpdateInvoiceID(data, detailAccountData, 1);

                ///更新预记帐的明细帐号;
                UpdateDetailAccountID(data, detailAccountData);
                //更新预记帐的住院号和日期;
                decimal tot_money = new decimal(0);
                // Unlike insertEntity, this path has no drug-row handling: the two-argument
                // UpdateDetailAccountID only renumbers, and tot_money adds each MONEY without
                // rounding.
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["OPERATEDATE"] = currentDateTime;
                    dr["OCCURDATE"] = currentDateTime;
                    dr.EndEdit();
                    tot_money += Convert.ToDecimal(dr["MONEY"]);
                }

                //更新病人档案信息
                int rightUpdate = inHosRecordDAO.UpdateInHosMoney(detailAccountData.Tables[0].Rows[0]["INHOSID"].ToString().Trim(),
                    detailAccountData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim(), tot_money);
                // The patient total is updated before the detail insert, the reverse of
                // insertEntity's order; if the insert fails, the new total stays unless the caller
                // rolls back. Rows[0] above needs at least one detail row.
                if (rightUpdate <= 0)
                {
                    throw new LogonException("更新病人档案失败！");
                }
                inHosChargeDetailDAO.insertEntity(detailAccountData);
                return detailAccountData;
            }
            catch (System.Exception e)
            {
                // Wrapped but not rolled back here; rolling back is left to the caller that owns
                // the transaction.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 作用：按查询条件查询记录。
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindInHosChargeDataAll(string InHosID, int currentInHosMark)
        {
            // Passes the patient ID and in-hospital mark to the DAO and returns its DataSet
            // unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindInHosChargeDataAll(InHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：更新预记帐的明细帐号.
        ///参数： IDataAccess data, DataSet detailAccountData
        /// </summary>
        /// <param name="data">数据库访问接口 </param>
        /// <param name="detailAccountData">预记帐信息 </param>
        private void UpdateDetailAccountID(IDataAccess data, DataSet detailAccountData)
        {
            // Gives every detail row a fresh ID from GetMaxDetailAccountID for that row's INHOSID.
            // No drug rows are relinked; use the three-argument overload when drug rows must
            // follow the new IDs.
            string detailAccountID = "";
            string oldDetailID = "";
            try
            {
                ///更新预记帐表的返回明细帐号
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    oldDetailID = dr["DETAILACCOUNTID"].ToString();
                    detailAccountID = InHosMaxSerialNo.GetMaxDetailAccountID(data, dr["INHOSID"].ToString());

                    dr.BeginEdit();
                    dr["DETAILACCOUNTID"] = detailAccountID;
                    dr.EndEdit();
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 作用：大临时的单据号的最大号
        ///参数： InHosID 住院号
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns> 大临时499的最大单据号</returns>
        public string GetMaxTemporaryBillID(string InHosID)
        {
            // Opens a connection only for the serial number lookup and returns InHosMaxSerialNo's
            // result as is; no transaction is begun around it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return InHosMaxSerialNo.GetMaxTemporaryBillID(data, InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：联合操作者姓名返回明细DS，later  
        ///参数： startTime明细开始时间 endTime明细结束时间 返回DataSet 
        /// </summary>
        /// <param name="startTime">开始时间 </param>
        /// <param name="endTime">结束时间 </param>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            // Passes the time range to the DAO without checking that startTime precedes endTime.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                return inHosChargeDetailDAO.FindOperatorID(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：联合操作者姓名返回明细DS，分不同时间段
        ///参数： startTime明细开始时间 endTime明细结束时间 返回DataSet 
        /// </summary>
        /// <param name="startTime">开始时间 </param>
        /// <param name="endTime">结束时间 </param>
        public DataSet FindOperatorIDBytime(DateTime startTime, DateTime endTime)
        {
            // Differs from FindOperatorID only in the DAO method called; any split by time period
            // happens in the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                return inHosChargeDetailDAO.FindOperatorIDBytime(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：查询病人预记帐记录。
        ///参数： InHosID住院号。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <param name="CurrentInHosMark">是否在院  </param>
        /// <returns> 返回病人预记帐记录记录结果集 </returns>
        public DataSet GetInHosPatientChargeDetail(string InHosID, int CurrentInHosMark)
        {
            // Returns the DAO's detail rows for one patient and in-hospital mark, using the open,
            // delegate, wrap and close pattern.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetInHosPatientChargeDetail(InHosID, CurrentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's account view for one patient and in-hospital mark. Errors arrive as
        /// LogonException, and the connection is closed on both paths.
        /// </summary>
        public DataSet GetInHosPatientChargeAccount(string InHosID, int CurrentInHosMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetInHosPatientChargeAccount(InHosID, CurrentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：插入一条新的住院明细帐挂帐记录。
        ///参数： detailAccountData  住院明细帐实体,ecipeMedicineData药品处方信息。
        /// </summary>
        public void InsertHang(DataSet detailAccountData, DataSet ecipeMedicineData)
        {
            // Numbers the hang rows before any connection opens: one hang ID for the whole call,
            // with HANGITEMID counting from 0 separately in each table. Example: three detail rows
            // and two drug rows get HANGITEMID 0, 1, 2 and 0, 1 under the same HANGID.
            int i = 0;
            string hangID = string.Empty;
            // GetMaxHangID takes no connection argument, so this ID is fetched outside the
            // transaction opened below.
            hangID = InHosMaxSerialNo.GetMaxHangID();
            foreach (object drs in detailAccountData.Tables[0].Rows)
            {
                DataRow drow = (DataRow)drs;
                drow.BeginEdit();
                drow["HANGID"] = hangID;
                drow["HANGITEMID"] = i;
                // DateTime.Now is read for each row, so rows in one hang can differ slightly in
                // HANGTIME.
                drow["HANGTIME"] = DateTime.Now;
                drow.EndEdit();
                i++;
            }
            i = 0;
            foreach (object drs in ecipeMedicineData.Tables[0].Rows)
            {
                DataRow drow = (DataRow)drs;
                drow.BeginEdit();
                drow["HANGID"] = hangID;
                drow["HANGITEMID"] = i;
                drow["HANGTIME"] = DateTime.Now;
                drow.EndEdit();
                i++;
            }
            // Both tables are inserted in one transaction, so the detail rows and drug rows of a
            // hang are saved together or not at all. insertEntity later passes the HANGID stamped
            // here to DeleteHangData.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
            InHosChargeDetailHangDAO inHosChargeDetailHangDAO = new InHosChargeDetailHangDAO(data);
            InHosLeechdomRecordHangDAO inHosLeechdomRecordHangDAO = new InHosLeechdomRecordHangDAO(data);
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                inHosChargeDetailHangDAO.insertEntity(detailAccountData);
                inHosLeechdomRecordHangDAO.insertEntity(ecipeMedicineData);
                transaction.Commit();
            }
            catch (System.Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据收费明细帐的信息生成收费查询中住院帐房汇总的信息
        ///入参： DataSet  detailAccountData明细帐信息明细 
        ///返回： DataSet  ChargeLedgerData 
        /// </summary>
        /// <param name="detailAccountData">detailAccountData明细帐信息明细</param>
        /// <returns>ChargeLedgerData </returns>
        public DataSet SetFullChargeLedgerData(DataSet detailAccountData)
        {
            try
            {
                // Builds a ledger summary with one output row for each distinct combination of
                // DETAILACCOUNTID, SUMMARY and EXECOFFICE, and MONEY summed within each
                // combination.
                ChargeLedgerData clData = new ChargeLedgerData();

                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    DataRow dr1 = clData.Tables[0].NewRow();
                    // DETAILACCOUNTID becomes ORDERID, the other fields are copied as strings, and
                    // PITCHON starts false on every output row.
                    dr1["ORDERID"] = dr["DETAILACCOUNTID"];
                    dr1["INVOICEID"] = dr["BILLID"].ToString();
                    dr1["SUMMARY"] = dr["SUMMARY"].ToString();
                    dr1["MONEY"] = dr["MONEY"].ToString();
                    dr1["EXECOFFICE"] = dr["EXECOFFICE"].ToString();
                    dr1["PITCHON"] = false;
                    bool flag = false;
                    // A linear search over the rows added so far, in which flag stops further
                    // matches once one is found. Example: two input rows with the same ID, summary
                    // and office and MONEY of 10 and 2.5 give one output row of 12.5, keeping the
                    // first row's INVOICEID.
                    foreach (DataRow dr2 in clData.Tables[0].Rows)
                    {
                        if (!flag)
                        {
                            if ((dr1["SUMMARY"].ToString() == dr2["SUMMARY"].ToString()) && (dr1["EXECOFFICE"].ToString() == dr2["EXECOFFICE"].ToString()) && (dr1["ORDERID"].ToString() == dr2["ORDERID"].ToString()))
                            {
                                dr2.BeginEdit();
                                // Both MONEY values are converted to double before adding, so the
                                // sum is computed in double, not decimal.
                                dr2["MONEY"] = Convert.ToDouble((dr2["MONEY"])) + Convert.ToDouble((dr1["MONEY"]));
                                dr2.EndEdit();
                                flag = true;
                            }
                        }
                    }
                    // With no match, the new row is added and can itself absorb later input rows.
                    if (flag == false)
                    {
                        clData.Tables[0].Rows.Add(dr1);
                        flag = true;
                    }
                }
                return clData;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 作用：根据计算法来生成票据信息
        ///入参：DataSet detailAccountData明细帐信息明细:返回值：一张包含多种票据信息的表格        
        /// </summary>
        /// <param name="detailAccountData">detailAccountData明细帐信息明细</param>
        /// <returns>DataSet 票据信息 </returns>
        public DataSet BuildInvoice(DataSet detailAccountData)
        {
            // With one slot per output row, each distinct BILLID ends up on its own row with its
            // MONEY summed.
            return BuildInvoice(detailAccountData, 1);
        }

        /// <summary>
        /// 作用：根据计算法来生成票据信息
        ///入参：DataSet detailAccountData明细帐信息明细:返回值：一张包含多种票据信息的表格        
        /// </summary>
        /// <param name="detailAccountData">detailAccountData明细帐信息明细</param>
        /// <param name="n">票据数量 </param>
        /// <returns>DataSet 票据信息 </returns>
        public DataSet BuildInvoice(DataSet detailAccountData, int n)
        {
            string sql = string.Empty;
            try
            {
                //生成一个以"BuildInvoice"为名称的DataTable,用于存储生成一个发票信息;
                DataTable builddata = new DataTable("BuildInvoice");

                DataColumn dataColumn;
                //生成新的列明细帐号{n}，该列的数据类型为string型;
                for (int i = 1; i <= n; i++)
                {
                    // For each slot i from 1 to n, five columns are added with the suffix i: four
                    // string columns and the amount as double. With n = 2 the table has ten
                    // columns, ending with 金额2.
                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "明细帐号" + i;
                    builddata.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "单据号" + i;
                    builddata.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "摘要" + i;
                    builddata.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "执行科室" + i;
                    builddata.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Double");
                    dataColumn.ColumnName = "金额" + i;
                    builddata.Columns.Add(dataColumn);
                }

                DataRow builddatarow;
                // k is recomputed for each output row as the first free slot of that row.
                int k = 1;
                bool flag;

                string execOffice = "";
                string summry = "";
                string billId = "";
                // Each detail row either adds to a slot that already has its BILLID, fills the
                // first empty slot of an output row, or starts a new output row in slot 1.
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    flag = false;
                    execOffice = dr["EXECOFFICE"].ToString();
                    summry = dr["SUMMARY"].ToString();
                    billId = dr["BILLID"].ToString();
                    foreach (DataRow dr1 in builddata.Rows)
                    {
                        for (int i = 1; i <= n; i++)
                        {
                            // A slot with the same BILLID takes this row's MONEY as an addition,
                            // and flag then prevents the row from also filling a free slot.
                            if (dr1["单据号" + i].ToString() == billId)
                            {
                                dr1["金额" + i] = Convert.ToDouble(dr1["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            k = 1;
                            // A slot counts as empty while its bill column is DBNull. Slots are
                            // filled from 1 upward, so the first DBNull is where this detail goes,
                            // and k > n means the output row is full.
                            while (k <= n && dr1["单据号" + k] != DBNull.Value)
                            {
                                k++;
                            }
                            if (k <= n)
                            {
                                dr1.BeginEdit();
                                dr1["明细帐号" + k] = dr["DETAILACCOUNTID"];
                                dr1["单据号" + k] = dr["BILLID"];
                                dr1["摘要" + k] = dr["SUMMARY"];
                                dr1["执行科室" + k] = dr["EXECOFFICE"];
                                dr1["金额" + k] = dr["MONEY"];
                                dr1.EndEdit();
                                flag = true;
                            }
                        }
                    }
                    // When no output row matched or had a free slot, a new row starts with this
                    // detail in slot 1. Example with n = 2 and bills A 10, B 5, A 3, C 7: row one
                    // takes A, then B in slot 2, then A grows to 13; C finds row one full and
                    // starts row two.
                    if (!flag)
                    {
                        builddatarow = builddata.NewRow();
                        builddatarow["明细帐号1"] = dr["DETAILACCOUNTID"];
                        builddatarow["单据号1"] = dr["BILLID"];
                        builddatarow["摘要1"] = dr["SUMMARY"];
                        builddatarow["执行科室1"] = dr["EXECOFFICE"];
                        builddatarow["金额1"] = dr["MONEY"];
                        builddata.Rows.Add(builddatarow);
                    }
                }
                // Wraps the built table in a new DataSet for the caller; nothing is written to the
                // database.
                DataSet dsReturn = new DataSet();
                dsReturn.Tables.Add(builddata);
                return dsReturn;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 作用：计算时间段中一次性使用物品的费用。
        ///参数： string InHosID, string ItemID, DateTime dt。
        /// </summary>
        public decimal RollFeeMoney(string InHosID, string ItemID, DateTime dt)
        {
            // Passes the patient ID, item ID and time to the DAO and returns its decimal amount
            // unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.RollFeeMoney(InHosID, ItemID, dt);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：计算时间段内可以滚费的总份数和总费用。
        ///参数： string InHosID, DateTime endTime
        /// </summary>
        public Double CalcChargeByTime(string InHosID, DateTime endTime)
        {
            // Returns the DAO's double result for the patient up to endTime; no rounding or
            // conversion is applied here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.CalcChargeByTime(InHosID, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：账户计算是否可以滚费
        ///参数： string InHosID, int currentInHosMark
        /// </summary>
        public int AccountRollFee(string InHosID, int CurrentInHosMark)
        {
            // Returns the DAO's integer result for the patient and in-hospital mark; its meaning
            // is defined by the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.AccountRollFee(InHosID, CurrentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 得到医师划价处方单的信息
        /// </summary>
        /// <param name="ecipeNum">划价号</param>
        public DataSet GetNotChargeEcipeInfo(string ecipeNum)
        {
            // The same DAO call insertEntity uses for its prescription check. An empty first table
            // is what insertEntity treats as a number that was already used.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO EcipeDAO = new LeechdomEcipeInfoDAO(data);
                return EcipeDAO.GetNotChargeEcipeInfo(ecipeNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Reads through UsersDAO instead of the charge-detail DAO, on its own short-lived
        /// connection.
        /// </summary>
        public decimal GetUserPledgeMoney(string UsersName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                UsersDAO userdao = new UsersDAO(data);
                return userdao.GetUserPledgeMoney(UsersName);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #region 医生站开医生费用

        /// <summary>
        /// 作用：得到医师费用查询数据
        /// </summary>
        /// <param name="OperatorID">操作员ID </param>
        /// <param name="Number">数目 </param>
        /// <returns> 医师费用查询数据 </returns>
        public DataSet QueryOperatorCharge(string OperatorID, string Number)
        {
            // Number is passed through as a string; any limit it places on the result is applied
            // by the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                return inHosChargeDetailDAO.QueryOperatorCharge(OperatorID, Number);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        /// <summary>
        /// 作用：根据查询条件查询记录。
        ///他人调用：查询医嘱费用及其它费用
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindInHosChargeData(string InHosID, int currentInHosMark)
        {
            // Passes the patient ID and in-hospital mark to the DAO's FindInHosChargeData and
            // returns its DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindInHosChargeData(InHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据查询条件查询记录。
        /// 调用者：查询费用明细  账单查询 收费明细(出院患者可查出账单流水号，据此可查询账单流水清单) 
        ///参数： inHosId 住院号。
        /// </summary>
        /// <param name="inHosId">住院号 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindChargeInfo(string inHosId, string detailId, int currentInHosMark,int cancelMark)
        {
            // All four arguments, including the cancel mark, go to the DAO unchanged; no filtering
            // happens in this layer.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindChargeInfo(inHosId, detailId, currentInHosMark, cancelMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询医保费用明细，手册用。
        ///参数： inHosID 住院号。
        /// </summary>
        /// <param name="inHosID">住院号 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet getMedicareChargeInfo(string inHosID, int currentInHosMark)
        {
            // Returns the DAO's medicare detail rows for one patient and in-hospital mark.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.getMedicareChargeInfo(inHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询医保费用明细，医保手工上传住院患者费用明细用。
        ///参数： inHosID 住院号。
        /// </summary>
        /// <param name="inHosID">住院号 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet getMedicareChargeInfoMerge(string inHosID, int currentInHosMark)
        {
            // Like getMedicareChargeInfo but calls the DAO's merged variant; any merging happens
            // in the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.getMedicareChargeInfoMerge(inHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件医保流水号字段的信息。
        ///参数： CHECKID 医保登记表。
        /// </summary>
        /// <param name="CHECKID">医保登记表  </param>
        /// <returns> 医保流水号信息 </returns>
        public DataSet getInfoByCheckID(string CHECKID)
        {
            // Looks rows up by the given check ID through the DAO and returns them as a DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.getInfoByCheckID(CHECKID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询数据。
        ///参数： inhosID 住院号，inhosRebateID 结算号。
        /// </summary>
        /// <param name="inhosID">住院号 </param>
        /// <param name="inhosRebateID">结算号 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet getChargeDetailByLeechdom(string inhosID, string inhosRebateID)
        {
            // Passes the patient ID and settlement ID to the DAO and returns its rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.getChargeDetailByLeechdom(inhosID, inhosRebateID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据查询条件查询记录。
        /// </summary>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet InAndLeaveHosChargeDetailByChargeItem(string officeID, string startTime, string endTime, string type, string itemID)
        {
            // The time bounds arrive as strings and are passed on without parsing, so their format
            // is whatever the DAO expects.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.InAndLeaveHosChargeDetailByChargeItem(officeID, startTime, endTime, type, itemID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 在院病人费用明细查询。
        /// 调用者：有多个查询界面调用
        /// 调用前提：只能调用InHosID
        ///参数： InHosID 住院号。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <returns> 返回病人预记帐记录记录结果集 </returns>
        public DataSet GetPatientChargeAccountByInHosID(string InHosID)
        {
            // Single-argument lookup by patient ID; the overload further down adds a time range.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientChargeAccountByInHosID(InHosID);
            }
            catch (System.Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 出院病人费用明细查询。
        /// 调用者：预结费用查询(费用统计费用明细查询) 病人账单费用查询
        /// 参数： InHosID 住院号。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <returns> 返回病人预记帐记录记录结果集 </returns>
        public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID)
        {
            // Single-argument lookup for a patient who has left hospital; a later overload adds a
            // time range.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientChargeAccountByLeaveInHosID(InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：得到病人在院天数。
        /// 调用者：门诊账单的控件调用
        ///参数： InHosID 住院号。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <returns>病人在院天数记录结果集 </returns>
        public int GetPatientInHosTimeByInhosID(string InHosID)
        {
            // Returns the DAO's integer result for the patient directly.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientInHosTimeByInhosID(InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 出院病人费用明细查询。
        /// 调用者：查询护士费用支出(费用统计普通病人查询)  病人费用查询(普通病人查询)
        ///参数： InHosID 住院号。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <returns> 返回病人预记帐记录记录结果集 </returns>
        public DataSet GetSomePatientByLeaveInHosID(string InHosID)
        {
            // Passes the patient ID to the DAO's GetSomePatientByLeaveInHosID and returns its
            // DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetSomePatientByLeaveInHosID(InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询记录。
        /// 调用者：查询在院病人费用明细 病人查询 科室浏览
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark)
        {
            // Two-argument form; the four-argument overload below adds startTime and endTime.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindPatientInHosChargeData(InHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询记录。
        /// 调用者：查询在院病人费用明细 变换病人有效科室 病人查询 科室浏览 住院费用浏览
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet GetPatientChargeAccountByInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            // Adds a time range to the one-argument GetPatientChargeAccountByInHosID and passes
            // both bounds to the DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientChargeAccountByInHosID(InHosID, startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询附加信息的费用明细
        /// 调用者：病人账单查询
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            // Time-bounded form of GetPatientChargeAccountByLeaveInHosID, passing the range to the
            // matching DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientChargeAccountByLeaveInHosID(InHosID, startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询记录。
        /// 调用者：查询在院病人费用明细 病人查询 科室浏览
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark, DateTime startTime, DateTime endTime)
        {
            // Time-bounded form of FindPatientInHosChargeData; all four values go to the DAO
            // unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindPatientInHosChargeData(InHosID, currentInHosMark, startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院收费报表的查询
        /// </summary>
        /// <param name="StartTime">开始时间 </param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="sumMoney">各个科室的所有费用的合计 </param>
        /// <returns> 住院收费报表的查询信息</returns>
        public DataSet QuaryInHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime, ref decimal sumMoney)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(data);

                DataSet reportItemData = new DataSet();
                // The report items define the columns: after the leading office column, each
                // trimmed REPORTITEM becomes one decimal column. The item names must be distinct,
                // because DataTable rejects a duplicate column name.
                reportItemData = summaryInfoDAO.GetReportItem();

                DataSet queryData = inHosChargeDetailDAO.QuaryInHosChargeReportItemStatic(StartTime, EndTime);

                DataTable returnDt = new DataTable();

                returnDt.Columns.Add("住院科室", typeof(string));
                foreach (DataRow itemRow in reportItemData.Tables[0].Rows)
                {
                    returnDt.Columns.Add(itemRow["REPORTITEM"].ToString().Trim(), typeof(decimal));
                }

                //把出来的数据写入表中
                DataRow[] findRow;
                DataRow dr;
                DataRow dr1;
                // Each query row fills one cell. The office row is found or created by
                // BILLOFOFFICE, and the column named by the row's REPORTITEM receives MONEY; that
                // name must match a column built above. Cells that no query row fills stay DBNull.
                foreach (DataRow itemRow in queryData.Tables[0].Rows)
                {
                    findRow = returnDt.Select("住院科室 = '" + itemRow["BILLOFOFFICE"].ToString() + "'");
                    if (findRow.Length == 0)
                    {
                        dr = returnDt.NewRow();

                        dr["住院科室"] = itemRow["BILLOFOFFICE"];
                        dr[itemRow["REPORTITEM"].ToString()] = itemRow["MONEY"];

                        returnDt.Rows.Add(dr);
                    }
                    else
                    {
                        dr1 = findRow[0];
                        dr1.BeginEdit();
                        // The cell value is assigned, not added to, so a second query row for the
                        // same office and item replaces the first in the table, while both still
                        // count toward sumMoney.
                        dr1[itemRow["REPORTITEM"].ToString()] = itemRow["MONEY"];
                        dr1.EndEdit();
                    }
                    // sumMoney is a ref parameter and is increased, never reset. A caller passing
                    // 0 with query rows of 100 and 50 gets 150 back, and a non-zero starting value
                    // stays in the total.
                    sumMoney = sumMoney + Convert.ToDecimal(itemRow["MONEY"]);
                }
                DataSet dsReturn = new DataSet();
                dsReturn.Tables.Add(returnDt);
                return dsReturn;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院发药患者统计报表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>住院发药患者统计报表</returns>
        public DataSet QuaryDrugstoreMoney(DateTime startTime, DateTime endTime)
        {
            // Returns the DAO's report rows for the time range without reshaping them.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDAO.QuaryDrugstoreMoney(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 结算冲账统计表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>结算冲账统计表</returns>
        public DataSet QuaryStrikeBalance(DateTime startTime, DateTime endTime)
        {
            // Passes the time range to the DAO's QuaryStrikeBalance and returns its rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDAO.QuaryStrikeBalance(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 药品每天发药统计表的查询
        /// </summary>
        /// <param name="statDateTime">统计日期</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns>药品每天发药统计表</returns>
        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            // Passes the statistics date and pharmacy ID to the DAO and returns its rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDAO.FindDaySaleStatReportInfo(statDateTime, pharmacyId);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询截止时间点的总费用
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">是在院否在院标志</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>decimal查询截止时间点的总费用</returns>
        public decimal FindTotalMoneyByEndTime(string InHosID, int CurrentInHosMark,DateTime endTime)
        {
            // Returns the DAO's decimal total for the patient up to endTime, as computed there.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open(); 
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                return inHosChargeDetailDAO.FindTotalMoneyByEndTime(InHosID, CurrentInHosMark,endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院收费的取药统计报表的查询
        /// </summary>
        /// <param name="statDateTime">统计日期 </param>
        /// <param name="execOfficeID">执行科室</param>
        /// <returns> 住院收费的取药统计报表的查询信息</returns>
        public DataSet QuaryChargeReturnInfo(DateTime statDateTime, string execOfficeID)
        {
            // Passes the statistics date and executing office ID to the DAO and returns its rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDAO.QuaryChargeReturnInfo(statDateTime, execOfficeID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据查询条件查询记录。
        /// </summary>
        /// <param name="operatorDate">记账时间  </param>
        /// <param name="operID">操作员ID </param>
        /// <param name="officeID">科室ID </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindBarCode(DateTime operatorDate, string operID, string officeID)
        {
            // Passes the accounting time, operator and office to the DAO's FindBarCode and returns
            // its rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindBarCode(operatorDate, operID, officeID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据处方号查询item
        /// </summary>
        /// <param name="ecip">处方号</param>
        /// <returns>item</returns>
        public DataSet FindItemByEcipenum(string ecip)
        {
            // Looks items up by prescription number through the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindItemByEcipenum(ecip);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院发药患者统计报表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>住院发药患者统计报表</returns>
        public DataSet QuaryDrugstoreMoneyByTempTable(DateTime startTime, DateTime endTime)
        {
            // Same arguments as QuaryDrugstoreMoney but calls the DAO's temp-table variant.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDAO.QuaryDrugstoreMoneyByTempTable(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据查询条件查询记录。
        /// </summary>
        /// <param name="InHosID">住院号  </param>
        /// <param name="officeID">科室ID </param>
        /// <param name="operateDate">记账时间 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindBarCodeByInHosID(string InHosID, string officeID, DateTime operateDate)
        {
            // Per-patient form of FindBarCode: patient ID, office and accounting time go to the
            // DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindBarCodeByInHosID(InHosID, officeID, operateDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：逐条更新明细帐的记账标志。
        /// </summary>
        /// <param name="inHosChargeDetailData">住院明细帐信息 </param>
        public void UpdateEscapechargemark(DataSet inHosChargeDetailData)
        {
            // All rows are updated in one transaction, so if any row fails, the updates already
            // made for earlier rows are rolled back too.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                foreach (DataRow dataRow in inHosChargeDetailData.Tables[0].Rows)
                {
                    InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                    // Each row supplies INHOSID, its CURRENTINHOSMARK parsed by Convert.ToInt32
                    // from its string form, and DETAILACCOUNTID. A non-numeric mark throws, which
                    // rolls back the whole batch.
                    inHosChargeDetaildao.UpdateEscapechargemark(dataRow["INHOSID"].ToString(),
                        Convert.ToInt32(dataRow["CURRENTINHOSMARK"].ToString()), dataRow["DETAILACCOUNTID"].ToString());
                }
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                // Rethrown as a plain Exception carrying only the message, unlike the
                // LogonException used elsewhere in this class, so callers catching LogonException
                // do not catch this one.
                throw new Exception(ex.Message);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据条件查询数据。手册用
        ///参数： inhosid 住院号。
        /// currentmark,取哪些报表对照对象 0护理报表,1手册报表
        /// </summary>
        /// <param name="inhosid">住院号 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet GetLOutOfHospitalReportData(string inhosid, int currentmark,string rebateid)
        {
            // currentmark and rebateid are passed through to the DAO with the patient ID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetLOutOfHospitalReportData(inhosid, currentmark, rebateid);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：医药费用明细账
        /// </summary>
        /// <param name="feeType">费用类型：药品或是所以药费用</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>住院和静脉药产品费用-药品</returns>
        public DataSet MedicineSpendDetailSum(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            // Passes the fee type, patient ID and date range to the DAO's summary query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.MedicineSpendDetailSum(feeType, inHosID, startDate, endDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：医药费用明细账
        /// </summary>
        /// <param name="feeType">费用类型：药品或是所以药费用</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>住院和静脉药明细表-药品</returns>
        public DataSet MedicineSpendDetailDetail(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            // Detail-level counterpart of MedicineSpendDetailSum, with the same arguments.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.MedicineSpendDetailDetail(feeType, inHosID, startDate, endDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：医药费用明细账
        /// </summary>
        /// <param name="feeType">费用类型：药品或是所以药费用</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">查询在院还是出院病人：在院还是出院</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>住院药品费用-药品</returns>
        public DataSet MedicineOutSpendDetailSum(string feeType, string inHosID, string currentInHosMark, DateTime startDate, DateTime endDate)
        {
            // Like MedicineSpendDetailSum but also passes the in-hospital mark as a string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.MedicineOutSpendDetailSum(feeType, inHosID, currentInHosMark, startDate, endDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：医药费用明细账
        /// </summary>
        /// <param name="feeType">费用类型：药品或是所以药费用</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">查询在院还是出院病人：在院还是出院</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>住院药品费用明细表-药品</returns>
        public DataSet MedicineOutSpendDetailDetail(string feeType, string inHosID, string currentInHosMark, DateTime startDate, DateTime endDate)
        {
            // Detail-level counterpart of MedicineOutSpendDetailSum, with the same five arguments.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.MedicineOutSpendDetailDetail(feeType, inHosID, currentInHosMark, startDate, endDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：取上传明细
        /// </summary>
        /// <param name="uploadTime">上传时间</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">是否在院标志</param>
        /// <param name="medicareType">医保类型:0市医保1省医保</param>
        /// <returns>上传明细</returns>
        public DataSet FindNoUploadDetail(DateTime uploadTime, string inHosID, int currentInHosMark, int medicareType)
        {
            // Passes the upload time, patient, in-hospital mark and medicare type to the DAO and
            // returns the rows it selects.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindNoUploadDetail(uploadTime, inHosID, currentInHosMark, medicareType);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：修改交易号,上传时间
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">是否在院标志</param>
        /// <param name="detailAccountID">明细帐号</param>
        /// <param name="cancelMark">取消标志：0未取消；1已取消</param>
        /// <param name="transNumber">交易号</param>
        /// <param name="upLoadTime">上传时间</param>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark,
            string detailAccountID, int cancelMark, string transNumber, string upLoadTime)
        {
            // Writes without beginning a transaction, unlike the other update methods here, so the
            // DAO call runs directly on the open connection. upLoadTime is passed on as a string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                inHosChargeDetaildao.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID,
                        cancelMark, transNumber, upLoadTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：修改交易号,上传时间
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">是否在院标志</param>
        /// <param name="detailAccountID">明细帐号</param>
        /// <param name="cancelMark">取消标志：0未取消；1已取消</param>
        /// <param name="transNumber">交易号</param>
        /// <param name="upLoadTime">上传时间</param>
        /// <param name="discountdefray">优惠支付金额</param>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark,
            string detailAccountID, int cancelMark, string transNumber, string upLoadTime, decimal discountdefray)
        {
            // Same as the overload above, with discountdefray also passed to the DAO; this
            // overload also begins no transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                inHosChargeDetaildao.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID,
                        cancelMark, transNumber, upLoadTime, discountdefray);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：取上传明细
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="medicareType">医保类型:0市医保1省医保</param>
        /// <param name="upLoadNumber">上传次数</param>
        /// <returns>上传明细</returns>
        public DataSet FindNoUploadDetail(string inHosID, int medicareType, int upLoadNumber)
        {
            // Overload keyed by patient, medicare type and upload count instead of an upload time.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindNoUploadDetail(inHosID, medicareType, upLoadNumber);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 作用：取医保预结算用的明细
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns>预结算明细</returns>
        public DataSet GetDetailForMIPreBalance(string inHosID)
        {
            // Returns the DAO's rows for one patient without any further filtering.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetDetailForMIPreBalance(inHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：得到用血统计情况
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosOffice">患者所属科室</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">截至时间</param>
        /// <returns>血液统计报表的信息</returns>
        public DataSet GetBioodBankData(string inHosID, string inHosOffice, DateTime startDate, DateTime endDate)
        {
            // Passes the patient, office and date range to the DAO and returns its statistics
            // rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetBioodBankData(inHosID, inHosOffice, startDate, endDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改记账标志
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="currentInHosMark"></param>
        /// <param name="detailaccountid">住院药品明细号</param>
        public DataSet ChangeEscapechargemark(string inHosid, int currentInHosMark, string detailaccountid, bool isUpdate, string patientState)
        {
            // Unlike most write methods here, returns the DataSet the DAO produces. It is captured
            // inside the transaction and returned only after Commit succeeds; on failure the
            // caller gets a LogonException and nothing is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                DataSet outputData = null;
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                outputData = inHosChargeDetaildao.ChangeEscapechargemark(inHosid, currentInHosMark, detailaccountid, isUpdate, patientState);
                transaction.Commit();
                return outputData;
            }
            catch (System.Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按明细来合并
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">是否在院</param>
        /// <returns>住院费用DataSet</returns>
        public DataSet FindInHosCharge(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            // All five arguments go to the DAO, which does the merging; this layer only manages
            // the connection and wraps errors.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //创建住院费用明细实体DAO
                InHosChargeDetailDAO inHosChargeDetailDao = new InHosChargeDetailDAO(data);

                //获得经合并后的住院费用DataSet
                return inHosChargeDetailDao.FindInHosCharge(inHosID, currentInHosMark, parentNo, childNo,
                    patientState);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Same as FindInHosCharge except that it calls the DAO's FindInHosCharge_MotherID.
        /// </summary>
        public DataSet FindInHosCharge_MotherID(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //创建住院费用明细实体DAO
                InHosChargeDetailDAO inHosChargeDetailDao = new InHosChargeDetailDAO(data);

                //获得经合并后的住院费用DataSet
                return inHosChargeDetailDao.FindInHosCharge_MotherID(inHosID, currentInHosMark, parentNo, childNo,
                    patientState);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 执行科室收费统计
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">是否在院</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>执行科室收费统计DataSet</returns>
        public DataSet FindMedExecOfficeCharge(string inHosID, int currentInHosMark, int inhosState,
            string startTime, string endTime, string StatType)
        {
            // Passes the six filter values to the DAO; startTime and endTime stay strings here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //创建住院费用明细实体DAO
                InHosChargeDetailDAO inHosChargeDetailDao = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDao.FindMedExecOfficeCharge(inHosID, currentInHosMark, inhosState, startTime, endTime, StatType);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Passes the patient ID and mark to the DAO's FindByCostLongAndTemp and returns its rows.
        /// </summary>
        public DataSet FindByCostLongAndTemp(string inhosid, int mark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //创建住院费用明细实体DAO
                InHosChargeDetailDAO inHosChargeDetailDao = new InHosChargeDetailDAO(data);

                return inHosChargeDetailDao.FindByCostLongAndTemp(inhosid, mark);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据查询条件查询记录。
        /// 调用者：查询病人费用  账单查询 收费明细(出院患者可查出账单流水号，据此可查询账单流水清单) 
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark)
        {
            // Two-argument form; the overload below adds a date string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindInHosChargeDataNotUp(InHosID, currentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 作用：根据查询条件查询记录。
        /// 调用者：查询病人费用  账单查询 收费明细(出院患者可查出账单流水号，据此可查询账单流水清单) 
        ///参数： InHosID 住院明细帐实体主键值。
        /// </summary>
        /// <param name="InHosID">住院明细账信息 </param>
        /// <returns> 返回住院明细帐记录结果集 </returns>
        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark, string dateTime)
        {
            // Adds a date string to the query above, passed to the DAO without parsing.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.FindInHosChargeDataNotUp(InHosID, currentInHosMark,dateTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's detail account information for one patient and in-hospital mark, using
        /// the same open, delegate, wrap and close pattern.
        /// </summary>
        public DataSet GetPatientDetailAccountInfo(string inhosid,int inhoscurrentmark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosChargeDetailDAO inHosChargeDetaildao = new InHosChargeDetailDAO(data);
                return inHosChargeDetaildao.GetPatientDetailAccountInfo(inhosid, inhoscurrentmark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
