/*
 * Serves MedordOffice records to remote callers by handing every request to MedordOfficeRules.
 * Writes take a DataSet. Reads select by primary key, by office ID, by order ID with or without an
 * extra condition, and by subcategory, each returning the rules layer's DataSet untouched. A new
 * rules object is made inside the try of every method, and any exception leaves as LogonException
 * with the message and inner exception preserved. Only System and System.Data are imported, so the
 * rules and exception types are written with full namespaces.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// MedordOfficeFacade 的摘要说明。
	/// </summary>
	public class MedordOfficeFacade : MarshalByRefObject
	{
		/// <summary>
		/// 构造函数。
		/// </summary>
		public MedordOfficeFacade()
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
				// Any failure in the insert is rethrown as LogonException; callers needing the
				// original type read InnerException.
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// 获得数据及信息
				rulesMedordOffice.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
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
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// 获得数据及信息
				rulesMedordOffice.updateEntity(entityData);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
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
				// Delete goes through the same create, call and rewrap steps as insert and update,
				// with no check on the DataSet first.
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// 获得数据及信息
				rulesMedordOffice.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键查询医嘱执行科室表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// 创建实例
			try
			{
				// 获得结果集
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// The static type decides the overload: a key typed object or string comes here,
				// while an ArrayList-typed key goes to the next method.
				return rulesMedordOffice.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键查询医嘱执行科室表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				// 获得结果集
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// The list is forwarded unchanged; its count and element order are interpreted by
				// MedordOfficeRules.
				return rulesMedordOffice.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
		/// 根据科室ID查询医嘱执行科室表，得到的结果集作为返回值。
		/// </summary>
        public DataSet FindAllByOfficeID(string EXECOFFICEID)
        {
            try
            {
                // 获得结果集
                BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
                // EXECOFFICEID is passed as given; a null or empty ID is not caught here.
                return rulesMedordOffice.FindAllByOfficeID(EXECOFFICEID);
            }
            catch (Exception e)
            {
                // 出现异常，记录异常内容并传递。
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

		/// <summary>
		/// 根据医嘱Id和执行科室表的查询条件查询医嘱执行科室表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindMedOrdExeOffice(string medOrdID,string contion)
		{
			try
			{
				// 获得结果集
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// Both arguments go through unchanged and in the same order; contion is an extra
				// condition whose format is defined by the rules layer, and null or empty is not
				// checked here.
				return rulesMedordOffice.FindMedOrdExeOffice(medOrdID,contion);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据医嘱Id查询医嘱执行科室表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindMedordOffice(string MEDORDID)
		{
			try
			{
				// 获得结果集
				BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
				// Looks up by order ID like FindMedOrdExeOffice but takes no extra condition, and
				// goes through a separate rules method.
				return rulesMedordOffice.FindMedordOffice(MEDORDID);
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
        
        /// <summary>
        /// 根据子科室ID查询医嘱执行科室表
        /// </summary>
        /// <param name="Subcategory"></param>
        /// <returns></returns>
        public DataSet FindOfficeBySubcategory(string Subcategory)
        {
            try
            {
                // 获得结果集
                BusinessRules.His.Common.MedordOfficeRules rulesMedordOffice = new BusinessRules.His.Common.MedordOfficeRules();
                // Subcategory is forwarded as is; the rows that match are chosen by
                // FindOfficeBySubcategory in the rules layer.
                return rulesMedordOffice.FindOfficeBySubcategory(Subcategory);
            }
            catch (Exception e)
            {
                // 出现异常，记录异常内容并传递
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	}
}
