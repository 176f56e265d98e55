using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// 消毒费统计业务层类
	/// </summary>
	public class DesinfectionFeeFacade : MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DesinfectionFeeFacade()
		{
		}

		/// <summary>
		/// Inserts a new Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
			// Same wrapping pattern as the other facades: a new rules instance per call, and every
			// exception is rethrown as LogonException with the original as inner.
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules
					= new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Updates an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules
					= new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Deletes an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules
					= new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				// The key object is forwarded unchanged, so null handling and type checks belong
				// to the rules layer.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a set of record.
		/// </summary>
		/// <param name="KeyValue">The keys identifying the records.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				// The key list is passed through without checks. An empty list gets no special
				// handling here.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds all the record.
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				return rules.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by key without a DataSet. Any failure is turned into LogonException like the
		/// other methods.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				rules.DeleteByPrimaryKey( strKeyValue );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 按部门统计消毒情况
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="officeID"></param>
		/// <param name="storeroomid"></param>
		/// <returns></returns>
		public DataSet FindDesinfectionFeeStat(string startTime,string endTime,string officeID,string storeroomid)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				// Start and end times are strings and are not parsed or validated here, so their
				// format must match what the rules layer expects.
				return rules.FindDesinfectionFeeStat(startTime,endTime,officeID,storeroomid);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 按项目统计所有导出消耗品
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="officeID"></param>
		/// <param name="storeroomid"></param>
		/// <returns></returns>
		public DataSet FindDesinfectionFeeDetailStat(string startTime,string endTime,string officeID,string storeroomid)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionFeeRules rules =
					new BusinessRules.His.ProvideService.DesinfectionFeeRules();
				// Takes the same four string filters as FindDesinfectionFeeStat, so callers can
				// fetch the per-item detail for the same range as the department summary.
				return rules.FindDesinfectionFeeDetailStat(startTime,endTime,officeID,storeroomid);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
	}
}
