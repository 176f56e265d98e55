/*
 * Passes operator data-permission operations to DataPrivRules, building one new rules object per
 * call and returning its result as is. Apart from the usual record operations, two lookups take an
 * operator and a permission, one by identifier and returning an int, the other by name and
 * returning a DataSet. Any exception is rethrown as a Sylatro.ExceptionManagement.LogonException
 * with the original message and the original as inner exception. The class has no fields, and it
 * derives from MarshalByRefObject for by-reference remote use.
 */
using System;
using System.Data;
using System.Collections;

using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	///<summary>
	///About：操作员数据权限业务外观
	///</summary>
	public class DataPrivFacade : MarshalByRefObject
	{
		public DataPrivFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				DataPrivRules rules = new DataPrivRules();
				// No validation happens in the facade, so checks on the DataSet's rows are left to
				// DataPrivRules.
				rules.insertEntity(entityData);
			}

			catch (Exception  exc) {
				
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
				DataPrivRules rules = new DataPrivRules();
				rules.updateEntity(entityData);
			}

			catch (Exception exc) {
				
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
				DataPrivRules rules = new DataPrivRules();
				rules.deleteEntity(entityData);
			}

			catch (Exception exc) {
				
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
				DataPrivRules rules = new DataPrivRules();
				// An argument typed as ArrayList binds to the next overload at compile time, and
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
				DataPrivRules rules = new DataPrivRules();
				return  rules.FindByPrimaryKey(KeyValue);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///查询所有记录 返回 操作结果
		///</summary>
		public DataSet FindAll()
		{
			try
			{
				DataPrivRules rules = new DataPrivRules();
				// No filter is applied in this layer, so the DataSet holds whatever the rules
				// layer returns for all records.
				return  rules.FindAll();
			}
			catch (Exception exc) {
				
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///根据 操作员工号 用户类型标识 查询操作员权限
		///</summary>
		public int QueryDataPrivID(string strOperator,string strPrivid)
		{
			try
			{
				DataPrivRules rules = new DataPrivRules();
				// The int is returned exactly as the rules layer gives it, and this facade gives
				// no meaning of its own to any value, zero included.
				return  rules.QueryDataPrivID(strOperator,strPrivid);
			}
			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 操作员工号 用户类型标识 查询操作员权限
		///</summary>
		public DataSet QueryDataPrivByPrivName(string strOperator,string strPrivName)
		{
			try
			{
				DataPrivRules rules = new DataPrivRules();
				// Takes the same operator argument as QueryDataPrivID but names the permission
				// instead of giving its identifier, and returns a DataSet rather than one number.
				return  rules.QueryDataPrivByPrivName(strOperator,strPrivName);
			}
			catch (Exception exc) {
				
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

	}
}
