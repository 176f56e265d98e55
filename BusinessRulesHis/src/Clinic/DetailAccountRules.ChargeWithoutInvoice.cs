/*
 * Posts a batch of outpatient charge rows, and the medicine or material rows linked to them, in
 * one database transaction without printing an invoice, then returns the updated charge set. It
 * first checks the card balance and the operator's closed-account time, optionally regroups rows
 * for invoice printing, and rounds each row's money. Inside the transaction it gives each charge
 * row a new account id and carries that id onto its linked medicine rows. It then groups rows
 * under an invoice id, deducts stock, writes medicine and charge rows, and marks prescriptions,
 * appointments and dispensing windows as charged. Any failure inside the transaction rolls
 * everything back, and the connection is closed in every path.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using EntityData.His.Clinic;
using EntityData.His.ClinicDoctor;
using EntityData.His.Pharmacy;
using EntityDAO.His.Clinic;
using EntityDAO.His.Common;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.Register;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Storeroom;
using BusinessRules.His.Common;
using BusinessRules.His.Pharmacy;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// 收费结算对象集合(无子表)
        /// </summary>
        /// <param name="detailAccountData">收费结算记录集合</param>
        public DataSet insertEntityNoInvoice(DataSet detailAccountData, ref EcipeMedicineData ecipeMedicineData)
        {
            // The diagnose and register ids come from the first charge row only and are later
            // written onto every row. An empty table throws here, before any connection is opened.
            string diagnoseId = "";
            string registerId = "";
            diagnoseId = detailAccountData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
            registerId = detailAccountData.Tables[0].Rows[0]["REGISTERID"].ToString();
            // Formatting and parsing the current time drops the sub-second part. The same
            // operateDate is then stamped on every charge and medicine row and is used for the
            // timeout check.
            DateTime operateDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string ecipeNo = "";
            int invoiceCharge = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);//发票一票几费
            //结算保留小数位处理方式
            string roundMethod = SystemInfo.SystemConfigs["门诊收费时分币处理方式"].DefaultValue;//四舍五入，进一法，七舍八入
            //是否启用医生工作站
            string isUseDoctorStation = SystemInfo.SystemConfigs["是否启用门诊医生工作站系统"].DefaultValue;
            //何时减库存
            string reduceStoreMode = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            //门诊医材减库存方式
            string withdrawTheStockType = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            //是否启用配药窗口
            string isUsedWindow = SystemInfo.SystemConfigs["是否启用配药窗口"].DefaultValue;
            //是否启用LIS
            string isLisInterface = SystemInfo.SystemConfigs["门诊是否启用LIS接口"].DefaultValue;
            //是否打印收费明细
            string isPrintFalg = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
            //是否打印药品明细
            string isMedicinePrintFlag = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;

            // This one connection is shared by the card check, the settlement check and every DAO
            // inside the transaction.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess(); //创建数据库连接对象
            conn.Open();
            //预交金余额不足处理
            BusinessRules.His.CardClubManager.CardAuthorizationRules cardRules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
            // The balance is compared with the sum of SELFMONEY taken before the rounding loop
            // below. For example, a balance of 50.00 against rows of 30.00 and 25.50 (sum 55.50)
            // fails.
            decimal balance = cardRules.FindCardBalance(diagnoseId, conn);
            decimal rmbmoney = Convert.ToDecimal(detailAccountData.Tables[0].Compute("SUM(SELFMONEY)", ""));
            if (balance < rmbmoney)
            {
                // The connection is closed by hand before these early throws because the
                // try/finally that normally closes it starts only after the transaction begins.
                conn.Close();
                throw new Exception("预交金余额不足,不能计费!");
            }


            //判断时间段是否已经被结帐
            ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(conn);
            // Charging is refused when the operator's outpatient settlement end time is later than
            // operateDate, that is, when the current moment already falls inside a settled period.
            DateTime endtime = reckonAccountsTimeDAO.GetEndTime(detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
            if (endtime > operateDate)
            {
                conn.Close();
                throw new Exception("该时间段已经结帐，不能继续收费，请重试!");
            }
            //一票几费
            if (invoiceCharge != 0)
            {
                //仅对药品合票
                if (isMedicinePrintFlag == "1")
                {
                    // ecipeMedicineData is passed by ref here. Every step below uses whatever set
                    // this call leaves in that variable, and the caller sees it too.
                    BuildChargeLeechdomDataSet(detailAccountData, ref ecipeMedicineData, operateDate, invoiceCharge);
                }
                else
                {
                    if (isPrintFalg == "1")
                    {
                        BuildChargeDataSet(detailAccountData, ecipeMedicineData, invoiceCharge);
                    }
                }
            }
            //对费用四舍五入
            decimal totalfee;
            // Rounding runs on every row before the transaction starts. BALANCEMODE is always set
            // to cash.
            foreach (DataRow row in detailAccountData.Tables[0].Rows)
            {
                row.BeginEdit();
                row["BALANCEMODE"] = "现金";//结算方式
                // MONEY is first taken to two places, and SELFMONEY is then derived from that
                // figure according to roundMethod. For any roundMethod other than "0", "1" or "2",
                // SELFMONEY keeps its incoming value.
                totalfee = DecimalRound.Round(Convert.ToDecimal(row["MONEY"]), 2);
                switch (roundMethod)
                {
                    case "0":
                        row["SELFMONEY"] = DecimalRound.Round(totalfee, 2);
                        break;
                    case "1":
                        row["SELFMONEY"] = DecimalRound.Round(totalfee, 1);
                        break;
                    case "2":
                        // Mode "2" adds 0.04 before rounding to one place. For example, 12.36
                        // becomes 12.40 and then goes to Round with one decimal.
                        row["SELFMONEY"] = DecimalRound.Round(totalfee + Convert.ToDecimal(0.04), 1);
                        break;
                }
                // CASHDEFRAY is always MONEY at two places, whatever roundMethod is set.
                row["CASHDEFRAY"] = DecimalRound.Round(totalfee, 2);
                row.EndEdit();
            }
            // From here on every write shares the transaction. Any exception thrown below reaches
            // the catch, which rolls back.
            SingleTransaction tran = new SingleTransaction(conn); //启动单一事务，用于数据库全部操作
            tran.Begin();
            try
            {
                PatientInfoDAO patientDAO = new PatientInfoDAO(conn);
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(conn);
                SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(conn);
                //处理挂号
                if (registerId.IndexOf("J") < 0)
                {
                    RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(conn);
                    registerInfoDAO.SetRegisterChargeMark(registerId);
                }
                string vmaxID = "";
                // Rows are visited in ITEMID order. A fresh maximum account id is read for each
                // row, inside the transaction.
                foreach (DataRow newDetailAccountRow in detailAccountData.Tables[0].Select("", "ITEMID"))
                {
                    vmaxID = MaxOrder.GetMaxDetailAccountID(conn);//最高单号
                    // The medicine rows are matched on SUMMARY and the charge row's current
                    // DETAILACCOUNTID before that id is replaced just below. This is why the
                    // medicine rows must be renumbered first: after the replacement, the old id
                    // that links them to this charge row is gone.
                    foreach (DataRow newEcipeMedicine in ecipeMedicineData.Tables[0].Rows)
                    {
                        if ((newDetailAccountRow["SUMMARY"].ToString().Trim() == newEcipeMedicine["SUMMARY"].ToString().Trim()) && (newDetailAccountRow["DETAILACCOUNTID"].ToString().Trim() == newEcipeMedicine["DETAILACCOUNTID"].ToString().Trim()))
                        {
                            newEcipeMedicine.BeginEdit();
                            newEcipeMedicine["DETAILACCOUNTID"] = vmaxID;
                            newEcipeMedicine["OPERATEDATE"] = operateDate;
                            newEcipeMedicine.EndEdit();
                        }
                    }
                    newDetailAccountRow.BeginEdit();
                    newDetailAccountRow["DETAILACCOUNTID"] = vmaxID;
                    newDetailAccountRow["DIAGNOSEID"] = diagnoseId;
                    newDetailAccountRow["OPERATEDATE"] = operateDate;
                    newDetailAccountRow["REGISTERID"] = registerId;
                    // BALANCEMARK takes the row's HANGID value.
                    newDetailAccountRow["BALANCEMARK"] = newDetailAccountRow["HANGID"];//结算标志
                    //是否启用LIS
                    if (isLisInterface == "1")
                    {
                        // Item ids 01 to 04 are the rows whose money is rebuilt from medicine rows
                        // further down. Only the other item rows look up a LISITEM. That lookup
                        // reads the first summary row, so it throws if the item has no summary
                        // record.
                        if (newDetailAccountRow["ITEMID"].ToString() != "01" && newDetailAccountRow["ITEMID"].ToString() != "02" && newDetailAccountRow["ITEMID"].ToString() != "03" && newDetailAccountRow["ITEMID"].ToString() != "04")
                        {
                            DataSet summary = summaryInfoDAO.FindByItemID(newDetailAccountRow["ITEMID"].ToString());
                            newDetailAccountRow["LISITEM"] = summary.Tables[0].Rows[0]["LISITEM"].ToString().Trim(); //取LISITEM
                        }
                    }
                    // Balance and invoice state are reset so each row is stored as charged but not
                    // yet settled or invoiced.
                    newDetailAccountRow["BALANCESTATE"] = 0;
                    newDetailAccountRow["BALANCEDATE"] = DBNull.Value;
                    newDetailAccountRow["BALANCEOPERATOR"] = "";
                    newDetailAccountRow["INVOICEDATE"] = DBNull.Value;
                    newDetailAccountRow["INVOICEOPERATOR"] = "";
                    newDetailAccountRow.EndEdit();
                }
                //执行的时间超过当地服务器时间2分钟，提示操作人重新操作，并写相应的日志
                if ((System.DateTime.Now - operateDate).Minutes > 2)
                {
                    this.logService.Info("系统未响应或已超时，请重试或联系管理员!");
                    throw new Exception("系统未响应或已超时，请重试或联系管理员!");
                }
                // Rows not cancelled are grouped by ORDERID under one pseudo invoice id. The first
                // unpicked row of an order gives its own account id with a "k" prefix. For
                // example, rows 100 and 101 of order 7 both get "k100".
                foreach (DataRow newDetailAccountRow in detailAccountData.Tables[0].Select("CANCELMARK = 0"))
                {
                    string orderid = newDetailAccountRow["ORDERID"].ToString();//索引
                    // The array from Select was built before the loop, but PITCHON is read live.
                    // So a row already tagged by an earlier row of the same order is skipped here.
                    if (!Convert.ToBoolean(newDetailAccountRow["PITCHON"]))
                    {
                        string invoiceID = "k" + newDetailAccountRow["DETAILACCOUNTID"].ToString();
                        newDetailAccountRow.BeginEdit();
                        newDetailAccountRow["INVOICEID"] = invoiceID;
                        newDetailAccountRow["PITCHON"] = true;
                        newDetailAccountRow.EndEdit();
                        // ORDERID is spliced into the filter text between single quotes.
                        foreach (DataRow newLeechdomRow in detailAccountData.Tables[0].Select("ORDERID = '" + orderid + "' AND CANCELMARK = 0 AND PITCHON = false"))
                        {
                            newLeechdomRow.BeginEdit();
                            newLeechdomRow["INVOICEID"] = invoiceID;
                            newLeechdomRow["PITCHON"] = true;
                            newLeechdomRow.EndEdit();
                        }
                    }
                }
                //按用药分类，更新费用
                UpdateClinicMoney(roundMethod, detailAccountData);
                //按医材明细汇总帐目金额
                foreach (DataRow newDetailAccountRow in detailAccountData.Tables[0].Select("ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04'"))
                {
                    // For each 01 to 04 row, MONEY becomes the sum of its linked medicine rows'
                    // TOTALMONEY, each taken to two places. The rows are linked by the new account
                    // id assigned earlier. For example, 3.333 and 1.005 are rounded separately and
                    // then added. A row with no linked medicine rows gets 0.
                    decimal totalMoney = 0;
                    foreach (DataRow newLeechdomRow in ecipeMedicineData.Tables[0].Select("DETAILACCOUNTID = '" + newDetailAccountRow["DETAILACCOUNTID"].ToString().Trim() + "'"))
                    {
                        totalMoney = totalMoney +  DecimalRound.Round(Convert.ToDecimal(newLeechdomRow["TOTALMONEY"]), 2);//医材总金额
                    }
                    newDetailAccountRow.BeginEdit();
                    newDetailAccountRow["MONEY"] = totalMoney;
                    newDetailAccountRow.EndEdit();
                }
                if (ecipeMedicineData.Tables[0].Rows.Count >= 0)
                {
                    //处理医材
                    CDSProxy = new CountDrugstoreProxy(conn);
                    LeechdomEcipeInfoDAO leechdomEcipeInfoDAO = new LeechdomEcipeInfoDAO(conn);
                    // Each medicine row is stamped with the diagnose id and operateDate before
                    // stock deduction and insertion.
                    foreach (DataRow dr in ecipeMedicineData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        dr["DIAGNOSEID"] = diagnoseId;
                        dr["OPERATEDATE"] = operateDate;
                        dr["ISCHANGELEECHDOMSTATE"] = 0;
                        dr.EndEdit();
                        // Prescription number "0" is skipped here and in the completion pass
                        // further down.
                        if (dr["ECIPENUM"].ToString().Trim() != "0")
                        {
                            //BALANCEDATE和BALANCEOPERATOR只有在此医材处方所有医材都收了费，才会更新
                            leechdomEcipeInfoDAO.QueryNotChargeEcipeInfo(dr["ECIPENUM"].ToString());
                        }
                        // Material-fee rows deduct stock only when the material stock mode is "1".
                        // All other rows deduct stock only when stock is set to drop at charge
                        // time ("1").
                        if (dr["SUMMARY"].ToString().Trim() == "医材费")//医材费
                        {
                            if (withdrawTheStockType == "1")//医材减库存方式
                            {
                                DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
                                // A return of 1 means a ledger data error and 2 means insufficient
                                // stock. Both throw and so roll back the whole charge. Any other
                                // value is taken as success.
                                int updatenum = diagSendLeechdomRules.MinusClinicStoreAmount(dr, conn, operateDate, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim());//调用Minus库存数量减去存储过程
                                if (updatenum == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (updatenum == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                        }
                        else
                        {
                            //减药品库存变成实时
                            if (reduceStoreMode == "1")//0：处方发放时，1：收费结算时
                            {
                                DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
                                int updatenum = diagSendLeechdomRules.MinusClinicStoreAmount(dr, conn, operateDate, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim());//调用Minus库存数量减去存储过程
                                if (updatenum == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (updatenum == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                        }
                    }
                    //处理医材明细
                    EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(conn);
                    // Medicine rows are written only after stamping and stock deduction, so they
                    // carry the new account ids and operateDate.
                    ecipeMedicineDAO.insertEntity(ecipeMedicineData);

                    // The completion update runs once for each run of consecutive rows with the
                    // same prescription number. A number that appears again after a different one
                    // is updated again.
                    foreach (DataRow dr in ecipeMedicineData.Tables[0].Rows)
                    {
                        //处理医材处方费用完成情况
                        if (ecipeNo != dr["ECIPENUM"].ToString())
                        {
                            ecipeNo = dr["ECIPENUM"].ToString().Trim();
                            if (ecipeNo != "0" || ecipeNo == "")//=====医材强制单为0不处理
                            {
                                leechdomEcipeInfoDAO.UpdateNotChargeEcipeInfo(ecipeNo);
                            }
                        }
                    }
                }
                //处理挂单
                string hangId = string.Empty;
                // The hang id is read from the first row only. It is released once for the whole
                // batch when it is not empty.
                hangId = detailAccountData.Tables[0].Rows[0]["HANGID"].ToString();
                if (hangId != string.Empty)
                {
                    detailAccountDAO.UpdateHangData(hangId);
                }
                //=================================================处方收费后，改变医生处方状态
                if (isUseDoctorStation == "1")//启用医生站
                {
                    ClinicPhysicianRecipeDAO clinicPhysicianRecipeDAO = new ClinicPhysicianRecipeDAO(conn);
                    ArrayList arraylistID = new ArrayList();
                    foreach (DataRow newDetailAccountRow in detailAccountData.Tables[0].Rows)
                    {
                        if (newDetailAccountRow["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                        {
                            if ((newDetailAccountRow["ITEMID"].ToString().Trim() != "01" && newDetailAccountRow["ITEMID"].ToString().Trim() != "02") && (newDetailAccountRow["ITEMID"].ToString().Trim() != "03" && newDetailAccountRow["ITEMID"].ToString().Trim() != "04"))//医生处方和检查
                            {
                                string detailID;
                                // Non-medicine rows are keyed by the recipe id joined with
                                // UNITECODE.
                                detailID = newDetailAccountRow["CLINICRECIPEID"].ToString().Trim() + newDetailAccountRow["UNITECODE"].ToString().Trim();
                                if (!arraylistID.Contains(detailID))
                                {
                                    clinicPhysicianRecipeDAO.UpdateRecipeStateByDetail(newDetailAccountRow["CLINICRECIPEID"].ToString().Trim(), newDetailAccountRow["UNITECODE"].ToString().Trim(), 1);
                                    arraylistID.Add(detailID);
                                }
                            }
                            else//药品医材
                            {
                                foreach (DataRow newLeechdomRow in ecipeMedicineData.Tables[0].Select("DETAILACCOUNTID = '" + newDetailAccountRow["DETAILACCOUNTID"].ToString().Trim() + "'"))
                                {
                                    // Medicine rows are marked for each linked medicine row, keyed
                                    // by the recipe id, SERIALNO and LEECHDOMNO, and matched
                                    // through the new account id.
                                    string detailID = newDetailAccountRow["CLINICRECIPEID"].ToString().Trim() + newLeechdomRow["SERIALNO"].ToString().Trim() + newLeechdomRow["LEECHDOMNO"].ToString().Trim();
                                    if (!arraylistID.Contains(detailID))
                                    {
                                        clinicPhysicianRecipeDAO.UpdateRecipeStateByDetail(newDetailAccountRow["CLINICRECIPEID"].ToString().Trim(), newLeechdomRow["LEECHDOMNO"].ToString().Trim(), newLeechdomRow["SERIALNO"].ToString().Trim(), 1);
                                        arraylistID.Add(detailID);
                                    }
                                }
                            }
                            // This lookup runs for every row that has a recipe id. The application
                            // form for a check, lab or surgery recipe is set to "1" according to
                            // the first recipe row's RECIPETYPE.
                            ClinicPhysicianRecipeData clinicRecipeData = (ClinicPhysicianRecipeData)clinicPhysicianRecipeDAO.FindByClinicrecipeID(newDetailAccountRow["CLINICRECIPEID"].ToString().Trim());
                            if (clinicRecipeData.Tables[0].Rows.Count > 0)
                            {
                                if (clinicRecipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "检查") //更新检查单状态
                                {
                                    CChecklistsDAO cChecklistsDAO = new CChecklistsDAO(conn);
                                    cChecklistsDAO.UpdateDocstate(clinicRecipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }
                                if (clinicRecipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "化验")// ==更新化验单状态
                                {
                                    CLaboratoryreportDAO cLaboratoryreportDAO = new CLaboratoryreportDAO(conn);
                                    cLaboratoryreportDAO.UpdateDocstate(clinicRecipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }
                                if (clinicRecipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "手术") //更新手术申请单状态
                                {
                                    CSurgicaldrapeDAO cSurgicaldrapeDAO = new CSurgicaldrapeDAO(conn);
                                    cSurgicaldrapeDAO.UpdateDocstate(clinicRecipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }
                            }
                        }
                    }
                    //更新预约挂号是否使用
                    if (registerId.IndexOf("J") < 0)
                    {
                        RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(conn);
                        DataSet registerInfo = registerInfoDAO.GetRegisterInfo(registerId);
                        if (registerInfo.Tables[0].Rows.Count > 0)
                        {
                            BespeakRegisterDAO bespeakRegisterDAO = new BespeakRegisterDAO(conn);
                            bespeakRegisterDAO.UpdateUseMark(registerInfo.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim());
                        }
                    }
                    else
                    {
                        BespeakRegisterDAO bespeakRegisterDAO = new BespeakRegisterDAO(conn);
                        bespeakRegisterDAO.UpdateUseMark(registerId);
                    }
                }
                //是否启用LIS接口
                if (isLisInterface == "1")
                {
                    LisInterfaceRules lisInterfaceRules = new LisInterfaceRules();
                    // The LIS call returns a set that replaces detailAccountData. That replaced
                    // set is what gets inserted and returned.
                    detailAccountData = lisInterfaceRules.ClinicBuildCode(detailAccountData);
                }
                // The charge rows are written only after every field above has been set, and
                // before PITCHON is forced to true on all of them.
                detailAccountDAO.insertEntity(detailAccountData);
                //物理上插入收费帐目数据后，所有收费项目标志为true
                foreach (DataRow drNewDetailAccount in detailAccountData.Tables[0].Rows)
                {
                    drNewDetailAccount.BeginEdit();
                    drNewDetailAccount["PITCHON"] = true;
                    drNewDetailAccount.EndEdit();
                }
                //写入配药表
                DosageData dosageData = new DosageData();
                // One dosage row is created for the first medicine row and then each time
                // StoreRoomID changes from the previous row. For example, store rooms A, A, B, A
                // give three dosage rows.
                if ("1" == isUsedWindow)
                {
                    int IndexI = 0;
                    string DosagePharmacyid = string.Empty;//PharmacyId库房ID
                    PharmacyWindowDAO pharmacyWindowDAO = new PharmacyWindowDAO(conn);
                    DosageDAO dosageDAO = new DosageDAO(conn);
                    DataSet dsWindow = new DataSet();
                    foreach (DataRow drNewRow in ecipeMedicineData.Tables[0].Rows)
                    {
                        IndexI++;
                        if (1 == IndexI)
                        {
                            DosagePharmacyid = drNewRow["StoreRoomID"].ToString().Trim();

                            // The first query only confirms that the store room has any window.
                            // The second one supplies the window to use.
                            dsWindow = pharmacyWindowDAO.FindWindowInfo(DosagePharmacyid);
                            if (0 == dsWindow.Tables[0].Rows.Count)
                            {
                                throw new LogonException("没有维护<" + drNewRow["STOREROOM"].ToString().Trim() + ">的配药窗口,请维护!");
                            }

                            dsWindow = pharmacyWindowDAO.FindMinRecipeNumInfo(DosagePharmacyid, 1);
                            if (0 == dsWindow.Tables[0].Rows.Count)
                            {
                                throw new LogonException("在<" + drNewRow["STOREROOM"].ToString().Trim() + ">中没有启用状态的配药窗口，请启用窗口!");
                            }
                            // Only the first window returned is used, because of the break. Its
                            // RECIPENUM is incremented and saved at once, inside the transaction.
                            foreach (DataRow drWindow in dsWindow.Tables[0].Rows)
                            {
                                DataRow drNew = dosageData.Tables["P_DOSAGE"].NewRow();
                                drNew["PHARMACYID"] = DosagePharmacyid;
                                drNew["WINDOWID"] = drWindow["WINDOWID"].ToString().Trim();
                                drNew["DETAILACCOUNTID"] = drNewRow["DETAILACCOUNTID"].ToString().Trim();
                                drNew["DOSAGESTATE"] = 0;//未配药
                                dosageData.Tables["P_DOSAGE"].Rows.Add(drNew);
                                drWindow.BeginEdit();
                                drWindow["RECIPENUM"] = Convert.ToInt32(drWindow["RECIPENUM"]) + 1;
                                drWindow.EndEdit();
                                pharmacyWindowDAO.updateEntity(dsWindow);
                                break;
                            }
                        }
                        else
                        {
                            // The same steps as the first-row branch run here, but only when the
                            // store room differs from the previous medicine row.
                            if (DosagePharmacyid == drNewRow["StoreRoomID"].ToString().Trim()) { continue; }
                            DosagePharmacyid = drNewRow["StoreRoomID"].ToString().Trim();

                            dsWindow = pharmacyWindowDAO.FindWindowInfo(DosagePharmacyid);
                            if (0 == dsWindow.Tables[0].Rows.Count)
                            {
                                throw new LogonException("没有维护<" + drNewRow["STOREROOM"].ToString().Trim() + ">的配药窗口,请维护!");
                            }

                            dsWindow = pharmacyWindowDAO.FindMinRecipeNumInfo(DosagePharmacyid, 1);
                            if (0 == dsWindow.Tables[0].Rows.Count)
                            {
                                throw new LogonException("在<" + drNewRow["STOREROOM"].ToString().Trim() + ">中没有启用状态的配药窗口，请启用窗口!");
                            }
                            foreach (DataRow drWindow in dsWindow.Tables[0].Rows)
                            {
                                DataRow drNew = dosageData.Tables["P_DOSAGE"].NewRow();
                                drNew["PHARMACYID"] = DosagePharmacyid;
                                drNew["WINDOWID"] = drWindow["WINDOWID"].ToString().Trim();
                                drNew["DETAILACCOUNTID"] = drNewRow["DETAILACCOUNTID"].ToString().Trim();
                                drNew["DOSAGESTATE"] = 0;//未配药
                                dosageData.Tables["P_DOSAGE"].Rows.Add(drNew);
                                drWindow.BeginEdit();
                                drWindow["RECIPENUM"] = Convert.ToInt32(drWindow["RECIPENUM"]) + 1;
                                drWindow.EndEdit();
                                pharmacyWindowDAO.updateEntity(dsWindow);
                                break;
                            }
                        }
                    }
                    //处理药品医材配药表
                    dosageDAO.insertEntity(dosageData);
                }
                // The charge rows take the WINDOWID of the first dosage row with the same account
                // id. This happens after the charge rows were inserted, so the window id is set on
                // the in-memory rows that are returned.
                if ("1" == isUsedWindow)//更新窗口
                {
                    foreach (DataRow newDetailAccountRow in detailAccountData.Tables[0].Rows)
                    {  //业务上修改，只有药品插入配药表
                        DataRow[] dsWindow = dosageData.Tables[0].Select("DETAILACCOUNTID = '" + newDetailAccountRow["DETAILACCOUNTID"].ToString() + "'");
                        if (dsWindow.Length > 0)
                        {
                            newDetailAccountRow.BeginEdit();
                            newDetailAccountRow["WINDOWID"] = dsWindow[0]["WINDOWID"];
                            newDetailAccountRow.EndEdit();
                        }
                    }
                }
                // Commit happens only after every write above has succeeded. The caller receives
                // the same DataSet with new ids, invoice ids and window ids filled in.
                tran.Commit();
                return detailAccountData;
            }
            catch (Exception ex)
            {
                // The failure is logged, the transaction is rolled back, and the error is rethrown
                // as LogonException with the original message and inner exception.
                LogService logService = LogService.Createinstance("HisServer");
                logService.Info(ex.Message);
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed on both success and failure of the transactional part.
                conn.Close();
            }
        }
    }
}
