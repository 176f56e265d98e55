/*
 * Gives callers DataSet-based insert, update and delete, plus lookups by key and by InhosID, all
 * carried out by SickIntoDeathRules. Each method builds its own rules instance, forwards its
 * argument and returns the result without changing it. MarshalByRefObject lets another application
 * domain use the facade through a proxy, and because there are no fields, calls share no state.
 * Every exception leaves the facade as a LogonException wrapping the original.
 */
using System;
using System.Collections;
using System.Data;

using IBusinessRules.His.Doctor;
using BusinessRules.His.Doctor;
using EntityData.His.Doctor;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// 生命データ 数据操作服务接口
	/// </summary>
    public class SickIntoDeathFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty, and nothing is kept for later calls.
		/// </summary>
		public SickIntoDeathFacade()
		{}
		/// <summary>
		/// 增加生命データ信息
		/// </summary>
		/// <param name="entityData">生命データ实体</param>
		public void insertEntity(DataSet entityData)
		{
            // The try also covers the creation of SickIntoDeathRules, so construction errors are
            // wrapped just like insert errors.
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                iRules.insertEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 编辑生命データ信息
		/// </summary>
		/// <param name="entityData">生命データ实体</param>
		public void updateEntity(DataSet entityData)
		{
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                iRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original update exception survives only as InnerException, so a caller who
                // needs its type must look there.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }			
		}
		/// <summary>
		/// 删除生命データ信息
		/// </summary>
		/// <param name="entityData">待删除的生命データ实体</param>
		public void deleteEntity(DataSet entityData)
		{
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                iRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }			
		}        

		/// <summary>
		/// 获取生命データ信息.（仅包含主键属性）
		/// </summary>
		/// <param name="strKeyValue">用主键索引</param>
		/// <returns>生命データ实体</returns>
		/// <!--MethodFlag=SFG230002706-->
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                // This is the single-key lookup; the key is typed object and is not checked before
                // it is forwarded.
                return iRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// 获取生命データ信息.（多主键定义时，才调用此重载方法）
		/// </summary>
		/// <param name="KeyValue">用主键索引</param>
		/// <returns>生命データ实体</returns>
		/// <!--MethodFlag=SFG230009605-->
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                // The ArrayList of key values is forwarded without any check on its length or
                // order.
                return iRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}
                
        /// <summary>
        /// 取得某個病人的死亡信息
        /// </summary>
        /// <param name="InhosID"></param>
        /// <returns></returns>
        public DataSet FindSickInfo(String InhosID)
        {
            try
            {
                SickIntoDeathRules iRules = new SickIntoDeathRules();
                // InhosID is passed unchanged, so an empty or unknown ID produces whatever DataSet
                // or exception the rules layer produces.
                return iRules.FindSickInfo(InhosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
