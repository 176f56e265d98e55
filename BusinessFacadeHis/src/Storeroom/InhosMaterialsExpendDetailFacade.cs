using System;
using System.Data;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;
using System.Collections;


namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// Summary description for InhosMaterialsExpendDetailFacade.
	/// </summary>
	public class InhosMaterialsExpendDetailFacade : MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public InhosMaterialsExpendDetailFacade()
		{
		}
		
		///   <summary>
		///		Insert a InhosMaterialsExpendDetail into DB
		///		插入InhosMaterialsExpendDetail到DB
		///   </summary>
		///		<parameters>
		///		<param name="entityData">a InhosMaterialsExpendDetail entity to be inserted into DB</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				entityRules.insertEntity(entityData);
			}	
			catch(Exception e)
			{
				//对LogonException异常的管理
				throw new LogonException(e.Message, e);
			}
		}
		
		///   <summary>
		///		Update a InhosMaterialsExpendDetail from DB
		///		更新一条InhosMaterialsExpendDetail的DB 
		///   </summary>
		///		<parameters>
		///		<param name="entityData">a InhosMaterialsExpendDetail entity to be updated</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				entityRules.updateEntity(entityData);
			}	
			catch(Exception e)
			{
				
				throw new LogonException(e.Message, e);
			}
		}

		
		
		
		///   <summary>
		///		Delete an InhosMaterialsExpendDetail from DB
		///		删除一条InhosMaterialsExpendDetail从DB
		///   </summary>
		///		<parameters>
		///		<param name="entityData">an InhosMaterialsExpendDetail entity to be deleteed</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				entityRules.deleteEntity(entityData);
			}	
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		
		///   <summary>
		///		Find an InhosMaterialsExpendDetail by id from DB
		///		发现一个InhosMaterialsExpendDetail用ID从DB
		///   </summary>
		///		<parameters>
		///		<param name="strKeyValue">the Id of InhosMaterialsExpendDetail</param>      
		///		</parameters>
		///<returns>返回结果集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.FindByPrimaryKey(strKeyValue);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 向数据库查询数据(多件)
		/// </summary>
		/// <param name="KeyValue">查询数据条件</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// The ArrayList overload looks up several keys in one call; the contents and how they
			// are matched are up to the rules layer.
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.FindByPrimaryKey(KeyValue);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 通过部门ID和日期查找
		/// </summary>
		/// <param name="OfficeID">部门ID</param>
		/// <param name="StartTime">开始日期</param>
		/// <param name="EndTime">结束日期</param>
		/// <returns>返回结果集</returns>
		public DataSet FindbyOfficeIDandDate(string OfficeID,DateTime StartTime,DateTime EndTime)
		{
			// StartTime and EndTime are value DateTimes, so null is impossible here; whether the
			// ends are inclusive is decided by the rules layer.
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.FindbyOfficeIDandDate(OfficeID,StartTime,EndTime);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 通过部门ID查找
		/// </summary>
		/// <param name="OfficeID">部门</param>
		/// <returns>返回结果集</returns>
		public DataSet FindByOffice(string OfficeID)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.FindByOffice(OfficeID);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 向数据库查询数据
		/// </summary>
		/// <param name="strValue">数据查询条件</param>
		/// <returns></returns>
		public DataSet Get_LeechdomInfo(string drugstoreid,string strValue,bool IsAccount)
		{
			// The IsAccount flag distinguishes this from the two-argument overload below, which
			// leaves the choice to the rules layer.
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.Get_LeechdomInfo(drugstoreid,strValue,IsAccount);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public DataSet Get_LeechdomInfo(string drugstoreid,string strValue)
		{
			try
			{
				InhosMaterialsExpendDetailRules entityRules = new InhosMaterialsExpendDetailRules();
				return entityRules.Get_LeechdomInfo(drugstoreid,strValue);
			}			
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

	}
}
