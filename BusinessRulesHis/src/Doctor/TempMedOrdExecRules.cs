/*
 * Executes one batch of temporary inpatient orders and attached orders for a single admission, and
 * wraps single DAO calls on temporary-order execution records. insertEntity first validates the
 * batch and refreshes prices outside any transaction. It then moves link-office orders out of the
 * main set and builds charge, dispensing, execution and surgery-notice rows in memory. One
 * transaction renumbers their account IDs, writes them, reduces stock and raises the balance, and
 * may stop or reorganise long-term orders. MedOrdOfficeCharge turns existing execution rows into
 * charges and raises the balance in its own transaction. Most other methods open a connection,
 * make one TempMedOrdExecDAO call, rethrow failures as LogonException and close in finally;
 * updateEntity, deleteEntity, UpdateIsCharge and UpdateSureOperatorAndDate also wrap that call in
 * a transaction.
 */
using System;
using System.Data;

using Sylatro.Framework.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Doctor;
using EntityDAO.His.Common;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;
using EntityData.His.Doctor;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Operation;
using EntityData.His.Operation;
using BusinessRules.His.Common;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Executes temporary inpatient orders and their attached orders, and wraps the lookup, update
    /// and billing calls on temporary order execution records. Every public method opens its own
    /// connection and closes it before returning.
    /// </summary>
    public class TempMedOrdExecRules
	{
		/// <summary>
		/// The class has no fields. Each method creates its own data access object from
		/// DataAccessFactory, so no connection or state is shared between calls on one instance.
		/// </summary>
		public TempMedOrdExecRules()
		{
		}

        /// <summary>
        /// Runs in four stages: pre-checks and price refresh, building charge, dispensing and
        /// execution rows in memory, then one transaction that writes them, moves stock, raises the
        /// patient balance and stops or reorganises long-term orders. Any failure in that
        /// transaction rolls back all of it. Returns the execution rows of this call; when
        /// link-office orders exist, only those rows are returned.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, DataSet AttMedOrdData, DateTime ExecuteDate, string OperatorID, string OccurofficeID,ref InHosRecordData inHosRecoed,ref InHosChargeDetailData inHosChargeDetail)
		{
            // This single connection is handed to every DAO the method creates. The checks and
            // price saves before the transaction, and every insert inside it, therefore all run on
            // the same connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                #region 医嘱执行前判断

                #region 医嘱执行前判断: 检查化验单是否提交
                // The value must be "1" (every check/lab order needs a submitted request form) or
                // "2" (no form check). Any other value stops execution before anything is written.
                if (SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "1")
                {
                    // Only main orders are checked for submitted forms here; attached orders in
                    // AttMedOrdData are never looked at for request forms. Rows are also not
                    // filtered by RowState in this loop.
                    foreach (DataRow myRow in entityData.Tables[0].Rows)
                    {
                        // The type comparison here is exact equality. The classification loops
                        // further down match type text with IndexOf instead, so they accept a
                        // wider set of type strings than this check does.
                        if (myRow["MEDORDTYPE"].ToString()=="检查化验")
                        {
                            ECheckRequisitionReportDAO checkDao = new ECheckRequisitionReportDAO(dataAccess);
                            string checkFlag = string.Empty ;

                            // A missing form row lets the order through; only a form found with
                            // flag "-1" or "0" blocks it.
                            if (checkDao.GetSubmited(myRow["INHOSID"].ToString(), Convert.ToInt32(myRow["PARENTNO"]), Convert.ToInt32(myRow["CHILDNO"])).Tables[0].Rows.Count > 0)
                            {
                                // The same form query runs a second time to read CHECKFLAG from
                                // its first row. When several forms match the patient, parent and
                                // child number, only the first row's flag decides whether the
                                // order is blocked.
                                checkFlag = checkDao.GetSubmited(myRow["INHOSID"].ToString(), Convert.ToInt32(myRow["PARENTNO"]), Convert.ToInt32(myRow["CHILDNO"])).Tables[0].Rows[0]["CHECKFLAG"].ToString();

                                if (checkFlag == "-1" || checkFlag == "0") //未提交状态
                                {
                                    // One unsubmitted form rejects the whole batch before any form
                                    // status is changed.
                                    throw new LogonException("您还有未提交申请单的检查化验项目，不能继续执行医嘱。");
                                }
                            }
                        }
                    }
                }
                else if (SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "2")
                {
                }
                else
                {
                    throw new LogonException("请正确配置[住院检查检验申请单格式]的配置参数");
                }
                #endregion

                #region 医嘱执行前判断：核对价格
                // These DAOs serve the first price refresh of main and attached rows. Later stages
                // create more DAOs of the same types, all bound to the one connection opened at
                // the start.
                CodexChildDAO codexChildDao = new CodexChildDAO(dataAccess);
                TempMedOrdDAO dao = new TempMedOrdDAO(dataAccess);
                MedordMainDAO medordMainDAO = new MedordMainDAO(dataAccess);
                SummaryInfoDAO sumDAO = new SummaryInfoDAO(dataAccess);
                foreach (DataRow mainRow in entityData.Tables[0].Rows)
                {
                    // Deleted rows cannot be read without a version argument, so they are skipped.
                    if (mainRow.RowState == DataRowState.Deleted)
                        continue;

                    #region 按照药品当前零售价格检查执行编辑表金额是否相符合
                    // The stored price is replaced with the current retail price, and PAYSUM is
                    // recomputed only when the price changed.
                    if (mainRow["MEDORDTYPE"].ToString() == "药品费" || mainRow["MEDORDTYPE"].ToString() == "中草药")
                    {
                        // The catalogue lookup takes only ITEMNO, so this first pass compares
                        // against a price that does not depend on the executing office. The
                        // pharmacy-specific price is applied in a second pass further down.
                        DataSet myDataSet = codexChildDao.FindByPrimaryKey(mainRow["ITEMNO"]);
                        if (myDataSet.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到药品编号是[" + mainRow["ITEMNO"].ToString() + "]的药品信息");
                        // RETAILPRICE goes through Convert.ToDecimal, so a DBNull price raises an
                        // InvalidCastException. The outer catch then rethrows it as LogonException
                        // and the batch stops before anything is inserted.
                        decimal price = Convert.ToDecimal(myDataSet.Tables[0].Rows[0]["RETAILPRICE"]);
                        // When the stored price already equals the current price, the row is left
                        // unmodified. GetChanges below then finds nothing, and no update is sent
                        // for batches whose prices are already current.
                        if (Convert.ToDecimal(mainRow["UNITPRICE"]) != price)
                        {
                            mainRow.BeginEdit();
                            mainRow["UNITPRICE"] = price;
                            if (mainRow["MEDORDTYPE"].ToString() == "中草药")
                            {
                                // Herbal medicine is priced per amount only, e.g. 2.50 × 4 =
                                // 10.00.
                                mainRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(mainRow["AMOUNT"]), 2);
                            }
                            else
                            {
                                // Other drugs are also multiplied by the dose count, e.g. 2.50 × 4
                                // × 3 = 30.00, rounded to two places.
                                mainRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(mainRow["AMOUNT"]) * Convert.ToDecimal(mainRow["DOSECOUNT"]), 2);
                            }
                            mainRow.EndEdit();
                        }
                    }
                    // This is a separate if, not an else-if. The two type sets do not overlap, so
                    // each row still takes at most one of the two pricing branches.
                    if (mainRow["MEDORDTYPE"].ToString() == "检查化验" || mainRow["MEDORDTYPE"].ToString() == "护理项目")
                    {
                        // A check or nursing item costs the sum of its summary lines. With no
                        // summary lines the batch is rejected.
                        DataSet sumDataSet = medordMainDAO.FindSummaryInfoByMedOrdID(mainRow["ITEMNO"].ToString());
                        if (sumDataSet.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到相关检验号是[" + mainRow["ITEMNO"].ToString() + "]的药品信息");
                        // Summary AMOUNT goes through Convert.ToInt32, which rounds to the nearest
                        // whole number with ties to even. A line amount of 1.5 therefore counts as
                        // 2, and 2.5 also counts as 2.
                        decimal price = 0;
                        foreach (DataRow sumRow in sumDataSet.Tables[0].Rows)
                        {
                            // For example, lines 20.00 × 1 and 5.00 × 2 give a unit price of
                            // 30.00.
                            price = price + Convert.ToDecimal(sumRow["UNITPRICE"]) * Convert.ToInt32(sumRow["AMOUNT"]);
                        }

                        // PAYSUM for check and nursing rows ignores DOSECOUNT. It is the summed
                        // unit price times AMOUNT, rounded to two places; for example, 30.00 × 2 =
                        // 60.00.
                        if (Convert.ToDecimal(mainRow["UNITPRICE"]) != price)
                        {
                            mainRow.BeginEdit();
                            mainRow["UNITPRICE"] = price;
                            mainRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(mainRow["AMOUNT"]), 2);
                            mainRow.EndEdit();
                        }
                    }
                    #endregion
                }
                // Writes the refreshed prices back outside the later transaction, so they persist
                // even if execution fails.
                if (entityData.GetChanges() != null)
                {
                    // GetChanges is non-null for any pending change in the set, including edits
                    // the caller made before the call. Those edits are saved by this same update,
                    // together with the refreshed prices.
                    dao.updateEntity(entityData);
                }

                // attDao is used only to save the refreshed attached prices. Execution counts for
                // attached orders are raised later, inside the transaction, through a separate
                // TempAttMedOrdDAO.
                TempAttMedOrdDAO attDao = new TempAttMedOrdDAO(dataAccess);

                #region 按照药品当前零售价格检查执行编辑表金额是否相符合
                foreach (DataRow attMedOrdRow in AttMedOrdData.Tables[0].Rows)
                {
                    if (attMedOrdRow.RowState == DataRowState.Deleted)
                        continue;

                    // Attached orders also refresh medical materials, which main orders do not.
                    if ((attMedOrdRow["MEDORDTYPE"].ToString() == "药品费" || attMedOrdRow["MEDORDTYPE"].ToString() == "中草药" ||
                        attMedOrdRow["MEDORDTYPE"].ToString() == "医材费"))
                    {
                        // Attached drugs and medical materials use the same catalogue lookup and
                        // the same formulas as main rows. Herbal rows use price × amount; the
                        // others use price × amount × dose count, rounded to two places.
                        DataSet myDataSet = codexChildDao.FindByPrimaryKey(attMedOrdRow["ITEMNO"]);
                        if (myDataSet.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到药品编号是[" + attMedOrdRow["ITEMNO"].ToString() + "]的药品信息");
                        decimal price = Convert.ToDecimal(myDataSet.Tables[0].Rows[0]["RETAILPRICE"]);
                        if (Convert.ToDecimal(attMedOrdRow["UNITPRICE"]) != price)
                        {
                            attMedOrdRow.BeginEdit();
                            attMedOrdRow["UNITPRICE"] = price;
                            if (attMedOrdRow["MEDORDTYPE"].ToString() == "中草药")
                            {
                                attMedOrdRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(attMedOrdRow["AMOUNT"]), 2);
                            }
                            else
                            {
                                attMedOrdRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(attMedOrdRow["AMOUNT"]) * Convert.ToDecimal(attMedOrdRow["DOSECOUNT"]), 2);
                            }
                            attMedOrdRow.EndEdit();
                        }
                    }
                    if (attMedOrdRow["MEDORDTYPE"].ToString() == "检查化验" || attMedOrdRow["MEDORDTYPE"].ToString() == "护理项目")
                    {
                        // Attached check items take the first summary row's unit price, not a sum
                        // over all rows.
                        DataSet sumDataSet = sumDAO.FindByItemID(attMedOrdRow["ITEMNO"].ToString());
                        if (sumDataSet.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到相关检验号是[" + attMedOrdRow["ITEMNO"].ToString() + "]的药品信息");
                        decimal price = Convert.ToDecimal(sumDataSet.Tables[0].Rows[0]["UNITPRICE"]);
                        if (Convert.ToDecimal(attMedOrdRow["UNITPRICE"]) != price)
                        {
                            attMedOrdRow.BeginEdit();
                            attMedOrdRow["UNITPRICE"] = price;
                            attMedOrdRow["PAYSUM"] = DecimalRound.Round((decimal)price * Convert.ToDecimal(attMedOrdRow["AMOUNT"]), 2);
                            attMedOrdRow.EndEdit();
                        }
                    }
                }
                // Like the main rows, the refreshed attached prices are saved before the
                // transaction begins. A failure later in execution therefore leaves the new
                // attached prices in the database.
                if (AttMedOrdData.GetChanges() != null)
                {
                    attDao.updateEntity(AttMedOrdData);
                }
                #endregion
                #endregion

                #region 医嘱执行前判断：重整医嘱判断
                // Glossary-term orders are checked here, before any execution data is built. The
                // same glossary flags are read again inside the transaction to decide whether
                // long-term orders are stopped or reorganised.
                DoctorAdviceGlossaryDAO doctorAdviceDAO = new DoctorAdviceGlossaryDAO(dataAccess);
                foreach (DataRow isAuotoRow in entityData.Tables[0].Rows)
                {
                    // Orders whose glossary flag means auto-stop or reorganise are refused while
                    // the patient still has long-term orders that are not yet executed and
                    // confirmed.
                    if (isAuotoRow["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                    {
                        // The flag is compared after trimming, so padded stored values still
                        // match. Flags other than the two tested values let the glossary order
                        // through without checking long-term orders.
                        string Autoflag = doctorAdviceDAO.IsAuotoStop(isAuotoRow["ITEMNO"].ToString().Trim()).Trim();
                        if (Autoflag == "自动停止" || Autoflag == "重整")
                        {
                            LongTermMedOrdDAO llongDAO = new LongTermMedOrdDAO(dataAccess);

                            // The count is keyed by patient, item and the parent number. Any
                            // positive count blocks the batch, and zero lets the order continue.
                            // PARENTNO is parsed from its text form, so a non-numeric value raises
                            // a FormatException.
                            int i = llongDAO.GetLongTermMedOrdNotExecAndAffirm(isAuotoRow["INHOSID"].ToString(), isAuotoRow["ITEMNO"].ToString(), Convert.ToInt32(isAuotoRow["PARENTNO"].ToString()));
                            if (i > 0)
                            {
                                // This is a plain System.Exception rather than LogonException. The
                                // outer catch wraps it in a LogonException with the same message,
                                // so callers still see one exception type.
                                throw (new System.Exception("该病人还有未执行的长期医嘱，现在不能执行" + Autoflag + "医嘱！"));
                            }
                        }
                    }
                }
                #endregion

                #endregion

                // Read once here. "1" lets main-order dispensing rows reduce stock at execution
                // time.
                string strisReduce = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();   //是否执行时减药库存
                //是否使用药房划价        1： 是；     0：否
                string isUsePharmacy = SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim();
                //读取配置信息表 判断在发票上是否显示婴儿
                string showChildCharge = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue.Trim();

                string ischarge = "";
                string execType = "";
                decimal amount = 0;
                decimal unitPrice = 0;
                string itemID = "";
                decimal brandPrice = 0;         //商品价格
                decimal controlPrice = 0;       //管理价格
                decimal purchasePrice = 0;      //结算价格
                // Each charge increments detailSerialNo and detailAccountNo exactly once, in both
                // the main and the attached loops. The two counters therefore always hold the same
                // value after each charge is built.
                int detailAccountNo = 0;
                int detailSerialNo = 0;
                // leechNum numbers the dispensing rows of the batch as ORDERID, starting from 1.
                // It counts rows from both the main and the attached loops.
                int leechNum = 0;
                string inHosStudy = "";                   //妈妈id号
                // inHosRecordMark is the admission mark that is later passed, with the patient ID,
                // to the execution failure-log check inside the transaction.
                int inHosRecordMark = 0;
                bool isInit = true;
                string lisItem = string.Empty;
                string inHosOfficeID = string.Empty;
                // At least one main or attached row is needed, because patient ID and admission
                // mark are taken from the first row.
                if (entityData.Tables[0].Rows.Count == 0 && AttMedOrdData.Tables[0].Rows.Count == 0)
                {
                    // With both sets empty, the earlier stages had no rows to change, so this
                    // rejection leaves the database untouched.
                    throw new LogonException("传入了空的结果执行记录!");
                }
                // The patient and admission mark come from the first main row, or from the first
                // attached row when there are no main rows.
                if (entityData.Tables[0].Rows.Count == 0)
                {
                    inHosStudy = AttMedOrdData.Tables[0].Rows[0]["INHOSID"].ToString();
                    // CURRENTINHOSMARK is read as text and then parsed. A DBNull mark becomes an
                    // empty string, and Convert.ToInt32 raises a FormatException on it, which ends
                    // the batch.
                    inHosRecordMark = Convert.ToInt32(AttMedOrdData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString());
                }
                else
                {
                    inHosStudy = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                    inHosRecordMark = Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString());
                }

                string billOfDoctor = string.Empty;
                InHosRecordDAO inHosRecord = new InHosRecordDAO(dataAccess);

                #region    查找业务类型

                //住院业务类型
                InHosRecordData inHosRecordData = (InHosRecordData)inHosRecord.FindAll(inHosStudy);
                // FindAll returns the admission record for the patient. An empty result means the
                // ID is unknown, and the batch stops before any charge or execution row is built.
                if (inHosRecordData.Tables[0].Rows.Count > 0)
                {

                    // INHOSOFFICEID becomes BILLOFOFFICEID on every charge and dispensing row and
                    // on every main execution row. It also becomes OFFICEID on surgery notices and
                    // is passed to the new attached-order generator during reorganisation.
                    inHosOfficeID = inHosRecordData.Tables[0].Rows[0]["INHOSOFFICEID"].ToString().Trim();

                }
                else
                    throw new LogonException("住院号不存在！");
                // Attached charges use this doctor: the first main order's doctor, otherwise the
                // patient's charge doctor.
                if (entityData.Tables[0].Rows.Count > 0)
                {
                    billOfDoctor = entityData.Tables[0].Rows[0]["MEDORDDOCTORID"].ToString().Trim();
                }
                else
                {
                    if (inHosRecordData.Tables[0].Rows.Count > 0)
                    {
                        billOfDoctor = inHosRecordData.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString().Trim();
                    }
                }
                #endregion
                // officedao serves both the link-mark lookup in the next loop and the
                // occurring-office query that fixes the occur office for the whole batch.
                OfficeDAO officedao = new OfficeDAO(dataAccess);
                //查询医嘱类型为药品类的根据药品是否挂在药剂科室
                CodexChildDAO childdao = new CodexChildDAO(dataAccess);
                TempMedOrdDAO drugdao = new TempMedOrdDAO(dataAccess);
                // The price is refreshed a second time, this time from the executing pharmacy's
                // own price. Here PAYSUM is not rounded.
                foreach (DataRow dtlRow in entityData.Tables[0].Rows)
                {
                    if (dtlRow["MEDORDTYPE"].ToString() == "药品费" || dtlRow["MEDORDTYPE"].ToString() == "中草药")
                    {
                        // FindPharmacyLeechdom takes the executing office as well as the item. The
                        // price here is therefore tied to the dispensing office, whereas the first
                        // pass looked the item up by number alone.
                        DataSet leechdomDataSet = childdao.FindPharmacyLeechdom(dtlRow["EXECOFFICEID"].ToString().Trim(), dtlRow["ITEMNO"].ToString().Trim());
                        // Rows[0] assumes the drug is stocked by the executing office; if it is
                        // not, the indexer throws.
                        decimal price = Convert.ToDecimal(leechdomDataSet.Tables[0].Rows[0]["RETAILPRICE"]);
                        if (Convert.ToDecimal(dtlRow["UNITPRICE"]) != price)
                        {
                            dtlRow.BeginEdit();
                            dtlRow["UNITPRICE"] = price;
                            if (dtlRow["MEDORDTYPE"].ToString() == "中草药") // 中药单独计算，非中药乘以剂量
                            {
                                // With no rounding, PAYSUM can keep more than two decimal places.
                                // Charge and dispensing MONEY later round it to six places, and
                                // the balance sum rounds each PAYSUM to two.
                                dtlRow["PAYSUM"] = price * Convert.ToDecimal(dtlRow["AMOUNT"]);

                            }
                            else
                            {
                                dtlRow["PAYSUM"] = price * Convert.ToDecimal(dtlRow["AMOUNT"]) * Convert.ToDecimal(dtlRow["DOSECOUNT"]);
                            }
                            dtlRow.EndEdit();
                        }
                    }
                    //是否挂接有连接科室
                    if (1 == officedao.FindLinkMark(dtlRow["EXECOFFICEID"].ToString()))
                    {
                        // Only offices whose link mark is exactly 1 are flagged. LINK is stored as
                        // the string "1" so that the Select filter used to split these rows off
                        // matches it. This check runs for every order type, not only drugs.
                        dtlRow.BeginEdit();
                        dtlRow["LINK"] = "1";
                        dtlRow.EndEdit();
                    }
                }

                if (entityData.GetChanges() != null)
                {
                    // This update writes both the prices from the second refresh and the LINK
                    // flags. It runs before the transaction, so these edits stay saved even if
                    // execution later fails.
                    drugdao.updateEntity(entityData);
                    // After the update the rows are committed as unchanged, so the Delete calls
                    // below mark them and the next AcceptChanges removes them from the batch.
                    entityData.AcceptChanges();
                }

                //把连接科室的医嘱独自挑出
                DataTable lyzyTable = new DataTable();
                // Clone copies only the schema. ImportRow copies each flagged row before its
                // original is deleted.
                lyzyTable = entityData.Tables[0].Clone();
                // The rows are selected before any of them is deleted. The array therefore still
                // holds every flagged row while they are copied into lyzyTable and then marked
                // deleted.
                DataRow[] lyzyRows = entityData.Tables[0].Select("LINK='1'");
                for (int i = 0; i < lyzyRows.Length; i++)
                {
                    lyzyTable.ImportRow(lyzyRows[i]);
                }
                // From here on, link-office orders are absent from entityData. They get execution
                // rows in the link-office block inside the transaction and no charge or dispensing
                // rows.
                for (int i = 0; i < lyzyRows.Length; i++)
                {
                    lyzyRows[i].Delete();
                }
                //最终执行临时药嘱的结果集
                entityData.AcceptChanges();

                // chargeTable, leedData, execTable and execattTable collect every row that the
                // transaction inserts. Until the transaction starts, nothing built into these sets
                // reaches the database.
                InHosChargeDetailData chargeTable = new InHosChargeDetailData();
                InHosLeechdomRecordData leedData = new InHosLeechdomRecordData();
                InHosLeechdomDetailData leedDetail = new InHosLeechdomDetailData();
                TempMedOrdExecData execTable = new TempMedOrdExecData();
                TempAttMedOrdExecData execattTable = new TempAttMedOrdExecData();
                TempMedOrdDAO dao1 = new TempMedOrdDAO(dataAccess);
                TempAttMedOrdDAO medOrdattdao = new TempAttMedOrdDAO(dataAccess);
                TempMedOrdExecDAO execDao = new TempMedOrdExecDAO(dataAccess);

                TempAttMedOrdExecDAO attExecDao = new TempAttMedOrdExecDAO(dataAccess);
                //临时医嘱费用表
                InHosChargeDetailDAO detailDao = new InHosChargeDetailDAO(dataAccess);
                //住院药品发药主表
                InHosLeechdomRecordDAO leechdomDao = new InHosLeechdomRecordDAO(dataAccess);
                //住院药品发药明细表
                InHosLeechdomDetailDAO detailLeechdomDao = new InHosLeechdomDetailDAO(dataAccess);

                CountDrugstoreProxy countProxy = new CountDrugstoreProxy(dataAccess);
                UsersDAO userDao = new UsersDAO(dataAccess);

                //查询药品所属药剂部门
                CodexChildDAO leechDao = new CodexChildDAO(dataAccess);

                MedUsageDAO usDAO = new MedUsageDAO(dataAccess);

                MedordMainDAO mainDao = new MedordMainDAO(dataAccess);

                // operationNum counts the surgery orders seen in the main loop. It is both the
                // placeholder OPERATIONINFORMNO of each notice and the offset that gives each
                // notice its own operation number.
                int operationNum = 0;
                OperationInformData operationinformData = new OperationInformData();
                //操作员DAO
                OperatorDAO operatorDao = new OperatorDAO(dataAccess);

                // The balance increase starts as the sum of every main and attached PAYSUM, each
                // rounded to two places. Pharmacy-billed drug amounts are subtracted later.
                decimal allSum = 0;

                // Link-office rows were already removed, so they add nothing to the balance.
                foreach (DataRow dtlRow in entityData.Tables[0].Rows)
                {
                    // The sum covers every remaining main row regardless of type. Any PAYSUM
                    // carried by an uncharged order type therefore also counts toward the balance
                    // increase.
                    allSum += DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 2);
                }
                foreach (DataRow dtlRow1 in AttMedOrdData.Tables[0].Rows)
                {
                    // Attached rows add the PAYSUM set by the first price pass, rounded to two
                    // places; for example, 12.344 adds 12.34.
                    allSum += DecimalRound.Round(Convert.ToDecimal(dtlRow1["PAYSUM"]), 2);
                }

                SummaryInfoDAO summaryInfoDao = new SummaryInfoDAO(dataAccess);

                // Rows[0] requires the occurring office to exist. A surgery-type office becomes
                // the occur office on every charge and dispensing row.
                DataSet officeQuery = officedao.FindByOfficeID(OccurofficeID);
                string officeType = officeQuery.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                string officeId = officeQuery.Tables[0].Rows[0]["OFFICEID"].ToString();

                #region 医嘱信息
                // ischarge, execType, itemID and similar values are shared across iterations. Each
                // branch below must set the ones it relies on.
                foreach (DataRow dtlRow in entityData.Tables[0].Rows) // 医嘱循环
                {
                    //发药方式划价划分
                    //护理项目，检查化验：记账
                    if (dtlRow["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                    {
                        // "记帐" routes the row to one charge per summary line. "处置" is written as
                        // EXECTYPE on the execution rows built for it.
                        ischarge = "记帐";
                        execType = "处置";
                    }
                    //医材、草药、中成药、西药：划价
                    else if (dtlRow["MEDORDTYPE"].ToString().IndexOf("医材费") >= 0 ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                    {

                        ischarge = "划价";
                        // For drugs and materials, the execution type comes from the usage record.
                        // GetMedUsage is read separately to find out whether the usage is a skin
                        // test.
                        execType = usDAO.GetMedUsageType(dtlRow["USAGEID"].ToString());

                        string st = usDAO.GetMedUsage(dtlRow["USAGEID"].ToString());

                        // A positive skin-test result rejects the whole batch.
                        if (st == "皮试")
                        {
                            #region 检查医嘱，并根据皮试结果提示是否停止医嘱的执行
                            // Only the exact text "(+)" counts as positive. Any other IRRRESULT,
                            // including an empty one, lets the drug proceed.
                            if (dtlRow["IRRRESULT"].ToString() == "(+)")
                            {
                                throw new LogonException("医嘱：" + dtlRow["MEDORD"].ToString() + "的皮试结果为阳性！");
                            }
                            #endregion
                        }
                    }
                    else if (dtlRow["MEDORDTYPE"].ToString() == "自备药品")
                    {
                        // Self-supplied drugs keep the execution type from their usage record but
                        // leave ischarge empty. No charge or dispensing row is built for them.
                        execType = usDAO.GetMedUsageType(dtlRow["USAGEID"].ToString());
                        ischarge = "";
                    }
                    else if (dtlRow["MEDORDTYPE"].ToString() == "医嘱术语" ||
                        dtlRow["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                    {
                        // Both order types here execute as "其它" with no charge. The IndexOf test
                        // accepts any type containing the surgery text, but a surgery notice is
                        // created further down only when the type equals "手术医嘱" exactly.
                        execType = "其它";
                        ischarge = "";                      //不记账 
                    }
                    else
                        throw new LogonException("临时医嘱医嘱类型输入错误");
                    #region 生成记账、划价记录
                    // An empty ischarge means a self-supplied drug, a glossary term or a surgery
                    // order. These get an execution row but no charge.
                    if (ischarge != "")
                    {
                        if (ischarge == "记帐")
                        {
                            amount = Convert.ToDecimal(dtlRow["AMOUNT"]);
                            itemID = dtlRow["ITEMNO"].ToString();
                            DataSet query = new DataSet();
                            // One charge row and one execution row are made per summary line, so
                            // one check order can produce several charges.
                            query = mainDao.FindSummaryInfoByMedOrdID(itemID);
                            // When the item has no summary lines, no charge or per-line execution
                            // row is made. isInit then stays true, and the generic execution row
                            // below is built for this order instead.
                            foreach (DataRow query1row in query.Tables[0].Rows)
                            {
                                unitPrice = Convert.ToDecimal(query1row["UNITPRICE"]);
                                decimal tolalchargeNumber = Convert.ToDecimal(query1row["AMOUNT"]);
                                DataSet querySum2 = new DataSet();
                                querySum2 = summaryInfoDao.FindByItemID(query1row["ITEMID"].ToString());
                                if (querySum2.Tables[0].Rows.Count > 0)
                                {
                                    lisItem = querySum2.Tables[0].Rows[0]["LISITEM"].ToString().Trim();
                                }

                                DataRow chargeRow = ((DataSet)chargeTable).Tables[0].NewRow();
                                chargeRow.BeginEdit();
                                // detailSerialNo and detailAccountNo run across main and attached
                                // rows, so each charge has a unique temporary ID. The execution
                                // and dispensing rows keep the same ID until it is replaced inside
                                // the transaction.
                                chargeRow["ORDERID"] = (++detailSerialNo).ToString();
                                chargeRow["ACCOUNTDEFRAY"] = 0;
                                chargeRow["ACCOUNTSTYPE"] = ischarge;
                                // AMOUNT is ordered quantity × summary quantity, e.g. 2 × 3 = 6.
                                // MONEY is that times the unit price, not rounded.
                                chargeRow["AMOUNT"] = amount * tolalchargeNumber;
                                // BILLID is "T" followed by the parent order number; for example,
                                // parent 12 gives "T12". All charges produced from one parent
                                // share that bill ID.
                                chargeRow["BILLID"] = "T" + dtlRow["PARENTNO"].ToString();
                                chargeRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                                chargeRow["BILLOFOFFICEID"] = inHosOfficeID;
                                chargeRow["CANCELMARK"] = 0;
                                chargeRow["CASHDEFRAY"] = 0;
                                chargeRow["DETAILACCOUNTID"] = ++detailAccountNo;

                                chargeRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                                chargeRow["DISCOUNTPAY"] = 0;
                                chargeRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                                //为连带产妇记入新生儿账户转移到妈妈账户上
                                if (dtlRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                                {
                                    // When the setting is "0", a newborn charge is booked under
                                    // the mother's ID and admission mark, as returned by
                                    // FindInfor. A newborn is recognised by a "+" in its admission
                                    // ID.
                                    DataSet query2 = inHosRecord.FindInfor(dtlRow["INHOSID"].ToString());
                                    if (query2.Tables[0].Rows.Count > 0)
                                    {
                                        chargeRow["INHOSID"] = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                                        chargeRow["CURRENTINHOSMARK"] = query2.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                    }
                                }
                                else
                                {
                                    chargeRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                    chargeRow["INHOSID"] = dtlRow["INHOSID"];
                                }
                                chargeRow["ITEMID"] = query1row["ITEMID"];
                                chargeRow["MONEY"] = unitPrice * amount * tolalchargeNumber;
                                chargeRow["OCCUROFFICEID"] = "";
                                // A single DateTime.Now reading feeds both OPERATEDATE and
                                // OCCURDATE, so the two always match within one charge.
                                DateTime dtNow = DateTime.Now;
                                chargeRow["OPERATEDATE"] = dtNow;
                                chargeRow["OCCURDATE"] = dtNow;
                                chargeRow["OPERATORID"] = OperatorID;
                                chargeRow["SELFMONEYPAY"] = 0;
                                chargeRow["UNITPRICE"] = unitPrice;
                                // For check items, the medicare type comes from the summary line's
                                // ESPECIALCHECK column. Drug charges instead take MEDICARETYPE
                                // from the order row.
                                chargeRow["MEDICARETYPE"] = query1row["ESPECIALCHECK"];
                                chargeRow["ESCAPECHARGEMARK"] = 0;
                                chargeRow["UNITENAME"] = dtlRow["MEDORD"];
                                chargeRow["LISITEM"] = lisItem;

                                //根据部门类型指定记费科室
                                if (officeType.Trim() == "手术")
                                {
                                    chargeRow["OCCUROFFICEID"] = officeId;
                                }
                                else
                                {
                                    chargeRow["OCCUROFFICEID"] = "";
                                }
                                chargeRow.EndEdit();
                                ((DataSet)chargeTable).Tables[0].Rows.Add(chargeRow);

                                DataRow execRow = ((DataSet)execTable).Tables[0].NewRow();
                                execRow.BeginEdit();
                                execRow["CHILDNO"] = dtlRow["CHILDNO"];
                                execRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                execRow["DETAILACCOUNTID"] = detailAccountNo;
                                // Per-line execution rows are marked ISCHARGE 1 whatever the
                                // pharmacy-billing setting is. That setting affects only the
                                // generic execution row built below.
                                execRow["ISCHARGE"] = 1;
                                execRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                                execRow["EXECDATE"] = ExecuteDate;//执行医嘱的时间
                                execRow["EXECTIMES"] = 1;
                                execRow["EXECTYPE"] = execType;          //将医材费，处置发药方式加在这上面
                                execRow["INHOSID"] = dtlRow["INHOSID"];
                                execRow["OPERATORID"] = OperatorID;
                                execRow["PARENTNO"] = dtlRow["PARENTNO"];

                                // On this path itemID is the order's ITEMNO. MEDORDID therefore
                                // names the check or nursing order, and ITEMID names the summary
                                // line being charged.
                                if (itemID.Trim() != string.Empty)
                                {
                                    execRow["MEDORDID"] = itemID;
                                }
                                else
                                {
                                    execRow["MEDORDID"] = "-1";
                                }

                                if (query1row["ITEMID"].ToString().Trim() != string.Empty)
                                    execRow["ITEMID"] = query1row["ITEMID"];
                                else
                                    execRow["ITEMID"] = "-1";
                                execRow["AMOUNT"] = amount * tolalchargeNumber;
                                execRow["UNITPRICE"] = unitPrice;
                                execRow["MONEY"] = unitPrice * amount * tolalchargeNumber;
                                execRow["BILLOFOFFICEID"] = inHosOfficeID;
                                execRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                                execRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                                // MEDORDAMOUNT keeps the ordered quantity before multiplication.
                                // AMOUNT on the same row holds the quantity multiplied by the
                                // summary line.
                                execRow["MEDORDAMOUNT"] = amount;
                                execRow["INVALIDMARK"] = 0;
                                execRow.EndEdit();
                                ((DataSet)execTable).Tables[0].Rows.Add(execRow);

                                // Suppresses the generic execution row below, since per-line rows
                                // were already added. It is reset after each order.
                                isInit = false;
                            }
                        }
                        else
                        {
                            // Drug charges keep amount and unit price at 0. Only MONEY carries the
                            // value.
                            amount = 0;
                            unitPrice = 0;
                            //划价
                            DataSet query1 = childdao.FindPharmacyLeechdom(dtlRow["EXECOFFICEID"].ToString().Trim(), dtlRow["ITEMNO"].ToString().Trim());
                            // Rows[0] again relies on the executing office stocking the drug. The
                            // class read from this record decides the fee code used for the
                            // charge.
                            string leechClass = query1.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                            brandPrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["BUYPRICE"]);
                            controlPrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["RETAILPRICE"]);
                            // Class text maps to a fee code in this order: text containing "西药"
                            // gives 01, exactly "中成药" gives 02, exactly "中草药" gives 03, and text
                            // containing "医材" gives 04. Any other class rejects the batch.
                            purchasePrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["WHOLESALEPRICE"]);
                            //查询药品单位
                            if (leechClass.IndexOf("西药") >= 0) itemID = "01";
                            else if (leechClass == "中成药") itemID = "02";
                            else if (leechClass == "中草药") itemID = "03";
                            else if (leechClass.IndexOf("医材") >= 0) itemID = "04";
                            else
                                throw new LogonException("药品编号是[" + dtlRow["ITEMNO"].ToString() + "]的药品分类维护错误");
                            // The fee code also serves as the summary item ID for the LISITEM
                            // lookup. Later it decides whether pharmacy billing leaves the charge
                            // out of the insert.
                            DataSet querySum = new DataSet();
                            querySum = summaryInfoDao.FindByItemID(itemID);
                            if (querySum.Tables[0].Rows.Count > 0)
                            {
                                lisItem = querySum.Tables[0].Rows[0]["LISITEM"].ToString().Trim();
                            }

                            DataRow chargeRow = ((DataSet)chargeTable).Tables[0].NewRow();
                            chargeRow.BeginEdit();
                            chargeRow["ORDERID"] = (++detailSerialNo).ToString();
                            chargeRow["ACCOUNTDEFRAY"] = 0;
                            chargeRow["ACCOUNTSTYPE"] = ischarge;
                            chargeRow["AMOUNT"] = amount;
                            chargeRow["BILLID"] = "T" + dtlRow["PARENTNO"].ToString();
                            chargeRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                            chargeRow["BILLOFOFFICEID"] = inHosOfficeID;
                            chargeRow["CANCELMARK"] = 0;
                            chargeRow["CASHDEFRAY"] = 0;
                            chargeRow["DETAILACCOUNTID"] = ++detailAccountNo;
                            chargeRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                            chargeRow["DISCOUNTPAY"] = 0;
                            chargeRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                            //为连带产妇记入新生儿账户转移到妈妈账户上
                            if (dtlRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                            {
                                DataSet query2 = inHosRecord.FindInfor(dtlRow["INHOSID"].ToString());
                                if (query2.Tables[0].Rows.Count > 0)
                                {
                                    chargeRow["INHOSID"] = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                                    chargeRow["CURRENTINHOSMARK"] = query2.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                }
                            }
                            else
                            {
                                chargeRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                chargeRow["INHOSID"] = dtlRow["INHOSID"];
                            }
                            chargeRow["ITEMID"] = itemID;
                            // MONEY comes from PAYSUM as refreshed above.
                            chargeRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 6);
                            chargeRow["OCCUROFFICEID"] = "";
                            DateTime dtNow = DateTime.Now;
                            chargeRow["OPERATEDATE"] = dtNow;
                            chargeRow["OCCURDATE"] = dtNow;
                            chargeRow["OPERATORID"] = OperatorID;
                            chargeRow["SELFMONEYPAY"] = 0;
                            chargeRow["UNITPRICE"] = unitPrice;
                            chargeRow["MEDICARETYPE"] = dtlRow["MEDICARETYPE"];
                            chargeRow["ESCAPECHARGEMARK"] = 0;
                            chargeRow["LISITEM"] = lisItem;
                            //根据部门类型指定记费科室
                            if (officeType.Trim() == "手术")
                            {
                                chargeRow["OCCUROFFICEID"] = officeId;
                            }
                            else
                            {
                                chargeRow["OCCUROFFICEID"] = "";
                            }
                            chargeRow.EndEdit();
                            ((DataSet)chargeTable).Tables[0].Rows.Add(chargeRow);

                        }
                        // The same ischarge test selects drugs and materials here. Check and
                        // nursing items never get a dispensing row.
                        if (ischarge == "划价")
                        {
                            DataRow leechRow = ((DataSet)leedData).Tables[0].NewRow();
                            leechRow.BeginEdit();
                            leechRow["ORDERID"] = (++leechNum).ToString();
                            // The dispensed quantity is the order's TOTALAMOUNT, not its AMOUNT,
                            // and DOSAGE carries the dose count.
                            leechRow["AMOUNT"] = dtlRow["TOTALAMOUNT"];
                            leechRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                            leechRow["BILLOFOFFICEID"] = inHosOfficeID;
                            // The dispensing row shares its charge's temporary ID, so both get the
                            // same final ID inside the transaction.
                            leechRow["DETAILACCOUNTID"] = detailAccountNo;
                            leechRow["DOSAGE"] = dtlRow["DOSECOUNT"];
                            leechRow["ECIPENUM"] = "T" + dtlRow["PARENTNO"].ToString();
                            if (dtlRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                            {
                                DataSet query2 = inHosRecord.FindInfor(dtlRow["INHOSID"].ToString());
                                if (query2.Tables[0].Rows.Count > 0)
                                {
                                    leechRow["CURRENTINHOSMARK"] = query2.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                    leechRow["INHOSID"] = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                                }
                            }
                            else
                            {
                                leechRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                leechRow["INHOSID"] = dtlRow["INHOSID"];
                            }

                            // OUTHOSMED from the order is copied into LEAVEHOSLEECHDOM. Dispensing
                            // rows built for attached orders put 0 there instead.
                            leechRow["LEAVEHOSLEECHDOM"] = dtlRow["OUTHOSMED"];
                            leechRow["LEECHDOMNO"] = dtlRow["ITEMNO"];
                            leechRow["LEECHDOMSTATE"] = "0";
                            leechRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 6);
                            //根据部门类型指定记费科室
                            if (officeType.Trim() == "手术")
                            {
                                leechRow["OCCUROFFICEID"] = officeId;
                            }
                            else
                            {
                                leechRow["OCCUROFFICEID"] = "";
                            }
                            leechRow["OPERATEDATE"] = System.DateTime.Now;           //操作时间
                            leechRow["OPERATORID"] = OperatorID;
                            // STOREROOMID is the executing office. That office's stock is reduced
                            // in the transaction when stock is taken at execution time.
                            leechRow["STOREROOMID"] = dtlRow["EXECOFFICEID"].ToString();
                            leechRow["UNITPRICE"] = dtlRow["UNITPRICE"];
                            // SENDLEECHDOMMARK 0 is the value the long-term stop steps look for
                            // when they delete undispensed dispensing records.
                            leechRow["SENDLEECHDOMMARK"] = 0;
                            leechRow["MEDICARETYPE"] = dtlRow["MEDICARETYPE"];
                            leechRow["SERIALNO"] = 1;
                            leechRow["DOSE"] = dtlRow["DOSE"];
                            leechRow["DOSEUNIT"] = dtlRow["DOSEUNIT"];
                            leechRow["LEECHSOURCETYPE"] = "临时";
                            leechRow["EXECTYPE"] = execType;
                            leechRow["OCCURDATE"] = System.DateTime.Now;
                            leechRow.EndEdit();
                            ((DataSet)leedData).Tables[0].Rows.Add(leechRow);
                            // With pharmacy billing on, drug amounts are left out of the balance
                            // increase, and their charge rows are not inserted further down.
                            if (isUsePharmacy == "1" && itemID != "04")     //如果使用药房记账明细，则不累加到病人费用
                            {
                                // Material charges (fee code 04) still count toward the balance
                                // and are still inserted. This matches the charge filter in the
                                // transaction, which drops only codes 01, 02 and 03 under pharmacy
                                // billing.
                                allSum = allSum - DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 2);
                            }
                        }
                    }
                    #endregion
                    // Main orders without summary-line rows get exactly one execution row here.
                    if (isInit)
                    {
                        DataRow execRow = ((DataSet)execTable).Tables[0].NewRow();
                        execRow.BeginEdit();
                        execRow["CHILDNO"] = dtlRow["CHILDNO"];
                        execRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                        if (ischarge != "")
                        {
                            execRow["DETAILACCOUNTID"] = detailAccountNo;
                            // With pharmacy billing, drug execution rows start with ISCHARGE 0.
                            if (isUsePharmacy == "1")     //如果使用药房记账明细，
                                execRow["ISCHARGE"] = 0;
                            else
                                execRow["ISCHARGE"] = 1;
                        }
                        else
                        {
                            // Uncharged orders get DETAILACCOUNTID "-1" and ISCHARGE -1. Temporary
                            // IDs start at 1, so "-1" never matches one, and renumbering leaves
                            // these rows alone.
                            execRow["DETAILACCOUNTID"] = "-1";
                            execRow["ISCHARGE"] = -1;
                        }
                        execRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                        execRow["EXECDATE"] = ExecuteDate; //执行医嘱的时间
                        execRow["EXECTIMES"] = 1;
                        execRow["EXECTYPE"] = execType;          //将自备药、医材费，处置、中药的发药方式添加在这里
                        execRow["INHOSID"] = dtlRow["INHOSID"];
                        execRow["OPERATORID"] = OperatorID;
                        execRow["PARENTNO"] = dtlRow["PARENTNO"];
                        if (ischarge != "")
                        {
                            // For charged rows MEDORDID holds the fee class or the check item
                            // number set above, not necessarily this order's own number.
                            if (itemID.Trim() != string.Empty)
                            {
                                execRow["MEDORDID"] = itemID;
                            }
                            else
                            {
                                execRow["MEDORDID"] = "-1";
                            }
                        }
                        else
                        {
                            if (dtlRow["ITEMNO"].ToString().Trim() != string.Empty)
                            {
                                execRow["MEDORDID"] = dtlRow["ITEMNO"].ToString();
                            }
                            else
                            {
                                execRow["MEDORDID"] = "-1";
                            }
                        }
                        if (dtlRow["ITEMNO"].ToString().Trim() != string.Empty)
                            execRow["ITEMID"] = dtlRow["ITEMNO"].ToString();
                        else
                            execRow["ITEMID"] = "-1";
                        // In both kinds of execution row, MEDORDAMOUNT is the order's AMOUNT. Here
                        // AMOUNT holds TOTALAMOUNT rather than a summary-line product.
                        execRow["AMOUNT"] = dtlRow["TOTALAMOUNT"];
                        execRow["UNITPRICE"] = dtlRow["UNITPRICE"];
                        execRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 6);
                        execRow["BILLOFOFFICEID"] = inHosOfficeID;
                        execRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                        execRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                        execRow["MEDORDAMOUNT"] = dtlRow["AMOUNT"];
                        execRow["INVALIDMARK"] = 0;
                        execRow.EndEdit();
                        ((DataSet)execTable).Tables[0].Rows.Add(execRow);
                    }
                    // This runs after every order. Without it, one check order with summary lines
                    // would suppress the generic execution row of every later order in the batch.
                    isInit = true;

                    #region 如果是手术医嘱创建登记记录
                    if( dtlRow["MEDORDTYPE"].ToString() == "手术医嘱")
                    {
                        DataRow operaionRow = ( (DataSet)operationinformData ).Tables[0].NewRow();
                        operaionRow.BeginEdit();
                        // A placeholder. The real number is assigned inside the transaction.
                        operaionRow["OPERATIONINFORMNO"] = operationNum.ToString();

                        string maxno = "";
                        int maxint = 0;

                        OperationInformDAO operationdao = new OperationInformDAO(dataAccess);
                        // The next operation number is the current maximum + 1, padded to 10
                        // digits, e.g. "0000000041" → "0000000042". It is read once per surgery
                        // order before any insert, so every surgery order in one batch reads the
                        // same maximum; operationNum is added so each one gets its own number.
                        maxno = operationdao.FindMaxOperationNO();
                        if (maxno == "")
                        {
                            // When no operation exists yet, the first surgery order in the batch
                            // gets "0000000001", the next "0000000002", and so on.
                            maxno = (1 + operationNum).ToString().PadLeft(10, '0');
                        }
                        else
                        {
                            // The stored maximum is parsed with Convert.ToInt32. A ten-digit value
                            // above 2147483647 therefore raises an OverflowException and ends the
                            // batch.
                            maxint = Convert.ToInt32(maxno) + 1 + operationNum;
                            maxno = maxint.ToString().PadLeft(10, '0');
                        }
                        operaionRow["OPERATIONNO"] = maxno;

                        operaionRow["OFFICEID"] = inHosOfficeID;        //本科室
                        operaionRow["INHOSID"] = dtlRow["INHOSID"];
                        operaionRow["EXAMSTATE"] = 0;
                        operaionRow["OPERATIONOFFICEID"] = "0";
                        operaionRow["STATE"] = 0;
                        operaionRow["PROPOSERID"] = OperatorID;     //申请人
                        operaionRow["APPLYTIME"] = System.DateTime.Now;    //申请时间
                        DataSet queryDataSet = new DataSet();
                        // Patient info is looked up by the trimmed INHOSID, and name, age and sex
                        // are copied from it onto the notice.
                        queryDataSet = inHosRecord.GetInHosPatientInfo(dtlRow["INHOSID"].ToString().Trim());

                        // Rows[0] requires patient info for the admission.
                        operaionRow["PATIENTNAME"] = queryDataSet.Tables[0].Rows[0]["PATIENTNAME"];
                        operaionRow["AGE"] = queryDataSet.Tables[0].Rows[0]["AGE"];
                        operaionRow["SEX"] = queryDataSet.Tables[0].Rows[0]["SEX"];
                        operaionRow.EndEdit();
                        ( (DataSet)operationinformData ).Tables[0].Rows.Add(operaionRow);

                        operationNum = operationNum + 1;
                    }
                    #endregion
                }
                #endregion

                // attLeechClass is set for each attached drug or material and written into that
                // row's dispensing record. A non-empty value is what routes the record to the
                // materials branch of the stock step.
                string execOfficeType = "";
                string attLeechClass = "";
                #region 处理附属医嘱信息
                // Attached orders get one charge per row. There are no summary-line rows, and
                // their execution rows go to a separate table.
                foreach (DataRow HanderRow in AttMedOrdData.Tables[0].Rows)
                {
                    //发药方式划价划分
                    //护理项目，检查化验：记账
                    if (HanderRow["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                    {
                        ischarge = "记帐";
                        execType = "处置";
                    }
                    //医材、草药、中成药、西药：划价
                    else if (HanderRow["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                    {

                        // Attached drugs and materials always execute as "其它" and never consult a
                        // usage record or a skin-test result. Their type test uses "医材" rather
                        // than the "医材费" text the main loop looks for.
                        ischarge = "划价";
                        execType = "其它";
                    }
                    else if (HanderRow["MEDORDTYPE"].ToString() == "自备药品")
                    {
                        execType = "其它";
                        ischarge = "";
                    }
                    else if (HanderRow["MEDORDTYPE"].ToString() == "医嘱术语" ||
                        HanderRow["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                    {
                        execType = "其它";
                        ischarge = "";                      //不记账 
                    }
                    else
                        throw new LogonException("临时附属医嘱的医嘱类型输入错误");
                    #region 生成记账、划价记录
                    if (ischarge != "")
                    {

                        if (ischarge == "记帐")
                        {
                            amount = Convert.ToDecimal(HanderRow["AMOUNT"]);
                            // Check and nursing attached charges use the row's own unit price and
                            // amount.
                            unitPrice = Convert.ToDecimal(HanderRow["UNITPRICE"]);
                            // itemID is the attached order's own ITEMNO. It becomes ITEMID on the
                            // charge and is also the key for the LISITEM lookup.
                            itemID = HanderRow["ITEMNO"].ToString();
                        }
                        else
                        {
                            amount = 0;
                            unitPrice = 0;

                            //根据药品id得到药品的所属药剂科室
                            DataSet lechNameds = new DataSet();
                            lechNameds = leechDao.FindPharmacyLeechdom(HanderRow["EXECOFFICEID"].ToString().Trim(), HanderRow["ITEMNO"].ToString().Trim());
                            // A missing pharmacy record is rejected with a message naming the
                            // item, before any class or price is read.
                            if (lechNameds.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到药品编号是[" + HanderRow["ITEMNO"].ToString() + "]的药品信息");

                            //划价
                            attLeechClass = lechNameds.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                            brandPrice = Convert.ToDecimal(lechNameds.Tables[0].Rows[0]["BUYPRICE"]);
                            controlPrice = Convert.ToDecimal(lechNameds.Tables[0].Rows[0]["RETAILPRICE"]);
                            purchasePrice = Convert.ToDecimal(lechNameds.Tables[0].Rows[0]["WHOLESALEPRICE"]);
                            //查询药品单位
                            if (attLeechClass.IndexOf("西药") >= 0) itemID = "01";
                            else if (attLeechClass == "中成药") itemID = "02";
                            else if (attLeechClass == "中草药") itemID = "03";
                            else if (attLeechClass.IndexOf("医材") >= 0) itemID = "04";
                            else
                                throw new LogonException("药品编号是[" + HanderRow["ITEMNO"].ToString() + "]的药品分类维护错误");
                        }
                        DataSet querySum = new DataSet();
                        // For attached check items, LISITEM is looked up by the order's ITEMNO;
                        // for drugs and materials it is looked up by the fee code.
                        querySum = summaryInfoDao.FindByItemID(itemID);
                        if (querySum.Tables[0].Rows.Count > 0)
                        {
                            lisItem = querySum.Tables[0].Rows[0]["LISITEM"].ToString().Trim();
                        }

                        DataRow chargeRow = ((DataSet)chargeTable).Tables[0].NewRow();
                        chargeRow.BeginEdit();
                        chargeRow["ORDERID"] = (++detailSerialNo).ToString();
                        chargeRow["ACCOUNTDEFRAY"] = 0;
                        chargeRow["ACCOUNTSTYPE"] = ischarge;
                        chargeRow["AMOUNT"] = amount;
                        // "TA" marks attached-order bills, while "T" marks main-order bills.
                        chargeRow["BILLID"] = "TA" + HanderRow["PARENTNO"].ToString();
                        chargeRow["BILLOFDOCTORID"] = billOfDoctor;
                        chargeRow["BILLOFOFFICEID"] = inHosOfficeID;
                        chargeRow["CANCELMARK"] = 0;
                        chargeRow["CASHDEFRAY"] = 0;
                        chargeRow["DETAILACCOUNTID"] = ++detailAccountNo;
                        chargeRow["DIAGNOSEID"] = HanderRow["DIAGNOSEID"];
                        chargeRow["DISCOUNTPAY"] = 0;
                        chargeRow["EXECOFFICEID"] = HanderRow["EXECOFFICEID"];
                        //为连带产妇记入新生儿账户转移到妈妈账户上
                        if (HanderRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                        {
                            DataSet query2 = inHosRecord.FindInfor(HanderRow["INHOSID"].ToString());
                            if (query2.Tables[0].Rows.Count > 0)
                            {
                                chargeRow["INHOSID"] = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                                chargeRow["CURRENTINHOSMARK"] = query2.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                            }
                        }
                        else
                        {
                            chargeRow["CURRENTINHOSMARK"] = HanderRow["CURRENTINHOSMARK"];
                            chargeRow["INHOSID"] = HanderRow["INHOSID"];
                        }
                        chargeRow["ITEMID"] = itemID;
                        // Attached charges take MONEY from PAYSUM as set in the first price pass.
                        // The second, pharmacy-price pass ran only over main rows.
                        chargeRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(HanderRow["PAYSUM"]), 6);
                        chargeRow["OCCUROFFICEID"] = "";
                        DateTime dtNow = DateTime.Now;
                        chargeRow["OPERATEDATE"] = dtNow;
                        chargeRow["OCCURDATE"] = dtNow;
                        chargeRow["OPERATORID"] = OperatorID;
                        chargeRow["SELFMONEYPAY"] = 0;
                        chargeRow["UNITPRICE"] = unitPrice;
                        chargeRow["MEDICARETYPE"] = HanderRow["MEDICARETYPE"];
                        chargeRow["ESCAPECHARGEMARK"] = 0;
                        chargeRow["LISITEM"] = lisItem;
                        //根据部门类型指定记费科室
                        if (officeType.Trim() == "手术")
                        {
                            chargeRow["OCCUROFFICEID"] = officeId;
                        }
                        else
                        {
                            chargeRow["OCCUROFFICEID"] = "";
                        }
                        chargeRow.EndEdit();
                        ((DataSet)chargeTable).Tables[0].Rows.Add(chargeRow);

                        if (ischarge == "划价")
                        {
                            DataRow leechRow = ((DataSet)leedData).Tables[0].NewRow();
                            leechRow.BeginEdit();
                            leechRow["ORDERID"] = (++leechNum).ToString();
                            // Attached dispensing uses the row's AMOUNT as the quantity, and
                            // DOSAGE is fixed at 0.
                            leechRow["AMOUNT"] = HanderRow["AMOUNT"];
                            leechRow["BILLOFDOCTORID"] = billOfDoctor;
                            leechRow["BILLOFOFFICEID"] = inHosOfficeID;
                            leechRow["DETAILACCOUNTID"] = detailAccountNo;
                            leechRow["DOSAGE"] = 0;
                            leechRow["ECIPENUM"] = "TA" + HanderRow["PARENTNO"].ToString();
                            if (HanderRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                            {
                                DataSet query2 = inHosRecord.FindInfor(HanderRow["INHOSID"].ToString());
                                if (query2.Tables[0].Rows.Count > 0)
                                {
                                    leechRow["CURRENTINHOSMARK"] = query2.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                    leechRow["INHOSID"] = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                                }
                            }
                            else
                            {
                                leechRow["CURRENTINHOSMARK"] = HanderRow["CURRENTINHOSMARK"];
                                leechRow["INHOSID"] = HanderRow["INHOSID"];
                            }
                            leechRow["LEAVEHOSLEECHDOM"] = 0;
                            leechRow["LEECHDOMNO"] = HanderRow["ITEMNO"];
                            leechRow["LEECHDOMSTATE"] = "0";
                            leechRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(HanderRow["PAYSUM"]), 6);
                            // OCCUROFFICEID stays empty on attached dispensing rows even when the
                            // occurring office is a surgery office, unlike the attached charge row
                            // above.
                            leechRow["OCCUROFFICEID"] = "";
                            // OPERATEDATE reuses the charge's dtNow, so an attached charge and its
                            // dispensing row share one timestamp.
                            leechRow["OPERATEDATE"] = dtNow;           //操作时间
                            leechRow["OPERATORID"] = OperatorID;
                            leechRow["STOREROOMID"] = HanderRow["EXECOFFICEID"].ToString();
                            leechRow["UNITPRICE"] = HanderRow["UNITPRICE"];
                            leechRow["SENDLEECHDOMMARK"] = 0;
                            leechRow["MEDICARETYPE"] = HanderRow["MEDICARETYPE"];
                            leechRow["SERIALNO"] = 1;
                            leechRow["LEECHSOURCETYPE"] = "临时";
                            leechRow["EXECTYPE"] = execType;
                            // execOfficeType is never changed from empty in this method.
                            leechRow["EXECOFFICETYPE"] = execOfficeType;
                            // A non-empty class sends these rows to the materials branch of the
                            // stock step, not to the main-order branch.
                            leechRow["LEECHDOMCLASS"] = attLeechClass;
                            leechRow["OCCURDATE"] = System.DateTime.Now;
                            // BATCHSERIAL selects the batch-specific stock reduction later.
                            // Main-order dispensing rows never set it, so ToString gives an empty
                            // string and they take the non-batch path.
                            leechRow["BATCHSERIAL"] = HanderRow["BATCHSERIAL"].ToString();
                            leechRow.EndEdit();
                            ((DataSet)leedData).Tables[0].Rows.Add(leechRow);
                            if (isUsePharmacy == "1" && itemID != "04")     //如果使用药房记账明细，则不累加到病人费用
                            {
                                allSum = allSum - DecimalRound.Round(Convert.ToDecimal(HanderRow["PAYSUM"]), 2);
                            }
                        }
                    }
                    #endregion

                    // Every attached row gets exactly one execution row, whether charged or not.
                    // ISCHARGE, amount and money are not set on attached execution rows.
                    DataRow execattRow = ((DataSet)execattTable).Tables[0].NewRow();
                    execattRow.BeginEdit();
                    execattRow["ATTACHNO"] = HanderRow["ATTACHNO"];
                    execattRow["CURRENTINHOSMARK"] = HanderRow["CURRENTINHOSMARK"];
                    if (ischarge != "")
                        execattRow["DETAILACCOUNTID"] = detailAccountNo;
                    else
                        execattRow["DETAILACCOUNTID"] = "-1";
                    execattRow["DIAGNOSEID"] = HanderRow["DIAGNOSEID"];
                    execattRow["EXECDATE"] = ExecuteDate;//执行医嘱的时间
                    execattRow["EXECTIMES"] = 1;
                    execattRow["EXECTYPE"] = execType;          //将自备药、医材费，处置、中药的发药方式添加在这里
                    execattRow["INHOSID"] = HanderRow["INHOSID"];
                    execattRow["OPERATORID"] = OperatorID;
                    execattRow["PARENTNO"] = HanderRow["PARENTNO"];
                    execattRow["INVALIDMARK"] = 0;
                    execattRow.EndEdit();
                    ((DataSet)execattTable).Tables[0].Rows.Add(execattRow);
                }
                #endregion

                // Everything before this point ran outside the transaction and only built rows in
                // memory, apart from the price and form-status updates.
                SingleTransaction serviceTransaction = new SingleTransaction(dataAccess);
                // Begin comes after every check. A validation error above therefore returns
                // without a rollback, while the outer finally still closes the connection.
                serviceTransaction.Begin();
                try
                {
                    //全部验证通过后修改申请单状态为"完成"
                    // Called for every row, whatever its order type, inside the transaction, so it
                    // is undone if a later step fails.
                    if (SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "1")
                    {
                        ECheckRequisitionReportDAO formCheckDao = new ECheckRequisitionReportDAO(dataAccess);
                        foreach (DataRow insertRow in entityData.Tables[0].Rows)
                        {
                            formCheckDao.UpdateCheckfLAGByInHosIdAndParentNoAndChildNo(insertRow["INHOSID"].ToString(), Convert.ToInt32(insertRow["PARENTNO"]), Convert.ToInt32(insertRow["CHILDNO"]));
                        }
                        // Link-office rows are included because their forms were checked as part
                        // of entityData before those rows were split off.
                        foreach (DataRow insertRow in lyzyTable.Rows)
                        {
                            formCheckDao.UpdateCheckfLAGByInHosIdAndParentNoAndChildNo(insertRow["INHOSID"].ToString(), Convert.ToInt32(insertRow["PARENTNO"]), Convert.ToInt32(insertRow["CHILDNO"]));
                        }
                    }

                    string maxAccountID = "";
                    string maxBillID = "";
                    string oldID = "";

                    foreach (DataRow billRow in ((DataSet)chargeTable).Tables[0].Rows)
                    {
                        // Each charge's temporary ID is replaced with the next account ID for its
                        // patient. Linked dispensing and execution rows are found by the old ID
                        // before it is overwritten.
                        maxAccountID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID
                            (dataAccess, billRow["INHOSID"].ToString());
                        maxBillID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID
                            (dataAccess, billRow["INHOSID"].ToString());

                        // oldID must be read before the overwrite, or the Select calls below would
                        // find nothing.
                        oldID = billRow["DETAILACCOUNTID"].ToString();
                        billRow.BeginEdit();
                        // For example, temporary ID 3 becomes the patient's next account ID, say
                        // 1057. Every dispensing, main execution and attached execution row whose
                        // DETAILACCOUNTID is "3" is then rewritten to 1057.
                        billRow["DETAILACCOUNTID"] = maxAccountID;
                        billRow.EndEdit();

                        //更新对应的划价记录表
                        DataRow[] leechRows = ((DataSet)leedData).Tables[0].Select("DETAILACCOUNTID='" + oldID + "'");
                        for (int i = 0; i < leechRows.Length; i++)
                        {
                            DataRow row = leechRows[i];
                            row.BeginEdit();
                            row["DETAILACCOUNTID"] = maxAccountID;
                            row.EndEdit();
                        }

                        //更新对应的医嘱执行记录
                        DataRow[] execRows = ((DataSet)execTable).Tables[0].Select("DETAILACCOUNTID='" + oldID + "'");
                        for (int i = 0; i < execRows.Length; i++)
                        {
                            DataRow row = execRows[i];
                            row.BeginEdit();
                            row["DETAILACCOUNTID"] = maxAccountID;
                            row.EndEdit();
                        }

                        //更新对应的附属医嘱执行记录
                        DataRow[] execAttRows = ((DataSet)execattTable).Tables[0].Select("DETAILACCOUNTID='" + oldID + "'");
                        for (int i = 0; i < execAttRows.Length; i++)
                        {
                            DataRow row = execAttRows[i];
                            row.BeginEdit();
                            row["DETAILACCOUNTID"] = maxAccountID;
                            row.EndEdit();
                        }
                    }

                    //更新父医嘱和子医嘱执行次数
                    foreach (DataRow medOrdExecRow in entityData.Tables[0].Rows)
                    {
                        // Execution counts are raised before the execution rows are inserted. The
                        // same transaction covers both.
                        dao1.UpdateExecTimes(
                            medOrdExecRow["INHOSID"].ToString(),
                            Convert.ToInt32(medOrdExecRow["PARENTNO"]),
                            Convert.ToInt32(medOrdExecRow["CHILDNO"]),
                            ExecuteDate, OperatorID);
                    }

                    // For attached orders, ATTACHNO takes the child-number position in the count
                    // update.
                    foreach (DataRow attmedOrdExecRow in AttMedOrdData.Tables[0].Rows)
                    {
                        medOrdattdao.UpdateExecTimes(
                            attmedOrdExecRow["INHOSID"].ToString(),
                            Convert.ToInt32(attmedOrdExecRow["PARENTNO"]),
                            Convert.ToInt32(attmedOrdExecRow["ATTACHNO"]),
                            ExecuteDate, OperatorID);
                    }

                    CountDrugstoreDAO countDstoreDAO = new CountDrugstoreDAO(dataAccess);
                    ListDrugStorageDAO ldsDAO = new ListDrugStorageDAO(dataAccess);

                    string storageOfficeID;
                    string storageItemNo;
                    int storageNO;
                    // currentTime is read once, so every stock movement of this batch carries the
                    // same timestamp.
                    DateTime currentTime = DateTime.Now;


                    string medcationRemoveRule = SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue.Trim();

                    #region 发药记录
                    foreach (DataRow leechRow in ((DataSet)leedData).Tables[0].Rows)
                    {
                        // A DBNull batch serial becomes the empty string through ToString, which
                        // selects the non-batch stock reduction.
                        string batchSerial = leechRow["BATCHSERIAL"].ToString();
                        // Main-order dispensing rows have no class set, so they follow the "何时减库存"
                        // setting. Attached rows reduce stock only for medical materials, and only
                        // when that rule is "1".
                        if (leechRow["LEECHDOMCLASS"].ToString().Trim() == "")
                        {
                            if (strisReduce == "1")
                            {
                                //进行药品出库动作
                                storageOfficeID = leechRow["STOREROOMID"].ToString().Trim();
                                storageItemNo = leechRow["LEECHDOMNO"].ToString().Trim();
                                // The amount is converted to an int, so a fractional quantity is
                                // rounded before stock is reduced.
                                storageNO = Convert.ToInt32(leechRow["AMOUNT"]);

                                DataSet myServiceDataSet = new DataSet();
                                // With a batch serial, stock of that batch is reduced. Without
                                // one, the list-store method picks the stock itself.
                                if (batchSerial != "")
                                {
                                    myServiceDataSet = ldsDAO.MinusInHosListStore(leechRow, batchSerial, currentTime);
                                    // The count store is reduced by the negated quantity; for
                                    // example, 3 units dispensed passes -3 for that office, item
                                    // and batch.
                                    countDstoreDAO.UpdateCountStorageAmout(storageOfficeID, storageItemNo, batchSerial, storageNO * -1);
                                }
                                else
                                {
                                    myServiceDataSet = ldsDAO.MinusInHosListStore(leechRow, currentTime);
                                    countDstoreDAO.UpdateCountStorageAmout(storageOfficeID, storageItemNo, storageNO * -1);
                                }
                                // Detail rows come from the list-store call, one set per
                                // dispensing row.
                                detailLeechdomDao.insertEntity(myServiceDataSet);
                            }
                        }
                        else if (leechRow["LEECHDOMCLASS"].ToString().Trim() == "医材" && medcationRemoveRule == "1")
                        {
                            // 医材出库动作
                            storageOfficeID = leechRow["STOREROOMID"].ToString().Trim();
                            // This branch repeats the drug stock path. It applies only when the
                            // class equals "医材" after trimming, whereas the fee-code mapping
                            // accepted any class containing that text.
                            storageItemNo = leechRow["LEECHDOMNO"].ToString().Trim();
                            storageNO = Convert.ToInt32(leechRow["AMOUNT"]);

                            DataSet myServiceDataSet = new DataSet();
                            if (batchSerial != "")
                            {
                                myServiceDataSet = ldsDAO.MinusInHosListStore(leechRow, batchSerial, currentTime);
                                countDstoreDAO.UpdateCountStorageAmout(storageOfficeID, storageItemNo, batchSerial, storageNO * -1);
                            }
                            else
                            {
                                myServiceDataSet = ldsDAO.MinusInHosListStore(leechRow, currentTime);
                                countDstoreDAO.UpdateCountStorageAmout(storageOfficeID, storageItemNo, storageNO * -1);
                            }
                            detailLeechdomDao.insertEntity(myServiceDataSet);
                        }
                    }
                    #endregion

                    // With pharmacy billing, only charge rows whose fee class is not 01, 02 or 03
                    // are inserted. Drug charges are left to the pharmacy.
                    if (isUsePharmacy == "1")
                    {
                        //自动生成检验号
                        if (SystemInfo.SystemConfigs["住院是否启用LIS接口"].DefaultValue.Trim() == "1")
                        {
                            #region 自动生成检验号
                            // Both billing branches run the same LIS numbering on the full charge
                            // set before deciding which charges to insert.
                            string inHosTimes = inHosRecord.GetInHosTimes(inHosStudy);
                            LisInterfaceRules rule = new LisInterfaceRules();
                            chargeTable = (InHosChargeDetailData)rule.CreateSerieNO(chargeTable, inHosTimes);
                            #endregion
                        }
                        DataSet tmpds = new DataSet();
                        // Clone copies only the schema, and ImportRow copies the kept charges into
                        // tmpds. chargeTable itself still holds every charge, and that full set is
                        // what the medicare path hands back to the caller.
                        tmpds = chargeTable.Clone();
                        for (int i = 0; i < ((DataSet)chargeTable).Tables[0].Rows.Count; i++)
                        {
                            if (((DataSet)chargeTable).Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "01" && ((DataSet)chargeTable).Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "02" && ((DataSet)chargeTable).Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "03")
                            {
                                tmpds.Tables[0].ImportRow(((DataSet)chargeTable).Tables[0].Rows[i]);
                            }
                        }

                        detailDao.insertEntity(tmpds);

                    }
                    else
                    {
                        //自动生成检验号
                        if (SystemInfo.SystemConfigs["住院是否启用LIS接口"].DefaultValue.Trim() == "1")
                        {
                            #region 自动生成检验号
                            string inHosTimes = inHosRecord.GetInHosTimes(inHosStudy);
                            LisInterfaceRules rule = new LisInterfaceRules();
                            chargeTable = (InHosChargeDetailData)rule.CreateSerieNO(chargeTable, inHosTimes);
                            #endregion
                        }

                        // Without pharmacy billing, every charge, drugs included, is inserted.
                        detailDao.insertEntity(chargeTable);
                    }
                    // Inserted after stock reduction, which reads the same rows.
                    leechdomDao.insertEntity(leedData);
                    // The main execution rows are inserted here, before execTable is cleared and
                    // reused for the link-office rows.
                    execDao.insertEntity(execTable);
                    attExecDao.insertEntity(execattTable);

                    //检查执行重复异常
                    ExecFailLogDAO failDao = new ExecFailLogDAO(dataAccess);

                    // Checks the execution failure log for this admission and the temporary-order
                    // kind. Any exception it raises rolls back the whole execution.
                    failDao.IsHaveRecord(inHosStudy, inHosRecordMark,"临时");

                    // inhos starts as the batch patient and may be switched to the mother below.
                    // As an example of allSum: main 30.00 plus attached 10.00, minus 30.00 for a
                    // pharmacy-billed drug, raises the balance by 10.00, passed as a double.
                    string inhos = inHosStudy;
                    // The balance goes to the mother when the first row is a newborn and invoices
                    // are combined.
                    if (entityData.Tables[0].Rows.Count > 0)
                    {
                        if (entityData.Tables[0].Rows[0]["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                        {
                            DataSet query2 = inHosRecord.FindInfor(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                            if (query2.Tables[0].Rows.Count > 0)
                            {
                                inhos = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                            }
                        }
                        else
                        {
                            inhos = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                        }
                    }
                    else if (((DataSet)execattTable).Tables[0].Rows.Count > 0)
                    {
                        if (((DataSet)execattTable).Tables[0].Rows[0]["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
                        {
                            DataSet query2 = inHosRecord.FindInfor(((DataSet)execattTable).Tables[0].Rows[0]["INHOSID"].ToString());
                            if (query2.Tables[0].Rows.Count > 0)
                            {
                                inhos = query2.Tables[0].Rows[0]["MOTHERID"].ToString();
                            }
                        }
                        else
                        {
                            inhos = ((DataSet)execattTable).Tables[0].Rows[0]["INHOSID"].ToString();
                        }
                    }
                    //为连带产妇记入新生儿账户转移到妈妈账户上
                    inHosRecord.updateInHosChargeByInc(inhos, Convert.ToDouble(allSum));

                    // Hands the charges and refreshed admission record back to the caller through
                    // the ref parameters.
                    if (SystemInfo.SystemConfigs["住院是否使用医保接口"].DefaultValue.Trim() == "1")
                    {
                        // Outside medicare mode, the ref parameters keep whatever values the
                        // caller passed in.
                        inHosChargeDetail = chargeTable;
                        // The admission record is read after the balance increase, on the same
                        // transaction's connection.
                        inHosRecoed =(InHosRecordData)inHosRecord.FindAll(inHosStudy);
                    }

                    #region 插入手术登记记录
                    foreach (DataRow opRows in ((DataSet)operationinformData).Tables[0].Rows)
                    {
                        opRows.BeginEdit();
                        // Operation inform numbers come from the serial table inside the
                        // transaction, replacing the 0-based placeholders.
                        opRows["OPERATIONINFORMNO"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OPERATIONINFORM").PadLeft(10, '0');
                        opRows.EndEdit();
                    }

                    OperationInformDAO operationdao1 = new OperationInformDAO(dataAccess);
                    // operationdao1 is kept for the link-office notices inserted later in the
                    // transaction.
                    operationdao1.insertEntity(operationinformData);
                    #endregion
                    #region 处理连接科室医嘱
                    // Link-office orders get execution counts and execution rows only. Their
                    // account IDs are read from the next free ID, with no charge row written here.
                    if (lyzyTable.Rows.Count > 0)
                    {

                        isInit = true;
                        // Main execution rows were already inserted, so the table is cleared and
                        // refilled with link-office rows only.
                        execTable.Clear();
                        // The main notices are already inserted, so the set is cleared before any
                        // link-office surgery notices are added.
                        operationinformData.Clear();
                        foreach (DataRow dtlRow in lyzyTable.Rows) // 医嘱循环
                        {
                            // Link-office execution counts are raised here, one order at a time,
                            // because these rows were removed from entityData before the main
                            // count loop ran.
                            dao1.UpdateExecTimes(
                            dtlRow["INHOSID"].ToString(),
                            Convert.ToInt32(dtlRow["PARENTNO"]),
                            Convert.ToInt32(dtlRow["CHILDNO"]),
                            ExecuteDate, OperatorID);
                            //发药方式划价划分
                            //护理项目，检查化验：记账
                            if (dtlRow["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                            {
                                ischarge = "记帐";
                                execType = "处置";
                            }
                            //医材、草药、中成药、西药：划价
                            else if (dtlRow["MEDORDTYPE"].ToString().IndexOf("医材费") >= 0 ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                            {
                                ischarge = "划价";
                                execType = usDAO.GetMedUsageType(dtlRow["USAGEID"].ToString());
                            }
                            else if (dtlRow["MEDORDTYPE"].ToString() == "自备药品")
                            {
                                execType = usDAO.GetMedUsageType(dtlRow["USAGEID"].ToString());
                                ischarge = "";
                            }
                            else if (dtlRow["MEDORDTYPE"].ToString() == "医嘱术语" ||
                                dtlRow["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                            {
                                execType = "其它";
                                ischarge = "";                      //不记账 
                            }
                            else
                                throw new LogonException("临时医嘱医嘱类型输入错误");
                            #region 生成记账、划价记录
                            if (ischarge != "")
                            {
                                if (ischarge == "记帐")
                                {
                                    // The amount is converted to an int here, unlike the main
                                    // loop, so fractional quantities are rounded.
                                    amount = (decimal)Convert.ToInt32(dtlRow["AMOUNT"]);
                                    itemID = dtlRow["ITEMNO"].ToString();
                                    DataSet query = new DataSet();
                                    query = mainDao.FindSummaryInfoByMedOrdID(itemID);
                                    foreach (DataRow query1row in query.Tables[0].Rows)
                                    {
                                        unitPrice = Convert.ToDecimal(query1row["UNITPRICE"]);
                                        int tolalchargeNumber = 0;
                                        // tolalchargeNumber is an int here, so summary AMOUNT
                                        // values are rounded to whole numbers as well.
                                        tolalchargeNumber = Convert.ToInt32(query1row["AMOUNT"]);

                                        // Each summary line fetches its own account ID. A check
                                        // order with three summary lines therefore draws three IDs
                                        // from the patient's serial.
                                        maxAccountID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID
                                            (dataAccess, dtlRow["INHOSID"].ToString());

                                        DataRow execRow = ((DataSet)execTable).Tables[0].NewRow();
                                        execRow.BeginEdit();
                                        execRow["CHILDNO"] = dtlRow["CHILDNO"];
                                        execRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                        execRow["DETAILACCOUNTID"] = maxAccountID;
                                        // Link-office check items start with ISCHARGE 0, while
                                        // drug rows use 1.
                                        execRow["ISCHARGE"] = 0;
                                        execRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                                        execRow["EXECDATE"] = ExecuteDate;//执行医嘱的时间
                                        execRow["EXECTIMES"] = 1;
                                        execRow["EXECTYPE"] = execType;          //将医材费，处置发药方式加在这上面
                                        execRow["INHOSID"] = dtlRow["INHOSID"];
                                        execRow["OPERATORID"] = OperatorID;
                                        execRow["PARENTNO"] = dtlRow["PARENTNO"];
                                        if (itemID.Trim() != string.Empty)
                                        {
                                            execRow["MEDORDID"] = itemID;
                                        }
                                        else
                                        {
                                            execRow["MEDORDID"] = "-1";
                                        }
                                        if (query1row["ITEMID"].ToString().Trim() != string.Empty)
                                            execRow["ITEMID"] = query1row["ITEMID"];
                                        else
                                            execRow["ITEMID"] = "-1";
                                        execRow["AMOUNT"] = amount * tolalchargeNumber;
                                        execRow["UNITPRICE"] = unitPrice;
                                        // MONEY is unit price × amount × line quantity; for
                                        // example, 15.00 × 2 × 1 = 30.00.
                                        execRow["MONEY"] = unitPrice * amount * tolalchargeNumber;
                                        execRow["BILLOFOFFICEID"] = inHosOfficeID;
                                        execRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                                        execRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                                        execRow["MEDORDAMOUNT"] = amount;
                                        execRow["INVALIDMARK"] = 0;
                                        execRow.EndEdit();
                                        ((DataSet)execTable).Tables[0].Rows.Add(execRow);
                                    }
                                    // isInit is cleared after the line loop even when there were
                                    // no summary lines. A link-office check order therefore never
                                    // gets a generic execution row.
                                    isInit = false;
                                }
                                else
                                {
                                    amount = 0;
                                    unitPrice = 0;
                                    //划价
                                    DataSet query1 = leechDao.FindPharmacyLeechdom(dtlRow["EXECOFFICEID"].ToString().Trim(), dtlRow["ITEMNO"].ToString().Trim());
                                    string leechClass = query1.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                                    brandPrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["BUYPRICE"]);
                                    controlPrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["RETAILPRICE"]);
                                    purchasePrice = Convert.ToDecimal(query1.Tables[0].Rows[0]["WHOLESALEPRICE"]);
                                    //查询药品单位
                                    if (leechClass.IndexOf("西药") >= 0) itemID = "01";
                                    else if (leechClass == "中成药") itemID = "02";
                                    else if (leechClass == "中草药") itemID = "03";
                                    else if (leechClass.IndexOf("医材") >= 0) itemID = "04";
                                    else
                                        throw new LogonException("药品编号是[" + dtlRow["ITEMNO"].ToString() + "]的药品分类维护错误");

                                    // The drug branch only classifies the item and reserves an
                                    // account ID. The generic row below records it with that ID
                                    // and ISCHARGE 1.
                                    maxAccountID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID
                                        (dataAccess, dtlRow["INHOSID"].ToString());
                                }
                            }
                            #endregion
                            if (isInit)
                            {
                                DataRow execRow = ((DataSet)execTable).Tables[0].NewRow();
                                execRow.BeginEdit();
                                execRow["CHILDNO"] = dtlRow["CHILDNO"];
                                execRow["CURRENTINHOSMARK"] = dtlRow["CURRENTINHOSMARK"];
                                if (ischarge != "")
                                {
                                    execRow["DETAILACCOUNTID"] = maxAccountID;
                                    execRow["ISCHARGE"] = 1;
                                }
                                else
                                {
                                    execRow["DETAILACCOUNTID"] = "-1";
                                    execRow["ISCHARGE"] = -1;
                                }
                                execRow["DIAGNOSEID"] = dtlRow["DIAGNOSEID"];
                                execRow["EXECDATE"] = ExecuteDate;//执行医嘱的时间
                                execRow["EXECTIMES"] = 1;
                                execRow["EXECTYPE"] = execType;          //将自备药、医材费，处置、中药的发药方式添加在这里
                                execRow["INHOSID"] = dtlRow["INHOSID"];
                                execRow["OPERATORID"] = OperatorID;
                                execRow["PARENTNO"] = dtlRow["PARENTNO"];
                                if (ischarge != "")
                                {
                                    if (itemID.Trim() != string.Empty)
                                    {
                                        execRow["MEDORDID"] = itemID;
                                    }
                                    else
                                    {
                                        execRow["MEDORDID"] = "-1";
                                    }
                                }
                                else
                                {
                                    if (dtlRow["ITEMNO"].ToString().Trim() != string.Empty)
                                    {
                                        execRow["MEDORDID"] = dtlRow["ITEMNO"].ToString();
                                    }
                                    else
                                    {
                                        execRow["MEDORDID"] = "-1";
                                    }
                                }
                                if (dtlRow["ITEMNO"].ToString().Trim() != string.Empty)
                                    execRow["ITEMID"] = dtlRow["ITEMNO"].ToString();
                                else
                                    execRow["ITEMID"] = "-1";
                                execRow["AMOUNT"] = dtlRow["TOTALAMOUNT"];
                                execRow["UNITPRICE"] = dtlRow["UNITPRICE"];
                                // MONEY comes from PAYSUM after the second price refresh, which
                                // ran on these rows before they were split off.
                                execRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dtlRow["PAYSUM"]), 6);
                                execRow["BILLOFOFFICEID"] = inHosOfficeID;
                                execRow["BILLOFDOCTORID"] = dtlRow["MEDORDDOCTORID"];
                                execRow["EXECOFFICEID"] = dtlRow["EXECOFFICEID"];
                                execRow["MEDORDAMOUNT"] = dtlRow["AMOUNT"];
                                execRow["INVALIDMARK"] = 0;
                                execRow.EndEdit();
                                ((DataSet)execTable).Tables[0].Rows.Add(execRow);
                            }

                            isInit = true;
                            #region 如果是手术医嘱创建登记记录
                            if (dtlRow["MEDORDTYPE"].ToString() == "手术医嘱")
                            {
                                DataRow operaionRow = ((DataSet)operationinformData).Tables[0].NewRow();
                                operaionRow.BeginEdit();
                                // Link-office notices take their inform numbers from the serial
                                // directly. Main notices first held placeholders that were
                                // replaced just before insertion.
                                operaionRow["OPERATIONINFORMNO"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OPERATIONINFORM").PadLeft(10, '0');


                                // Link-office surgery rows use a fixed text operation number and
                                // carry no patient name, age or sex.
                                operaionRow["OPERATIONNO"] = "医嘱";

                                operaionRow["OFFICEID"] = inHosOfficeID;        //本科室
                                operaionRow["INHOSID"] = dtlRow["INHOSID"];
                                operaionRow["EXAMSTATE"] = 0;
                                operaionRow["OPERATIONOFFICEID"] = "0";
                                operaionRow["STATE"] = 0;
                                operaionRow["PROPOSERID"] = OperatorID;     //申请人
                                operaionRow["APPLYTIME"] = System.DateTime.Now;    //申请时间
                                operaionRow.EndEdit();
                                ((DataSet)operationinformData).Tables[0].Rows.Add(operaionRow);
                            }
                            #endregion
                        }
                        // The link-office notices and execution rows are inserted at the end of
                        // this block, still inside the transaction.
                        operationdao1.insertEntity(operationinformData);

                        execDao.insertEntity(execTable);
                    }
                    #endregion
                    #region 长期医嘱处理
                    LongTermMedOrdDAO longTermMedOrdDao = new LongTermMedOrdDAO(dataAccess);
                    LTAttMedOrdDAO ltAttMedOrdDao = new LTAttMedOrdDAO(dataAccess);

                    // Once a surgery order sets isAutoStop, it stays true. The glossary stage
                    // further down then also runs its stop step for this batch.
                    bool isAutoStop = false;
                    #region 如果配置了手术医嘱停止长期医嘱，判断是否有手术医嘱

                    // With this config on, a surgery order in the batch stops every long-term
                    // order found for the first row's patient.
                    if (SystemInfo.SystemConfigs["是否启用手术医嘱停止长期医嘱"].DefaultValue == "1")
                    {
                        // This setting is compared without trimming, unlike most settings read in
                        // this method.
                        foreach (DataRow operatioRow in entityData.Tables[0].Rows)
                        {
                            if (operatioRow["MEDORDTYPE"].ToString().Trim() == "手术医嘱")
                            {
                                isAutoStop = true;
                                break;
                            }
                        }

                        if (isAutoStop)        //如果插入了手术医嘱
                        {
                            // The long-term orders of the first main row's patient are loaded
                            // here. The same rows are edited and then saved in one update after
                            // the loop.
                            DataSet myDataset = longTermMedOrdDao.FindMedOrdByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim());
                            if (myDataset.Tables[0].Rows.Count > 0)         //找到了在院病人的医嘱
                            {
                                string workRecord = "";
                                // The work-kind tests use IndexOf, so any kind containing the
                                // doctor text or the nurse text qualifies. The doctor branch is
                                // tested first.
                                workRecord = operatorDao.FindWorkKindByOperatorNO(OperatorID);
                                // A missing work kind rejects the batch. A doctor stops orders as
                                // stop doctor; a nurse stops them as stop nurse. Anyone else is
                                // refused.
                                if (workRecord == "" || null == workRecord)
                                {
                                    throw new LogonException("没有找到该操作员编号是[" + OperatorID + "]的人员信息!");
                                }


                                if (workRecord.IndexOf("医生") >= 0 ||       //如果班次中包含了医师即停止医师的医嘱
                                  workRecord.IndexOf("医师") >= 0)
                                {
                                    foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱停止执行
                                    {
                                        longrow.BeginEdit();
                                        // A doctor overwrites STOPDOCTORID with their own ID on
                                        // every order. A nurse instead keeps an existing stop
                                        // doctor and fills it in only when it is empty.
                                        longrow["STOPDOCTORID"] = OperatorID;
                                        longrow["STOPDATE"] = System.DateTime.Now;
                                        longrow.EndEdit();

                                        // Only parent rows (CHILDNO "1") stop their attached
                                        // orders, so each group is handled once.
                                        if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                            continue;

                                        //处理父医嘱对应的附属医嘱
                                        DataSet attRow = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                        // The attached long-term orders of each parent get only
                                        // STOPDATE; no stop doctor or stop nurse is written on
                                        // them.
                                        foreach (DataRow attmedordRow in attRow.Tables[0].Rows)
                                        {
                                            attmedordRow.BeginEdit();
                                            attmedordRow["STOPDATE"] = System.DateTime.Now;
                                            attmedordRow.EndEdit();
                                        }

                                        if (attRow.Tables[0].GetChanges() != null)
                                            ltAttMedOrdDao.updateEntity(attRow);
                                    }
                                }
                                else if (workRecord.IndexOf("护士") >= 0)       //否则停护士长期
                                {
                                    foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱停止执行
                                    {
                                        longrow.BeginEdit();
                                        if (longrow["STOPDOCTORID"].ToString() == "")
                                            longrow["STOPDOCTORID"] = longrow["MEDORDDOCTORID"];   //如果医师没有签字，则自动用开嘱医师
                                        longrow["STOPNURSEID"] = OperatorID;
                                        longrow["STOPDATE"] = System.DateTime.Now;
                                        longrow.EndEdit();

                                        if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                            continue;

                                        //处理父医嘱对应的附属医嘱
                                        DataSet attRow = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                        foreach (DataRow attmedordRow in attRow.Tables[0].Rows)
                                        {
                                            attmedordRow.BeginEdit();
                                            attmedordRow["STOPDATE"] = System.DateTime.Now;
                                            attmedordRow.EndEdit();
                                        }

                                        if (attRow.Tables[0].GetChanges() != null)
                                        {
                                            ltAttMedOrdDao.updateEntity(attRow);
                                        }
                                    }
                                }
                                else
                                {
                                    throw new LogonException("您没有停止医嘱的权限!");
                                }
                                // The stopped long-term rows are saved in one call after the loop.
                                // The attached updates above were saved per parent as they were
                                // made.
                                longTermMedOrdDao.updateEntity(myDataset);

                                #region 如果启用了药房记账
                                // Undispensed dispensing records (mark "0") of the stopped orders
                                // are deleted. Records already sent stay.
                                if (SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim() == "1")
                                {
                                    foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱处理发药记录表
                                    {

                                        // The executions of each stopped order are found by
                                        // patient, admission mark, parent number and child number.
                                        // Their account IDs then lead to the matching dispensing
                                        // records.
                                        LTMedOrdExecDAO ltmedordexecDao = new LTMedOrdExecDAO(dataAccess);
                                        DataSet execds = new DataSet();
                                        DataSet LeechDs = new DataSet();
                                        DataSet LeechDetialDs = new DataSet();
                                        string inhosid = longrow["INHOSID"].ToString();
                                        int currenthosmark = Convert.ToInt32(longrow["CURRENTINHOSMARK"]);
                                        int parentno = Convert.ToInt32(longrow["PARENTNO"]);
                                        int childno = Convert.ToInt32(longrow["CHILDNO"]);
                                        execds = ltmedordexecDao.FindExecInfoForInvalid(inhosid, currenthosmark, parentno, childno);
                                        foreach (DataRow ltmedrow in execds.Tables[0].Rows)
                                        {
                                            // The type test reads the long-term order's own
                                            // MEDORDTYPE. Non-drug orders therefore skip the
                                            // dispensing lookup even though their executions are
                                            // listed.
                                            if (longrow["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||
                                                longrow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                                                longrow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                                                longrow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                                                longrow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                            {
                                                LeechDs = leechdomDao.FindLeechdomInfoByAccountID(inhosid, currenthosmark, ltmedrow["DETAILACCOUNTID"].ToString());
                                                for (int i = 0; i < LeechDs.Tables[0].Rows.Count; i++)
                                                {
                                                    // Rows with any other SENDLEECHDOMMARK stay
                                                    // untouched. GetChanges is non-null only when at
                                                    // least one row was marked deleted.
                                                    if (LeechDs.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                                    {
                                                        LeechDs.Tables[0].Rows[i].Delete();
                                                    }
                                                }
                                                if (LeechDs.GetChanges() != null)
                                                {
                                                    leechdomDao.updateEntity(LeechDs);
                                                }
                                            }
                                        }

                                        if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                            continue;

                                        //处理父医嘱对应的附属医嘱
                                        execds = new DataSet();
                                        execds = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                        foreach (DataRow attmedordRow in execds.Tables[0].Rows)
                                        {
                                            LTAttMedOrdExecDAO ltattmedordexecDao = new LTAttMedOrdExecDAO(dataAccess);
                                            DataSet attexecds = new DataSet();
                                            DataSet attLeechDs = new DataSet();
                                            DataSet attLeechDetialDs = new DataSet();

                                            string attinhosid = attmedordRow["INHOSID"].ToString();
                                            int attcurrenthosmark = Convert.ToInt32(attmedordRow["CURRENTINHOSMARK"]);
                                            int attparentno = Convert.ToInt32(attmedordRow["PARENTNO"]);
                                            // ATTACHNO serves as the child number when attached
                                            // executions are looked up.
                                            int attchildno = Convert.ToInt32(attmedordRow["ATTACHNO"]);


                                            attexecds = ltattmedordexecDao.FindAttExecInfoForInvalid(attinhosid, attcurrenthosmark, attparentno, attchildno);
                                            foreach (DataRow ltmedrow in attexecds.Tables[0].Rows)
                                            {
                                                if (attmedordRow["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||
                                                    attmedordRow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                                                    attmedordRow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                                                    attmedordRow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                                                    attmedordRow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                                {
                                                    attLeechDs = leechdomDao.FindLeechdomInfoByAccountID(attinhosid, attcurrenthosmark, ltmedrow["DETAILACCOUNTID"].ToString());
                                                    for (int i = 0; i < attLeechDs.Tables[0].Rows.Count; i++)
                                                    {
                                                        if (attLeechDs.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                                        {
                                                            attLeechDs.Tables[0].Rows[i].Delete();
                                                        }
                                                    }
                                                    if (attLeechDs.GetChanges() != null)
                                                    {
                                                        leechdomDao.updateEntity(attLeechDs);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                    #endregion

                    //如果医嘱术语配置为自动停止或重整
                    bool isAutoReset = false;
                    // The glossary is queried again inside the transaction, once per glossary row
                    // in each of the two loops below.
                    DoctorAdviceGlossaryDAO doctorAdviceDAO1 = new DoctorAdviceGlossaryDAO(dataAccess);
                    // "自动停止" only stops long-term orders. "重整" also reinserts them. Either flag
                    // sets isAutoStop, including when the surgery check above already set it.
                    foreach (DataRow autostopRow in entityData.Tables[0].Rows)
                    {
                        if (autostopRow["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                        {
                            string autoflag1 = doctorAdviceDAO1.IsAuotoStop(autostopRow["ITEMNO"].ToString().Trim()).Trim();
                            if (autoflag1 == "自动停止")
                            {
                                isAutoStop = true;
                                break;
                            }
                        }
                    }
                    // The reorganise search is a separate pass. A batch holding both an auto-stop
                    // term and a reorganise term therefore still reorganises.
                    foreach (DataRow autostopRow in entityData.Tables[0].Rows)
                    {
                        if (autostopRow["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                        {
                            string autoflag1 = doctorAdviceDAO1.IsAuotoStop(autostopRow["ITEMNO"].ToString().Trim()).Trim();
                            if (autoflag1 == "重整")
                            {
                                isAutoStop = true;
                                isAutoReset = true;
                                break;
                            }

                        }
                    }
                    if (isAutoStop)        //需要停止长期医嘱
                    {
                        // Uses entityData's first row. This stage needs at least one main order.
                        DataSet myDataset = longTermMedOrdDao.FindMedOrdByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim());
                        // When the patient has no long-term orders, nothing is stopped or
                        // reorganised, and no operator check is made.
                        if (myDataset.Tables[0].Rows.Count > 0)         //找到了在院病人的医嘱
                        {
                            string workRecord = "";
                            workRecord = operatorDao.FindWorkKindByOperatorNO(OperatorID);
                            if (workRecord == "" || null == workRecord)
                            {
                                throw new LogonException("没有找到该操作员编号是[" + OperatorID + "]的人员信息!");
                            }


                            if (workRecord.IndexOf("医生") >= 0 ||       //如果班次中包含了医师即停止医师的医嘱
                                workRecord.IndexOf("医师") >= 0)
                            {
                                foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱停止执行
                                {
                                    longrow.BeginEdit();
                                    longrow["STOPDOCTORID"] = OperatorID;
                                    // Unlike the surgery branch, the stop-doctor date is also set
                                    // here.
                                    longrow["STOPDOCDATE"] = System.DateTime.Now;
                                    longrow["STOPDATE"] = System.DateTime.Now;
                                    longrow.EndEdit();

                                    if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                        continue;

                                    //处理父医嘱对应的附属医嘱
                                    DataSet attRow = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                    foreach (DataRow attmedordRow in attRow.Tables[0].Rows)
                                    {
                                        attmedordRow.BeginEdit();
                                        attmedordRow["STOPDATE"] = System.DateTime.Now;
                                        attmedordRow.EndEdit();
                                    }

                                    if (attRow.Tables[0].GetChanges() != null)
                                        ltAttMedOrdDao.updateEntity(attRow);
                                }
                            }
                            else if (workRecord.IndexOf("护士") >= 0)       //否则停护士长期
                            {
                                foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱停止执行
                                {
                                    longrow.BeginEdit();
                                    if (longrow["STOPDOCTORID"].ToString() == "")
                                        longrow["STOPDOCTORID"] = longrow["MEDORDDOCTORID"];   //如果医师没有签字，则自动用开嘱医师
                                    longrow["STOPNURSEID"] = OperatorID;
                                    // In this stage a nurse also sets STOPDOCDATE, not only the
                                    // stop doctor.
                                    longrow["STOPDOCDATE"] = System.DateTime.Now;
                                    longrow["STOPDATE"] = System.DateTime.Now;
                                    longrow.EndEdit();

                                    if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                        continue;

                                    //处理父医嘱对应的附属医嘱
                                    DataSet attRow = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                    foreach (DataRow attmedordRow in attRow.Tables[0].Rows)
                                    {
                                        attmedordRow.BeginEdit();
                                        attmedordRow["STOPDATE"] = System.DateTime.Now;
                                        attmedordRow.EndEdit();
                                    }

                                    if (attRow.Tables[0].GetChanges() != null)
                                    {
                                        ltAttMedOrdDao.updateEntity(attRow);
                                    }
                                }
                            }
                            else
                            {
                                throw new LogonException("您没有停止医嘱的权限!");
                            }
                            longTermMedOrdDao.updateEntity(myDataset);

                            #region 如果启用了药房记账
                            // The same cleanup of undispensed records as in the surgery stop runs
                            // here for the orders just stopped.
                            if (SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim() == "1")
                            {
                                foreach (DataRow longrow in myDataset.Tables[0].Rows)           //为该病人的每条长期医嘱处理发药记录表
                                {

                                    LTMedOrdExecDAO ltmedordexecDao = new LTMedOrdExecDAO(dataAccess);
                                    DataSet execds = new DataSet();
                                    DataSet LeechDs = new DataSet();
                                    DataSet LeechDetialDs = new DataSet();
                                    string inhosid = longrow["INHOSID"].ToString();
                                    int currenthosmark = Convert.ToInt32(longrow["CURRENTINHOSMARK"]);
                                    int parentno = Convert.ToInt32(longrow["PARENTNO"]);
                                    int childno = Convert.ToInt32(longrow["CHILDNO"]);
                                    execds = ltmedordexecDao.FindExecInfoForInvalid(inhosid, currenthosmark, parentno, childno);
                                    foreach (DataRow ltmedrow in execds.Tables[0].Rows)
                                    {
                                        if (longrow["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||
                                            longrow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                                            longrow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                                            longrow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                                            longrow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                        {
                                            LeechDs = leechdomDao.FindLeechdomInfoByAccountID(inhosid, currenthosmark, ltmedrow["DETAILACCOUNTID"].ToString());
                                            for (int i = 0; i < LeechDs.Tables[0].Rows.Count; i++)
                                            {
                                                if (LeechDs.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                                {
                                                    LeechDs.Tables[0].Rows[i].Delete();
                                                }
                                            }
                                            if (LeechDs.GetChanges() != null)
                                            {
                                                leechdomDao.updateEntity(LeechDs);
                                            }
                                        }
                                    }

                                    if (longrow["CHILDNO"].ToString() != "1")     //只判断父医嘱
                                        continue;

                                    //处理父医嘱对应的附属医嘱
                                    execds = new DataSet();
                                    execds = ltAttMedOrdDao.FindAttMedOrd(longrow["INHOSID"].ToString(), Convert.ToInt32(longrow["PARENTNO"]));

                                    foreach (DataRow attmedordRow in execds.Tables[0].Rows)
                                    {
                                        LTAttMedOrdExecDAO ltattmedordexecDao = new LTAttMedOrdExecDAO(dataAccess);
                                        DataSet attexecds = new DataSet();
                                        DataSet attLeechDs = new DataSet();
                                        DataSet attLeechDetialDs = new DataSet();

                                        string attinhosid = attmedordRow["INHOSID"].ToString();
                                        int attcurrenthosmark = Convert.ToInt32(attmedordRow["CURRENTINHOSMARK"]);
                                        int attparentno = Convert.ToInt32(attmedordRow["PARENTNO"]);
                                        int attchildno = Convert.ToInt32(attmedordRow["ATTACHNO"]);


                                        attexecds = ltattmedordexecDao.FindAttExecInfoForInvalid(attinhosid, attcurrenthosmark, attparentno, attchildno);
                                        foreach (DataRow ltmedrow in attexecds.Tables[0].Rows)
                                        {
                                            if (attmedordRow["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||
                                                attmedordRow["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 ||
                                                attmedordRow["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 ||
                                                attmedordRow["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 ||
                                                attmedordRow["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                            {
                                                attLeechDs = leechdomDao.FindLeechdomInfoByAccountID(attinhosid, attcurrenthosmark, ltmedrow["DETAILACCOUNTID"].ToString());
                                                for (int i = 0; i < attLeechDs.Tables[0].Rows.Count; i++)
                                                {
                                                    if (attLeechDs.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                                    {
                                                        attLeechDs.Tables[0].Rows[i].Delete();
                                                    }
                                                }
                                                if (attLeechDs.GetChanges() != null)
                                                {
                                                    leechdomDao.updateEntity(attLeechDs);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion


                            #region 如果重整先停止，再重新插入
                            if (isAutoReset)
                            {
                                // Reorganise renumbering: rows not started are grouped under the
                                // current parent number i with child numbers 1, 2, … Each started
                                // row opens a new parent i+1 with child number 1. For example,
                                // with i = 5 and rows started, not started, started, the rows
                                // become 6/1, 6/2, 7/1.
                                int parentNo = 1;
                                // nowDate is the text of DateTime.Now in the current culture. That
                                // text is what is written into STARTTIME and OCCURDATE.
                                String nowDate = System.DateTime.Now.ToString();

                                //插入医嘱
                                DataTable myInsertDataset = myDataset.Tables[0].Clone();
                                // i starts from the patient's current parent number for this
                                // admission.
                                int i = Convert.ToInt32(longTermMedOrdDao.FindLongTermMedOrdParentNo(myDataset.Tables[0].Rows[0]["INHOSID"].ToString().Trim(), entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim()));
                                string isStartTime = myDataset.Tables[0].Rows[0]["STARTTIME"].ToString();
                                if (isStartTime == "") // 如果没有开始执行
                                {
                                    // If the first row has not started, it is marked started, so
                                    // it always opens a new parent group.
                                    myDataset.Tables[0].Rows[0]["STARTTIME"] = nowDate;     //设置开始执行时间
                                }
                                // Rows are renumbered in the order FindMedOrdByInHosID returns
                                // them. That order decides which rows end up sharing a parent
                                // number.
                                foreach (DataRow longRow in myDataset.Tables[0].Rows)
                                {
                                    if (longRow["STARTTIME"].ToString() == "") //如果没有开始执行
                                    {
                                        longRow.BeginEdit();
                                        longRow["PARENTNO"] = i;            //更改父医嘱序号
                                        longRow["CHILDNO"] = parentNo;      //更改子医嘱序号
                                        longRow["OCCURDATE"] = nowDate;     //更改医嘱日期
                                        longRow["ISSENDLEECHDOM"] = 0;
                                        longRow["INVALIDMARK"] = 0;
                                        // The stop data that the stop step just saved is cleared
                                        // again on these in-memory rows before they are inserted
                                        // as new orders.
                                        longRow["STOPDATE"] = DBNull.Value;
                                        longRow["LSTEXECDATE"] = DBNull.Value;
                                        longRow["LSTEXECDATE"] = DBNull.Value;
                                        longRow["EXECTIMES"] = 0;
                                        longRow["STOPDOCTORID"] = DBNull.Value;
                                        longRow["STOPNURSEID"] = DBNull.Value;
                                        longRow["STOPDOCDATE"] = DBNull.Value;
                                        longRow["ISAFFIRM"] = 0;
                                        longRow["AFFIRMTIME"] = DBNull.Value;
                                        // Every reinserted order gets execution counts, stop and
                                        // confirmation data cleared, and a note marking it as
                                        // reorganised.
                                        longRow["NOTE"] = longRow["NOTE"] + " 重整医嘱";
                                        longRow.EndEdit();
                                        parentNo++;
                                    }
                                    else // 如果已经执行
                                    {
                                        i++;
                                        parentNo = 1;               //更改子医嘱序号
                                        longRow.BeginEdit();
                                        longRow["PARENTNO"] = i;            //更改父医嘱序号
                                        longRow["STARTTIME"] = nowDate;     //更改开始时间
                                        longRow["OCCURDATE"] = nowDate;     //更改医嘱日期
                                        longRow["CHILDNO"] = parentNo;      //更改子医嘱序号
                                        longRow["ISSENDLEECHDOM"] = 0;
                                        longRow["INVALIDMARK"] = 0;
                                        longRow["STOPDATE"] = DBNull.Value;
                                        longRow["LSTEXECDATE"] = DBNull.Value;
                                        longRow["LSTEXECDATE"] = DBNull.Value;
                                        longRow["EXECTIMES"] = 0;
                                        longRow["STOPDOCTORID"] = DBNull.Value;
                                        longRow["STOPNURSEID"] = DBNull.Value;
                                        longRow["STOPDOCDATE"] = DBNull.Value;
                                        longRow["ISAFFIRM"] = 0;
                                        longRow["AFFIRMTIME"] = DBNull.Value;
                                        longRow["NOTE"] = longRow["NOTE"] + " 重整医嘱";
                                        longRow.EndEdit();
                                        parentNo++;
                                    }
                                    //查找父医嘱，重整只要父医嘱，附属医嘱可由程序自动生成
                                    if (longRow["CHILDNO"].ToString() == "1")
                                    {
                                        // Only rows that end up as child 1 are copied. The
                                        // attached-order generator therefore sees exactly one row
                                        // per new parent.
                                        myInsertDataset.ImportRow(longRow);
                                    }
                                }

                                LongTermMedOrdRules longrule = new LongTermMedOrdRules();
                                //插入附属医嘱
                                if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
                                {

                                    // Setting "1" uses AddAutoMedOrdNew with the ward office, and
                                    // "0" uses AddAutoMedOrd. Any other value inserts no attached
                                    // long-term orders.
                                    ltAttMedOrdDao.insertEntity(longrule.AddAutoMedOrdNew(myInsertDataset, inHosOfficeID, dataAccess));
                                }
                                else if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
                                {
                                    //老自动附属医嘱
                                    ltAttMedOrdDao.insertEntity(longrule.AddAutoMedOrd(myInsertDataset, dataAccess));
                                }


                                // The stopped originals were saved above. These renumbered rows
                                // are inserted as the new long-term orders.
                                longTermMedOrdDao.insertEntity(myDataset);
                            }
                            #endregion
                        }
                    }

                    #endregion
                    // Commit is the last step, so nothing of this call is committed until
                    // long-term handling has also finished.
                    serviceTransaction.Commit();
                    return (DataSet)execTable;

                }
                catch (Exception ex)
                {
                    // Any failure after Begin undoes all inserts, stock moves, balance changes and
                    // long-term order edits of this call.
                    serviceTransaction.Rollback();
                    // The outer catch wraps this exception again. Callers get a LogonException
                    // whose inner exception is another LogonException with the same message.
                    throw new LogonException(ex.Message, ex);
                }
                finally
                {
                    // The connection is closed here and again by the outer finally.
                    dataAccess.Close();
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

		/// <summary>
		/// Saves edited execution rows in one transaction.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			#region 第4步，返回

			// The caller's DataSet goes straight to TempMedOrdExecDAO.updateEntity; no rows are
			// checked or changed here.
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			SingleTransaction trans = new SingleTransaction(myDataAccess);
			trans.Begin();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				myTempMedOrdExecDAO.updateEntity(entityData);

				trans.Commit();

			}
			catch (Exception ex)
			{
				trans.Rollback();

				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}


			#endregion
		}

		/// <summary>
		/// Deletes execution rows in one transaction.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			#region 第4步，返回

			// entityData reaches TempMedOrdExecDAO.deleteEntity unchanged, inside a transaction,
			// so a failure rolls the whole delete back.
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			SingleTransaction trans = new SingleTransaction(myDataAccess);
			trans.Begin();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				myTempMedOrdExecDAO.deleteEntity(entityData);


				trans.Commit();

			}
			catch (Exception ex)
			{
				trans.Rollback();

				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}


			#endregion
		}

		/// <summary>
		/// A read with no transaction. The DataSet is returned before finally closes the
		/// connection.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            #region 第3步 返回结果集DataSet
            /**************************************************
				 * 如果阈值类型为集合类型，是主表业务， 返回结果集为 DataSet 
				 * myDataSet.Tables[0] = 表名.Table
				 **************************************************/

            IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
            myDataAccess.Open();
            try
            {
                TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

                return myTempMedOrdExecDAO.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myDataAccess.Close();
            }
            #endregion
        }

		/// <summary>
		/// This overload takes the key parts as an ArrayList and reads without a transaction.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			#region 第3步 返回结果集DataSet
			/**************************************************
			 * 如果阈值类型为集合类型，是主表业务， 返回结果集为 DataSet 
			 * myDataSet.Tables[0] = 表名.Table
			 **************************************************/

			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.FindByPrimaryKey(KeyValue);

			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// The office flag, executing office and charge state are passed straight to the DAO query.
		/// </summary>
		public DataSet FindByExecOfficeID(bool IsInHosOffice, string execOfficeID,int isCharge)
		{
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
                TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.FindByExecOfficeID(IsInHosOffice, execOfficeID,isCharge);

			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
		}

		/*该批医嘱还没有划价的医嘱*/
		public DataSet GetNotIschargeData(string inhosID, int currentMark)
		{
			// The lookup is by patient and admission mark only, as a read with no transaction.
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.GetNotIschargeData(inhosID, currentMark);

			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
		}
		/// <summary>
		/// 取未记价的医嘱
		/// </summary>
		/// <param name="inhosID">病人住院号</param>
		/// <param name="currentInhosMark">住院标志</param>
		/// <param name="parentNO">父医嘱序号</param>
        /// <param name="billOfOfficeID">开嘱科室</param>
		/// <returns>DataSet</returns>
        public DataSet FindAll(string inhosID, int currentInhosMark, int parentNO, string billOfOfficeID)
		{
			#region 查询一个集合中部分记录的业务 返回结果集DataSet
			/**************************************************
			 * 阈值里有结束值
			 **************************************************/

			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// A read-only pass-through. Failures surface as LogonException carrying the DAO's
			// message.
			myDataAccess.Open();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.FindAll(inhosID, currentInhosMark, parentNO, billOfOfficeID);

			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 记账
		/// </summary>
		/// <param name="entityData"></param>
		/// <param name="OperatorID"></param>
		public void MedOrdOfficeCharge(DataSet entityData, string OperatorID)
		{
			#region 第1步 建立与数据库的连接，设置和开始事务
			// The ISCHARGE update, the balance increase and the charge inserts all share this one
			// transaction.
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			SingleTransaction trans = new SingleTransaction(myDataAccess);
			trans.Begin();
			#endregion
			try
			{

				// chargeserialno numbers the new charge rows as ORDERID, starting from 1.
				int chargeserialno = 0;
				string showChildCharge = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue.Trim(); //读取配置信息表 判断在发票上是否显示婴儿
				string billid = "";
				double totalMoney = 0;

				InHosChargeDetailData inHosCharge = new InHosChargeDetailData();
				TempMedOrdExecDAO execdao = new TempMedOrdExecDAO(myDataAccess);
				InHosChargeDetailDAO inHosChargeDao = new InHosChargeDetailDAO(myDataAccess);
				InHosRecordDAO inHosRecord = new InHosRecordDAO(myDataAccess);
				OfficeDAO officedao = new OfficeDAO(myDataAccess);

				// The settlement check uses the first row's patient. An empty entityData throws on
				// Rows[0] before anything is written.
				DataSet recordDataSet = inHosRecord.FindInfor(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
				// Rows[0] assumes the patient record exists. A settled patient (state "1") cannot
				// be charged.
				if (recordDataSet.Tables[0].Rows[0]["INHOSSTATE"].ToString().Trim() == "1")
				{
					throw new LogonException("该病人已经结算，不能继续记账!");
				}

				// Each execution row yields one "记帐" charge. Its MONEY is added to totalMoney as a
				// double; for example, 30.00 and 12.50 give 42.5.
				foreach (DataRow execRow in entityData.Tables[0].Rows)
				{
					execRow.BeginEdit();
					// Every row passed in is marked as charged, and the rows are saved further
					// down.
					execRow["ISCHARGE"] = 1;
					execRow.EndEdit();

					//确定记账科室
					DataSet query1 = officedao.FindOfficeType1(execRow["OPERATORID"].ToString());
					// The occur office is decided per row from the office of that row's own
					// operator. insertEntity, by contrast, uses one office for the whole batch.
					string officeType = query1.Tables[0].Rows[0]["OFFICETYPE"].ToString();
					string officeId = query1.Tables[0].Rows[0]["OFFICEID"].ToString();

					//增加总的金额计算
					totalMoney += Convert.ToDouble(execRow["MONEY"]);
					if (execRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0") //读取配置信息表 判断在发票上是否显示婴儿
					{
						DataSet ds = inHosRecord.FindInfor(execRow["INHOSID"].ToString());
						if (ds.Tables[0].Rows.Count > 0)
						{
							// billid is computed but not written into the charge rows.
							billid = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID
		(myDataAccess, ds.Tables[0].Rows[0]["MOTHERID"].ToString());
						}
					}
					else
					{
						billid = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID
						(myDataAccess, execRow["INHOSID"].ToString());
					}
					DataRow chargeRow = ((DataSet)inHosCharge).Tables[0].NewRow();
					chargeRow.BeginEdit();
					chargeRow["ORDERID"] = (++chargeserialno).ToString();
					chargeRow["ACCOUNTDEFRAY"] = 0;
					chargeRow["ACCOUNTSTYPE"] = "记帐";
					chargeRow["AMOUNT"] = execRow["AMOUNT"];
					// BILLID is "T" followed by the parent number, the same form as insertEntity's
					// main-order charges.
					chargeRow["BILLID"] = "T" + execRow["PARENTNO"].ToString();
					chargeRow["BILLOFDOCTORID"] = execRow["BILLOFDOCTORID"];
					chargeRow["BILLOFOFFICEID"] = execRow["BILLOFOFFICEID"];
					chargeRow["CANCELMARK"] = 0;
					chargeRow["CASHDEFRAY"] = 0;
					// Charges keep the execution row's account ID, except for newborns charged to
					// the mother, which get new IDs below.
					chargeRow["DETAILACCOUNTID"] = execRow["DETAILACCOUNTID"];
					chargeRow["DIAGNOSEID"] = execRow["DIAGNOSEID"];
					chargeRow["DISCOUNTPAY"] = 0;
					chargeRow["EXECOFFICEID"] = execRow["EXECOFFICEID"];
					if (execRow["INHOSID"].ToString().Contains("+") && showChildCharge == "0") //读取配置信息表 判断在发票上是否显示婴儿
					{
						DataSet ds = inHosRecord.FindInfor(execRow["INHOSID"].ToString());
						if (ds.Tables[0].Rows.Count > 0)
						{
							chargeRow["INHOSID"] = ds.Tables[0].Rows[0]["MOTHERID"].ToString();
							chargeRow["CURRENTINHOSMARK"] = ds.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
						}
					}
					else
					{
						chargeRow["CURRENTINHOSMARK"] = execRow["CURRENTINHOSMARK"];
						chargeRow["INHOSID"] = execRow["INHOSID"];
					}
					chargeRow["ITEMID"] = execRow["ITEMID"];
					// MONEY, AMOUNT and UNITPRICE are copied from the execution row unchanged; no
					// price refresh happens here.
					chargeRow["MONEY"] = execRow["MONEY"];
					//根据部门类型指定记费科室
					if (officeType.Trim() == "手术")
					{
						chargeRow["OCCUROFFICEID"] = officeId;
					}
					else
					{
						chargeRow["OCCUROFFICEID"] = "";
					}
					DateTime dtNow = DateTime.Now;
					chargeRow["OPERATEDATE"] = dtNow;
					chargeRow["OCCURDATE"] = dtNow;
					chargeRow["OPERATORID"] = OperatorID;
					chargeRow["SELFMONEYPAY"] = 0;
					chargeRow["UNITPRICE"] = execRow["UNITPRICE"];
					// The medicare type is read from the row's ESPECIALCHECK column, so the input
					// rows must carry that column.
					chargeRow["MEDICARETYPE"] = execRow["ESPECIALCHECK"];
					chargeRow["ESCAPECHARGEMARK"] = 0;
					DataSet querymedordmain = new DataSet();
					MedordMainDAO medordmaindao = new MedordMainDAO(myDataAccess);
					// UNITENAME is filled from the main order's MEDORDNAME when MEDORDID is found,
					// and left unset otherwise.
					querymedordmain = medordmaindao.FindByPrimaryKey(execRow["MEDORDID"].ToString());
					if (querymedordmain.Tables[0].Rows.Count > 0)
					{
						chargeRow["UNITENAME"] = querymedordmain.Tables[0].Rows[0]["MEDORDNAME"].ToString();
					}
					chargeRow.EndEdit();
					((DataSet)inHosCharge).Tables[0].Rows.Add(chargeRow);
				}

				// The ISCHARGE edits are saved before any charge is inserted, and a failure undoes
				// both together.
				execdao.updateEntity(entityData);

				string tempNo = "";
				// Only the first row's patient receives the balance increase, so the money of
				// every row is added to that one patient.
				if (entityData.Tables[0].Rows.Count > 0)
				{
					//计算 每个住院号下的记录累加到各自的上面去
					if (entityData.Tables[0].Rows[0]["INHOSID"].ToString().Contains("+") && showChildCharge == "0")
					{
						DataSet ds = inHosRecord.FindInfor(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
						if (ds.Tables[0].Rows.Count > 0)
						{
							tempNo = ds.Tables[0].Rows[0]["MOTHERID"].ToString(); //查找妈妈编号
							string nextSerialNo1 = "";
							foreach (DataRow chargeRow in ((DataSet)inHosCharge).Tables[0].Rows)
							{
								// New account IDs come from the serial of each charge's INHOSID,
								// which is the mother's ID for combined newborn charges.
								nextSerialNo1 = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID
										(myDataAccess, chargeRow["INHOSID"].ToString());
								chargeRow.BeginEdit();
								chargeRow["DETAILACCOUNTID"] = nextSerialNo1;
								chargeRow.EndEdit();
							}
						}
					}
					else
					{
						tempNo = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
					}
					// The balance is raised before the charge rows are inserted. Both are inside
					// the same transaction.
					inHosRecord.updateInHosChargeByInc(tempNo, totalMoney);
				}
				inHosChargeDao.insertEntity((DataSet)inHosCharge);
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				// Only the message is kept; the inner exception is not passed on.
				throw new LogonException(ex.Message);
			}
			finally
			{
				myDataAccess.Close();
			}
		}

		public DataSet FindExecInfoForInvalid(string inhosID, int currentMark, int parentNO, int childNO)
		{
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
				TempMedOrdDAO tempmedordDao = new TempMedOrdDAO(myDataAccess);
				string strflag = tempmedordDao.GetMedordtype(inhosID, currentMark, parentNO, childNO);

				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);
				DataSet myDataSet = new DataSet();

				// The query depends on the order type. Types not listed return an empty DataSet
				// with no tables.
				switch (strflag)
				{
					case "手术医嘱":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_手术医嘱(inhosID, currentMark, parentNO, childNO);
						break;
					case "医嘱术语":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_医嘱术语(inhosID, currentMark, parentNO, childNO);
						break;
					case "医材费":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_医材费(inhosID, currentMark, parentNO, childNO);
						break;
					case "护理项目":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_护理项目(inhosID, currentMark, parentNO, childNO);
						break;
					case "检查化验":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_检查化验(inhosID, currentMark, parentNO, childNO);
						break;
					case "自备药品":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_自备药品(inhosID, currentMark, parentNO, childNO);
						break;
					// Drug and herbal orders share one query. Each of the other listed types has
					// its own query.
					case "药品费":
					case "中草药":
						myDataSet = tempMedOrdExecDAO.FindExecInfoForInvalid_药品费(inhosID, currentMark, parentNO, childNO);
						break;

				}

				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}


		}


		public DataSet QueryExecDetailCharge(string inhosID, int currentMark, int parentNO, int childNO)
		{
			// A read-only pass-through by patient, admission mark, parent number and child number.
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.QueryExecDetailCharge(inhosID, currentMark, parentNO, childNO);

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}

		}



		/// <summary>
		/// 查询医嘱执行情况(根据住院号,每次住院共用同一个住院号)
		/// </summary>
		/// <param name="inhosID"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid(string inhosID)
		{
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			try
			{
				TempMedOrdExecDAO myTempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);

				return myTempMedOrdExecDAO.FindExecInfoForInvalid(inhosID);

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
		}

		/// <summary>
		/// 拿药科室填写护士拿药科室
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateTakeOperator(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(dataAccess);
                // The DAO call runs on an open connection without a transaction.
                tempMedOrdExecDAO.UpdateTakeOperator(entityData);
				return;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		public DataSet QuaryNotChargeByInHosID(string InHosID)
		{
			// A read-only query for one patient ID; no admission mark is passed.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(dataAccess);
				return tempMedOrdExecDAO.QuaryNotChargeByInHosID( InHosID);
				
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询未确认并且划价的药品
		/// </summary>
		/// <param name="OfficeId"></param>
		/// <param name="execDate"></param>
		/// <param name="patientState"></param>
		/// <returns></returns>
		public DataSet FindByExecOfficeIsSure(string OfficeId, DateTime execDate, string patientState)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(dataAccess);
				// Office, execution date and patient state are passed through unchanged.
				return tempMedOrdExecDAO.FindByExecOfficeIsSure(OfficeId,execDate, patientState);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 划价更新
		/// </summary>
		/// <returns></returns>
		public int UpdateIsCharge(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
		{
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			SingleTransaction trans = new SingleTransaction(myDataAccess);
			trans.Begin();
			try
			{
				int i = 0;
				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);
				// The returned count is whatever the DAO reports, and it reaches the caller only
				// after the commit.
				i = tempMedOrdExecDAO.UpdateIsCharge(inHosID, currentInHosMark, parentNo, childNo, patientState);
				trans.Commit();
				return i;
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
		}
		/// <summary>
		/// 更新药品确认操作员和时间
		/// </summary>
		public int UpdateSureOperatorAndDate(string operatorID, DateTime operatorDate, string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
		{
			IDataAccess myDataAccess = DataAccessFactory.instance.CreateDataAccess();
			myDataAccess.Open();
			SingleTransaction trans = new SingleTransaction(myDataAccess);
			trans.Begin();
			try
			{
				int i = 0;
				TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(myDataAccess);
				// The returned count is whatever the DAO reports, and it reaches the caller only
				// after the commit.
				i = tempMedOrdExecDAO.UpdateSureOperatorAndDate(operatorID, operatorDate, inHosID, currentInHosMark, parentNo, childNo, patientState);
				trans.Commit();
				return i;
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				myDataAccess.Close();
			}
		}

		public void UpdateTrueOperator(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // Every row gets the same clock reading only to the precision of the loop. Each
                // row reads the time separately.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    row["TRUEOPERATEDATE"] = System.DateTime.Now;
                }
                // Runs without a transaction.
                TempMedOrdExecDAO tempMedOrdExecDAO = new TempMedOrdExecDAO(dataAccess);

                // TRUEOPERATEDATE was set in memory above. The caller's DataSet keeps that value
                // even if this save fails.
                tempMedOrdExecDAO.UpdateTrueOperator(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
			return;
		}

	}
}
