/*
 * Gives YBExamineInfoKFDAO a transactional front: every call builds a new data access from
 * DataAccessFactory, opens it, and closes it in a finally. The DataSet-based insert, update and
 * delete, plus a parameterless delete, each run the DAO call inside a SingleTransaction. That
 * transaction commits on success or rolls back on any exception, which is then rethrown as a
 * LogonException with the original attached. The two key lookups and FindAll read without a
 * transaction and return the DAO's DataSet. No instance state exists, so calls can be made in any
 * order.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// YBExamineInfoRules ??????
    /// </summary>
    public class YBExamineInfoKFRules
    {
        public YBExamineInfoKFRules()
        {
        }

        public void insertEntity(System.Data.DataSet entityData)
        {
            // Creating the access inside the method keeps each operation on its own connection and
            // transaction. Open and Begin precede the try, so a failure in either is not converted
            // to a LogonException.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            SingleTransaction trans = new SingleTransaction(currentAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                dao.insertEntity(entityData);
                // Commit sits inside the try, so a failing commit is rolled back and wrapped like
                // any other error.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow so the transaction is ended before the
                // exception leaves the method; the finally then closes the access.
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally 
            {
                currentAccess.Close();
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            SingleTransaction trans = new SingleTransaction(currentAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally 
            {
                currentAccess.Close();
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            SingleTransaction trans = new SingleTransaction(currentAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally 
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// The key is typed object and passed unchanged to the DAO, so its expected type is set by
        /// the DAO's overload.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                return (dao.FindByPrimaryKey(strKeyValue));
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally 
            {
                currentAccess.Close();
            }
        }
        /// <summary>
        /// Overload taking the key values as an ArrayList, forwarded as is to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                return (dao.FindByPrimaryKey(KeyValue));
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally 
            {
                currentAccess.Close();
            }
        }


        public DataSet FindAll()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                // The DataSet is returned before Close runs in the finally; a DataSet holds its
                // rows without needing the open connection.
                return (dao.FindAll());
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally 
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// ???????????
        /// </summary>
        public void deleteEntity()
        {
            // Unlike the other delete, this takes no DataSet, so which rows are removed is decided
            // entirely by the DAO's parameterless deleteEntity. It still runs in its own
            // transaction and rolls back on failure.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            SingleTransaction trans = new SingleTransaction(currentAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Medicare.YBExamineInfoKFDAO dao = new EntityDAO.His.Medicare.YBExamineInfoKFDAO(currentAccess);
                dao.deleteEntity();
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally 
            {
                currentAccess.Close();
            }
        }
    }
}
