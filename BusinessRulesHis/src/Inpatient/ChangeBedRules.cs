/*
 * Carries out patient transfers between offices and beds, and answers the lookups around them.
 * Each public method opens its own IDataAccess and closes it in finally, and writers run inside a
 * SingleTransaction. The two transfer overloads of insertEntity chain many DAO calls on one
 * transaction in a fixed order. They reserve a serial number, write the change-bed row, settle and
 * delete pending roll fees, update bed states and the in-hospital record, call
 * ExeProcTransferOffice and only then commit. Input DataSets are read from row 0 of their first
 * table, and failures are rethrown as LogonException.
 */
#region 命名空间

using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;


#endregion

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// ChangeBedRules
    /// 病区转科业务规则
    /// </summary>
    public class ChangeBedRules
    {
        public ChangeBedRules()
        {
        }

        /// <summary>
        /// The single-argument insertEntity, updateEntity and deleteEntity hand the DataSet
        /// straight to ChangeBedDAO under their own transaction. They do no serial numbering, roll
        /// fee or bed handling; the multi-argument overloads below do that.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback precedes the rethrow so the change-bed write is undone before finally
                // closes the connection.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The lookups open a connection without a transaction and return the DAO's DataSet
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Row 0 of changeBedData must supply INHOSID, CURRENTINHOSMARK (convertible to Int32),
        /// PRIMEBEDID, NOWBEDID, TRANSFEROUTOFFICEID, TRANSFERINOFFICEID and TRANSFERTIME.
        /// RollFeeData is written only when NOWBEDID is non-blank. A blank PRIMEBEDID skips freeing
        /// a bed, and a blank NOWBEDID skips every new-bed step and clears OFFICEBEDID.
        /// </summary>
        public void insertEntity(System.Data.DataSet changeBedData, System.Data.DataSet RollFeeData)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                // The serial number is fetched through the same data connection as the later
                // writes.
                string maxSerialNo = "";
                //首先产生病区转科序号
                maxSerialNo = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxSerialNo(data, "TransferOfficeID");
                // An empty serial number goes to the final else and throws, and the catch below
                // rolls back and rewraps it.
                if (maxSerialNo != "")
                {
                    //为病区转科数据集的转科序号服值
                    changeBedData.Tables[0].Rows[0]["TRANSFEROFFICEID"] = maxSerialNo;
                    //首先处理病区转科
                    EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                    // TRANSFEROFFICEID has to be assigned before this insert, because the row
                    // being inserted is row 0 of changeBedData itself.
                    dao.insertEntity(changeBedData);
                    //确认滚动费用处理
                    EntityDAO.His.Inpatient.InHosChargeDetailDAO accountDAO = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                    // Pending roll fees for this stay are settled before they are deleted below,
                    // and any non-zero return stops the transfer.
                    int accountFlag = accountDAO.AccountRollFee(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(changeBedData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                    
                    //删除该病人原来未结算的滚动费
                    if (accountFlag != 0)
                    {
                        // This LogonException is caught by the catch below, rolled back and
                        // wrapped again, so the caller gets the same message with an inner
                        // LogonException.
                        throw new LogonException("滚动费处理错误!");
                    }
                    EntityDAO.His.Inpatient.InHosRollFeeDAO rollDAO = new EntityDAO.His.Inpatient.InHosRollFeeDAO(data);
                    System.Data.DataSet rollFeeDataSet = null;
                    //将原来病区未处理的滚动费删除
                    rollFeeDataSet = rollDAO.FindRollFeeByInHosID(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                    // The pending fees are fetched before RollFeeData is inserted further down, so
                    // the new bed's rows are never in the set deleted here.
                    rollDAO.deleteEntity(rollFeeDataSet);

                    //更改病区病人信息,床号状态信息,出院处记录信息
                    DataSet currentInHosData = null;
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                    EntityDAO.His.Common.BedFileDAO bedDAO = new EntityDAO.His.Common.BedFileDAO(data);
                    // Only the first returned row is edited and saved.
                    currentInHosData = inHosDAO.FindInHosNonAccountBalancePatientInfo(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                    // No rows sends control to the else that throws, which undoes every step done
                    // so far.
                    if (currentInHosData.Tables[0].Rows.Count > 0)
                    {
                        //修改转出科室床号状态为空床
                        if (changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString().Trim() != string.Empty)
                        {
                            // The bed being left gets state 0 in the office it is left from. Both
                            // IDs are trimmed here, unlike in the three-argument overload.
                            bedDAO.updateBedState(changeBedData.Tables[0].Rows[0]["TRANSFEROUTOFFICEID"].ToString().Trim(), changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString().Trim(), 0);
                        }
                        //转进科室：为新床位时
                        //修改病区病人表中
                        //转出科室：为新床位时
                        //修改科室滚动费记录状态，新增新床位滚动费用
                        if (changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString().Trim() != string.Empty)
                        {
                            // The new bed's roll fees, its ID on the in-hospital record and bed
                            // state 1 in the receiving office are written only when NOWBEDID is
                            // non-blank.
                            rollDAO.insertEntity(RollFeeData);
                            currentInHosData.Tables[0].Rows[0]["OFFICEBEDID"] = changeBedData.Tables[0].Rows[0]["NOWBEDID"];
                            bedDAO.updateBedState(changeBedData.Tables[0].Rows[0]["TRANSFERINOFFICEID"].ToString().Trim(), changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString().Trim(), 1);
                        }
                        else
                        {
                            // With no new bed, OFFICEBEDID is set to an empty string, not DBNull.
                            currentInHosData.Tables[0].Rows[0]["OFFICEBEDID"] = string.Empty;
                        }
                        //更改病区病人信息中的转入病区信息
                        currentInHosData.Tables[0].Rows[0]["BEDDATE"] = changeBedData.Tables[0].Rows[0]["TRANSFERTIME"];
                        // In this overload BEDDATE and INHOSOFFICEID are updated on every
                        // transfer, whether or not a new bed is given.
                        currentInHosData.Tables[0].Rows[0]["INHOSOFFICEID"] = changeBedData.Tables[0].Rows[0]["TRANSFERINOFFICEID"];
                        if (changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString().Trim() == string.Empty)
                        {
                            // ENTEROFFICEDATE is filled only when PRIMEBEDID is blank,
                            // ENTEROFFICEDATE is still empty and NOWBEDID is given. For example,
                            // PRIMEBEDID "", NOWBEDID "12" and an empty ENTEROFFICEDATE set it to
                            // TRANSFERTIME, while PRIMEBEDID "5" leaves it unchanged.
                            if (currentInHosData.Tables[0].Rows[0]["ENTEROFFICEDATE"].ToString().Trim() == string.Empty && changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString().Trim() != string.Empty)
                            {
                                currentInHosData.Tables[0].Rows[0]["ENTEROFFICEDATE"] = changeBedData.Tables[0].Rows[0]["TRANSFERTIME"];
                            }
                        }
                        // The record is saved before ExeProcTransferOffice runs, and Commit
                        // follows only if both succeed; a failure in either rolls back everything
                        // done earlier in this transaction.
                        inHosDAO.updateEntity(currentInHosData);
                        dao.ExeProcTransferOffice(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                        transaction.Commit();
                    }
                    else
                        throw new LogonException("没有找到该病人信息!");
                }
                else
                    throw new LogonException("更新转科序号失败!");

            }
            catch (System.Exception ex)
            {
                // Both LogonExceptions thrown above, for an empty serial number and for a missing
                // patient, also end up here and are rolled back.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This variant also calls updateBed with NewOfficeid and stamps OUTOFFICETIME on the
        /// patient's office record. It differs from the two-DataSet overload in four ways. The
        /// AccountRollFee result is not checked, BEDDATE is set only when a new bed is given, and
        /// the IDs passed to updateBedState are not trimmed.
        /// </summary>
        public void insertEntity(System.Data.DataSet changeBedData, System.Data.DataSet RollFeeData,string NewOfficeid)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                string maxSerialNo = "";
                //首先产生病区转科序号
                maxSerialNo = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxSerialNo(data, "TransferOfficeID");
                // One BedFileDAO serves both the updateBed call and the two bed-state updates
                // below.
                EntityDAO.His.Common.BedFileDAO bedUpdateDAO = new EntityDAO.His.Common.BedFileDAO(data);
                if (maxSerialNo != "")
                {
                    // This test uses the untrimmed NOWBEDID. updateBed receives the receiving
                    // office, the new bed and NewOfficeid before the change-bed row is written.
                    if (changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString() != "")
                    {
                        bedUpdateDAO.updateBed(changeBedData.Tables[0].Rows[0]["TRANSFERINOFFICEID"].ToString(), changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString(), NewOfficeid);
                    }
                    //为病区转科数据集的转科序号服值
                    changeBedData.Tables[0].Rows[0]["TRANSFEROFFICEID"] = maxSerialNo;
                    //首先处理病区转科
                    EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                    dao.insertEntity(changeBedData);
                    //确认滚动费用处理
                    EntityDAO.His.Inpatient.InHosChargeDetailDAO accountDAO = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                    // The returned flag is not examined in this overload, so a non-zero result
                    // does not stop the transfer.
                    accountDAO.AccountRollFee(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString(),Convert.ToInt32(changeBedData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                    
                    //删除该病人原来未结算的滚动费
                    EntityDAO.His.Inpatient.InHosRollFeeDAO rollDAO = new EntityDAO.His.Inpatient.InHosRollFeeDAO(data);
                    System.Data.DataSet rollFeeDataSet = null;
                    //将原来病区未处理的滚动费删除
                    rollFeeDataSet = rollDAO.FindRollFeeByInHosID(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                    // As in the other overload, pending roll fees are deleted before RollFeeData
                    // is inserted, so the new rows are kept.
                    rollDAO.deleteEntity(rollFeeDataSet);

                    //更改病区病人信息,床号状态信息,出院处记录信息
                    
                    EntityData.His.Doctor.PatientInOfficeRecordData inOfficeData = new EntityData.His.Doctor.PatientInOfficeRecordData();
                    EntityDAO.His.Doctor.PatientInOfficeRecordDAO inOfficeDAO = new EntityDAO.His.Doctor.PatientInOfficeRecordDAO(data);
                    // The lookup result replaces the instance created just above. If FindByInHosID
                    // returns another type, the cast throws InvalidCastException, which is rolled
                    // back like any other failure.
                    inOfficeData = (EntityData.His.Doctor.PatientInOfficeRecordData)inOfficeDAO.FindByInHosID(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(changeBedData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                    // Only the first matching office record gets OUTOFFICETIME; if none exists the
                    // step is skipped without error.
                    if (((System.Data.DataSet)inOfficeData).Tables[0].Rows.Count > 0)
                    {
                        ((System.Data.DataSet)inOfficeData).Tables[0].Rows[0].BeginEdit();
                        ((System.Data.DataSet)inOfficeData).Tables[0].Rows[0]["OUTOFFICETIME"] = DateTime.Now;
                        ((System.Data.DataSet)inOfficeData).Tables[0].Rows[0].EndEdit();
                        inOfficeDAO.updateEntity((System.Data.DataSet)inOfficeData);
                    }
                    DataSet currentInHosData = null;
                    EntityDAO.His.Inpatient.InHosRecordDAO inHosDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                    // An empty result throws and rolls back every step, including the office
                    // record update above.
                    currentInHosData = inHosDAO.FindInHosNonAccountBalancePatientInfo(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                    if (currentInHosData.Tables[0].Rows.Count > 0)
                    {
                        //修改转出科室床号状态为空床
                        if (changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString().Trim() != string.Empty)
                        {
                            bedUpdateDAO.updateBedState(changeBedData.Tables[0].Rows[0]["TRANSFEROUTOFFICEID"].ToString(), changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString(), 0);
                        }
                        //转进科室：为新床位时
                        //修改病区病人表中
                        //转出科室：为新床位时
                        //修改科室滚动费记录状态，新增新床位滚动费用
                        if (changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString().Trim() != string.Empty)
                        {
                            rollDAO.insertEntity(RollFeeData);
                            // BEDDATE is set only inside this branch, so a transfer without a new
                            // bed keeps the old BEDDATE.
                            currentInHosData.Tables[0].Rows[0]["OFFICEBEDID"] = changeBedData.Tables[0].Rows[0]["NOWBEDID"];
                            //更改病区病人信息中的转入病区信息
                            currentInHosData.Tables[0].Rows[0]["BEDDATE"] = changeBedData.Tables[0].Rows[0]["TRANSFERTIME"];
                            bedUpdateDAO.updateBedState(changeBedData.Tables[0].Rows[0]["TRANSFERINOFFICEID"].ToString(), changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString(), 1);
                        }
                        else
                        {
                            currentInHosData.Tables[0].Rows[0]["OFFICEBEDID"] = string.Empty;
                        }
                        currentInHosData.Tables[0].Rows[0]["INHOSOFFICEID"] = changeBedData.Tables[0].Rows[0]["TRANSFERINOFFICEID"];
                        if (changeBedData.Tables[0].Rows[0]["PRIMEBEDID"].ToString().Trim() == string.Empty)
                        {
                            if (currentInHosData.Tables[0].Rows[0]["ENTEROFFICEDATE"].ToString().Trim() == string.Empty && changeBedData.Tables[0].Rows[0]["NOWBEDID"].ToString().Trim() != string.Empty)
                            {
                                currentInHosData.Tables[0].Rows[0]["ENTEROFFICEDATE"] = changeBedData.Tables[0].Rows[0]["TRANSFERTIME"];
                            }
                        }
                        inHosDAO.updateEntity(currentInHosData);
                        
                        // The record save, the ExeProcTransferOffice call and Commit keep the same
                        // order as in the two-DataSet overload.
                        dao.ExeProcTransferOffice(changeBedData.Tables[0].Rows[0]["INHOSID"].ToString());
                        transaction.Commit();
                    }
                    else
                        throw new LogonException("没有找到该病人信息!");
                }
                else
                    throw new LogonException("更新转科序号失败!");

            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 取得科室
        /// </summary>
        /// <returns></returns>
        public DataSet GetInHosOffice()
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // From here on the helpers only read. They begin no transaction, return the DAO result
            // and close the connection in finally.
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                ds = dao.GetInHosOffice();
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 取得病区已入院病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetInHosPatient(object strValue)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                ds = dao.GetInHosPatient(strValue);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据InHosID取得入院记录信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindInHosInfoByInHosID(string InHosID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                ds = dao.FindInHosInfo(InHosID);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据OfficeID取得入院记录信息
        /// </summary>
        /// <param name="strOffice"></param>
        /// <returns></returns>
        public System.Data.DataSet FindInHosInfoByOffice(string strOffice)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                ds = dao.FindInHosInfoByOffice(strOffice);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据OfficeID取得该科室床位信息
        /// </summary>
        /// <param name="OfficeID">科室ID</param>
        /// <returns></returns>
        public System.Data.DataSet FindBedIDByOffice(string OfficeID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                // The bed list comes from BedRollItemDAO, not ChangeBedDAO.
                EntityDAO.His.Common.BedRollItemDAO dao = new EntityDAO.His.Common.BedRollItemDAO(data);
                ds = dao.FindBedIDByOffice(OfficeID);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This returns BedRollItemDAO's roll items for one bed in one office.
        /// </summary>
        public System.Data.DataSet FindRollItemByOfficeBed(string OfficeID, string BedID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                EntityDAO.His.Common.BedRollItemDAO dao = new EntityDAO.His.Common.BedRollItemDAO(data);
                ds = dao.FindRollItemByOfficeBed(OfficeID, BedID);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询该病人最后一次转科时间
        /// </summary>
        /// <param name="inhosID"></param>
        /// <returns></returns>
        public string getLastTransTime(string inhosID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                // The time is returned as the DAO's string, with no parsing here.
                return dao.getLastTransTime(inhosID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 取得该病人的最后一次转床时间
        /// </summary>
        /// <param name="inhosID"></param>
        /// <returns></returns>
        public string getLastChangeBedTime(string inhosID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                return dao.getLastChangeBedTime(inhosID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //获取指定科室指定床号的床位费记录
        public System.Data.DataSet FindBedIDByOfficeCustom(string OfficeID,string BedID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // BedFileDAO answers both bed-fee lookups: one by office and bed, the other by
                // operator and bed.
                EntityDAO.His.Common.BedFileDAO dao = new EntityDAO.His.Common.BedFileDAO(data);
                 return dao.FindBedIDByOfficeCustom(OfficeID,BedID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //获取指定操作员指定床位费
        public System.Data.DataSet FindBedIDByOperatorID(string OperatorID,string BedID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Common.BedFileDAO dao = new EntityDAO.His.Common.BedFileDAO(data);
                return dao.FindBedIDByOperatorID(OperatorID, BedID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通过床位ID编号反向查询病人信息
        /// </summary>
        /// <param name="OfficeBedID"></param>
        /// <returns></returns>
        public int getInHosInfoByBedID(string OfficeBedID)
        {
            //开启数据库access
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                // The DAO's integer is returned unchanged.
                return dao.getInHosInfoByBedID(OfficeBedID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 病区转科

        /// <summary>
        /// Reverses roll fees charged after the latest transfer time, working on the caller's
        /// already open data. It neither opens, closes nor begins a transaction, so the caller owns
        /// commit and rollback. It rejects a TRANSFERTIME before ENTERHOSDATE and a record without
        /// CASEID. Only when today is after the transfer day does it cancel the fees and call
        /// AccountRollFeeX.
        /// </summary>
        private void transferOffice(string InHosID, IDataAccess data)
        {
            try
            {
                System.Data.DataSet currentInHos = new EntityDAO.His.Inpatient.InHosRecordDAO(data).FindAll(InHosID);
                EntityDAO.His.Inpatient.ChangeBedDAO dao = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                // Only row 0 of each result is read. An empty result throws
                // IndexOutOfRangeException, which is wrapped like the checks below.
                System.Data.DataSet positionData = dao.GetTransfertimeAndNowbedid(InHosID, Convert.ToInt32(currentInHos.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                // Both values are compared by date part only, so a TRANSFERTIME of 2 PM on the
                // ENTERHOSDATE day passes.
                if (Convert.ToDateTime(positionData.Tables[0].Rows[0]["TRANSFERTIME"]).Date < Convert.ToDateTime(currentInHos.Tables[0].Rows[0]["ENTERHOSDATE"]).Date)
                {
                    throw new Exception("失败：转科日期不能小于入院日期");
                }
                // A DBNull CASEID stops the method before any fee is touched.
                if (currentInHos.Tables[0].Rows[0]["CASEID"] == System.DBNull.Value)
                {
                    throw new Exception("失败：该病人属于家庭病床");
                }
                //更改现在滚动费信息
                if (DateTime.Today.Date > Convert.ToDateTime(positionData.Tables[0].Rows[0]["TRANSFERTIME"]).Date)
                {
                    // This branch runs only when the transfer day is strictly before today, so a
                    // transfer dated today leaves fees unchanged.
                    DataSet rollFeeData = null;
                    EntityDAO.His.Inpatient.InHosChargeDetailDAO detailDAO = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                    // The result must cast to InHosChargeDetailData before it is held as a
                    // DataSet. GetRollFeeforRefound receives the full TRANSFERTIME, not just its
                    // date.
                    rollFeeData = (EntityData.His.Inpatient.InHosChargeDetailData)detailDAO.GetRollFeeforRefound(InHosID, Convert.ToDateTime(positionData.Tables[0].Rows[0]["TRANSFERTIME"]));
                    // The count is taken before the loop, so the reversal rows appended inside the
                    // loop are never visited.
                    int rollFeeDataSetCount = rollFeeData.Tables[0].Rows.Count;
                    for (int i = 0; i < rollFeeDataSetCount; i++)
                    {
                        // Each original row is marked CANCELMARK 1 and paired with a new row
                        // marked 2. The new row copies the original's identifying columns and
                        // negates its money and quantity columns.
                        rollFeeData.Tables[0].Rows[i]["CANCELMARK"] = 1;
                        DataRow currentRow = rollFeeData.Tables[0].NewRow();
                        currentRow["CANCELMARK"] = 2;
                        currentRow["INHOSID"] = rollFeeData.Tables[0].Rows[i]["INHOSID"];
                        currentRow["CURRENTINHOSMARK"] = rollFeeData.Tables[0].Rows[i]["CURRENTINHOSMARK"];
                        currentRow["DIAGNOSEID"] = rollFeeData.Tables[0].Rows[i]["DIAGNOSEID"];
                        currentRow["DETAILACCOUNTID"] = rollFeeData.Tables[0].Rows[i]["DETAILACCOUNTID"];
                        currentRow["BILLID"] = rollFeeData.Tables[0].Rows[i]["BILLID"];
                        currentRow["ITEMID"] = rollFeeData.Tables[0].Rows[i]["ITEMID"];
                        currentRow["UNITPRICE"] = rollFeeData.Tables[0].Rows[i]["UNITPRICE"];
                        currentRow["BILLOFOFFICEID"] = rollFeeData.Tables[0].Rows[i]["BILLOFOFFICEID"];
                        currentRow["EXECOFFICEID"] = rollFeeData.Tables[0].Rows[i]["EXECOFFICEID"];
                        currentRow["OCCUROFFICEID"] = rollFeeData.Tables[0].Rows[i]["OCCUROFFICEID"];
                        currentRow["BILLOFDOCTORID"] = rollFeeData.Tables[0].Rows[i]["BILLOFDOCTORID"];
                        currentRow["OPERATORID"] = rollFeeData.Tables[0].Rows[i]["OPERATORID"];
                        currentRow["ACCOUNTSTYPE"] = rollFeeData.Tables[0].Rows[i]["ACCOUNTSTYPE"];
                        currentRow["MEDICARETYPE"] = rollFeeData.Tables[0].Rows[i]["MEDICARETYPE"];
                        currentRow["OCCURDATE"] = rollFeeData.Tables[0].Rows[i]["OCCURDATE"];
                        currentRow["ESCAPECHARGEMARK"] = rollFeeData.Tables[0].Rows[i]["ESCAPECHARGEMARK"];
                        currentRow["CHECKID"] = rollFeeData.Tables[0].Rows[i]["CHECKID"];
                        currentRow["OPERATEDATE"] = DateTime.Now;
                        // For example, an original with AMOUNT 3 and MONEY 45.00 gets a reversal
                        // with AMOUNT -3 and MONEY -45.00, so the pair sums to zero. A DBNull in
                        // any negated column makes Convert.ToDecimal throw, which aborts the
                        // method.
                        currentRow["SELFMONEYPAY"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["SELFMONEYPAY"]);
                        currentRow["DISCOUNTPAY"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["DISCOUNTPAY"]);
                        currentRow["ACCOUNTDEFRAY"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["ACCOUNTDEFRAY"]);
                        currentRow["CASHDEFRAY"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["CASHDEFRAY"]);
                        currentRow["AMOUNT"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["AMOUNT"]);
                        currentRow["MONEY"] = -Convert.ToDecimal(rollFeeData.Tables[0].Rows[i]["MONEY"]);
                        rollFeeData.Tables[0].Rows.Add(currentRow);
                    }
                    // One updateEntity call writes both the modified originals and the appended
                    // reversals, then AccountRollFeeX runs for the same stay mark.
                    detailDAO.updateEntity(rollFeeData);
                    detailDAO.AccountRollFeeX(InHosID, Convert.ToInt32(currentInHos.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                }
            }
            catch (Exception ex)
            {
                // The plain Exceptions from the checks above leave this method as LogonException
                // with their message kept.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
