/*
 * Gives callers one entry point to the operation-registration table. Each public method opens a
 * fresh connection from DataAccessFactory, builds an OPerationRegisterDAO on that connection,
 * makes one DAO call and closes the connection in a finally block. The writing methods
 * (insertEntity, updateEntity, deleteEntity, DeleteOperationcheckno and UpdateOperationSate) run
 * their DAO call inside a SingleTransaction, committing on success and rolling back on any
 * exception. The query methods run without a transaction. The class has no fields, so calls share
 * no state and can come in any order. Failures reach callers as LogonException wrapping the
 * original exception, except in the last two methods, which throw a plain Exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Operation;

namespace BusinessRules.His.Operation
{
    /// <summary>
    /// 操作登记表,对应表名：t_his_registered_for_surgery
    /// Generate by DataBaseUtil
    /// </summary>


    public class OPerationRegisterRules
    {
        /// <summary>
        /// Has nothing to set up, because the class keeps no fields and every method obtains its
        /// own connection, so one instance can serve any number of calls.
        /// </summary>
        public OPerationRegisterRules()
		{
        }
        /// <summary>
        /// This will insert an entity into database.
        /// </summary>	
        public void insertEntity(DataSet entityData)
		{
			// This is the pattern every method below repeats: a new IDataAccess is created and
			// opened, and both the SingleTransaction and the DAO are built on that same object, so
			// the DAO's work goes through the connection whose transaction is begun here.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open, and in the writing methods Begin, sit outside the try block. If either throws,
            // the exception reaches the caller unwrapped, no rollback is attempted and the Close
            // in the finally block is not reached.
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OPerationRegisterDAO entityDao;
                entityDao = new OPerationRegisterDAO(m_DataAccess);
                entityDao.insertEntity(entityData);
                // Commit is the last step inside try. If the DAO throws, control skips it and goes
                // to the rollback below, so nothing from this call is committed.
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                // Only the message is copied, and the original exception is passed as the inner
                // exception. Callers therefore catch LogonException whatever the real cause was,
                // and the original type and stack trace stay reachable through InnerException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after a commit and after a rollback and rethrow, so the connection is
                // released on both paths once Open has succeeded.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This will update datas for an entity into database.
        /// </summary>	
        public void updateEntity(DataSet entityData)
		{
			// Has the same transaction shape as insertEntity; only the DAO call differs. How the
			// rows of the DataSet become updates is left to OPerationRegisterDAO.updateEntity.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OPerationRegisterDAO entityDao;
                entityDao = new OPerationRegisterDAO(m_DataAccess);
                entityDao.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// This will delete a record of an entity based on a primary key.
        /// </summary>	
        public void deleteEntity(DataSet entityData)
		{
			// Takes a whole DataSet rather than a key value. The rows to delete are whatever the
			// DAO reads from it, and a DAO failure rolls back every delete made by this call.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OPerationRegisterDAO entityDao;
                entityDao = new OPerationRegisterDAO(m_DataAccess);
                entityDao.deleteEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This method select a record of an entity based on a primary key.
        /// </summary>	
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads use no SingleTransaction, so nothing needs committing and the catch block only
			// wraps the exception.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                // The DataSet is produced before finally runs, so it reaches the caller after the
                // connection has been closed. A DataSet keeps its rows in memory, so it stays
                // usable after Close.
                return entityDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This overload takes several key values. C# picks it whenever the argument's static type
        /// is ArrayList; any other object, such as a single key, goes to the object overload above.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This method selects all records an entity.
        /// </summary>	
        public System.Data.DataSet FindAll()
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// FindAll, FindAllone and FindAlltwo take no arguments and differ only in which DAO query
        /// they call. Which rows each one returns is decided entirely in OPerationRegisterDAO.
        /// </summary>
        public System.Data.DataSet FindAllone()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAllone();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public System.Data.DataSet FindAlltwo()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAlltwo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Takes the operation number as object and passes it unchanged to the DAO.
        /// FindAllByOperationNO and FindOnenoteByOperationNO below take the number as a string
        /// instead.
        /// </summary>
        public System.Data.DataSet FindOneByOperationNO(object OperationNO)
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOneByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// The office value goes straight to the DAO with no null or empty check here, so how an
        /// empty office is handled is up to the DAO query.
        /// </summary>
        public System.Data.DataSet FindAllByOffice(string strOffice)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAllByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Takes the same string office argument as FindAllByOffice and differs only in the DAO
        /// method it delegates to.
        /// </summary>
        public System.Data.DataSet FindAllByOfficetwo(string strOffice)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAllByOfficetwo(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Has the same read shape with no parameter and returns whatever DataSet FindNurse in the
        /// DAO builds.
        /// </summary>
        public System.Data.DataSet FindNurse()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindNurse();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Takes the operation number as a string and passes it on unchanged. The single-row lookup
        /// FindOneByOperationNO above takes an object instead.
        /// </summary>
        public System.Data.DataSet FindAllByOperationNO(string OperationNO)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindAllByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public System.Data.DataSet FindOnenoteByOperationNO(string OperationNO)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOnenoteByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

		/// <summary>
		/// Returns a string rather than a DataSet, taken directly from the DAO. No parsing or
		/// increment happens in this layer, so any arithmetic on the value is left to the caller.
		/// </summary>
		public string FindMaxOperationCheckNO() 
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindMaxOperationCheckNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

		/// <summary>
		/// Works the same way as FindMaxOperationCheckNO, but returns the DAO's value for the
		/// operation number.
		/// </summary>
		public string FindMaxOperationNO() 
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindMaxOperationNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}


        public System.Data.DataSet GetOPerationList()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.GetOPerationList();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

        /// <summary>
        /// Start and end times are passed on as the strings given. Nothing here parses them, checks
        /// the range or swaps reversed bounds, so their format must match what the DAO query
        /// expects.
        /// </summary>
        public System.Data.DataSet FindOperationByTime(string startTime, string endTime)
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOperationByTime(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 为麻醉的手术性质统计查询提供
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindOperationByTimeTwo(string startTime, string endTime)
        {
            // Takes the same two time strings as FindOperationByTime and calls a separate DAO
            // query; no extra filtering is done in this layer.
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOperationByTimeTwo(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Types the office as object, unlike the string office of FindAllByOffice, and hands it on
        /// unchanged.
        /// </summary>
        public System.Data.DataSet FindInpatientByOfficeExamState(object strOffice)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindInpatientByOfficeExamState(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

        /// <summary>
        /// This method and the two parameterless reads after it each map one-to-one onto the DAO
        /// method of the same name and add nothing beyond connection handling and exception
        /// wrapping.
        /// </summary>
        public System.Data.DataSet FindOfficeInOperationInform()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOfficeInOperationInform();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

        public System.Data.DataSet FindOfficeInOperationInformExamState()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOfficeInOperationInformExamState();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}
        public System.Data.DataSet FindOfficeInOperationRegister()
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindOfficeInOperationRegister();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }


        /// <summary>
        /// Differs from FindInpatientByOfficeExamState only in the DAO query it calls; both take
        /// the office as object.
        /// </summary>
        public System.Data.DataSet FindInpatientByOffice(object strOffice)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OPerationRegisterDAO entityDao = new OPerationRegisterDAO(m_DataAccess);
                return entityDao.FindInpatientByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 【操作登记】重新登记，删除已有的所有数据
        /// </summary>
        /// <param name="Operationcheckno"></param>
        public void DeleteOperationcheckno(string Operationcheckno)
        {
            // Removes data by check number inside one transaction, so a DAO failure partway
            // through leaves none of this call's deletes committed.
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OPerationRegisterDAO entityDao;
                entityDao = new OPerationRegisterDAO(m_DataAccess);
                entityDao.DeleteOperationcheckno(Operationcheckno);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                // Unlike the methods above, this rethrows a plain Exception holding only the
                // message. A caller catching LogonException will not catch it, and the original
                // exception is not attached as the inner exception.
                throw new Exception(e.Message);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// Changes the state for one operation number in a transaction of its own. It uses the
        /// exception handling of DeleteOperationcheckno rather than LogonException wrapping.
        /// </summary>
        public void UpdateOperationSate(string Operationno)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OPerationRegisterDAO entityDao;
                entityDao = new OPerationRegisterDAO(m_DataAccess);
                entityDao.UpdateOperationSate(Operationno);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                throw new Exception(e.Message);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
    }
}
