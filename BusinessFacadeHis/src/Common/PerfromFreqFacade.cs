/*
 * Exposes PerfromFreqRules to callers, including remote ones: each method creates a new rules
 * object, passes its arguments through unchanged and returns the result. Besides inserting,
 * updating and deleting DataSets, it forwards lookups by primary key, by a PerformFreq string, by
 * a custom condition, by FreqID and by name, as well as FindAll and FindAllNotStop. Deriving from
 * MarshalByRefObject lets a caller in another application domain use an instance through a proxy.
 * No state is kept between calls, and any exception is rethrown as a LogonException with the
 * original as its inner exception.
 */
using System;
using System.Data;

using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 服务频率 数据操作服务接口
	/// </summary>
	public class PerfromFreqFacade: MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty because the class keeps no fields, so nothing needs setting up
		/// before the first call.
		/// </summary>
		public PerfromFreqFacade()
		{}
		/// <summary>
		/// 增加服务频率信息
		/// </summary>
		/// <param name="entityData">服务频率实体</param>
		public void insertEntity(DataSet entityData)
		{
			// PerfromFreqRules is constructed inside the try, so a failure while creating it also
			// surfaces as a LogonException.
			try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                iRules.insertEntity(entityData);
            }
			catch(Exception ex)
			{
                // Catching Exception means every kind of failure, including an argument error
                // raised in the rules layer, reaches the caller as a LogonException; the original
                // stays available as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 编辑服务频率信息
		/// </summary>
		/// <param name="entityData">服务频率实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                iRules.updateEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}
		/// <summary>
		/// 删除服务频率信息
		/// </summary>
		/// <param name="entityData">待删除的服务频率实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                iRules.deleteEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}        

		/// <summary>
		/// 获取服务频率信息.（仅包含主键属性）
		/// </summary>
		/// <param name="strKeyValue">用主键索引</param>
		/// <returns>服务频率实体</returns>
		/// <!--MethodFlag=SFG230002706-->
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
            try
            {
                // Each call gets a fresh rules object, so the facade keeps nothing from this
                // lookup that a later updateEntity or deleteEntity call could use.
                PerfromFreqRules iRules = new PerfromFreqRules();
                return iRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// 获取服务频率信息.（多主键定义时，才调用此重载方法）
		/// </summary>
		/// <param name="KeyValue">用主键索引</param>
		/// <returns>服务频率实体</returns>
		/// <!--MethodFlag=SFG230009605-->
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
            {
                // The facade forwards the key list without checking its length or the order of its
                // elements.
                PerfromFreqRules iRules = new PerfromFreqRules();
                return iRules.FindByPrimaryKey(KeyValue);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		

        /// <summary>
        /// 获取所有服务频率信息.
        /// </summary>
        /// <returns>服务频率实体</returns>
        public DataSet FindAll()
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                return iRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 将服务频率数据返回到FarPoint控件适配的数据类型中
        /// </summary>
        /// <param name="PerformFreq">服务频率</param>
        /// <returns></returns>
        /// <!--MethodFlag=SFG230002814-->
        public DataSet FindByPerformFreq(String PerformFreq)
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                // The PerformFreq string goes through unchanged, and null or empty values are not
                // filtered here.
                return iRules.FindByPerformFreq(PerformFreq);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 自定义条件查询所有服务频率信息.
        /// </summary>
        /// <returns>服务频率实体</returns>
        public DataSet FindByCustom(String condition)
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                // The condition text is passed word for word to FindByCustom; the facade adds
                // nothing to it and checks nothing.
                return iRules.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByFreqID(String FreqID)
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                // The FreqID is forwarded unchanged, and the rules layer decides what comes back
                // for an ID that matches nothing.
                return iRules.FindByFreqID(FreqID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按频率名称查询频率
        /// </summary>
        /// <param name="FreqID">频率ID</param>
        /// <returns>按频率名称查询频率</returns>
        /// <!--MethodFlag=SFG230009752-->
        public DataSet FindByFreqName(String FreqID)
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                // Although the parameter is named FreqID, it is passed to FindByFreqName, and that
                // result is returned as is.
                return iRules.FindByFreqName(FreqID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有未停用的服务频率
        /// </summary>
        /// <returns>服务频率实体</returns>
        public DataSet FindAllNotStop()
        {
            try
            {
                PerfromFreqRules iRules = new PerfromFreqRules();
                // This method takes no argument, so PerfromFreqRules.FindAllNotStop makes the
                // whole choice of rows.
                return iRules.FindAllNotStop();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
