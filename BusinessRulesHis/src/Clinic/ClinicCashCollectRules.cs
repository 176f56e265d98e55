/*
 * Wraps the clinic cash-collection DAO so that each public call runs on its own connection. Each
 * call creates an IDataAccess from DataAccessFactory, opens it, builds a fresh
 * ClinicCashCollectDAO on it, makes one DAO call and closes the connection in finally. The insert,
 * update and delete calls also begin a SingleTransaction on that connection. They commit after the
 * DAO returns and roll back on failure, while the query calls run without a transaction. Any
 * exception raised inside the try is rethrown as LogonException, carrying the original message and
 * the original exception as inner. The class holds no fields, so calls share no state and need no
 * particular order.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Clinic
{
	public class ClinicCashCollectRules
	{
		public ClinicCashCollectRules()
		{
		}
		
		/// <summary>
		/// Saves the DataSet through the DAO's insertEntity as one transaction: Commit is reached
		/// only if the DAO returns without throwing, and otherwise the catch rolls the transaction
		/// back.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			// Open and Begin sit outside the try, so an exception from either reaches the caller
			// as is rather than as LogonException, and no rollback is attempted for it.
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				// The DAO is built on the same accessObj the transaction was begun on, so its
				// writes run on that connection.
				EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				entityDAO.insertEntity(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				// Passing exp as the inner exception keeps the database error and its stack trace
				// for whoever catches LogonException.
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
				// Close runs after Commit or after Rollback, so the connection is released both
				// when the method returns and when the exception leaves it.
				accessObj.Close();   					
			}   			
		}
		
		/// <summary>
		///更新门诊_缴款单 业务方法。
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
				EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				entityDAO.updateEntity(entityData);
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
		
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				entityDAO.deleteEntity(entityData);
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
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads open a connection but no transaction; the DAO result goes back to the caller
			// directly.
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// The return value is computed before finally runs, so Close happens after the DAO
				// has produced the DataSet and the caller still receives it.
				return entityDAO.FindByPrimaryKey(strKeyValue);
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
  
		/// <summary>
		/// Overload for a key passed as an ArrayList; the list is handed to the DAO unchanged, so
		/// its order and length must suit the DAO's matching overload.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				return entityDAO.FindByPrimaryKey(KeyValue);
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
  
 
		public DataSet FindAll()
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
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
		
		public string FindMaxCollectNO()
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// Returns the DAO's string unchanged; this layer does not parse or increment it.
				return entityDAO.FindMaxCollectNO();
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
		/// <summary>
		///查询门诊_缴款单 某一时间段内记录全部业务方法。
		/// </summary>
		/// <param name="StarTime">起始时间 日期类型。</param>
		/// <param name="EndTime">截止时间 日期类型。</param>
		/// <returns>返回DataSet类型</returns>
		public DataSet FindAllByDate(DateTime StarTime, DateTime EndTime)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// StarTime and EndTime are forwarded as given with no ordering check here, so
				// range inclusivity and the case of StarTime after EndTime are left to the DAO.
				return entityDAO.FindAllByDate(StarTime,EndTime);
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
		/// <summary>
		///查询门诊_缴款单 某一时间段 某一操作员 记录全部业务方法。
		/// </summary>
		/// <param name="Operatorid">操作员 字符串。</param>
		/// <param name="StarTime">起始时间 日期类型。</param>
		/// <param name="EndTime">截止时间 日期类型。</param>
		/// <returns>返回DataSet类型</returns>
		public DataSet FindDetail(string Operatorid, DateTime StarTime, DateTime EndTime)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// Narrows the date-range query to one operator; Operatorid is passed through
				// without trimming or a null check.
				return entityDAO.FindDetail(Operatorid,StarTime,EndTime);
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
		/// <summary>
		///查询门诊_缴款单 某一操作员的记录全部业务方法。
		/// </summary>
		/// <param name="Operatorid">操作员 字符串。</param>
		/// <returns>返回DataSet类型</returns>
		public DataSet FindByOperatorid(string Operatorid)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				return entityDAO.FindByOperatorid(Operatorid);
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
		public string FindOperationFirstTime(string operatorID)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// The first-time value comes back as a string, not a DateTime, exactly as the DAO
				// produces it.
				return entityDAO.FindOperationFirstTime(operatorID);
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

		public DataSet FindAllTime(string opetatorID, int num)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// num is forwarded unchanged; this method applies no range check to it.
				return entityDAO.FindAllTime(opetatorID, num);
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
		//验证交接班时间中是否有没结算的发票
		public bool IsHaveRecord(string operatorID,DateTime startTime,DateTime endTime)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Clinic.ClinicCashCollectDAO entityDAO = new EntityDAO.His.Clinic.ClinicCashCollectDAO(accessObj);
				// The bool comes straight from the DAO; a DAO error surfaces as LogonException
				// rather than as false.
				return entityDAO.IsHaveRecord(operatorID,startTime,endTime);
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
	}
}
