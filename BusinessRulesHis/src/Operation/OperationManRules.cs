/*
 * Business layer for surgery category records. Each data method opens its own connection from
 * DataAccessFactory, runs one OperationManDAO call on it and closes the connection in a finally
 * block on both success and failure. insertEntity, updateEntity and deleteEntity wrap that call in
 * a SingleTransaction begun after Open, committed after the DAO returns and rolled back on any
 * exception, while the Find methods use no transaction. Every failure is rethrown as
 * LogonException with the original as inner exception, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Operation;


namespace BusinessRules.His.Operation
{
	/// <summary>
	/// 手术类别信息业务处理类
	/// </summary>
	public class OperationManRules
	{
        /// <summary>
		/// 构造函数
		/// </summary>
		public OperationManRules()
		{
		}		
        /// <summary>
        /// 添加一条手术类别信息记录
        /// </summary>
        /// <param name="entityData">手术类别信息记录数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // No key is generated in this layer. Rows reach the DAO with whatever key values the
            // caller set.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {      
                OperationManDAO dao = new OperationManDAO(dataAccess);
                // The whole DataSet goes to the DAO, which decides which rows are inserted.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow, so a failed insert leaves nothing behind on
                // this connection.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">手术类别信息数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                // Update rules such as which rows and columns are written live in the DAO.
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">手术类别信息数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                // Deletion runs inside the transaction, so a failure part way through is rolled
                // back as a whole.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 按主键查询记录（返回一条记录）
        /// </summary>
        /// <param name="strKeyValue">查询主键</param>
        /// <returns>手术类别信息数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                // Reads use no transaction. The DataSet is returned before the finally block
                // closes the connection.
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
        /// 按主键查询记录（返回一条记录）
        /// </summary>
        /// <param name="KeyValue">查询主键(多个主键)</param>
        /// <returns>手术类别信息数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                // Overload for several key values in an ArrayList, forwarded to the DAO as given.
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
        /// Returns the DAO's FindAll result, with no filtering in this layer.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                return dao.FindAll();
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
        /// Forwards the number string to the DAO's FindAllByOperationNO and returns its DataSet.
        /// Failures are wrapped in LogonException.
        /// </summary>
        public DataSet FindAllByOperationNO(string OperationNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationManDAO dao = new OperationManDAO(dataAccess);
                return dao.FindAllByOperationNO(OperationNO);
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
	}
}
