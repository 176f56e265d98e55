/*
 * Business layer over PackageInstorageRecordDAO and PackageInstorageDetailDAO for package
 * in-storage bills, each made of a record row plus detail rows. Each method opens its own
 * data-access object from DataAccessFactory, passes it to the DAOs and closes it in finally.
 * Methods that write wrap their DAO calls in a SingleTransaction that is committed at the end and
 * rolled back on any exception, which is rethrown as a LogonException. insertEntity numbers a new
 * bill and stamps that number on all its detail rows. PackageInstoreAuditing runs the audit of an
 * existing bill as an ordered series of DAO steps in one transaction. The Find and Calc methods
 * are pass-through reads.
 */
using System;
using System.Collections.Generic;
using Sylatro.Data;
using EntityDAO.His.ProvideService;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;
using System.Data;

namespace BusinessRules.His.ProvideService
{
    public class PackageInstorageRecordRules
    {

        /// <summary>
        /// Expects the DataSet to carry both PRS_PACKAGEINSTORAGE_RECORD and
        /// PRS_PACKAGEINSTORAGE_DETAIL tables. Only the first record row is numbered and dated. An
        /// empty record table throws at Rows[0] and is rolled back.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
                // 新建药品入库记录
                string userID = ProvideServiceMaxID.GetMaxID(m_AccessObj,"PACKAGEINSTORAGENO", string.Empty);
                // The counter gets an RK prefix and is padded to eight digits, so "123" becomes
                // "RK00000123". PadLeft never truncates, so a nine-digit counter yields an
                // eleven-character number.
                userID = "RK" + userID.PadLeft(8, '0');

                entityData.Tables["PRS_PACKAGEINSTORAGE_RECORD"].Rows[0]["PACKAGEINSTORAGENO"] = userID;//单号
                // The operate date is overwritten with the current server-side time, whatever the
                // caller put there.
                entityData.Tables["PRS_PACKAGEINSTORAGE_RECORD"].Rows[0]["OPERATEDATE"] = DateTime.Now;//日期
                // Every detail row gets the same bill number as the record row. This is what links
                // the details to their header.
                foreach (DataRow packageInDetailRow in entityData.Tables["PRS_PACKAGEINSTORAGE_DETAIL"].Rows)
                {
                    packageInDetailRow["PACKAGEINSTORAGENO"] = userID;
                }
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                PackageInstorageDetailDAO packageInDetailDAO = new PackageInstorageDetailDAO(m_AccessObj);
                // The record is inserted before its details. Both DAOs work through the access
                // object the transaction was begun on, so a failing detail insert rolls back
                // together with the record insert.
                packageInRecordDAO.insertEntity(entityData);
                packageInDetailDAO.insertEntity(entityData);
                m_Tx.Commit();
            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Updates the record and then the details from the same DataSet, inside one transaction,
        /// with no renumbering or re-dating.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                PackageInstorageDetailDAO packageInDetailDAO = new PackageInstorageDetailDAO(m_AccessObj);
                packageInRecordDAO.updateEntity(entityData);
                packageInDetailDAO.updateEntity(entityData);
                m_Tx.Commit();
            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }

        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {


                m_Tx.Commit();
            }
            catch (Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Deletes by bill number through the record DAO only; the detail DAO is not called here.
        /// </summary>
        public void deleteEntity(string inStoreageNo)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                packageInRecordDAO.deleteEntity(inStoreageNo);
                m_Tx.Commit();
            }
            catch (Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }

        }

        /// <summary>
        /// Looks up one bill by key with no transaction. The result is returned before finally
        /// closes the access object.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO instore_DAO = new PackageInstorageRecordDAO(m_AccessObj);
                return instore_DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }

        }

        /// <summary>
        /// Returns whatever string the DAO reports as the highest in-storage number. This is
        /// separate from the counter that insertEntity uses.
        /// </summary>
        public string FindInstoreRecordMaxNo()
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                return packageInRecordDAO.FindInstoreRecordMaxNo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally 
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Pass-through read of user rows from the record DAO, for example to fill selection lists.
        /// </summary>
        public DataSet FindUserInfo()
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                return packageInRecordDAO.FindUserInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Pass-through read of package rows from the record DAO.
        /// </summary>
        public DataSet FindPackageInfo()
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                return packageInRecordDAO.FindPackageInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's list of integers for the given package and pharmacy unchanged. No rows
        /// are written, so no transaction is opened.
        /// </summary>
        public List<int> CalcMaxPackageAbleNum(int packageID, string pharmacyID)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO packageInRecordDAO = new PackageInstorageRecordDAO(m_AccessObj);
                return packageInRecordDAO.CalcMaxPackageAbleNum(packageID, pharmacyID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 查找未审核的入库单
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditingInstorageBill()
        {

            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO instore_DAO = new PackageInstorageRecordDAO(m_AccessObj);
                return instore_DAO.FindNotAuditingInstorageBill();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        ///  查找入库单
        /// </summary>
        /// <param name="instoreNo"></param>
        /// <returns></returns>
        public DataSet FindInstoreBillEntityByInstoreNo(string instoreNo)
        {

            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO instore_DAO = new PackageInstorageRecordDAO(m_AccessObj);
                return instore_DAO.FindInstoreBillEntityByInstoreNo(instoreNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
        /// <summary>
        /// 药品入库单审核（包括，库房药品库消，更新药品状态等等）
        /// </summary>
        /// <param name="ds"></param>
        public void PackageInstoreAuditing(DataSet ds)
        {
            // The outer try also covers creating and opening the access object, which happen
            // before the inner try exists. Failures there are wrapped as LogonException too.
            try
            {
                IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
                m_AccessObj.Open();
                SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
                m_Tx.Begin();               
                try
                {
                    DataRow m_row = null;
                    string batSeriesKey = "";
                    PackageInstorageRecordDAO m_DAO = new PackageInstorageRecordDAO(m_AccessObj);
                    // Only the first row of the first table is read. It supplies the bill number,
                    // the auditing person id and the in-storage mode for every later step.
                    m_row = ds.Tables[0].Rows[0];
                    string state = m_DAO.FindAuditStateMark(m_row["PACKAGEINSTORAGENO"].ToString());//check审核状态标识

                    // Only the value "1" stops the audit. Any other value, including an empty
                    // string, proceeds. The check runs inside the transaction, before any write.
                    if ("1" == state)
                        throw new Exception("该“" + ds.Tables[0].Rows[0]["PACKAGEINSTORAGENO"].ToString() + "”入库单已经审核!");
                    // Marks the bill as audited by the given person. This is the first write, so
                    // each later failure also undoes this mark.
                    m_DAO.PackageInstorageAuditing(m_row["PACKAGEINSTORAGENO"].ToString(), m_row["AUDITINGPERSONID"].ToString());
                    // The date string is used both as the counter key for GetMaxID and as the
                    // prefix of the batch code, so each day has its own counter.
                    string date = DateTime.Now.Date.ToString("yyyyMMdd");

                    //批次号批量+1功能，产生唯一的批次码
                    batSeriesKey = ProvideServiceMaxID.GetMaxID(m_AccessObj,date, string.Empty);
                    // Batch code is the date followed by a counter padded to three digits, so a
                    // counter of "7" becomes the date plus "007". A counter above 999 keeps all
                    // its digits, because PadLeft does not truncate.
                    batSeriesKey = date + batSeriesKey.PadLeft(3, '0');                    

                    // The batch code is written onto the bill before BuildStoreroomStorage is
                    // called for the same bill, in the same transaction.
                    m_DAO.UpdateBatchserial(m_row["PACKAGEINSTORAGENO"].ToString(), batSeriesKey);

                    // The cast throws InvalidCastException if the DAO returns a different type.
                    // That exception is caught and rolled back like any other.
                    PackageStoreroomStorageData storeroomStorage = (PackageStoreroomStorageData)m_DAO.BuildStoreroomStorage(m_row["PACKAGEINSTORAGENO"].ToString());
                    m_DAO.InsertStoreroomStore(storeroomStorage);
                    //如果是正式入库 要对库存进行更新
                    if ("正式入库" == m_row["INSTORAGEMODE"].ToString())
                    {
                        DataSet m_insertData = new DataSet();
                        // Stock rows for the bill are fetched and applied only when INSTORAGEMODE
                        // equals the literal compared above. Bills in any other mode stop after
                        // the storeroom insert.
                        m_insertData = m_DAO.GetPackageLeechdomInfo(m_row["PACKAGEINSTORAGENO"].ToString());
                        m_DAO.UpdateMedicStorage(m_insertData);
                    }
                    // Commit comes only after all the steps have succeeded: state check, audit
                    // mark, batch code, storeroom insert and, where it applies, the stock update.
                    m_Tx.Commit();
                }
                catch (Exception ex)
                {
                    m_Tx.Rollback();
                    throw new LogonException(ex.Message,ex);
                }
                finally
                {
                    m_AccessObj.Close();
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Pass-through read filtered by operator id and audit state. The meaning of the
        /// auditingState values is left to the DAO.
        /// </summary>
        public DataSet FindInStorageInfo(string operatorId,int auditingState)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                PackageInstorageRecordDAO packageInStorageBillDAO = new PackageInstorageRecordDAO(m_AccessObj);
                return packageInStorageBillDAO.FindInStorageInfo(operatorId, auditingState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
    }
}
