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
				ChargeatItemRules myaction = new ChargeatItemRules();	
				myaction.insertEntity(entityData);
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
				ChargeatItemRules  myaction = new ChargeatItemRules();
				myaction.updateEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行删除操作
				ChargeatItemRules myaction = new ChargeatItemRules();
				myaction.deleteEntity(entityData);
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
				ChargeatItemRules  myaction = new ChargeatItemRules();
				return myaction.FindByPrimaryKey(strKeyValue);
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
				ChargeatItemRules  myaction = new ChargeatItemRules();
				return myaction.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll()
		{
			try 
			{
				//查询表的信息
				ChargeatItemRules  myaction = new ChargeatItemRules();
				return myaction.FindAll();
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
				ChargeatItemRules  myaction = new ChargeatItemRules();
				myaction.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByItemId(string itemId)
		{
			try
			{
				//查询表的信息
				ChargeatItemRules  myaction = new ChargeatItemRules();
				return myaction.FindByItemId(itemId);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}

		}
	}
}
