/*
 * Passes insert, update, delete and lookup requests for DataSet data straight to a newly created
 * SocietyRelationRules object and returns its result unchanged. No fields are kept, so calls share
 * no state and need no set order. Any failure is rethrown as LogonException with the same message
 * and the original as inner exception.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;

	/// <summary>
	/// SocietyRelationFacade 的摘要说明
	/// </summary>
	public class SocietyRelationFacade : System.MarshalByRefObject
	{
		
		public SocietyRelationFacade()
		{
		}
		/// <summary>
		/// 外部方法
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				// A fresh rules object per call means nothing carries over between calls. Creating
				// it inside the try means a failing constructor is also wrapped.
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Callers only ever see LogonException from this method; the rules layer's own
				// exception stays reachable through InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}


		public void updateEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				// The untyped key goes through unchanged, and whatever DataSet the rules object
				// returns is handed back as is.
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查找所有记录
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 查找所有记录
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllNameByDistinct()
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.SocietyRelationRules rule = new BusinessRules.His.Common.SocietyRelationRules();
				return rule.FindAllNameByDistinct();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

	}
	
}
