/*
 * Wraps each data-access call for the I_BALANCE_OTHERMONEYINFO records in a connection of its own.
 * Every public method asks DataAccessFactory.instance for a fresh IDataAccess, opens it, hands it
 * to a new I_BALANCE_OTHERMONEYINFODAO, and closes it in a finally block. The three DataSet-based
 * writes also run inside a SingleTransaction, which commits on success and rolls back on any
 * exception. Every failure inside a try is rethrown as a LogonException with the original message
 * and inner exception, so callers catch one exception type. No state is kept between calls, so the
 * methods can be called in any order.
 */
using System;
using System.Collections;
using System.Data;

//公共类库引用
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// Holds no fields, and each call builds and discards its own connection and DAO.
	/// </summary>
	public class I_BALANCE_OTHERMONEYINFORules
	{
		public I_BALANCE_OTHERMONEYINFORules()
		{			
		}
		#region 公共函数

		/// <summary>
		/// 增
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
            // Open and Begin both run before the try, so an exception from either reaches the
            // caller unwrapped, without the rollback or the Close below.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            sqlTran.Begin();
			try
			{
				// The DAO is built on this same connection, and that is how its statements take
				// part in the transaction begun above.
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				Dao.insertEntity(entityData);
				// Commit runs only if the DAO call returned normally; if Commit itself throws, the
				// catch still calls Rollback.
				sqlTran.Commit();
			}
			catch(Exception ex)
			{
				sqlTran.Rollback();
				// Only the message is copied into the new exception, and the original stays
				// reachable as InnerException.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// This runs after a commit, a rollback or a rethrow alike, so once Open has
				// succeeded the connection is released on every path.
				Connection.Close();
			}
		}

		/// <summary>
		/// 改
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
            // Follows the same open, begin, commit-or-rollback and close order as insertEntity,
            // and only the DAO method differs.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            sqlTran.Begin();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				Dao.updateEntity(entityData);
				sqlTran.Commit();
			}
			catch(Exception ex)
			{
				sqlTran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
            // Same transactional sequence as insertEntity, ending in the DAO's deleteEntity for
            // the rows in entityData.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            sqlTran.Begin();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				Dao.deleteEntity(entityData);
				sqlTran.Commit();
			}
			catch(Exception ex)
			{
				sqlTran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}

		/// <summary>
		/// 单一对象查询方法
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue) 
		{
            // On this read path no transaction is begun. The DAO result is returned from inside
            // the try, and finally closes the connection only after that result has been obtained.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				return Dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}

		/// <summary>
		/// 多条记录的查询方法
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
            // The overload is chosen by static type: an ArrayList argument lands here, and any
            // other object goes to the single-key overload above.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				return Dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}
		/// <summary>
		/// 查询所有数据
		/// </summary>
		public DataSet FindAll() 
		{
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				return Dao.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}

		/// <summary>
		/// 根据传的多个Keyvalue查询数据，并返回一个DataSet
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindAllByPrimaryKey(ArrayList KeyValue) 
		{
            // Also takes an ArrayList but calls the DAO's FindAllByPrimaryKey, so what sets it
            // apart from FindByPrimaryKey(ArrayList) is decided in the DAO.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				return Dao.FindAllByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}


		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="strKeyValue"></param>
		public void DeleteByPrimaryKey(Object strKeyValue)
		{
            // Unlike deleteEntity, this delete begins no SingleTransaction here, so the DAO call
            // runs without the commit or rollback that the DataSet-based writes perform.
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
			try
			{
				I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
				Dao.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				Connection.Close();
			}
		}
        #endregion

        /// <summary>
        /// Deletes by the diagnoseId and medtype pair through the DAO, using the same
        /// non-transactional pattern as DeleteByPrimaryKey.
        /// </summary>
        public void DeleteOtherInfo(string diagnoseId, string medtype)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {
                I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
                Dao.DeleteOtherInfo(diagnoseId, medtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }

		#region 自定义函数
        /// <summary>
        /// Passes the operator, time window, medtype, flag and balanceSign straight to the DAO, so
        /// how flag and balanceSign are read is decided in the DAO query.
        /// </summary>
        public DataSet FindItemMoney(string operatorID, DateTime startTime, DateTime endTime, int medtype, int flag, string balanceSign)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {
                I_BALANCE_OTHERMONEYINFODAO Dao = new I_BALANCE_OTHERMONEYINFODAO(Connection);
                return Dao.FindItemMoney(operatorID, startTime, endTime, medtype, flag, balanceSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }
		#endregion
    }
}
