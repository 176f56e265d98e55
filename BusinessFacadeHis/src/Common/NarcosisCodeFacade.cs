/*
 * Handles add, change, remove and lookup calls for narcosis code records by creating a new
 * NarcosisCodeRules in each method, passing the arguments on unchanged and returning its result as
 * is. The class holds no fields, so nothing carries over from one call to the next at this layer.
 * Because it derives from MarshalByRefObject, a remote caller can hold a proxy, and the calls then
 * run where the facade lives. Any exception raised by the rules layer reaches the caller as a
 * LogonException that keeps the original message and holds the original exception as its inner
 * exception.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.Common;
using BusinessRules.His.Common;
using System.Collections;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 提供前台UI用来访问基础应用逻辑层NarcosisCodeRules类的外观实现
    /// </summary>
    public class NarcosisCodeFacade:MarshalByRefObject
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public NarcosisCodeFacade()
		{
		}

        /// <summary>
        /// 功能:增加NarcosisCode对象入Data的表中
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // The try covers both creating the rules object and the call itself, so a failure in
            // either is wrapped the same way.
            try
            {
                NarcosisCodeRules rules=new NarcosisCodeRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                // The original exception is kept as the inner exception. For example, a failure
                // with message M surfaces as a LogonException whose Message is M and whose
                // InnerException is that failure.
                throw new LogonException( ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能:根据NarcosisCode业务对象更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                // A new rules object is built for this update alone. No rules instance is reused
                // between insert, update and delete calls.
                NarcosisCodeRules rules=new NarcosisCodeRules();
                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }		

        /// <summary>
        /// 功能:根据DataSet类型的数据对象删除NarcosisCode对象
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                NarcosisCodeRules rules=new NarcosisCodeRules();
                rules.deleteEntity( entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据麻醉编码主键值类型检索相关的记录号
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                NarcosisCodeRules rules=new NarcosisCodeRules();
                // The compiler picks an overload from the argument's static type. An argument
                // declared as ArrayList binds to the overload below, so this one gets single keys
                // and anything else typed as object, including an ArrayList held in an object
                // variable.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据麻醉编码主键值类型检索相关的记录号
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                NarcosisCodeRules rules=new NarcosisCodeRules();
                // The key list goes on as given. Its length and entries are not checked here.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:获取全部的NarcosisCode对象记录
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                NarcosisCodeRules rules=new NarcosisCodeRules();
                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:获取不重复的所有麻醉名称记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                NarcosisCodeRules rules = new NarcosisCodeRules();
                
                // The DataSet from the rules layer is returned as it is. Any removal of duplicate
                // names is left to that call.
                return rules.FindAllNameByDistinct();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
