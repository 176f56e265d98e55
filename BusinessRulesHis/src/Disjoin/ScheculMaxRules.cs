// 版本: 1.0.0 
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Disjoin;

namespace BusinessRules.His.Disjoin
{
	/// <summary>
	/// 过号控制参数
	/// </summary>
	public class ScheculMaxRules
	{
		/// <summary>
		/// No fields are kept; every method opens and closes its own data access, so calls are
		/// independent of one another.
		/// </summary>
		public ScheculMaxRules()
		{
		}
		/// <summary>
		/// 插入新建数据到数据库中
		/// </summary>
		/// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin come before the try, so their failures skip the rollback, the
            // wrapping and the Close.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				// The DAO is built on the transaction's dataAccess, and the entity dataset is
				// written as given, with no keys generated here.
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
                scheculMaxDAO.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back first, then rethrows as a LogonException carrying the original
                // message and inner exception.
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		/// <summary>
		/// 保存更新数据到数据库中
		/// </summary>
		/// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Each write opens its own connection and transaction, so insert, update and delete on
            // one instance never share a transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
                // Update mirrors insert, with the DAO's updateEntity run between Begin and Commit.
                scheculMaxDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
                // Delete mirrors insert through the DAO's deleteEntity.
                scheculMaxDAO.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		#region override method

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值,格式: value 或者  value,value2,value3</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Lookups begin no transaction, and the DataSet is returned after the finally block
            // has closed the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
                return scheculMaxDAO.FindByPrimaryKey(strKeyValue);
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
        /// 按主键查询
        /// </summary>
        /// <param name="KeyValue">主键数据集合，主键顺序不能调整</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
                // The key list is forwarded unchanged, in the caller's order.
                return scheculMaxDAO.FindByPrimaryKey(KeyValue);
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

		#endregion


		/// <summary>
		/// 重新获取过号数
		/// </summary>
		/// <param name="officeid"></param>
		/// <param name="doctorid"></param>
		/// <param name="schedultype"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		public int GetMaxNo(string officeid,string doctorid,string schedultype,DateTime date)
		{
			// Runs without a transaction on a fresh connection. The int comes straight from the
			// DAO, and no default is applied here if nothing matches.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
				// All four arguments are passed through unchanged; date keeps its time part, since
				// nothing here truncates it.
				return scheculMaxDAO.GetMaxNo(officeid,doctorid,schedultype,date);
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
		/// 重新获取过号数
		/// </summary>
		/// <param name="officeid"></param>
		/// <param name="doctorid"></param>
		/// <param name="schedultype"></param>
		/// <param name="date"></param>
		/// <param name="workType"></param>
		/// <returns></returns>
		public int GetMaxNo_sql(string officeid,string doctorid,string schedultype,DateTime date, string workType)
		{
			// Identical to GetMaxNo except for the extra workType argument and the call to the
			// DAO's GetMaxNo_sql.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ScheculMaxDAO scheculMaxDAO = new ScheculMaxDAO(dataAccess);
				return scheculMaxDAO.GetMaxNo_sql(officeid,doctorid,schedultype,date,workType);
			}
			catch (Exception ex)
			{
				// A failure in the DAO is wrapped, so callers get a LogonException rather than a
				// default int.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Closes the connection whether the int was returned or the exception was
				// rethrown.
				dataAccess.Close();                
			}
		}

	}
}
