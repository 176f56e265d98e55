/*
 * Business rules for deposit (foregift) detail records. Every method opens a fresh connection from
 * DataAccessFactory, calls the matching ForegiftDetailDAO method on it, and closes the connection
 * in finally, keeping no state between calls. insertEntity, updateEntity and deleteEntity each run
 * in their own SingleTransaction, committing after the DAO call and rolling back on any exception;
 * the lookups run without one. No key values are assigned here, so the DataSet reaches the DAO
 * exactly as supplied. Failures are rethrown as LogonException with the original exception as
 * inner.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Inpatient;
using Sylatro.ExceptionManagement;
using System.Collections;
using BusinessRules.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// ForegiftDetailRules 的业务规则提供类
	/// 非http服务用于处理界面需求
	/// 注意:只能被服务类Ws_ForegiftDetailRules所调用.
	/// </summary>
	/// <ClassVersion>1.0.0.0</ClassVersion>  
               
#region 规则名称:ForegiftDetailRules
	public class ForegiftDetailRules
	{	
		/// <summary>
     	/// 构造函数
		/// </summary>
		public ForegiftDetailRules()
		{}

#region 数据访问操作方法

		
		/// <summary>
		/// 插入新实体数据
		/// </summary>
		/// <param name="entityData">实体结果集</param>
		public void insertEntity( System.Data.DataSet entityData )
		{			
			// Because each call makes its own connection and transaction, this insert commits
			// independently and cannot join a transaction held by the caller.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();

			try
			{
				ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

				// The whole DataSet is handed to the DAO unchanged; which rows are written is
				// decided there.
				ForegiftDetailDAOObj.insertEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				// The transaction is rolled back before the exception is wrapped, so a failed
				// insert leaves nothing committed.
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	/// 更新实体数据
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void updateEntity( System.Data.DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

				// This uses the same open, transact, commit-or-rollback sequence as insertEntity,
				// but calls the DAO's updateEntity.
				ForegiftDetailDAOObj.updateEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	///  删除实体数据.
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void deleteEntity( DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

				// Deletion also runs in its own transaction and is rolled back on any DAO failure.
				ForegiftDetailDAOObj.deleteEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
      	}
		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);
					
				// The result is returned from inside try, and finally still closes the connection
				// afterwards.
				return ForegiftDetailDAOObj.FindByPrimaryKey( strKeyValue );
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="KeyValue">主键集合</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

                // The ArrayList of key values goes to the DAO's ArrayList overload unchanged.
                return ForegiftDetailDAOObj.FindByPrimaryKey(KeyValue);
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 通过病人编号取的押金表中最近一次充值记录
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="inhostimes"></param>
        /// <returns></returns>
        public DataSet FindByInHosID(string InHosID,int inhostimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

                // InHosID and inhostimes go straight to the DAO. Which deposit record is chosen,
                // such as the most recent one, is decided in the DAO.
                return ForegiftDetailDAOObj.FindByInHosID(InHosID,inhostimes);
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
        /// A companion read keyed by the same InHosID and inhostimes pair, but calling the DAO's
        /// FindByInHosIDFirst. It follows the same open, call, close-in-finally pattern with no
        /// transaction, and wraps failures in LogonException.
        /// </summary>
        public DataSet FindByInHosIDFirst(string InHosID,int inhostimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                ForegiftDetailDAO ForegiftDetailDAOObj = new ForegiftDetailDAO(dataAccess);

                return ForegiftDetailDAOObj.FindByInHosIDFirst(InHosID,inhostimes);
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
#endregion
	
}
