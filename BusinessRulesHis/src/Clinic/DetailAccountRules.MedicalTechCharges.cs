/*
 * Outpatient billing rules for medical-technology charges. They reverse an old clinic balance
 * against a new account, split orders whose line count exceeds a per-invoice limit N, and lay
 * detail rows out as wide invoice print rows; the rest are single-call queries.
 * BuildChargeLeechdomDataSet edits the detail-account set and the prescription-detail set in
 * place, shifting ORDERID and DETAILACCOUNTID together in both so that split-off parts take the
 * next id. BuildInvoice then finds prescription rows by a detail row's DETAILACCOUNTID, so ids in
 * the two sets must agree. InsertNewClinicBalance and BuildInvoice use the caller's IDataAccess,
 * while each query method opens and closes its own.
 */
#region 命名空间引用

using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using EntityData.His.Common;
using EntityDAO.His.Common;
using EntityDAO.His.Pharmacy;
using Sylatro.Framework.Common;

#endregion 命名空间引用

namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// Clinic命名空间下DetailAccountRules的摘要说明
    /// </summary>
    public partial class DetailAccountRules
    {
        #region 私有方法

        /// <summary>
        /// 转换插入临床库的数据
        /// </summary>
        /// <param name="data">数据访问对象</param>
        /// <param name="dsOldClinicBalance">原诊疗产生的费用数据集</param>
        /// <param name="newDetailAccount">新明细帐数据集</param>
        /// <param name="strOperator">操作人</param>
        /// <param name="dateTimeNow">当前时间</param>
        /// <param name="balanceMode">支付方式</param>
        private void InsertNewClinicBalance(IDataAccess data, DataSet dsOldClinicBalance, DataSet newDetailAccount, string strOperator, DateTime dateTimeNow, string balanceMode)
        {
            // Only active rows (CANCELMARK 0) feed the new balance row. If there are none, no new
            // balance is written, but the old rows below are still cancelled and reversed.
            DataRow[] detailAccount = newDetailAccount.Tables[0].Select("CANCELMARK = 0");
            if (detailAccount.Length > 0)
            {
                //以新账转换费用数据
                ClinicBalanceData newClinicBalanceData = new ClinicBalanceData();
                //总金额
                decimal totalMoney = Convert.ToDecimal(newDetailAccount.Tables[0].Compute("SUM(SELFMONEY)", "CANCELMARK = 0"));
                // totalMoney is the SELFMONEY sum over the active rows; for example, rows of 30.00
                // and 12.50 give a MONEY of 42.50 on the single new balance row.
                DataRow rowClinicBalance = newClinicBalanceData.Tables[0].NewRow();
                // Unlike the reversal rows, which each draw a key from MaxOrder, this row goes
                // into ClinicBalanceRules.insertEntity carrying the literal 新增 as its
                // CLINICBALANCEID.
                rowClinicBalance["CLINICBALANCEID"] = "新增";
                // Diagnosis, sick type and invoice number come from the first active row only; the
                // other active rows' values are not read.
                rowClinicBalance["DIAGNOSEID"] = detailAccount[0]["DIAGNOSEID"].ToString();
                rowClinicBalance["SICKTYPEID"] = detailAccount[0]["SICKTYPEID"].ToString();
                rowClinicBalance["INVOICEID"] = detailAccount[0]["INVOICEID"].ToString();
                rowClinicBalance["BALANCEMODE"] = balanceMode;
                rowClinicBalance["MONEY"] = totalMoney;
                rowClinicBalance["CANCELMARK"] = 0;
                rowClinicBalance["OPERATORID"] = strOperator;
                rowClinicBalance["OPERATEDATE"] = dateTimeNow;
                // ISSTOREDCARD is 0 only when balanceMode equals the literal 现金 exactly. Any other
                // string, including an empty one or one with extra spaces, gives 1.
                if (balanceMode == "现金")
                {
                    rowClinicBalance["ISSTOREDCARD"] = 0;
                }
                else
                {
                    rowClinicBalance["ISSTOREDCARD"] = 1;
                }
                rowClinicBalance["REMARKS"] = string.Empty;
                newClinicBalanceData.Tables[0].Rows.Add(rowClinicBalance);
                // The new row is inserted through ClinicBalanceRules with dateTimeNow, while the
                // reversal rows below go straight to ClinicBalanceDAO.
                ClinicBalanceRules cbRules = new ClinicBalanceRules();
                cbRules.insertEntity(newClinicBalanceData, data, dateTimeNow);
            }

            // Rows with CANCELMARK 2 in the new detail set supply the invoice number stamped on
            // every reversal row. With no such row, each reversal gets an empty INVOICEID.
            detailAccount = newDetailAccount.Tables[0].Select("CANCELMARK = 2");
            string newInvoiceID = string.Empty;
            if (detailAccount.Length > 0)
            {
                newInvoiceID = detailAccount[0]["INVOICEID"].ToString();
            }
            //以新账退旧账
            ClinicBalanceData refundClinicBalanceData = new ClinicBalanceData();
            //循环原账数据
            foreach (DataRow row in dsOldClinicBalance.Tables[0].Rows)
            {
                // This flag is set on the caller's own DataSet rows, so the caller sees them as
                // cancelled afterwards; updateEntity below writes the change.
                row["CANCELMARK"] = 1;
                DataRow rowRefundClinicBalance = refundClinicBalanceData.Tables[0].NewRow();
                // A key is fetched once per old row, so three old balance rows use three keys from
                // MaxOrder.
                rowRefundClinicBalance["CLINICBALANCEID"] = MaxOrder.GetKeyMaxValusID(data, "ClinicBalanceID");
                rowRefundClinicBalance["DIAGNOSEID"] = row["DIAGNOSEID"];
                rowRefundClinicBalance["SICKTYPEID"] = row["SICKTYPEID"];
                rowRefundClinicBalance["INVOICEID"] = newInvoiceID;
                rowRefundClinicBalance["BALANCEMODE"] = balanceMode;
                // The amount is negated so the reversal offsets the original; for example, 42.50
                // is written as -42.50.
                rowRefundClinicBalance["MONEY"] = Convert.ToDecimal(row["MONEY"]) * -1;
                // Mark 2 tells reversal rows apart from active rows (0) and from the cancelled
                // originals (1).
                rowRefundClinicBalance["CANCELMARK"] = 2;
                rowRefundClinicBalance["OPERATORID"] = strOperator;
                rowRefundClinicBalance["OPERATEDATE"] = dateTimeNow;
                rowRefundClinicBalance["ISSTOREDCARD"] = row["ISSTOREDCARD"];
                rowRefundClinicBalance["REMARKS"] = row["REMARKS"];
                refundClinicBalanceData.Tables[0].Rows.Add(rowRefundClinicBalance);
            }

            // Both writes run on the caller's IDataAccess after the new balance insert above. This
            // method does not open, close or commit the connection.
            ClinicBalanceDAO cbDAO = new ClinicBalanceDAO(data);
            //帐单原记录修改作废
            cbDAO.updateEntity(dsOldClinicBalance);
            //插入退数据
            cbDAO.insertEntity(refundClinicBalanceData);
        }

        #endregion 私有方法

        /// <summary>
        /// 查询医技费用扣费明细
        /// </summary>
        /// <param name="patientName">患者姓名</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>医技费用扣费明细</returns>
        public DataSet getChargeDetailByLeechdom(string patientName, string startTime, string endTime)
        {
            // Each call gets a new connection from the factory. The finally block closes it
            // whether or not the DAO throws, and any failure is rethrown as LogonException with
            // the original kept as the inner exception.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.getChargeDetailByLeechdom(patientName, startTime, endTime);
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

        /// <summary>
        /// 建立形成医技费用的明细数据集
        /// </summary>
        /// <param name="detailAccountData">明细帐数据集</param>
        /// <param name="ecipeMedicineData">诊疗明细数据集</param>
        /// <param name="operateDate">操作时间</param>
        /// <param name="N">多少条一张发票(参数)</param>
        /// <returns>形成医技费新账数据集</returns>
        public DataSet BuildChargeLeechdomDataSet(DataSet detailAccountData, ref EcipeMedicineData ecipeMedicineData, DateTime operateDate, int N)
        {
            // detailCount is the largest number of lines one order may keep. With N of 2, an order
            // with 5 rows keeps 2, and the rest move on.
            int detailCount = N;
            // nowOrderID remembers the last order examined, so an order is checked once even
            // though the Select yields one row per item. Its final value carries into the second
            // loop.
            string nowOrderID = string.Empty;
            string newOrderID = string.Empty;
            //将EcipeMedicine表中的费用记录作插入到DetailAccounId的费用记录中的操作
            foreach (DataRow dr in ecipeMedicineData.Tables[0].Select("CANCELMARK = 0 AND SUMMARY <> '中草药'", "ORDERID,LEECHDOMNO"))
            {
                // The loop array is a snapshot sorted by ORDERID,LEECHDOMNO over active non-herbal
                // rows, but each row's ORDERID is read live. A row moved by an earlier split is
                // therefore seen under its new id. Example with N=2 and a five-row order 3: the
                // first check moves rows 3 to 5 to order 4. When the loop reaches them, order 4
                // has 3 rows, so its third row moves on to order 5.
                DataRow[] thisOrderRow;
                newOrderID = dr["ORDERID"].ToString().Trim();
                //判断ORDERID的序号是否重复
                if (nowOrderID != newOrderID)
                {
                    // This count covers every prescription row with that ORDERID, whatever its
                    // CANCELMARK or SUMMARY, so herbal or cancelled rows count toward the limit.
                    thisOrderRow = ecipeMedicineData.Tables[0].Select("ORDERID = '" + newOrderID + "'", "ORDERID,LEECHDOMNO");
                    if (thisOrderRow.Length > detailCount)
                    {
                        // Every later order in both sets moves up by one, freeing newOrderID + 1
                        // for the split-off part. Rows of the order being split keep their ids
                        // here because only greater ids are shifted.
                        foreach (DataRow orderRow in ecipeMedicineData.Tables[0].Rows)
                        {
                            // Both ids are compared and incremented as Int32, so every ORDERID and
                            // DETAILACCOUNTID in the table must parse as an integer.
                            if (Convert.ToInt32(orderRow["ORDERID"]) > Convert.ToInt32(newOrderID))
                            {
                                orderRow["ORDERID"] = Convert.ToInt32(orderRow["ORDERID"]) + 1;
                                orderRow["DETAILACCOUNTID"] = Convert.ToInt32(orderRow["DETAILACCOUNTID"]) + 1;
                            }
                        }
                        //诊疗明细拆单时明细帐一起更新
                        foreach (DataRow detailAccountRow in detailAccountData.Tables[0].Rows)
                        {
                            if (Convert.ToInt32(detailAccountRow["ORDERID"]) > Convert.ToInt32(newOrderID))
                            {
                                detailAccountRow["ORDERID"] = Convert.ToInt32(detailAccountRow["ORDERID"]) + 1;
                                detailAccountRow["DETAILACCOUNTID"] = Convert.ToInt32(detailAccountRow["DETAILACCOUNTID"]) + 1;
                            }
                        }
                        //拆单的新序号在原序号的基础上加一，并将拆单部分的原账目ID加一处理
                        int thisOrderCount = 0;
                        decimal totalMoneyByOrderID = 0;
                        // The first detailCount rows, in LEECHDOMNO order, stay in the order.
                        // Every later row moves to the freed id, and its TOTALMONEY is added up.
                        // With N=2 and rows of 10, 20, 5 and 7, the last two move, giving
                        // totalMoneyByOrderID 12.
                        foreach (DataRow thisOrderDR in thisOrderRow)
                        {
                            thisOrderCount++;
                            if (thisOrderCount > detailCount)
                            {
                                totalMoneyByOrderID += Convert.ToDecimal(thisOrderDR["TOTALMONEY"]);
                                thisOrderDR["ORDERID"] = Convert.ToInt32(thisOrderDR["ORDERID"]) + 1;
                                thisOrderDR["DETAILACCOUNTID"] = Convert.ToInt32(thisOrderDR["DETAILACCOUNTID"]) + 1;
                            }
                        }

                        //产生医技费新账并将将诊疗明细中的费用联级帐目
                        DataRow[] detailAccountRows = detailAccountData.Tables[0].Select("ORDERID = '" + newOrderID + "'", "ITEMID");//查询出原医技费用的帐目
                        // The order's first detail row by ITEMID counts as the original account.
                        // Its MONEY drops by the moved amount, for example 50 - 12 = 38, and
                        // SELFMONEY follows.
                        DataRow originalAccountRow = detailAccountRows[0];
                        originalAccountRow["MONEY"] = Convert.ToDecimal(originalAccountRow["MONEY"]) - totalMoneyByOrderID;//原账金额减去转出的诊疗明细金额
                        // Sick type is read from the table's first row, not from this order. When
                        // it lacks the character 医, cash paid tracks the reduced MONEY; otherwise
                        // CASHDEFRAY is left as it was.
                        if (detailAccountData.Tables[0].Rows[0]["SICKTYPE"].ToString().IndexOf("医") < 0)
                        {
                            originalAccountRow["CASHDEFRAY"] = originalAccountRow["MONEY"];
                        }
                        originalAccountRow["SELFMONEY"] = originalAccountRow["MONEY"];
                        // The new row's id equals the freed slot, so it lines up with the
                        // prescription rows just moved. OLDORDERID, ORDERID and DETAILACCOUNTID
                        // all take this one value.
                        int newDetailAccountID = Convert.ToInt32(newOrderID) + 1;
                        //插入新账数据
                        DataRow newDR = detailAccountData.Tables[0].NewRow();
                        newDR["OLDORDERID"] = newDetailAccountID;
                        newDR["ORDERID"] = newDetailAccountID;
                        newDR["DETAILACCOUNTID"] = newDetailAccountID;
                        // The new account starts active and unflagged, with zero unit price and
                        // amount; only MONEY and SELFMONEY carry the moved total.
                        newDR["CANCELMARK"] = 0;
                        newDR["PITCHON"] = false;
                        // Doctor, registering office and operator come from the prescription row
                        // that triggered the split. The executing office comes from that row's
                        // STOREROOMID.
                        newDR["DOCTORID"] = dr["DOCTORID"];
                        newDR["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                        newDR["ESCAPECHARGEMARK"] = 0;
                        newDR["EXECOFFICEID"] = dr["STOREROOMID"];
                        newDR["OPERATORID"] = dr["OPERATORID"];
                        newDR["OVERTYPE"] = 0;
                        newDR["UNITPRICE"] = 0;
                        newDR["OPERATEDATE"] = operateDate;
                        newDR["SELFMONEY"] = totalMoneyByOrderID;
                        // Balance mode, operate order, register, sick type, recipe number and hang
                        // time are copied from the original account, so both halves bill alike.
                        newDR["BALANCEMODE"] = originalAccountRow["BALANCEMODE"];
                        //自费人员，费用全额现金支付，其他人员现金支付为0
                        if (detailAccountData.Tables[0].Rows[0]["SICKTYPE"].ToString().IndexOf("医") < 0)
                        {
                            newDR["CASHDEFRAY"] = totalMoneyByOrderID;
                        }
                        else
                        {
                            newDR["CASHDEFRAY"] = 0;
                        }
                        // Account, discount and balance payments are zero on the new row, while
                        // the original row keeps its values unchanged.
                        newDR["ACCOUNTDEFRAY"] = 0;
                        newDR["DISCOUNTDEFRAY"] = 0;
                        newDR["ACCOUNTBALANCE"] = 0;
                        newDR["OPERATEORDERID"] = originalAccountRow["OPERATEORDERID"];
                        newDR["AMOUNT"] = 0;
                        newDR["MONEY"] = totalMoneyByOrderID;
                        newDR["REGISTERID"] = originalAccountRow["REGISTERID"];
                        newDR["CHARGEITEM"] = dr["SUMMARY"];
                        newDR["SUMMARY"] = dr["SUMMARY"];
                        newDR["SICKTYPEID"] = originalAccountRow["SICKTYPEID"];
                        newDR["SICKTYPE"] = originalAccountRow["SICKTYPE"];
                        newDR["ECIPENUM"] = originalAccountRow["ECIPENUM"];
                        newDR["CLINICRECIPEID"] = originalAccountRow["CLINICRECIPEID"];
                        newDR["HANGTIME"] = originalAccountRow["HANGTIME"];
                        // The item code follows SUMMARY. A SUMMARY matching none of these cases
                        // leaves ITEMID unset on the new row.
                        switch (dr["SUMMARY"].ToString().Trim())
                        {
                            case "西药费":
                                newDR["ITEMID"] = "01";
                                break;

                            case "中成药":
                                newDR["ITEMID"] = "02";
                                break;

                            case "中草药":
                                newDR["ITEMID"] = "03";
                                break;

                            case "医材费":
                                newDR["ITEMID"] = "04";
                                break;
                        }
                        // INVOICEITEM repeats SUMMARY. BuildInvoice merges non-drug lines by this
                        // value together with the executing office.
                        newDR["INVOICEITEM"] = dr["SUMMARY"]; 
                        // The new row joins the detail table, so the second loop below counts it
                        // when grouping by ORDERID.
                        detailAccountData.Tables[0].Rows.Add(newDR);
                    }
                }
                // The id is updated for every row, split or not, so later rows of the same order
                // skip the check.
                nowOrderID = newOrderID;
            }

            //将医技费用按N条分张
            foreach (DataRow dr2 in detailAccountData.Tables[0].Select("ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '04' and CANCELMARK = 0", "ITEMID"))
            {
                // This pass walks active detail rows whose ITEMID is none of 01, 02 or 04, sorted
                // by ITEMID. Rows already flagged PITCHON on entry are skipped here but still
                // cleared at the end.
                DataRow[] thisOrderRow;
                //判断ORDERID的序号是否重复
                if (!Convert.ToBoolean(dr2["PITCHON"]))
                {
                    newOrderID = dr2["ORDERID"].ToString().Trim();
                    if (nowOrderID != newOrderID)
                    {
                        // The count includes every detail row with that ORDERID, including drug
                        // items and cancelled rows, sorted by ITEMID.
                        thisOrderRow = detailAccountData.Tables[0].Select("ORDERID = '" + newOrderID + "'", "ITEMID");
                        if (thisOrderRow.Length > detailCount)
                        {
                            // Later orders shift up by one in both sets, as in the first loop, to
                            // free the id after this order.
                            foreach (DataRow orderRow in ecipeMedicineData.Tables[0].Rows)
                            {
                                if (Convert.ToInt32(orderRow["ORDERID"]) > Convert.ToInt32(newOrderID))
                                {
                                    orderRow["ORDERID"] = Convert.ToInt32(orderRow["ORDERID"]) + 1;
                                    orderRow["DETAILACCOUNTID"] = Convert.ToInt32(orderRow["DETAILACCOUNTID"]) + 1;
                                }
                            }
                            //拆单时明细帐一起更新
                            foreach (DataRow detailAccountRow in detailAccountData.Tables[0].Rows)
                            {
                                if (Convert.ToInt32(detailAccountRow["ORDERID"]) > Convert.ToInt32(newOrderID))
                                {
                                    detailAccountRow["ORDERID"] = Convert.ToInt32(detailAccountRow["ORDERID"]) + 1;
                                    detailAccountRow["DETAILACCOUNTID"] = Convert.ToInt32(detailAccountRow["DETAILACCOUNTID"]) + 1;
                                }
                            }
                            //拆单的新序号在原序号的基础上加一
                            int thisOrderCount = 0;
                            // Rows beyond detailCount in ITEMID order move to the freed id. No
                            // money is moved because each detail row carries its own MONEY.
                            foreach (DataRow thisOrderDR in thisOrderRow)
                            {
                                thisOrderCount++;
                                if (thisOrderCount > detailCount)
                                {
                                    thisOrderDR["ORDERID"] = Convert.ToInt32(thisOrderDR["ORDERID"]) + 1;
                                    thisOrderDR["DETAILACCOUNTID"] = Convert.ToInt32(thisOrderDR["DETAILACCOUNTID"]) + 1;
                                }
                            }
                        }
                    }
                    // The flag marks a row as visited. nowOrderID below changes only for rows
                    // visited here.
                    dr2["PITCHON"] = true; //拆单的记录打勾
                    nowOrderID = newOrderID;
                }
            }
            //去掉拆单的标记
            foreach (DataRow dr2 in detailAccountData.Tables[0].Select("PITCHON = true", "ITEMID"))
            {
                // On return no row flagged in this pass keeps PITCHON set. BuildInvoice opens an
                // invoice only at a row whose PITCHON is true.
                dr2["PITCHON"] = false;
            }
            // The same DataSet instance is returned, edited in place. The prescription set passed
            // by ref is also edited in place and never reassigned.
            return detailAccountData;
        }

        /// <summary>
        /// 发票分张的方法
        /// </summary>
        /// <param name="detailAccountData">明细数据字典</param>
        /// <param name="ecipeMedicineData">执行明细数据字典</param>
        /// <param name="data">数据库访问接口</param>
        /// <param name="N">一张发票打印多少条</param>
        /// <returns>发票字典</returns>
        public DataSet BuildInvoice(DataSet detailAccountData, DataSet ecipeMedicineData, IDataAccess data, int N)
        {
            // officeName and officeAddress hold the most recently looked-up office and are
            // overwritten for each slot.
            OfficeDAO officeDAO = new OfficeDAO(data);
            string officeName = "";
            string officeAddress = "";
            try
            {
                // Each invoice becomes one row with N numbered slots of 18 columns each, plus six
                // summary columns; N=3 gives 54 + 6 = 60 columns. Slot i holds one printed line.
                DataTable dataTable = new DataTable("BuildInvoice");
                //建立基本列
                DataColumn dataColumn;
                for (int i = 1; i <= N; i++)
                {
                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "发票号" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "执行科室ID" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "执行科室" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "科室位置" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "明细帐号" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "发票项目" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "项目名称" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Int32");
                    dataColumn.ColumnName = "数量" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Double");
                    dataColumn.ColumnName = "单价" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "支付方式" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Double");
                    dataColumn.ColumnName = "金额" + i;
                    dataColumn.DefaultValue = 0;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Double");
                    dataColumn.ColumnName = "自付金额" + i;
                    dataColumn.DefaultValue = 0;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "医师" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "就诊科室" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "划价号" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "窗口号" + i;
                    dataTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "单位" + i;
                    dataTable.Columns.Add(dataColumn);
                    dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.ColumnName = "规格" + i;
                    dataTable.Columns.Add(dataColumn);
                }

                // The four payment totals default to 0 because each detail row of an invoice adds
                // onto them.
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "统筹支付";
                dataColumn.DefaultValue = 0;
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "账户支付";
                dataColumn.DefaultValue = 0;
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "现金支付";
                dataColumn.DefaultValue = 0;
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "账户余额";
                dataColumn.DefaultValue = 0;
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "诊疗号";
                // This column is a string, so the default 0 appears as "0" until a diagnosis id is
                // written.
                dataColumn.DefaultValue = 0;
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.DateTime");
                dataColumn.ColumnName = "操作时间";
                dataTable.Columns.Add(dataColumn);

                //BUILD 发票号，赋值
                string detailFlag = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
                // oldInvoiceId holds the previous processed row's invoice, so adjacent rows of one
                // invoice do not start a second print row. Rows skipped by the refund filter do
                // not update it.
                string oldInvoiceId = string.Empty;          
                foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                {
                    //不打印负票时跳过退费的数据
                    if (detailFlag != "1" && dr["CANCELMARK"].ToString().Trim() != "0")
                    {
                        continue;
                    }
                    // A print row starts only at a flagged row whose invoice differs from the
                    // previous one. PITCHON is cleared on every row of the invoice below, so a
                    // later non-adjacent row of the same invoice does not rebuild it.
                    if (dr["INVOICEID"].ToString().Trim() != oldInvoiceId && Convert.ToBoolean(dr["PITCHON"]) == true)		//每一个发票做一次循环
                    {
                        int i = 0;
                        DataRow newDataRow = dataTable.NewRow();
                        bool isEqual = false;
                        // This selection applies no CANCELMARK or PITCHON filter; it takes every
                        // row with that invoice number, ordered by DETAILACCOUNTID.
                        DataRow[] newDataRows = detailAccountData.Tables[0].Select("INVOICEID = '" + dr["INVOICEID"].ToString().Trim() + "'", "INVOICEID,DETAILACCOUNTID");
                        foreach (DataRow dr1 in newDataRows)
                        {
                            //根据执行科室和窗口号得到窗口名称
                            officeDAO = new OfficeDAO(data);
                            PharmacyWindowDAO pharmacyWindow = new PharmacyWindowDAO(data);
                            // The window name is looked up by executing office and window id and
                            // stays empty when no window matches.
                            DataSet dataWindowName = pharmacyWindow.FindWindowInfo(dr1["EXECOFFICEID"].ToString(), dr1["WINDOWID"].ToString());
                            string windowName = "";
                            if (dataWindowName.Tables[0].Rows.Count != 0)
                            {
                                windowName = dataWindowName.Tables[0].Rows[0]["WINDOWNAME"].ToString();
                            }
                            // Drug items (01, 02, 04) expand to one slot per prescription row with
                            // the same DETAILACCOUNTID. Each slot uses that row's name, pack
                            // amount, display price and total.
                            if (dr1["ITEMID"].ToString().Trim() == "01" || dr1["ITEMID"].ToString().Trim() == "02" || dr1["ITEMID"].ToString().Trim() == "04")
                            {
                                DataRow[] ecipeMedicineDataOrder = ecipeMedicineData.Tables[0].Select("DETAILACCOUNTID = '" + dr1["DETAILACCOUNTID"].ToString().Trim() + "'");
                                foreach (DataRow drOrder in ecipeMedicineDataOrder)
                                {
                                    // Slot numbers run past N when an invoice has more lines than
                                    // N. The missing column then makes the assignment throw, which
                                    // surfaces as LogonException.
                                    i++;
                                    newDataRow["发票号" + i] = dr1["INVOICEID"];
                                    newDataRow["发票项目" + i] = dr1["INVOICEITEM"];
                                    newDataRow["项目名称" + i] = drOrder["LEECHDOMNAME"];
                                    newDataRow["数量" + i] = drOrder["PACKAMOUNT"];
                                    newDataRow["单价" + i] = drOrder["SHOWUNITPRICE"];
                                    newDataRow["金额" + i] = drOrder["TOTALMONEY"];
                                    newDataRow["医师" + i] = dr1["DOCTORID"];
                                    // Self-paid money for a drug slot is the prescription total
                                    // rounded to two decimals through DecimalRound, not the detail
                                    // row's SELFMONEY.
                                    newDataRow["自付金额" + i] = DecimalRound.Round(Convert.ToDecimal(drOrder["TOTALMONEY"]), 2);
                                    newDataRow["划价号" + i] = drOrder["ECIPENUM"];
                                    newDataRow["窗口号" + i] = windowName;
                                    newDataRow["单位" + i] = drOrder["UNIT"];
                                    newDataRow["规格" + i] = drOrder["SPECS"];
                                    // The office is fetched by primary key for every slot, and its
                                    // first row is read. An office id with no match makes that
                                    // read throw.
                                    DataSet ds = officeDAO.FindByPrimaryKey(dr1["EXECOFFICEID"]);
                                    officeName = ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                                    officeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();
                                    newDataRow["执行科室ID" + i] = dr1["EXECOFFICEID"];
                                    newDataRow["执行科室" + i] = officeName;
                                    newDataRow["科室位置" + i] = officeAddress;
                                    //明细帐号
                                    newDataRow["明细帐号" + i] = dr1["DETAILACCOUNTID"];
                                }
                            }
                            else
                            {
                                // Other items merge into any slot with the same invoice item and
                                // executing office, adding MONEY and SELFMONEY. Two such rows of
                                // 30 and 20 print as one slot of 50, keeping the first row's name,
                                // quantity and price.
                                isEqual = false;
                                //查询是否有重复发票项目
                                for (int a = 1; a <= N; a++)
                                {
                                    if (newDataRow["发票项目" + a].ToString().Trim() == dr1["INVOICEITEM"].ToString().Trim() && newDataRow["执行科室ID" + a].ToString().Trim() == dr1["EXECOFFICEID"].ToString().Trim())
                                    {
                                        newDataRow["金额" + a] = Convert.ToDouble(newDataRow["金额" + a]) + Convert.ToDouble(dr1["MONEY"]);
                                        newDataRow["自付金额" + a] = Convert.ToDouble(newDataRow["自付金额" + a]) + Convert.ToDouble(dr1["SELFMONEY"]);
                                        isEqual = true;
                                    }
                                }
                                // Without a match the row takes the next free slot, filled from
                                // the detail row itself rather than from prescription detail.
                                if (isEqual == false)
                                {
                                    i++;
                                    newDataRow["发票号" + i] = dr1["INVOICEID"];
                                    newDataRow["发票项目" + i] = dr1["INVOICEITEM"].ToString().Trim();
                                    newDataRow["项目名称" + i] = dr1["SUMMARY"];
                                    newDataRow["数量" + i] = dr1["AMOUNT"];
                                    newDataRow["单价" + i] = dr1["UNITPRICE"];
                                    newDataRow["金额" + i] = dr1["MONEY"];
                                    newDataRow["医师" + i] = dr1["DOCTORID"];
                                    newDataRow["自付金额" + i] = dr1["SELFMONEY"];
                                    newDataRow["划价号" + i] = dr1["ECIPENUM"];
                                    // This branch prints the raw WINDOWID, unlike the drug branch,
                                    // which prints the looked-up window name; the spec column
                                    // takes CODENO.
                                    newDataRow["窗口号" + i] = dr1["WINDOWID"];
                                    newDataRow["单位" + i] = dr1["UNIT"];
                                    newDataRow["规格" + i] = dr1["CODENO"];
                                    DataSet ds = officeDAO.FindByPrimaryKey(dr1["EXECOFFICEID"]);
                                    officeName = ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
                                    officeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();
                                    newDataRow["执行科室ID" + i] = dr1["EXECOFFICEID"];
                                    newDataRow["执行科室" + i] = officeName;
                                    newDataRow["科室位置" + i] = officeAddress;
                                    //明细帐号
                                    newDataRow["明细帐号" + i] = dr1["DETAILACCOUNTID"];
                                }
                            }
                            // Clearing the flag on every row of this invoice stops the outer loop
                            // from opening it again later.
                            dr1["PITCHON"] = false;
                            // Payment totals add up over all rows of the invoice, drug and
                            // non-drug alike. Diagnosis id and operate time take the last row's
                            // values.
                            newDataRow["统筹支付"] = Convert.ToDouble(newDataRow["统筹支付"]) + Convert.ToDouble(dr1["DISCOUNTDEFRAY"]);
                            newDataRow["账户支付"] = Convert.ToDouble(newDataRow["账户支付"]) + Convert.ToDouble(dr1["ACCOUNTDEFRAY"]);
                            newDataRow["现金支付"] = Convert.ToDouble(newDataRow["现金支付"]) + Convert.ToDouble(dr1["CASHDEFRAY"]);
                            newDataRow["账户余额"] = Convert.ToDouble(newDataRow["账户余额"]) + Convert.ToDouble(dr1["ACCOUNTBALANCE"]);
                            newDataRow["诊疗号"] = dr1["DIAGNOSEID"];
                            newDataRow["操作时间"] = dr1["OPERATEDATE"];
                        }
                        dataTable.Rows.Add(newDataRow);
                    }
                    oldInvoiceId = dr["INVOICEID"].ToString().Trim();
                }
                //没有发票数据时返回空
                if (dataTable.Rows.Count > 0)
                {
                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add(dataTable);
                    return dataSet;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                // Any failure, including a missing slot column or office row, is rethrown as
                // LogonException. The IDataAccess is left open for the caller to manage.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// [FindDetailAccountPatientInfo]得到指定发票单号的发票
        /// </summary>
        /// <returns></returns>
        public DataSet FindDetailAccountPatientInfo(string invoiceId)
        {
            // The invoice id goes to the DAO unchanged. The return value is computed before
            // finally closes the connection, so the DataSet comes back already filled.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.FindDetailAccountPatientInfo(invoiceId);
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

        /// <summary>
        /// 根据操作员和系统日期，得到操作员日报表
        /// </summary>
        /// <param name="operatorId">操作员工号</param>
        /// <param name="dateTime">系统日期</param>
        /// <returns></returns>
        public DataSet FindOperatorAccountDetail(string operatorId, DateTime dateTime)
        {
            // The operator id and date pass straight to the DAO, with the same open, wrap and
            // close handling as the other queries.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.FindOperatorAccountDetail(operatorId, dateTime);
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

        /// <summary>
        /// 查询检验条码信息
        /// </summary>
        /// <param name="operatorDate">操作日期</param>
        /// <param name="diagnoseid">诊疗号</param>
        /// <param name="strXm">项目</param>
        /// <returns></returns>
        public DataSet FindBarCode(string operatorDate, string diagnoseid, string strXm)
        {
            // All three filters are passed as given, with no trimming or date parsing here; their
            // format depends on DetailAccountDAO.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.FindBarCode(operatorDate, diagnoseid, strXm);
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


        /// <summary>
        /// FindItemByEcipenum
        /// </summary>
        /// <param name="ecip"></param>
        /// <returns></returns>
        public DataSet FindItemByEcipenum(string ecip)
        {
            // The value is forwarded to DetailAccountDAO.FindItemByEcipenum as is, on a connection
            // opened just for this call.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO DetailAccountDAOLocal = new DetailAccountDAO(data);
                return DetailAccountDAOLocal.FindItemByEcipenum(ecip);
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

        /// <summary>
        /// 根据就诊登记号查询患者就诊明细，发票打印使用
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <param name="RefundData"></param>
        /// <returns></returns>
        public DataSet FindChargeInfoByDiagnoseID(string diagnoseID,DateTime RefundData)
        {
            // Diagnosis id and refund date are forwarded together to the DAO, and the connection
            // is closed in finally after the result is obtained.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailaccountdao = new DetailAccountDAO(data);
                return detailaccountdao.FindChargeInfoByDiagnoseID(diagnoseID,RefundData);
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

        /// <summary>
        /// 按诊疗号查询检验条码信息
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <returns>检验样本条码信息</returns>
        public DataSet FindBarCodeByDiagnoseID(string diagnoseID)
        {
            // A fresh connection is used for this single lookup by diagnosis id, and errors come
            // back as LogonException.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
                return detailAccountDAO.FindBarCodeByDiagnoseID(diagnoseID);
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

        /// <summary>
        /// 工作量统计方法
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            // The time range goes to the DAO as DateTime values, and no range checks are made
            // here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailaccountdao = new DetailAccountDAO(data);
                return detailaccountdao.WorkloadStatic(StartTime, EndTime);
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

        /// <summary>
        /// 查询上次收费金额
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <returns>上次金额</returns>
        public DataSet QueryLastestCharge(string operatorID)
        {
            // The operator id goes straight to the DAO, and the connection is closed whether the
            // query succeeds or throws.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO detailaccountdao = new DetailAccountDAO(data);
                return detailaccountdao.QueryLastestCharge(operatorID);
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
    }
}
