/*
 * Builds the table of outpatient invoices to print from detail-account rows, and records
 * invoice-use entries. printExitFee filters the rows by the 门诊退费是否打印负票 system setting: it keeps
 * every row when the setting is "1", and otherwise only rows whose CANCELMARK is "0". It then
 * passes the copies to BuildInvoice, which packs them into wide rows of up to n numbered item
 * slots, one or more rows per invoice number. FillInvoiceItem writes one slot and serves both the
 * append path and the new-row path of BuildInvoice. The two UpdateInvoiceUseDetali methods each
 * insert one InvoiceUseDetail record for the invoice number held in the strInvoiceID field, while
 * BuildInvoice and CheckISSendLeechdom open and close their own data access.
 */
using System;
using System.Data;

namespace BusinessRules.His.Clinic
{
    //明细处理
    public partial class DetailAccountRules
    {

        #region 更新退号为废票

        /// <summary>
        /// 更新退号为废票
        /// </summary>
        /// <param name="strOperator"></param>
        /// <param name="data"></param>
        private void UpdateInvoiceUseDetaliByReturn(string strOperator, Sylatro.Data.IDataAccess data)
        {

            // Builds a one-row InvoiceUseDetail data set and inserts it through the data access
            // the caller passes in; this method neither opens nor closes that connection.
            EntityData.His.Common.InvoiceUseDetailData useDetailData = new EntityData.His.Common.InvoiceUseDetailData();
            EntityDAO.His.Common.InvoiceUseDetailDAO dao = new EntityDAO.His.Common.InvoiceUseDetailDAO(data);
            System.Data.DataRow newRow;
            //新记录
            newRow = useDetailData.Tables[0].NewRow();
            // The ID comes from the InvoiceUseDetail serial counter, read through the same data
            // access before the row is added.
            newRow["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "InvoiceUseDetail");
            // State 2 is the only value that differs from UpdateInvoiceUseDetali, which writes 3
            // into an otherwise identical record.
            newRow["INVOICESTATE"] = 2;
            newRow["INVOICETYPE"] = "门诊发票";
            newRow["OPERATORID"] = strOperator;
            newRow["OPERATEDATE"] = System.DateTime.Now;
            // OLDINVOICE is read from the class field strInvoiceID rather than from a parameter,
            // so that field must already hold the invoice number when this method runs.
            newRow["OLDINVOICE"] = strInvoiceID;
            useDetailData.Tables[0].Rows.Add(newRow);

            try
            {
                dao.insertEntity(useDetailData);
            }
            catch (Exception e)
            {
                // Any insert failure is rethrown as LogonException with the original message and
                // the original as inner exception, so callers handle a single exception type.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion

        #region 更新废票
        /// <summary>
        /// 更新废票
        /// </summary>
        /// <param name="strOperator"></param>
        /// <param name="data"></param>
        private void UpdateInvoiceUseDetali(string strOperator, Sylatro.Data.IDataAccess data)
        {
            // Same steps as UpdateInvoiceUseDetaliByReturn, again through the caller's data access
            // and without opening or closing it.
            EntityData.His.Common.InvoiceUseDetailData useDetailData = new EntityData.His.Common.InvoiceUseDetailData();
            EntityDAO.His.Common.InvoiceUseDetailDAO dao = new EntityDAO.His.Common.InvoiceUseDetailDAO(data);
            System.Data.DataRow newRow;
            //新记录
            newRow = useDetailData.Tables[0].NewRow();
            newRow["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "InvoiceUseDetail");
            // State 3 here, against 2 in UpdateInvoiceUseDetaliByReturn, is the only difference
            // between the two records.
            newRow["INVOICESTATE"] = 3;
            newRow["INVOICETYPE"] = "门诊发票";
            newRow["OPERATORID"] = strOperator;
            newRow["OPERATEDATE"] = System.DateTime.Now;
            newRow["OLDINVOICE"] = strInvoiceID;
            useDetailData.Tables[0].Rows.Add(newRow);

            try
            {
                dao.insertEntity(useDetailData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 退号是否打印负票
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private System.Data.DataSet printExitFee(System.Data.DataSet detailAccountData,int n)
        {
            string cancelMark = "";
            // The setting is read once per call and trimmed. Only the exact value "1" selects
            // every row; any other value keeps just the rows whose CANCELMARK is "0".
            string printNegativeInvoice = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
            // A fresh DetailAccountData collects the copies, so the caller's data set is left
            // unchanged; copied rows keep the source order.
            EntityData.His.Clinic.DetailAccountData data = new EntityData.His.Clinic.DetailAccountData();

            foreach (System.Data.DataRow dr in detailAccountData.Tables[0].Rows)
            {
                // CANCELMARK is compared as trimmed text, so a padded "0 " still counts as "0".
                cancelMark = dr["CANCELMARK"].ToString().Trim();
                //做打印退号负票，打印全部
                if (printNegativeInvoice == "1")
                {
                    //插入需打印的数据
                    System.Data.DataRow sDr = data.Tables[0].NewRow();
                    // Each listed column is copied by name from the source row. Columns not listed
                    // keep the new row's defaults, and a listed column missing from either table
                    // makes the indexer throw.
                    sDr.BeginEdit();

                    sDr["ACCOUNTDEFRAY"] = dr["ACCOUNTDEFRAY"];
                    sDr["BALANCEMARK"] = dr["BALANCEMARK"];
                    sDr["BALANCEMODE"] = dr["BALANCEMODE"];
                    sDr["BILLFEE"] = dr["BILLFEE"];
                    sDr["CARDID"] = dr["CARDID"];
                    sDr["CASHDEFRAY"] = dr["CASHDEFRAY"];
                    sDr["CHARGEITEM"] = dr["CHARGEITEM"];
                    sDr["ITEMID"] = dr["ITEMID"];
                    sDr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                    sDr["DISCOUNTDEFRAY"] = dr["DISCOUNTDEFRAY"];
                    sDr["DOCTORID"] = dr["DOCTORID"];
                    sDr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                    sDr["EXISTINGAMOUNT"] = dr["EXISTINGAMOUNT"];
                    sDr["OPERATEDATE"] = dr["OPERATEDATE"];
                    sDr["OPERATEORDERID"] = dr["OPERATEORDERID"];
                    sDr["OPERATORID"] = dr["OPERATORID"];
                    sDr["ORDERID"] = dr["ORDERID"];
                    sDr["OVERTYPE"] = dr["OVERTYPE"];
                    sDr["REGISTERID"] = dr["REGISTERID"];
                    sDr["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                    sDr["SUMMARY"] = dr["SUMMARY"];
                    sDr["UNIT"] = dr["UNIT"];
                    sDr["UNITECODE"] = dr["UNITECODE"];
                    sDr["UNITPRICE"] = dr["UNITPRICE"];
                    sDr["ECIPENUM"] = dr["ECIPENUM"];
                    sDr["EXISTINGAMOUNT"] = dr["EXISTINGAMOUNT"];
                    sDr["PITCHON"] = dr["PITCHON"];
                    sDr["CANCELMARK"] = dr["CANCELMARK"];
                    sDr["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                    sDr["INVOICEID"] = dr["INVOICEID"];
                    sDr["AMOUNT"] = dr["AMOUNT"];
                    sDr["INVOICEITEM"] = dr["INVOICEITEM"];
                    sDr["SELFMONEY"] = dr["SELFMONEY"];
                    sDr["MONEY"] = dr["MONEY"];

                    sDr.EndEdit();
                    data.Tables[0].Rows.Add(sDr);

                }
                else
                {
                    // Same copy as the branch above, made only for rows with CANCELMARK "0" when
                    // the setting is not "1".
                    if (cancelMark == "0")
                    {
                        //插入需打印的数据
                        System.Data.DataRow sDr = data.Tables[0].NewRow();
                        sDr.BeginEdit();

                        sDr["ACCOUNTDEFRAY"] = dr["ACCOUNTDEFRAY"];
                        sDr["BALANCEMARK"] = dr["BALANCEMARK"];
                        sDr["BALANCEMODE"] = dr["BALANCEMODE"];
                        sDr["BILLFEE"] = dr["BILLFEE"];
                        sDr["CARDID"] = dr["CARDID"];
                        sDr["CASHDEFRAY"] = dr["CASHDEFRAY"];
                        sDr["CHARGEITEM"] = dr["CHARGEITEM"];
                        sDr["ITEMID"] = dr["ITEMID"];
                        sDr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        sDr["DISCOUNTDEFRAY"] = dr["DISCOUNTDEFRAY"];
                        sDr["DOCTORID"] = dr["DOCTORID"];
                        sDr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                        sDr["EXISTINGAMOUNT"] = dr["EXISTINGAMOUNT"];
                        sDr["OPERATEDATE"] = dr["OPERATEDATE"];
                        sDr["OPERATEORDERID"] = dr["OPERATEORDERID"];
                        sDr["OPERATORID"] = dr["OPERATORID"];
                        sDr["ORDERID"] = dr["ORDERID"];
                        sDr["OVERTYPE"] = dr["OVERTYPE"];
                        sDr["REGISTERID"] = dr["REGISTERID"];
                        sDr["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                        sDr["SUMMARY"] = dr["SUMMARY"];
                        sDr["UNIT"] = dr["UNIT"];
                        sDr["UNITECODE"] = dr["UNITECODE"];
                        sDr["UNITPRICE"] = dr["UNITPRICE"];
                        sDr["ECIPENUM"] = dr["ECIPENUM"];
                        sDr["EXISTINGAMOUNT"] = dr["EXISTINGAMOUNT"];
                        sDr["PITCHON"] = dr["PITCHON"];
                        sDr["CANCELMARK"] = dr["CANCELMARK"];
                        sDr["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                        sDr["INVOICEID"] = dr["INVOICEID"];
                        sDr["AMOUNT"] = dr["AMOUNT"];
                        sDr["INVOICEITEM"] = dr["INVOICEITEM"];
                        sDr["SELFMONEY"] = dr["SELFMONEY"];
                        sDr["MONEY"] = dr["MONEY"];

                        sDr.EndEdit();
                        data.Tables[0].Rows.Add(sDr);

                    }
                }
            }
            //生成发票号码表
            if (data.Tables[0].Rows.Count > 0)
            {
                // A nonzero n calls BuildInvoice with n item slots per invoice row, and zero calls
                // the single-argument BuildInvoice. When no row passed the filter, the method
                // returns null instead of an empty data set, so callers must check for null.
                if (n != 0)
                {
                    return BuildInvoice(data, n);
                }
                else
                    return BuildInvoice(data);
            }
            else
                return null;
        }

        #region 判断划价单是否已经送药
        /// <summary>
        /// Opens its own data access, looks up EcipeMedicine rows by detail-account ID, and returns
        /// true when at least one row exists and false when none do. The connection is closed in
        /// finally on every path, and lookup failures surface as LogonException.
        /// </summary>
        public bool CheckISSendLeechdom(string DetailaccountID)
        {
            EntityData.His.Clinic.EcipeMedicineData ecipemedicineData = new EntityData.His.Clinic.EcipeMedicineData();
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Clinic.EcipeMedicineDAO ecipemedicineDAO = new EntityDAO.His.Clinic.EcipeMedicineDAO(dataAccess);
                ecipemedicineData = (EntityData.His.Clinic.EcipeMedicineData)ecipemedicineDAO.FindByDetailaccountID(DetailaccountID);
                if (ecipemedicineData.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 生成发票号码表
        /// <summary>
        /// 生成发票号码表，每张发票最多合并n个项目
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public System.Data.DataSet BuildInvoice(System.Data.DataSet detailAccountData, int n)
        {
            // The connection opened here serves the office and pharmacy-window lookups for every
            // line and is closed in finally, even when building fails.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            EntityDAO.His.Common.OfficeDAO officeDAO = new EntityDAO.His.Common.OfficeDAO(data);
            string officeName = "";
            string officeAddress = "";
            try
            {
                System.Data.DataTable invoiceTable = new System.Data.DataTable("BuildInvoice");

                //每个项目的列
                string[] itemColumns = new string[] { "明细帐号", "发票号", "摘要", "发票项目", "支付方式", "执行科室ID", "执行科室", "科室位置", "金额", "自付金额", "医师", "就诊科室", "划价号", "窗口号", "序号", "门诊发票工本费", "项目名称" };
                // Creates n numbered copies of each of the 17 item columns. With n = 3 the table
                // gets 明细帐号1 to 明细帐号3, 金额1 to 金额3 and so on, 51 slot columns in all. With n of
                // zero or less there are no slot columns, and the first FillInvoiceItem call fails
                // on the missing column.
                for (int k = 1; k <= n; k++)
                {
                    foreach (string columnName in itemColumns)
                    {
                        bool isMoney = columnName == "金额" || columnName == "自付金额" || columnName == "门诊发票工本费";
                        System.Data.DataColumn column = new System.Data.DataColumn();
                        column.DataType = System.Type.GetType(isMoney ? "System.Double" : "System.String");
                        column.ColumnName = columnName + k;
                        invoiceTable.Columns.Add(column);
                    }
                }

                //合计列
                System.Data.DataColumn totalColumn = new System.Data.DataColumn();
                totalColumn.DataType = System.Type.GetType("System.Double");
                totalColumn.ColumnName = "账户";
                // 账户 defaults to 0, so the == "0" checks below can find a row whose account amount
                // is still zero and fill it from a later merged line.
                totalColumn.DefaultValue = 0;
                invoiceTable.Columns.Add(totalColumn);

                totalColumn = new System.Data.DataColumn();
                totalColumn.DataType = System.Type.GetType("System.Double");
                totalColumn.ColumnName = "账户余额";
                totalColumn.DefaultValue = 0;
                invoiceTable.Columns.Add(totalColumn);

                // These three payment totals have no default. Each new invoice row sets them from
                // its first line, and later lines placed on that row add to them.
                foreach (string columnName in new string[] { "统筹支付", "现金支付", "账户支付" })
                {
                    totalColumn = new System.Data.DataColumn();
                    totalColumn.DataType = System.Type.GetType("System.Double");
                    totalColumn.ColumnName = columnName;
                    invoiceTable.Columns.Add(totalColumn);
                }

                totalColumn = new System.Data.DataColumn();
                totalColumn.DataType = System.Type.GetType("System.String");
                totalColumn.ColumnName = "医保交易号";
                invoiceTable.Columns.Add(totalColumn);

                // This is the same setting printExitFee filters on, so rows it already copied pass
                // this check again unchanged; direct callers get the same filtering here.
                string printAll = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
                // itemIndex is shared by all input lines and reset only when a new invoice row is
                // started; it counts the slots used on the newest row.
                int itemIndex = 1;

                // Select with an empty filter and INVOICEID as sort key returns every row ordered
                // by invoice number. All lines of one invoice therefore arrive together, and when
                // the append branch is reached, the last row in invoiceTable belongs to the
                // current invoice.
                foreach (System.Data.DataRow dr in detailAccountData.Tables[0].Select("", "INVOICEID"))
                {
                    if (printAll != "1" && dr["CANCELMARK"].ToString().Trim() != "0")
                    {
                        continue;
                    }

                    bool merged = false;
                    string execOfficeID = dr["EXECOFFICEID"].ToString().Trim();

                    //取发药窗口
                    EntityDAO.His.Pharmacy.PharmacyWindowDAO windowDAO = new EntityDAO.His.Pharmacy.PharmacyWindowDAO(data);
                    // The window name falls back to an empty string when no window row matches the
                    // execution office and WINDOWID.
                    System.Data.DataSet windowData = windowDAO.FindWindowInfo(execOfficeID, dr["WINDOWID"].ToString());
                    string windowName = "";
                    if (windowData.Tables[0].Rows.Count > 0)
                    {
                        windowName = windowData.Tables[0].Rows[0]["WINDOWNAME"].ToString();
                    }

                    string summary = dr["SUMMARY"].ToString().Trim();
                    string invoiceID = dr["INVOICEID"].ToString().Trim();
                    string detailAccountID = dr["DETAILACCOUNTID"].ToString().Trim();
                    string oldOrderID = dr["OLDORDERID"].ToString().Trim();

                    //执行科室
                    System.Data.DataSet officeData = officeDAO.FindByPrimaryKey(dr["EXECOFFICEID"]);
                    // The first office row is taken unguarded. An unknown EXECOFFICEID leaves the
                    // table empty, Rows[0] throws, and the whole build ends in LogonException.
                    officeName = officeData.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                    officeAddress = officeData.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();

                    foreach (System.Data.DataRow invoiceRow in invoiceTable.Rows)
                    {
                        // Only rows whose first slot carries this invoice number are candidates.
                        // Once the line has been placed, every remaining row is skipped.
                        if (merged || invoiceRow["发票号1"].ToString() != invoiceID)
                        {
                            continue;
                        }

                        string itemID = dr["ITEMID"].ToString().Trim();
                        // ITEMID 01 to 04 match an existing slot by detail-account ID; any other
                        // item matches by 序号, which FillInvoiceItem fills from OLDORDERID.
                        bool byDetailAccount = itemID == "01" || itemID == "02" || itemID == "03" || itemID == "04";

                        //同一项目合并金额
                        for (int k = 1; k <= n; k++)
                        {
                            // A slot takes the line only when summary, execution office and that
                            // key all agree. For example, two lines with the same summary, office
                            // and OLDORDERID, of 5 and 3, end up as one slot whose 金额 is 8.
                            bool sameItem = invoiceRow["摘要" + k].ToString().Trim() == summary
                                && invoiceRow["执行科室ID" + k].ToString().Trim() == execOfficeID
                                && (byDetailAccount
                                    ? invoiceRow["明细帐号" + k].ToString().Trim() == detailAccountID
                                    : invoiceRow["序号" + k].ToString().Trim() == oldOrderID);
                            if (sameItem)
                            {
                                invoiceRow["金额" + k] = System.Convert.ToDouble(invoiceRow["金额" + k]) + System.Convert.ToDouble(dr["MONEY"]);
                                invoiceRow["自付金额" + k] = System.Convert.ToDouble(invoiceRow["自付金额" + k]) + System.Convert.ToDouble(dr["SELFMONEY"]);
                                // If the row's account amount is still 0, this line's
                                // ACCOUNTDEFRAY and ACCOUNTBALANCE replace it. Later lines leave a
                                // nonzero value as it is.
                                if (invoiceRow["账户"].ToString().Trim() == "0")
                                {
                                    invoiceRow["账户"] = dr["ACCOUNTDEFRAY"];
                                    invoiceRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                }
                                merged = true;
                                break;
                            }
                        }

                        //追加新项目
                        if (!merged && invoiceRow == invoiceTable.Rows[invoiceTable.Rows.Count - 1])
                        {
                            // itemIndex counts item slots used on the last row of the current
                            // invoice. When it goes past n, merged stays false and, as when no
                            // invoice row matched at all, a new invoice row is started below.
                            itemIndex++;
                            // Example with n = 2 and three different items on invoice A: the first
                            // line starts a row and uses slot 1. The second raises itemIndex to 2
                            // and fills slot 2. The third raises it to 3, fails this test and
                            // falls through to start a second row for A. An earlier full row of
                            // the same invoice can still absorb same-item lines, but it never gets
                            // new slots.
                            if (itemIndex <= n)
                            {
                                invoiceRow.BeginEdit();
                                // The slot filled is itemIndex, the next free one on the last row,
                                // because slots on that row are filled strictly in order from 1.
                                FillInvoiceItem(invoiceRow, dr, itemIndex, officeName, officeAddress, windowName);
                                if (invoiceRow["账户"].ToString().Trim() == "0")
                                {
                                    invoiceRow["账户"] = dr["ACCOUNTDEFRAY"];
                                    invoiceRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                }
                                invoiceRow.EndEdit();
                                merged = true;
                            }
                        }

                        // Payment totals are added only to the row that takes the line, whether it
                        // was folded into an existing slot or placed in a free one.
                        if (merged)
                        {
                            invoiceRow["统筹支付"] = System.Convert.ToDouble(invoiceRow["统筹支付"]) + System.Convert.ToDouble(dr["DISCOUNTDEFRAY"]);
                            invoiceRow["现金支付"] = System.Convert.ToDouble(invoiceRow["现金支付"]) + System.Convert.ToDouble(dr["CASHDEFRAY"]);
                            invoiceRow["账户支付"] = System.Convert.ToDouble(invoiceRow["账户支付"]) + System.Convert.ToDouble(dr["ACCOUNTDEFRAY"]);
                        }
                        // The insurance transaction number is written to each row of this invoice
                        // that is visited before the line is placed, including the row that takes
                        // it. Each line therefore overwrites it on those rows.
                        invoiceRow["医保交易号"] = dr["BALANCEMARK"];
                    }

                    //新发票
                    if (!merged)
                    {
                        // Reached when no row has this invoice number in slot 1, or when the last
                        // row has no free slot. itemIndex restarts at 1 to count slots on the new
                        // row.
                        itemIndex = 1;
                        System.Data.DataRow newRow = invoiceTable.NewRow();
                        FillInvoiceItem(newRow, dr, itemIndex, officeName, officeAddress, windowName);
                        // Unlike the merge paths, a new row takes its account and payment totals
                        // directly from this line instead of adding them.
                        newRow["账户"] = dr["ACCOUNTDEFRAY"];
                        newRow["账户余额"] = dr["ACCOUNTBALANCE"];
                        newRow["统筹支付"] = dr["DISCOUNTDEFRAY"];
                        newRow["现金支付"] = dr["CASHDEFRAY"];
                        newRow["账户支付"] = dr["ACCOUNTDEFRAY"];
                        newRow["医保交易号"] = dr["BALANCEMARK"];
                        invoiceTable.Rows.Add(newRow);
                    }
                }

                // The returned data set holds only the built table, which holds values only, so it
                // stays usable after the connection is closed in finally.
                System.Data.DataSet result = new System.Data.DataSet();
                result.Tables.Add(invoiceTable);
                return result;
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 填写发票中第index个项目
        /// </summary>
        private void FillInvoiceItem(System.Data.DataRow invoiceRow, System.Data.DataRow dr, int index, string officeName, string officeAddress, string windowName)
        {
            // Every column read here must exist in dr, including OLDORDERID and UNITENAME, and the
            // slot columns for index must exist in invoiceRow; otherwise the DataRow indexer
            // throws.
            invoiceRow["明细帐号" + index] = dr["DETAILACCOUNTID"];
            // The invoice number is trimmed so that 发票号1 compares equal to the trimmed INVOICEID
            // that BuildInvoice uses to find an invoice's rows.
            invoiceRow["发票号" + index] = dr["INVOICEID"].ToString().Trim();
            invoiceRow["摘要" + index] = dr["SUMMARY"];
            invoiceRow["发票项目" + index] = dr["INVOICEITEM"];
            invoiceRow["支付方式" + index] = dr["BALANCEMODE"];
            invoiceRow["执行科室ID" + index] = dr["EXECOFFICEID"];
            invoiceRow["执行科室" + index] = officeName;
            invoiceRow["科室位置" + index] = officeAddress;
            invoiceRow["金额" + index] = dr["MONEY"];
            invoiceRow["就诊科室" + index] = dr["REGISTEROFFICEID"];
            invoiceRow["医师" + index] = dr["DOCTORID"];
            invoiceRow["自付金额" + index] = dr["SELFMONEY"];
            invoiceRow["划价号" + index] = dr["ECIPENUM"];
            invoiceRow["窗口号" + index] = windowName;
            invoiceRow["门诊发票工本费" + index] = dr["BILLFEE"];
            invoiceRow["序号" + index] = dr["OLDORDERID"];
            // 项目名称 takes UNITENAME when it is non-empty and falls back to SUMMARY. A DBNull
            // UNITENAME converts to an empty string and so also falls back.
            if (dr["UNITENAME"].ToString() != string.Empty)
            {
                invoiceRow["项目名称" + index] = dr["UNITENAME"];
            }
            else
            {
                invoiceRow["项目名称" + index] = dr["SUMMARY"];
            }
        }
        #endregion
    }
}
