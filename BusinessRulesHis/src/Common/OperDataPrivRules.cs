/*
 * Wraps OperDataPrivDAO in a business layer that keeps no state between calls. Each public method
 * gets its own data access from DataAccessFactory.instance, opens it, hands it to a new DAO for
 * one call, and closes it in a finally block. The three write methods also run that call inside a
 * SingleTransaction, which is committed on success and rolled back on any exception. The four
 * lookups run without a transaction. Every caught exception is rethrown as a LogonException that
 * carries the original message and keeps the original exception as its inner exception.
 */
using System;
using System.Data ;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement ;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// OperDataPrivRules 的摘要说明。
	/// </summary>
	public class OperDataPrivRules
	{
		public OperDataPrivRules()
		{
		}
		#region 新增

		/// <summary>
		/// 向数据库插入记录
		/// </summary>
		/// <returns></returns>
		public void insertEntity(DataSet entityData)
		{
			// Open and Begin sit outside the try, so a failure there is not wrapped, rolled back
			// or followed by Close. Only errors from building the DAO, the DAO call or Commit
			// reach the handlers below.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ;
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;

			try
			{
                OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
				m_dao.insertEntity(entityData);
				// Commit is the last step inside the try, so if Commit itself throws, the catch
				// still calls Rollback and wraps the error.
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				// Passing ex as the inner exception keeps the original exception type and stack
				// trace for callers that unwrap it.
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{				
				// Runs after a commit and after a rollback and rethrow alike, so the connection is
				// released on every path that entered the try.
				m_dataAccess.Close();
			}
		}
		#endregion

		#region 更新

		/// <summary>
		/// 修改数据库纪录
		/// </summary>
		/// <returns></returns>
		public void updateEntity(DataSet entityData)
		{
			// Follows the same open, begin, DAO call, then commit or rollback sequence as
			// insertEntity, so the whole DataSet is written under one transaction.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;

			try
			{
				OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
				m_dao.updateEntity(entityData);
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{				
				m_dataAccess.Close();
			}
		}
		#endregion

		#region 删除

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <returns></returns>
		public void deleteEntity(DataSet entityData)
		{
			// Same transactional sequence as insertEntity and updateEntity; only the DAO method
			// differs.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;
			try
			{
				OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
				m_dao.deleteEntity(entityData);
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{			
				m_dataAccess.Close();			
			}			
		}
		#endregion

		#region 查询
		/// <summary>
		/// 查询数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			// A read has nothing to roll back, so no transaction is started, but the connection is
			// still closed in finally even when the DAO throws.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 

			m_dataAccess.Open() ;
			
			try
			{
                OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
				// Returning from inside the try still runs the finally block, so Close happens
				// after the DAO has produced the DataSet.
				return m_dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{
				m_dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据多个ID查询访问数据级别
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Passes the whole ArrayList of keys to the DAO in one call over a single open
			// connection.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 

			m_dataAccess.Open() ;
			
			try
			{
                OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
				return m_dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{
				m_dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据录入员查询访问数据级别
		/// </summary>
		/// <param name="operatorNo"></param>
		/// <returns></returns>

		public DataSet FindAOperDataPriv(object operatorNo)
		{
			// Same read-only pattern: one connection, one DAO query keyed by operatorNo, and Close
			// in finally.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 

			m_dataAccess.Open() ;
			
			try
			{
				OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess) ;
				return m_dao.FindAOperDataPriv(operatorNo) ;
			}
			catch(Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{
				m_dataAccess.Close() ;
			}			
		}

        /// <summary>
        /// 根据录入员和授权查询访问数据级别
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="privilege"></param>
        /// <returns></returns>

        public DataSet FindOperatorPrivilege(string operatorID, string privilege)
        {
            // Both arguments go to the DAO unchanged. Any failure comes back as a LogonException
            // after the connection is closed.
            IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_dataAccess.Open();

            try
            {
                OperDataPrivDAO m_dao = new OperDataPrivDAO(m_dataAccess);
                return m_dao.FindOperatorPrivilege(operatorID, privilege);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }


		#endregion
	}
}
