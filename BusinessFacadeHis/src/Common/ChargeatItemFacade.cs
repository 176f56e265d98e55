/*
 * Exposes ChargeatItemRules through a MarshalByRefObject facade. It forwards DataSet-based insert,
 * update and delete, key lookups, a full listing, key-based deletion and an item-id lookup. Each
 * method makes a new rules object and returns its result unchanged. Every exception becomes a
 * LogonException with the same message and the original inside. No constructor is declared, so the
 * class gets the default public parameterless one.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class ChargeatItemFacade : MarshalByRefObject
    {
		public void insertEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行添加操作
				ChargeatItemRules rules = new ChargeatItemRules();	
				rules.insertEntity(entityData);
			}		
		
			catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行修改操作
				ChargeatItemRules  rules = new ChargeatItemRules();
				rules.updateEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Removal here is driven by the DataSet passed in, whereas DeleteByPrimaryKey below takes
		/// just a key value.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行删除操作
				ChargeatItemRules rules = new ChargeatItemRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try 
			{
				//查询表的信息
				ChargeatItemRules  rules = new ChargeatItemRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
				//查询表的信息
				ChargeatItemRules  rules = new ChargeatItemRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// FindAll takes no filter and returns whatever DataSet the rules produce.
		/// </summary>
		public DataSet FindAll()
		{
			try 
			{
				//查询表的信息
				ChargeatItemRules  rules = new ChargeatItemRules();
				return rules.FindAll();
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void DeleteByPrimaryKey(Object strKeyValue)
		{
			try 
			{
				//按主键删除
				ChargeatItemRules  rules = new ChargeatItemRules();
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The item id is a string, unlike the Object key taken by FindByPrimaryKey.
		/// </summary>
		public DataSet FindByItemId(string itemId)
		{
			try
			{
				//查询表的信息
				ChargeatItemRules  rules = new ChargeatItemRules();
				return rules.FindByItemId(itemId);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}

		}
	}
}
