/*
 * Forwards inserts, updates, deletes and lookups of upload failure records to
 * UploadFailureRecordsDAO, passing the records as DataSet objects. Each method gets its own data
 * access from DataAccessFactory.instance, opens it, and closes it in a finally block. The three
 * write methods also wrap the DAO call in a SingleTransaction that commits on success and rolls
 * back on failure, while lookups run without one. Every exception is rethrown as LogonException,
 * with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Keeps no state and takes no connection index; every method gets its data access from
    /// CreateDataAccess() called with no arguments.
    /// </summary>
    public class UploadFailureRecordsRules
    {
        public UploadFailureRecordsRules()
        {

        }

        /// <summary>
        /// insert UploadFailureRecords entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet is handed to the DAO as is, and which rows it writes is up to
            // UploadFailureRecordsDAO. Commit is reached only if the DAO call returns, so a
            // failure partway through is rolled back.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                entityDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, and the finally block then closes the
                // connection.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// update UploadFailureRecords entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void updateEntity(DataSet entityData)
        {

            // Uses the same open, transaction, commit-or-rollback and close sequence as
            // insertEntity, but calls the DAO's update instead.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                entityDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// delete UploadFailureRecords entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void deleteEntity(DataSet entityData)
        {

            // Uses the same transactional sequence as insertEntity, but calls the DAO's delete
            // with the whole DataSet.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                entityDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// FindByPrimaryKey UploadFailureRecords entity
        /// </summary>
        /// <param name="strKeyValue">the entity object key word</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is typed as object, so any check of its type happens only in the DAO. No
            // transaction is opened for this read.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// find UploadFailureRecords entity by PrimaryKey
        /// </summary>
        /// <param name="KeyValue"> Condition value</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Takes the key values as an ArrayList and passes the list to the DAO unchanged. C#
            // picks this overload over the object one whenever the argument's static type is
            // ArrayList.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                return entityDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// A read-only lookup: inHosID, currentInHosMark and medicareType are all forwarded to the
        /// DAO unchanged, and the DAO builds the DataSet that is returned.
        /// </summary>
        public DataSet FindUploadFailureDetail(string inHosID, int currentInHosMark, int medicareType)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                UploadFailureRecordsDAO entityDAO = new UploadFailureRecordsDAO(da);
                return entityDAO.FindUploadFailureDetail(inHosID, currentInHosMark, medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

    }
}
