/*
 * Exposes bonus-object data operations to remote callers by passing each call to a new
 * BonusObjectRules instance and returning its result unchanged. Each method builds its own rules
 * object, so no state is shared between calls and no call order is required. Any exception from
 * the rules layer is rethrown as LogonException with the same message and the original as inner
 * exception, so callers handle one exception type.
 */
using System;
using System.Data;
using BusinessRules.His.Performance;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// The insert, update, delete and find methods below go to BonusObjectRules,
	/// so they act on whatever BonusObjectRules stores.
	/// </summary>
	public class BonusObjectFacade: MarshalByRefObject
	{
		/// <summary>
		/// The facade holds no fields, so the empty constructor leaves nothing to set up before a
		/// remoting client calls any method.
		/// </summary>
		public BonusObjectFacade()
		{
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// A fresh rules object per call keeps each remote call independent of earlier
				// ones.
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				BonusObjRoles.insertEntity(entityData); 
			}
			catch(Exception saveData)
			{
				// The original exception rides along as InnerException, so its type and stack
				// trace stay available to whoever logs the wrapper.
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
 
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				BonusObjRoles.updateEntity(entityData); 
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
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				BonusObjRoles.deleteEntity(entityData); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}

		/// <summary>
		/// The key is forwarded untouched, with no null or type check here, so a bad key fails only
		/// in the rules layer and comes back wrapped.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				return BonusObjRoles.FindByPrimaryKey(strKeyValue);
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
				BonusObjectRules BonusObjRoles = new BonusObjectRules();
				// BonusObjectRules has only FindByPrimaryKey(object), so the ArrayList is passed
				// to it as one key value.
				return BonusObjRoles.FindByPrimaryKey(KeyValue);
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
            // Nothing here checks that BonusType is 1, 2 or 3 or that ObjectID fits that type, so
            // a mismatch shows up only as an error from the rules layer.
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
            // The same unchecked pair is forwarded, and the returned DataSet comes straight from
            // the rules layer.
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
