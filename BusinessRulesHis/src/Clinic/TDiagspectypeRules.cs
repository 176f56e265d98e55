/*
 * Gives the clinic specimen-type dictionary the same connection-per-call wrapper. Each method
 * opens an IDataAccess from the factory, builds a TDiagspectypeDAO on it, makes one DAO call and
 * closes the connection in finally. The three write methods wrap that call in a SingleTransaction
 * and roll back before rethrowing, while the two queries run without one. Every failure inside the
 * try reaches the caller as LogonException with the original exception inside.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Clinic
{
	/// <summary>
	///门诊_标本类型字典 业务逻辑方法。
	/// </summary>
	public class TDiagspectypeRules
	{
		public TDiagspectypeRules()
		{
		}
		#region ***** Database manipulation methods *****	
		/// <summary>
		///新增门诊_标本类型字典 业务方法。
		/// </summary>
		/// <param name="entityData">独立业务逻辑实体类。</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Clinic.TDiagspectypeDAO entityDAO = new EntityDAO.His.Clinic.TDiagspectypeDAO(accessObj);
				// insertEntity calls the DAO's updateTDiagspectype, the same routine updateEntity
				// uses, so both methods write the DataSet in the same way.
				entityDAO.updateTDiagspectype(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				// Rollback runs before the rethrow so nothing from the failed write stays pending
				// on the connection when it is closed.
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
				accessObj.Close();   					
			}   			
		}
		
		/// <summary>
		///更新门诊_标本类型字典 业务方法。
		/// </summary>
		/// <param name="entityData">独立业务逻辑实体类。</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Clinic.TDiagspectypeDAO entityDAO = new EntityDAO.His.Clinic.TDiagspectypeDAO(accessObj);
				entityDAO.updateTDiagspectype(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
				accessObj.Close();  					
			}   			
		}
		
		/// <summary>
		///删除门诊_标本类型字典 业务方法。
		/// </summary>
		/// <param name="entityData">独立业务逻辑实体类。</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Clinic.TDiagspectypeDAO entityDAO = new EntityDAO.His.Clinic.TDiagspectypeDAO(accessObj);
				// Deletion goes through deleteTDiagspectype and is committed only if that call
				// returns normally.
				entityDAO.deleteTDiagspectype(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
 
				accessObj.Close();   				
			}   			
		}
		//******************只取得需要的数据********************************
		/// <summary>
		///查询门诊_标本类型字典 主键查询业务方法。
		/// </summary>
		/// <param name="strKeyValue">主关键字。</param>
		/// <returns>返回DataSet类型</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.TDiagspectypeDAO entityDAO = new EntityDAO.His.Clinic.TDiagspectypeDAO(accessObj);
				// No transaction is opened for lookups; the DataSet returned by the DAO is passed
				// back as is.
				return entityDAO.FindByPrimaryKey(strKeyValue);
  			}
  			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				// Close in finally releases the connection whether the lookup succeeds or throws.
				accessObj.Close();
			}
		}
 	
		/// <summary>
		///查询门诊_标本类型字典 全部业务方法。
		/// </summary>
		/// <returns>返回DataSet类型</returns>
		public DataSet FindAll()
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.TDiagspectypeDAO entityDAO = new EntityDAO.His.Clinic.TDiagspectypeDAO(accessObj);
				// FindAll takes no filter, so its result is whatever the DAO's FindAll selects.
				return entityDAO.FindAll();
  			}
  			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				accessObj.Close();
			}
		}


		#endregion
	}
}
