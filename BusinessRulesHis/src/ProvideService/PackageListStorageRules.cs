/*
 * Business layer over PackageListStorageDAO: each method opens its own IDataAccess, runs DAO work
 * and closes the connection in a finally block, turning any exception into a LogonException.
 * insertEntity, updateEntity and deleteEntity run in a SingleTransaction that is committed after
 * the DAO call and rolled back on failure. Before inserting, insertEntity gives every row of the
 * first table an OFFICEID built from MaxSerialNo and padded to ten characters. DeleteByPrimaryKey
 * writes without a transaction, and the remaining methods are read-only lookups that return the
 * DAO's DataSet.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;

namespace BusinessRules.His.ProvideService
{
    public class PackageListStorageRules
    {
        /// <summary>
        /// No state: each call creates and closes its own connection, so instances need no setup.
        /// </summary>
        public PackageListStorageRules()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // Works on Tables[0] by position, not by name, so the rows to insert must be in
                // the DataSet's first table; an empty table skips the loop and goes straight to
                // the DAO.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // BeginEdit holds the row's events and validation until EndEdit, so the new
                    // value is checked once; a failure there aborts the whole insert and rolls
                    // back.
                    dr.BeginEdit();
                    // MaxSerialNo is called once per row on the transaction's connection. The
                    // result is left-padded with zeros to ten characters, e.g. "25" becomes
                    // "0000000025"; a value already ten or more characters long is left as is.
                    dr["OFFICEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(m_DataAccess, "PRS_PACKAGELISTSTORAGE").PadLeft(10, '0');
                    dr.EndEdit();
                }
                // The insert happens only after every row has its OFFICEID, so the DAO never sees
                // a row without one.
                m_PackageListStorageDAO.insertEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // Rows are passed through with the OFFICEID they already have; no serial is drawn
                // on update.
                m_PackageListStorageDAO.updateEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // Same transaction handling as insertEntity, with the DataSet's rows deciding what
                // the DAO deletes.
                m_PackageListStorageDAO.deleteEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // The DataSet is read before the finally closes the connection and, being held in
                // memory, stays usable afterwards.
                return m_PackageListStorageDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // Overload for a list of key values, passed to the DAO unchanged.
                return m_PackageListStorageDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                return m_PackageListStorageDAO.FindAll();
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);

                // No SingleTransaction is begun here, unlike deleteEntity, so the DAO's delete is
                // not wrapped in a Begin/Commit pair and no Rollback runs when it fails.
                m_PackageListStorageDAO.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindPackageInfo(string officeId, string strValue, string belongOfficeId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_DataAccess);
                // The three filter strings go to the DAO unchanged; this layer does no validation
                // of them.
                return m_PackageListStorageDAO.FindPackageInfo(officeId, strValue, belongOfficeId);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindListStorageInfo(string officeID)
        {
            // Named m_IDataAccess here, but handled the same way as m_DataAccess elsewhere:
            // opened, used by one DAO, closed in finally.
            IDataAccess m_IDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_IDataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_IDataAccess);
                return m_PackageListStorageDAO.FindListStorageInfo(officeID);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_IDataAccess.Close();
            }
        }

        public DataSet FindListStorageInfo(string officeID, int packageID, string belongOfficeID)
        {
            IDataAccess m_IDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_IDataAccess.Open();
            try
            {
                PackageListStorageDAO m_PackageListStorageDAO = new PackageListStorageDAO(m_IDataAccess);
                // Overload adding a numeric packageID and belongOfficeID to the officeID filter,
                // all forwarded as given.
                return m_PackageListStorageDAO.FindListStorageInfo(officeID, packageID, belongOfficeID);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_IDataAccess.Close();
            }
        }
    }
}
