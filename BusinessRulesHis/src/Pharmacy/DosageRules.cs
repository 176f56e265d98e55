/*
 * Manages dispensing records for a pharmacy window: it stores, changes and removes them, lists
 * waiting patients and their medicines, and completes a dispense. Each public method opens its own
 * connection from DataAccessFactory and closes it before returning. Inserts, updates, deletes and
 * Dosage run inside a SingleTransaction, while UpdatePrintState does not. updateEntity also stamps
 * the current time on the first row and lowers the matching window's RECIPENUM by one in the same
 * transaction. Dosage first looks up the window's PHARMARYWINDOWID, then in one transaction writes
 * a P_DOSAGECOMPLETE record and deletes the dispensing info for that detail.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Pharmacy;
using EntityData.His.Pharmacy;
using BusinessRules.His;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Pharmacy
{
    public class DosageRules
    {
        public DosageRules() { }

        /// <summary>
        /// 插入发药
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet is inserted as given in one transaction. Unlike updateEntity, this
            // touches no timestamp or window counter.
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    DosageDAO dop = new DosageDAO(objIDAReadWrite);
                    dop.insertEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 更新发药
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    // Both DAOs share one connection, so the dosage update and the window update
                    // commit or roll back together.
                    DosageDAO objdop = new DosageDAO(objIDAReadWrite);
                    PharmacyWindowDAO objpwdop = new PharmacyWindowDAO(objIDAReadWrite);
                    DataRow objDataRow, objpwRow;

                    #region 更新发药信息
                    // Only the first row of the first table is stamped, and it is also the row
                    // used to find the window. If the table is empty, this line throws and the
                    // transaction is rolled back.
                    objDataRow = entityData.Tables[0].Rows[0];
                    objDataRow.BeginEdit();
                    // OPERATETIME is set to the current local time of the machine running this
                    // code, replacing whatever the caller put there.
                    objDataRow["OPERATETIME"] = DateTime.Now;
                    objDataRow.EndEdit();
                    // The whole DataSet is passed on, so any other rows are written as the caller
                    // left them.
                    objdop.updateEntity(entityData);
                    #endregion

                    #region 更新药房窗口
                    // The window's composite key is built from the row just updated, in the order
                    // pharmacy ID then window ID, with both values trimmed.
                    ArrayList arrPKeys = new ArrayList();
                    arrPKeys.Add(objDataRow["PHARMACYID"].ToString().Trim());
                    arrPKeys.Add(objDataRow["WINDOWID"].ToString().Trim());
                    // The window lookup happens after the dosage update, inside the same
                    // transaction, and its result is cast to PharmacyWindowData.
                    PharmacyWindowData objPWData = (PharmacyWindowData)objpwdop.FindByPrimaryKey(arrPKeys);
                    // If the window is missing, the update is aborted. The LogonException thrown
                    // below is caught by the catch further down, the transaction is rolled back,
                    // and the error is rethrown inside another LogonException with the same
                    // message.
                    if (0 == objPWData.Tables[0].Rows.Count)
                    {
                        throw new LogonException("在<窗口>表中没有找到本窗口的记录!");
                    }
                    objpwRow = objPWData.Tables[0].Rows[0];
                    objpwRow.BeginEdit();
                    // Each call lowers the window's RECIPENUM by one; for example, a value of 5
                    // becomes 4.
                    objpwRow["RECIPENUM"] = Convert.ToInt32(objpwRow["RECIPENUM"]) - 1;
                    objpwRow.EndEdit();
                    // The window row is written back through PharmacyWindowDAO before the single
                    // Commit.
                    objpwdop.updateEntity(objPWData);
                    #endregion

                    // This one commit covers both the dosage update and the window decrement.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 删除发药
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    // The DataSet is handed to the DAO. Unlike updateEntity, this leaves the
                    // window's RECIPENUM unchanged.
                    DosageDAO dop = new DosageDAO(objIDAReadWrite);
                    dop.deleteEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO dop = new DosageDAO(objIDARead);
                return dop.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 按照病人发药信息查询
        /// </summary>
        /// <param name="KeyValue">主键组合项列值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO dop = new DosageDAO(objIDARead);
                // The key list is passed to the DAO as is, on a connection without a transaction.
                return dop.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询未发药的病人清单
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="windowId">窗口编码</param>
        /// <param name="state">查询的标志 等于1查询全部，等于2只查询已经成组的病人</param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDARead);
                // state is handed to the DAO unchanged, and this method does no filtering of its
                // own.
                return objdop.FindPatientInfo(pharmacyId, windowId, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 根据病人清单ID和发药窗口查询病人清单
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="windowId"></param>
        /// <param name="detailId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, string detailId, int state)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDARead);
                // This adds detailId to the pharmacy, window and state arguments. The overloads
                // are told apart by where the string detail argument comes: third here, fourth in
                // the detailaccountID overload.
                return objdop.FindPatientInfo(pharmacyId, windowId, detailId, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询药品清单
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="windowId"></param>
        /// <param name="state"></param>
        /// <param name="detailaccountID"></param>
        /// <returns></returns>
        public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDARead);
                #region 零售价改为包装零售价
                // The returned table must contain PACKAMOUNT and PACKUNITPRICE columns as well as
                // CHANGERATIO, AMOUNT and UNITPRICE, because the loop below writes into them.
                DataSet PatientInfo = objdop.FindMedicineInfo(pharmacyId, windowId, state, detailaccountID);
                UnitToPack objUnit = new UnitToPack();
                foreach (DataRow info in PatientInfo.Tables[0].Rows)
                {
                    // PACKAMOUNT comes from UnitToPack.GetPackAmount using the row's CHANGERATIO
                    // and AMOUNT. CHANGERATIO goes through Convert.ToInt32, which rounds a
                    // fractional value to the nearest integer. A DBNull in any of these columns
                    // throws, and the error surfaces as LogonException.
                    info["PACKAMOUNT"] = objUnit.GetPackAmount(Convert.ToInt32(info["CHANGERATIO"]), Convert.ToDecimal(info["AMOUNT"]));
                    // The pack price is CHANGERATIO times UNITPRICE; for example, a ratio of 10
                    // with a unit price of 0.35 gives 3.50. Both values are set only on the
                    // returned DataSet and are not written back to the database.
                    info["PACKUNITPRICE"] = (decimal)Convert.ToInt32(info["CHANGERATIO"]) * Convert.ToDecimal(info["UNITPRICE"]);
                }
                #endregion
                return PatientInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询病人清单
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="windowId"></param>
        /// <param name="state"></param>
        /// <param name="detailaccountID"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDARead);
                // Here the string detailaccountID comes fourth, which separates this overload from
                // the one that takes detailId third.
                return objdop.FindPatientInfo(pharmacyId, windowId, state, detailaccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 发药
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="windowId">窗口编码</param>
        /// <param name="detailId">明细标识</param>
        /// <param name="operatorId">发药员ID</param>
        public void Dosage(string pharmacyId, string windowId, string detailId, string operatorId)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();

            #region 获取药房窗口
            // The dispensing window is resolved before the transaction begins, so a missing window
            // fails without a transaction ever being started.
            string pharmarywindowID = string.Empty;
            try
            {
                PharmacyWindowDAO pwdop = new PharmacyWindowDAO(objIDAReadWrite);
                DataSet pwdata = pwdop.FindWindowInfo(pharmacyId, windowId);
                // Only the first matching row is used. If there are no rows, the ID stays empty
                // and the check below throws. A DBNull value becomes an empty string through
                // ToString and is rejected the same way.
                if (pwdata.Tables[0].Rows.Count > 0)
                {
                    pharmarywindowID = pwdata.Tables[0].Rows[0]["PHARMARYWINDOWID"].ToString();
                }
                if (string.IsNullOrEmpty(pharmarywindowID))
                    throw new LogonException("在<窗口>表中没有找到本窗口所对应的发药窗口记录!");
            }
            catch (Exception e)
            {
                // The outer finally does not cover this block, so the connection is closed here
                // before rethrowing. The LogonException from the empty check is wrapped once more
                // with the same message.
                objIDAReadWrite.Close();
                throw new LogonException(e.Message, e);
            }
            #endregion

            // The window lookup above ran on this same connection outside the transaction. From
            // here on, the insert and the delete commit or roll back together.
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    DosageDAO objdop = new DosageDAO(objIDAReadWrite);
                    DosageCompleteDAO dcdao = new DosageCompleteDAO(objIDAReadWrite);
                    EntityData.His.Pharmacy.DosageCompleteData data = new EntityData.His.Pharmacy.DosageCompleteData();

                    #region 从发药信息中获取
                    // Only the first row returned for the pharmacy, window and detail is copied.
                    // If there is none, Rows[0] throws and the transaction is rolled back before
                    // anything is written.
                    DataSet Data = objdop.FindDosageInfo(pharmacyId, windowId, detailId);
                    DataRow dataNew = Data.Tables[0].Rows[0];
                    #endregion
                    #region 插入发药完成信息
                    // The new row comes from the P_DOSAGECOMPLETE table of the typed
                    // DosageCompleteData. The detail, pharmacy and window IDs are copied from the
                    // dispensing row, and the remaining values come from this call.
                    DataRow DosageCompdataNew = data.Tables["P_DOSAGECOMPLETE"].NewRow();
                    DosageCompdataNew["DETAILACCOUNTID"] = dataNew["DETAILACCOUNTID"];
                    DosageCompdataNew["PHARMACYID"] = dataNew["PHARMACYID"];
                    DosageCompdataNew["WINDOWID"] = dataNew["WINDOWID"];
                    // DOSAGESTATE is written as the fixed value 1 for every completion recorded by
                    // this method.
                    DosageCompdataNew["DOSAGESTATE"] = 1;
                    DosageCompdataNew["OPERATORID"] = operatorId;
                    DosageCompdataNew["OPERATETIME"] = DateTime.Now;
                    // The PHARMARYWINDOWID found before the transaction links the completion
                    // record to that dispensing window.
                    DosageCompdataNew["PHARMARYWINDOWID"] = pharmarywindowID;
                    data.Tables["P_DOSAGECOMPLETE"].Rows.Add(DosageCompdataNew);
                    // The completion record is inserted before the dispensing info is deleted.
                    // Both steps share one transaction, so a failing delete also undoes the
                    // insert.
                    dcdao.insertEntity(data);
                    #endregion
                    #region 在发药信息中删除记录
                    // The delete is keyed by pharmacy and detail ID only, not by window.
                    objdop.DeleteDosageInfoByDetailID(pharmacyId, detailId);
                    #endregion

                    // A single commit covers the insert and the delete, and the finally block
                    // below closes the connection after a commit or a rollback.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }
        /// <summary>
        /// 通过detailID查询药品信息
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windowId">窗口ID</param>
        /// <param name="state">状态</param>
        /// <param name="detailaccountID">明细清单</param>
        /// <returns>药品信息</returns>
        public DataSet FindMedicineInfoByDetailID(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDARead);
                // This takes the same four arguments as FindMedicineInfo but returns the DAO
                // result without the pack amount and pack price conversion.
                return objdop.FindMedicineInfoByDetailID(pharmacyId, windowId, state, detailaccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 更新病人清单的打印状态
        /// </summary>
        /// <param name="detailId">ID</param>
        /// <param name="printState">打印状态</param>
        public void UpdatePrintState(string detailId, int printState)
        {
            // Unlike the other writes, this update runs without a SingleTransaction, so the method
            // has no commit or rollback step. A failure still becomes a LogonException, and the
            // connection is still closed.
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            try
            {
                DosageDAO objdop = new DosageDAO(objIDAReadWrite);
                objdop.UpdatePrintState(detailId, printState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }
        /// <summary>
        /// 读取发药信息
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="windowId">窗口编码</param>
        /// <param name="detailId">明细标识</param>
        /// <returns></returns>
        public DataSet FindDosageInfo(string pharmacyId, string windowId, string detailId)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                DosageDAO dodao = new DosageDAO(objIDARead);
                // This is the same DAO query that Dosage uses to read the row it completes,
                // offered here on a connection without a transaction.
                return dodao.FindDosageInfo(pharmacyId, windowId, detailId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
    }
}
