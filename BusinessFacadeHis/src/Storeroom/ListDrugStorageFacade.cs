/*
 * Exposes DataSet-based insert, update and delete, primary-key lookups and list searches scoped by
 * a ykID to remote callers, forwarding each call to ListDrugStorageRules. A new rules object
 * serves each call, so no state carries over between calls. Every failure comes back as a
 * LogonException that wraps the original. FindCodexInfo is the one method that changes its result,
 * switching the DataSet to binary serialization before returning it.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// ListDrugStorageFacade 的摘要说明。
	/// </summary>
	public class ListDrugStorageFacade:MarshalByRefObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ListDrugStorageFacade()
		{
		}
		#region 插入、删除、修改一条数据
		/// <summary>
		/// 插入一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				ListDrugStorageRules rules=new ListDrugStorageRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// This is the same LogonException type as the short name used by the other
				// methods, written out with its namespace.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更改一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                ListDrugStorageRules rules = new ListDrugStorageRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ListDrugStorageRules rules=new ListDrugStorageRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion 

		#region 查询函数
		/// <summary>
		/// 主键查询 
		/// </summary>
		/// <param name="strKeyValue">String </param>
		/// <returns>DataSet </returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                ListDrugStorageRules rules = new ListDrugStorageRules();
				// A key whose static type is ArrayList binds to the overload below, not this one.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
			
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据查询条件主键查询 
		/// </summary>
		/// <param name="KeyValue">String </param>
		/// <returns>DataSet </returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			try
			{
                ListDrugStorageRules rules = new ListDrugStorageRules();
				return rules.FindByPrimaryKey( KeyValue);
			}
			catch(Exception ex)
			{
			
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取药品基本列表
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="ykID"></param>
		/// <returns></returns>
		public DataSet FindCodexInfo(string strValue,string ykID)
		{
			try
			{
                ListDrugStorageRules rules = new ListDrugStorageRules();
				// If the rules layer returns null, the next line throws, and the caller gets a
				// LogonException rather than null.
				DataSet ds = rules.FindCodexInfo(strValue,ykID);
				// Binary remoting format makes the DataSet cross the remoting boundary in binary
				// rather than XML serialization, which keeps large result sets smaller; the rows
				// themselves are unchanged.
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按自定义条件查找
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="ykID"></param>
		/// <returns></returns>
		public DataSet FindByCustom(string strValue,string ykID)
		{
			try
			{
                ListDrugStorageRules rules = new ListDrugStorageRules();
				// Returned without the binary format switch used by FindCodexInfo, so it
				// serializes in whatever format the rules layer left on it.
				return rules.FindByCustom(strValue,ykID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#region 药库药品列表查询
		/// <summary>
		/// 按药库流水号查找所有药品列表
		/// </summary>
		/// <param name="ykID"></param>
		/// <returns></returns>
		public DataSet FindALLByPharmacyID(string ykID)
		{
			try
			{
				ListDrugStorageRules rules = new ListDrugStorageRules();
				// Takes only the ykID, with no search text, unlike FindCodexInfo and FindByCustom.
				return rules.FindALLByPharmacyID(ykID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		#endregion 
	}
}
