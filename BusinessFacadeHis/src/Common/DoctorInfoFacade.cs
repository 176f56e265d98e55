/*
 * Forwards doctor information operations to DoctorInfoRules, building a new rules object for each
 * call and returning its result unchanged. Besides the single-DataSet record operations, there is
 * a lookup by user identifier and an insert that takes user data and doctor data together. Any
 * exception is rethrown as a Sylatro.ExceptionManagement.LogonException with the original message
 * and the original as inner exception. There are no fields, so calls need no order, and
 * MarshalByRefObject permits by-reference remote use.
 */
using System;
using System.Data;
using System.Collections;

using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// DoctorInfoFacade 的摘要说明。
	/// </summary>
	public class DoctorInfoFacade:MarshalByRefObject
	{
		public DoctorInfoFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				// Overloaded with the two-DataSet insertEntity below; a call with one DataSet
				// binds here.
				rules.insertEntity(entityData);
			}

			catch (Exception  exc) 
			{
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///更改一条记录 返回 操作结果
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				rules.updateEntity(entityData);
			}

			catch (Exception exc) 
			{
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///删除一条记录 返回 操作结果
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				rules.deleteEntity(entityData);
			}

			catch (Exception exc) 
			{
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
				
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				// A key typed as ArrayList binds to the next overload at compile time, and
				// anything else binds here.
				return rules.FindByPrimaryKey(strKeyValue);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
		
			}
		}
		///<summary>
		///根据 主键 查询所记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				return  rules.FindByPrimaryKey(KeyValue);
			}

			catch (Exception exc) 
			{
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
				
			}
		}

		///<summary>
		///根据UserID所记录 返回 操作结果
		///</summary>
		public DataSet FindByUserID(string UserID)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				// UserID is forwarded as is, with no trimming or null check in this layer.
				return rules.FindByUserID(UserID);
			}
			catch (Exception exc) 
			{
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
				
			}


		}

		/// <summary>
		/// 向Users表和DoctorInfo表中插入数据
		/// </summary>
		/// <param name="usersData"></param>
		/// <param name="doctorInfoData"></param>
		public void insertEntity(DataSet usersData,DataSet doctorInfoData)
		{
			try
			{
				DoctorInfoRules rules = new DoctorInfoRules();
				// Both DataSets go to the rules layer in a single call, so whether the two inserts
				// succeed or fail together is decided there, not here.
				rules.insertEntity(usersData,doctorInfoData);
			}

			catch (Exception  exc) 
			{
                // A failure in either insert reaches the caller as one LogonException, with no
                // sign of which DataSet caused it.
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

	}
}
