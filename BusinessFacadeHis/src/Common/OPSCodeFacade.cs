/*
 * Exposes insert, update, delete and lookup calls for OPS code DataSets by handing each one to
 * OPSCodeRules. Every public method creates a fresh OPSCodeRules, passes its argument through
 * unchanged and returns what the rules layer returns. Because the class derives from
 * MarshalByRefObject, a caller in another application domain reaches it through a proxy rather
 * than a copy. The class has no fields, so calls share no state and can come in any order. Any
 * failure, whether in building the rules object or in the call itself, is rethrown as a
 * LogonException that keeps the original message and exception.
 */
using System;
using System.Data;

using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 手术代码类 数据操作服务接口
	/// </summary>
	public class OPSCodeFacade: MarshalByRefObject
	{
		/// <summary>
		/// There is nothing to initialise, because the facade holds no fields and each method
		/// builds its own rules object.
		/// </summary>
		public OPSCodeFacade()
		{}
		/// <summary>
		/// 增加手术代码类信息
		/// </summary>
		/// <param name="entityData">手术代码类实体</param>
		public void insertEntity(DataSet entityData)
		{
			// The try block covers the construction of OPSCodeRules as well as the call, so an
			// exception thrown while building the rules object is wrapped the same way as one
			// thrown by insertEntity.
			try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                iRules.insertEntity(entityData);
            }
			catch(Exception ex)
			{
                // The new exception keeps ex.Message as its message and ex as its InnerException,
                // so the original type and stack trace are still reachable; every method of this
                // facade reports failure as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 编辑手术代码类信息
		/// </summary>
		/// <param name="entityData">手术代码类实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                iRules.updateEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}
		/// <summary>
		/// 删除手术代码类信息
		/// </summary>
		/// <param name="entityData">待删除的手术代码类实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                iRules.deleteEntity(entityData);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}			
		}        
        /// <summary>
        /// This is the single-key lookup. The key arrives as Object with no null or type check
        /// here, so OPSCodeRules.FindByPrimaryKey alone decides how an unsuitable key is handled.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                return iRules.FindByPrimaryKey(strKeyValue);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取手术代码类信息.（多主键定义时，才调用此重载方法）
		/// </summary>
		/// <param name="KeyValue">用主键索引</param>
		/// <returns>手术代码类实体</returns>
		/// <!--MethodFlag=SFG230009605-->
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                // The facade does not check how many values the ArrayList holds or in what order;
                // it hands the list over as is.
                return iRules.FindByPrimaryKey(KeyValue);
            }
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		

        /// <summary>
        /// 获取所有手术代码类信息.
        /// </summary>
        /// <returns>手术代码类实体</returns>
        public DataSet FindAll()
        {
            try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                return iRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
     

        /// <summary>
        /// 查詢重復的手術名稱
        /// </summary>
        /// <returns>生效的手术名称</returns>
        /// <!--MethodFlag=SFG230011315-->
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                OPSCodeRules iRules = new OPSCodeRules();
                // The facade returns the DataSet exactly as the rules layer builds it and adds no
                // distinct or filtering step of its own.
                return iRules.FindAllNameByDistinct();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

	}
}
