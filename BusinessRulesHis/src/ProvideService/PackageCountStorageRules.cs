/*
 * Business-layer wrapper for the PRS_PACKAGECOUNTSTORAGE stock-count table. Each method opens its
 * own connection from DataAccessFactory, calls PackageCountStorageDAO, wraps any error in
 * LogonException, and closes the connection in finally. Inserts, updates and DataSet deletes run
 * in a SingleTransaction that commits on success and rolls back on failure. Lookups and the delete
 * by key run without one. Before inserting, insertEntity stamps each row with a serial number from
 * MaxSerialNo.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// PackageCountStorageBusinessRules 的摘要说明。
    /// </summary>
    public class PackageCountStorageRules
    {
        public PackageCountStorageRules()
        {
        }
        /// <summary>
        /// 初始化存储包盘点表PackageCountStorage,报错则抛出异常。
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened before the transaction begins and is closed only in
            // finally, after a commit or a rollback.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // Each row draws its own number, so several rows in one call get separate values,
                // all within this transaction.
                foreach (DataRow newRow in entityData.Tables[0].Rows)
                {
                    newRow.BeginEdit();
                    // The serial from MaxSerialNo is left-padded with zeros to ten characters:
                    // "37" becomes "0000000037". Longer values stay unchanged.
                    newRow["OFFICEID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "PRS_PACKAGECOUNTSTORAGE").PadLeft(10, '0');
                    newRow.EndEdit();
                }
                // Rows are inserted only after all of them have been numbered. A failure while
                // numbering rolls the whole call back.
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新存储包盘点表PackageCountStorage,报错则抛出异常。
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // The DataSet goes to the DAO unchanged; no fields are stamped on update.
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除存储包盘点表PackageCountStorage,报错则抛出异常。
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // Deletes whatever the DAO derives from the given DataSet, inside a transaction,
                // unlike DeleteByPrimaryKey.
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 从存储包盘点表PackageCountStorage的主键模型查找数据,报错则抛出异常。
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup: no transaction is opened, and the connection is closed after the
            // result is returned.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload for a composite key passed as an ArrayList, forwarded to the DAO unchanged.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询所有存储包盘点表PackageCountStorage的数据,报错则抛出异常。
        /// </summary>
        public DataSet FindAll()
        {
            // Returns the DAO's full table query with no filtering at this layer.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键删除一条具体的存储包盘点表PackageCountStorage的数据,报错则抛出异常。
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // The delete by key runs without a SingleTransaction; an error is only wrapped in
                // LogonException.
                dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据发生科室查找存储包盘点信息
        /// </summary>
        /// <param name="officeID">科室</param>
        public DataSet FindByOfficeID(string officeID)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // Filtering by office is done in the DAO; this method only manages the connection
                // and error wrapping.
                return dao.FindByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据科室查找包盘点存储信息
        /// </summary>
        /// <param name="officeID">科室</param>
        /// <returns>包盘点存储信息</returns>
        public DataSet FindCountStorageInfo(string officeID)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageCountStorageDAO dao = new PackageCountStorageDAO(dataAccess);
                // A separate DAO query from FindByOfficeID, though both take only an office ID;
                // how their results differ is defined in PackageCountStorageDAO.
                return dao.FindCountStorageInfo(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
