/*
 * Business-layer entry points for hospital discharge records, which delegate storage work to
 * LeaveHosRecordDAO and, for discharge and recall, to the in-hospital, deposit, invoice-usage and
 * reckoning DAOs. Every public method opens its own connection from DataAccessFactory, builds DAOs
 * on that connection, and closes it in a finally block. Methods that write through a
 * SingleTransaction commit on success and roll back on any exception. Every method rethrows
 * failures as LogonException, carrying the original message and the original exception as the
 * inner one. OutHos (discharge) and DealLeaveHosRecall (recall) chain several DAO calls on one
 * transaction and also process linked newborn stays when the separate-invoice setting is "1".
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using Sylatro.Framework.Common;
using EntityData.His.Inpatient;
using EntityDAO.His.Common;
using EntityData.His.Common;
using EntityData.His;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 业务类: LeaveHosRecord
    /// </summary>
    public class LeaveHosRecordRules
    {
        LogService logService;

        public LeaveHosRecordRules()
        {
            logService = LogService.Createinstance("");
        }

        /// <summary>
        /// insertEntity  
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Opens a connection used by this call only; the DAO below is bound to it, so no DAO
            // built here may be kept after the finally block closes it.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // The transaction is begun before the try, so an exception from Open or Begin escapes
            // without being wrapped or rolled back; only failures from the DAO call onward reach
            // the catch.
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                objDAO.insertEntity(entityData);

                // Commit sits inside the try, so if Commit itself throws, the catch still calls
                // Rollback and wraps the error.
                m_ST.Commit();

            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                // The new exception keeps the DAO's message text, and the original exception
                // becomes its inner exception. A caller that needs the real exception type must
                // read InnerException, because every failure surfaces as LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on the commit path and on the rollback path alike, so the connection is
                // released every time Open has succeeded.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// updateEntity
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Uses the same open, begin, commit-or-rollback pattern as insertEntity. The whole
                // DataSet is written on one transaction, so a failure on any row leaves none of
                // its changes.
                objDAO.updateEntity(entityData);

                m_ST.Commit();

            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// deleteEntity     
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Deletes the rows described by the DataSet under one transaction, so a failure
                // leaves every row in place.
                objDAO.deleteEntity(entityData);

                m_ST.Commit();

            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// FindByPrimaryKey    
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read methods open no transaction; they only borrow a connection for the duration of
            // the DAO query.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The return value is evaluated before finally closes the connection, so the
                // DataSet is already filled. A DataSet holds no connection, so it stays readable
                // after Close.
                return objDAO.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindByPrimaryKey     
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The ArrayList overload passes the key list to the DAO's ArrayList overload
                // unchanged; this method builds no composite key itself.
                return objDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindAll
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // No filter or row limit is applied at this layer; the size of the result is
                // decided by the DAO query.
                return objDAO.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindByInHosID
        /// </summary>
        public DataSet FindByInHosID(string strInHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The single-argument form passes only the ID. The overload below also passes a
                // stay marker, and that two-argument DAO call is the one deposeInvoice uses to
                // read a stay's invoice number.
                return objDAO.FindByInHosID(strInHosID);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindByInHosID
        /// </summary>
        public DataSet FindByInHosID(string strInHosID, int CurrentInHosMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                return objDAO.FindByInHosID(strInHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 处理出院召回(修改出院信息将状态置为　0－在院)  
        /// </summary> 
        public string DealLeaveHosRecall(string InHosID, int strCurrentInHosMark, string OperatorID, int Succeed)
        {
            // The invoice rows, the mother's recall and every linked child's recall all share this
            // one connection and transaction, so the whole recall commits or rolls back as a unit.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                //恢复作废了的发票
                deposeInvoice(InHosID, strCurrentInHosMark, OperatorID, m_DataAccess); 

                // The mother's invoice step runs before the recall itself. When the DAO refuses
                // the recall, the rollback below also discards any usage row that deposeInvoice
                // has just inserted.
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                string flag = objDAO.DealLeaveHosRecall(InHosID, strCurrentInHosMark, OperatorID, Succeed);
                // The DAO reports success as the string "0". Any other value is a refusal code,
                // which is returned to the caller after the rollback instead of being thrown.
                if (flag != "0")
                {
                    m_ST.Rollback();
                    return flag;
                }

                //当参数配置为母亲和新生儿发票分开打印时,新生儿也需要出院召回
                string FullContrl = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                if (FullContrl == "1")
                {
                    // Children are found by the mother's ID and stay marker. Each returned row
                    // supplies the child's own INHOSID and CURRENTINHOSMARK, which drive both the
                    // invoice step and the recall for that child. An empty result skips the loop.
                    LeaveHosRecordData childInfoData = (LeaveHosRecordData)objDAO.FindChildInfoByMotherID(InHosID, strCurrentInHosMark);
                    string ChildID = string.Empty;
                    foreach (DataRow dw in childInfoData.Tables[0].Rows)
                    {
                        // The ID is trimmed before use, so leading or trailing spaces in the
                        // stored value never reach the DAO calls or the error text.
                        ChildID = dw["INHOSID"].ToString().Trim();
                        deposeInvoice(ChildID, Convert.ToInt32(dw["CURRENTINHOSMARK"]), OperatorID, m_DataAccess);
                        flag = objDAO.DealLeaveHosRecall(ChildID, Convert.ToInt32(dw["CURRENTINHOSMARK"]), OperatorID, Succeed);
                        // Unlike the mother's case, a child's refusal is thrown. The catch rolls
                        // back everything, including the mother's recall, and wraps this exception
                        // a second time: the child message becomes the outer message, and this
                        // exception becomes the inner one.
                        if (flag != "0")
                        {
                            throw new LogonException("该病人孩子出院召回失败!孩子住院号: " + ChildID);
                        }
                    }
                }


                  m_ST.Commit();
              
                // This line is reached only when every recall returned "0", so the value returned
                // here is always "0".
                return flag;
            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// Writes an invoice-usage row for the discharge invoice of one stay, unless the first row
        /// found for that invoice already has state 2 or 3. It opens no transaction and uses the
        /// caller's connection, so its insert is undone only through the caller's rollback. If the
        /// stay lookup returns no rows, Rows[0] throws, and the caller's catch rolls back the whole
        /// recall.
        /// </summary>
        private void deposeInvoice(string InHosID, int CurrentInHosMark, string OperatorID, IDataAccess data)
        {
            string _invoice = new LeaveHosRecordDAO(data).FindByInHosID(InHosID, CurrentInHosMark).Tables[0].Rows[0]["INVOICEID"].ToString();
            InvoiceUseDetailData dataInvoice = new InvoiceUseDetailData();
            // The lookup filters on this invoice number and the fixed invoice type. Its DataSet is
            // reused: the new row is appended to the same table, and that whole DataSet is what
            // insertEntity receives at the end.
            dataInvoice = (InvoiceUseDetailData)new InvoiceUseDetailDAO(data).FindInvoiceStateByInvoiceID(_invoice, "出院发票");
            // Only the first returned row's INVOICESTATE is tested. With "2" or "3" nothing is
            // written; with no rows, or any other state, the insert branch runs. This method
            // itself writes state 2 or 3, so a repeat call that finds such a row first adds
            // nothing.
            if (dataInvoice.Tables[0].Rows.Count != 0 && (dataInvoice.Tables[0].Rows[0]["INVOICESTATE"].ToString() == "3" || dataInvoice.Tables[0].Rows[0]["INVOICESTATE"].ToString() == "2"))
            {
            }
            else
            {
                ReckonAccountsDAO reckonDAO = new ReckonAccountsDAO(data);
                // NewRow takes the schema of the lookup's table, so the columns set below exist
                // even when the lookup returned no rows.
                DataRow dr = dataInvoice.Tables[0].NewRow();


                dr.BeginEdit();
                // State 2 is chosen when ReckonAccountsDAO reports a reckoning after this invoice
                // was used for this operator; otherwise state 3 is chosen. The same OperatorID is
                // both the test argument and the row's OPERATORID.
                if (reckonDAO.IsReckonAfterInvoiceUsed(_invoice, OperatorID))
                    dr["INVOICESTATE"] = 2;//原票重打
                else
                    dr["INVOICESTATE"] = 3;//只作了日结
                dr["ID"] = 1;
                dr["CURRENTINVOICE"] = "";
                dr["INVOICETYPE"] = "出院发票";
                dr["OLDINVOICE"] = _invoice;
                dr["OPERATORID"] = OperatorID;
                dr.EndEdit();
                dataInvoice.Tables[0].Rows.Add(dr);

                string _serialNo;
                foreach (DataRow _dr in dataInvoice.Tables[0].Rows)
                {
                    // Each row still in Added state, including the one just built, gets a new
                    // serial number from GetMaxSerialNo for the InvoiceUseDetail sequence and the
                    // current time as OPERATEDATE. This overwrites the ID set above. Rows in any
                    // other state keep their values.
                    if (_dr.RowState == DataRowState.Added)
                    {
                        _serialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "InvoiceUseDetail");
                        _dr.BeginEdit();
                        _dr["ID"] = _serialNo;
                        _dr["OPERATEDATE"] = System.DateTime.Now;
                        _dr.EndEdit();
                    }
                }
                // The insert runs on the caller's connection, so it joins the recall transaction.
                new InvoiceUseDetailDAO(data).insertEntity(dataInvoice);
            }
        }


        /// <summary>
        /// 查找账号已平的病人记录
        /// </summary>
        public DataSet FindInHosAccountBalancePatientInfo()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                // This query runs through InHosRecordDAO rather than LeaveHosRecordDAO, so its
                // result comes from the in-hospital record side.
                InHosRecordDAO objDAO = new InHosRecordDAO(m_DataAccess);
                return objDAO.FindInHosAccountBalancePatientInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// Discharges one stay under a single transaction. It optionally reverses the stay's
        /// deposits, calls the DAO discharge for the patient with cyzd, cyfs, bz, ssje and xjtk,
        /// then, when the separate-invoice setting is "1", discharges each linked child. Any
        /// failure, and any thrown child refusal, undoes all of these steps together.
        /// </summary>
        public int OutHos(string InHosID, int CurrentInHosMark,
            string cyzd, string cyfs, string bz, string OperatorID, decimal ssje, decimal xjtk, bool IfReturnForegift)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                InHosRecordDAO objInDAO = new InHosRecordDAO(m_DataAccess);
                // Stays 0 unless deposits are returned. When set, it holds the INHOSTIMES value
                // read from the stay record, not the CurrentInHosMark argument.
                int currentinHosMark = 0;

                #region 押金处理

                if (IfReturnForegift)
                {
                    //有此病人则处理押金
                    ForegiftDetailData OldForegiftData = new ForegiftDetailData();
                    ForegiftDetailData ReturnForegiftData = new ForegiftDetailData();
                    ForegiftDetailDAO ForegiftDAO = new ForegiftDetailDAO(m_DataAccess);

                    // The stay record is looked up by ID and CurrentInHosMark, and its first row's
                    // INHOSTIMES becomes the key for the deposit query. A missing record makes
                    // Rows[0] throw, and the whole discharge rolls back.
                    DataSet InHosInfoData = (InHosRecordData)objInDAO.FindInHosInfoByInHosID(InHosID, CurrentInHosMark);
                    currentinHosMark = Convert.ToInt32(InHosInfoData.Tables[0].Rows[0]["INHOSTIMES"].ToString());
                    //找出该次住院有剩余的押金
                    OldForegiftData = (ForegiftDetailData)ForegiftDAO.FindByInHosID(InHosID, currentinHosMark);

                    foreach (DataRow dr in OldForegiftData.Tables[0].Rows)
                    {
                        DataRow drNew = ReturnForegiftData.Tables[0].NewRow();
                        drNew["INHOSID"] = dr["INHOSID"];
                        drNew["INHOSTIMES"] = dr["INHOSTIMES"];
                        drNew["FOREGIFTITEMID"] = dr["FOREGIFTITEMID"];
                        // Each deposit row yields a reversing row with the same ID, stay count and
                        // deposit item but negated MONEY; for example, 500.00 becomes -500.00, so
                        // each original and its reversal sum to zero. CANCELMARK 2 marks the
                        // reversal, and 1 marks the original below.
                        drNew["MONEY"] = Convert.ToDecimal(dr["MONEY"]) * -1;
                        drNew["CANCELMARK"] = 2;
                        drNew["OPERATEDATE"] = DateTime.Now;
                        drNew["OPERATORID"] = OperatorID;
                        // CURRENTINHOSMARK is copied from the stay record, as a string, rather
                        // than from the deposit row.
                        drNew["CURRENTINHOSMARK"] = InHosInfoData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                        ReturnForegiftData.Tables[0].Rows.Add(drNew);

                        // The original row is edited in place, which leaves it in Modified state;
                        // that state is what updateEntity writes below.
                        dr.BeginEdit();
                        dr["CANCELMARK"] = 1;
                        dr.EndEdit();
                    }
                    // Reversals are inserted before the originals are updated, and both calls
                    // share the transaction, so a failure in either keeps neither. With no deposit
                    // rows, both calls receive empty tables.
                    ForegiftDAO.insertEntity(ReturnForegiftData);
                    ForegiftDAO.updateEntity(OldForegiftData);
                }
                #endregion

                int flag = 0;

                // A non-zero result for the mother rolls back the deposit reversals, skips the
                // children and is returned as is.
                flag = objDAO.OutHos(InHosID, cyzd, cyfs, bz, OperatorID, ssje, xjtk);
                if (flag != 0)
                {
                    m_ST.Rollback();
                    return flag;
                }

                #region 新生儿押金处理

                // The setting is re-read on each call, and only "1" discharges the linked children
                // as well.
                string FullContrl = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                //当参数配置为母亲和新生儿发票分开打印时,新生儿也需要出院
                if (FullContrl == "1")
                {
                    // Children are found through InHosRecordDAO by the mother's ID alone, without
                    // a stay marker, unlike the recall path, which also passes one.
                    InHosRecordData childInfoData = (InHosRecordData)objInDAO.FindChildInfoByMotherID(InHosID);
                    foreach (DataRow dw in childInfoData.Tables[0].Rows)
                    {
                        string ChildID = dw["INHOSID"].ToString().Trim();
                        // Each child is discharged with the mother's cyzd, cyfs and bz but with 0
                        // for both amounts, and this method reverses no deposit rows for children.
                        flag = objDAO.OutHos(ChildID, cyzd, cyfs, bz, OperatorID, 0, 0);
                        if (flag != 0)
                        {
                            // A child's non-zero result is thrown, so the catch rolls back the
                            // mother's discharge and her deposit reversals as well.
                            throw new LogonException("该病人孩子出院失败,可能是由于总花费和明细账目不符!孩子住院号: " + ChildID);
                        }
                    }
                }
                #endregion

                m_ST.Commit();
                // This line is reached only with flag 0, whether it came from the mother or from
                // the last child.
                return flag;
            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public int MidAccount(string InHosID, DateTime cyrq, string czy, decimal InfactMoney, decimal cashreturn, int tf)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // No transaction is opened here, so if the DAO fails partway, this method has
                // nothing to roll back. The int result is returned exactly as the DAO produced it.
                return objDAO.MidAccount(InHosID, cyrq, czy, InfactMoney, cashreturn, tf);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public int SingleFeeBalance(string InHosID, string mxzhhj, DateTime ryrq, DateTime cyrq, string czy, decimal InfactMoney, decimal cashreturn)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Like MidAccount, this runs without a transaction. mxzhhj and both DateTime
                // values are passed to the DAO unchanged.
                return objDAO.SingleFeeBalance(InHosID, mxzhhj, ryrq, cyrq, czy, InfactMoney, cashreturn);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        public int MidAccountReCall(string InHosID, int CurrentInHosMark, string czy)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Also runs without a transaction of its own; the ID, stay marker and czy are
                // forwarded unchanged, and the DAO's int result is returned.
                return objDAO.MidAccountReCall(InHosID, CurrentInHosMark, czy);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindByPatientname(string strPatientname, string strSex, DateTime strCsny)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Passes name, sex and a DateTime to the DAO's three-argument overload; the
                // overload further down passes the name alone.
                return objDAO.FindByPatientname(strPatientname, strSex, strCsny);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindLeaveHosInfoByDiagnoseid(string DIAGNOSEID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The diagnose ID goes to the DAO as given; an empty or unknown ID is left to the
                // DAO query to handle.
                return objDAO.FindLeaveHosInfoByDiagnoseid(DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        public DataSet FindByPatientname(string strPatientname)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                return objDAO.FindByPatientname(strPatientname);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindLeaveAdvanceMoney
        /// </summary>
        /// <param name="StarteTime">StarteTime</param>
        /// <param name="EndTime">EndTime</param>
        public DataSet FindLeaveAdvanceMoney(string StarteTime, string EndTime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Both range bounds stay strings and are passed unparsed, so their format is
                // whatever the DAO query expects. No ordering or format check is made here.
                return objDAO.FindLeaveAdvanceMoney(StarteTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindAllLeaveHosInfo
        /// </summary>
        public DataSet FindAllLeaveHosInfo()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Takes no arguments, so any restriction on which discharge records are returned
                // lies inside the DAO query.
                return objDAO.FindAllLeaveHosInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        public DataSet FindOutHosByInHosID(string strInHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The ID is passed through untouched; trimming or case handling, if any, belongs
                // to the DAO.
                return objDAO.FindOutHosByInHosID(strInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        public DataSet FindRecallInfo(string strInHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // A read on its own connection, so it sees only committed data from other calls,
                // such as a recall that has already returned.
                return objDAO.FindRecallInfo(strInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindAllLeaveHosInfoByDays(string Days)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The cutoff is today's date at midnight minus Days; for example, "7" gives
                // DateTime.Today.AddDays(-7). A non-numeric string makes Convert throw inside the
                // try, so it arrives as a LogonException, and a negative number produces a date in
                // the future.
                return objDAO.FindAllLeaveHosInfoByDays(DateTime.Today.AddDays(-Convert.ToInt32(Days)));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindLeaveHosInfoByInHosID(string InHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Forwards only the ID; unlike the recall and discharge paths, no stay marker
                // narrows the result here.
                return objDAO.FindLeaveHosInfoByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        public DataSet FindByInHosIDAndCurrentInHosMark(string InHosID, int CurrentInhosMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Both keys are forwarded unchanged, with the stay marker as an int.
                return objDAO.FindByInHosIDAndCurrentInHosMark(InHosID, CurrentInhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// 更改主治医生
        /// </summary>
        public void UpdateChargeDoctorByInhosIdAndCurrentInHosMark(string strInHosID, int CurrentInHosMark, string ChargeDoctorId, bool type)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Writes through the DAO without a transaction begun here, so a DAO failure is
                // wrapped but not rolled back by this method. The bool type is forwarded, and its
                // effect is decided by the DAO.
                objDAO.UpdateChargeDoctorByInhosIdAndCurrentInHosMark(strInHosID, CurrentInHosMark, ChargeDoctorId, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet GetInhosTimesByInHosID(string strInHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Forwards the ID only, and returns whatever rows the DAO query finds for it.
                return objDAO.GetInhosTimesByInHosID(strInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // A read on its own connection; the returned DataSet is detached from it once this
                // method returns.
                return objDAO.FindPatientInfoByInHosId(inHosId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询病人最后一次出院信息
        /// </summary>
        public DataSet QuaryLeaveHosInfoLastByInHosID(string inHosId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Forwards the ID unchanged; which record counts as the last one is decided by the
                // DAO query.
                return objDAO.QuaryLeaveHosInfoLastByInHosID(inHosId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询病人最后一次出院信息
        /// </summary>
        public DataSet QuaryLeaveHosInfoLastByDiagnoseID(string diagnoseID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Same lookup as the method above, but keyed by diagnose ID, which is passed to
                // the DAO unchanged.
                return objDAO.QuaryLeaveHosInfoLastByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 样本转化
        /// </summary>
        public void OutHosSample(string inHosId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Wrapped in a transaction like the entity writes, so the DAO's work for this ID
                // commits or rolls back as one unit.
                objDAO.OutHosSample(inHosId);

                m_ST.Commit();
            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }


        }

        /// <summary>
        /// 根据母亲住院号查询孩子的住院号
        /// </summary>
        /// <param name="motherID">母亲住院号</param>
        /// <param name="CurrentInHosMark">母亲住院次数</param>
        /// <returns>孩子住院号</returns>
        public DataSet FindChildInfoByMotherID(string motherID, int CurrentInHosMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Calls the same DAO query that DealLeaveHosRecall uses to find the children to
                // recall, but here it runs on its own connection, outside any transaction.
                return objDAO.FindChildInfoByMotherID(motherID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// 查询科室出院人数
        /// </summary>
        /// <param name="startTime">查询起始日期</param>
        /// <param name="endTime">查询终止日期</param>
        public DataSet FindLeaveHosPatientAmount(string startTime, string endTime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The dates arrive as strings and are passed unparsed; no check that the start
                // precedes the end is made here.
                return objDAO.FindLeaveHosPatientAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }                
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询出院病人质量
        /// </summary>
        /// <param name="iOfficID">科室ID</param>
        /// <param name="iStartTime">查询起始时间</param>
        /// <param name="iEndTime">查询截止时间</param>
        public DataSet LeaveHosPatientPayList(string iOfficID, DateTime iStartTime, DateTime iEndTime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The office ID and both DateTime bounds go to the DAO unchanged, with no range
                // check at this layer.
                return objDAO.LeaveHosPatientPayList(iOfficID, iStartTime, iEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// 查询操作员操作情况
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet QueryTransactOperatorInfoByDate(DateTime StartTime, DateTime EndTime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // DateTime bounds are forwarded as given; an inverted range is not rejected here.
                return objDAO.QueryTransactOperatorInfoByDate(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// FindByLikeInhosID
        /// </summary>
        public DataSet FindByLikeInhosID(string likeInHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The partial ID is passed as given; any matching rule or wildcard is applied by
                // the DAO, not here.
                return objDAO.FindByLikeInhosID(likeInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// DataSet
        /// </summary>
        public DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // A read-only query with no transaction; the DateTime bounds are forwarded
                // unchanged.
                return objDAO.WorkloadStatic(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据InHosID获取出院病人信息
        /// </summary>
        public DataSet FindOutHosPatientInfoByInHosID(string inHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Forwards only the ID; the DAO decides which stay or stays are returned.
                return objDAO.FindOutHosPatientInfoByInHosID(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindLeaveHosOperatorID
        /// </summary>
        public DataSet FindLeaveHosOperatorID(string inHosID, string currentinhosmark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Here the stay marker arrives as a string, while most methods in this class take
                // an int, and it is passed on without conversion.
                return objDAO.FindLeaveHosOperatorID(inHosID, currentinhosmark);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 出院整张住院单结算
        /// </summary>
        public int OutHosByEpad(string InHosID, string cyzd, string cyfs, string bz, string Operator, decimal ssje, decimal xjtk)
        {
            // Calls the same DAO discharge as OutHos, but reverses no deposits and runs no child
            // pass. The transaction is committed whatever value the DAO returns, so a non-zero
            // flag reaches the caller only as the return value.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_ST = new SingleTransaction(m_DataAccess);
            m_ST.Begin();

            int flag;
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                flag = objDAO.OutHos(InHosID, cyzd, cyfs, bz, Operator, ssje, xjtk);
              
                m_ST.Commit();
                return flag;
            }
            catch (Exception ex)
            {
                m_ST.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据在院标志查询在院病人信息
        /// </summary>
        public DataSet FindByInHosTimes(string strinhosid, int inhostimes)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The two-argument form also passes inhostimes; the single-argument overload below
                // forwards only the ID.
                return objDAO.FindByInHosTimes(strinhosid, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// 根据在院标志查询在院病人信息
        /// </summary>
        public DataSet FindByInHosTimes(string strinhosid)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Forwards only the ID; which stay's rows come back is left to the DAO.
                return objDAO.FindByInHosTimes(strinhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// FindLevelOfficeByInHosIdAndTimes
        /// </summary>
        public DataSet FindLevelOfficeByInHosIdAndTimes(string inhosId, int inHosTimes)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // Both keys are forwarded unchanged, with the stay count as an int.
                return objDAO.FindLevelOfficeByInHosIdAndTimes(inhosId, inHosTimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据操作员ID获取最早的操作时间
        /// </summary>
        public DataSet GetMinOpertorDate(string OpertorID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                LeaveHosRecordDAO objDAO = new LeaveHosRecordDAO(m_DataAccess);
                // The operator ID is passed unchanged; an operator with no records gets whatever
                // empty result the DAO returns.
                return objDAO.GetMinOpertorDate(OpertorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

    }
}
