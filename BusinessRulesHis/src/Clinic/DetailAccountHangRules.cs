/*
 * Business layer for hang records of outpatient charges. InsertHang stamps one new hang id, item
 * numbers and a time on detail, medicine and patient rows. It then assigns invoice numbers through
 * UpdateHangInvoiceID and inserts all three sets in one transaction. FreeTransferCharge moves the
 * free-charge hang rows into the regular detail and medicine tables under a new patient row,
 * diagnose id and invoice id, checks stock, updates the hang state, and builds the print table
 * with BuildInvoice before committing. The remaining methods are one-call wrappers around
 * DetailAccountHangDAO on a fresh connection, rethrowing failures as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Clinic;
using EntityDAO.His.Common;
using EntityData.His.Clinic;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using EntityData.His.Common;
namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// DetailAccountHangRules 的摘要说明。
    /// </summary>
    public class DetailAccountHangRules
    {
        public DetailAccountHangRules()
        {
        }
        /// <summary>
        /// 挂号信息保存
        /// </summary>
        public void InsertHang(DataSet detailAccountData, DataSet ecipeMedicineData, DataSet PatientData, ref string hangId)
        {
            // i numbers the detail rows and j the medicine rows independently, so HANGITEMID
            // starts at 1 in both tables.
            int i = 1;
            int j = 1;

            // The hang id is obtained before the connection and transaction below exist. Every row
            // of all three DataSets shares it.
            hangId = MaxOrder.GetMaxHangID();

            foreach (DataRow row in detailAccountData.Tables[0].Rows)
            {
                row.BeginEdit();
                row["HANGID"] = hangId;
                row["HANGITEMID"] = i;
                // DateTime.Now is read once per row, so HANGTIME can differ slightly from row to
                // row.
                row["HANGTIME"] = DateTime.Now;
                row.EndEdit();
                i++;
            }

            foreach (DataRow row in ecipeMedicineData.Tables[0].Rows)
            {
                row.BeginEdit();
                row["HANGID"] = hangId;
                row["HANGITEMID"] = j;
                row["HANGTIME"] = DateTime.Now;
                row.EndEdit();
                j++;
            }

            // Patient rows get the hang id and time but no item number.
            foreach (DataRow row in PatientData.Tables[0].Rows)
            {
                row.BeginEdit();
                row["HANGID"] = hangId;
                row["HANGTIME"] = DateTime.Now;
                row.EndEdit();
            }

            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                DetailAccountHangDAO detailDAO = new DetailAccountHangDAO(pAccess);
                EcipeMedicineHangDAO ecipeDAO = new EcipeMedicineHangDAO(pAccess);
                PatientInfoHangDAO patientDAO = new PatientInfoHangDAO(pAccess);
                // The config value becomes n for UpdateHangInvoiceID. Convert.ToInt32 throws on a
                // non-numeric value, and the catch turns that into a rollback.
                int number = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);             
                // This runs before the inserts because it writes CARDID and PITCHON into the
                // detail rows that detailDAO then saves. It draws invoice ids on this same
                // connection.
                UpdateHangInvoiceID(pAccess, detailAccountData, number);

                // Detail, medicine and patient rows are inserted in that order inside one
                // transaction, so a failure in any of them undoes the others.
                detailDAO.insertEntity(detailAccountData);
                ecipeDAO.insertEntity(ecipeMedicineData);
                patientDAO.insertEntity(PatientData);

                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 更改发票号
        /// </summary>
        private void UpdateHangInvoiceID(IDataAccess data, DataSet detailAccountData,int  n)
        {
            // i counts how many detail-account groups have received the current invoice id; when
            // it reaches n, a new id is fetched. Example with n = 2 and uncancelled rows A, B, C
            // that have different DETAILACCOUNTID values: A and B get the first id and i becomes
            // 2. C then triggers a fetch, gets the second id, and i ends at 1.
            int i = 0;
            try
            {
                string invoiceId = string.Empty;               

                // The first id is fetched only when the table has at least one row, so an empty
                // table makes no id call.
                if (detailAccountData.Tables[0].Rows.Count > 0)
                {
                    invoiceId = MaxOrder.GetHangInvoiceID(data);                 
                }

                // Select returns a fixed array of the rows with CANCELMARK 0, taken before any
                // edits. Cancelled rows keep their CARDID and PITCHON untouched.
                foreach (DataRow dr in detailAccountData.Tables[0].Select("CANCELMARK = 0"))
                {
                    string detailAccountId = dr["DETAILACCOUNTID"].ToString();
                    // Rows already marked PITCHON are skipped. That includes rows that came in
                    // marked and rows just marked by the inner loop below, so each detail-account
                    // group counts once toward n.
                    if (!Convert.ToBoolean(dr["PITCHON"]))
                    {
                        if (i == n)
                        {
                            invoiceId = MaxOrder.GetHangInvoiceID(data);
                            i = 0;
                        }
                        dr.BeginEdit();
                        dr["CARDID"] = invoiceId;
                        dr["PITCHON"] = true;
                        dr.EndEdit();

                        // Every other unmarked, uncancelled row with the same DETAILACCOUNTID gets
                        // the same invoice id, so one detail account is never split across two
                        // invoice ids.
                        foreach (DataRow dr1 in detailAccountData.Tables[0].Select("DETAILACCOUNTID = '" + detailAccountId + "' AND CANCELMARK = 0 AND PITCHON = false"))
                        {
                            dr1.BeginEdit();
                            dr1["CARDID"] = invoiceId;
                            dr1["PITCHON"] = true;
                            dr1.EndEdit();
                        }

                        // i rises once per group, after the group's rows are all stamped, not once
                        // per row.
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改详细帐本项目信息
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                // Same shape as the other writes: one transaction around a single DAO call,
                // committed only if it returns normally.
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                dao.updateEntity(entityData);
                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }

        /// <summary>
        /// 删除详细帐本项目信息
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // The whole DataSet goes to one DAO call inside the transaction, so a failure
                // anywhere rolls back every delete made through pAccess in this call.
                dao.deleteEntity(entityData);
                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 通过关键字查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();
            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // The returned DataSet is held in memory and stays usable after the connection is
                // closed in finally.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 复合主键查询成员对象
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();
            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // Composite-key overload. The ArrayList holds the key parts and is passed to the
                // DAO unchanged.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }

        /// <summary>
        /// 为明细帐补充项目信息
        /// </summary>
        public DataSet SetFullDetailAccountData(string hangId)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();
            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // Read-only lookup of the detail rows for one hang id, so no transaction is
                // opened.
                return dao.SetFullDetailAccountData(hangId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 免费统计
        /// </summary>
        public DataSet FreeOfChargeStatic(DateTime startDate, DateTime endDate)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // The date range is passed through unchanged; how the bounds are applied lives in
                // the DAO.
                return dao.FreeOfChargeStatic(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 收费信息
        /// </summary>
        public DataSet HangInfoQuary(DateTime startDate, DateTime endDate)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // Same read-only pattern as FreeOfChargeStatic, over the same kind of date range.
                return dao.HangInfoQuary(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 免费收费
        /// </summary>
        public DataSet FreeChargeQuary()
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // This query takes no parameters. Its result depends only on the data at the time
                // of the call.
                return dao.FreeChargeQuary();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }

        public DataSet FreeChargeSumQuary()
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                DetailAccountHangDAO dao = new DetailAccountHangDAO(pAccess);

                // This same summed query is also what FreeTransferCharge reads, there inside its
                // own transaction.
                return dao.FreeChargeSumQuary();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }

        public DataSet FreeTransferCharge(string OperatorID)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            // The transaction object is created here, but Begin is deferred until all the DAOs are
            // built. The catch calls Rollback in either case.
            SingleTransaction s = new SingleTransaction(pAccess);

            try
            {
                int newCount = 0;
                DateTime operateDate = DateTime.Now;
                decimal leechdomAmount = 0;
                decimal unitPrice = 0;
                UnitToPack unitToPack = new UnitToPack();
                // This flag is set after the first detail row with ITEMID "01" is processed. The
                // same medicine rows are revisited for every such detail row, so the flag stops
                // package quantities from being converted a second time.
                bool medicineConverted = false;

                CountDrugstoreDAO countDAO = new CountDrugstoreDAO(pAccess);

                PatientInfoData patientInfoData = new PatientInfoData();
                PatientInfoDAO patientInfoDAO = new PatientInfoDAO(pAccess);

                DetailAccountData detailAccountData = new DetailAccountData();
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(pAccess);

                DetailAccountHangDAO detailAccountHangDAO = new DetailAccountHangDAO(pAccess);

                EcipeMedicineData ecipeMedicineData = new EcipeMedicineData();
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(pAccess);
                EcipeMedicineHangDAO ecipeMedicineHangDAO = new EcipeMedicineHangDAO(pAccess);
                s.Begin();

                string diagnoseId = MaxOrder.GetMaxDiagnoseID(pAccess);
                // Both ids are drawn on the transaction's connection after Begin. Every row
                // written below shares them: one patient, one diagnose id, one invoice id.
                string invoiceId = MaxOrder.GetMaxInvoiceID(pAccess, OperatorID, "门诊发票", false, ref newCount);

                #region 病人信息

                // One patient row with a fixed name stands for the whole transfer. It is saved
                // before the detail rows that carry its diagnose id.
                DataRow newPatientRow = patientInfoData.Tables[0].NewRow();
                newPatientRow["PATIENTNAME"] = "市委五大班子";
                newPatientRow["DIAGNOSEID"] = diagnoseId;
                newPatientRow["ACCESSIONTIME"] = operateDate;
                patientInfoData.Tables[0].Rows.Add(newPatientRow);

                patientInfoDAO.insertEntity(patientInfoData);
                #endregion

                #region 明细帐

                // The summed free-charge rows are cast to DetailAccountData and later inserted
                // through DetailAccountDAO. A result of any other DataSet type fails the cast and
                // rolls back the patient insert.
                detailAccountData = (DetailAccountData)detailAccountHangDAO.FreeChargeSumQuary();               

                ecipeMedicineData = (EcipeMedicineData)ecipeMedicineHangDAO.FreeChargeEcipeMedicineData();

                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    // Each detail row gets its own new detail account id, fetched per row on this
                    // connection.
                    string detailAccountId = MaxOrder.GetMaxDetailAccountID(pAccess);

                    // Only rows whose trimmed ITEMID is "01" are tied to the medicine rows, and
                    // all medicine rows are attached to such a row. If several exist, each pass
                    // rewrites DETAILACCOUNTID, so the medicine rows end up pointing at the last
                    // one.
                    if (dr["ITEMID"].ToString().Trim() == "01")
                    {
                        foreach (DataRow dr1 in ecipeMedicineData.Tables[0].Rows)
                        {
                            dr1.BeginEdit();
                            dr1["DIAGNOSEID"] = diagnoseId;
                            dr1["DETAILACCOUNTID"] = detailAccountId;
                            dr1["OPERATEDATE"] = operateDate;
                            dr1["OPERATORID"] = OperatorID;
                            leechdomAmount = 0;

                            // Package quantities are converted to base units. Example: UNITPRICE
                            // 50 with CHANGERATIO 10 gives a unit price of 5, while AMOUNT goes
                            // through UnitToPack.GetUnitAmount with the ratio and the amount as a
                            // string. A CHANGERATIO of 0 raises DivideByZeroException and rolls
                            // back the transfer.
                            if (!medicineConverted && dr1["OUTPATIENTUNIT"].ToString().Trim() == "包装")
                            {
                                leechdomAmount = Convert.ToDecimal(unitToPack.GetUnitAmount(Convert.ToInt32(dr1["CHANGERATIO"]), Convert.ToInt32(dr1["AMOUNT"]).ToString()));
                                unitPrice = Convert.ToDecimal(dr1["UNITPRICE"]) / Convert.ToInt32(dr1["CHANGERATIO"]);
                            }
                            else
                            {
                                // Non-package rows keep AMOUNT and UNITPRICE as they are. So does
                                // every row once medicineConverted is set, which means a second
                                // pass reads the already converted values.
                                leechdomAmount = Convert.ToDecimal(dr1["AMOUNT"]);
                                unitPrice = Convert.ToDecimal(dr1["UNITPRICE"]);
                            }
                            dr1["AMOUNT"] = leechdomAmount;
                            dr1["UNITPRICE"] = unitPrice;
                            dr1.EndEdit();

                            // Stock is read per storeroom and medicine number on the same
                            // connection. The first result row is taken, so an empty result throws
                            // and rolls back just as a shortage does.
                            DataSet leechdomAmountData = countDAO.FindLeechdomAmount(dr1["STOREROOMID"].ToString().Trim(), dr1["LEECHDOMNO"].ToString().Trim());

                            // The comparison uses the converted amount. A shortage throws with the
                            // medicine name, and the catch undoes every insert made so far.
                            if (Convert.ToDecimal(leechdomAmountData.Tables[0].Rows[0]["AMOUNT"]) < leechdomAmount)
                            {
                                throw new LogonException(dr1["LEECHDOMNAME"].ToString().Trim() + "库存不足!");
                            }
                        }
                        medicineConverted = true;
                    }
                    // All detail rows share the single invoice id, diagnose id, operate time and
                    // operator.
                    dr.BeginEdit();
                    dr["INVOICEID"] = invoiceId;
                    dr["DETAILACCOUNTID"] = detailAccountId;
                    dr["DIAGNOSEID"] = diagnoseId;
                    dr["OPERATEDATE"] = operateDate;
                    dr["OPERATORID"] = OperatorID;
                    dr.EndEdit();
                }

                // Inserts run only after every stock check has passed: detail rows first, then
                // medicine rows, then the hang-state update, all in the same transaction.
                detailAccountDAO.insertEntity(detailAccountData);

                ecipeMedicineDAO.insertEntity(ecipeMedicineData);

                detailAccountHangDAO.UpdateFreeChargeState();

                #endregion

                // The print table is built before commit, so a failure here rolls back the whole
                // transfer. BuildInvoice runs office lookups on this connection.
                DataSet invoiceData = BuildInvoice(detailAccountData, pAccess);

                s.Commit();

                return invoiceData;
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }

        /// <summary>
        /// Builds a one-table DataSet for printing, with one output row per invoice id, up to five
        /// item slots suffixed 1 to 5, and running payment totals. It clears PITCHON on each row it
        /// prints, so the caller's DataSet is changed.
        /// </summary>
        public DataSet BuildInvoice(DataSet detailAccountData, IDataAccess data )
        {
            // Office names are looked up through this DAO on the caller's connection, which this
            // method leaves open.
            OfficeDAO dao = new OfficeDAO(data);
            string officename = "";
            try
            {
                DataTable table = new DataTable("BuildInvoice");

                //添加单据中需要打印的列名
                DataColumn c;

                #region 清单六联

                // Each of the five passes adds the same set of columns with the pass number
                // appended, so slot 3 holds 发票号3, 金额3 and so on. Money columns default to 0.
                for (int i = 1; i <= 5; i++)
                {
                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "发票号" + i;
                    table.Columns.Add(c);

                    //添加摘要
                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "摘要" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Double");
                    c.ColumnName = "摘要金额" + i;
                    c.DefaultValue = 0;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Double");
                    c.ColumnName = "摘要自付金额" + i;
                    c.DefaultValue = 0;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "执行科室ID" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "执行科室" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "明细帐号" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "发票项目" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "项目名称" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Int32");
                    c.ColumnName = "数量" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Double");
                    c.ColumnName = "单价" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "支付方式" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Double");
                    c.ColumnName = "金额" + i;
                    c.DefaultValue = 0;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.Double");
                    c.ColumnName = "自付金额" + i;
                    c.DefaultValue = 0;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "医师" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "就诊科室" + i;
                    table.Columns.Add(c);


                    #region 记录清单号
                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "划价号" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "窗口号" + i;
                    table.Columns.Add(c);

                    c = new DataColumn();
                    c.DataType = System.Type.GetType("System.String");
                    c.ColumnName = "单位" + i;
                    table.Columns.Add(c);
                    #endregion
                }

                // These totals cover the whole invoice, outside the slots. They start at their
                // default of 0, so the additions below need no null checks.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "统筹支付" ;
                c.DefaultValue = 0;
                table.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "账户支付";
                c.DefaultValue = 0;
                table.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "现金支付";
                c.DefaultValue = 0;
                table.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "账户余额" ;
                c.DefaultValue = 0;
                table.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "诊疗号" ;
                c.DefaultValue = 0;
                table.Columns.Add(c);

                #endregion

                #region 获取数据,并放到新的收据中

                string sCardID = string.Empty;

                // j numbers the item slots and k the summary slots. Both restart for each invoice
                // and rise together, so item n fills slot n of both.
                int j;
                int k;

                // A new output row starts only when the invoice id differs from the previous row's
                // and the row is still PITCHON. Later rows of an invoice that was already printed
                // are skipped because PITCHON was cleared on them.
                foreach (DataRow row in detailAccountData.Tables[0].Rows)
                {
                    if (row["INVOICEID"].ToString().Trim() != sCardID && Convert.ToBoolean(row["PITCHON"]))
                    {
                        j = 0; k = 0;

                        DataRow newRow = table.NewRow();

                        // Gathers every row of that invoice, sorted by invoice id and then detail
                        // account id. A sixth row would address a column such as 发票号6, which does
                        // not exist, and the resulting exception is rethrown.
                        DataRow[] fRow = detailAccountData.Tables[0].Select("INVOICEID = '" + row["INVOICEID"].ToString().Trim() + "'", "INVOICEID,DETAILACCOUNTID");
                        foreach (DataRow fr in fRow)
                        {
                            j = j + 1;

                            newRow["发票号" + j] = fr["INVOICEID"];

                            newRow["发票项目" + j] = fr["INVOICEITEM"];
                            newRow["项目名称" + j] = fr["INVOICEITEM"];
                            // Quantity is always written as 0, and the item name repeats the
                            // invoice item.
                            newRow["数量" + j] = 0;
                            newRow["单价" + j] = fr["UNITPRICE"];

                            newRow["金额" + j] = fr["MONEY"];

                            newRow["医师" + j] = fr["DOCTORID"];                           

                            newRow["自付金额" + j] = fr["SELFMONEY"];

                            newRow["划价号" + j] = fr["ECIPENUM"];
                            newRow["窗口号" + j] = fr["WINDOWID"];                            

                            k = k + 1;

                             // The office name comes from EXECOFFICEID. The first result row is
                             // read, so an unknown office id throws.
                             officename = dao.FindByPrimaryKey(fr["EXECOFFICEID"]).Tables[0].Rows[0]["OFFICE"].ToString().Trim();

                             newRow["摘要" + k] = fr["INVOICEITEM"];
                             newRow["摘要自付金额" + k] = Convert.ToDecimal(fr["SELFMONEY"]);

                             newRow["摘要金额" + k] = Convert.ToDecimal(fr["MONEY"]);
                             newRow["执行科室ID" + k] = fr["EXECOFFICEID"];
                             newRow["执行科室" + k] = officename;
                             newRow["明细帐号" + k] = fr["DETAILACCOUNTID"];

                             // Clearing PITCHON marks the row as printed, so a later non-adjacent
                             // row with the same invoice id does not start a second output row.
                             fr["PITCHON"] = false;
                             // Payment totals accumulate over every row of the invoice; for
                             // example, CASHDEFRAY of 10 and 5 on two rows gives 现金支付 15. 诊疗号 is
                             // overwritten each time, so it holds the last row's diagnose id.
                             newRow["统筹支付"] = Convert.ToDouble(newRow["统筹支付"]) + Convert.ToDouble(fr["DISCOUNTDEFRAY"]);
                             newRow["账户支付"] = Convert.ToDouble(newRow["账户支付"]) + Convert.ToDouble(fr["ACCOUNTDEFRAY"]);
                             newRow["现金支付"] = Convert.ToDouble(newRow["现金支付"]) + Convert.ToDouble(fr["CASHDEFRAY"]);
                             newRow["账户余额"] = Convert.ToDouble(newRow["账户余额"]) + Convert.ToDouble(fr["ACCOUNTBALANCE"]);
                             newRow["诊疗号"] = fr["DIAGNOSEID"];
                        }
                        table.Rows.Add(newRow);
                    }
                    // sCardID is updated for every row, printed or not, so the check above only
                    // compares neighbouring rows.
                    sCardID = row["INVOICEID"].ToString().Trim();
                }
                #endregion

                DataSet invoiceData = new DataSet();
                invoiceData.Tables.Add(table);

                return invoiceData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
