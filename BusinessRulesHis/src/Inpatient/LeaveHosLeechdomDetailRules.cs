/*
 * Gives the business layer access to LeaveHosLeechdomDetailDAO: each public method opens its own
 * connection from DataAccessFactory, creates the DAO on it, delegates one call and closes the
 * connection in finally. insertEntity, updateEntity and deleteEntity wrap that call in a
 * SingleTransaction, committing on success and rolling back before rethrowing on failure; the read
 * methods run without a transaction and return the DAO's DataSet. Any exception caught is rethrown
 * as a LogonException with the original message and the original exception inside. Since no state
 * is shared, methods can be called in any order.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Inpatient;
using BusinessRules;
using SystemFramework;
using System;
using System.Collections;

namespace BusinessRules.His.Inpatient
{
    public class LeaveHosLeechdomDetailRules
    {
        public LeaveHosLeechdomDetailRules()
        {
        }

        /// <summary>
        /// Commit happens only after the DAO call returns; if the DAO throws part way through, the
        /// rollback discards whatever it had written in this transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The wrapped exception keeps the DAO's message and the original exception as
                // inner exception, so the database error stays visible to callers catching
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Deletion is driven by the DataSet passed in, as with insert and update; the DAO decides
        /// which rows it removes.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// The key is typed as object and passed on without conversion, so any key type the DAO
        /// accepts can be used.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Overload for a list of key values, forwarded unchanged to the DAO's ArrayList overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns whatever the DAO's FindAll yields; no filter or limit is added here.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// strInHosID is passed to the DAO unchanged, with no null or empty check here.
        /// </summary>
        public DataSet FindByInHosID(string strInHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindByInHosID(strInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Unlike the overload below, this one passes no OfficeID to the DAO; both dates are
        /// forwarded as given, so whether endDate is inclusive is decided by the DAO.
        /// </summary>
        public DataSet FindHLLMaterialsUse(DateTime startDate, DateTime endDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindHLLMaterialsUse(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same query with OfficeID as the first DAO argument; a null or empty OfficeID is not
        /// checked here and reaches the DAO as is.
        /// </summary>
        public DataSet FindHLLMaterialsUse(string OfficeID, DateTime startDate, DateTime endDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);
                return dao.FindHLLMaterialsUse(OfficeID,startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
