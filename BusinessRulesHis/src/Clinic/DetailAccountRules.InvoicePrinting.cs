/*
 * Turns outpatient detail-account lines into DataSets laid out for invoice printing, reissues an
 * invoice under a new number, and passes a few lookups through to DAOs. BuildInvoice pivots lines
 * into one row per invoice with three columns per invoice item. BuildReturnInvoice packs lines
 * into rows of n side-by-side slots and merges lines that share a key chosen by a system setting.
 * BuildReturnInvoice depends on sorting by INVOICEID so that all lines of one invoice arrive
 * together. Both RepeatInvoice overloads draw a new invoice number, repoint the stored records to
 * it, rewrite the loaded lines in memory and hand them to a builder, all within one transaction.
 * Every public method closes its data access in a finally block, and failures inside its try block
 * are rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Common;
using EntityDAO.His.Clinic;
using EntityData.His.Common;
using EntityData.His.Clinic;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Clinic
{
	public partial class DetailAccountRules
    {
        #region 打印发票

        /// <summary>
		/// 打印发票
		/// </summary>
        public DataSet BuildInvoice(IDataAccess data, DataSet dsDetailAccount, string strOldInvoiceNum)
        {
            DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
            ClinicInvoiceDAO clinicInvoiceDAO = new ClinicInvoiceDAO(data);

            // dsInvoiceType is replaced by the query below. Its rows set the column layout here
            // and are walked again later to fill each new row's ID columns, so both passes see the
            // same item list.
            DataSet dsInvoiceType = new DataSet();
            DataRow dr;

            // 用来存放发票的临时表
            DataTable dt = new DataTable();

            // 读取现有的票据项目，初始化临时表
            dsInvoiceType = clinicInvoiceDAO.FindAllByID();
            DataColumn dcTemp;

            // Each invoice item gives three columns named from its trimmed INVOICEITEM: item+"ID"
            // (string), the item itself (decimal) and item+"自付" (decimal). Two type rows with the
            // same trimmed name would add a duplicate column name, and DataColumnCollection
            // rejects that with an exception.
            foreach (DataRow dataRow in dsInvoiceType.Tables[0].Rows)
            {
                dr = dataRow;

                // 初始化标识列
                dcTemp = new DataColumn();
                dcTemp.ColumnName = dr["INVOICEITEM"].ToString().Trim() + "ID";
                dcTemp.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(dcTemp);

                // 初始化项目列
                dcTemp = new DataColumn();
                dcTemp.ColumnName = dr["INVOICEITEM"].ToString().Trim();
                dcTemp.DataType = System.Type.GetType("System.Decimal");
                // The 0 default lets the summing loop call Convert.ToDecimal on a fresh row's cell
                // without meeting DBNull. The same holds for the 自付 column and the two totals.
                dcTemp.DefaultValue = 0;
                dt.Columns.Add(dcTemp);

                // 初始化自付项目列
                dcTemp = new DataColumn();
                dcTemp.ColumnName = dr["INVOICEITEM"].ToString().Trim() + "自付";
                dcTemp.DataType = System.Type.GetType("System.Decimal");
                dcTemp.DefaultValue = 0;
                dt.Columns.Add(dcTemp);
            }

            // 初始化发票号
            dcTemp = new DataColumn();
            // 发票号 and 医师 have no default and stay DBNull until set. Only the two totals below
            // default to 0, because only they are added to.
            dcTemp.ColumnName = "发票号";
            dcTemp.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dcTemp);

            // 初始化实收合计
            dcTemp = new DataColumn();
            dcTemp.ColumnName = "实收合计";
            dcTemp.DataType = System.Type.GetType("System.Decimal");
            dcTemp.DefaultValue = 0;
            dt.Columns.Add(dcTemp);

            // 初始化应收合计
            dcTemp = new DataColumn();
            dcTemp.ColumnName = "应收合计";
            dcTemp.DataType = System.Type.GetType("System.Decimal");
            dcTemp.DefaultValue = 0;
            dt.Columns.Add(dcTemp);

            // 初始化医师
            dcTemp = new DataColumn();
            dcTemp.ColumnName = "医师";
            dcTemp.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dcTemp);

            string strInvoiceID;

            // An empty filter returns every line, ordered by INVOICEID. A row is created the first
            // time an invoice number is seen. Later lines of that invoice find the row and are
            // skipped, because the inner loop has already summed all of them.
            foreach (DataRow detailRow in dsDetailAccount.Tables[0].Select("", "INVOICEID"))
            {
                dr = detailRow;
                strInvoiceID = dr["INVOICEID"].ToString().Trim();

                // The trimmed INVOICEID is compared with 发票号, which is stored trimmed as well, so
                // padded IDs still find their row.
                DataRow[] searInvoice = dt.Select("发票号 = '" + strInvoiceID + "'");

                // 如果之前没有加过该发票号，则无法查询出来
                if (!(searInvoice.Length > 0))
                {
                    // 根据模版建立一个新行并加入到表中
                    dr = dt.NewRow();

                    // Each item's ID column gets that type row's INVOICEID, taken from the type
                    // list and not from the lines, so every invoice row carries the same ID
                    // values.
                    foreach (DataRow dataRow in dsInvoiceType.Tables[0].Rows)
                    {
                        dr[dataRow["INVOICEITEM"].ToString().Trim() + "ID"] = dataRow["INVOICEID"];
                    }

                    dr.BeginEdit();
                    // 设置发票号
                    dr["发票号"] = strInvoiceID;

                    // 医师 comes from Rows[0] of the whole input, not from a line of this invoice.
                    // When several invoices are passed in, every row therefore shows the same
                    // doctor.
                    dr["医师"] = dsDetailAccount.Tables[0].Rows[0]["DOCTORID"].ToString().Trim();
                    dr.EndEdit();
                    dt.Rows.Add(dr);

                    // 查找当前发票号的明细帐，并汇总到当前行中
                    foreach (DataRow invoiceDetailRow in dsDetailAccount.Tables[0].Select("INVOICEID = '" + strInvoiceID + "'"))
                    {
                        // Each line adds MONEY to its item column and to 实收合计, and adds SELFMONEY
                        // to the item's 自付 column and to 应收合计. A line whose INVOICEITEM is not in
                        // the type list has no column, so the indexer throws. Example: lines (A,
                        // MONEY 30, SELFMONEY 10) and (B, 20, 20) give A 30, A自付 10, B 20, B自付 20,
                        // 实收合计 50, 应收合计 30.
                        dr.BeginEdit();
                        dr[invoiceDetailRow["INVOICEITEM"].ToString().Trim()] = Convert.ToDecimal(dr[invoiceDetailRow["INVOICEITEM"].ToString().Trim()]) + Convert.ToDecimal(invoiceDetailRow["MONEY"]);
                        dr[invoiceDetailRow["INVOICEITEM"].ToString().Trim() + "自付"] = Convert.ToDecimal(dr[invoiceDetailRow["INVOICEITEM"].ToString().Trim() + "自付"]) + Convert.ToDecimal(invoiceDetailRow["SELFMONEY"]);
                        dr["实收合计"] = Convert.ToDecimal(dr["实收合计"]) + Convert.ToDecimal(invoiceDetailRow["MONEY"]);
                        dr["应收合计"] = Convert.ToDecimal(dr["应收合计"]) + Convert.ToDecimal(invoiceDetailRow["SELFMONEY"]);
                        dr.EndEdit();
                    }
                }
            }

            // Only adding the table sits inside the try, so errors while building rows propagate
            // unwrapped. The finally closes the IDataAccess the caller passed in, both on success
            // and on failure.
            DataSet dsResult = new DataSet();
            try
            {
                dsResult.Tables.Add(dt);
                return dsResult;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region 打印缴费发票

        /// <summary>
        ///  退费打印发票的按新格式进行分类调用
        ///  显示方式为 横向打印发票，每行显示n笔明细
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public DataSet BuildReturnInvoice(DataSet detailAccountData, int n)
        {
            string strEnableDateTime = string.Empty;
            // The method opens its own connection. It is used for the office lookups per line and
            // is closed in the finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            OfficeDAO dao = new OfficeDAO(data);
            string strOfficeName = "";
            string strOfficeAddress = "";
            try
            {
                // The table holds n slots of 17 columns each, with the slot number appended to
                // every name, followed by one set of row-level payment columns. For n = 3 the
                // columns run 明细帐号1 … 项目名称1, then 明细帐号2, and so on. With n below 1 no slot columns
                // exist, and the first slot write throws.
                DataTable dtResult = new DataTable("BuildInvoice");

                //创建明细帐号列
                DataColumn dcResult;
                for (int i = 1; i <= n; i++)
                {
                    //建立表格的列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "明细帐号" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建发票号列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "发票号" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建摘要列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "摘要" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建发票项目列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "发票项目" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建支付方式列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "支付方式" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建执行科室ID列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "执行科室ID" + i;
                    dtResult.Columns.Add(dcResult);
                    // 创建执行科室列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "执行科室" + i;
                    dtResult.Columns.Add(dcResult);
                    // 创建科室位置列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "科室位置" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建金额列
                    dcResult = new DataColumn();
                    // 金额 and 自付金额 are double with no default, so a slot stays DBNull until a line
                    // fills it.
                    dcResult.DataType = System.Type.GetType("System.Double");
                    dcResult.ColumnName = "金额" + i;
                    dtResult.Columns.Add(dcResult);
                    // 创建自付金额列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.Double");
                    dcResult.ColumnName = "自付金额" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建医师列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "医师" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建就诊科室列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "就诊科室" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建划价号列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "划价号" + i;
                    dtResult.Columns.Add(dcResult);
                    //创建窗口号列
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "窗口号" + i;
                    dtResult.Columns.Add(dcResult);

                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "序号" + i;
                    dtResult.Columns.Add(dcResult);

                    // 门诊发票工本费
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.Double");
                    dcResult.ColumnName = "门诊发票工本费" + i;
                    dtResult.Columns.Add(dcResult);

                    // 项目名称
                    dcResult = new DataColumn();
                    dcResult.DataType = System.Type.GetType("System.String");
                    dcResult.ColumnName = "项目名称" + i;
                    dtResult.Columns.Add(dcResult);

                }
                //创建账户列
                dcResult = new DataColumn();
                // 账户 and 账户余额 default to 0. The merge code treats a 账户 that prints as "0" as not
                // yet set and then copies ACCOUNTDEFRAY and ACCOUNTBALANCE from the current line.
                dcResult.DataType = System.Type.GetType("System.Double");
                dcResult.ColumnName = "账户";
                dcResult.DefaultValue = 0;
                dtResult.Columns.Add(dcResult);
                //创建账户余额列
                dcResult = new DataColumn();
                dcResult.DataType = System.Type.GetType("System.Double");
                dcResult.ColumnName = "账户余额";
                dcResult.DefaultValue = 0;
                dtResult.Columns.Add(dcResult);
                //创建统筹支付列
                dcResult = new DataColumn();
                // 统筹支付, 现金支付 and 账户支付 have no default. A new row seeds them from its first line,
                // and lines merged into the row later are added to them.
                dcResult.DataType = System.Type.GetType("System.Double");
                dcResult.ColumnName = "统筹支付";
                dtResult.Columns.Add(dcResult);
                //创建现金支付列
                dcResult = new DataColumn();
                dcResult.DataType = System.Type.GetType("System.Double");
                dcResult.ColumnName = "现金支付";
                dtResult.Columns.Add(dcResult);
                //创建账户支付列
                dcResult = new DataColumn();
                dcResult.DataType = System.Type.GetType("System.Double");
                dcResult.ColumnName = "账户支付";
                dtResult.Columns.Add(dcResult);
                dcResult = new DataColumn();
                dcResult.DataType = System.Type.GetType("System.String");
                dcResult.ColumnName = "医保交易号";
                dtResult.Columns.Add(dcResult);
                //退费是否打印负票

                string returnInvoice = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();

                //取得分票方式
                string strSplitMode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊个人结算发票分票方式"].DefaultValue;

                // returnInvoice decides whether cancelled lines are printed, and strSplitMode
                // decides the merge key. Both are read once from system configuration before the
                // loop.
                DataRow drTemp;
                // currentDetailAccountNum is the highest slot used in the invoice row being
                // filled. It starts at 1 because a new row always fills slot 1 first.
                int currentDetailAccountNum = 1;
                bool isfind;
                string strOfficeID;
                string strSummary;
                string strInvoiceID;
                string strDetailAccount;
                string strECIPENUM;
                string strOLDORDERID;

                DataSet dsTemp;
                //为输出报表设置数据               
                foreach (DataRow dr in detailAccountData.Tables[0].Select("", "INVOICEID"))
                {
                    // Unless the 门诊退费是否打印负票 setting is exactly "1", every line whose CANCELMARK is
                    // not "0" is left out of the output.
                    if (returnInvoice != "1" && dr["CANCELMARK"].ToString().Trim() != "0")
                    {
                        continue;
                    }
                    // isfind is reset for each line and becomes true once a row has merged or
                    // stored the line. If it is still false after the scan, a new row is started
                    // for the line.
                    isfind = false;
                    //得到当前记录的执行科室ID
                    strOfficeID = dr["EXECOFFICEID"].ToString().Trim();
                    //得到当前记录的摘要
                    strSummary = dr["SUMMARY"].ToString().Trim();
                    //得到当前记录的发票号
                    strInvoiceID = dr["INVOICEID"].ToString().Trim();
                    strDetailAccount = dr["DETAILACCOUNTID"].ToString().Trim();
                    strECIPENUM = dr["ECIPENUM"].ToString().Trim();
                    strOLDORDERID = dr["OLDORDERID"].ToString().Trim();
                    // Each line runs its own office lookup by EXECOFFICEID, and the first result
                    // row supplies the name and address. If no office is found, Rows[0] is out of
                    // range, so the call throws and the error is rethrown as LogonException.
                    dsTemp = dao.FindByPrimaryKey(dr["EXECOFFICEID"]);
                    strOfficeName = dsTemp.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                    strOfficeAddress = dsTemp.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();

                    foreach (DataRow dataRow in dtResult.Rows)
                    {
                        // Only slot 1's invoice number identifies the row. Every slot in a row
                        // carries the same invoice number, because a row is started per invoice.
                        // Once a row has taken the line, the invoice's later rows are passed over.
                        if (!isfind && dataRow["发票号1"].ToString() == strInvoiceID)
                        {
                            //判断报表中是否已经有当前发票号，如果有的话，判断发票号是否有相同的摘要，如果有的话，将这行的摘要金额加起来。
                            for (int i = 1; i <= n; i++)
                            {
                                // The ITEMID test only matters when the split mode is not "0";
                                // under mode "0" both branches merge on 摘要 alone. Under other
                                // modes, ITEMID 01 to 04 also need the same 执行科室ID and 明细帐号, and
                                // every other item needs the same 执行科室ID and 序号, which holds
                                // OLDORDERID.
                                if (dr["ITEMID"].ToString().Trim() == "01" ||
                                    dr["ITEMID"].ToString().Trim() == "02" ||
                                    dr["ITEMID"].ToString().Trim() == "03" ||
                                    dr["ITEMID"].ToString().Trim() == "04")
                                {
                                    // In mode "0" a line joins the first slot of this row with the
                                    // same trimmed summary, so repeated summaries are added up.
                                    // Example: two lines with summary X and MONEY 5 and 8 leave 金额
                                    // 13 in one slot.
                                    if (strSplitMode == "0")
                                    {
                                        if (dataRow["摘要" + i].ToString().Trim() == strSummary)
                                        {
                                            dataRow["金额" + i] = Convert.ToDouble(dataRow["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                            dataRow["自付金额" + i] = Convert.ToDouble(dataRow["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                            // Only the first ACCOUNTDEFRAY that does not print as
                                            // "0" sticks. After that, later lines leave 账户 and
                                            // 账户余额 unchanged.
                                            if (dataRow["账户"].ToString().Trim() == "0")
                                            {
                                                dataRow["账户"] = dr["ACCOUNTDEFRAY"];
                                                dataRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                            }
                                            isfind = true;
                                            // The break ends the slot scan at the first match, so
                                            // each line is merged into one slot only.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (dataRow["摘要" + i].ToString().Trim() == strSummary &&
                                            dataRow["执行科室ID" + i].ToString().Trim() == strOfficeID &&
                                            dataRow["明细帐号" + i].ToString().Trim() == strDetailAccount)
                                        {
                                            dataRow["金额" + i] = Convert.ToDouble(dataRow["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                            dataRow["自付金额" + i] = Convert.ToDouble(dataRow["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                            if (dataRow["账户"].ToString().Trim() == "0")
                                            {
                                                dataRow["账户"] = dr["ACCOUNTDEFRAY"];
                                                dataRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                            }
                                            isfind = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (strSplitMode == "0")
                                    {
                                        if (dataRow["摘要" + i].ToString().Trim() == strSummary)
                                        {
                                            dataRow["金额" + i] = Convert.ToDouble(dataRow["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                            dataRow["自付金额" + i] = Convert.ToDouble(dataRow["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                            if (dataRow["账户"].ToString().Trim() == "0")
                                            {
                                                dataRow["账户"] = dr["ACCOUNTDEFRAY"];
                                                dataRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                            }
                                            isfind = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // 序号 was filled from OLDORDERID when the slot was created,
                                        // so this compares old order IDs with the current line's
                                        // OLDORDERID.
                                        if (dataRow["摘要" + i].ToString().Trim() == strSummary &&
                                            dataRow["执行科室ID" + i].ToString().Trim() == strOfficeID &&
                                            dataRow["序号" + i].ToString().Trim() == strOLDORDERID)
                                        {
                                            dataRow["金额" + i] = Convert.ToDouble(dataRow["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                            dataRow["自付金额" + i] = Convert.ToDouble(dataRow["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                            if (dataRow["账户"].ToString().Trim() == "0")
                                            {
                                                dataRow["账户"] = dr["ACCOUNTDEFRAY"];
                                                dataRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                            }
                                            isfind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            //如果发票号相同，摘要不相同，将新的摘要加到该行
                            if (!isfind && dataRow == dtResult.Rows[dtResult.Rows.Count - 1])
                            {
                                // The invoice has no matching slot yet, so the next free slot is
                                // used. This counter is only reset when a new invoice row is
                                // started below. Because input is sorted by INVOICEID, all lines
                                // of one invoice arrive together, so the counter stays in step
                                // with the row being filled, the invoice's last row.
                                currentDetailAccountNum += 1;
                                // Once all n slots are used, a further distinct line is not stored
                                // in this row. isfind stays false, and a new row of the same
                                // invoice is started for it below.
                                if (currentDetailAccountNum <= n)
                                {
                                    // The new slot copies the same fields a new row writes into
                                    // slot 1, with the office name and address taken from this
                                    // line's lookup.
                                    dataRow.BeginEdit();
                                    dataRow["明细帐号" + currentDetailAccountNum] = dr["DETAILACCOUNTID"];
                                    dataRow["发票号" + currentDetailAccountNum] = dr["INVOICEID"].ToString().Trim();
                                    dataRow["摘要" + currentDetailAccountNum] = dr["SUMMARY"];
                                    dataRow["发票项目" + currentDetailAccountNum] = dr["INVOICEITEM"];
                                    dataRow["支付方式" + currentDetailAccountNum] = dr["BALANCEMODE"];
                                    dataRow["执行科室ID" + currentDetailAccountNum] = dr["EXECOFFICEID"];
                                    dataRow["执行科室" + currentDetailAccountNum] = strOfficeName;
                                    dataRow["科室位置" + currentDetailAccountNum] = strOfficeAddress;
                                    dataRow["金额" + currentDetailAccountNum] = dr["MONEY"];
                                    dataRow["就诊科室" + currentDetailAccountNum] = dr["REGISTEROFFICEID"];
                                    dataRow["医师" + currentDetailAccountNum] = dr["DOCTORID"];
                                    dataRow["自付金额" + currentDetailAccountNum] = dr["SELFMONEY"];
                                    dataRow["划价号" + currentDetailAccountNum] = dr["ECIPENUM"];
                                    dataRow["窗口号" + currentDetailAccountNum] = dr["WINDOWID"];
                                    dataRow["门诊发票工本费" + currentDetailAccountNum] = dr["BILLFEE"];
                                    dataRow["序号" + currentDetailAccountNum] = dr["OLDORDERID"];
                                    // 项目名称 prefers UNITENAME and falls back to SUMMARY when
                                    // UNITENAME prints as empty, which includes DBNull.
                                    if (dr["UNITENAME"].ToString() != string.Empty)
                                        dataRow["项目名称" + currentDetailAccountNum] = dr["UNITENAME"];
                                    else
                                        dataRow["项目名称" + currentDetailAccountNum] = dr["SUMMARY"];
                                    if (dataRow["账户"].ToString().Trim() == "0")
                                    {
                                        dataRow["账户"] = dr["ACCOUNTDEFRAY"];
                                        dataRow["账户余额"] = dr["ACCOUNTBALANCE"];
                                    }
                                    dataRow.EndEdit();
                                    isfind = true;
                                }
                            }

                            // Payment totals are added only to the row that took the line,
                            // whether it merged into an existing slot or took a new one. Each row
                            // therefore totals the lines it shows. For example, lines with
                            // CASHDEFRAY 3 and 7 give 现金支付 10.
                            if (isfind)
                            {
                                dataRow["统筹支付"] = Convert.ToDouble(dataRow["统筹支付"]) + Convert.ToDouble(dr["DISCOUNTDEFRAY"]);
                                dataRow["现金支付"] = Convert.ToDouble(dataRow["现金支付"]) + Convert.ToDouble(dr["CASHDEFRAY"]);
                                dataRow["账户支付"] = Convert.ToDouble(dataRow["账户支付"]) + Convert.ToDouble(dr["ACCOUNTDEFRAY"]);
                            }
                            // 医保交易号 is overwritten with this line's BALANCEMARK on every row of
                            // the invoice the scan reaches. This includes the row that takes the
                            // line and any earlier full rows that did not.
                            dataRow["医保交易号"] = dr["BALANCEMARK"];
                        }
                    }
                    //如果没有找到相同的发票号，则在报表表中新建一行数据。
                    if (isfind == false)
                    {
                        // A new row starts when the invoice has no row yet or when its last row
                        // has no free slot, and the counter resets to 1 to follow the new row.
                        // Example with n = 2 and summaries X, Y, Z in mode "0": X starts row 1, Y
                        // takes slot 2, Z finds no free slot and starts row 2, and a later X still
                        // merges into row 1 slot 1.
                        currentDetailAccountNum = 1;
                        drTemp = dtResult.NewRow();
                        drTemp["明细帐号" + currentDetailAccountNum] = dr["DETAILACCOUNTID"];
                        drTemp["发票号" + currentDetailAccountNum] = dr["INVOICEID"].ToString().Trim();
                        drTemp["摘要" + currentDetailAccountNum] = dr["SUMMARY"];
                        drTemp["发票项目" + currentDetailAccountNum] = dr["INVOICEITEM"];
                        drTemp["支付方式" + currentDetailAccountNum] = dr["BALANCEMODE"];
                        drTemp["执行科室ID" + currentDetailAccountNum] = dr["EXECOFFICEID"];
                        drTemp["执行科室" + currentDetailAccountNum] = strOfficeName;
                        drTemp["科室位置" + currentDetailAccountNum] = strOfficeAddress;
                        drTemp["金额" + currentDetailAccountNum] = dr["MONEY"];
                        drTemp["就诊科室" + currentDetailAccountNum] = dr["REGISTEROFFICEID"];
                        drTemp["医师" + currentDetailAccountNum] = dr["DOCTORID"];
                        drTemp["自付金额" + currentDetailAccountNum] = dr["SELFMONEY"];
                        drTemp["划价号" + currentDetailAccountNum] = dr["ECIPENUM"];
                        drTemp["窗口号" + currentDetailAccountNum] = dr["WINDOWID"];
                        drTemp["门诊发票工本费" + currentDetailAccountNum] = dr["BILLFEE"];
                        drTemp["序号" + currentDetailAccountNum] = dr["OLDORDERID"];

                        if (dr["UNITENAME"].ToString() != string.Empty)
                            drTemp["项目名称" + currentDetailAccountNum] = dr["UNITENAME"];
                        else
                            drTemp["项目名称" + currentDetailAccountNum] = dr["SUMMARY"];

                        // The row-level values are seeded from this line, not added, because the
                        // row is new. 账户 takes ACCOUNTDEFRAY even when it is 0, and the merge
                        // checks above later replace it.
                        drTemp["账户"] = dr["ACCOUNTDEFRAY"];
                        drTemp["账户余额"] = dr["ACCOUNTBALANCE"];
                        drTemp["统筹支付"] = dr["DISCOUNTDEFRAY"];
                        drTemp["现金支付"] = dr["CASHDEFRAY"];
                        drTemp["账户支付"] = dr["ACCOUNTDEFRAY"];
                        drTemp["医保交易号"] = dr["BALANCEMARK"];
                        dtResult.Rows.Add(drTemp);
                    }
                }

                // The result table keeps the name BuildInvoice. The finally closes the connection
                // opened at the top whether the build succeeds or fails.
                DataSet dsResult = new DataSet();
                dsResult.Tables.Add(dtResult);
                return dsResult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }



        #region 发票重打
        /// <summary>
        /// Reissues an invoice under a new number inside one transaction. If no lines carry
        /// invoiceId, nothing is written, the transaction commits and null is returned.
        /// </summary>
        public DataSet RepeatInvoice(string invoiceId, string OperatorID, int n)
        {
            int iSerialNo = 0;
            string ninvoiceid = "";
            DataSet invioce = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                DetailAccountData daData = new DetailAccountData();
                DetailAccountDAO daDao = new DetailAccountDAO(data);
                daData = daDao.QueryDetailAccountByInvoice(invoiceId);
                if (daData.Tables[0].Rows.Count > 0)
                {
                    // A new 门诊发票 number is drawn for the operator with the false flag.
                    // SetRepeatInvoice is then given the new and old numbers.
                    ninvoiceid = MaxOrder.GetMaxInvoiceID(data, OperatorID, "门诊发票", false, ref iSerialNo);
                    daDao.SetRepeatInvoice(ninvoiceid, invoiceId);
                    // The loaded lines are changed only in memory so that the printout carries the
                    // new number. This method does not write daData back itself.
                    foreach (DataRow dr in daData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        dr["INVOICEID"] = ninvoiceid;
                        dr.EndEdit();
                    }
                    // The overload called here takes the lines and the slot count n. It runs
                    // before Commit, so a failure in it rolls back the new number and the
                    // repointing.
                    invioce = BuildInvoice(daData, n);
                }
                else
                    invioce = null;
                trans.Commit();
                return invioce;
            }
            catch (Exception e)
            {
                // Any failure, including one in the builder, undoes the whole reissue before it is
                // rethrown as LogonException.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
		}
        #endregion

        #region 新发票重打(增加发票使用明细记录)
        /// <summary>
        /// Reissues like the overload above, and adds invoice-use records, a settlement-time check
        /// and a builder chosen by configuration. Everything from the use records to the repointing
        /// runs in one transaction. With n = 0 the print set is built only after Commit.
        /// </summary>
        public DataSet RepeatInvoice(string invoiceId, string OperatorID, int n, DataSet InvoiceUseDetailData)
        {
            int iSerialNo = 0;
            string ninvoiceid = "";
            DataSet invioce = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                string invoicedetail = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
             string invoicedrug= Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;    
           string strSplitMode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊个人结算发票分票方式"].DefaultValue;
            string settlesmode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊是否使用结帐功能"].DefaultValue;
               
                DetailAccountData daData = new DetailAccountData();
                DetailAccountDAO daDao = new DetailAccountDAO(data);

                EcipeMedicineData emData = new EcipeMedicineData();
                EcipeMedicineDAO emDao = new EcipeMedicineDAO(data);

                InvoiceUseDetailDAO InvoiceUseDetailDAO = new InvoiceUseDetailDAO(data);
                ReckonAccountsTimeDAO reckonaccountstimedao = new ReckonAccountsTimeDAO(data);

                //获取当前操作员的结帐截止时间
                DateTime endtime = reckonaccountstimedao.GetEndTime(OperatorID, "门诊");
                // The reissue is refused when the operator's 门诊 settlement end time lies after the
                // current time. The exception is caught below, so the transaction rolls back and
                // the caller gets a LogonException.
                if (endtime > System.DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能发票重打，请重试!");
                }

                //添加发票使用明细记录
                strInvoiceID = InvoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString().Trim();
                // strInvoiceID is not a local of this method. It is set from the first use-detail
                // row's OLDINVOICE before UpdateInvoiceUseDetali runs on the same connection. An
                // InvoiceUseDetailData with no rows fails at Rows[0].
                UpdateInvoiceUseDetali(OperatorID, data);


                // Only rows in the Added state get a fresh ID, a CURRENTINVOICE drawn with the
                // true flag, and the current time. Other rows are not modified here, and the whole
                // table is then passed to insertEntity.
                foreach (DataRow dataRow in InvoiceUseDetailData.Tables[0].Rows)
                {
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        dataRow.BeginEdit();
                        string strSerialNo = MaxSerialNo.GetMaxSerialNo(data, "InvoiceUseDetail");
                        dataRow["ID"] = strSerialNo;
                        dataRow["CURRENTINVOICE"] = MaxOrder.GetMaxInvoiceID(data, dataRow["OPERATORID"].ToString(), dataRow["INVOICETYPE"].ToString(), true, ref iSerialNo);
                        dataRow["OPERATEDATE"] = System.DateTime.Now;
                        dataRow.EndEdit();
                    }
                }
                InvoiceUseDetailDAO.insertEntity(InvoiceUseDetailData);

                // Both the detail lines and the medicine rows are read by the old invoice number,
                // before the repointing below.
                daData = daDao.QueryDetailAccountByInvoice(invoiceId);
                emData= emDao.FindRepeatByInvoiceID(invoiceId);

             
                if (daData.Tables[0].Rows.Count > 0)
                {
                    // As in the shorter overload, the new number is drawn with the false flag.
                    // Here, though, both the detail-account records and the clinic-balance records
                    // are given the new and old numbers.
                    ninvoiceid = MaxOrder.GetMaxInvoiceID(data, OperatorID, "门诊发票", false, ref iSerialNo);
                    daDao.SetRepeatInvoice(ninvoiceid, invoiceId);
                    ClinicBalanceDAO cbdao = new ClinicBalanceDAO(data);
                    cbdao.SetRepeatInvoice(ninvoiceid, invoiceId);
                    foreach (DataRow dr in daData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        // OVERTYPE 1 and the new INVOICEID are set only on the in-memory lines
                        // that feed the builders.
                        dr["OVERTYPE"] = 1;
                        dr["INVOICEID"] = ninvoiceid;
                        dr.EndEdit();
                    }

                      // With a nonzero n the builder is chosen before Commit: a drug-detail
                      // setting of "1" comes first, then an item-detail setting of "1", then split
                      // mode "0" or "1". Any other split mode leaves the empty DataSet created at
                      // the top as the result.
                      if(n!=0)
                       {
                       if(invoicedrug=="1")
                       {
                           invioce = BuildInvoice(daData, emData, data, n);
                       }
                       else if (invoicedetail == "1")
                      {
                          invioce = BuildDetailInvoice(data, daData, n);
                      }
                      else
                      {
                          if (strSplitMode == "0")
                          {
                              invioce = BuildInvoiceBySummary(daData, n);
                          }
                          if (strSplitMode == "1")
                          {
                              invioce = BuildInvoiceBySingleBalance(daData, n);
                          }
                      }
                      }
                }
                else
                    invioce = null;

                // Commit comes before the n = 0 build, so that build's reads and its closing of
                // the connection happen after the reissue is stored.
                trans.Commit();
                if (daData.Tables[0].Rows.Count > 0)
                {
                    if (n == 0)// 如果设置发票类型为无限型
                    {
                        // With n = 0 the pivot builder gets the old number as its third argument.
                        // Its 发票号 values still show the new number, because the lines were
                        // rewritten above. The builder closes data, and the finally closes it
                        // again.
                        invioce = BuildInvoice(data, daData, invoiceId);
                    }
                }

                return invioce;
            }
            catch (Exception e)
            {
                // A failure anywhere above rolls back the transaction before the LogonException is
                // thrown.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
		}
        #endregion


        #endregion



        #region 特诊检查打印
        /// <summary>
        /// 获取特诊检查项目的特诊检查打印
        /// </summary>
        /// <param name="DetailAccountID"></param>
        /// <returns></returns>
        public DataSet GetEspecialCheck(string DetailAccountID)
        {
            // Opens a connection, returns the DAO's special-check data for the given detail
            // account and closes the connection whether or not the query succeeds. Errors come
            // back as LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.GetEspecialCheck(DetailAccountID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public DataSet GetExamEspecialCheck(string ITEMID)
        {
            // Follows the same open, delegate, wrap and close pattern as GetEspecialCheck, keyed
            // by ITEMID instead.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.GetExamEspecialCheck(ITEMID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region 根据时间段获取打印的发票信息
        /// <summary>
        /// 根据时间段和病人姓名获取打印的发票信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="patientName"></param>
        /// <returns></returns>
        public DataSet getInvoiceByTimes(DateTime startTime,DateTime endTime, string patientName)
        {
            // Follows the same pattern again; the time range and patient name go to the DAO
            // unchanged, and the connection is closed in the finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO costDefrayDAO = new DetailAccountDAO(data);
                return costDefrayDAO.getInvoiceByTimes(startTime,endTime, patientName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
