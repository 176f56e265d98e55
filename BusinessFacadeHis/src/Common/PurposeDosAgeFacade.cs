/*
 * Forwards DataSet-based create, update and delete, along with key and dosage lookups, to
 * PurposeDosAgeRules. Each call creates a rules object, hands over its argument untouched and
 * returns what the rules layer produces, so the facade adds no logic of its own. As a
 * MarshalByRefObject it can be used by reference from another application domain. The lookups run
 * in two directions: from a DosAgeNo to purpose data, returned as a String or as a DataSet, and
 * from a PurDosNo back to DosAge data. Every exception is turned into a LogonException that keeps
 * the original message and inner exception.
 */
using System;
using System.Data;

using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 诊疗项目目录 数据操作服务接口
	/// </summary>
	public class PurposeDosAgeFacade: MarshalByRefObject
	{
		/// <summary>
		/// No setup is needed, because each method creates the rules object it uses.
		/// </summary>
		public PurposeDosAgeFacade()
		{}
		/// <summary>
		/// 增加诊疗项目目录信息
		/// </summary>
		/// <param name="entityData">诊疗项目目录实体</param>
		public void insertEntity(DataSet entityData)
		{
			try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                iRules.insertEntity(entityData);
            }
			catch(Exception ex)
			{
                // After wrapping, callers cannot tell insert failures apart by exception type and
                // must read InnerException to find the original cause.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 编辑诊疗项目目录信息
		/// </summary>
		/// <param name="entityData">诊疗项目目录实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                iRules.updateEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}
		/// <summary>
		/// 删除诊疗项目目录信息
		/// </summary>
		/// <param name="entityData">待删除的诊疗项目目录实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                iRules.deleteEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}        

		/// <summary>
		/// 获取诊疗项目目录信息.（仅包含主键属性）
		/// </summary>
		/// <param name="strKeyValue">用主键索引</param>
		/// <returns>诊疗项目目录实体</returns>
		/// <!--MethodFlag=SFG230002706-->
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                // The key is passed as Object without checks, so handling of null or an unexpected
                // type is left to the rules layer.
                return iRules.FindByPrimaryKey(strKeyValue);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取诊疗项目目录信息.（多主键定义时，才调用此重载方法）
		/// </summary>
		/// <param name="KeyValue">用主键索引</param>
		/// <returns>诊疗项目目录实体</returns>
		/// <!--MethodFlag=SFG230009605-->
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                // In this multi-key overload the ArrayList goes through unchanged, with its values
                // in whatever order the caller put them.
                return iRules.FindByPrimaryKey(KeyValue);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		

        /// <summary>
        /// 获取所有诊疗项目目录信息.
        /// </summary>
        /// <returns>诊疗项目目录实体</returns>
        public DataSet FindAll()
        {
            try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                return iRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据给药方法代码获取用药目的
        /// </summary>
        /// <param name="DosAgeNo">给药方法</param>
        /// <returns>用药目的</returns>
        public String GetPurDosAgeByDosNo(String DosAgeNo)
        {
            try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                // This is the only method here that returns a String rather than a DataSet;
                // whatever string the rules layer returns, null included, reaches the caller
                // unchanged.
                return iRules.GetPurDosAgeByDosNo(DosAgeNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据给药方法代码获取用药目的
        /// </summary>
        /// <param name="DosAgeNo">给药方法</param>
        /// <returns>用药目的</returns>
        public DataSet FindAllByDosNo(String DosAgeNo)
        {
            try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                // It takes the same DosAgeNo input as GetPurDosAgeByDosNo, but the rules result
                // comes back as a DataSet instead of a single String.
                return iRules.FindAllByDosNo(DosAgeNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过用药目的代码获取除外用药途径
        /// </summary>
        /// <param name="PurDosNo">用药目的</param>
        /// <returns>除外用药途径</returns>
        public DataSet FindDosAgeNoByPurDosNo(String PurDosNo)
        {
            try
            {
                PurposeDosAgeRules iRules = new PurposeDosAgeRules();
                // This lookup runs in the reverse direction, from a PurDosNo to DosAge data, and
                // the input is not checked before it is forwarded.
                return iRules.FindDosAgeNoByPurDosNo(PurDosNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
    

}
