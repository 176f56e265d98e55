/*
 * Runs each data operation for the no-exec log records through NoExecLogDAO on a fresh connection
 * from DataAccessFactory and closes that connection in every case. The three write methods wrap
 * the DAO call in a SingleTransaction: they commit on success and roll back on any exception. The
 * four read methods use no transaction. Every failure is rethrown as LogonException, which keeps
 * the original message and carries the original exception as its inner exception. The class holds
 * no fields, so calls share no state and need no set order.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Doctor;
using EntityDAO.His.Doctor;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Business Rules for NoExecLog
    /// </summary>
    public class NoExecLogRules
    {
        /// <summary>
        /// No fields are set, since each method opens and closes its own connection.
        /// </summary>
        public NoExecLogRules() { }
        #region 改变数据操作

        public void	insertEntity(DataSet entityData)
		{
			// Each call builds a new data access from the shared factory, so writes made in
			// separate calls never share a transaction.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// The transaction wraps the same data access that is later handed to the DAO, so the
			// DAO's insert runs inside it.
			SingleTransaction transaction=new SingleTransaction(dataAccess);
			transaction.Begin();

			try
			{
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);

                dao.insertEntity(entityData);

                // Commit is reached only when the DAO call returns normally, and any throw skips
                // straight to the rollback.
                transaction.Commit();
            }
			catch(Exception e)
			{
				// Rolls back whatever the DAO wrote before it failed, then rethrows with the
				// original exception kept as the inner exception.
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				// Runs after either commit or rollback, so the connection is released on success
				// and on failure.
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Same open, begin, call, commit or rollback, then close sequence as insertEntity, with
		/// only the DAO call changed.
		/// </summary>
		public void	updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction transaction=new SingleTransaction(dataAccess);
			transaction.Begin();

			try
			{
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);

                dao.updateEntity(entityData);

                transaction.Commit();
            }
			catch(Exception e)
			{
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
        }
        /// <summary>
        /// Same transactional pattern as insertEntity, with the DataSet passed unchanged to the
        /// DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);

                dao.deleteEntity(entityData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
        #region 查询数据操作
        /// <summary>
        /// 根据主键返回数据信息
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据表</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads use no transaction, so a failure has nothing to roll back and is only wrapped
            // and rethrown.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);

                // The finally block still runs after this return value is computed, so the
                // connection is closed before the caller gets the DataSet.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键返回数据信息
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns>数据表</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The list of key values goes to the DAO as is, and this method does no checks on its
            // count or contents.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
       /// <summary>
        /// 取得有未执行医嘱的日期
        /// </summary>
        public DataSet GetDistinctNoExecDate(string InHosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);
                // InHosID is passed through unchanged, so what happens on a null or empty ID is
                // left to the DAO.
                return dao.GetDistinctNoExecDate(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
       /// <summary>
        /// 取得未执行医嘱信息
        /// </summary>
        public DataSet FindAllByOfficeID(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                NoExecLogDAO dao = new NoExecLogDAO(dataAccess);
                // officeID is passed through unchanged, and the DAO's DataSet is returned as is
                // after the connection closes.
                return dao.FindAllByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion
    }
}
