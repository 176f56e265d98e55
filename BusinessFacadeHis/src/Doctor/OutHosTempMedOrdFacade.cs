/*
 * Hands DataSet insert, update, delete and lookup calls for these order records to a newly created
 * OutHosTempMedOrdRules object and returns its result unchanged. The facade has no fields, so
 * calls are independent and need no set order. Every method rethrows any exception as
 * LogonException with the original message and inner exception.
 */
namespace BusinessFacade.His.Doctor
{
	using System;
	using System.Data;
	using System.Collections;
	using Sylatro.ExceptionManagement;
	/// <summary>
	/// OutHosTempMedOrdFacade 的摘要说明
	/// </summary>
	public class OutHosTempMedOrdFacade : System.MarshalByRefObject
	{
		
		/// <summary>
		/// Empty constructor; with no fields there is nothing to set up before a call.
		/// </summary>
		public OutHosTempMedOrdFacade()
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
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		public void updateEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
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
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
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
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
				// Takes several key values in an ArrayList, and the list is forwarded as given to
				// the matching rules overload.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据病人ID查找出他退药的记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindAllByInHosID(string InHosID)
		{
			/// 入口
			try
			{
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
				// Queries by InHosID alone. The string is passed through, so a null or empty ID
				// reaches the rules layer as is.
				return rule.FindAllByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据病人ID查找出他退药的记录FindAllByInHosID(string InHosID,int CurrentInHosMark)
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindAllByInHosID(string InHosID,int CurrentInHosMark)
		{
			/// 入口
			try
			{
				BusinessRules.His.Doctor.OutHosTempMedOrdRules rule = new BusinessRules.His.Doctor.OutHosTempMedOrdRules();
				// Adds CurrentInHosMark to the InHosID query. The int goes through unchanged to
				// the rules overload that takes both values.
				return rule.FindAllByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception ex)
			{
				// Both FindAllByInHosID overloads fail the same way: LogonException, with the
				// rules error as inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
