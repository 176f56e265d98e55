/*
 * Exposes create, update, delete and lookup operations on message template data held in DataSets
 * by handing each call to a freshly built MsgTemplateRules instance. No state is kept between
 * calls, so the methods can be called in any order and each runs on its own. Every method catches
 * any exception from the rules layer and rethrows it as a LogonException that keeps the original
 * message and carries the original exception as its inner exception, so callers see one exception
 * type from this layer.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;

using BusinessRules.His.ErpPad;


namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain use an instance
	/// through a proxy rather than a copy; the empty constructor leaves nothing to set up.
	/// </summary>
	public class MsgTemplateFacade:System.MarshalByRefObject
	{
		public MsgTemplateFacade()
		{
		}

		#region BaseCode
		public void insertEntity(System.Data.DataSet entityData) 
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				br.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(System.Data.DataSet entityData) 
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				br.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData) 
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				br.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				return br.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				return br.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet FindTemplateData(string pinyin)
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				return br.FindTemplateData(pinyin);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet FindAll()
		{
			try
			{
				MsgTemplateRules br = new MsgTemplateRules();
				return br.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
