/*
 * Records one outpatient charge in a single database transaction and returns the updated
 * charge-detail DataSet. insertEntity reads every setting once, checks that the operator's period
 * is not already settled and may pre-group invoice data. It then opens a transaction on one shared
 * connection. Inside it, the method writes the patient, numbers invoices, re-keys each detail row
 * and the medicine rows linked to it, reduces stock, and updates recipes and dispensing windows.
 * Last it writes settlement and card rows and commits. Any failure rolls everything back and comes
 * back as a LogonException.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Framework.Common;
using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Clinic;

using EntityData.His.ClinicDoctor;
using EntityData.His.Pharmacy;

using BusinessRules.His.Common;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        private EntityDAO.His.Storeroom.CountDrugstoreProxy CDSProxy;

        /// <summary>
        /// 发票号
        /// </summary>
        private string strInvoiceID;
        private LogService logService;

        /// <summary>
        /// Each instance holds one logger under the "HisServer" name, which the transaction body
        /// uses for timing and timeout messages.
        /// </summary>
        public DetailAccountRules()
        {
            logService = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// PatientData and detailAccountData must each hold at least one row in their first table,
        /// because the first row gives the diagnosis, register, operator and fee-type values.
        /// ecipeMedicineData is edited in place and may be replaced. invoiceData is set only when
        /// invoices are built here. The returned DataSet can be a different instance from the one
        /// passed in when the LIS interface is on.
        /// </summary>
        public DataSet insertEntity(DataSet detailAccountData, ref EntityData.His.Clinic.EcipeMedicineData ecipeMedicineData, DataSet PatientData, ref DataSet invoiceData, DataSet clinicBalanceData)
        {
            string diagnoseId = "";
            string registerID = "";
            // Both indexers throw at once on an empty table. They run before any connection is
            // opened, so nothing needs cleaning up.
            diagnoseId = PatientData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
            registerID = detailAccountData.Tables[0].Rows[0]["REGISTERID"].ToString();

            // Formatting to whole seconds and parsing back drops the milliseconds. For example,
            // 10:15:30.789 becomes 10:15:30. Every row written below is stamped with this one
            // value, so the patient, detail, medicine and balance rows of one charge share an
            // identical timestamp.
            DateTime nowTime = System.Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            string ecipenum = "";

            // All settings are read once at the start, so a change made while the charge runs has
            // no effect on it. ChargeLimit must parse as an integer or Convert throws before any
            // work is done. Most of the other flags are later compared against the literal "1".
            int ChargeLimit = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);
            string changeOption = SystemInfo.SystemConfigs["门诊收费时分币处理方式"].DefaultValue;
            string clinicRecipe = SystemInfo.SystemConfigs["是否启用门诊医生工作站系统"].DefaultValue;
            string cutStore = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            string leechdomCutStore = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            string isPreDending = SystemInfo.SystemConfigs["是否启用预摆药"].DefaultValue;
            string isUseDispensaryWindow = SystemInfo.SystemConfigs["是否启用配药窗口"].DefaultValue;
            string isLisInter = SystemInfo.SystemConfigs["门诊是否启用LIS接口"].DefaultValue;
            string isPrintDetail = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
            string isPrintLedDetail = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;
            string isEasyCardMode = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否使用一卡通"].DefaultValue;
            string isMedicareMode = SystemInfo.SystemConfigs["门诊是否使用医保接口"].DefaultValue;

            #region 业务规则验证
            // This single connection is shared by every DAO and rules call below, so they all take
            // part in the same transaction opened later.
            IDataAccess BusinessRuleConn = DataAccessFactory.instance.CreateDataAccess();
            BusinessRuleConn.Open();
            try
            {
            EntityDAO.His.Common.ReckonAccountsTimeDAO reckonAccountsTimeDAO = new EntityDAO.His.Common.ReckonAccountsTimeDAO(BusinessRuleConn);
            // Charging is refused if the operator's recorded end time for the period is later than
            // nowTime. For example, an end time of 18:00 with a charge made at 17:30 throws, so a
            // period that is already closed cannot receive new charges.
            DateTime dtmTime = reckonAccountsTimeDAO.GetEndTime(detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
            if (dtmTime > nowTime)
            {
                throw new Exception("该时间段已经结帐，不能继续收费，请重试!");
            }
            #endregion


            #region 按张数开发票，则生成开票数据集
            // With a non-zero ChargeLimit, the invoice data is grouped before the transaction
            // starts. The medicine-detail option takes priority over the charge-detail option. The
            // medicine variant receives ecipeMedicineData by ref, so later steps work on whatever
            // DataSet it leaves there.
            if (ChargeLimit != 0)
            {
                //按费别开发票且打印药品明细
                if (isPrintLedDetail == "1")
                {
                    BuildChargeLeechdomDataSet(detailAccountData, ref ecipeMedicineData, nowTime, ChargeLimit);
                }
                //按费别开发票且打印收费明细
                else if (isPrintDetail == "1")
                {
                    BuildChargeDataSet(detailAccountData, ecipeMedicineData, ChargeLimit);
                }
            }
            #endregion

            }
            catch
            {
                // Any failure here happens before the transaction exists, so the connection only
                // needs closing before the exception is rethrown. The finally block further down
                // covers only the transaction's try.
                BusinessRuleConn.Close();
                throw;
            }

            //存储过程事务
            SingleTransaction trans = new SingleTransaction(BusinessRuleConn);
            // Everything from here until Commit either commits together or is rolled back together
            // by the catch below.
            trans.Begin();

            try
            {
                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = new EntityDAO.His.Common.PatientInfoDAO(BusinessRuleConn);
                DetailAccountDAO detailAccountDAO = new DetailAccountDAO(BusinessRuleConn);
                EntityDAO.His.Common.SummaryInfoDAO summaryInfoDAO = new EntityDAO.His.Common.SummaryInfoDAO(BusinessRuleConn);

                #region 对病人信息处理
                // A diagnosis ID shorter than 10 characters, including an empty one, is treated as
                // a new patient. A fresh ID is generated and stamped onto every patient row before
                // insertion. Otherwise the existing patient rows are updated.
                if (diagnoseId.Length < 10)
                {
                    diagnoseId = MaxOrder.GetMaxDiagnoseID();

                    foreach (DataRow dr in PatientData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        dr["DIAGNOSEID"] = diagnoseId;
                        dr["ACCESSIONTIME"] = nowTime;
                        dr["CODENO"] = "门诊";
                        dr.EndEdit();
                    }
                    patientInfoDAO.insertEntity(PatientData);
                }
                else
                {
                    patientInfoDAO.updateEntity(PatientData);
                }
                #endregion

                //更改挂号记录加价标志
                if (registerID.IndexOf("J") < 0)
                {
                    EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = new EntityDAO.His.Register.RegisterInfoDAO(BusinessRuleConn);
                    registerInfoDAO.SetRegisterChargeMark(registerID);
                }

                #region 对打票的数据分娩
                string chargeType = detailAccountData.Tables[0].Rows[0]["SICKTYPEID"].ToString();
                ChargeKindRules chargeRule = new ChargeKindRules();
                DataSet dsChargeKind = chargeRule.FindByPrimaryKey(chargeType);
                // The fee type's ISNOTMEDINSURANCE text selects the invoice path. When it equals
                // "不打票", no invoice numbering is done here, and uncancelled rows get temporary
                // invoice IDs further down instead.
                string isNotPrint = dsChargeKind.Tables[0].Rows[0]["ISNOTMEDINSURANCE"].ToString().Trim();

                if (isNotPrint != "不打票")
                {
                    // The numbering routine depends on ChargeLimit and the two print flags. A
                    // non-zero limit with either flag set uses per-detail numbering. A non-zero
                    // limit with neither flag uses the limited overload. A zero limit uses the
                    // unlimited overload. Numbering runs before the detail IDs are replaced in the
                    // loop below.
                    if (ChargeLimit != 0)
                    {
                        if (isPrintDetail == "1" || isPrintLedDetail == "1")
                        {
                            UpdateDetailInvoiceID(BusinessRuleConn, detailAccountData);
                        }
                        else
                        {
                            UpdateInvoiceID(BusinessRuleConn, detailAccountData, ChargeLimit);
                        }
                    }
                    else
                    {
                        UpdateInvoiceID(BusinessRuleConn, detailAccountData);
                    }
                }

                string strDetailAccountID = "";
                // Select returns the detail rows sorted by ITEMID. They are references into the
                // table, so edits made through them change the table itself.
                foreach (DataRow detailAccountRow in detailAccountData.Tables[0].Select("", "ITEMID"))
                {
                    #region 检查药品明细账与药品信息的对应
                    // Item IDs 01 to 04 mark medicine rows, the same set tested again in the LIS
                    // step and in the money recalculation. Each such row must have at least one
                    // medicine row that shares its current DETAILACCOUNTID, which is checked
                    // before either side is re-keyed.
                    if (detailAccountRow["ITEMID"].ToString() == "01" || detailAccountRow["ITEMID"].ToString() == "02" || detailAccountRow["ITEMID"].ToString() == "03" || detailAccountRow["ITEMID"].ToString() == "04")
                    {
                        if (((DataSet)ecipeMedicineData).Tables[0].Select("DETAILACCOUNTID = '" + detailAccountRow["DETAILACCOUNTID"].ToString().Trim() + "'").Length <= 0)
                        {
                            throw new Exception("药品信息明细账号和明细账无法对应，请重新输入或联系管理员!");
                        }
                    }
                    #endregion

                    //产生明细账的主键,同时修改病人信息的主键
                    strDetailAccountID = MaxOrder.GetMaxDetailAccountID(BusinessRuleConn);

                    #region 修改药品信息的明细账的序列号
                    int SerialNo = 1;//药品序列号，标记归属于同一明细账
                    // The whole medicine table is scanned once for each detail row, so the amount
                    // check below runs once per pair of detail row and medicine row.
                    foreach (DataRow ecipeRow in ((DataSet)ecipeMedicineData).Tables[0].Rows)
                    {
                        #region 核对金额
                        // Both sides are rounded to two decimals before comparing. For example,
                        // AMOUNT 3 times UNITPRICE 1.333 gives 3.999, which rounds to 4.00 and
                        // matches a TOTALMONEY of 4.00. Any other total aborts the whole charge.
                        if (DecimalRound.Round(Convert.ToDecimal(ecipeRow["AMOUNT"]) * Convert.ToDecimal(ecipeRow["UNITPRICE"]), 2) != DecimalRound.Round(Convert.ToDecimal(ecipeRow["TOTALMONEY"]), 2))
                        {
                            throw new Exception("药品信息数量乘以单价不等于总金额!");
                        }
                        #endregion

                        // A medicine row belongs to this detail row only when both SUMMARY and the
                        // not-yet-replaced DETAILACCOUNTID match after trimming.
                        if (detailAccountRow["SUMMARY"].ToString().Trim() == ecipeRow["SUMMARY"].ToString().Trim() && detailAccountRow["DETAILACCOUNTID"].ToString().Trim() == ecipeRow["DETAILACCOUNTID"].ToString().Trim())
                        {
                            ecipeRow.BeginEdit();
                            ecipeRow["DETAILACCOUNTID"] = strDetailAccountID;
                            //将药品序列号重新赋值，这样避免西药中一组内的药品序列号无法加以区分
                            if (detailAccountRow["CLINICRECIPEID"].ToString().Trim() == string.Empty)
                            {
                                ecipeRow["SERIALNO"] = SerialNo++;
                            }
                            ecipeRow["OPERATEDATE"] = nowTime;
                            ecipeRow.EndEdit();
                        }
                    }
                    #endregion

                    detailAccountRow.BeginEdit();
                    detailAccountRow["DETAILACCOUNTID"] = strDetailAccountID;
                    detailAccountRow["DIAGNOSEID"] = diagnoseId;
                    detailAccountRow["OPERATEDATE"] = nowTime;
                    detailAccountRow["REGISTERID"] = registerID;
                    // BALANCEMARK takes the row's HANGID value.
                    detailAccountRow["BALANCEMARK"] = detailAccountRow["HANGID"];
                    // With the LIS interface on, each non-medicine row copies LISITEM from the
                    // summary info for its ITEMID. The lookup must return at least one row, or the
                    // indexer throws and the transaction rolls back.
                    if (isLisInter == "1")
                    {
                        if (detailAccountRow["ITEMID"].ToString() != "01" && detailAccountRow["ITEMID"].ToString() != "02" && detailAccountRow["ITEMID"].ToString() != "03" && detailAccountRow["ITEMID"].ToString() != "04")
                        {
                            DataSet ds = summaryInfoDAO.FindByItemID(detailAccountRow["ITEMID"].ToString());
                            detailAccountRow["LISITEM"] = ds.Tables[0].Rows[0]["LISITEM"].ToString().Trim();
                        }
                    }

                    // Every row is marked as settled and invoiced by its own OPERATORID, all at
                    // nowTime.
                    detailAccountRow["BALANCESTATE"] = 1;
                    detailAccountRow["BALANCEDATE"] = nowTime;
                    detailAccountRow["BALANCEOPERATOR"] = detailAccountRow["OPERATORID"];
                    detailAccountRow["INVOICEDATE"] = nowTime;
                    detailAccountRow["INVOICEOPERATOR"] = detailAccountRow["OPERATORID"];
                    detailAccountRow.EndEdit();
                }

                // This uses the Minutes component of the time elapsed since nowTime. When that
                // component is greater than 2, a message is logged and the throw goes to the catch
                // below, which rolls back everything written so far.
                if ((DateTime.Now - nowTime).Minutes > 2)
                {
                    logService.Info("系统未响应或已超时，请重试或联系管理员!");
                    throw new Exception("系统未响应或已超时，请重试或联系管理员!");
                }

                #endregion

                #region 对不打票的数据分娩
                // The selected rows are a fixed array, but PITCHON is read live. A row already
                // grouped with an earlier one is therefore skipped when the loop reaches it.
                if (isNotPrint == "不打票")
                {
                    foreach (DataRow dataRow in detailAccountData.Tables[0].Select("CANCELMARK = 0"))
                    {
                        // For example, uncancelled rows A and B with the same SUMMARY and
                        // EXECOFFICEID both get the invoice ID "y" followed by A's
                        // DETAILACCOUNTID. Row B is then skipped because its PITCHON is already
                        // true.
                        string TempInvoiceID = "y" + dataRow["DETAILACCOUNTID"].ToString();
                        if (!Convert.ToBoolean(dataRow["PITCHON"]))
                        {
                            dataRow.BeginEdit();
                            dataRow["INVOICEID"] = TempInvoiceID;
                            dataRow["PITCHON"] = true;
                            dataRow.EndEdit();

                            //把当前科室中相同项目的未开票项目归为不开票
                            DataRow[] rs = detailAccountData.Tables[0].Select("SUMMARY = '" + dataRow["SUMMARY"].ToString() + "' AND EXECOFFICEID = '" + dataRow["EXECOFFICEID"].ToString() + "' AND CANCELMARK = 0 AND PITCHON = false");
                            for (int i = 0; i < rs.Length; i++)
                            {
                                rs[i].BeginEdit();
                                rs[i]["INVOICEID"] = TempInvoiceID;
                                rs[i]["PITCHON"] = true;
                                rs[i].EndEdit();
                            }
                        }
                    }
                }
                #endregion

                #region 最后在业务规则中分币
                // This runs after invoice IDs are set and before medicine-row MONEY is
                // recalculated, so its result for rows 01 to 04 is overwritten by the step below.
                UpdateClinicMoney(changeOption , detailAccountData);
                #endregion

                #region 更新明细账药品费用
                // Each medicine detail row's MONEY is set to the sum of TOTALMONEY over medicine
                // rows carrying its new DETAILACCOUNTID. It becomes 0 if none match.
                foreach (DataRow ledDetailAccountRow in detailAccountData.Tables[0].Select("ITEMID = '01' OR ITEMID = '02' OR ITEMID = '03' OR ITEMID = '04'"))
                {
                    decimal sumTotalMoney = 0;
                    foreach (DataRow ecipeRow in ((DataSet)ecipeMedicineData).Tables[0].Select("DETAILACCOUNTID = '" + ledDetailAccountRow["DETAILACCOUNTID"].ToString().Trim() + "'"))
                    {
                        sumTotalMoney += Convert.ToDecimal(ecipeRow["TOTALMONEY"]);
                    }
                    ledDetailAccountRow.BeginEdit();
                    ledDetailAccountRow["MONEY"] = sumTotalMoney;
                    ledDetailAccountRow.EndEdit();
                }
                #endregion

                #region 修改药品信息表的明细账
                if (!(((DataSet)ecipeMedicineData).Tables[0].Rows.Count < 0))
                {
                    CDSProxy = new EntityDAO.His.Storeroom.CountDrugstoreProxy(BusinessRuleConn);
                    EntityDAO.His.Pharmacy.LeechdomEcipeInfoDAO leechdomEcipeInfoDAO = new EntityDAO.His.Pharmacy.LeechdomEcipeInfoDAO(BusinessRuleConn);
                    // Each medicine row is stamped with the final diagnosis ID and nowTime before
                    // it is inserted, and its stock is reduced on the shared connection.
                    foreach (DataRow er in ((DataSet)ecipeMedicineData).Tables[0].Rows)
                    {
                        er.BeginEdit();
                        er["DIAGNOSEID"] = diagnoseId;
                        er["OPERATEDATE"] = nowTime;
                        er["ISCHANGELEECHDOMSTATE"] = 0;
                        er.EndEdit();

                        //更改症方明细表中的扣库方志已扣库
                        if (er["ECIPENUM"].ToString().Trim() != "0")
                        {
                            // This is called only for rows whose ECIPENUM is not "0" after
                            // trimming.
                            leechdomEcipeInfoDAO.QueryNotChargeEcipeInfo(er["ECIPENUM"].ToString());
                        }

                        //更改库存表中的医材或药品的数量(以后可以放到数据层更改)
                        if (er["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            //如果等于"1",则表示发药时减库存
                            if (leechdomCutStore == "1")
                            {
                                // Medical-supply rows reduce stock only when leechdomCutStore is
                                // "1", and all other rows only when cutStore is "1". In both
                                // branches a result of 1 (data error) or 2 (insufficient stock)
                                // throws, so the insert below never runs for a failed charge.
                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules diagSendLed = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                int mark = diagSendLed.MinusClinicStoreAmount(er, BusinessRuleConn, nowTime, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim());
                                if (mark == 1)
                                {//数据错误，请重试！
                                    throw new Exception("处理药房药品总帐时，药品<" + er["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (mark == 2)
                                {//库存不足，不能发药
                                    throw new Exception("药品<" + er["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                        }
                        else
                        {
                            //如果等于"1",则表示发药时减库存
                            if (cutStore == "1")
                            {
                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules diagSendLed = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                int mark = diagSendLed.MinusClinicStoreAmount(er, BusinessRuleConn, nowTime, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim());
                                if (mark == 1)
                                {//数据错误，请重试！
                                    throw new Exception("处理药房药品总帐时，药品<" + er["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (mark == 2)
                                {//库存不足，不能发药
                                    throw new Exception("药品<" + er["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                        }
                    }

                    // The medicine rows are written only after every stock reduction has
                    // succeeded.
                    EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(BusinessRuleConn);
                    ecipeMedicineDAO.insertEntity((DataSet)ecipeMedicineData);

                    //更改症方明细表中的扣库方志已扣库
                    foreach (DataRow ecipeRow in ((DataSet)ecipeMedicineData).Tables[0].Rows)
                    {
                        // ecipenum holds the last prescription number seen, so consecutive rows
                        // with the same number cause one update. The same number appearing again
                        // later, after a different one, is updated again.
                        if (ecipenum != ecipeRow["ECIPENUM"].ToString())
                        {
                            ecipenum = ecipeRow["ECIPENUM"].ToString().Trim();
                            if (ecipenum != "0" || ecipenum == "")
                            {
                                leechdomEcipeInfoDAO.UpdateNotChargeEcipeInfo(ecipenum);
                            }
                        }
                    }
                }
                #endregion

                string hangID = string.Empty;

                // Only the first detail row's HANGID is checked. A non-empty value updates that
                // hung record.
                hangID = detailAccountData.Tables[0].Rows[0]["HANGID"].ToString();
                if (hangID != string.Empty)
                {
                    detailAccountDAO.UpdateHangData(hangID);
                }

                if (clinicRecipe == "1")
                {
                    // This list holds the recipe IDs already marked charged during this call. The
                    // recipe state update therefore runs once per ID, using the HANGTIME of the
                    // first row that carries it. HANGTIME must convert to a DateTime.
                    ArrayList clinicrecipe = new ArrayList();

                    foreach (DataRow detailRow in detailAccountData.Tables[0].Rows)
                    {
                        if (detailRow["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                        {
                            #region 更改医生工作站的检查化验手术申请表的收费标记和处方明细标记
                            EntityDAO.His.ClinicDoctor.ClinicPhysicianRecipeDAO recipeDAO = new EntityDAO.His.ClinicDoctor.ClinicPhysicianRecipeDAO(BusinessRuleConn);

                            string tmpRecipeID = detailRow["CLINICRECIPEID"].ToString().Trim();
                            if (!clinicrecipe.Contains(tmpRecipeID))
                            {
                                recipeDAO.updateRecipeState(detailRow["CLINICRECIPEID"].ToString().Trim(), 1, Convert.ToDateTime(detailRow["HANGTIME"]));
                                clinicrecipe.Add(tmpRecipeID);
                            }

                            // Unlike the state update, the recipe lookup and the check, lab or
                            // surgery document update run for every row with a recipe ID. A recipe
                            // shared by several rows has its document set to "1" more than once.
                            ClinicPhysicianRecipeData recipeData = (ClinicPhysicianRecipeData)recipeDAO.FindByClinicrecipeID(detailRow["CLINICRECIPEID"].ToString().Trim());

                            if (recipeData.Tables[0].Rows.Count > 0)
                            {
                                if (recipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "检查")
                                {
                                    EntityDAO.His.ClinicDoctor.CChecklistsDAO checklistdao = new EntityDAO.His.ClinicDoctor.CChecklistsDAO(BusinessRuleConn);
                                    checklistdao.UpdateDocstate(recipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }

                                if (recipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "化验")
                                {
                                    EntityDAO.His.ClinicDoctor.CLaboratoryreportDAO reportdao = new EntityDAO.His.ClinicDoctor.CLaboratoryreportDAO(BusinessRuleConn);
                                    reportdao.UpdateDocstate(recipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }
                                if (recipeData.Tables[0].Rows[0]["RECIPETYPE"].ToString().Trim() == "手术")
                                {
                                    EntityDAO.His.ClinicDoctor.CSurgicaldrapeDAO surgicaldrapedao = new EntityDAO.His.ClinicDoctor.CSurgicaldrapeDAO(BusinessRuleConn);
                                    surgicaldrapedao.UpdateDocstate(recipeData.Tables[0].Rows[0]["APPLYDOCNO"].ToString().Trim(), "1");
                                }
                            }
                            #endregion
                        }
                    }

                    // A register ID without "J" is resolved to its booking ID through the register
                    // record, and nothing happens if there is no record. A register ID containing
                    // "J" is used directly as the booking ID.
                    if (registerID.IndexOf("J") < 0)
                    {
                        EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = new EntityDAO.His.Register.RegisterInfoDAO(BusinessRuleConn);
                        DataSet getRegisterData = registerInfoDAO.GetRegisterInfo(registerID);
                        if (getRegisterData.Tables[0].Rows.Count > 0)
                        {
                            EntityDAO.His.Register.BespeakRegisterDAO bespeakRegisterDAO = new EntityDAO.His.Register.BespeakRegisterDAO(BusinessRuleConn);
                            bespeakRegisterDAO.UpdateUseMark(getRegisterData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim());
                        }
                    }
                    else
                    {
                        EntityDAO.His.Register.BespeakRegisterDAO bespeakRegisterDAO = new EntityDAO.His.Register.BespeakRegisterDAO(BusinessRuleConn);
                        bespeakRegisterDAO.UpdateUseMark(registerID);
                    }
                }

                #region 添加LIS标本代码
                if (isLisInter == "1")
                {
                    LisInterfaceRules lisRules = new LisInterfaceRules();
                    // The returned DataSet replaces the local reference. Both the insert below and
                    // the method's return value use the instance built by the LIS rules.
                    detailAccountData = lisRules.ClinicBuildCode(detailAccountData);
                }
                #endregion

                // Detail rows are inserted only after every field above has been set, including
                // the new IDs, the money totals and the LIS codes.
                detailAccountDAO.insertEntity(detailAccountData);

                #region 修改detailAccountData的PITCHON状态,为了发药窗口准备
                // These PITCHON changes happen after the insert and only affect the returned
                // DataSet that the dispensing-window steps read.
                foreach (DataRow dr2 in detailAccountData.Tables[0].Rows)
                {
                    dr2.BeginEdit();
                    dr2["PITCHON"] = true;
                    dr2.EndEdit();
                }
                #endregion

                //是否启用预摆药
                if (isPreDending == "1")
                {
                    //是否启用配药窗口
                    if ("1" == isUseDispensaryWindow)
                    {
                        //预摆药数据带着状态预摆药开始
                        EntityData.His.Pharmacy.DosageData dosageData = new EntityData.His.Pharmacy.DosageData();
                        // The medicine rows below are sorted by STOREROOMID, so tempStoreID
                        // changes once per storeroom and each storeroom's window list is looked up
                        // only once.
                        string tempStoreID = string.Empty;

                        EntityDAO.His.Pharmacy.PharmacyWindowDAO pwDAO = new EntityDAO.His.Pharmacy.PharmacyWindowDAO(BusinessRuleConn);
                        EntityDAO.His.Pharmacy.DosageDAO dosageDAO = new EntityDAO.His.Pharmacy.DosageDAO(BusinessRuleConn);
                        DataSet ds = new DataSet();

                        logService.Info("窗口号更新开始" + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        foreach (DataRow drTmp in ((DataSet)ecipeMedicineData).Tables[0].Select("", "STOREROOMID"))
                        {
                            if (drTmp["SUMMARY"].ToString().Trim() != "医材费")
                            {
                                if (tempStoreID != drTmp["STOREROOMID"].ToString().Trim())
                                {
                                    tempStoreID = drTmp["STOREROOMID"].ToString().Trim();

                                    // If a storeroom has no dispensing window of type "配药" with
                                    // flag 1, the office name is looked up only to build the
                                    // message, and the charge rolls back.
                                    ds = pwDAO.FindWindowInfo(tempStoreID, "配药", 1);
                                    if (0 == ds.Tables[0].Rows.Count)
                                    {
                                        EntityDAO.His.Common.OfficeDAO officeDAO = new EntityDAO.His.Common.OfficeDAO(BusinessRuleConn);
                                        EntityData.His.Common.OfficeData officeData = (EntityData.His.Common.OfficeData)officeDAO.FindByPrimaryKey(tempStoreID);

                                        throw new LogonException("没有维护或开启<" + officeData.Tables[0].Rows[0]["OFFICE"].ToString() + ">的配药窗口,请维护!");
                                    }
                                }

                                // Each DETAILACCOUNTID gets only one dosage row. Further medicine
                                // rows under the same detail are skipped.
                                if (!(((DataSet)dosageData).Tables[0].Select("DETAILACCOUNTID = '" + drTmp["DETAILACCOUNTID"].ToString().Trim() + "'").Length > 0))
                                {
                                    string tempWindowID = string.Empty;
                                    string pharmaryWindowID = string.Empty;

                                    // A window is taken from the first row of FindDosageCount when
                                    // that call returns rows. Otherwise the first window of the
                                    // storeroom found above is used.
                                    DataSet dsDosage = dosageDAO.FindDosageCount(tempStoreID, 0);
                                    if (dsDosage.Tables[0].Rows.Count > 0)
                                    {
                                        tempWindowID = dsDosage.Tables[0].Rows[0]["WINDOWID"].ToString();
                                        pharmaryWindowID = dsDosage.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                                    }
                                    else
                                    {
                                        tempWindowID = ds.Tables[0].Rows[0]["WINDOWID"].ToString();
                                        pharmaryWindowID = ds.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                                    }

                                    DataRow dosageRow = ((DataSet)dosageData).Tables["P_DOSAGE"].NewRow();
                                    dosageRow["PHARMACYID"] = tempStoreID;
                                    dosageRow["WINDOWID"] = tempWindowID;
                                    dosageRow["DETAILACCOUNTID"] = drTmp["DETAILACCOUNTID"].ToString().Trim();
                                    dosageRow["DOSAGESTATE"] = 0;//默认发药状态为0
                                    dosageRow["PHARMARYWINDOWID"] = pharmaryWindowID;
                                    ((DataSet)dosageData).Tables["P_DOSAGE"].Rows.Add(dosageRow);
                                }
                            }
                        }
                        logService.Info("窗口号更新结束" + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());

                        // The dosage rows are inserted before their windows are copied back. Each
                        // detail row that has a dosage row then takes that row's PHARMARYWINDOWID
                        // as its WINDOWID.
                        dosageDAO.insertEntity((DataSet)dosageData);

                        //修改发票的配药窗口标志
                        foreach (DataRow rowTmp in detailAccountData.Tables[0].Rows)
                        {
                            DataRow[] rs = ((DataSet)dosageData).Tables[0].Select("DETAILACCOUNTID = '" + rowTmp["DETAILACCOUNTID"].ToString() + "'");
                            if (rs.Length > 0)
                            {
                                rowTmp.BeginEdit();
                                rowTmp["WINDOWID"] = rs[0]["PHARMARYWINDOWID"];
                                rowTmp.EndEdit();
                            }
                        }
                    }
                    else
                    {
                        //预摆药数据带着状态预摆药开始
                        EntityData.His.Pharmacy.DosageCompleteData dosageData = new EntityData.His.Pharmacy.DosageCompleteData();
                        // This branch mirrors the one above but writes completed-dosage rows with
                        // state 1. It looks up windows of type "发药" and records each medicine
                        // row's OPERATORID with the current time rather than nowTime.
                        string tempStoreID = string.Empty;

                        EntityDAO.His.Pharmacy.PharmacyWindowDAO pwDAO = new EntityDAO.His.Pharmacy.PharmacyWindowDAO(BusinessRuleConn);
                        EntityDAO.His.Pharmacy.DosageCompleteDAO dosageDAO = new EntityDAO.His.Pharmacy.DosageCompleteDAO(BusinessRuleConn);
                        DataSet ds = new DataSet();

                        logService.Info("窗口号更新开始" + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        foreach (DataRow drTmp in ((DataSet)ecipeMedicineData).Tables[0].Select("", "STOREROOMID"))
                        {
                            if (drTmp["SUMMARY"].ToString().Trim() != "医材费")
                            {
                                if (tempStoreID != drTmp["STOREROOMID"].ToString().Trim())
                                {
                                    tempStoreID = drTmp["STOREROOMID"].ToString().Trim();

                                    ds = pwDAO.FindWindowInfo(tempStoreID, "发药", 1);
                                    if (0 == ds.Tables[0].Rows.Count)
                                    {
                                        EntityDAO.His.Common.OfficeDAO officeDAO = new EntityDAO.His.Common.OfficeDAO(BusinessRuleConn);
                                        EntityData.His.Common.OfficeData officeData = (EntityData.His.Common.OfficeData)officeDAO.FindByPrimaryKey(tempStoreID);

                                        throw new LogonException("没有维护或开启<" + officeData.Tables[0].Rows[0]["OFFICE"].ToString() + ">的发药窗口,请维护!");
                                    }
                                }

                                if (!(((DataSet)dosageData).Tables[0].Select("DETAILACCOUNTID = '" + drTmp["DETAILACCOUNTID"].ToString().Trim() + "'").Length > 0))
                                {
                                    string tempWindowID = string.Empty;
                                    string tempOperateID = string.Empty;
                                    string pharmaryWindowID = string.Empty;

                                    // When FindDosageCompleteInfo returns rows, both window fields
                                    // take that row's PHARMARYWINDOWID. Otherwise they come from
                                    // the storeroom's first window.
                                    DataSet dsDosage = dosageDAO.FindDosageCompleteInfo(tempStoreID, 1);
                                    if (dsDosage.Tables[0].Rows.Count > 0)
                                    {
                                        tempWindowID = dsDosage.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                                        pharmaryWindowID = dsDosage.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                                    }
                                    else
                                    {
                                        tempWindowID = ds.Tables[0].Rows[0]["WINDOWID"].ToString();
                                        pharmaryWindowID = ds.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                                    }

                                    DataRow dosageRow = ((DataSet)dosageData).Tables["P_DOSAGECOMPLETE"].NewRow();
                                    dosageRow["PHARMACYID"] = tempStoreID;
                                    dosageRow["WINDOWID"] = tempWindowID;
                                    dosageRow["DETAILACCOUNTID"] = drTmp["DETAILACCOUNTID"].ToString().Trim();
                                    dosageRow["DOSAGESTATE"] = 1;
                                    dosageRow["OPERATORID"] = drTmp["OPERATORID"].ToString();
                                    dosageRow["OPERATETIME"] = DateTime.Now;
                                    dosageRow["PHARMARYWINDOWID"] = pharmaryWindowID;
                                    ((DataSet)dosageData).Tables["P_DOSAGECOMPLETE"].Rows.Add(dosageRow);
                                }
                            }
                        }
                        logService.Info("窗口号更新结束" + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());

                        // After the insert, each detail row that has a completed-dosage row takes
                        // its PHARMARYWINDOWID as its WINDOWID.
                        dosageDAO.insertEntity((DataSet)dosageData);

                        //修改发票的配药窗口标志
                        foreach (DataRow rowTmp in detailAccountData.Tables[0].Rows)
                        {
                            DataRow[] rs = ((DataSet)dosageData).Tables[0].Select("DETAILACCOUNTID = '" + rowTmp["DETAILACCOUNTID"].ToString() + "'");
                            if (rs.Length > 0)
                            {
                                rowTmp.BeginEdit();
                                rowTmp["WINDOWID"] = rs[0]["PHARMARYWINDOWID"];
                                rowTmp.EndEdit();
                            }
                        }
                    }
                }

                // The medical-insurance setting picks which routine fills clinicBalanceData. Both
                // receive the first row's operator and nowTime.
                if (isMedicareMode == "1")
                {
                    UpdateClinicBalanceInfoByCharge(detailAccountData, clinicBalanceData, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString(), nowTime);
                }
                else
                {
                    UpdateClinicBalanceInfo(detailAccountData, clinicBalanceData, detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString(), nowTime);
                }

                ClinicBalanceRules clinicBalanceRules = new ClinicBalanceRules();
                // The settlement rows are written on the same connection, so they commit or roll
                // back together with the charge.
                clinicBalanceRules.insertEntity(clinicBalanceData, BusinessRuleConn, nowTime);

                //一卡通存款操作
                if (isEasyCardMode == "1")
                {
                    // When a stored-card prepayment is used, the sum of the stored-card prepayment
                    // rows is deducted from the card as a negative amount.
                    if (clinicBalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                    {
                        // The sum covers only the '预交金' rows with ISSTOREDCARD = 1.
                        decimal allStoredMoney = Convert.ToDecimal(clinicBalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金' AND ISSTOREDCARD = 1"));

                        BusinessRules.His.CardClubManager.CardSavingRules cardSavingRules = new BusinessRules.His.CardClubManager.CardSavingRules();
                        cardSavingRules.InsertByBalance(BusinessRuleConn, detailAccountData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), allStoredMoney * (-1), "结算", detailAccountData.Tables[0].Rows[0]["OPERATORID"].ToString(), nowTime);
                    }
                }
                //一卡通存款操作

                #region 存储过程按张数开票
                if (ChargeLimit != 0)
                {
                    //按费别开发票且打印药品明细
                    if (isPrintLedDetail == "1")
                    {
                        // These invoices are built inside the transaction after all rows are
                        // written, under the same ChargeLimit and flag tests that chose the
                        // pre-grouping before the transaction. Their result is passed back through
                        // the invoiceData parameter.
                        invoiceData = BuildInvoice(detailAccountData, (DataSet)ecipeMedicineData, BusinessRuleConn, ChargeLimit);
                    }
                    //按费别开发票且打印收费明细
                    else if (isPrintDetail == "1")
                    {
                        invoiceData = BuildDetailInvoice(BusinessRuleConn, detailAccountData, ChargeLimit);
                    }
                }
                #endregion

                #region 事务关闭
                //说明：事务关闭后，对象带出来才有最新的值
                trans.Commit();
                #endregion
                // The DataSet is returned only after Commit, so the caller sees the committed IDs,
                // windows and PITCHON flags.
                return detailAccountData;
            }
            catch (Exception exp)
            {
                //输出异常信息到数据库日志
                LogService logService = LogService.Createinstance("HisServer");
                // A separate logger is created in this block, and the message is logged before the
                // rollback.
                logService.Info(exp.Message);

                #region 如果发生异常则事务回滚
                trans.Rollback();
                #endregion
                // Every failure inside the transaction is rolled back and rethrown as a
                // LogonException that keeps the original as its inner exception.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                // The connection is closed on both the success and failure paths of the
                // transaction.
                BusinessRuleConn.Close();
            }
        }
    }
}
