using System;
using System.Data;
using BusinessRules.His.Performance;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// Only insertEntity uses BonusObjectRules. The update, delete and find methods below go to
	/// ExpressionRules, so they act on whatever ExpressionRules stores.
	/// </summary>
	public class BonusObjectFacade: MarshalByRefObject
	{
		public BonusObjectFacade()
		{
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				BonusObjRoles.insertEntity(entityData); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
 
		public void updateEntity(DataSet entityData)
		{
			try
			{
				ExpressionRules dictRoles = new ExpressionRules();
				dictRoles.updateEntity(entityData); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ExpressionRules dictRoles = new ExpressionRules();
				dictRoles.deleteEntity(entityData); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ExpressionRules dictRoles = new ExpressionRules();
				return dictRoles.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				ExpressionRules dictRoles = new ExpressionRules();
				// The ArrayList is cast to object, so it reaches the single-key
				// FindByPrimaryKey(object) of ExpressionRules, not a composite-key overload.
				return dictRoles.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
		//===============================================
		/// <summary>
		/// 查询已录入既定奖惩项目
		/// </summary>
		/// <param name="BonusType">1:院级报表 2:科室报表 3:个人评分表</param>
		/// <param name="ObjectID">院级为0;科室为科室代码;个人为员工工号</param>
		/// <returns></returns>
		public DataSet GetBonusObjectInfoByObjectID(int BonusType,string ObjectID)
		{
            try
            {
                BonusObjectRules rules = new BonusObjectRules();
                return rules.GetBonusObjectInfoByObjectID(BonusType, ObjectID);
            }
            catch (Exception ex)
            {
                LogonException Fac = new LogonException(ex.Message, ex);
                throw Fac;
            }
		}

		/// <summary>
		/// 获取账单显示样式(后台使用)
		/// </summary>
		/// <param name="BonusType"></param>
		/// <param name="ObjectID"></param>
		/// <returns></returns>
		public DataSet GetFormsTitleInfo(int BonusType,string ObjectID)
		{
            try
            {
                BonusObjectRules rules = new BonusObjectRules();
                return rules.GetFormsTitleInfo(BonusType, ObjectID);
            }
            catch (Exception ex)
            {
                LogonException Fac = new LogonException(ex.Message, ex);
                throw Fac;
            }
		}
	}
}
