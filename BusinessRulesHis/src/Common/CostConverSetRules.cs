/*
 * Business-layer wrapper over CostConvertSetDAO for the cost conversion settings: it lists items
 * by a query type, checks whether new entries need setting, and sets the category an item rolls up
 * to, either one item at a time, automatically, or in bulk from a DataTable. Every public method
 * creates and opens its own data access, builds a DAO on it, returns the DAO's result, and closes
 * the access in a finally block, so no connection outlives a call. Any exception from the DAO is
 * rethrown as LogonException, with the original message and the original exception as the inner
 * exception. None of these methods begins a SingleTransaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Summary description for CostConverSet.
	/// </summary>
	public class CostConverSetRules
	{
		#region 构造函数
		/// <summary>
		/// Holds no state; every method gets its own data access.
		/// </summary>
		public CostConverSetRules(){}

		#endregion

		#region 读数据库函数
		/// <summary>
		///根据参数查询费用归总设置项目
		/// </summary>
		/// <param name="QueryType">查询类型[0全部费用信息,1已设定费用信息,2自动按规则设定,3未设定费用信息]</param>
		public DataSet FindAll(int QueryType)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				EntityDAO.His.Common.CostConvertSetDAO CostConvertSetDAO = new CostConvertSetDAO(dataAccess);
				// QueryType is passed through unchecked, so the DAO decides what each value in the
				// doc comment's range of 0 to 3 selects.
				return CostConvertSetDAO.FindAll(QueryType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}

		/// <summary>
		/// 是否有新的需要设定的电子列表
		/// </summary>
		public bool GetNew(int SetType)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				EntityDAO.His.Common.CostConvertSetDAO CostConvertSetDAO = new CostConvertSetDAO(dataAccess);
				return CostConvertSetDAO.GetNew(SetType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}

		
		/// <summary>
		/// 自动按规则设定
		/// </summary>
		public bool AutoUpdateOwnType()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				EntityDAO.His.Common.CostConvertSetDAO CostConvertSetDAO = new CostConvertSetDAO(dataAccess);
				// Runs on a plainly opened connection; unlike the insert, update and delete
				// methods of the dictionary rule classes, no SingleTransaction is begun around it
				// here.
				return CostConvertSetDAO.AutoUpdateOwnType();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}
		#endregion

		#region 存储过程改变数据库
		/// <summary>
		/// 设置项目归总
		/// </summary>
		/// <param name="ItemID">项目代码</param>
		/// <param name="Type">0收费项目1非药品费用2药品费用</param>
		/// <param name="UpdateOwnType">归到的分类</param>
		public bool UpdateOwnType(string ItemID,int Type,string UpdateOwnType)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.CostConvertSetDAO CostConvertSetDAO = new CostConvertSetDAO(dataAccess);
			
				// ItemID, Type and UpdateOwnType reach the DAO unchanged; nothing here checks for
				// null, an empty string or a Type outside 0 to 2.
				return CostConvertSetDAO.UpdateOwnType(ItemID,Type,UpdateOwnType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}
		/// <summary>
		/// 批量改变分类对应规则
		/// </summary>
		public bool UpdateOwnType(DataTable dt)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.CostConvertSetDAO CostConvertSetDAO = new CostConvertSetDAO(dataAccess);
			
				// The whole table goes to the DAO in one call on one connection, and this layer
				// starts no transaction around it.
				return CostConvertSetDAO.UpdateOwnType(dt);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}
		#endregion
	}
}
