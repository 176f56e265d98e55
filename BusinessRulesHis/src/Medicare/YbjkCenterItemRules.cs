/*
 * Wraps YbjkCenterItemDAO calls for insert, update and delete, and for lookups by key, by item
 * type or for the largest ITEMNO_YB. Each write, including deleteByItemNoYB, runs one DAO call
 * inside a transaction on a fresh default connection. A write commits on success, or rolls back
 * and rethrows as LogonException on failure. Reads open the connection, make one DAO query and
 * close it without a transaction. No state is held between calls.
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
	/// Business rules class for CRUD of YBJK_CENTERITEM
	/// </summary>
	public class YbjkCenterItemRules 
	{

		/// <summary>
		/// The class holds no fields, so one instance can be reused across calls.
		/// </summary>
		public YbjkCenterItemRules()
		{
		}
		/// <summary>
		/// CRUD Insert
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// Each write method gets its own connection and transaction. Calling insertEntity and
			// then updateEntity gives two independent commits, and a failure in the second does
			// not undo the first.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction _transaction = new SingleTransaction(dataAccess);
			_transaction.Begin();
			try
			{
				YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
				_centeritemDAO.insertEntity(entityData);
				_transaction.Commit();
			}
			catch (Exception ex)
			{
				// Rollback runs before the wrap, so the transaction is ended before the
				// LogonException carrying the original exception leaves.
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
				YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
				_centeritemDAO.updateEntity(entityData);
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
				YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
				_centeritemDAO.deleteEntity(entityData);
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
        public void deleteByItemNoYB(string ITEMTYPE,string ITEMNOYB)
        {
            // Deletes by the pair ITEMTYPE and ITEMNOYB rather than by a DataSet. Both strings go
            // to the DAO unchanged inside one transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction _transaction = new SingleTransaction(dataAccess);
            _transaction.Begin();

            try
            {
                YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
                _centeritemDAO.deleteByItemNoYB(ITEMTYPE, ITEMNOYB);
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
			// The key object is passed to the DAO unchanged. Reads use no transaction and return
			// the DAO's DataSet directly.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try 
			{
				YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
				return _centeritemDAO.FindByPrimaryKey(strKeyValue) ;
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
			// The ArrayList is forwarded as is, and the DAO decides how its items match key
			// columns.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try 
			{
				YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
				return _centeritemDAO.FindByPrimaryKey(KeyValue) ;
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
        /// CRUD FindByPrimaryKey
        /// </summary>
        public DataSet FindByPrimaryKey(string ItemType, string ItemID)
        {
            // The key is given as two strings, item type and item ID, and both are forwarded
            // unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
                return _centeritemDAO.FindByPrimaryKey(ItemType, ItemID);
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
        /// CRUD FindByItemType
        /// </summary>
        public DataSet FindByItemType(string ItemType)
        {
            // Filters by item type alone. The two-argument overload below also passes hospitalName
            // to the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
                return _centeritemDAO.FindByItemType(ItemType);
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
        /// Works like the one-argument form but also hands hospitalName to the DAO, on its own
        /// default connection.
        /// </summary>
        public DataSet FindByItemType(string ItemType, string hospitalName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
                return _centeritemDAO.FindByItemType(ItemType, hospitalName);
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
        /// 根据ItemType获取最大的ITEMNO_YB 
        /// </summary>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public string FindByMaxItemNoYb(string ItemType)
        {
            // Returns the DAO's string result directly. Finding the largest value is left to the
            // DAO query, and this method only manages the connection around it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                YbjkCenterItemDAO _centeritemDAO = new YbjkCenterItemDAO(dataAccess);
                return _centeritemDAO.FindByMaxItemNoYb(ItemType);
            }
            catch (Exception ex)
            {
                // Any DAO failure is rethrown as LogonException with the original as the inner
                // exception, as in the other read methods.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
