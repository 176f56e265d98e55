/*
 * Connects remote callers to MedicineClassRules. Writes pass a DataSet down, queries pass a
 * DataSet back, and GetClassIdByMedicineclass returns a single code string. Each method builds a
 * fresh rules object inside its try block. So both a constructor failure and a failure in the call
 * itself come back as LogonException, carrying the original message and exception. No state is
 * kept in the facade between calls.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///  物资类别
	/// </summary>
	public class MedicineClassFacade : MarshalByRefObject
	{
		public MedicineClassFacade()
		{
		}
		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void insertEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				// The DataSet goes to the rules layer as given; the facade checks neither for null
				// nor for empty tables.
				BusinessRules.His.Common.MedicineClassRules rulesMedicineClass = new BusinessRules.His.Common.MedicineClassRules() ;
				// 获得数据及信息
				rulesMedicineClass.insertEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 更新记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void updateEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.MedicineClassRules rulesMedicineClass = new BusinessRules.His.Common.MedicineClassRules() ;
				// 获得数据及信息				
				rulesMedicineClass.updateEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void deleteEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				// Deletion follows the same path as insert and update: fresh rules object, direct
				// call, and any failure rewrapped.
				BusinessRules.His.Common.MedicineClassRules rulesMedicineClass = new BusinessRules.His.Common.MedicineClassRules() ;
				// 获得数据及信息				
				rulesMedicineClass.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键查询物资类别表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{		
			// 创建实例
			try
			{
				// Reached when the key's static type is not ArrayList, for example a single code
				// string; the rules layer decides how it is matched.
				BusinessRules.His.Common.MedicineClassRules rulesMedOrdClassify = new BusinessRules.His.Common.MedicineClassRules();
				// 获得结果集
				return rulesMedOrdClassify.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据物资类类别名称找出物资类类别编码。
        /// </summary>
		public string  GetClassIdByMedicineclass(string medicineclass)
		{		
			// 创建实例
			try
			{
				// Delegates to the rules method of the same name; the string returned, including
				// for a name that matches nothing, is exactly what that method produces.
				BusinessRules.His.Common.MedicineClassRules rulesMedOrdClassify = new BusinessRules.His.Common.MedicineClassRules();
				// 获得结果集
				return rulesMedOrdClassify.GetClassIdByMedicineclass(medicineclass);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据主键查询物资类别表，得到的为物资类别类，得到的结果集作为返回值。
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns>执行结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// 创建实例
			try
			{
				// Reached only for an ArrayList-typed argument; FindByPrimaryKey((object)list)
				// would go to the object overload instead.
				BusinessRules.His.Common.MedicineClassRules rulesMedOrdClassify = new BusinessRules.His.Common.MedicineClassRules();
				// 获得结果集
				return rulesMedOrdClassify.FindByPrimaryKey(KeyValue);

			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		
		}
		/// <summary>
		/// 查询物资类别表的中所有物资类别
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			// 创建实例
			try
			{
				// Returns all rows from MedicineClassRules.FindAll; no sorting or filtering is
				// added here.
				BusinessRules.His.Common.MedicineClassRules rulesMedOrdClassify = new BusinessRules.His.Common.MedicineClassRules();
				// 获得结果集
				return rulesMedOrdClassify.FindAll();
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// 查询物资类别表的中所有物资项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindMaterialAll()
        {
                // 创建实例
                try
                {
                    // Calls FindMaterialAll, a different rules method from FindAll, so the facade
                    // offers two separate full reads whose difference lies in MedicineClassRules.
                    BusinessRules.His.Common.MedicineClassRules rulesMedOrdClassify = new BusinessRules.His.Common.MedicineClassRules();
                    // 获得结果集
                    return rulesMedOrdClassify.FindMaterialAll();
                }

                catch (Exception e)
                {
                    // 出现异常，记录异常内容并传递。
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
        }

    }
}
