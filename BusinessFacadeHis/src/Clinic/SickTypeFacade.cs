/*
 * Gives callers insert, update, delete and lookup access to sick-type records held in DataSets.
 * Each call goes to a SickTypeRules object created just for that call. The class has no fields, so
 * calls share no state at this layer and need no particular order. Deriving from
 * MarshalByRefObject lets a caller in another application domain use an instance by reference.
 * Every method turns any failure into a LogonException that carries the original message and keeps
 * the original exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;


namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// SickType Class 病种表操作类。
	/// </summary>
	public class SickTypeFacade:MarshalByRefObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public SickTypeFacade()
		{
		}
		/// <summary>
		/// 创建实体表中的一条新记录。
		/// </summary>
		/// <param name="entityData">用于对实体表创建新记录的数据集。</param>
		public void  insertEntity(DataSet entityData)
		{
			try
			{
				// The rules object is constructed inside the try, so a failure in its constructor
				// is wrapped the same way as a failure in the call itself.
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();

				rules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改实体表中的一条记录。
		/// </summary>
		/// <param name="entityData">用于修改实体表中的一条记录的数据集。</param>
		public void  updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();
	
				rules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除实体表中的一条记录。
		/// </summary>
		/// <param name="entityData">用于删除一条实体记录的数据集。</param>
	    public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();
	
				rules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据元数据表的键值查找元数据表的记录。
		/// </summary>
		/// <param name="strKeyValue">作为元数据表查询条件的键值。</param>
		/// <returns>含查询到的元数据表记录的数据集。</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();
	
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据键值对象数组查询符合条件的记录。
		/// </summary>
		/// <param name="KeyValue">包含键值对象的数组。</param>
		/// <returns>含查询到的记录的数据集。</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Overload choice is fixed at compile time. An ArrayList argument, or a bare null
			// literal, binds to this overload, while an ArrayList held in a variable typed object
			// goes to the single-key version instead.
			try
			{
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();

				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据条件查询数据表中的所有数据记录。
		/// </summary>
		/// <returns>含所有记录的数据集。</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Clinic.SickTypeRules rules = new BusinessRules.His.Clinic.SickTypeRules();
	
				return rules.FindAll();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException (ex.Message,ex);
			}
		}
	}
}
