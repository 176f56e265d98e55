/*
 * Regroups charge-detail rows into print groups of at most N slots and turns each invoice into one
 * wide row for printing; three query wrappers sit alongside. BuildChargeDataSet rewrites ORDERID
 * in place, in both the detail table and ecipeMedicineData. While it runs, it uses the PITCHON
 * column as a scratch "already placed" flag and clears every flag before it returns.
 * BuildDetailInvoice starts an invoice only from a row whose PITCHON is true, and it clears
 * PITCHON on each row it consumes. So if both run on the same table, rows must be flagged between
 * the two calls for anything to print. Each query method opens its own connection around a single
 * DetailAccountDAO call.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Common;
using EntityDAO.His.Clinic;
using EntityDAO.His.Pharmacy;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// 功能：建立批量打印发票Table
        /// 添加日期:2006-01-23
        /// </summary>
        /// <param name="detailAccountData">明细数据</param>
        /// <returns>发票DataSet</returns>
        public DataSet BuildChargeDataSet(DataSet detailAccountData, DataSet ecipeMedicineData, int N)
        {
            #region 发票算法：适合有新的发票模式(1.5:1):1.5页药单借1页明细单
            // N is the slot capacity of one group: every pass below fills a group up to this many
            // slots.
            int ipageCount = N;
            // Holds the ORDERID handled on the previous iteration, so the next row of the same
            // order in the sorted snapshot does not start the group again.
            string orderid = string.Empty;

            int orderOfficeID;
            DataRow dr;
            DataRow[] drlist;
            DataRow dr1;
            DataRow dr2;
            // First pass covers ordinary rows: ITEMID not 01 to 04, not a lab fee, not cancelled
            // and not yet placed. Select returns a snapshot array, so rows placed later in this
            // loop still appear in it.
            foreach (DataRow drt in detailAccountData.Tables[0].Select("ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' AND SUMMARY <> '化验费' AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
            {
                dr = drt;
                // PITCHON is read live here, so a row that an earlier group already absorbed is
                // skipped even though it is still in the snapshot.
                if (orderid != dr["ORDERID"].ToString().Trim() && Convert.ToBoolean(dr["PITCHON"]) == false)
                {
                    // drlist holds every row of this order, whatever its item type or cancel mark,
                    // so the whole order is counted against N.
                    drlist = detailAccountData.Tables[0].Select("ORDERID = '" + dr["ORDERID"].ToString().Trim() + "'", "ITEMID");
                    // Split case. Example with N = 5, order 3 holding 7 rows, and orders 4 and 5
                    // present: orders 4 and 5 become 5 and 6, the first 5 rows of order 3 are
                    // placed, and its last 2 rows move to the freed order 4.
                    if (drlist.Length > ipageCount)
                    {
                        //药品的发票号关联
                        foreach (object drl in ecipeMedicineData.Tables[0].Rows)
                        {
                            dr1 = (DataRow)drl;
                            // ORDERID is treated as an integer throughout; a non-numeric value
                            // makes Convert.ToInt32 throw. Medicine rows are renumbered with the
                            // same +1 shift, so they stay matched to their detail rows.
                            if (Convert.ToInt32(dr1["ORDERID"]) > Convert.ToInt32(dr["ORDERID"]))
                            {
                                dr1["ORDERID"] = Convert.ToInt32(dr1["ORDERID"]) + 1;
                            }
                        }

                        //明细的发票号关联
                        foreach (DataRow drlo in detailAccountData.Tables[0].Rows)
                        {
                            dr1 = drlo;
                            // Shifting every later order up by one frees ORDERID+1 for the
                            // overflow rows. The shift must run before the split below, or the
                            // overflow would merge into the order that already owns that number.
                            if (Convert.ToInt32(dr1["ORDERID"]) > Convert.ToInt32(dr["ORDERID"]))
                            {
                                dr1["ORDERID"] = Convert.ToInt32(dr1["ORDERID"]) + 1;
                            }
                        }
                        // Counts rows of this order in ITEMID order: the first N are placed, and
                        // the rest get the freed number but stay unplaced, so a later pass can
                        // group them.
                        orderOfficeID = 0;
                        foreach (DataRow drl in drlist)
                        {
                            dr1 = drl;
                            orderOfficeID++;
                            if (orderOfficeID > ipageCount)
                            {
                                dr1["ORDERID"] = Convert.ToInt32(dr1["ORDERID"]) + 1;
                            }
                            else
                            {
                                dr1["PITCHON"] = true;
                            }

                        }
                    }
                    else if (drlist.Length == ipageCount)
                    {
                        // The order fills exactly N slots, so it is placed as it stands and
                        // nothing is pulled in.
                        foreach (DataRow drl in drlist)
                        {
                            dr1 = drl;
                            dr1["PITCHON"] = true;
                        }
                    }
                    else
                    {
                        // The order has spare slots: it is placed, and then later ordinary rows,
                        // ITEMID 01 to 04 rows and lab-fee groups are pulled into it, in that
                        // priority, until N slots are used.
                        if (drlist.Length < ipageCount)
                        {
                            foreach (DataRow drl in drlist)
                            {
                                dr1 = drl;
                                dr1["PITCHON"] = true;
                            }
                            //扩展相应的明细项目和药品
                            orderOfficeID = drlist.Length;
                            // A fresh Select sees the placements made so far. Each ordinary row
                            // pulled in takes one slot and is renumbered to the host order.
                            foreach (DataRow drl in detailAccountData.Tables[0].Select("ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' AND SUMMARY <> '化验费' AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
                            {
                                if (orderOfficeID < ipageCount)
                                {
                                    drl["ORDERID"] = dr["ORDERID"];
                                    drl["PITCHON"] = true;
                                    orderOfficeID++;
                                }
                            }
                            //扩展相应的药品
                            foreach (DataRow drl in detailAccountData.Tables[0].Select("(ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04') AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
                            {
                                dr1 = drl;
                                // Each unplaced ITEMID 01 to 04 row takes one slot. The matching
                                // ecipeMedicineData rows are moved first, while dr1 still carries
                                // its old ORDERID to match on.
                                if (orderOfficeID < ipageCount)
                                {
                                    // Every medicine row carrying the old ORDERID moves to the
                                    // host, not just the rows tied to this one detail row.
                                    foreach (DataRow drr in ecipeMedicineData.Tables[0].Select("ORDERID = '" + dr1["ORDERID"].ToString() + "'"))
                                    {
                                        dr2 = drr;
                                        dr2["ORDERID"] = dr["ORDERID"];
                                    }
                                    dr1["ORDERID"] = dr["ORDERID"];
                                    dr1["PITCHON"] = true;
                                    orderOfficeID++;
                                }
                            }
                            //扩展化验项目
                            foreach (DataRow drl in detailAccountData.Tables[0].Select("SUMMARY = '化验费' AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
                            {
                                dr1 = drl;
                                // The snapshot may hold several rows of one lab group. After the
                                // first of them is moved, the rest are already placed and are
                                // skipped here.
                                if (Convert.ToBoolean(dr1["PITCHON"]) == false)
                                {
                                    if (orderOfficeID < ipageCount)
                                    {
                                        // The whole lab group moves together (every row with that
                                        // ORDERID) and is counted as a single slot, however many
                                        // rows it has.
                                        DataRow[] labGroupRows = detailAccountData.Tables[0].Select("ORDERID = '" + dr1["ORDERID"].ToString().Trim() + "'", "ITEMID");
                                        foreach (DataRow drk in labGroupRows)
                                        {
                                            dr2 = drk;
                                            dr2["ORDERID"] = dr["ORDERID"];
                                            dr2["PITCHON"] = true;
                                        }
                                        orderOfficeID++;
                                    }
                                }
                            }
                        }
                    }
                }
                // Recorded from dr after the group work, so the next snapshot row of the same
                // order is not treated as a new group.
                orderid = dr["ORDERID"].ToString().Trim();
            }

            orderid = string.Empty;
            // Second pass: ITEMID 01 to 04 rows still unplaced become hosts. Each host takes in
            // further such rows, then lab-fee groups. This pass never splits an oversized order.
            foreach (DataRow drl in detailAccountData.Tables[0].Select("(ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04') AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
            {
                if (orderid != drl["ORDERID"].ToString().Trim() && Convert.ToBoolean(drl["PITCHON"]) == false)
                {
                    // Every row of the host order is placed at once, whatever its type, and each
                    // counts as one slot.
                    drlist = detailAccountData.Tables[0].Select("ORDERID = '" + drl["ORDERID"].ToString().Trim() + "'", "ITEMID");
                    foreach (DataRow drk in drlist)
                    {
                        dr1 = drk;
                        dr1["PITCHON"] = true;
                    }
                    // Starts from the host's own row count. An order already at or above N takes
                    // in nothing, because both fill loops require a count below N.
                    orderOfficeID = drlist.Length;
                    //扩展相应的药品
                    if (drlist.Length < ipageCount)
                    {
                        foreach (DataRow drk in detailAccountData.Tables[0].Select("(ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04') AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
                        {
                            dr1 = drk;
                            if (orderOfficeID < ipageCount)
                            {
                                // Same rule as in the first pass: medicine rows follow their
                                // detail row to the host ORDERID before the detail row is
                                // renumbered.
                                foreach (DataRow drr in ecipeMedicineData.Tables[0].Select("ORDERID = '" + dr1["ORDERID"].ToString() + "'"))
                                {
                                    dr2 = drr;
                                    dr2["ORDERID"] = drl["ORDERID"];
                                }
                                dr1["ORDERID"] = drl["ORDERID"];
                                dr1["PITCHON"] = true;
                                orderOfficeID++;
                            }
                        }
                    }
                    //扩展化验项目
                    if (orderOfficeID < ipageCount)
                    {
                        // Lab groups join only while a slot is free. Each whole group is
                        // renumbered to the host and counts as one slot.
                        foreach (DataRow drk in detailAccountData.Tables[0].Select("SUMMARY = '化验费' AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
                        {
                            dr1 = drk;
                            if (Convert.ToBoolean(dr1["PITCHON"]) == false)
                            {
                                if (orderOfficeID < ipageCount)
                                {
                                    // Reusing drlist here is harmless, because the rest of this
                                    // iteration reads only drl.
                                    drlist = detailAccountData.Tables[0].Select("ORDERID = '" + dr1["ORDERID"].ToString().Trim() + "'", "ITEMID");
                                    foreach (DataRow dre in drlist)
                                    {
                                        dr2 = dre;
                                        dr2["ORDERID"] = drl["ORDERID"];
                                        dr2["PITCHON"] = true;
                                    }
                                    orderOfficeID++;
                                }
                            }
                        }
                    }
                }
                // Prevents a second host from starting for the same order within this pass.
                orderid = drl["ORDERID"].ToString().Trim();
            }
            // Third pass: lab-fee groups that are still unplaced are merged into each other, up to
            // N groups per host, the host included.
            //扩展化验项目
            foreach (DataRow drm in detailAccountData.Tables[0].Select("SUMMARY = '化验费' AND PITCHON = false and CANCELMARK = 0", "ITEMID"))
            {
                // Third pass: each lab group still unplaced becomes a host. The live PITCHON check
                // skips groups that an earlier host in this loop already absorbed.
                if (Convert.ToBoolean(drm["PITCHON"]) == false)
                {
                    // Marks every row of the host group before the search below, so the host
                    // cannot match itself or be absorbed by a later host.
                    foreach (DataRow drh in detailAccountData.Tables[0].Select("ORDERID = '" + drm["ORDERID"].ToString().Trim() + "'", "ITEMID"))
                    {
                        drh["PITCHON"] = true;
                    }
                    // Starts at 1 because the host group fills one slot itself. With N = 3, the
                    // host takes in at most two further lab groups.
                    orderOfficeID = 1;
                    // The filter excludes the host's ORDERID; the PITCHON check below guards
                    // against groups merged earlier in this inner loop.
                    foreach (DataRow dro in detailAccountData.Tables[0].Select("SUMMARY = '化验费' AND PITCHON = false and CANCELMARK = 0 and ORDERID <> '" + drm["ORDERID"].ToString().Trim() + "'", "ITEMID"))
                    {
                        if (Convert.ToBoolean(dro["PITCHON"]) == false)
                        {
                            if (orderOfficeID < ipageCount)
                            {
                                // Each absorbed group moves whole, and all its rows get the host's
                                // ORDERID.
                                drlist = detailAccountData.Tables[0].Select("ORDERID = '" + dro["ORDERID"].ToString().Trim() + "'", "ITEMID");
                                foreach (DataRow drp in drlist)
                                {
                                    dr1 = drp;
                                    dr1["ORDERID"] = drm["ORDERID"];
                                    dr1["PITCHON"] = true;
                                }
                                orderOfficeID++;
                            }
                        }
                    }
                }
            }
            // Clears the scratch flags, so every row leaves this method with PITCHON false
            // whatever its state on entry.
            foreach (DataRow drq in detailAccountData.Tables[0].Select("PITCHON = true", "ITEMID"))
            {
                dr = drq;
                dr["PITCHON"] = false;
            }
            #endregion
            // Returns the same DataSet it was given, changed in place. ecipeMedicineData is also
            // changed in place, but is not returned.
            return detailAccountData;
        }
        /// <summary>
        /// 功能：建立批量打印发票Table
        /// 添加日期:2006-01-23
        /// </summary>
        /// <param name="detailAccountData">明细数据</param>
        /// <returns>发票DataSet</returns>
        public DataSet BuildDetailInvoice(IDataAccess data, DataSet detailAccountData, int N)
        {
            // Uses the caller's data access without opening or closing it, so the connection must
            // already be usable and stays the caller's to close.
            OfficeDAO office = new OfficeDAO(data);
            string officeName = "";
            string officeAddress = "";
            try
            {
                // One row per invoice. Each detail line fills a numbered slot of columns, so an
                // invoice can show at most N lines.
                DataTable InvoiceTable = new DataTable("BuildInvoice");
                DataColumn detailCol;
                // Suffix i numbers the slot. Each slot has 21 columns, so N = 3 gives 63 slot
                // columns plus the 6 totals below.
                for (int i = 1; i <= N; i++)
                {
                    #region 建表
                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "发票号" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "执行科室ID" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "执行科室" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "科室位置" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "明细帐号" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "发票项目" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "项目名称" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "项目代码" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "摘要" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.Int32");
                    detailCol.ColumnName = "数量" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.Double");
                    detailCol.ColumnName = "单价" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "支付方式" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.Double");
                    detailCol.ColumnName = "金额" + i;
                    detailCol.DefaultValue = 0;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.Double");
                    detailCol.ColumnName = "自付金额" + i;
                    detailCol.DefaultValue = 0;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "医师" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "就诊科室" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "划价号" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "窗口号" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "单位" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "规格" + i;
                    InvoiceTable.Columns.Add(detailCol);

                    detailCol = new DataColumn();
                    detailCol.DataType = System.Type.GetType("System.String");
                    detailCol.ColumnName = "序号" + i;
                    InvoiceTable.Columns.Add(detailCol);
                    #endregion
                }

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.Double");
                detailCol.ColumnName = "统筹支付";
                detailCol.DefaultValue = 0;
                InvoiceTable.Columns.Add(detailCol);

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.Double");
                detailCol.ColumnName = "账户支付";
                detailCol.DefaultValue = 0;
                InvoiceTable.Columns.Add(detailCol);

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.Double");
                detailCol.ColumnName = "现金支付";
                detailCol.DefaultValue = 0;
                InvoiceTable.Columns.Add(detailCol);

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.Double");
                detailCol.ColumnName = "账户余额";
                detailCol.DefaultValue = 0;
                InvoiceTable.Columns.Add(detailCol);

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.String");
                detailCol.ColumnName = "诊疗号";
                // A string column with default 0, so an invoice row holds "0" until a detail row
                // supplies DIAGNOSEID.
                detailCol.DefaultValue = 0;
                InvoiceTable.Columns.Add(detailCol);

                detailCol = new DataColumn();
                detailCol.DataType = System.Type.GetType("System.DateTime");
                detailCol.ColumnName = "操作时间";
                InvoiceTable.Columns.Add(detailCol);



                // Any value other than "1" leaves cancelled rows (CANCELMARK not "0") out, both as
                // invoice starters and as invoice lines.
                string bIsNegative = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
                string invoice = string.Empty;
                // invoice holds the previous row's INVOICEID, so adjacent rows of one invoice
                // start at most one output row.
                foreach (DataRow drt in detailAccountData.Tables[0].Rows)
                {

                    #region 如果该发票明细不用打印 或者处于冲销状态且系统参数设置该退费状态不能打印发票
                    if (bIsNegative != "1")//退费发票是否可打印
                        if (drt["CANCELMARK"].ToString().Trim() != "0")//是否非退费发票
                            continue;
                    #endregion

                    // An invoice starts only from a row with PITCHON true. Rows still false,
                    // including rows already consumed below, start nothing.
                    if (drt["INVOICEID"].ToString().Trim() != invoice && Convert.ToBoolean(drt["PITCHON"]) == true)
                    {
                        int ItemNumber = 0;
                        DataRow InvoiceDataRow = InvoiceTable.NewRow();
                        // Gathers every row of the invoice, whatever its PITCHON state, in
                        // DETAILACCOUNTID order, so slot order follows the detail account IDs.
                        foreach (DataRow drr in detailAccountData.Tables[0].Select("INVOICEID = '" + drt["INVOICEID"].ToString().Trim() + "'", "INVOICEID,DETAILACCOUNTID"))
                        {
                            // The same cancel filter as the outer loop, so with the setting off,
                            // cancelled lines take no slot and add nothing to the totals.
                            if (bIsNegative != "1" && drr["CANCELMARK"].ToString().Trim() != "0")
                                continue;
                            OfficeDAO officeDAO = new OfficeDAO(data);
                            PharmacyWindowDAO windowDAO = new PharmacyWindowDAO(data);
                            string windowName = "";
                            // The window lookup pairs the starting row's EXECOFFICEID with each
                            // line's own WINDOWID. With no match, the window name stays empty.
                            DataSet dsWindow = windowDAO.FindWindowInfo(drt["EXECOFFICEID"].ToString(), drr["WINDOWID"].ToString());
                            if (dsWindow.Tables[0].Rows.Count > 0)
                            {
                                windowName = dsWindow.Tables[0].Rows[0]["WINDOWNAME"].ToString();
                            }
                            // ITEMID 01 to 04 rows and lab-fee rows show SUMMARY as both the item
                            // name and the item code.
                            if (drr["ITEMID"].ToString().Trim() == "01" || drr["ITEMID"].ToString().Trim() == "02" || drr["ITEMID"].ToString().Trim() == "03" || drr["ITEMID"].ToString().Trim() == "04" || drr["SUMMARY"].ToString().Trim() == "化验费")
                            {
                                bool combination = false;
                                // A lab fee is folded into any existing lab-fee slot with the same
                                // executing office, which adds its MONEY and SELFMONEY. The loop
                                // does not stop at the first match.
                                if (drr["SUMMARY"].ToString().Trim() == "化验费")
                                {
                                    for (int j = 1; j <= N; j++)
                                    {
                                        if (InvoiceDataRow["摘要" + j].ToString().Trim() == "化验费" && InvoiceDataRow["执行科室ID" + j].ToString().Trim() ==drr["EXECOFFICEID"].ToString().Trim() )
                                        {
                                            InvoiceDataRow["金额" + j] = Convert.ToDouble(InvoiceDataRow["金额" + j]) + Convert.ToDouble(drr["MONEY"]);
                                            InvoiceDataRow["自付金额" + j] = Convert.ToDouble(InvoiceDataRow["自付金额" + j]) + Convert.ToDouble(drr["SELFMONEY"]);
                                            combination = true;
                                        }
                                    }
                                    // The first lab fee for an office opens a slot. Quantity and
                                    // unit price are 0 there, because the slot carries a merged
                                    // total.
                                    if (combination == false)
                                    {
                                        // If an invoice needs more than N slots, the column name
                                        // with suffix N+1 does not exist. The indexer then throws,
                                        // and the catch below turns that into a LogonException.
                                        ItemNumber++;
                                        InvoiceDataRow["发票号" + ItemNumber] = drr["INVOICEID"];
                                        InvoiceDataRow["发票项目" + ItemNumber] = drr["INVOICEITEM"];
                                        InvoiceDataRow["项目名称" + ItemNumber] = drr["SUMMARY"];
                                        InvoiceDataRow["项目代码" + ItemNumber] = drr["SUMMARY"];
                                        InvoiceDataRow["摘要" + ItemNumber] = drr["SUMMARY"];
                                        InvoiceDataRow["数量" + ItemNumber] = 0;
                                        InvoiceDataRow["单价" + ItemNumber] = 0;
                                        InvoiceDataRow["金额" + ItemNumber] = drr["MONEY"];
                                        InvoiceDataRow["医师" + ItemNumber] = drr["DOCTORID"];
                                        InvoiceDataRow["自付金额" + ItemNumber] = drr["SELFMONEY"];
                                        InvoiceDataRow["划价号" + ItemNumber] = drr["ECIPENUM"];
                                        InvoiceDataRow["窗口号" + ItemNumber] = windowName;
                                        InvoiceDataRow["单位" + ItemNumber] = drr["UNIT"];
                                        InvoiceDataRow["规格" + ItemNumber] = drr["CODENO"];
                                        InvoiceDataRow["序号" + ItemNumber] = drr["OLDORDERID"];
                                        // Rows[0] requires the executing office to exist. A
                                        // missing office throws, and the error surfaces as a
                                        // LogonException.
                                        DataSet ds = office.FindByPrimaryKey(drr["EXECOFFICEID"]);
                                        officeName =  ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                                        officeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();

                                        InvoiceDataRow["执行科室ID" + ItemNumber] = drr["EXECOFFICEID"];
                                        InvoiceDataRow["执行科室" + ItemNumber] = officeName;
                                        InvoiceDataRow["科室位置" + ItemNumber] = officeAddress;
                                        InvoiceDataRow["明细帐号" + ItemNumber] = drr["DETAILACCOUNTID"];
                                    }
                                }
                                else
                                {
                                    // Each ITEMID 01 to 04 line takes its own slot with its real
                                    // amount and unit price; these are not merged.
                                    ItemNumber++;
                                    InvoiceDataRow["发票号" + ItemNumber] = drr["INVOICEID"];
                                    InvoiceDataRow["发票项目" + ItemNumber] = drr["INVOICEITEM"];
                                    InvoiceDataRow["项目名称" + ItemNumber] = drr["SUMMARY"];
                                    InvoiceDataRow["项目代码" + ItemNumber] = drr["SUMMARY"];
                                    InvoiceDataRow["摘要" + ItemNumber] = drr["SUMMARY"];
                                    InvoiceDataRow["数量" + ItemNumber] = drr["AMOUNT"];
                                    InvoiceDataRow["单价" + ItemNumber] = drr["UNITPRICE"];
                                    InvoiceDataRow["金额" + ItemNumber] = drr["MONEY"];
                                    InvoiceDataRow["医师" + ItemNumber] = drr["DOCTORID"];
                                    InvoiceDataRow["自付金额" + ItemNumber] = drr["SELFMONEY"];
                                    InvoiceDataRow["划价号" + ItemNumber] = drr["ECIPENUM"];
                                    InvoiceDataRow["窗口号" + ItemNumber] = windowName;
                                    InvoiceDataRow["单位" + ItemNumber] = drr["UNIT"];
                                    InvoiceDataRow["规格" + ItemNumber] = drr["CODENO"];
                                    InvoiceDataRow["序号" + ItemNumber] = drr["OLDORDERID"];
                                    DataSet ds = office.FindByPrimaryKey(drr["EXECOFFICEID"]);
                                    officeName = ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                                    officeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();

                                    InvoiceDataRow["执行科室ID" + ItemNumber] = drr["EXECOFFICEID"];
                                    InvoiceDataRow["执行科室" + ItemNumber] = officeName;
                                    InvoiceDataRow["科室位置" + ItemNumber] = officeAddress;
                                    InvoiceDataRow["明细帐号" + ItemNumber] = drr["DETAILACCOUNTID"];
                                }
                            }
                            else
                            {
                                // Ordinary items take their name from CHARGEITEM and their code
                                // from CODENO, unlike the SUMMARY-based slots above.
                                ItemNumber++;
                                InvoiceDataRow["发票号" + ItemNumber] = drr["INVOICEID"];
                                InvoiceDataRow["发票项目" + ItemNumber] = drr["INVOICEITEM"];
                                InvoiceDataRow["项目名称" + ItemNumber] = drr["CHARGEITEM"];
                                InvoiceDataRow["项目代码" + ItemNumber] = drr["CODENO"];
                                InvoiceDataRow["摘要" + ItemNumber] = drr["SUMMARY"];
                                InvoiceDataRow["数量" + ItemNumber] = drr["AMOUNT"];
                                InvoiceDataRow["单价" + ItemNumber] = drr["UNITPRICE"];
                                InvoiceDataRow["金额" + ItemNumber] = drr["MONEY"];
                                InvoiceDataRow["医师" + ItemNumber] = drr["DOCTORID"];
                                InvoiceDataRow["自付金额" + ItemNumber] = drr["SELFMONEY"];
                                InvoiceDataRow["划价号" + ItemNumber] = drr["ECIPENUM"];
                                InvoiceDataRow["窗口号" + ItemNumber] = windowName;
                                InvoiceDataRow["单位" + ItemNumber] = drr["UNIT"];
                                InvoiceDataRow["规格" + ItemNumber] = drr["CODENO"];
                                InvoiceDataRow["序号" + ItemNumber] = drr["OLDORDERID"];
                                DataSet ds = office.FindByPrimaryKey(drr["EXECOFFICEID"]);
                                officeName = ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                                officeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();

                                InvoiceDataRow["执行科室ID" + ItemNumber] = drr["EXECOFFICEID"];
                                InvoiceDataRow["执行科室" + ItemNumber] = officeName;
                                InvoiceDataRow["科室位置" + ItemNumber] = officeAddress;
                                InvoiceDataRow["明细帐号" + ItemNumber] = drr["DETAILACCOUNTID"];
                            }
                            // Clearing PITCHON keeps a later row of this invoice that is not
                            // adjacent from opening a second output row, because the start
                            // condition needs PITCHON true.
                            drr["PITCHON"] = false;
                            // The payment columns sum over every included line, while 诊疗号 and 操作时间
                            // take the value of the last line read.
                            InvoiceDataRow["统筹支付"] = Convert.ToDouble(InvoiceDataRow["统筹支付"]) + Convert.ToDouble(drr["DISCOUNTDEFRAY"]);
                            InvoiceDataRow["账户支付"] = Convert.ToDouble(InvoiceDataRow["账户支付"]) + Convert.ToDouble(drr["ACCOUNTDEFRAY"]);
                            InvoiceDataRow["现金支付"] = Convert.ToDouble(InvoiceDataRow["现金支付"]) + Convert.ToDouble(drr["CASHDEFRAY"]);
                            InvoiceDataRow["账户余额"] = Convert.ToDouble(InvoiceDataRow["账户余额"]) + Convert.ToDouble(drr["ACCOUNTBALANCE"]);
                            InvoiceDataRow["诊疗号"] = drr["DIAGNOSEID"];
                            InvoiceDataRow["操作时间"] = drr["OPERATEDATE"];
                        }
                        // Only this row is added, after all of its slots are filled. If an
                        // exception occurs, a partly built row is never added.
                        InvoiceTable.Rows.Add(InvoiceDataRow);
                    }
                    // Updated for every row, including those that started nothing, so the
                    // comparison is always against the row just before.
                    invoice = drt["INVOICEID"].ToString().Trim();
                }

                // When no invoice was built, the method returns null rather than an empty DataSet,
                // so callers must check for null.
                if (InvoiceTable.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(InvoiceTable);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Err)
            {
                // Every failure, including slot overflow, a missing office and conversion errors,
                // reaches the caller as a LogonException that keeps the original as its inner
                // exception.
                throw new LogonException(Err.Message, Err);
            }
        }
        /// <summary>
        /// 查询病人缴费信息（缺省时取当天0：0：0以后的记录）
        /// </summary>
        /// <param name="Condition">查询条件0：patientID 1: invoiceID</param>
        /// <returns></returns>
        public DataSet QueryPatientPayList(string[] Condition)
        {
            // Opens its own connection before the try. A failure to open therefore propagates
            // unwrapped and skips the Close in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            
            try
            {
                DetailAccountDAO detailaccountDAO = new DetailAccountDAO(dataAccess);
                // The DataSet is fully returned by the DAO before finally closes the connection.
                return detailaccountDAO.QueryPatientPayList(Condition);
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
            finally
            {
                // Runs after both a normal return and a wrapped exception, so the connection
                // opened above does not stay open after the call.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询病人缴费信息
        /// </summary>
        /// <param name="Condition">查询条件0：patientID 1: invoiceID</param>
        /// <param name="StartTime">起始时间，如果该参数缺省取当前时间0：0：0之前的数据</param>
        /// <param name="EndTime">终止时间</param>
        /// <returns></returns>
        public DataSet QueryPatientPayList(string[] Condition,DateTime? StartTime ,DateTime? EndTime)
        {
            // Follows the same open, delegate and close pattern as the overload above, with its
            // own connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DetailAccountDAO detailaccountDAO = new DetailAccountDAO(dataAccess);
                // Null StartTime or EndTime values go to the DAO unchanged; any default range is
                // decided there.
                return detailaccountDAO.QueryPatientPayList(Condition, StartTime, EndTime);
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询收费明细
        /// </summary>
        /// <param name="dealID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByDealID(string dealID)
        {
            // Opens a dedicated connection in the same way, again before the try, so only errors
            // from the DAO call are wrapped.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();
            try
            {
                DetailAccountDAO detailaccountDAO = new DetailAccountDAO(dataAccess);
                // Passes dealID unchanged; the DAO decides how it matches detail account rows.
                return detailaccountDAO.QueryDetailAccountByDealID(dealID);
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
            finally
            {
                // Closes the connection in every outcome of the DAO call.
                dataAccess.Close();
            }
        }
    }
}
