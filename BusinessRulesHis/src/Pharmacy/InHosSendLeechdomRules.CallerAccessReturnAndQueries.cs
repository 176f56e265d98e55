/*
 * Reverses an inpatient drug dispense and serves pharmacy report queries through
 * InHosSendLeechdomDAO and related inpatient DAOs. ReturnInHosMedicine_Rules works on an
 * IDataAccess supplied by the caller. It flags the dispensed rows and appends negated copies.
 * Depending on two SystemConfigs settings, it also restores stock and cancels the matching charge,
 * drug record and drug detail rows the same way. The query methods each open their own IDataAccess
 * from DataAccessFactory, pass their arguments to one DAO method, and close the connection in
 * finally. Three number generators pad one counter value to eight digits behind different
 * prefixes, and every method rethrows failures as LogonException.
 */
namespace BusinessRules.His.Pharmacy
{
    using EntityDAO.His.Inpatient;
    using EntityData.His.Inpatient;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework.Common;
    using System;
    using System.Collections;
    using System.Data;
    using Sylatro.Framework;

    public partial class InHosSendLeechdomRules
    {
        /// <summary>
        /// Returns 0 when no send rows exist for the patient and detail account. Returns 1 when the
        /// first such row already has LEECHDOMSTATE 1 or 2. Returns 2 after the reversal has been
        /// submitted. Only row 0 of ds.Tables[0] is read, for INHOSID, DETAILACCOUNTID and
        /// CURRENTINHOSMARK. The method never opens, closes or commits data, so the caller owns the
        /// connection and decides what becomes of writes already submitted when a later step
        /// throws.
        /// </summary>
        public int ReturnInHosMedicine_Rules(IDataAccess data, DataSet ds, string strOP)
        {
            string strInHosId = "";
            string strDetailId = "";
            int iCurrentInHosMark;
            DateTime now;
            // Read once, before anything else. A value of "2" restores stock for each row while
            // the reversal rows are built. A value of "1" restores it only inside the refund
            // branch further down. Any other value never calls AddInHosStore. This value is
            // trimmed, while the refund setting read later is compared untrimmed.
            string whenDecStore = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            try
            {
                DataSet dsDetail = null;
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                ArrayList al = new ArrayList();

                DataRow row;
                EntityDAO.His.Inpatient.InHosLeechdomDetailDAO ihld = new EntityDAO.His.Inpatient.InHosLeechdomDetailDAO(data);
                EntityData.His.Inpatient.InHosLeechdomDetailData inHosLeechdomDetailData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
                // Convert.ToInt32 throws for a DBNull or non-numeric CURRENTINHOSMARK, and the
                // catch at the end turns that into a LogonException before any row is touched.
                strInHosId = ds.Tables[0].Rows[0]["INHOSID"].ToString().Trim();
                strDetailId = ds.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
                iCurrentInHosMark = Convert.ToInt32(ds.Tables[0].Rows[0]["CURRENTINHOSMARK"]);
                // These rows are the originals to be reversed; all later work either edits them,
                // copies them with signs flipped, or uses the first one's LEECHDOMNO.
                dsDetail = lyhsendleeche.QueryInHosSendLeechdomByDetailID(strInHosId, strDetailId);
                if (dsDetail.Tables[0].Rows.Count == 0)
                {
                    return 0;
                }
                // Only the first row's state is checked. This method itself writes 1 on originals
                // and 2 on the reversal copies, so either value there means the dispense was
                // already handled, and the call returns without writing anything. States of the
                // other rows are not examined.
                if (("1" == dsDetail.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()) || ("2" == dsDetail.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()))
                {
                    return 1;
                }
                // Each original is flagged 1 and kept in al. al then drives the reversal copies,
                // the optional stock restore in the refund branch, and the LEECHDOMNO lookup for
                // the detail rows.
                foreach (DataRow rowSend in dsDetail.Tables[0].Rows)
                {
                    rowSend.BeginEdit();
                    rowSend["LEECHDOMSTATE"] = 1;
                    rowSend.EndEdit();
                    al.Add(rowSend);
                }
                // One timestamp is taken so every reversal row in this table, and each
                // AddInHosStore call, share the same time. The charge, record and detail copies
                // further down call DateTime.Now per row instead.
                now = DateTime.Now;
                // Copies are added in a second pass over al, not inside the first loop, because
                // adding to dsDetail.Tables[0].Rows while a foreach is enumerating that collection
                // would invalidate the enumerator.
                foreach (DataRow rowSend in al)
                {
                    // Each reversal row negates AMOUNT, DOSAGE and MONEY so that an original and
                    // its copy sum to zero. For example, AMOUNT 3 and MONEY 12.50 produce -3 and
                    // -12.50. UNITPRICE, SERIALNO and the ECIPE columns are carried over
                    // unchanged, while OPERATEDATE and OPERATORID record this return.
                    row = dsDetail.Tables[0].NewRow();
                    // Every reversal row gets the constant ID 1, whatever ID the original row had.
                    row["ID"] = 1;
                    row["AMOUNT"] = ((decimal)-1) * Convert.ToDecimal(rowSend["AMOUNT"]);
                    row["BILLOFDOCTORID"] = rowSend["BILLOFDOCTORID"].ToString().Trim();
                    row["BILLOFOFFICEID"] = rowSend["BILLOFOFFICEID"].ToString().Trim();
                    row["CURRENTINHOSMARK"] = rowSend["CURRENTINHOSMARK"];
                    row["DETAILACCOUNTID"] = rowSend["DETAILACCOUNTID"].ToString().Trim();
                    row["DOSAGE"] = ((decimal)-1) * Convert.ToDecimal(rowSend["DOSAGE"]);
                    row["DOSAGEPHYSICIANID"] = rowSend["DOSAGEPHYSICIANID"].ToString().Trim();
                    row["ECIPEOPERATEDATE"] = rowSend["ECIPEOPERATEDATE"];
                    row["ECIPEOPERATORID"] = rowSend["ECIPEOPERATORID"].ToString().Trim();
                    row["ECIPESTOREROOMID"] = rowSend["ECIPESTOREROOMID"].ToString().Trim();
                    row["EXECPHARMACYID"] = rowSend["EXECPHARMACYID"].ToString().Trim();
                    row["INHOSID"] = rowSend["INHOSID"].ToString().Trim();
                    row["LEAVEHOSLEECHDOM"] = rowSend["LEAVEHOSLEECHDOM"];
                    row["LEECHDOMNO"] = rowSend["LEECHDOMNO"].ToString().Trim();
                    row["LEECHDOMSTATE"] = 2;
                    row["MONEY"] = ((decimal)-1) * Convert.ToDecimal(rowSend["MONEY"]);
                    row["OCCUROFFICEID"] = rowSend["OCCUROFFICEID"].ToString().Trim();
                    row["OPERATEDATE"] = now;
                    row["OPERATORID"] = strOP;
                    row["UNITPRICE"] = rowSend["UNITPRICE"];
                    row["SERIALNO"] = rowSend["SERIALNO"];
                    dsDetail.Tables[0].Rows.Add(row);
                    // With the stock setting at "2", stock is put back here for each original.
                    // This happens before updateEntity and regardless of the refund setting.
                    if (whenDecStore == "2")
                    {
                        this.AddInHosStore(rowSend, data, now);
                    }
                }
                // A single updateEntity call receives dsDetail holding both the originals flagged
                // 1 and the appended reversal rows flagged 2.
                lyhsendleeche.updateEntity(dsDetail);
                // The refund branch runs only when 住院退药时是否退费 equals "0" exactly. Otherwise the
                // method returns 2 after reversing the send rows alone. In that case a stock
                // setting of "1" leads to no AddInHosStore call at all.
                if ("0" == SystemInfo.SystemConfigs["住院退药时是否退费"].DefaultValue)
                {
                    ArrayList alOriginal = new ArrayList();
                    EntityDAO.His.Inpatient.InHosChargeDetailDAO ihcdt = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                    EntityData.His.Inpatient.InHosChargeDetailData inHosChargeDetailData = new EntityData.His.Inpatient.InHosChargeDetailData();
                    EntityDAO.His.Inpatient.InHosLeechdomRecordDAO ihlr = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(data);
                    EntityData.His.Inpatient.InHosLeechdomRecordData inHosLeechdomRecordData = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                    double tMoney = 0.0;
                    // With the stock setting at "1", stock is restored only here, inside the
                    // refund branch. Each call uses the same now value as the send reversal rows.
                    if ("1" == whenDecStore)
                    {
                        foreach (DataRow rowSend in al)
                        {
                            this.AddInHosStore(rowSend, data, now);
                        }
                    }
                    // Charge rows are looked up by patient, detail account and CURRENTINHOSMARK,
                    // with a trailing 0 argument passed as is. When nothing is found, the
                    // exception is wrapped by the catch, after the send reversal and any stock
                    // restore have already gone through data.
                    inHosChargeDetailData = (EntityData.His.Inpatient.InHosChargeDetailData)ihcdt.FindChargeInfo(strInHosId, strDetailId, iCurrentInHosMark, 0);
                    if (0 == inHosChargeDetailData.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人费用明细记录表'中没有明细号: " + strDetailId + " 费用的记录!");
                    }
                    foreach (DataRow rowCharge in inHosChargeDetailData.Tables[0].Rows)
                    {
                        // Charges follow the same scheme as the send rows: the matched originals
                        // get CANCELMARK 1 and their negated copies below get CANCELMARK 2.
                        rowCharge.BeginEdit();
                        rowCharge["CANCELMARK"] = 1;
                        rowCharge.EndEdit();
                        alOriginal.Add(rowCharge);
                        // tMoney sums the original, still-positive MONEY of the cancelled charges.
                        // For example, 12.50 and 7.50 give 20.00, which is passed to
                        // updateInHosCharge as the amount for this patient.
                        tMoney += Convert.ToDouble(rowCharge["MONEY"]);
                    }
                    EntityDAO.His.Inpatient.InHosRecordDAO ihrd = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                    // The patient-level charge update runs before the charge detail rows are
                    // saved, using the positive total summed in the loop above.
                    ihrd.updateInHosCharge(strInHosId, tMoney);
                    // A second pass over alOriginal is needed for the same reason as with al: rows
                    // are being added to the table the first loop enumerated.
                    foreach (DataRow rowCharge in alOriginal)
                    {
                        // AMOUNT and MONEY are negated, so 2 and 20.00 become -2 and -20.00.
                        // UNITPRICE, CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY and SELFMONEYPAY are
                        // copied as trimmed strings and are not negated. OPERATEDATE and OCCURDATE
                        // both take the current time.
                        row = inHosChargeDetailData.Tables[0].NewRow();
                        row["ORDERID"] = rowCharge["ORDERID"].ToString().Trim();
                        row["INHOSID"] = rowCharge["INHOSID"].ToString().Trim();
                        row["CURRENTINHOSMARK"] = rowCharge["CURRENTINHOSMARK"];
                        row["DIAGNOSEID"] = rowCharge["DIAGNOSEID"].ToString().Trim();
                        row["DETAILACCOUNTID"] = rowCharge["DETAILACCOUNTID"].ToString().Trim();
                        row["BILLID"] = rowCharge["BILLID"].ToString().Trim();
                        row["ITEMID"] = rowCharge["ITEMID"].ToString().Trim();
                        row["UNITPRICE"] = rowCharge["UNITPRICE"].ToString().Trim();
                        row["AMOUNT"] = ((decimal)-1) * Convert.ToDecimal(rowCharge["AMOUNT"]);
                        row["MONEY"] = ((decimal)-1) * Convert.ToDecimal(rowCharge["MONEY"]);
                        row["BILLOFOFFICEID"] = rowCharge["BILLOFOFFICEID"].ToString().Trim();
                        row["EXECOFFICEID"] = rowCharge["EXECOFFICEID"].ToString().Trim();
                        row["OCCUROFFICEID"] = rowCharge["OCCUROFFICEID"].ToString().Trim();
                        row["BILLOFDOCTORID"] = rowCharge["BILLOFDOCTORID"].ToString().Trim();
                        row["OPERATEDATE"] = DateTime.Now;
                        row["OPERATORID"] = strOP;
                        row["ACCOUNTSTYPE"] = rowCharge["ACCOUNTSTYPE"].ToString().Trim();
                        row["CASHDEFRAY"] = rowCharge["CASHDEFRAY"].ToString().Trim();
                        row["ACCOUNTDEFRAY"] = rowCharge["ACCOUNTDEFRAY"].ToString().Trim();
                        row["DISCOUNTPAY"] = rowCharge["DISCOUNTPAY"].ToString().Trim();
                        row["SELFMONEYPAY"] = rowCharge["SELFMONEYPAY"].ToString().Trim();
                        row["CANCELMARK"] = 2;
                        row["MEDICARETYPE"] = rowCharge["MEDICARETYPE"].ToString().Trim();
                        row["OCCURDATE"] = DateTime.Now;
                        row["ESCAPECHARGEMARK"] = rowCharge["ESCAPECHARGEMARK"].ToString().Trim();
                        inHosChargeDetailData.Tables[0].Rows.Add(row);
                    }
                    ihcdt.updateEntity(inHosChargeDetailData);
                    // alOriginal is reused as the snapshot list for each table in turn, so it is
                    // cleared before the next table's originals are added.
                    alOriginal.Clear();
                    // Drug records are found by patient and detail account with the fixed
                    // arguments 0 and 1, not by CURRENTINHOSMARK. As with charges, finding none
                    // throws, after the charge rows have already been submitted.
                    inHosLeechdomRecordData = (EntityData.His.Inpatient.InHosLeechdomRecordData)ihlr.FindEcipeRecord(strInHosId, strDetailId, 0, 1);
                    if (0 == inHosLeechdomRecordData.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人药品记录表'中没有明细帐号: " + strDetailId + " 的记录!");
                    }
                    // Records use the state values of the send table: originals go to
                    // LEECHDOMSTATE 1 and copies to 2.
                    foreach (DataRow rowRecord in inHosLeechdomRecordData.Tables[0].Rows)
                    {
                        rowRecord.BeginEdit();
                        rowRecord["LEECHDOMSTATE"] = 1;
                        rowRecord.EndEdit();
                        alOriginal.Add(rowRecord);
                    }
                    foreach (DataRow rowRecord in alOriginal)
                    {
                        // Amount and Dosage are negated through Convert.ToInt32, so they are
                        // handled as whole numbers; Amount 4 becomes -4. Money keeps decimal
                        // precision. LeaveHosLeechdom, CURRENTINHOSMARK and SENDLEECHDOMMARK are
                        // also converted to int, so a DBNull in any of them throws.
                        row = inHosLeechdomRecordData.Tables[0].NewRow();
                        row["ORDERID"] = rowRecord["ORDERID"];
                        row["InHosID"] = rowRecord["InHosID"].ToString().Trim();
                        row["DetailAccountID"] = rowRecord["DetailAccountID"].ToString().Trim();
                        row["LeechdomState"] = 2;
                        row["LeechdomNo"] = rowRecord["LeechdomNo"].ToString().Trim();
                        row["EcipeNum"] = rowRecord["EcipeNum"].ToString().Trim();
                        row["UnitPrice"] = rowRecord["UnitPrice"].ToString().Trim();
                        row["Amount"] = -1 * Convert.ToInt32(rowRecord["Amount"]);
                        row["Money"] = ((decimal)-1) * Convert.ToDecimal(rowRecord["Money"]);
                        row["Dosage"] = -1 * Convert.ToInt32(rowRecord["Dosage"]);
                        row["BillOfofficeID"] = rowRecord["BillOfofficeID"].ToString().Trim();
                        row["BillOfDoctorID"] = rowRecord["BillOfDoctorID"].ToString().Trim();
                        row["StoreRoomID"] = rowRecord["StoreRoomID"].ToString().Trim();
                        row["OccurOfficeID"] = rowRecord["OccurOfficeID"].ToString().Trim();
                        row["OperateDate"] = DateTime.Now;
                        row["OperatorID"] = strOP;
                        row["LeaveHosLeechdom"] = Convert.ToInt32(rowRecord["LeaveHosLeechdom"]);
                        row["CURRENTINHOSMARK"] = Convert.ToInt32(rowRecord["CURRENTINHOSMARK"]);
                        row["SENDLEECHDOMMARK"] = Convert.ToInt32(rowRecord["SENDLEECHDOMMARK"]);
                        row["MEDICARETYPE"] = rowRecord["MEDICARETYPE"].ToString().Trim();
                        row["SERIALNO"] = rowRecord["SERIALNO"];
                        inHosLeechdomRecordData.Tables[0].Rows.Add(row);
                    }
                    ihlr.updateEntity(inHosLeechdomRecordData);
                    alOriginal.Clear();
                    // The detail lookup uses the LEECHDOMNO of the first original send row. al
                    // holds at least one row here, because an empty send query returned 0 earlier.
                    // Unlike the charge and record lookups, an empty detail result is not an
                    // error; it just writes no detail rows.
                    inHosLeechdomDetailData = (EntityData.His.Inpatient.InHosLeechdomDetailData)ihld.FindEcipeDetailInfo(strInHosId, strDetailId, ((DataRow)al[0])["LEECHDOMNO"].ToString().Trim());
                    foreach (DataRow rowLeechdomDetail in inHosLeechdomDetailData.Tables[0].Rows)
                    {
                        rowLeechdomDetail.BeginEdit();
                        rowLeechdomDetail["LEECHDOMSTATE"] = 1;
                        rowLeechdomDetail.EndEdit();
                        alOriginal.Add(rowLeechdomDetail);
                    }
                    foreach (DataRow rowLeechdomDetail in alOriginal)
                    {
                        // Each copy keeps LeechdomBatch, BuyPrice, WholeSalePrice, RetailPrice and
                        // StoreRoomID, negates Amount as an int and Money as a decimal, and sets
                        // LeechdomState 2. CurrentInHosMark is copied as a trimmed string. No
                        // OperatorID is set on these rows.
                        row = inHosLeechdomDetailData.Tables[0].NewRow();
                        row["InHosID"] = rowLeechdomDetail["InHosID"].ToString().Trim();
                        row["LeechdomNO"] = rowLeechdomDetail["LeechdomNO"].ToString().Trim();
                        row["DetailAccountID"] = rowLeechdomDetail["DetailAccountID"].ToString().Trim();
                        row["LeechdomState"] = 2;
                        row["LeechdomBatch"] = rowLeechdomDetail["LeechdomBatch"].ToString().Trim();
                        row["CurrentInHosMark"] = rowLeechdomDetail["CurrentInHosMark"].ToString().Trim();
                        row["BuyPrice"] = Convert.ToDecimal(rowLeechdomDetail["BuyPrice"]);
                        row["WholeSalePrice"] = rowLeechdomDetail["WholeSalePrice"];
                        row["RetailPrice"] = rowLeechdomDetail["RetailPrice"];
                        row["Amount"] = -1 * Convert.ToInt32(rowLeechdomDetail["Amount"]);
                        row["Money"] = ((decimal)-1) * Convert.ToDecimal(rowLeechdomDetail["Money"]);
                        row["StoreRoomID"] = rowLeechdomDetail["StoreRoomID"].ToString().Trim();
                        row["OperateDate"] = DateTime.Now;
                        inHosLeechdomDetailData.Tables[0].Rows.Add(row);
                    }
                    ihld.updateEntity(inHosLeechdomDetailData);
                }
                // Reached after the send reversal whether or not the refund branch ran, so 2 alone
                // does not tell the caller whether charges were cancelled.
                return 2;
            }
            catch (Exception exception)
            {
                // Every failure becomes a LogonException carrying the original message and the
                // original exception as inner. That includes a failed config read, a DAO error and
                // the two missing-record exceptions above.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Opens a connection for this call only. Open sits before the try, so a failure there
        /// propagates unwrapped and Close is never reached. DAO failures become LogonException, and
        /// finally closes the connection whether the query succeeds or fails. sumState is forwarded
        /// unchanged.
        /// </summary>
        public DataSet FindOfficeInfusionSum(string officeId, string pharmacyId, DateTime startTime, DateTime endTime, bool sumState)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeInfusionSum(officeId, pharmacyId, startTime, endTime, sumState);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Follows the same open, delegate, wrap and close pattern as FindOfficeInfusionSum but
        /// takes no office argument. isFirst is forwarded as is.
        /// </summary>
        public DataSet FindAllOfficeInfusionSum(string pharmacyId, DateTime startTime, DateTime endTime, bool isFirst)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindAllOfficeInfusionSum(pharmacyId, startTime, endTime, isFirst);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// This overload selects by a send date and a pharmacy. The overload below takes only an
        /// officeSendLeeNum string.
        /// </summary>
        public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeSendLeeInfo(sendDate, pharmacyId);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes one officeSendLeeNum and opens and closes its own connection, like the date-based
        /// overload above.
        /// </summary>
        public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeSendLeeInfo(officeSendLeeNum);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Pads the counter value from PharmacyMaxID.GetInHosOfficeSendLeeNum with zeros to eight
        /// characters and adds the KS prefix, so 123 gives KS00000123. Values of nine or more
        /// digits are not cut, so 123456789 gives KS123456789. No IDataAccess is opened here.
        /// </summary>
        public string FindInHosOfficeSendLeeNum()
        {
            try
            {
                string serial = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum().ToString();
                serial = serial.PadLeft(8, '0');
                return ("KS" + serial);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Uses the same counter call and padding as FindInHosOfficeSendLeeNum and differs only in
        /// the ZY prefix, so 45 gives ZY00000045. All three generators read from the same
        /// GetInHosOfficeSendLeeNum source.
        /// </summary>
        public string FindInHosInHosIdSendLeeNum()
        {
            try
            {
                string serial = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum().ToString();
                serial = serial.PadLeft(8, '0');
                return ("ZY" + serial);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The MX variant of the same scheme, so 7 gives MX00000007. Exceptions from the counter
        /// call are wrapped as LogonException like the other two.
        /// </summary>
        public string FindInHosDetailIdSendLeeNum()
        {
            try
            {
                string serial = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum().ToString();
                serial = serial.PadLeft(8, '0');
                return ("MX" + serial);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// applyID and sendLeeTime go straight to the DAO. Connection handling matches the other
        /// query wrappers, including Open being outside the try.
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.GetReportDataByApplyID(applyID, sendLeeTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// This overload takes only a start time; the overload below adds an end time. Both pass
        /// operatorId through without checks.
        /// </summary>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindLeechdomStatisticInfo(operatorId, startTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Differs from the start-only overload only by also forwarding endTime to the DAO.
        /// </summary>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindLeechdomStatisticInfo(operatorId, startTime, endTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// All four arguments, including the int state, are passed to FindOfficeBYDReportInfo
        /// unchanged.
        /// </summary>
        public DataSet FindOfficeBYDReportInfo(DateTime sendTime, string officeId, string pharmacyId, int state)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeBYDReportInfo(sendTime, officeId, pharmacyId, state);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes one officeSendLeeNum, like the string overload of FindOfficeSendLeeInfo, but calls
        /// FindOfficeBYDSendLeeInfo on the DAO.
        /// </summary>
        public DataSet FindOfficeBYDSendLeeInfo(string officeSendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeBYDSendLeeInfo(officeSendLeeNum);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards one statDateTime and a pharmacyId. The connection is closed in finally.
        /// </summary>
        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindDaySaleStatReportInfo(statDateTime, pharmacyId);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// This overload takes one sendLeeNum. The overload below filters by start time, end time
        /// and pharmacy instead.
        /// </summary>
        public DataSet FindSendLeechdomInfo(string sendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindSendLeechdomInfo(sendLeeNum);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes the same sendLeeNum argument as FindSendLeechdomInfo but calls the DAO's
        /// FindSendLeeReprintInfo.
        /// </summary>
        public DataSet FindSendLeeReprintInfo(string sendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindSendLeeReprintInfo(sendLeeNum);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// startTime and endTime arrive as strings, not DateTime, and this method neither parses
        /// nor validates them before forwarding.
        /// </summary>
        public DataSet FindSendLeechdomInfo(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindSendLeechdomInfo(startTime, endTime, pharmacyId);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// leechdomSource and execType are forwarded unchanged. FindOfficeSendLeeDetailInfo below
        /// takes the same three arguments and differs only in the DAO method it calls.
        /// </summary>
        public DataSet FindOfficeSendLeeSumInfo(string officeSendLeeNum, string leechdomSource, string execType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeSendLeeSumInfo(officeSendLeeNum, leechdomSource, execType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same arguments and connection handling as FindOfficeSendLeeSumInfo, routed to
        /// FindOfficeSendLeeDetailInfo.
        /// </summary>
        public DataSet FindOfficeSendLeeDetailInfo(string officeSendLeeNum, string leechdomSource, string execType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                return lyhsendleeche.FindOfficeSendLeeDetailInfo(officeSendLeeNum, leechdomSource, execType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 根据科室、时间查询统计结果
        /// </summary>
        /// <param name="officeid">科室ID</param>
        public DataSet GetOfficeAndMoney(string officeid, string starttime, string endtime)
        {
            // starttime and endtime are passed as unchecked strings. The connection created here
            // is closed in finally even when the DAO throws.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO reportdao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return reportdao.GetOfficeAndMoney(officeid, starttime, endtime);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 根据科室、时间查询统计结果
        /// </summary>
        /// <param name="officeid">科室ID</param>
        public DataSet GetOfficeAndMoneyList(string officeid, string starttime, string endtime)
        {
            // Takes the same arguments as GetOfficeAndMoney but calls GetOfficeAndMoneyList on the
            // DAO.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO reportdao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return reportdao.GetOfficeAndMoneyList(officeid, starttime, endtime);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #region 新增5张统计表数据收集

		/// <summary>
		/// Each report method in this region takes string time bounds, opens its own connection,
		/// delegates to one InHosSendLeechdomDAO method, wraps failures as LogonException and
		/// closes in finally.
		/// </summary>
		public DataSet FindLeechdomSaleSumByLeechdomClass(string startTime, string endTime, string pharmacyId)
		{
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();	

			m_DataAccess.Open();
			try
			{
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
				return inhosleedao.FindLeechdomSaleSumByLeechdomClass(startTime, endTime, pharmacyId);
			}
			catch (Exception exce)
			{
				throw new LogonException(exce.Message, exce);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Same three string arguments as FindLeechdomSaleSumByLeechdomClass, routed to
		/// FindOfficeLeechdomSaleSumByLeechdomClass.
		/// </summary>
		public DataSet FindOfficeLeechdomSaleSumByLeechdomClass(string startTime, string endTime, string pharmacyId)
		{
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();	

			m_DataAccess.Open();
			try
			{
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
				return inhosleedao.FindOfficeLeechdomSaleSumByLeechdomClass(startTime, endTime, pharmacyId);
			}
			catch (Exception exce)
			{
				throw new LogonException(exce.Message, exce);
			}
			finally
			{
				m_DataAccess.Close();
			}		
		}
        /// <summary>
        /// FindAllDoctorLeechdomSum, FindClinicDoctorLeechdomSum and FindInHosDoctorLeechdomSum
        /// take identical arguments and differ only in the DAO method they call.
        /// </summary>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return inhosleedao.FindAllDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }		
        }

        /// <summary>
        /// Forwards the time range and pharmacyId unchanged to FindClinicDoctorLeechdomSum.
        /// </summary>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return inhosleedao.FindClinicDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }		
        }

        /// <summary>
        /// Forwards the time range and pharmacyId unchanged to FindInHosDoctorLeechdomSum.
        /// </summary>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return inhosleedao.FindInHosDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }		
        }


        /// <summary>
        /// Unlike the other methods in this region, it takes a leechdomClass filter instead of a
        /// pharmacyId.
        /// </summary>
        public DataSet FindOfficeLeechdomUsePercent(string startTime, string endTime, string leechdomClass)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return inhosleedao.FindOfficeLeechdomUsePercent(startTime, endTime, leechdomClass);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }		
        }

        /// <summary>
        /// Adds a reciprocity string to the usual time range and pharmacy, and forwards all four
        /// unchanged.
        /// </summary>
        public DataSet FindLeechdomSaleSumByReciprocity(string startTime, string endTime, string pharmacyId, string reciprocity)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhosleedao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(m_DataAccess);
                return inhosleedao.FindLeechdomSaleSumByReciprocity(startTime, endTime, pharmacyId, reciprocity);
            }
            catch (Exception exce)
            {
                throw new LogonException(exce.Message, exce);
            }
            finally
            {
                m_DataAccess.Close();
            }		
        }


        #endregion
    }
}
