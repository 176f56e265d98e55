#region Bookmark
//功能:床位管理业务规则
#endregion

using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;
using Sylatro.Framework.Common;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// InHosRecordRules 的摘要说明。
    /// </summary>
    public class InHosRecordRules
    {
        /// <summary>
        /// The class holds no fields. Every public method other than this constructor opens its own
        /// IDataAccess from DataAccessFactory and closes it in a finally block. Each also rethrows
        /// any failure as a LogonException carrying the original message and the original exception
        /// as inner exception. Because no state is kept between calls, one instance can serve any
        /// number of calls.
        /// </summary>
        public InHosRecordRules()
        {
        }
        /// <summary>
        /// 以事务方式回写实体数据层
        /// </summary>
        /// <param name="inHosRecordData">incureinhos_record 实体数据集</param>
        public void insertEntity(ref InHosRecordData inHosRecordData, DataSet patientInfoData, DataSet inHosRollFeeData, DataSet bedFileData, ref string AdvanceID, bool IfForegift)
        {
            // Decides later whether patientInfoData is updated or inserted. It is set true only
            // when the caller supplied a usable DIAGNOSEID. Inside the transaction it is forced
            // back to false if the database holds no patient row with that id.
            bool bIfExistDiagnose = false;
            // System setting "住院号产生方式" (how the inpatient number is produced). Only the value "0"
            // makes this method generate a fresh INHOSID inside the transaction; any other value
            // keeps the INHOSID the caller placed in the admission row.
            string maxInHosTypeString = SystemInfo.SystemConfigs["住院号产生方式"].DefaultValue;
            // System setting "是否使用一卡通". Only when it equals "1" do the card balance check and card
            // deduction near the end of the transaction run.
            string usecardflag = SystemInfo.SystemConfigs["是否使用一卡通"].DefaultValue;
            // Taken once, so the advance record, every charge and foregift row, TRANSACTDATE and
            // the card entry written by this call all carry the same timestamp.
            DateTime currentDate = DateTime.Now;

            // Running sum of the admission-time charge rows built below. It becomes
            // TOTALCONSUMEMONEY and is subtracted from the advance to give BALANCEMONEY.
            decimal totalConsumeMoney = 0;
            // Stays 0 unless an advance payment is recorded, so a registration with no advance
            // money ends with an ALLOWARREARAGEMONEY of 0.
            decimal moneyAllowarrearage = 0;

            // Admission and patient values are read from row 0 of table 0 throughout. An
            // INHOSTIMES of 1 or less counts as a first admission, which enables INHOSID
            // generation and clearing CASENUMBER. This conversion runs before the try block, so a
            // DBNull or non-numeric value surfaces as the raw conversion exception rather than a
            // LogonException.
            int inhostimes = Convert.ToInt32(inHosRecordData.Tables[0].Rows[0]["INHOSTIMES"]);//住院次数

            string _diagnoseid = string.Empty;
            // A DIAGNOSEID shorter than 10 characters after trimming, blank included, is treated
            // as missing; for example "12345" is replaced by a new id. The new id is obtained
            // without the data object opened below. It is written to both the admission row and
            // the patient row, and the patient's CODENO is set to "住院".
            if (Convert.ToString(inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"]).Trim().Length < 10 || Convert.ToString(inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"]).Trim() == string.Empty)
            {
                _diagnoseid = InHosMaxSerialNo.GetMaxDiagnoseID();
                inHosRecordData.Tables[0].Rows[0].BeginEdit();
                inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"] = _diagnoseid;
                inHosRecordData.Tables[0].Rows[0].EndEdit();

                // The patient row must carry the same new DIAGNOSEID, because the patient
                // existence check inside the transaction searches by the admission row's
                // DIAGNOSEID.
                patientInfoData.Tables[0].Rows[0].BeginEdit();
                patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"] = _diagnoseid;
                patientInfoData.Tables[0].Rows[0]["CODENO"] = "住院";
                patientInfoData.Tables[0].Rows[0].EndEdit();
            }
            else
            {
                // An id of 10 or more characters is kept as supplied. Whether that patient exists
                // is checked again in the database before the patient row is saved, and the flag
                // can still be reset there.
                bIfExistDiagnose = true;
            }

            // Admissions whose trimmed INHOSTRACK is exactly "急诊" (emergency) or "家庭病床" (home
            // sickbed) have CASEID blanked. On a first admission the patient's CASENUMBER is
            // blanked as well; any other track value leaves both columns as the caller set them.
            if (Convert.ToString(inHosRecordData.Tables[0].Rows[0]["INHOSTRACK"]).Trim() == "急诊" || Convert.ToString(inHosRecordData.Tables[0].Rows[0]["INHOSTRACK"]).Trim() == "家庭病床")
            {
                inHosRecordData.Tables[0].Rows[0].BeginEdit();
                inHosRecordData.Tables[0].Rows[0]["CASEID"] = "";
                inHosRecordData.Tables[0].Rows[0].EndEdit();

                if (inhostimes <= 1)
                {
                    patientInfoData.Tables[0].Rows[0].BeginEdit();
                    patientInfoData.Tables[0].Rows[0]["CASENUMBER"] = "";
                    patientInfoData.Tables[0].Rows[0].EndEdit();
                }
            }

            //进行打包操作，然后返回
            #region 作事务
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Every DAO and serial-number helper below receives this same data object. They all
            // run on the one connection on which the transaction is begun, and the catch block
            // rolls it back as a whole.
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                #region  //如果不是临时入院登记或者之前没有保存临时入院登记 生成不重复的住院编号
                // INHOSID is regenerated only when the setting is "0" and this is a first
                // admission; readmissions keep their existing number. This step must run before
                // the advance and charge blocks, because they copy INHOSID into their own rows.
                if (maxInHosTypeString == "0")
                {
                    if (inhostimes <= 1)
                    {
                        string InHosID = InHosMaxSerialNo.GetMaxInHosID(data);
                        inHosRecordData.Tables[0].Rows[0].BeginEdit();
                        inHosRecordData.Tables[0].Rows[0]["INHOSID"] = InHosID;
                        inHosRecordData.Tables[0].Rows[0].EndEdit();
                    }
                }
                #endregion

                #region 写入预交金信息，并更新发票信息

                // ADVANCEMONEY must convert to decimal; DBNull makes Convert.ToDecimal throw,
                // which rolls the transaction back. Only a positive amount creates an advance
                // record. Zero or a negative value leaves advanceRecordData empty, and that also
                // switches off the card deduction further down.
                decimal dAdvanceMoney = Convert.ToDecimal(inHosRecordData.Tables[0].Rows[0]["ADVANCEMONEY"]);//预交金金额
                AdvanceRecordData advanceRecordData = new AdvanceRecordData();//预交金实体集
                if (dAdvanceMoney > 0)
                {
                    DataRow advanceRecordRow = advanceRecordData.Tables[0].NewRow();
                    // The ref parameter is assigned at once, so the caller's AdvanceID already
                    // holds the new id even if a later step throws and everything is rolled back.
                    // When no advance is recorded, the caller's value is left untouched.
                    AdvanceID = InHosMaxSerialNo.GetMaxAdvanceID(data);    //获取预交金ID
                    advanceRecordRow["ADVANCEID"] = AdvanceID;
                    advanceRecordRow["CANCELMARK"] = 0;
                    // INHOSID and CURRENTINHOSMARK are copied from the admission row after any
                    // regeneration above, so the advance record points at the final admission
                    // number.
                    advanceRecordRow["INHOSID"] = inHosRecordData.Tables[0].Rows[0]["INHOSID"];
                    advanceRecordRow["CURRENTINHOSMARK"] = inHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                    advanceRecordRow["OFFICEID"] = inHosRecordData.Tables[0].Rows[0]["ENTERHOSOFFICEID"];
                    // The receipt number is the operator's current "预交款发票" (advance payment
                    // invoice) number, read on the transaction connection with OPERATORID as text.
                    // The card deduction later reuses this RECEIPTID as its reference.
                    advanceRecordRow["RECEIPTID"] = InHosMaxSerialNo.GetCurInvoiceNo(data, "预交款发票", Convert.ToString(inHosRecordData.Tables[0].Rows[0]["OPERATORID"]));
                    advanceRecordRow["PAYMODEID"] = inHosRecordData.Tables[0].Rows[0]["PAYMODEID"];
                    advanceRecordRow["PAYMONEY"] = inHosRecordData.Tables[0].Rows[0]["ADVANCEMONEY"];
                    advanceRecordRow["OPERATORID"] = inHosRecordData.Tables[0].Rows[0]["OPERATORID"];
                    advanceRecordRow["OPERATEDATE"] = currentDate;
                    advanceRecordData.Tables[0].Rows.Add(advanceRecordRow);
                    AdvanceRecordDAO advanceData = new AdvanceRecordDAO(data);
                    advanceData.insertEntity(advanceRecordData);

                    ChargeKindDAO chargeKindData = new ChargeKindDAO(data);
                    // The fee type's allowance is used as a multiplier on the advance. For
                    // example, ADVANCEMONEY 1000 with an allowance of 0.5 gives
                    // ALLOWARREARAGEMONEY 500. The lookup uses FEETYPEID converted to string.
                    moneyAllowarrearage = chargeKindData.FindAllowarrearageByChargeKindID(Convert.ToString(inHosRecordData.Tables[0].Rows[0]["FEETYPEID"]));
                }
                #endregion

                #region 写入床位费计价信息

                // Created here and used again at the end for the final insert of the admission
                // row, so both its query and its insert go through the transaction's data object.
                InHosRecordDAO inHosRecordDataDAO = new InHosRecordDAO(data);

                DataSet multipleItemData = new DataSet();
                // Each row returned for roll type 2 becomes one charge-detail row billed once at
                // admission, with AMOUNT 1 and MONEY equal to UNITPRICE. An empty result writes no
                // charge rows and leaves the total at 0.
                multipleItemData = inHosRecordDataDAO.FindOneItem(2);
                InHosChargeDetailData inHosChargeDetailData = new InHosChargeDetailData();//记价实体集
                if (multipleItemData.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow multipleItemRow in multipleItemData.Tables[0].Rows)
                    {
                        DataRow inHosChargeDetailRow = inHosChargeDetailData.Tables[0].NewRow();
                        inHosChargeDetailRow["INHOSID"] = inHosRecordData.Tables[0].Rows[0]["INHOSID"];
                        inHosChargeDetailRow["CURRENTINHOSMARK"] = inHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                        inHosChargeDetailRow["DIAGNOSEID"] = inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"];
                        // Detail account and bill numbers are drawn separately for every item from
                        // the serial helper, keyed by the admission's INHOSID and using the
                        // transaction connection.
                        inHosChargeDetailRow["DETAILACCOUNTID"] = InHosMaxSerialNo.GetMaxDetailAccountID(data, inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString());
                        inHosChargeDetailRow["BILLID"] = InHosMaxSerialNo.GetMaxBillID(data, inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString());
                        inHosChargeDetailRow["CANCELMARK"] = 0;
                        // Both the billing department and the executing department are set to the
                        // admission's INHOSOFFICEID.
                        inHosChargeDetailRow["BILLOFOFFICEID"] = inHosRecordData.Tables[0].Rows[0]["INHOSOFFICEID"];
                        inHosChargeDetailRow["EXECOFFICEID"] = inHosRecordData.Tables[0].Rows[0]["INHOSOFFICEID"];
                        inHosChargeDetailRow["OPERATEDATE"] = currentDate;
                        inHosChargeDetailRow["OPERATORID"] = inHosRecordData.Tables[0].Rows[0]["OPERATORID"];
                        inHosChargeDetailRow["ACCOUNTSTYPE"] = "入院记一次";
                        // The cash, account, discount and self-pay split columns, ORDERID and
                        // ESCAPECHARGEMARK all start at 0 for these rows.
                        inHosChargeDetailRow["CASHDEFRAY"] = 0;
                        inHosChargeDetailRow["ACCOUNTDEFRAY"] = 0;
                        inHosChargeDetailRow["DISCOUNTPAY"] = 0;
                        inHosChargeDetailRow["SELFMONEYPAY"] = 0;
                        inHosChargeDetailRow["ORDERID"] = 0;
                        // OCCURDATE and OPERATEDATE are both the single timestamp taken at the
                        // start of the method.
                        inHosChargeDetailRow["OCCURDATE"] = currentDate;
                        inHosChargeDetailRow["ESCAPECHARGEMARK"] = 0;
                        inHosChargeDetailRow["ITEMID"] = multipleItemRow["ITEMID"];
                        inHosChargeDetailRow["UNITPRICE"] = multipleItemRow["UNITPRICE"];
                        inHosChargeDetailRow["AMOUNT"] = 1;
                        inHosChargeDetailRow["MONEY"] = multipleItemRow["UNITPRICE"];
                        // MEDICARETYPE takes the item's ESPECIALCHECK value unchanged.
                        inHosChargeDetailRow["MEDICARETYPE"] = multipleItemRow["ESPECIALCHECK"];
                        inHosChargeDetailData.Tables[0].Rows.Add(inHosChargeDetailRow);
                        // Each MONEY is rounded to two decimals before summing, while the
                        // unrounded value stays in the row. For example, items priced 20.00 and
                        // 15.50 give a total of 35.50.
                        totalConsumeMoney += DecimalRound.Round(Convert.ToDecimal(inHosChargeDetailRow["MONEY"]), 2);
                    }
                }
                // insertEntity is called even when no items were found, in which case it receives
                // an empty table.
                InHosChargeDetailDAO inHosChargeDetailDataDAO = new InHosChargeDetailDAO(data);
                inHosChargeDetailDataDAO.insertEntity(inHosChargeDetailData);

                // Read after the optional regeneration, so CASEID and the patient's CASENUMBER
                // both end up equal to the final INHOSID.
                string strInhosid = inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString();
                inHosRecordData.Tables[0].Rows[0].BeginEdit();
                inHosRecordData.Tables[0].Rows[0]["TOTALCONSUMEMONEY"] = totalConsumeMoney;
                // BALANCEMONEY is the advance minus the charges. An advance of 1000 with charges
                // of 35.50 leaves 965.50; with no advance and the same charges it is −35.50.
                inHosRecordData.Tables[0].Rows[0]["BALANCEMONEY"] = dAdvanceMoney - totalConsumeMoney;
                inHosRecordData.Tables[0].Rows[0]["CASEID"] = strInhosid;
                inHosRecordData.Tables[0].Rows[0]["TRANSACTDATE"] = currentDate;
                inHosRecordData.Tables[0].Rows[0]["ALLOWARREARAGEMONEY"] = dAdvanceMoney * moneyAllowarrearage;
                inHosRecordData.Tables[0].Rows[0].EndEdit();

                // CASENUMBER is set between BeginInit and EndInit on the table, not inside a row
                // edit like the other changes in this method.
                patientInfoData.Tables[0].BeginInit();
                patientInfoData.Tables[0].Rows[0]["CASENUMBER"] = strInhosid;
                patientInfoData.Tables[0].EndInit();

                PatientInfoDAO PatientInfoBussiness = new PatientInfoDAO(data);
                // Looks the patient up by the admission row's DIAGNOSEID on the transaction
                // connection. Finding no row forces the insert path even for a caller-supplied id,
                // so an id of 10 or more characters unknown to the database is still saved as a
                // new patient.
                DataSet ds = PatientInfoBussiness.FindPatientInfoByDiagnoseid(inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"].ToString());
                if (ds.Tables[0].Rows.Count == 0)
                    bIfExistDiagnose = false;

                if (bIfExistDiagnose)
                {
                    // AcceptChanges clears the rows' Added or Modified state. Each row then goes
                    // through an empty BeginEdit/EndEdit before updateEntity writes the set. The
                    // insert path instead passes the rows in whatever state the caller left them.
                    patientInfoData.AcceptChanges();

                    foreach (DataRow patientRow in patientInfoData.Tables[0].Rows)
                    {
                        patientRow.BeginEdit();
                        patientRow.EndEdit();
                    }
                    PatientInfoBussiness.updateEntity(patientInfoData);
                }
                else
                {
                    PatientInfoBussiness.insertEntity(patientInfoData);
                }
                #endregion

                #region 写入床位滚动费PriceCounting信息
                // Roll fee rows are optional, and null skips this block. Each row is tied to this
                // admission's INHOSID and CURRENTINHOSMARK, and its COUNTPRICEENDDATE starts at
                // the admission's ENTERHOSDATE.
                if (inHosRollFeeData != null)
                {
                    foreach (DataRow rollFeeRow in inHosRollFeeData.Tables[0].Rows)
                    {
                        rollFeeRow.BeginEdit();
                        rollFeeRow["INHOSID"] = inHosRecordData.Tables[0].Rows[0]["INHOSID"];
                        rollFeeRow["CURRENTINHOSMARK"] = inHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                        rollFeeRow["COUNTPRICEENDDATE"] = inHosRecordData.Tables[0].Rows[0]["ENTERHOSDATE"];
                        rollFeeRow.EndEdit();
                    }
                    InHosRollFeeDAO inHosRollFeeDAO = new InHosRollFeeDAO(data);
                    inHosRollFeeDAO.insertEntity(inHosRollFeeData);
                }
                #endregion

                #region 写床位使用状态
                BedFileDAO bedFileDAO = new BedFileDAO(data);
                // GetChanges returns null when the bed table has no added, modified or deleted
                // rows. In that case no bed state is written.
                if (bedFileData.Tables[0].GetChanges() != null)
                {
                    bedFileDAO.UpdateBedUseState(bedFileData); //更新床位

                }
                #endregion

                // More than one admission row aborts the whole registration. This check runs after
                // the earlier writes, so those writes are undone by the rollback in the catch
                // block.
                if (inHosRecordData.Tables[0].Rows.Count > 1)
                {
                    throw new LogonException("病人信息不正确,请重新输入!");
                }
                else
                {
                    // The admission row itself is inserted only after the charges, patient, roll
                    // fee and bed writes have succeeded.
                    inHosRecordDataDAO.insertEntity(inHosRecordData);

                    // Only the date parts are compared. An ENTERHOSDATE of yesterday or earlier
                    // triggers AccountRollFee, while today skips it. Any nonzero return code is
                    // treated as failure and rolls everything back.
                    if (Convert.ToDateTime(inHosRecordData.Tables[0].Rows[0]["ENTERHOSDATE"]).Date < System.DateTime.Now.Date)
                    {
                        if (inHosChargeDetailDataDAO.AccountRollFee(inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(inHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString())) != 0)
                        {
                            throw new LogonException("床位滚动费执行出错!");
                        }
                    }

                    #region 更新住院一次性记价(押金)
                    // Total of the foregift items added below. It is added to the advance when the
                    // card balance is checked and charged, and stays 0 when IfForegift is false.
                    decimal moneyForegift = 0;//押金

                    if (IfForegift)
                    {
                        ForegiftRecordDAO foreifitDAO = new ForegiftRecordDAO(data);
                        ForegiftRecordData foreifitData = new ForegiftRecordData();
                        ForegiftDetailData foreifitdeatailData = new ForegiftDetailData();
                        ForegiftDetailDAO foreifitdeatailDAO = new ForegiftDetailDAO(data);

                        // Every row returned by FindAll becomes one foregift detail row for this
                        // admission. INHOSID, INHOSTIMES and CURRENTINHOSMARK are stored as
                        // strings.
                        foreifitData = (ForegiftRecordData)foreifitDAO.FindAll();
                        foreach (DataRow foreifitRow in foreifitData.Tables[0].Rows)
                        {
                            DataRow inHosChargeDetailRow = foreifitdeatailData.Tables[0].NewRow();
                            inHosChargeDetailRow["INHOSID"] = inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString();
                            inHosChargeDetailRow["INHOSTIMES"] = inHosRecordData.Tables[0].Rows[0]["INHOSTIMES"].ToString();
                            inHosChargeDetailRow["FOREGIFTITEMID"] = foreifitRow["FOREGIFTITEMID"];
                            inHosChargeDetailRow["MONEY"] = foreifitRow["MONEY"];
                            inHosChargeDetailRow["CANCELMARK"] = 0;
                            inHosChargeDetailRow["OPERATEDATE"] = currentDate;
                            inHosChargeDetailRow["OPERATORID"] = inHosRecordData.Tables[0].Rows[0]["OPERATORID"];
                            inHosChargeDetailRow["CURRENTINHOSMARK"] = inHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();


                            foreifitdeatailData.Tables[0].Rows.Add(inHosChargeDetailRow);

                            // For example, two foregift items of 200 and 300 give a moneyForegift
                            // of 500.
                            moneyForegift += Convert.ToDecimal(foreifitRow["MONEY"]);

                        }
                        // Written only when IfForegift is true; if FindAll returned no rows, an
                        // empty table is passed.
                        foreifitdeatailDAO.insertEntity(foreifitdeatailData);
                    }
                    #endregion

                    if (usecardflag == "1")//如果启用了门诊一卡通
                    {
                        // The card is charged only when PAYMODE is "门诊预交金" (outpatient prepayment)
                        // and an advance record was built in this call, which means ADVANCEMONEY
                        // was positive. Otherwise the card is not touched even with the setting
                        // on.
                        if (inHosRecordData.Tables[0].Rows[0]["PAYMODE"].ToString().Trim() == "门诊预交金" && advanceRecordData.Tables[0].Rows.Count > 0)
                        {
                            BusinessRules.His.CardClubManager.CardAuthorizationRules objCardAuthorization = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                            // The balance is read for the patient's trimmed DIAGNOSEID using the
                            // transaction's data object.
                            decimal Money = objCardAuthorization.FindCardBalance(inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim(), data);
                            // The card must cover advance plus foregift. With a balance of 1200,
                            // an advance of 1000 and foregift of 500, 1200 < 1500 and the
                            // registration is rolled back.
                            if (Money < dAdvanceMoney + moneyForegift)
                            {
                                throw new Exception("门诊预交金余额不足,操作不能继续!");
                            }
                            BusinessRules.His.CardClubManager.CardSavingRules objSaving = new BusinessRules.His.CardClubManager.CardSavingRules();
                            // Records a negative entry of (advance + foregift), −1500 in the
                            // example above, typed "退款" with the note "转住院预交金" and the advance
                            // record's RECEIPTID. It is passed the transaction's data object.
                            objSaving.InsertByBalance(data, inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim(), (dAdvanceMoney + moneyForegift) * -1, "退款", inHosRecordData.Tables[0].Rows[0]["OPERATORID"].ToString(), currentDate, "转住院预交金", advanceRecordData.Tables[0].Rows[0]["RECEIPTID"].ToString().Trim());
                        }
                    }

                    //回写医保的信息
                    if (inHosRecordData.Tables[0].Rows[0]["MEDREGISTERID"].ToString().Trim() != string.Empty)
                    {
                        // Runs only when MEDREGISTERID is non-blank after trimming. The whole
                        // admission row is handed to the medicare DAO along with that register id.
                        EntityDAO.His.Medicare.MedicareInOutAuditingDAO medicareDAO = new MedicareInOutAuditingDAO(data);
                        medicareDAO.UpdateByRegisterID(inHosRecordData.Tables[0].Rows[0]["MEDREGISTERID"].ToString().Trim(), inHosRecordData.Tables[0].Rows[0]);
                    }
                }
                // Commit is reached only when every step above succeeded.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Every failure inside the try is rolled back, including the validation exceptions
                // raised above. It is then rethrown as a new LogonException with the same message
                // and the original as inner exception.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether the transaction committed or rolled back.
                data.Close();
            }
            #endregion
        }
        /// <summary>
        /// 以事务方式回写实体数据层
        /// </summary>
        /// <param name="inHosRecordData">incureinhos_record 实体数据集</param>
        public void insertEntity(ref InHosRecordData inHosRecordData, DataSet patientInfoData)
        {
            // A reduced registration that writes only the patient and admission rows. There is no
            // INHOSID generation, advance record, charge rows, roll fees, bed state, foregift,
            // card or medicare step.
            bool bIfExistDiagnose = false;
            decimal totalConsumeMoney = 0;
            decimal moneyAllowarrearage = 0;
            string _diagnoseid = string.Empty;
            // Here only the exact value "0" after trimming counts as a missing DIAGNOSEID; any
            // other value, blank included, is kept as supplied. CODENO is not changed in this
            // overload.
            if (inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim() == "0")
            {
                _diagnoseid = InHosMaxSerialNo.GetMaxDiagnoseID();
                inHosRecordData.Tables[0].Rows[0].BeginEdit();
                inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"] = _diagnoseid;
                inHosRecordData.Tables[0].Rows[0].EndEdit();

                patientInfoData.Tables[0].Rows[0].BeginEdit();
                patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"] = _diagnoseid;
                patientInfoData.Tables[0].Rows[0].EndEdit();
            }
            else
            {
                bIfExistDiagnose = true;
            }

            //进行打包操作，然后返回
            #region 作事务
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InHosRecordDAO inHosRecordDataDAO = new InHosRecordDAO(data);
                // INHOSID must already be set by the caller. It is copied unchanged into CASEID
                // and into the patient's CASENUMBER.
                string strInhosid = inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString();
                decimal dAdvanceMoney = Convert.ToDecimal(inHosRecordData.Tables[0].Rows[0]["ADVANCEMONEY"]);//预交金金额

                inHosRecordData.Tables[0].Rows[0].BeginEdit();
                // totalConsumeMoney and moneyAllowarrearage are never changed in this overload.
                // TOTALCONSUMEMONEY and ALLOWARREARAGEMONEY are therefore written as 0, and
                // BALANCEMONEY equals the advance; for example, ADVANCEMONEY 800 gives
                // BALANCEMONEY 800.
                inHosRecordData.Tables[0].Rows[0]["TOTALCONSUMEMONEY"] = totalConsumeMoney;
                inHosRecordData.Tables[0].Rows[0]["BALANCEMONEY"] = dAdvanceMoney - totalConsumeMoney;
                inHosRecordData.Tables[0].Rows[0]["CASEID"] = strInhosid;
                inHosRecordData.Tables[0].Rows[0]["TRANSACTDATE"] = DateTime.Now;
                inHosRecordData.Tables[0].Rows[0]["ALLOWARREARAGEMONEY"] = dAdvanceMoney * moneyAllowarrearage;
                inHosRecordData.Tables[0].Rows[0].EndEdit();

                patientInfoData.Tables[0].BeginInit();
                patientInfoData.Tables[0].Rows[0]["CASENUMBER"] = strInhosid;
                patientInfoData.Tables[0].EndInit();

                PatientInfoDAO PatientInfoBussiness = new PatientInfoDAO(data);
                // Same existence rule as the larger overload: no patient row with this DIAGNOSEID
                // means insert, regardless of how the id was obtained.
                DataSet ds = PatientInfoBussiness.FindPatientInfoByDiagnoseid(inHosRecordData.Tables[0].Rows[0]["DIAGNOSEID"].ToString());

                if (ds.Tables[0].Rows.Count == 0)
                    bIfExistDiagnose = false;

                // When the patient exists, the rows are reset with AcceptChanges and an empty edit
                // before updateEntity, exactly as in the larger overload.
                if (bIfExistDiagnose)
                {
                    patientInfoData.AcceptChanges();

                    foreach (DataRow patientRow in patientInfoData.Tables[0].Rows)
                    {
                        patientRow.BeginEdit();
                        patientRow.EndEdit();
                    }
                    PatientInfoBussiness.updateEntity(patientInfoData);
                }
                else
                {
                    PatientInfoBussiness.insertEntity(patientInfoData);
                }

                // A second admission row aborts and rolls back the patient write already made.
                // Commit sits inside the else, so only the single-row case commits.
                if (inHosRecordData.Tables[0].Rows.Count > 1)
                {
                    throw new LogonException("病人信息不正确,请重新输入!");
                }
                else
                {
                    inHosRecordDataDAO.insertEntity(inHosRecordData);

                    trans.Commit();
                }

            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
            #endregion
        }
        /// <summary>
        /// 以事务方式回写实体数据层
        /// </summary>
        /// <param name="inHosRecordData">incureinhos_record 实体数据集</param>
        public void updateEntity(DataSet inHosRecordData, DataSet patientInfoData, string OperatorID)
        {
            // Updates an existing admission and its patient rows in one transaction. It then
            // renames every newborn linked to this admission as a mother, so all three kinds of
            // write commit or roll back together.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                // UpdateInHosInfo runs first with the operator id. The row-level updateEntity call
                // follows on the same transaction.
                InHosRecordDAO.UpdateInHosInfo(inHosRecordData, OperatorID);
                // Every admission row gets CASEID equal to its own INHOSID before updateEntity
                // writes the set.
                foreach (DataRow row in inHosRecordData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["CASEID"] = row["INHOSID"];
                    row.EndEdit();
                }
                InHosRecordDAO.updateEntity(inHosRecordData);

                PatientInfoDAO PatientInfoDAO = new PatientInfoDAO(data);
                // Every patient row gets CASENUMBER from the first admission row's INHOSID, so row
                // 0 must be the admission being edited.
                foreach (DataRow row in patientInfoData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["CASENUMBER"] = inHosRecordData.Tables[0].Rows[0]["INHOSID"];
                    row.EndEdit();
                }
                PatientInfoDAO.updateEntity(patientInfoData);

                // Children are found by using the first admission row's INHOSID as mother id. An
                // empty result skips the renaming loop.
                InHosRecordData childRecord = (InHosRecordData)InHosRecordDAO.FindChildInfoByMotherID(inHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString());
                foreach (DataRow row in childRecord.Tables[0].Rows)
                {
                    PatientInfoData patientInfo = (PatientInfoData)PatientInfoDAO.FindPatientInfoByDiagnoseid(row["DIAGNOSEID"].ToString());
                    if (patientInfo.Tables[0].Rows.Count > 0)
                    {
                        patientInfo.Tables[0].Rows[0].BeginEdit();
                        // A child whose SEX is exactly "男" is named the mother's name plus "之子";
                        // any other value, blank included, gets the mother's name plus "之女". The
                        // mother's name comes from row 0 of patientInfoData, so a mother named A
                        // gives "A之子".
                        if (patientInfo.Tables[0].Rows[0]["SEX"].ToString() == "男")
                        {
                            patientInfo.Tables[0].Rows[0]["PATIENTNAME"] = patientInfoData.Tables[0].Rows[0]["PATIENTNAME"].ToString() + "之子";
                        }
                        else
                        {
                            patientInfo.Tables[0].Rows[0]["PATIENTNAME"] = patientInfoData.Tables[0].Rows[0]["PATIENTNAME"].ToString() + "之女";
                        }
                        patientInfo.Tables[0].Rows[0].EndEdit();
                    }
                    // updateEntity is called for each child, including children for whom no
                    // patient row was found.
                    PatientInfoDAO.updateEntity(patientInfo);
                }

                // One commit covers the admission update, the patient update and all child
                // renames.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 以事务方式回写实体数据层
        /// </summary>
        /// <param name="inHosRecordData">incureinhos_record 实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes through the DAO inside a transaction of its own. Which rows are removed
            // depends on the DataSet passed in.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据实体的主键查询数据实体
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>查询后的数据库</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only pass-through that opens no transaction. The DAO's DataSet is returned as
            // is, and the finally block closes the connection after the return value has been
            // obtained.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindByPrimaryKey(strKeyValue);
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
        /// Forwards InhosID unchanged to the DAO query of the same name and returns its result.
        /// </summary>
        public DataSet FindInfor(string InhosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInfor(InhosID);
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
        /// 根据实体的主键查询数据实体
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>查询后的数据库</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Same as the single-key overload, except that the ArrayList of key values is handed
            // to the DAO as is.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindByPrimaryKey(KeyValue);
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
        /// 根据住院号查询住院信息,用于床位管理中病人信息
        /// </summary>
        /// <param name="sCaseNumber">住院号</param>
        /// <returns>根据住院号查询出来的记录</returns>
        public DataSet FindInHosInfo(string InHosNo)
        {
            // InHosNo is not checked here; an empty or unknown number goes straight to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosInfo(InHosNo);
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
        /// 查询住院人员所转到的目的科室床位信息
        /// </summary>
        public DataSet FindNewInHosInfo(string InHosNo)
        {
            // Calls the DAO's FindNewInHosInfo, a query separate from FindInHosInfo above, with
            // the same kind of number argument.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindNewInHosInfo(InHosNo);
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
        /// 根据住院号查看出院病人
        /// </summary>
        /// <param name="sCaseNumber"></param>
        /// <returns></returns>
        public DataSet FindoutHosInfo(string InHosNo)
        {
            // Query for discharged admissions by number. Any DAO error comes back wrapped in
            // LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindoutHosInfo(InHosNo);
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
        /// 根据住院号查询出该病人最大的住院次数
        /// </summary>
        /// <param name="sCaseNumber"></param>
        /// <returns></returns>
        public DataSet FindMaxInhostimesInfo(string InHosNo)
        {
            // Returns the DAO's DataSet unchanged; this layer does not pick a maximum itself.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindMaxInhostimesInfo(InHosNo);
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
        /// 查询婴儿信息
        /// </summary>
        /// <param name="MotherID">母亲的入院ID</param>
        /// <returns>婴儿信息</returns>
        public DataSet FindNewInHosInfo_Mother(string MotherID)
        {
            // MotherID is matched by the DAO. The two-argument overload below also passes a sex
            // value.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindNewInHosInfo_Mother(MotherID);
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
        /// 查询婴儿信息
        /// </summary>
        /// <param name="MotherID">母亲的入院ID</param>
        /// <returns>婴儿信息</returns>
        public DataSet FindNewInHosInfo_Mother(string MotherID, string Sex)
        {
            // Sex is passed to the DAO as given, with no mapping of values here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindNewInHosInfo_Mother(MotherID, Sex);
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
        /// 设定母亲标志
        /// </summary>
        /// <param name="InhosID">住院ID</param>
        /// <param name="state">是否母亲</param>
        /// <returns>添加的信息</returns>
        public DataSet SetMotherID(string InhosID, string state)
        {
            // Runs without a SingleTransaction. InhosID and state go to the DAO exactly as given,
            // and its DataSet is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.SetMotherID(InhosID, state);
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
        /// 查询母亲婴儿已经出院信息
        /// </summary>
        /// <param name="MotherID">母亲的入院ID</param>
        /// <returns>婴儿信息</returns>
        public DataSet FindLeaveHos_Mother(string MotherID)
        {
            // Forwards MotherID to the DAO's discharge query for mothers and newborns.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindLeaveHos_Mother(MotherID);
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
        /// 获取当前操作员的预交款发票号
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <returns>预交款发票号</returns>
        public string GetCurTemporaryInvoiceNo(string OperatorID, ref int RemainNumber)
        {
            // Reads the operator's current "预交款发票" invoice number, the same invoice type the full
            // registration stores as RECEIPTID. RemainNumber is passed by ref straight through to
            // the serial helper.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return InHosMaxSerialNo.GetCurTemporaryInvoiceNo(data, "预交款发票", OperatorID, ref RemainNumber);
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
        /// 获取住院管理中所有病人中住院次数最大的住院号的记录
        /// </summary>
        /// <returns>获取的记录,至少是一个空的记录集</returns>
        public String GetMaxTemporaryInHosID()
        {
            // Delegates to InHosMaxSerialNo on a connection of its own, outside any transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return InHosMaxSerialNo.GetMaxTemporaryInHosID(data);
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
        /// 通过病人InHosID查看病人住院信息,取出最大的InHosID号,只用于增加时候的操作
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns> 返回查询的病人住院结果,如果没有查到返回的记录集是一个空的记录集,不为null.</returns>
        public DataSet FindInHosInfoByInHosID(string InHosID)
        {
            // The empty DataSet created first is replaced by the DAO result, so the caller gets
            // exactly what the DAO returns.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                ds = InHosRecordDAO.FindInHosInfoByInHosID(InHosID);
                return ds;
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
        /// 通过病人InHosID查看病人住院信息,
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">当前住院次数</param>
        /// <returns> 返回查询的病人住院结果,如果没有查到返回的记录集是一个空的记录集,不为null.</returns>
        public DataSet FindInHosInfoByInHosID(string InHosID, int CurrentInHosMark)
        {
            // Same as the one-argument overload, but CurrentInHosMark is also passed, selecting
            // one admission of the patient.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                ds = InHosRecordDAO.FindInHosInfoByInHosID(InHosID, CurrentInHosMark);
                return ds;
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
        /// 通过病人InHosID查看病人住院信息,取出最大的InHosID号
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns> 返回查询的病人住院结果,如果没有查到返回的记录集是一个空的记录集,不为null.</returns>
        public DataSet FindInHosInfoByInHosIDD(string InHosID)
        {
            // Calls the DAO's FindInHosInfoByInHosIDD, separate from FindInHosInfoByInHosID, with
            // the same argument.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                ds = InHosRecordDAO.FindInHosInfoByInHosIDD(InHosID);
                return ds;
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
        /// 根据case 查询
        /// </summary>
        /// <param name="CaseID">CaseID</param>
        /// <returns>查询的结果</returns>
        public DataSet FindInHosInfoByCaseID(string CaseID)
        {
            // CaseID is forwarded unchanged; CASEID is the column the registration methods fill
            // with INHOSID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                ds = InHosRecordDAO.FindInHosInfoByCaseID(CaseID);
                return ds;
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
        /// 根据姓名查询住院信息
        /// </summary>
        /// <param name="name">姓名</param>
        /// <returns>查询结果</returns>
        public DataSet FindInHosInfoByPatientName(string name)
        {
            // Name search is delegated to the DAO, and the name string is passed exactly as typed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                ds = InHosRecordDAO.FindInHosInfoByPatientName(name);
                return ds;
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
        /// 查找记价项目:床位费等
        /// </summary>
        /// <returns></returns>
        public DataSet FindRollItem()
        {
            // Forwards to the DAO's roll item query with no arguments.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindRollItem();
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
        /// 查找住院一次性项目:床位费等 rolltype 1:一次性2:滚动
        /// </summary>
        /// <param name="ordertypeid">1:一次性2:滚动</param>
        /// <returns></returns>
        public DataSet FindOneItem(int rollType)
        {
            // The full registration calls the DAO's FindOneItem(2) directly on its transaction
            // connection. This wrapper runs the same query for any rollType on a fresh connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindOneItem(rollType);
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
        /// 查找现有住院病人科室
        /// </summary>
        /// <returns>在职员工实体DataSet</returns>
        public DataSet FindOfficeBedID()
        {
            // The parameterless overload returns a DataSet. The two-argument FindOfficeBedID
            // further down returns a single string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindOfficeBedID();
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
        /// 查询
        /// </summary>
        /// <returns>查询的结果</returns>
        public DataSet FindAll()
        {
            // Returns every row the DAO's FindAll yields; ReturnCountAll counts these same rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAll();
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
        /// 通过住院号查询病人情况
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns></returns>
        public DataSet GetInHosPatientInfo(string InHosID)
        {
            // InHosID is forwarded unchanged and the DAO result is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetInHosPatientInfo(InHosID);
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
        /// 查询在院病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(string InHosId)
        {
            // String overload of FindAll that forwards InHosId to the DAO's matching overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAll(InHosId);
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
        /// 查询病人入院信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns></returns>
        public DataSet FindPaientInfoByInhosid(string InHosID)
        {
            // Forwards InHosID to the DAO method whose name is spelled FindPaientInfoByInhosid.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindPaientInfoByInhosid(InHosID);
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
        /// 查询已结帐的病人的病人信息
        /// </summary>
        public DataSet FindAccountPatientInfo()
        {
            // Parameterless query passed straight to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAccountPatientInfo();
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
        public DataSet FindInHosNonAccountBalancePatientInfo()
        {
            // Parameterless form; the overload below restricts the query by InHosID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosNonAccountBalancePatientInfo();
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
        public DataSet FindInHosNonAccountBalancePatientInfo(string InHosID)
        {
            // Same DAO query as above, with InHosID passed through.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosNonAccountBalancePatientInfo(InHosID);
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
        /// 根据住院号与住院次数查询病人信息
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="inhosmark">住院次数</param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosIdAndCurrentInhosMark(string inHosId, int inhosmark)
        {
            // Both the number and the admission mark are forwarded; inhosmark selects which
            // admission of the patient is read.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindPatientInfoByInHosIdAndCurrentInhosMark(inHosId, inhosmark);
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
        /// 删除病人入院信息
        /// </summary>
        /// <param name="inHosID">病人InhosID</param>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="IfReturnForegift">是否退押金</param>
        public void DeleteInHosInfo(string inHosID, string OperatorID, bool IfReturnForegift)
        {
            // The serial counter for "H_DELINHOS_INFO" is advanced on the transaction connection
            // before the DAO delete. A failing delete therefore rolls the counter step back as
            // well. IfReturnForegift and OperatorID are passed to the DAO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                InHosRecordDAO inHos = new InHosRecordDAO(data);
                MaxSerialNo.GetMaxSerialNo(data, "H_DELINHOS_INFO");

                //向删除表(H_DELINHOS_INFO)(病人入病人住院记录删除表)插入信息计数++
                inHos.DeleteInHosInfo(inHosID, OperatorID, IfReturnForegift);

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询病名
        /// </summary>
        /// <param name="ENTERHOSDIAGNOSEID">病名ID</param>
        /// <returns>病名dataset</returns>
        public DataSet FindSickName(string ENTERHOSDIAGNOSEID)
        {
            // ENTERHOSDIAGNOSEID is forwarded unchanged to the DAO's name lookup.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindSickName(ENTERHOSDIAGNOSEID);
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
        /// 查找记价项目:指定科室和床位
        /// </summary>
        /// <param name="OfficeID">科室id</param>
        /// <param name="BedID">床位id</param>
        /// <returns>查询结果</returns>
        public DataSet FindRollItemByOfficeBed(string OfficeID, string BedID)
        {
            // Takes the department first and the bed second, both as strings.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindRollItemByOfficeBed(OfficeID, BedID);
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
        /// 根据科室床位查询滚动费用信息
        /// </summary>
        /// <param name="BedID">床位ID</param>
        /// <param name="OfficeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindRollItemByBedID(string BedID, int OfficeID)
        {
            // The argument order is reversed from FindRollItemByOfficeBed: bed first, then
            // department as an int.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindRollItemByBedID(BedID, OfficeID);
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
        /// 查找是否已经存在这个病人的住院信息
        /// </summary>
        /// <returns>如果有返回1,如果没有返回0</returns>
        public int GetInHosCount(string Name, string Sex)
        {
            // Returns the DAO's count for this name and sex combination unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetInHosCount(Name, Sex);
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
        /// 获得在院列表
        /// </summary>
        /// <returns>在院列表</returns>
        public DataSet GetInHosList()
        {
            // Parameterless list query passed straight to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetInHosList();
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
        /// 根据住院号查找担保人信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="Cautioner">担保人</param>
        public void UpdateCautioner(string InHosID, string Cautioner)
        {
            // A single write performed without a SingleTransaction. Cautioner is stored through
            // the DAO for the given InHosID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.UpdateCautioner(InHosID, Cautioner);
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
        /// 获取临时病历号
        /// </summary>
        /// <returns>返回值，获取成功临时病历号，获取失败，空字符串</returns>
        public string GetCurTemporaryCaseID()
        {
            // Delegates to the serial helper on a connection of its own; its return value goes
            // back to the caller unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return InHosMaxSerialNo.GetCurTemporaryCaseID(data);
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
        /// 判断病历号是否被占用
        /// </summary>
        /// <param name="CaseID">病历号</param>
        /// <returns>true 被占用，false 没有被占用</returns>
        public bool WheatherCaseIDInUse(string CaseID)
        {
            // The DAO's boolean is returned as is.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.WheatherCaseIDInUse(CaseID);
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
        /// 查找在科室状态下的所有住院信息
        /// </summary>
        /// <param name="InHosOfficeID">科室ID</param>
        /// <returns>在科室状态下的所有住院信息</returns>
        public DataSet FindInHosAdvanceInfo(string InHosOfficeID)
        {
            // Loads the department's admissions, then BuildInHosAdvanceInfo fills the lookup
            // columns on the same open connection before it is closed. The same ds, now enriched,
            // is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                DataSet ds = InHosRecordDAO.FindAllByInHosOfficeID(InHosOfficeID);
                BuildInHosAdvanceInfo(data, ref ds);
                return ds;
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
        /// 根据数据集里查出医保余额,科室,费用类型及欠费责任人等信息.
        /// </summary>
        /// <param name="data">数据连接</param>
        /// <param name="dsInHos">要查询的数据集合</param>
        private void BuildInHosAdvanceInfo(IDataAccess data, ref DataSet dsInHos)
        {
            // These hold one row's values and are reassigned for each row that reaches the
            // lookups, so nothing carries over from a previous row.
            double ChargeFee = 0;
            double ChequeFee = 0;
            double LimitFund = 0;
            string OfficeName = "";
            string FeeTypeName = "";
            string CautionerName = "";

            // The DAOs share the caller's connection; this method opens and closes nothing itself.
            AdvanceRecordDAO advanceRecordData = new AdvanceRecordDAO(data);
            OfficeDAO officeData = new OfficeDAO(data);
            ChargeKindDAO chargeKindData = new ChargeKindDAO(data);
            UsersDAO usersData = new UsersDAO(data);
            foreach (DataRow dr in dsInHos.Tables[0].Rows)
            {
                // The setting "母亲和新生儿发票是否分开打印" is read again for each row. The value "0" folds
                // newborn rows into their mother's row.
                string mch = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                if (mch == "0")
                {
                    // A row whose INHOSID contains "+" is treated as a newborn, and its mother is
                    // looked up in the same DataSet by MOTHERID. For example, a mother with
                    // TOTALCONSUMEMONEY 500 and BALANCEMONEY 200 plus a newborn with 100 and −100
                    // ends at 600 and 100.
                    if (dr["INHOSID"].ToString().IndexOf("+") >= 0)
                    {
                        // The filter string is built from the trimmed MOTHERID. A mother absent
                        // from this DataSet leaves the newborn as an ordinary row that gets its
                        // own lookups.
                        DataRow[] drsMother = dsInHos.Tables[0].Select("INHOSID = '" + dr["MOTHERID"].ToString().Trim() + "'");
                        if (drsMother.Length > 0)
                        {
                            drsMother[0]["TOTALCONSUMEMONEY"] = Convert.ToDecimal(drsMother[0]["TOTALCONSUMEMONEY"]) + Convert.ToDecimal(dr["TOTALCONSUMEMONEY"]);
                            drsMother[0]["BALANCEMONEY"] = Convert.ToDecimal(drsMother[0]["BALANCEMONEY"]) + Convert.ToDecimal(dr["BALANCEMONEY"]);
                            // The merged newborn row is deleted and skipped, so it gets no
                            // CHARGEFEE or lookup columns. Select on the table no longer returns
                            // deleted rows.
                            dr.Delete();
                            continue;
                        }
                    }
                }

                // Each row costs one query for the department, one for the charge kind and one for
                // the cautioner, plus two advance sums. A missing department, charge kind or user
                // yields 0 or an empty string instead of an error.
                DataSet dsOffice = officeData.FindByPrimaryKey(dr["INHOSOFFICEID"]);
                DataSet dsChargeKind = chargeKindData.FindByPrimaryKey(dr["FEETYPEID"]);
                DataSet dsUser = usersData.FindByPrimaryKey(dr["CAUTIONERID"]);
                // CHARGEFEE and CHEQUEFEE are read from the advance records for this row's INHOSID
                // and CURRENTINHOSMARK.
                ChargeFee = advanceRecordData.GetChargeMoney(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]));
                ChequeFee = advanceRecordData.GetChequeMoney(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]));
                LimitFund = dsOffice.Tables[0].Rows.Count == 0 ? 0 : Convert.ToDouble(dsOffice.Tables[0].Rows[0]["LIMITFUND"]);
                OfficeName = dsOffice.Tables[0].Rows.Count == 0 ? "" : dsOffice.Tables[0].Rows[0]["OFFICE"].ToString();
                FeeTypeName = dsChargeKind.Tables[0].Rows.Count == 0 ? "" : dsChargeKind.Tables[0].Rows[0]["CHARGEKIND"].ToString();
                CautionerName = dsUser.Tables[0].Rows.Count == 0 ? "" : dsUser.Tables[0].Rows[0]["USERNAME"].ToString();
                dr.BeginEdit();
                dr["CHARGEFEE"] = ChargeFee;
                dr["CHEQUEFEE"] = ChequeFee;
                dr["LIMITFUND"] = LimitFund;
                dr["INHOSOFFICE"] = OfficeName;
                dr["FEETYPE"] = FeeTypeName;
                dr["CAUTIONER"] = CautionerName;
                dr.EndEdit();
            }
        }

        /// <summary>
        /// 找前N个
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllFrontN(int Number)
        {
            // Number goes to the DAO unchecked; zero or negative values are not rejected here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAllFrontN(Number);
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
        ///  查找总数
        /// </summary>
        /// <returns></returns>
        public int ReturnCountAll()
        {
            // Counts by loading every row FindAll returns and taking the row count, so the work
            // grows with the size of the table.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                DataSet ds = InHosRecordDAO.FindAll();
                int count = ds.Tables[0].Rows.Count;
                return count;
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
        /// 根据inhosID查询病人入院信息
        /// </summary>
        /// <param name="inHosId">InhosID</param>
        /// <returns>返回值,根据inhosID查询病人入院信息</returns>
        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            // inHosId is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindPatientInfoByInHosId(inHosId);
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
        /// 根据科室ID查询
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindePatientByOfficeID(string officeID)
        {
            // Forwards officeID to the DAO method spelled FindePatientByOfficeID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindePatientByOfficeID(officeID);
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
        /// 根据科室ID查询
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindePatientByDoctorID(string DoctorID, string officeID)
        {
            // Both the doctor id and the department id are passed to the DAO, in that order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindePatientByDoctorID(DoctorID, officeID);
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
        /// 查询当前科室的当前床位的病人信息
        /// </summary>
        /// <param name="officeID">科室</param>
        /// <param name="officeBedID">床位</param>
        /// <returns>查询结果</returns>
        public DataSet FindAllByOfficeIDBedID(string officeID, string officeBedID)
        {
            // Department and bed ids are forwarded as strings, in that order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAllByOfficeIDBedID(officeID, officeBedID);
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
        /// 查询在院患者
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosInfo()
        {
            // Parameterless overload; the string overload near the top looks up a single admission
            // number instead.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosInfo();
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
        /// 回写实体数据层
        /// </summary>
        /// <param name="inHosRecordData">incureinhos_record 实体数据集</param>
        public void updateEntity(DataSet inHosRecordData)
        {
            // Writes without a SingleTransaction and without the CASEID and CASENUMBER adjustments
            // that the three-argument updateEntity makes.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.updateEntity(inHosRecordData);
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
        /// 根据科室查询病人信息
        /// </summary>
        /// <param name="officeID">科室Id</param>
        /// <returns></returns>
        public DataSet FindAllPatientByInHosOfficID(string officeID)
        {
            // officeID is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindAllPatientByInHosOfficID(officeID);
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
        /// Both dates are passed unchanged to the DAO's report query.
        /// </summary>
        public DataSet InHosSumReport(DateTime begintime, DateTime endtime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.InHosSumReport(begintime, endtime);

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
        /// 查询病人入院信息
        /// </summary>
        /// <param name="CardID">就诊卡号</param>
        public DataSet FindInHosPatientInfoByCardID(string CardID)
        {
            // CardID is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosPatientInfoByCardID(CardID);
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
        /// 回写欠费结算设置
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="dsCharge">收费细目表</param>
        /// <param name="dsLeechdom">科室医疗小组档案表</param>
        public void rollRefound(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom)
        {
            // Two reads on one connection: the charge rows from the DAO's rollRefound and the
            // medical group records for the same InHosID. If the second read throws, the exception
            // propagates and the caller receives neither set.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosLeechdomRecordDAO leechdomdao = new InHosLeechdomRecordDAO(data);
                dsCharge = InHosRecordDAO.rollRefound(InHosID);
                dsLeechdom = leechdomdao.FindInHosLeechdomByInHosID(InHosID);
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
        /// 获得TreeView所必须的数据（住院表和科室表的数据）
        /// </summary>
        /// <param name="dsInHos">住院信息</param>
        /// <param name="dsOffice">科室信息</param>
        public void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice)
        {
            // Both out DataSets are filled by the DAO in a single call on this connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.GetTreeDs(out dsInHos, out dsOffice);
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
        /// 回写
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="dsCharge">收费细目</param>
        /// <param name="OperatorID">操作员</param>
        public void updateRefound(string InHosID, DataSet dsCharge, string OperatorID)
        {
            // Cancels every charge row in dsCharge by writing a negated copy of it. The originals
            // are marked cancelled, and the admission's charge total is updated by the sum, all in
            // one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            try
            {
                InHosChargeDetailDAO chargedao = new InHosChargeDetailDAO(data);
                // Clone copies the table schema without rows; the reversal rows are collected
                // here.
                DataSet dsStlye = dsCharge.Clone();
                double sumMoney = 0;
                DateTime now = DateTime.Now;
                foreach (DataRow row in dsCharge.Tables[0].Rows)
                {
                    DataRow rowStlye = dsStlye.Tables[0].NewRow();
                    foreach (DataColumn col in dsCharge.Tables[0].Columns)
                    {
                        // Columns are matched by Caption. Each reversal row copies the original
                        // except that CANCELMARK is 2, MONEY and AMOUNT are negated, OPERATEDATE
                        // is now and OPERATORID is the given operator. For example, a row with
                        // MONEY 50 and AMOUNT 2 yields one with −50 and −2.
                        if (col.Caption == "CANCELMARK") rowStlye[col.Caption] = 2;
                        else if (col.Caption == "MONEY") rowStlye[col.Caption] = Convert.ToDouble(row[col.Caption]) * -1;
                        else if (col.Caption == "AMOUNT") rowStlye[col.Caption] = Convert.ToDouble(row[col.Caption]) * -1;
                        else if (col.Caption == "OPERATEDATE") rowStlye[col.Caption] = now;
                        else if (col.Caption == "OPERATORID") rowStlye[col.Caption] = OperatorID;
                        else rowStlye[col.Caption] = row[col.Caption];
                    }
                    dsStlye.Tables[0].Rows.Add(rowStlye);
                    row.BeginEdit();
                    // The original row is marked CANCELMARK 1 and its MONEY is added to sumMoney;
                    // rows of 50 and 30 give 80.
                    row["CANCELMARK"] = 1;
                    sumMoney += Convert.ToDouble(row["MONEY"]);
                    row.EndEdit();
                }
                // The transaction starts only after the in-memory rows are built. The originals
                // are then updated, the reversals inserted, and sumMoney is passed to
                // updateInHosCharge.
                tran.Begin();
                chargedao.updateEntity(dsCharge);
                chargedao.insertEntity(dsStlye);
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.updateInHosCharge(InHosID, sumMoney);
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 欠费结算设置
        /// </summary>
        /// <param name="dsCharge">收费细目表</param>
        /// <param name="dsLeechdom">科室医疗小组档案表</param>
        public void updateArrearageSetting(DataSet inHosRecordData, DataSet arrearageSettingData)
        {
            // For each setting row, the admission's allowance is set to SETINGMONEY and the row is
            // stamped with a shared OPERATEDATE. All setting rows are then inserted, and
            // everything commits together.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            try
            {
                tran.Begin();
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                DateTime now = DateTime.Now;
                foreach (DataRow dr in arrearageSettingData.Tables[0].Rows)
                {
                    InHosRecordDAO.UpdateAllowarrearage(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), Convert.ToDecimal(dr["SETINGMONEY"]));
                    dr.BeginEdit();
                    dr["OPERATEDATE"] = now;
                    dr.EndEdit();
                }
                ArrearageSettingDAO ArrearageSetting = new ArrearageSettingDAO(data);
                ArrearageSetting.insertEntity(arrearageSettingData);
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 回写病人最大可欠费金额
        /// </summary>
        /// <param name="inHosRecordData">住院记录数据</param>
        public void UpdateAllowarrearage(DataSet inHosRecordData)
        {
            // Only rows in Modified state are written; Added, Deleted and Unchanged rows are
            // skipped. No SingleTransaction is opened, so each row's update is a separate DAO
            // call.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                foreach (DataRow dr in inHosRecordData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        InHosRecordDAO.UpdateAllowarrearage(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), Convert.ToDecimal(dr["ALLOWARREARAGEMONEY"]));
                    }
                }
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
        /// 判断该病人是否可以结算（医保,医保已自己支付金额是否大于等于医保支付金额）
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public bool IsBanlancedbyInHosID(string inhosid)
        {
            // Returns the DAO's boolean for this admission number unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.IsBanlancedbyInHosID(inhosid);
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
        /// 根据病人ID查找病人信息
        /// </summary>
        /// <param name="DIAGNOSEID">公卡号</param>
        /// <returns></returns>
        public DataSet FindInHosInfoByDiagnoseid(string DIAGNOSEID)
        {
            // Calls the DAO's FindInHosInfoByDiagnoseid. FindInHosInfoByDiagnoseID further down,
            // spelled with capital ID, calls a different DAO method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosInfoByDiagnoseid(DIAGNOSEID);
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
        /// 查询当前病人住院信息
        /// </summary>
        /// <param name="motherID">母亲ID</param>
        public DataSet FindChildInfoByMotherID(string motherID)
        {
            // The same DAO query that the three-argument updateEntity uses to find newborns to
            // rename.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindChildInfoByMotherID(motherID);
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
        /// 查询时间段入院病人数
        /// </summary>
        /// <param name="startTime">入院起始时间</param>
        /// <param name="endTime">入院结束时间</param>
        public DataSet FindInHosPatientAmount(string startTime, string endTime)
        {
            // Start and end are passed as strings; no date parsing happens here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosPatientAmount(startTime, endTime);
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
        /// 查询时间段出院病人数
        /// </summary>
        /// <param name="startTime">出院起始时间</param>
        /// <param name="endTime">出院结束时间</param>
        public DataSet FindOutHosPatientAmount(string startTime, string endTime)
        {
            // Same form as the admissions count above, but calls the DAO's discharge query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindOutHosPatientAmount(startTime, endTime);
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
        /// 根据科室代处结算
        /// </summary>
        /// <param name="InHosOfficeId">科室ID</param>
        /// <returns>查询结果</returns>
        public DataSet FindPatientbyOfficeId(string InHosOfficeId)
        {
            // InHosOfficeId is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindPatientbyOfficeId(InHosOfficeId);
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
        /// 查找校验人数的结果集
        /// </summary>
        /// <returns></returns>
        public DataSet FindManyInfoForMIPreBalance()
        {
            // Parameterless query passed straight to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindManyInfoForMIPreBalance();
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
        /// 查找病人的基本信息，由住院号和住院次数控制
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet GetPatientInfoByInhosIDAndCurrentinhosmark(string inhosid)
        {
            // Only inhosid is passed; the DAO determines which admission is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetPatientInfoByInhosIDAndCurrentinhosmark(inhosid);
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
        /// 获取育龄期孕妇
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeChildbearingGravida()
        {
            // Copies the DAO rows into a new, detached DataTable with fifteen typed columns.
            // Values are converted to the column types on assignment, so a value that cannot
            // become Int32 or DateTime throws and is rethrown as LogonException; DBNull is
            // accepted.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                DataSet returnDataSet = new DataSet();
                DataTable returnDataTable = new DataTable();

                DataColumn dcInhosId = new DataColumn("INHOSID", typeof(String));
                returnDataTable.Columns.Add(dcInhosId);
                DataColumn dcInhosMark = new DataColumn("CURRENTINHOSMARK", typeof(Int32));
                returnDataTable.Columns.Add(dcInhosMark);
                DataColumn dcName = new DataColumn("PATIENTNAME", typeof(String));
                returnDataTable.Columns.Add(dcName);
                DataColumn dcBedID = new DataColumn("OFFICEBEDID", typeof(String));
                returnDataTable.Columns.Add(dcBedID);
                DataColumn dcEmployment = new DataColumn("EMPLOYMENT", typeof(String));
                returnDataTable.Columns.Add(dcEmployment);
                DataColumn dcAge = new DataColumn("AGE", typeof(Int32));
                returnDataTable.Columns.Add(dcAge);
                DataColumn dcTelephone = new DataColumn("TELEPHONE", typeof(String));
                returnDataTable.Columns.Add(dcTelephone);
                DataColumn dcAddress = new DataColumn("ADDRESS", typeof(String));
                returnDataTable.Columns.Add(dcAddress);
                DataColumn dcWorkUnit = new DataColumn("WORKUNIT", typeof(String));
                returnDataTable.Columns.Add(dcWorkUnit);
                DataColumn dcUserName = new DataColumn("USERNAME", typeof(String));
                returnDataTable.Columns.Add(dcUserName);
                DataColumn dcEnterHosDate = new DataColumn("ENTERHOSDATE", typeof(DateTime));
                returnDataTable.Columns.Add(dcEnterHosDate);
                DataColumn dcClinicDiagnose = new DataColumn("CLINICDIAGNOSE", typeof(String));
                returnDataTable.Columns.Add(dcClinicDiagnose);
                DataColumn dcInhosDiagnose = new DataColumn("INHOSDIAGNOSE", typeof(String));
                returnDataTable.Columns.Add(dcInhosDiagnose);
                DataColumn dcInhosDiagnoseDate = new DataColumn("INHOSDIAGNOSEDATE", typeof(DateTime));
                returnDataTable.Columns.Add(dcInhosDiagnoseDate);
                DataColumn dcOffice = new DataColumn("OFFICE", typeof(String));
                returnDataTable.Columns.Add(dcOffice);

                DataRow returnDataRow;
                // A column missing from the DAO result makes the indexer throw; columns the DAO
                // returns beyond these fifteen are dropped.
                foreach (DataRow inHosRow in InHosRecordDAO.GetDeChildbearingGravida().Tables[0].Rows)
                {
                    returnDataRow = returnDataTable.NewRow();

                    returnDataRow["INHOSID"] = inHosRow["INHOSID"];
                    returnDataRow["CURRENTINHOSMARK"] = inHosRow["CURRENTINHOSMARK"];
                    returnDataRow["PATIENTNAME"] = inHosRow["PATIENTNAME"];
                    returnDataRow["OFFICEBEDID"] = inHosRow["OFFICEBEDID"];
                    returnDataRow["EMPLOYMENT"] = inHosRow["EMPLOYMENT"];
                    returnDataRow["AGE"] = inHosRow["AGE"];
                    returnDataRow["TELEPHONE"] = inHosRow["TELEPHONE"];
                    returnDataRow["ADDRESS"] = inHosRow["ADDRESS"];
                    returnDataRow["WORKUNIT"] = inHosRow["WORKUNIT"];
                    returnDataRow["USERNAME"] = inHosRow["USERNAME"];
                    returnDataRow["ENTERHOSDATE"] = inHosRow["ENTERHOSDATE"];
                    returnDataRow["CLINICDIAGNOSE"] = inHosRow["CLINICDIAGNOSE"];
                    returnDataRow["INHOSDIAGNOSE"] = inHosRow["INHOSDIAGNOSE"];
                    returnDataRow["INHOSDIAGNOSEDATE"] = inHosRow["INHOSDIAGNOSEDATE"];
                    returnDataRow["OFFICE"] = inHosRow["OFFICE"];

                    returnDataTable.Rows.Add(returnDataRow);
                }
                // The returned DataSet holds only this table, and its rows are in Added state
                // because they were added to a new table.
                returnDataSet.Tables.Add(returnDataTable);
                return returnDataSet;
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
        /// 获取有危险孕妇
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeChildbearingGravida(string inHosID)
        {
            // Builds the same fifteen-column table as the parameterless overload, but the DAO
            // query is limited by inHosID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                DataSet returnDataSet = new DataSet();
                DataTable returnDataTable = new DataTable();

                DataColumn dcInhosId = new DataColumn("INHOSID", typeof(String));
                returnDataTable.Columns.Add(dcInhosId);
                DataColumn dcInhosMark = new DataColumn("CURRENTINHOSMARK", typeof(Int32));
                returnDataTable.Columns.Add(dcInhosMark);
                DataColumn dcName = new DataColumn("PATIENTNAME", typeof(String));
                returnDataTable.Columns.Add(dcName);
                DataColumn dcBedID = new DataColumn("OFFICEBEDID", typeof(String));
                returnDataTable.Columns.Add(dcBedID);
                DataColumn dcEmployment = new DataColumn("EMPLOYMENT", typeof(String));
                returnDataTable.Columns.Add(dcEmployment);
                DataColumn dcAge = new DataColumn("AGE", typeof(Int32));
                returnDataTable.Columns.Add(dcAge);
                DataColumn dcTelephone = new DataColumn("TELEPHONE", typeof(String));
                returnDataTable.Columns.Add(dcTelephone);
                DataColumn dcAddress = new DataColumn("ADDRESS", typeof(String));
                returnDataTable.Columns.Add(dcAddress);
                DataColumn dcWorkUnit = new DataColumn("WORKUNIT", typeof(String));
                returnDataTable.Columns.Add(dcWorkUnit);
                DataColumn dcUserName = new DataColumn("USERNAME", typeof(String));
                returnDataTable.Columns.Add(dcUserName);
                DataColumn dcEnterHosDate = new DataColumn("ENTERHOSDATE", typeof(DateTime));
                returnDataTable.Columns.Add(dcEnterHosDate);
                DataColumn dcClinicDiagnose = new DataColumn("CLINICDIAGNOSE", typeof(String));
                returnDataTable.Columns.Add(dcClinicDiagnose);
                DataColumn dcInhosDiagnose = new DataColumn("INHOSDIAGNOSE", typeof(String));
                returnDataTable.Columns.Add(dcInhosDiagnose);
                DataColumn dcInhosDiagnoseDate = new DataColumn("INHOSDIAGNOSEDATE", typeof(DateTime));
                returnDataTable.Columns.Add(dcInhosDiagnoseDate);
                DataColumn dcOffice = new DataColumn("OFFICE", typeof(String));
                returnDataTable.Columns.Add(dcOffice);

                InHosRecordRules inHosBusiness = new InHosRecordRules();

                DataRow returnDataRow;
                // Each DAO row is copied column by column exactly as in the parameterless
                // overload.
                foreach (DataRow inHosRow in InHosRecordDAO.GetDeChildbearingGravida(inHosID).Tables[0].Rows)
                {
                    returnDataRow = returnDataTable.NewRow();

                    returnDataRow["INHOSID"] = inHosRow["INHOSID"];
                    returnDataRow["CURRENTINHOSMARK"] = inHosRow["CURRENTINHOSMARK"];
                    returnDataRow["PATIENTNAME"] = inHosRow["PATIENTNAME"];
                    returnDataRow["OFFICEBEDID"] = inHosRow["OFFICEBEDID"];
                    returnDataRow["EMPLOYMENT"] = inHosRow["EMPLOYMENT"];
                    returnDataRow["AGE"] = inHosRow["AGE"];
                    returnDataRow["TELEPHONE"] = inHosRow["TELEPHONE"];
                    returnDataRow["ADDRESS"] = inHosRow["ADDRESS"];
                    returnDataRow["WORKUNIT"] = inHosRow["WORKUNIT"];
                    returnDataRow["USERNAME"] = inHosRow["USERNAME"];
                    returnDataRow["ENTERHOSDATE"] = inHosRow["ENTERHOSDATE"];
                    returnDataRow["CLINICDIAGNOSE"] = inHosRow["CLINICDIAGNOSE"];
                    returnDataRow["INHOSDIAGNOSE"] = inHosRow["INHOSDIAGNOSE"];
                    returnDataRow["INHOSDIAGNOSEDATE"] = inHosRow["INHOSDIAGNOSEDATE"];
                    returnDataRow["OFFICE"] = inHosRow["OFFICE"];

                    returnDataTable.Rows.Add(returnDataRow);
                }
                returnDataSet.Tables.Add(returnDataTable);
                return returnDataSet;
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
        /// 更新新增人体试验者的病人信息表的信息
        /// </summary>
        /// <param name="diagnoseID">诊断号</param>
        /// <param name="name">姓名</param>
        /// <param name="sex">性别</param>
        /// <param name="birthday">生日</param>
        public void UpdateNewPeopleInfo(string diagnoseID, string name, string sex, DateTime birthday)
        {
            // Writes name, sex and birthday for the given diagnose id through the DAO, without a
            // transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                InHosRecordDAO.UpdateNewPeopleInfo(diagnoseID, name, sex, birthday);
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
        /// 获得未登记的试验者结果集
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet GetIrrResult(string inHosID, string irrResult, string officeID)
        {
            // All three strings are passed unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetIrrResult(inHosID, irrResult, officeID);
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
        /// 查询病区未结算病人信息
        /// </summary>
        public DataSet GetUnBalanceByOfficeID(string officeID)
        {
            // officeID is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.GetUnBalanceByOfficeID(officeID);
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
        /// 根据床位id查询病人信息
        /// </summary>
        /// <param name="bedID">床位ID</param>
        /// <param name="officeID">科室id</param>
        /// <returns></returns>
        public DataSet FindInHosInfoByBedID(string bedID, string officeID)
        {
            // Bed first, then department, both strings.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosInfoByBedID(bedID, officeID);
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
        /// 根据住院号查询病人的诊断号
        /// </summary>
        /// <param name="InhosID">住院号</param>
        public DataSet FindDiagnoseIDByInhosID(string InhosID, int InhosTimes)
        {
            // InhosTimes is passed along with the number to pick one admission's diagnose id.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindDiagnoseIDByInhosID(InhosID, InhosTimes);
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
        /// 查找该病人的转科路径
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindInHosPathByinHosID(string InHosID)
        {
            // InHosID is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosPathByinHosID(InHosID);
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
        /// 查找首次住院金额
        /// </summary>
        /// <param name="InHosID">已经存在的病人住院号</param>
        /// <returns>返回值是查询记录,目前至多返回一条记录.</returns>
        public DataSet FindFirstInhosMoney(string InHosID)
        {
            // InHosID is forwarded unchanged and the DAO result is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindFirstInhosMoney(InHosID);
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
        /// 通过病人DiagnoseID查看病人住院信息
        /// </summary>
        /// <param name="DiagnoseID">诊断号</param>
        /// <returns>住院信息表记录集</returns>
        public DataSet FindInHosInfoByDiagnoseID(string DiagnoseID)
        {
            // Calls the DAO's FindInHosInfoByDiagnoseID, which is separate from the method called
            // by FindInHosInfoByDiagnoseid above.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInHosInfoByDiagnoseID(DiagnoseID);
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
        /// 根据诊断号查询基本信息
        /// </summary>
        /// <param name="DiagnoseID">诊断号</param>
        /// <returns></returns>
        public DataSet FindInfoByDiagnoseID(string DiagnoseID)
        {
            // DiagnoseID is forwarded unchanged to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindInfoByDiagnoseID(DiagnoseID);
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
        /// Generic pass-through: the procedure name, key list and both parameter tables go to the
        /// DAO unchanged. Its DataSet is returned, and nothing here checks the name.
        /// </summary>
        public DataSet ExecStoredProc(string storedProc, ArrayList keys, Hashtable inParamList, Hashtable outParamList)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.ExecStoredProc(storedProc, keys, inParamList, outParamList);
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
        /// 查询入院登记时,开立的临时医嘱费用
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">住院次序</param>
        /// <returns>入院登记时,开立的临时医嘱费用</returns>
        public DataSet FindTempmedordInfo(string InHosID, int CurrentInHosMark)
        {
            // Both arguments go to the DAO to select one admission's charges.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.FindTempmedordInfo(InHosID, CurrentInHosMark);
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
        /// 获得操作员处理权限
        /// </summary>
        /// <param name="operatorID">操作员id</param>
        /// <returns></returns>
        public bool FindRulesByOperationID(string operatorID, string operatorOfficeID)
        {
            // Returns true as soon as one rule row's OFFICEID text equals operatorOfficeID
            // exactly, using an ordinal, case-sensitive comparison. No rows or no match gives
            // false.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.InHosRecordDAO inhosDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                DataTable dtblRule = new DataTable();
                // The empty DataTable created first is replaced by table 0 of the DAO result.
                dtblRule = inhosDAO.FindRulesByOperationID(operatorID).Tables[0];
                if (dtblRule.Rows.Count > 0)
                {
                    for (int i = 0; i < dtblRule.Rows.Count; i++)
                    {
                        if (dtblRule.Rows[i]["OFFICEID"].ToString() == operatorOfficeID)
                        {
                            return true;
                        }
                    }
                }
                return false;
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
        /// 通过科室id和床位id查找床位表、医院床位表和医院连接表中的中间字段
        /// </summary>
        /// <param name="officeID">科室id</param>
        /// <param name="officeBedID">床位id</param>
        /// <returns>该病人的床位信息</returns>
        public string FindOfficeBedID(string officeID, string officeBedID)
        {
            // Unlike the parameterless FindOfficeBedID, this overload returns the DAO's single
            // string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.InHosRecordDAO inhosDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                return inhosDAO.FindOfficeBedID(officeID, officeBedID);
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
        #region 主管医师
        /// <summary>
        /// 分配主管医师
        /// </summary>
        /// <param name="zrDoctor">主任医师</param>
        /// <param name="sjDoctor">上级医师</param>
        /// <param name="chargedoctorid">主管医师</param>
        /// <param name="inhosid">住院号</param>
        public int updateLevelDoctor(string zrDoctor, string sjDoctor, string chargedoctorid, string inhosid)
        {
            // The three doctor ids and the admission number go to the DAO in that order, and its
            // int result is returned. No transaction is used.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRecordDAO InHosRecordDAO = new InHosRecordDAO(data);
                return InHosRecordDAO.updateLevelDoctor(zrDoctor, sjDoctor, chargedoctorid,inhosid);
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
        #endregion
    }
}
