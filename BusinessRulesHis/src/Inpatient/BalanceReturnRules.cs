/*
 * Recalls an inpatient's settlement (balance) and wraps a set of reads and writes on the
 * balance-return data access object. Each public method creates its own data access, opens it and
 * closes it in a finally block. The write methods also run inside one SingleTransaction that is
 * committed on success, or rolled back on any exception, which is rethrown as LogonException.
 * insertEntity drives a recall: it calls Recall for the rows passed in and then, depending on a
 * system configuration flag, either builds and recalls a return row for each newborn linked to the
 * mother, or lets Recall reset the newborns' records directly. All these steps share one
 * connection and transaction, so a failure for any newborn also undoes the mother's recall.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;
using Sylatro.Framework.Common;
using Sylatro.LoggingService;
namespace BusinessRules.His.Inpatient
{
    public class BalanceReturnRules
    {
        /// <summary>
        /// Shared by every method; Recall logs after each step, so a failed run shows in the log
        /// how far it got.
        /// </summary>
        LogService log;
        public BalanceReturnRules()
        {
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// Expects the first table to hold at least one row and reads INHOSID and RETURNOPERATORID
        /// from its first row; an empty table throws inside the try, so the transaction rolls back
        /// and the error surfaces as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            ITransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                log.Info("--------------20090808 start------------------");
                // The flag is compared with "1" here and with "0" inside Recall; any other value
                // skips both newborn paths, so only the rows passed in are recalled.
                string childConfig = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                Recall(entityData, data, childConfig);
                log.Info("--------------recall over------------------");
                // With the flag "1", each newborn whose record names this patient as mother gets
                // its own return row, filled from the newborn's balance record, and is recalled
                // separately.
                if (childConfig == "1")
                {
                    string MotherID = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                    InHosRecordData objInHosRecordData = (InHosRecordData)new InHosRecordDAO(data).FindChildInfoByMotherID(MotherID);
                    int index = 0;
                    foreach (DataRow child in objInHosRecordData.Tables[0].Rows)
                    {
                        index++;
                        log.Info("结算召回 ：有新生儿" + index.ToString());
                        BalanceReturnData objBalanceReturnData = new BalanceReturnData();
                        DataRow drReacllData = objBalanceReturnData.Tables[0].NewRow();
                        DataSet dsRecord = new BalanceReturnDAO(data).FindByBalanceRecord(child["INHOSID"].ToString().Trim());
                        // If the newborn has no matching balance record, drRecord[0] throws and
                        // the whole transaction, including the mother's recall, is rolled back.
                        DataRow[] drRecord = dsRecord.Tables[0].Select("InHosID = '" + child["INHOSID"].ToString().Trim() + "'");
                        // Temporary key only: Rows.Add leaves the row in the Added state, so
                        // Recall replaces it with the next ten-digit serial. Here the first
                        // newborn gets "0001" and the second "0002".
                        drReacllData["RETURNID"] = index.ToString().PadLeft(4, '0');
                        drReacllData["INHOSID"] = child["INHOSID"].ToString().Trim();
                        drReacllData["CURRENTINHOSMARK"] = child["CURRENTINHOSMARK"].ToString();
                        drReacllData["ENTERHOSDATE"] = drRecord[0]["EnterHosDate"].ToString();
                        drReacllData["LEAVEHOSDATE"] = drRecord[0]["LeaveHosDate"].ToString();
                        // A stay of zero days is stored as one day; any other value is copied
                        // across as text.
                        if (dsRecord.Tables[0].Rows[0]["InHosDays"].ToString() == "0")
                        {
                            drReacllData["INHOSDAYS"] = 1;
                        }
                        else
                        {
                            drReacllData["INHOSDAYS"] = drRecord[0]["InHosDays"].ToString();
                        }
                        drReacllData["BALANCEOPERATORID"] = drRecord[0]["OperatorID"].ToString();
                        drReacllData["BALANCETIME"] = drRecord[0]["BalanceDate"].ToString();
                        // The newborn's recall is credited to the operator who recalled the
                        // mother.
                        drReacllData["RETURNOPERATORID"] = entityData.Tables[0].Rows[0]["RETURNOPERATORID"].ToString();
                        drReacllData["RETURNTIME"] = DateTime.Now;
                        drReacllData["RETURNMODE"] = "0";
                        objBalanceReturnData.Tables[0].Rows.Add(drReacllData);
                        // Passing the flag "1" on keeps Recall's own newborn branch, which runs
                        // only for "0", from firing again for each child.
                        Recall(objBalanceReturnData, data, childConfig);
                    }
                }
                // Reached only after the mother and every newborn have been recalled, so they are
                // committed together.
                sqlTransaction.Commit();

            }
            catch (System.Exception er)
            {
                // Undoes every step done on this connection; the original exception is kept as the
                // inner exception.
                sqlTransaction.Rollback();
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Carries out one recall on the caller's connection and neither begins nor commits a
        /// transaction, so the caller must supply one. Every row in the table is written as a
        /// balance-return record, but all lookups, deletions and fee steps use only the first row's
        /// InHosID and CURRENTINHOSMARK. An empty table makes the Rows[0] reads throw.
        /// </summary>
        private void Recall(DataSet entityData, IDataAccess data, string childConfig)
        {
            InHosRecordData objInHosRecordData = new InHosRecordData();
            InHosRecordDAO objInHosRecordDAO = new InHosRecordDAO(data);
            BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                // Only new rows receive a key; rows already stored keep their RETURNID.
                if (dr.RowState == DataRowState.Added)
                {
                    string maxValue = InHosMaxSerialNo.GetMaxBalancdReturnID(data);
                    // The serial is left-padded to ten digits, so "123" becomes "0000000123".
                    maxValue = maxValue.PadLeft(10, '0');
                    dr["RETURNID"] = maxValue;
                    log.Info("returnid maxno:" + maxValue);
                }
            }
            string InHosID = entityData.Tables[0].Rows[0]["InHosID"].ToString();
            int CurrentInHosMark = Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]);
            // Loads the stay for this admission. The result may be empty; then the state reset and
            // the same-day fee recalculation are skipped, but the return rows, deletions and
            // AccountRollFee still run.
            objInHosRecordData = (InHosRecordData)objInHosRecordDAO.FindInHosInfoByInHosID(InHosID, CurrentInHosMark);
            if (objInHosRecordData.Tables[0].Rows.Count != 0)
            {
                try
                {

                    DataRow drRecord = objInHosRecordData.Tables[0].Rows[0];
                    drRecord.BeginEdit();
                    // Changed in memory only; the stay is written back by the updateEntity call
                    // below, after the return record is saved.
                    drRecord["INHOSSTATE"] = "0";
                    drRecord.EndEdit();
                }
                catch (System.Exception er)
                {
                    // Wraps the error; insertEntity catches it, rolls back and wraps it once more.
                    throw new LogonException(er.Message, er);
                }
            }
            log.Info("before balanceReturn insert");
            // Order of writes: the return record first, then the stay's state, then the balance
            // record and its detail for this admission are deleted, and finally AccountRollFee
            // runs on the charges.
            objBalanceReturnDAO.updateEntity(entityData);
            log.Info("after balanceReturn insert");
            objInHosRecordDAO.updateEntity(objInHosRecordData);
            log.Info("after inHosRecordDAO.updateEntity(inHosRecordData);");
            objBalanceReturnDAO.deleteBalanceRecord(InHosID, CurrentInHosMark);
            log.Info("after deleteBalanceRecord(inhosid);");
            objBalanceReturnDAO.deleteBalanceDetail(InHosID, CurrentInHosMark);
            log.Info("after deleteBalanceDetail(inhosid);");
            InHosChargeDetailDAO objInHosChargeDetailDAO = new InHosChargeDetailDAO(data);
            objInHosChargeDetailDAO.AccountRollFee(InHosID, CurrentInHosMark);
            log.Info("after inHosChargeDetailDAO.AccountRollFee(inhosid, CurrentInHosMark);");
            log.Info("inHosRecordData.Tables[0].Rows.Count-----------" + objInHosRecordData.Tables[0].Rows.Count.ToString());
            if (objInHosRecordData.Tables[0].Rows.Count != 0)
            {
                // The fee is recalculated from the admission date only when the patient was
                // admitted today by the server's date; other stays skip this step.
                if (Convert.ToDateTime(objInHosRecordData.Tables[0].Rows[0]["ENTERHOSDATE"]).Date == DateTime.Now.Date)
                {
                    objInHosChargeDetailDAO.CalcRollFee(InHosID, Convert.ToDateTime(objInHosRecordData.Tables[0].Rows[0]["ENTERHOSDATE"]));
                    log.Info("after inHosChargeDetailDAO.CalcRollFee");
                }
            }
            // With the flag "0", newborns linked to this patient's INHOSID are not recalled on
            // their own; only their state is set to "0" and saved in a single update. The lookup
            // runs whenever Recall is called with "0".
            if (childConfig == "0")
            {
                string MotherID = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                InHosRecordData objInHosRecordDataChild = (InHosRecordData)new InHosRecordDAO(data).FindChildInfoByMotherID(MotherID);
                foreach (DataRow child in objInHosRecordDataChild.Tables[0].Rows)
                {
                    child.BeginEdit();
                    child["INHOSSTATE"] = "0";
                    child.EndEdit();
                }
                objInHosRecordDAO.updateEntity(objInHosRecordDataChild);
            }
        }


        /// <summary>
        /// Saves the balance-return rows through the DAO in a transaction of its own, without any
        /// of the recall steps such as the state reset or the deletions.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            ITransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                objBalanceReturnDAO.updateEntity(entityData);

                sqlTransaction.Commit();

            }
            catch (System.Exception er)
            {
                sqlTransaction.Rollback();
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Removes balance-return rows through the DAO in its own transaction; stay records and
        /// charges are left untouched.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            ITransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                objBalanceReturnDAO.deleteEntity(entityData);

                sqlTransaction.Commit();

            }
            catch (System.Exception er)
            {
                sqlTransaction.Rollback();
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Each lookup below opens a connection without a transaction, returns the DAO's DataSet,
        /// and closes the connection in finally; any error comes back as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same lookup, taking the key values as a list.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up the record by key in the mid-account query rather than the balance-record one.
        /// </summary>
        public DataSet FindByMidAccountRecord(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindByMidAccountRecord(strKeyValue);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Used by insertEntity's newborn path through the DAO directly; this wrapper opens its own
        /// connection instead.
        /// </summary>
        public DataSet FindByBalanceRecord(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindByBalanceRecord(strKeyValue);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Takes no filter and returns whatever the DAO's unfiltered balance-record query yields.
        /// </summary>
        public DataSet FindByBalanceRecord()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindByBalanceRecord();
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Passes the admitting office string through to the DAO unchanged.
        /// </summary>
        public DataSet FindBalanceRecordByEnterHosOffice(string strEnterHosOffice)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindBalanceRecordByEnterHosOffice(strEnterHosOffice);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Same office filter as the balance-record lookup, applied to the mid-account query.
        /// </summary>
        public DataSet FindMidAccountRecordByEnterHosOffice(string strEnterHosOffice)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindMidAccountRecordByEnterHosOffice(strEnterHosOffice);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Takes no filter; the DAO decides which offices the result lists.
        /// </summary>
        public DataSet FindOfficeByBalanceRecord()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindOfficeByBalanceRecord();
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Counterpart of FindOfficeByBalanceRecord for the mid-account query.
        /// </summary>
        public DataSet FindOfficeByMidAccountRecord()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindOfficeByMidAccountRecord();
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Passes the stay's ID, admission mark and return mode through to the DAO unchanged; no
        /// row is read or changed here.
        /// </summary>
        public DataSet FindRecordByInhosID(string inhosid, int currentInhosMark,int returnMode)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                BalanceReturnDAO objBalanceReturnDAO = new BalanceReturnDAO(data);
                return objBalanceReturnDAO.FindRecordByInhosID(inhosid, currentInhosMark, returnMode);
            }
            catch (System.Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
