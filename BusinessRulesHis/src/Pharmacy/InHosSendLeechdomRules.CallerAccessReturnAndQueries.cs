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
        /// Reverses one dispensed medicine detail on the caller's open data access. It returns 0
        /// when nothing matched, 1 when the detail was already reversed, and 2 after reversal rows
        /// are written. strOP is stored as the operator on every reversal row.
        /// </summary>
        public int ReturnInHosMedicine_Rules(IDataAccess data, DataSet ds, string strOP)
        {
            string str = "";
            string str2 = "";
            int num3;
            DateTime now;
            // This config value decides when stock is returned. It is trimmed here, but the refund
            // config below is compared untrimmed.
            string defaultValue = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            try
            {
                DataSet set = null;
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                ArrayList al = new ArrayList();

                DataRow row;
                EntityDAO.His.Inpatient.InHosLeechdomDetailDAO ihld = new EntityDAO.His.Inpatient.InHosLeechdomDetailDAO(data);
                EntityData.His.Inpatient.InHosLeechdomDetailData data5 = new EntityData.His.Inpatient.InHosLeechdomDetailData();
                // Only the first row of the input table is read. Its INHOSID, DETAILACCOUNTID and
                // CURRENTINHOSMARK select every record that gets reversed, so an empty table
                // throws here.
                str = ds.Tables[0].Rows[0]["INHOSID"].ToString().Trim();
                str2 = ds.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
                num3 = Convert.ToInt32(ds.Tables[0].Rows[0]["CURRENTINHOSMARK"]);
                set = lyhsendleeche.QueryInHosSendLeechdomByDetailID(str, str2);
                if (set.Tables[0].Rows.Count == 0)
                {
                    return 0;
                }
                // A state of "1" or "2" on the first matched row means the detail was already
                // reversed or is itself a reversal, so the method returns 1 and changes nothing.
                if (("1" == set.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()) || ("2" == set.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()))
                {
                    return 1;
                }
                // Every dispensing row for this detail is marked 1 (reversed) before any reversal
                // rows are added. The rows are collected into al so the next loop walks only these
                // originals and not the rows it adds to the same table.
                foreach (DataRow row2 in set.Tables[0].Rows)
                {
                    row2.BeginEdit();
                    row2["LEECHDOMSTATE"] = 1;
                    row2.EndEdit();
                    al.Add(row2);
                }
                // One timestamp is taken once so every reversal row and stock entry from this call
                // carries the same OPERATEDATE.
                now = DateTime.Now;
                foreach (DataRow row4 in al)
                {
                    row = set.Tables[0].NewRow();
                    row["ID"] = 1;
                    // The reversing row copies the original with AMOUNT, DOSAGE and MONEY negated,
                    // so sums over the detail net to zero. For example, AMOUNT 3 and MONEY 12.50
                    // become -3 and -12.50.
                    row["AMOUNT"] = ((decimal)-1) * Convert.ToDecimal(row4["AMOUNT"]);
                    row["BILLOFDOCTORID"] = row4["BILLOFDOCTORID"].ToString().Trim();
                    row["BILLOFOFFICEID"] = row4["BILLOFOFFICEID"].ToString().Trim();
                    row["CURRENTINHOSMARK"] = row4["CURRENTINHOSMARK"];
                    row["DETAILACCOUNTID"] = row4["DETAILACCOUNTID"].ToString().Trim();
                    row["DOSAGE"] = ((decimal)-1) * Convert.ToDecimal(row4["DOSAGE"]);
                    row["DOSAGEPHYSICIANID"] = row4["DOSAGEPHYSICIANID"].ToString().Trim();
                    row["ECIPEOPERATEDATE"] = row4["ECIPEOPERATEDATE"];
                    row["ECIPEOPERATORID"] = row4["ECIPEOPERATORID"].ToString().Trim();
                    row["ECIPESTOREROOMID"] = row4["ECIPESTOREROOMID"].ToString().Trim();
                    row["EXECPHARMACYID"] = row4["EXECPHARMACYID"].ToString().Trim();
                    row["INHOSID"] = row4["INHOSID"].ToString().Trim();
                    row["LEAVEHOSLEECHDOM"] = row4["LEAVEHOSLEECHDOM"];
                    row["LEECHDOMNO"] = row4["LEECHDOMNO"].ToString().Trim();
                    // State 2 marks the new negative row as the reversal entry, while the
                    // originals are set to 1. This pair of states is what the guard at the start
                    // of the method checks.
                    row["LEECHDOMSTATE"] = 2;
                    row["MONEY"] = ((decimal)-1) * Convert.ToDecimal(row4["MONEY"]);
                    row["OCCUROFFICEID"] = row4["OCCUROFFICEID"].ToString().Trim();
                    row["OPERATEDATE"] = now;
                    row["OPERATORID"] = strOP;
                    row["UNITPRICE"] = row4["UNITPRICE"];
                    row["SERIALNO"] = row4["SERIALNO"];
                    set.Tables[0].Rows.Add(row);
                    // A stock-timing config value of "2" returns stock per original dispensing row
                    // here, using that row's quantities and the shared timestamp.
                    if (defaultValue == "2")
                    {
                        this.AddInHosStore(row4, data, now);
                    }
                }
                // The dispensing reversal is written before any charge work. A later throw in the
                // refund branch is rethrown from here, and whether this write is then kept depends
                // on the transaction held by the caller's data.
                lyhsendleeche.updateEntity(set);
                // Charges, drug records and detail rows are reversed only when the
                // refund-on-return config value is exactly "0". Any other value ends after the
                // dispensing reversal and still returns 2.
                if ("0" == SystemInfo.SystemConfigs["住院退药时是否退费"].DefaultValue)
                {
                    ArrayList list2 = new ArrayList();
                    EntityDAO.His.Inpatient.InHosChargeDetailDAO ihcdt = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                    EntityData.His.Inpatient.InHosChargeDetailData data3 = new EntityData.His.Inpatient.InHosChargeDetailData();
                    EntityDAO.His.Inpatient.InHosLeechdomRecordDAO ihlr = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(data);
                    EntityData.His.Inpatient.InHosLeechdomRecordData data4 = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                    double num = 0.0;
                    if ("1" == defaultValue)
                    {
                        foreach (DataRow row5 in al)
                        {
                            this.AddInHosStore(row5, data, now);
                        }
                    }
                    // Only charge rows for this stay, matched by INHOSID, detail account and
                    // CURRENTINHOSMARK (taken from the first input row), with cancel mark 0, are
                    // looked up. Rows already cancelled are never refunded twice by this query.
                    data3 = (EntityData.His.Inpatient.InHosChargeDetailData)ihcdt.FindChargeInfo(str, str2, num3, 0);
                    // A missing charge record aborts the whole refund with an exception, even
                    // though the dispensing rows were already saved above.
                    if (0 == data3.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人费用明细记录表'中没有明细号: " + str2 + " 费用的记录!");
                    }
                    foreach (DataRow row6 in data3.Tables[0].Rows)
                    {
                        row6.BeginEdit();
                        // Cancel mark 1 flags the original charge, and mark 2 on the copy made
                        // below flags its negative counter-entry.
                        row6["CANCELMARK"] = 1;
                        row6.EndEdit();
                        list2.Add(row6);
                        // num sums the original, still-positive MONEY of the cancelled charges.
                        // For example, 12.50 and 7.50 give 20.00, which is passed to
                        // updateInHosCharge as the amount for this patient.
                        num += Convert.ToDouble(row6["MONEY"]);
                    }
                    EntityDAO.His.Inpatient.InHosRecordDAO ihrd = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                    ihrd.updateInHosCharge(str, num);
                    foreach (DataRow row7 in list2)
                    {
                        row = data3.Tables[0].NewRow();
                        row["ORDERID"] = row7["ORDERID"].ToString().Trim();
                        row["INHOSID"] = row7["INHOSID"].ToString().Trim();
                        row["CURRENTINHOSMARK"] = row7["CURRENTINHOSMARK"];
                        row["DIAGNOSEID"] = row7["DIAGNOSEID"].ToString().Trim();
                        row["DETAILACCOUNTID"] = row7["DETAILACCOUNTID"].ToString().Trim();
                        row["BILLID"] = row7["BILLID"].ToString().Trim();
                        row["ITEMID"] = row7["ITEMID"].ToString().Trim();
                        row["UNITPRICE"] = row7["UNITPRICE"].ToString().Trim();
                        // Only AMOUNT and MONEY are negated. The payment split columns
                        // (CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY) are copied
                        // unchanged.
                        row["AMOUNT"] = ((decimal)-1) * Convert.ToDecimal(row7["AMOUNT"]);
                        row["MONEY"] = ((decimal)-1) * Convert.ToDecimal(row7["MONEY"]);
                        row["BILLOFOFFICEID"] = row7["BILLOFOFFICEID"].ToString().Trim();
                        row["EXECOFFICEID"] = row7["EXECOFFICEID"].ToString().Trim();
                        row["OCCUROFFICEID"] = row7["OCCUROFFICEID"].ToString().Trim();
                        row["BILLOFDOCTORID"] = row7["BILLOFDOCTORID"].ToString().Trim();
                        // OPERATEDATE and OCCURDATE use the current time per row, not the shared
                        // timestamp set earlier, so charge reversals can differ slightly from the
                        // dispensing reversal time.
                        row["OPERATEDATE"] = DateTime.Now;
                        row["OPERATORID"] = strOP;
                        row["ACCOUNTSTYPE"] = row7["ACCOUNTSTYPE"].ToString().Trim();
                        row["CASHDEFRAY"] = row7["CASHDEFRAY"].ToString().Trim();
                        row["ACCOUNTDEFRAY"] = row7["ACCOUNTDEFRAY"].ToString().Trim();
                        row["DISCOUNTPAY"] = row7["DISCOUNTPAY"].ToString().Trim();
                        row["SELFMONEYPAY"] = row7["SELFMONEYPAY"].ToString().Trim();
                        row["CANCELMARK"] = 2;
                        row["MEDICARETYPE"] = row7["MEDICARETYPE"].ToString().Trim();
                        row["OCCURDATE"] = DateTime.Now;
                        row["ESCAPECHARGEMARK"] = row7["ESCAPECHARGEMARK"].ToString().Trim();
                        data3.Tables[0].Rows.Add(row);
                    }
                    ihcdt.updateEntity(data3);
                    // list2 is reused as the snapshot list for each table in turn, so it is
                    // cleared before the next table's originals are added.
                    list2.Clear();
                    // Drug records for this detail account are looked up with the extra arguments
                    // 0 and 1. No matching record aborts the refund with an exception.
                    data4 = (EntityData.His.Inpatient.InHosLeechdomRecordData)ihlr.FindEcipeRecord(str, str2, 0, 1);
                    if (0 == data4.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人药品记录表'中没有明细帐号: " + str2 + " 的记录!");
                    }
                    foreach (DataRow row8 in data4.Tables[0].Rows)
                    {
                        row8.BeginEdit();
                        row8["LEECHDOMSTATE"] = 1;
                        row8.EndEdit();
                        list2.Add(row8);
                    }
                    foreach (DataRow row9 in list2)
                    {
                        row = data4.Tables[0].NewRow();
                        row["ORDERID"] = row9["ORDERID"];
                        row["InHosID"] = row9["InHosID"].ToString().Trim();
                        row["DetailAccountID"] = row9["DetailAccountID"].ToString().Trim();
                        row["LeechdomState"] = 2;
                        row["LeechdomNo"] = row9["LeechdomNo"].ToString().Trim();
                        row["EcipeNum"] = row9["EcipeNum"].ToString().Trim();
                        row["UnitPrice"] = row9["UnitPrice"].ToString().Trim();
                        // Amount and Dosage here go through Convert.ToInt32, so a fractional
                        // stored value is rounded before it is negated, unlike Money, which stays
                        // decimal.
                        row["Amount"] = -1 * Convert.ToInt32(row9["Amount"]);
                        row["Money"] = ((decimal)-1) * Convert.ToDecimal(row9["Money"]);
                        row["Dosage"] = -1 * Convert.ToInt32(row9["Dosage"]);
                        row["BillOfofficeID"] = row9["BillOfofficeID"].ToString().Trim();
                        row["BillOfDoctorID"] = row9["BillOfDoctorID"].ToString().Trim();
                        row["StoreRoomID"] = row9["StoreRoomID"].ToString().Trim();
                        row["OccurOfficeID"] = row9["OccurOfficeID"].ToString().Trim();
                        row["OperateDate"] = DateTime.Now;
                        row["OperatorID"] = strOP;
                        // These marks are converted to int so the copy keeps the original stay,
                        // discharge-medicine and dispensing marks as numbers.
                        row["LeaveHosLeechdom"] = Convert.ToInt32(row9["LeaveHosLeechdom"]);
                        row["CURRENTINHOSMARK"] = Convert.ToInt32(row9["CURRENTINHOSMARK"]);
                        row["SENDLEECHDOMMARK"] = Convert.ToInt32(row9["SENDLEECHDOMMARK"]);
                        row["MEDICARETYPE"] = row9["MEDICARETYPE"].ToString().Trim();
                        row["SERIALNO"] = row9["SERIALNO"];
                        data4.Tables[0].Rows.Add(row);
                    }
                    ihlr.updateEntity(data4);
                    list2.Clear();
                    data5 = (EntityData.His.Inpatient.InHosLeechdomDetailData)ihld.FindEcipeDetailInfo(str, str2, ((DataRow)al[0])["LEECHDOMNO"].ToString().Trim());
                    foreach (DataRow row10 in data5.Tables[0].Rows)
                    {
                        row10.BeginEdit();
                        row10["LEECHDOMSTATE"] = 1;
                        row10.EndEdit();
                        list2.Add(row10);
                    }
                    foreach (DataRow row11 in list2)
                    {
                        row = data5.Tables[0].NewRow();
                        row["InHosID"] = row11["InHosID"].ToString().Trim();
                        row["LeechdomNO"] = row11["LeechdomNO"].ToString().Trim();
                        row["DetailAccountID"] = row11["DetailAccountID"].ToString().Trim();
                        row["LeechdomState"] = 2;
                        row["LeechdomBatch"] = row11["LeechdomBatch"].ToString().Trim();
                        row["CurrentInHosMark"] = row11["CurrentInHosMark"].ToString().Trim();
                        // Prices are copied unchanged, and only Amount and Money are negated, so a
                        // unit's cost stays valid on the reversal row.
                        row["BuyPrice"] = Convert.ToDecimal(row11["BuyPrice"]);
                        row["WholeSalePrice"] = row11["WholeSalePrice"];
                        row["RetailPrice"] = row11["RetailPrice"];
                        row["Amount"] = -1 * Convert.ToInt32(row11["Amount"]);
                        row["Money"] = ((decimal)-1) * Convert.ToDecimal(row11["Money"]);
                        row["StoreRoomID"] = row11["StoreRoomID"].ToString().Trim();
                        row["OperateDate"] = DateTime.Now;
                        data5.Tables[0].Rows.Add(row);
                    }
                    ihld.updateEntity(data5);
                }
                // A return of 2 means a reversal was written. 0 means no dispensing row matched,
                // and 1 means the detail was already reversed.
                return 2;
            }
            catch (Exception exception)
            {
                // Every failure, including the two "no record" exceptions above, reaches the
                // caller as a LogonException that carries the original message and inner
                // exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Each query method below opens its own data access, delegates to the DAO and always
        /// closes it in finally, so the returned DataSet is already filled and detached from the
        /// connection.
        /// </summary>
        public DataSet FindOfficeInfusionSum(string officeId, string pharmacyId, DateTime startTime, DateTime endTime, bool sumState)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            // Open is outside the try, so a failed open is not wrapped in LogonException and Close
            // is not called.
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeInfusionSum(officeId, pharmacyId, startTime, endTime, sumState);
                return set;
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
        /// The isFirst flag is passed through unchanged, and its meaning is decided by the DAO.
        /// </summary>
        public DataSet FindAllOfficeInfusionSum(string pharmacyId, DateTime startTime, DateTime endTime, bool isFirst)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindAllOfficeInfusionSum(pharmacyId, startTime, endTime, isFirst);
                return set;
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
        /// This overload looks up by dispensing date and pharmacy. The string overload below looks
        /// up by ward dispensing number.
        /// </summary>
        public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeSendLeeInfo(sendDate, pharmacyId);
                return set;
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

        public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeSendLeeInfo(officeSendLeeNum);
                return set;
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

        public string FindInHosOfficeSendLeeNum()
        {
            try
            {
                // All three number generators draw from the same counter, so the KS, ZY and MX
                // numbers never reuse a sequence value across kinds. The number is padded to eight
                // digits, for example 42 becomes "KS00000042". A value with more than eight digits
                // is not truncated.
                int num = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum();
                string str = num.ToString();
                str = str.PadLeft(8, '0');
                return ("KS" + str);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public string FindInHosInHosIdSendLeeNum()
        {
            try
            {
                // This draws from the same counter as the ward number and only the prefix differs,
                // for example "ZY00000043".
                int num = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum();
                string str = num.ToString();
                str = str.PadLeft(8, '0');
                return ("ZY" + str);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public string FindInHosDetailIdSendLeeNum()
        {
            try
            {
                // This uses the same shared counter with the MX prefix, for example "MX00000044".
                int num = EntityDAO.His.Pharmacy.PharmacyMaxID.GetInHosOfficeSendLeeNum();
                string str = num.ToString();
                str = str.PadLeft(8, '0');
                return ("MX" + str);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.GetReportDataByApplyID(applyID, sendLeeTime);
                return set;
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
        /// This overload passes only a start time. The overload below also bounds the range with an
        /// end time.
        /// </summary>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindLeechdomStatisticInfo(operatorId, startTime);
                return set;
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

        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindLeechdomStatisticInfo(operatorId, startTime, endTime);
                return set;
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

        public DataSet FindOfficeBYDReportInfo(DateTime sendTime, string officeId, string pharmacyId, int state)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeBYDReportInfo(sendTime, officeId, pharmacyId, state);
                return set;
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

        public DataSet FindOfficeBYDSendLeeInfo(string officeSendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeBYDSendLeeInfo(officeSendLeeNum);
                return set;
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

        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindDaySaleStatReportInfo(statDateTime, pharmacyId);
                return set;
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

        public DataSet FindSendLeechdomInfo(string sendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindSendLeechdomInfo(sendLeeNum);
                return set;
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

        public DataSet FindSendLeeReprintInfo(string sendLeeNum)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindSendLeeReprintInfo(sendLeeNum);
                return set;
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
        /// The time range is passed as strings, unchanged, so their format must match what the DAO
        /// query expects.
        /// </summary>
        public DataSet FindSendLeechdomInfo(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindSendLeechdomInfo(startTime, endTime, pharmacyId);
                return set;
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

        public DataSet FindOfficeSendLeeSumInfo(string officeSendLeeNum, string leechdomSource, string execType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeSendLeeSumInfo(officeSendLeeNum, leechdomSource, execType);
                return set;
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

        public DataSet FindOfficeSendLeeDetailInfo(string officeSendLeeNum, string leechdomSource, string execType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet set = null;
            dataAccess.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO lyhsendleeche = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(dataAccess);
                set = lyhsendleeche.FindOfficeSendLeeDetailInfo(officeSendLeeNum, leechdomSource, execType);
                return set;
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
            // The times stay as strings and reach the DAO untouched.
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
		/// These statistics methods share one pattern. Each opens a fresh connection per call and
		/// closes it in finally, even when the DAO throws.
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
        /// This one is filtered by drug class instead of pharmacy.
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
        /// reciprocity is passed through as a filter value, and the DAO gives it its meaning.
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
