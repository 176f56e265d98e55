/*
 * Wraps YBMedicineInfoDAO calls for DataSet-based insert, update, delete and lookup, each on a
 * fresh connection from the factory default. Each write method opens the connection, begins a
 * transaction, makes one DAO call and commits. On any exception it rolls back and rethrows as
 * LogonException. Reads skip the transaction, the connection is closed in finally on every path,
 * and no state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;


namespace BusinessRules.His.Medicare 
{
	/// <summary>
	/// Business rules class for CRUD of YB_MEDICINEINFO
	/// </summary>
	public class YBMedicineInfoRules 
	{

		/// <summary>
		/// The class holds no fields, so one instance can be reused across calls.
		/// </summary>
		public YBMedicineInfoRules()
		{
		}
		/// <summary>
		/// CRUD Insert
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// The whole DataSet goes to the DAO inside one transaction, so a failure part-way
			// through the rows the DAO writes rolls back all of them.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction _transaction = new SingleTransaction(dataAccess);
			_transaction.Begin();
			try
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				_medicineInfoDAO.insertEntity(entityData);
				_transaction.Commit();
			}
			catch (Exception ex)
			{
				// Rollback ends the transaction before the exception leaves, and the original
				// exception is kept as the inner exception.
				_transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// CRUD Update
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction _transaction = new SingleTransaction(dataAccess);
			_transaction.Begin();
			try
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				// Uses the same single-transaction pattern as insertEntity.
				_medicineInfoDAO.updateEntity(entityData);
				_transaction.Commit();
			}
			catch (Exception ex)
			{
				_transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// CRUD Delete
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction _transaction = new SingleTransaction(dataAccess);
			_transaction.Begin();
			try
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				_medicineInfoDAO.deleteEntity(entityData);
				_transaction.Commit();
			}
			catch (Exception ex)
			{
				_transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// CRUD FindByPrimaryKey
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads run without a transaction, and the DataSet from the DAO is returned as is.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try 
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				return _medicineInfoDAO.FindByPrimaryKey(strKeyValue) ;
			} 
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			} 
			finally 
			{
				dataAccess.Close() ;
			}
		}


        /// <summary>
        /// CRUD FindByPrimaryKey
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// The ArrayList is forwarded to the DAO unchanged, and the DAO decides how its items
			// match key columns.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try 
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				return _medicineInfoDAO.FindByPrimaryKey(KeyValue) ;
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			} 
			finally 
			{
				dataAccess.Close() ;
			}
		}


        /// <summary>
        /// CRUD FindAll
        /// </summary>
        public DataSet FindAll()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try 
			{
				YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
				return _medicineInfoDAO.FindAll()  ;
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			} 
			finally 
			{
				dataAccess.Close() ;
			}
		}

          /// <summary>
        /// CRUD Delete
        /// </summary>
        public void deleteEntity()
        {
            // Takes no arguments and calls the DAO's parameterless deleteEntity inside its own
            // transaction. Whatever that DAO method removes is committed or rolled back as one
            // unit.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction _transaction = new SingleTransaction(dataAccess);
            _transaction.Begin();
            try
            {
                YBMedicineInfoDAO _medicineInfoDAO = new YBMedicineInfoDAO(dataAccess);
                _medicineInfoDAO.deleteEntity();
                _transaction.Commit();
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

	}
}
