/*
 * Wraps the YBFWSSInfoDAO calls for the M_YBFWSSINFO table so that each public method runs on its
 * own newly created, opened and finally closed IDataAccess connection. The write methods (insert,
 * update and both deletes) begin a SingleTransaction, let a new DAO do the work, and commit. On
 * any exception they roll back and rethrow a LogonException that carries the original message and
 * inner exception. The lookup methods use no transaction but wrap errors the same way. The class
 * holds no state, so calls are independent of one another and need no particular order.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// YBFWSSInfoRules。
	///  M_YBFWSSINFO(医保飞未上市药品审批管理表)
	/// </summary>
    public class YBFWSSInfoRules
	{
  		#region Constructor


        public YBFWSSInfoRules()
		{

		}

		#endregion
        
		#region Methods



		#region IRuleBase 成员
        /// <summary>
        /// Insert
        /// <summary>
        /// <param name="entityData?">Entity</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection comes from the factory on every call and is never kept in a field,
            // so nothing carries over from one call to the next.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            // The transaction is begun after Open and before the DAO is built, so the DAO's writes
            // fall under the Commit or Rollback below.
            trans.Begin();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                dao.insertEntity(entityData);
                trans.Commit();            
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so a failed insert is undone before the caller
                // sees a LogonException whose InnerException is the original error.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, after Commit or Rollback, so the connection
                // is released either way.
                data.Close();
            }
        }

        /// <summary>
        /// Update
        /// <summary>
        /// <param name="entityData?">Entity</param>
		public void updateEntity(DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // Follows the same open, begin, commit-or-rollback, close sequence as
                // insertEntity; only the DAO call differs.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
			
		}

        /// <summary>
        /// Delete
        /// <summary>
        /// <param name="entityData?">Entity</param>
        public void deleteEntity(DataSet entityData)
        {
            
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // Everything the DataSet describes is deleted inside this one transaction.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 根据主键行标查找
        /// <summary>
        /// <returns>EntityData</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Reads use no transaction; the finally block closes the connection after the return
            // expression has produced the DataSet and before the caller receives it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // The key is passed on untouched as an Object, and how it is matched is left to
                // the DAO.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查找
        /// <summary>
        /// <returns>EntityData</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // This overload takes the key as an ArrayList and follows the same flow as the
                // Object overload, passing the list to the DAO as is.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region IRuleBase Members

        public void deleteEntity()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // Calls the DAO's parameterless delete inside a transaction; which rows it removes
                // is decided entirely by the DAO.
                dao.deleteEntity();
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region IRuleBase Members

        public System.Data.DataSet FindAll(int medicareType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBFWSSInfoDAO dao = new YBFWSSInfoDAO(data);
                // medicareType goes straight to the DAO, and its value is not checked here.
                return dao.FindAll(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #endregion
    }
}
