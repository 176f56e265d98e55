/*
 * Records the execution of temporary attached medical orders for inpatients. insertEntity first
 * reprices each order row against the drug dictionary or the summary pricing and saves any changed
 * prices. It then builds charge-detail, drug-record and execution rows in memory. Inside one
 * SingleTransaction it swaps the temporary detail IDs for database ones, updates execution times,
 * reduces stock according to configuration, optionally adds LIS serial numbers, inserts
 * everything, and adds the order total to the inpatient's charge. The other methods open a
 * connection, call TempAttMedOrdExecDAO once, and wrap exceptions raised in their try in
 * LogonException. Every DAO in a call shares one IDataAccess, so it uses the same connection and
 * transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;

namespace BusinessRules.His.Doctor
{
	/// <summary>
	/// TempAttMedOrdExecRules 规则类
	/// </summary>
	public class TempAttMedOrdExecRules
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public TempAttMedOrdExecRules()
		{
		}

        /// <summary>
        /// entityData.Tables[0] holds one order row per item, with MEDORDTYPE, ITEMNO, UNITPRICE,
        /// AMOUNT, PAYSUM, INHOSID, PARENTNO, ATTACHNO and the other columns read below. The ref
        /// parameters are replaced only when "住院是否使用医保接口" is "1"; otherwise they come back as
        /// passed. With an empty table the loops do nothing, and the Rows[0] reads later throw,
        /// which surfaces as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData, DateTime ExecuteDate, string OperatorID,
            string OperatorOfficeID, ref EntityData.His.Inpatient.InHosRecordData inHosRecoed, ref EntityData.His.Inpatient.InHosChargeDetailData inHosChargeDetail)
        {

            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
            iDataAccess.Open();
            try
            {
                EntityDAO.His.Common.CodexChildDAO iCodexChildDAO = new EntityDAO.His.Common.CodexChildDAO(iDataAccess);
                EntityDAO.His.Doctor.TempAttMedOrdDAO iTempAttMedOrdDAO = new EntityDAO.His.Doctor.TempAttMedOrdDAO(iDataAccess);
                EntityDAO.His.Common.MedordMainDAO iMedordMainDAO = new EntityDAO.His.Common.MedordMainDAO(iDataAccess);
                EntityDAO.His.Common.SummaryInfoDAO iSummaryInfoDAO = new EntityDAO.His.Common.SummaryInfoDAO(iDataAccess);
                // Repricing pass. Rows already marked Deleted are skipped, because their current
                // values cannot be read.
                foreach (System.Data.DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == System.Data.DataRowState.Deleted)
                    {
                        continue;
                    }
                    // Only these three exact type strings are repriced from the CodexChild
                    // RETAILPRICE. When the stored price differs, PAYSUM becomes price × AMOUNT ×
                    // DOSECOUNT; for example, 2.50 × 4 × 3 gives 30.00. Rows typed 中成药 or 西药费 are
                    // charged later but are not repriced here.
                    if (dr["MEDORDTYPE"].ToString() == "药品费" || dr["MEDORDTYPE"].ToString() == "中草药" || dr["MEDORDTYPE"].ToString() == "医材费")
                    {
                        DataSet ds = iCodexChildDAO.FindByPrimaryKey(dr["ITEMNO"]);
                        // A missing dictionary entry aborts the whole call before anything is
                        // written.
                        if (ds.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到药品编号是[" + dr["ITEMNO"].ToString() + "]的药品信息");
                        decimal codexRetailPrice = System.Convert.ToDecimal(ds.Tables[0].Rows[0]["RETAILPRICE"]);//零售价
                        if (System.Convert.ToDecimal(dr["UNITPRICE"]) != codexRetailPrice)
                        {
                            dr.BeginEdit();
                            dr["UNITPRICE"] = codexRetailPrice;
                            dr["PAYSUM"] = codexRetailPrice * System.Convert.ToDecimal(dr["AMOUNT"]) * System.Convert.ToDecimal(dr["DOSECOUNT"]);
                            dr.EndEdit();
                        }
                    }
                    // Examination and nursing items take UNITPRICE from SummaryInfo. Their PAYSUM
                    // omits DOSECOUNT, so 15 × AMOUNT 2 gives 30.
                    if (dr["MEDORDTYPE"].ToString() == "检查化验" || dr["MEDORDTYPE"].ToString() == "护理项目")
                    {
                        DataSet ds = iSummaryInfoDAO.FindByItemID(dr["ITEMNO"].ToString());
                        if (ds.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到相关检验号是[" + dr["ITEMNO"].ToString() + "]的药品信息");
                        decimal unitprice = Convert.ToDecimal(ds.Tables[0].Rows[0]["UNITPRICE"]);
                        if (System.Convert.ToDecimal(dr["UNITPRICE"]) != unitprice)
                        {
                            dr.BeginEdit();
                            dr["UNITPRICE"] = unitprice;
                            dr["PAYSUM"] = unitprice * System.Convert.ToDecimal(dr["AMOUNT"]);
                            dr.EndEdit();
                        }
                    }
                }
                // GetChanges returns null only when no row is added, modified or deleted, so the
                // DAO update runs when this pass repriced a row or when the caller passed in rows
                // that were already changed. This write happens before the SingleTransaction below
                // begins.
                if (entityData.GetChanges() != null)
                {
                    iTempAttMedOrdDAO.updateEntity(entityData);
                }
                //获取配置参数
                string SendMedicineRule = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
                string fzse = Sylatro.Framework.Common.SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue.Trim();

                // These working values are overwritten for each row. icount and DetailIcount are
                // incremented only together, when a charge row is added, so they always hold the
                // same number.
                string AccountsType = "";
                string ExecType = "";
                decimal medordAmount = 0;
                string medordClassed = "";
                decimal buyprice = 0;
                decimal leechdomBuyPrice = 0;
                decimal retailprice = 0;
                decimal cheapestprice = 0;
                int icount = 0;
                double payallSum = 0;
                int DetailIcount = 0;
                string billOfOffice = string.Empty;
                //获取该药品的类型，然后决定插入到表是哪一张
                EntityData.His.Inpatient.InHosChargeDetailData inHosCharge = new EntityData.His.Inpatient.InHosChargeDetailData();
                EntityData.His.Inpatient.InHosLeechdomRecordData leechDomRecord = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                EntityData.His.Inpatient.InHosLeechdomDetailData leechDomDetail = new EntityData.His.Inpatient.InHosLeechdomDetailData();
                EntityData.His.Doctor.TempAttMedOrdExecData tempAttExec = new EntityData.His.Doctor.TempAttMedOrdExecData();
                EntityDAO.His.Doctor.TempAttMedOrdDAO iTempAttDAO = new EntityDAO.His.Doctor.TempAttMedOrdDAO(iDataAccess);
                EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
                EntityDAO.His.Inpatient.InHosChargeDetailDAO iInHosChargeDAO = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(iDataAccess);
                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO iInHosLeechdomRecordDAO = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(iDataAccess);
                EntityDAO.His.Inpatient.InHosLeechdomDetailDAO iInHosLeechdomDetailDAO = new EntityDAO.His.Inpatient.InHosLeechdomDetailDAO(iDataAccess);
                EntityDAO.His.Inpatient.InHosRecordDAO iInHosRecordDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(iDataAccess);
                EntityDAO.His.Storeroom.CountDrugstoreProxy iCountDrugstoreProxy = new EntityDAO.His.Storeroom.CountDrugstoreProxy(iDataAccess);
                EntityDAO.His.Common.UsersDAO iUsersDAO = new EntityDAO.His.Common.UsersDAO(iDataAccess);
                EntityDAO.His.Common.OfficeDAO iOfficeDAO = new EntityDAO.His.Common.OfficeDAO(iDataAccess);
                EntityDAO.His.Common.CodexChildDAO iCodexChildDAO2 = new EntityDAO.His.Common.CodexChildDAO(iDataAccess);
                EntityDAO.His.Common.MedUsageDAO iMedUsageDAO = new EntityDAO.His.Common.MedUsageDAO(iDataAccess);
                EntityDAO.His.Common.OperatorDAO iOperatorDAO = new EntityDAO.His.Common.OperatorDAO(iDataAccess);
                string billofOffice = "";

                // The total includes every row, including self-supplied and terminology rows that
                // get no charge row, and uses the PAYSUM values repriced above. It must end up
                // above zero, or the call fails before it commits.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    payallSum = payallSum + System.Convert.ToDouble(dr["PAYSUM"]);
                }
                billofOffice = "";
                // Classification pass. Nursing and examination types, as well as drug types, match
                // as substrings through IndexOf, while 自备药品 and 医嘱术语 must match exactly. Any other
                // type throws and aborts the call.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                    {
                        //护理类处置
                        AccountsType = "记帐";
                        ExecType = "处置临时";
                    }
                    else if (dr["MEDORDTYPE"].ToString().IndexOf("医材费") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                    {
                        AccountsType = "划价";
                        ExecType = "其它";
                    }
                    else if (dr["MEDORDTYPE"].ToString() == "自备药品")
                    {
                        ExecType = "其它";
                        //不参与计价
                        AccountsType = "";
                    }
                    else if (dr["MEDORDTYPE"].ToString() == "医嘱术语" || dr["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                    {
                        ExecType = "其它";
                        AccountsType = "";
                    }
                    else
                    {
                        throw new LogonException("医嘱类型输入错误");
                    }
                    //记费明细表
                    if (AccountsType != "")
                    {

                        // Rows[0] of the operator's office lookup is read without a count check.
                        // OFFICETYPE later decides OCCUROFFICEID.
                        DataSet dataUser = iOfficeDAO.FindOfficeType1(dr["OPERATORID"].ToString());
                        string billofuserOfficeType = dataUser.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                        string billofuserOfficeID = dataUser.Tables[0].Rows[0]["OFFICEID"].ToString();
                        // 记帐 rows carry the real amount and unit price, and use ITEMNO as ITEMID.
                        // 划价 rows leave the charge amount and price at zero, because quantity and
                        // price travel in the drug record, and use a class code as ITEMID.
                        if (AccountsType == "记帐")
                        {
                            medordAmount = System.Convert.ToDecimal(dr["AMOUNT"]);
                            buyprice = System.Convert.ToDecimal(dr["UNITPRICE"]);

                            medordClassed = dr["ITEMNO"].ToString();
                        }
                        else
                        {
                            medordAmount = 0;
                            buyprice = 0;
                            // The drug is looked up in the executing pharmacy, EXECOFFICEID, so
                            // the same ITEMNO can resolve differently per store.
                            DataSet ds = iCodexChildDAO2.FindPharmacyLeechdom(dr["EXECOFFICEID"].ToString().Trim(), dr["ITEMNO"].ToString().Trim());
                            if (ds.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到药品编号是[" + dr["ITEMNO"].ToString() + "]的药品信息");
                            billOfOffice = ds.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                            leechdomBuyPrice = System.Convert.ToDecimal(ds.Tables[0].Rows[0]["BUYPRICE"]);
                            retailprice = System.Convert.ToDecimal(ds.Tables[0].Rows[0]["RETAILPRICE"]);
                            cheapestprice = System.Convert.ToDecimal(ds.Tables[0].Rows[0]["WHOLESALEPRICE"]);
                            // Maps the dictionary class to ITEMID: any class containing "西药" gives
                            // "01", exactly "中成药" gives "02", exactly "中草药" gives "03", and any
                            // class containing "医材" gives "04". Anything else throws.
                            if (billOfOffice.IndexOf("西药") >= 0)
                                medordClassed = "01";
                            else if (billOfOffice == "中成药")
                                medordClassed = "02";
                            else if (billOfOffice == "中草药")
                                medordClassed = "03";
                            else if (billOfOffice.IndexOf("医材") >= 0)
                                medordClassed = "04";
                            else
                                throw new LogonException("药品编号是[" + dr["ITEMNO"].ToString() + "]的药品分类维护错误");
                        }
                        DataRow drInHosCharge = inHosCharge.Tables[0].NewRow();
                        drInHosCharge.BeginEdit();
                        // ORDERID and DETAILACCOUNTID are local numbers starting at 1.
                        // DETAILACCOUNTID is a temporary key that links this charge row to its
                        // drug record and execution row until it is replaced in the transaction.
                        drInHosCharge["ORDERID"] = ++icount;
                        drInHosCharge["ACCOUNTDEFRAY"] = 0;
                        drInHosCharge["ACCOUNTSTYPE"] = AccountsType;
                        drInHosCharge["AMOUNT"] = medordAmount;
                        // BILLID is "TA" plus PARENTNO, so PARENTNO 17 gives "TA17"; the drug
                        // record uses the same value as ECIPENUM.
                        drInHosCharge["BILLID"] = "TA" + dr["PARENTNO"].ToString();
                        drInHosCharge["BILLOFDOCTORID"] = "";
                        drInHosCharge["BILLOFOFFICEID"] = OperatorOfficeID;
                        drInHosCharge["CANCELMARK"] = 0;
                        drInHosCharge["CASHDEFRAY"] = 0;
                        drInHosCharge["DETAILACCOUNTID"] = ++DetailIcount;
                        drInHosCharge["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        drInHosCharge["DISCOUNTPAY"] = 0;
                        drInHosCharge["EXECOFFICEID"] = dr["EXECOFFICEID"];
                        //母婴发票是否分开打印
                        if (dr["INHOSID"].ToString().Contains("+") && fzse == "0")
                        {
                            DataSet ds = iInHosRecordDAO.FindInfor(dr["INHOSID"].ToString());
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                drInHosCharge["INHOSID"] = ds.Tables[0].Rows[0]["MOTHERID"].ToString();
                                drInHosCharge["CURRENTINHOSMARK"] = ds.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                            }
                        }
                        else
                        {
                            drInHosCharge["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                            drInHosCharge["INHOSID"] = dr["INHOSID"];
                        }
                        drInHosCharge["ITEMID"] = medordClassed;
                        // MONEY always takes PAYSUM, even for 划价 rows whose charge UNITPRICE and
                        // AMOUNT are zero.
                        drInHosCharge["MONEY"] = dr["PAYSUM"];
                        drInHosCharge["OCCUROFFICEID"] = "";
                        // A single timestamp keeps OPERATEDATE and OCCURDATE identical.
                        System.DateTime dtNow = DateTime.Now;
                        drInHosCharge["OPERATEDATE"] = dtNow;
                        drInHosCharge["OCCURDATE"] = dtNow;
                        drInHosCharge["OPERATORID"] = OperatorID;
                        drInHosCharge["SELFMONEYPAY"] = 0;
                        drInHosCharge["UNITPRICE"] = buyprice;
                        drInHosCharge["ESCAPECHARGEMARK"] = 0;
                        drInHosCharge["MEDICARETYPE"] = dr["MEDICARETYPE"];
                        // The occurrence office is filled in only when the ordering operator's
                        // office type is "手术".
                        if (billofuserOfficeType.Trim() == "手术")
                        {
                            drInHosCharge["OCCUROFFICEID"] = billofuserOfficeID;
                        }
                        else
                        {
                            drInHosCharge["OCCUROFFICEID"] = "";
                        }
                        drInHosCharge.EndEdit();
                        inHosCharge.Tables[0].Rows.Add(drInHosCharge);

                        //leechDomRecord
                        if (AccountsType == "划价")
                        {
                            // The drug record takes the charge row's temporary DETAILACCOUNTID, so
                            // the renumbering loop can find it with Select.
                            DataRow drLeeDomRecord = leechDomRecord.Tables[0].NewRow();
                            drLeeDomRecord.BeginEdit();
                            drLeeDomRecord["AMOUNT"] = dr["AMOUNT"];
                            drLeeDomRecord["BILLOFDOCTORID"] = "";
                            drLeeDomRecord["BILLOFOFFICEID"] = OperatorOfficeID;
                            drLeeDomRecord["DETAILACCOUNTID"] = DetailIcount;
                            drLeeDomRecord["DOSAGE"] = 0;
                            drLeeDomRecord["ECIPENUM"] = "TA" + dr["PARENTNO"].ToString();
                            // Applies the same mother redirect as the charge row, so the charge
                            // and its drug record point to the same patient record.
                            if (dr["INHOSID"].ToString().Contains("+") && fzse == "0")
                            {
                                DataSet ds = iInHosRecordDAO.FindInfor(dr["INHOSID"].ToString());
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    drLeeDomRecord["CURRENTINHOSMARK"] = ds.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                    drLeeDomRecord["INHOSID"] = ds.Tables[0].Rows[0]["MOTHERID"].ToString();
                                }
                            }
                            else
                            {
                                drLeeDomRecord["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                drLeeDomRecord["INHOSID"] = dr["INHOSID"];
                            }
                            drLeeDomRecord["LEAVEHOSLEECHDOM"] = 0;
                            drLeeDomRecord["LEECHDOMNO"] = dr["ITEMNO"];
                            drLeeDomRecord["LEECHDOMSTATE"] = "0";
                            drLeeDomRecord["MONEY"] = dr["PAYSUM"];
                            // billofOffice is set to "" before the loop and not changed in this
                            // method; the similarly named billOfOffice holds the dictionary class
                            // written to LEECHDOMCLASS.
                            drLeeDomRecord["OCCUROFFICEID"] = billofOffice;
                            drLeeDomRecord["OPERATEDATE"] = System.DateTime.Now;
                            drLeeDomRecord["OPERATORID"] = OperatorID;
                            drLeeDomRecord["STOREROOMID"] = dr["EXECOFFICEID"].ToString();
                            drLeeDomRecord["UNITPRICE"] = dr["UNITPRICE"];
                            //21.SENDLEECHDOMMARK，默认为0
                            drLeeDomRecord["SENDLEECHDOMMARK"] = 0;
                            //22.ORDERID，默认为0
                            drLeeDomRecord["ORDERID"] = 0;
                            //23.SERIALNO，默认为1
                            drLeeDomRecord["SERIALNO"] = 1;
                            //24.LEECHDOMCLASS，查询药品字典后得到
                            drLeeDomRecord["LEECHDOMCLASS"] = billOfOffice;
                            drLeeDomRecord["MEDICARETYPE"] = dr["MEDICARETYPE"];

                            // An empty BATCHSERIAL means no batch, and it selects the non-batch
                            // stock path in the transaction.
                            drLeeDomRecord["BATCHSERIAL"] = dr["BATCHSERIAL"].ToString();
                            drLeeDomRecord.EndEdit();
                            leechDomRecord.Tables[0].Rows.Add(drLeeDomRecord);
                        }
                    }
                    //临时处置执行表
                    DataRow drTempExec = tempAttExec.Tables[0].NewRow();
                    drTempExec.BeginEdit();
                    drTempExec["ATTACHNO"] = dr["ATTACHNO"];
                    drTempExec["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                    // icount still equals the number of the charge row just added, which links the
                    // two; rows without a charge get an empty ID.
                    if (AccountsType != "")
                        drTempExec["DETAILACCOUNTID"] = icount;
                    else
                        drTempExec["DETAILACCOUNTID"] = "";
                    drTempExec["DIAGNOSEID"] = dr["DIAGNOSEID"];
                    drTempExec["EXECDATE"] = ExecuteDate;
                    drTempExec["EXECTIMES"] = 1;
                    drTempExec["EXECTYPE"] = ExecType;
                    // The execution row keeps the original INHOSID even when its charge went to
                    // the mother.
                    drTempExec["INHOSID"] = dr["INHOSID"];
                    drTempExec["OPERATORID"] = OperatorID;
                    drTempExec["PARENTNO"] = dr["PARENTNO"];
                    drTempExec["INVALIDMARK"] = 0;
                    drTempExec.EndEdit();
                    tempAttExec.Tables[0].Rows.Add(drTempExec);
                }

                //带事务的增加修改
                SingleTransaction acctran = new SingleTransaction(iDataAccess);
                acctran.Begin();
                try
                {
                    string inSerioID = "";
                    string InHosID = "";
                    string tempInHosID = "";
                    //更新领药单和领药明细表里面的医嘱明细流水号
                    foreach (DataRow dr in inHosCharge.Tables[0].Rows)
                    {
                        // Each charge row's INHOSID is used to get a database detail ID, which
                        // replaces the temporary number. The matching drug and execution rows are
                        // then found by comparing the old number as text; for example, "3" matches
                        // DETAILACCOUNTID '3'. This must happen before the inserts below.
                        inSerioID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID(iDataAccess, dr["INHOSID"].ToString());
                        InHosID = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID(iDataAccess, dr["INHOSID"].ToString());
                        tempInHosID = dr["DETAILACCOUNTID"].ToString();
                        dr.BeginEdit();
                        dr["DETAILACCOUNTID"] = inSerioID;
                        dr.EndEdit();
                        //更新
                        foreach (DataRow drLeechDom in leechDomRecord.Tables[0].Select("DETAILACCOUNTID='" + tempInHosID + "'"))
                        {
                            drLeechDom.BeginEdit();
                            drLeechDom["DETAILACCOUNTID"] = inSerioID;
                            drLeechDom.EndEdit();
                        }

                        //更新执行表
                        foreach (DataRow drExec in tempAttExec.Tables[0].Select("DETAILACCOUNTID='" + tempInHosID + "'"))
                        {
                            DataRow drTempExec = drExec;
                            drTempExec.BeginEdit();
                            drTempExec["DETAILACCOUNTID"] = inSerioID;
                            drTempExec.EndEdit();
                        }
                    }

                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        // Execution times are updated for every order row, keyed by INHOSID,
                        // PARENTNO and ATTACHNO, with the same execute date and operator.
                        iTempAttDAO.UpdateExecTimes(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]), Convert.ToInt32(dr["ATTACHNO"]), ExecuteDate, OperatorID);
                    }

                    EntityDAO.His.Storeroom.CountDrugstoreDAO iCountdrugstoreDAO = new EntityDAO.His.Storeroom.CountDrugstoreDAO(iDataAccess);
                    EntityDAO.His.Storeroom.ListDrugStorageDAO iListDrugStorageDAO = new EntityDAO.His.Storeroom.ListDrugStorageDAO(iDataAccess);
                    string storageArea = "";
                    string leechDomID = "";
                    int today_Amount = 0;
                    DateTime nowTime = System.DateTime.Now;
                    //获取医材减库存的方式
                    string DownYCStoreMode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue.Trim();
                    // Stock is reduced only for drug rows (class other than "医材") when the "何时减库存"
                    // setting is "1", or for "医材" rows whose material stock mode is "1".
                    // Batch-numbered drugs are reduced from their own batch, and the detail rows
                    // returned are stored as dispensing details.
                    foreach (DataRow drLeecDomRecord in leechDomRecord.Tables[0].Rows)
                    {
                        string MedicineBatch = drLeecDomRecord["BATCHSERIAL"].ToString();
                        if (drLeecDomRecord["LEECHDOMCLASS"].ToString().Trim().IndexOf("医材") < 0)//药品减少药库存
                        {
                            //全院药库头药  (第一种减库存的方式  病房发药时减少库存)
                            if (SendMedicineRule == "1")
                            {
                                storageArea = drLeecDomRecord["STOREROOMID"].ToString().Trim();
                                leechDomID = drLeecDomRecord["LEECHDOMNO"].ToString().Trim();
                                // Convert.ToInt32 on a decimal AMOUNT rounds to the nearest even
                                // integer, so 2.5 becomes 2. The count store is then reduced by
                                // the negated amount; AMOUNT 6 is recorded as -6.
                                today_Amount = System.Convert.ToInt32(drLeecDomRecord["AMOUNT"]);
                                //减少入库数量
                                DataSet ds = new DataSet();
                                //判断药品是否有批次号码
                                if (MedicineBatch != "")
                                {
                                    // The batch overload reduces stock from that batch only.
                                    // Either overload returns the detail rows, which are inserted
                                    // as drug details.
                                    ds = iListDrugStorageDAO.MinusInHosListStore(drLeecDomRecord, MedicineBatch, nowTime);
                                    iCountdrugstoreDAO.UpdateCountStorageAmout(storageArea, leechDomID, MedicineBatch, today_Amount * -1);
                                }
                                else
                                {
                                    ds = iListDrugStorageDAO.MinusInHosListStore(drLeecDomRecord, nowTime);
                                    iCountdrugstoreDAO.UpdateCountStorageAmout(storageArea, leechDomID, today_Amount * -1);
                                }
                                iInHosLeechdomDetailDAO.insertEntity(ds);
                            }
                        }
                        else if (drLeecDomRecord["LEECHDOMCLASS"].ToString().Trim() == "医材" && DownYCStoreMode == "1")
                        {
                            storageArea = drLeecDomRecord["STOREROOMID"].ToString().Trim();
                            leechDomID = drLeecDomRecord["LEECHDOMNO"].ToString().Trim();
                            today_Amount = System.Convert.ToInt32(drLeecDomRecord["AMOUNT"]);
                            //减少入库数量
                            DataSet ds = new DataSet();
                            //判断药品是否有批次号码
                            if (MedicineBatch != "")
                            {
                                ds = iListDrugStorageDAO.MinusInHosListStore(drLeecDomRecord, MedicineBatch, nowTime);
                                iCountdrugstoreDAO.UpdateCountStorageAmout(storageArea, leechDomID, MedicineBatch, today_Amount * -1);
                            }
                            else
                            {
                                ds = iListDrugStorageDAO.MinusInHosListStore(drLeecDomRecord, nowTime);
                                iCountdrugstoreDAO.UpdateCountStorageAmout(storageArea, leechDomID, today_Amount * -1);
                            }
                            iInHosLeechdomDetailDAO.insertEntity(ds);
                        }
                    }

                    //判断是否启用实验室接口
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院是否启用LIS接口"].DefaultValue.Trim() == "1")
                    {
                        //得到病人的住院次数
                        string InHosTimes = iInHosRecordDAO.GetInHosTimes(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                        BusinessRules.His.Common.LisInterfaceRules iLISRulse = new BusinessRules.His.Common.LisInterfaceRules();
                        // CreateSerieNO's result replaces inHosCharge, so the rows inserted next,
                        // and the ones returned at the insurance step, are the ones LIS returns.
                        inHosCharge = (EntityData.His.Inpatient.InHosChargeDetailData)iLISRulse.CreateSerieNO(inHosCharge, InHosTimes);
                    }

                    // Charge details, drug records and execution rows are inserted in this order,
                    // all on the same transaction.
                    iInHosChargeDAO.insertEntity(inHosCharge);
                    iInHosLeechdomRecordDAO.insertEntity(leechDomRecord);                    
                    iTempAttExecDAO.insertEntity(tempAttExec);
                   
                    string inhosid = "";
                    // The patient whose total is increased is taken from the first row only, with
                    // the same mother redirect; if no record is found, inhosid stays "".
                    if (entityData.Tables[0].Rows[0]["INHOSID"].ToString().Contains("+") && fzse == "0")
                    {
                        DataSet ds = iInHosRecordDAO.FindInfor(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            inhosid = ds.Tables[0].Rows[0]["MOTHERID"].ToString();
                        }
                    }
                    else
                    {
                        inhosid = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                    }
                    if (payallSum <= 0)
                    {
                        // Because this runs after the inserts, throwing here rolls back everything
                        // written in the transaction through the catch below.
                        throw new LogonException("总花费不正确");
                    }
                    // payallSum is a double built from PAYSUM values and is added to the
                    // inpatient's running charge.
                    iInHosRecordDAO.updateInHosChargeByInc(inhosid, payallSum);

                    //启用医保接口时返回记费明细和住院登记信息
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院是否使用医保接口"].DefaultValue.Trim() == "1")
                    {
                        // The ref parameters are assigned only on this path, before the commit.
                        inHosChargeDetail = inHosCharge;
                        inHosRecoed = (EntityData.His.Inpatient.InHosRecordData)iInHosRecordDAO.FindAll(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                    }
                    acctran.Commit();
                }
                catch (Exception exp)
                {
                    acctran.Rollback();
                    // The rollback covers only writes made after Begin. The exception is wrapped
                    // again by the outer catch.
                    throw new LogonException(exp.Message, exp);
                }
                finally
                {
                    iDataAccess.Close();
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                iDataAccess.Close();
            }

        }
        /// <summary>
		/// 更新实体数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
  
			iDataAccess.Open();
  
			SingleTransaction acctran = new SingleTransaction(iDataAccess);
			acctran.Begin();
			
			try
			{
				EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttMedOrdExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
				// The DAO applies the DataSet's row changes inside one transaction, which is
				// committed only if it succeeds.
				iTempAttMedOrdExecDAO.updateEntity(entityData);
				acctran.Commit();
			}
			catch(Exception e)
			{
				acctran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally	
			{
				iDataAccess.Close();
			}
		}

        /// <summary>
        /// 删除实体数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            iDataAccess.Open();

            SingleTransaction acctran = new SingleTransaction(iDataAccess);
            acctran.Begin();

            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttMedOrdExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
                // Deletes the rows described by the DataSet under the same commit-or-rollback rule
                // as updateEntity.
                iTempAttMedOrdExecDAO.deleteEntity(entityData);
                acctran.Commit();
            }
            catch (Exception e)
            {
                acctran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                iDataAccess.Close();
            }
        }

		/// <summary>
		/// 根据主键查询表实体
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
                EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttMedOrdExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
				// A read with no transaction; the connection lives only for this call.
				return iTempAttMedOrdExecDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键查询表实体
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
                EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttMedOrdExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
				// Same as the single-key overload, except that the key is passed as a list of
				// values.
				return iTempAttMedOrdExecDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}

        /// <summary>
        /// 为医嘱撤销方法提供临时医嘱执行表数据
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="parentno"></param>
        /// <param name="attachno"></param>
        /// <returns></returns>
        public DataSet FindAttExecInfoForInvalid(string InHosID,int currentInHosMark,int parentno,int attachno)
        {
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // 打开数据库连接
            iDataAccess.Open();
            // 添加异常处理
            try
            {
                // 定义并初始化数据处理类
                EntityDAO.His.Doctor.TempAttMedOrdExecDAO iTempAttMedOrdExecDAO = new EntityDAO.His.Doctor.TempAttMedOrdExecDAO(iDataAccess);
                // Looks up execution rows by patient, admission mark, PARENTNO and ATTACHNO, the
                // same fields insertEntity writes to each execution row.
                return iTempAttMedOrdExecDAO.FindAttExecInfoForInvalid(InHosID, currentInHosMark, parentno, attachno);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // 关闭数据库连接
                iDataAccess.Close();
            }
        }
	}
}
