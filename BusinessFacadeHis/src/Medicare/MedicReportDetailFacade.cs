/*
 * Passes insert, update, delete and key lookups for medical-insurance batch records through to
 * BusinessRules.His.Medicare.MedicReportDetailRules. Each call builds its own rules object, so no
 * state is shared between calls. Any failure is rethrown as LogonException with the original as
 * inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// MarshalByRefObject lets remote or cross-domain callers use this facade through a proxy.
	/// </summary>
	public class MedicReportDetailFacade: System.MarshalByRefObject
	{
		public MedicReportDetailFacade()
		{
		}

		/// <summary>
		/// 新建医保批次记录
		/// </summary>
		/// <param name="entityData">医保批次记录</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MedicReportDetailRules entityRules= new BusinessRules.His.Medicare.MedicReportDetailRules();
				entityRules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新医保批次记录
		/// </summary>
		/// <param name="entityData">医保批次记录</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MedicReportDetailRules entityRules= new BusinessRules.His.Medicare.MedicReportDetailRules();
				entityRules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除医保批次记录
		/// </summary>
		/// <param name="entityData">医保批次记录</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MedicReportDetailRules entityRules= new BusinessRules.His.Medicare.MedicReportDetailRules();
				entityRules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键获取实体表以轧数据
		/// </summary>
		/// <param name="strKeyValue">记录主键</param>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.MedicReportDetailRules entityRules= new BusinessRules.His.Medicare.MedicReportDetailRules();
				// The object-typed key is forwarded without inspection, so null or an unexpected
				// type is handled, or rejected, by the rules layer.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 通过报表主键批次号获取实体表以轧数据
		/// </summary>
		/// <param name="KeyValue"> 批次号</param>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.MedicReportDetailRules entityRules= new BusinessRules.His.Medicare.MedicReportDetailRules();
				// The overload is chosen at compile time: an ArrayList of batch numbers binds here
				// only when its static type is ArrayList. The same list held in an object variable
				// would bind to the object-key overload above.
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
