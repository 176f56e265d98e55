/*
 * Passes stock unit record upkeep, lookups and a flag-driven stop operation to StockUnitRules,
 * building a new rules object inside every method so no state is shared between calls. Arguments
 * and results cross this layer unchanged. Every failure is rethrown as a LogonException with the
 * original exception attached as its inner exception. The MarshalByRefObject base lets the facade
 * be reached by reference across application domain or remoting boundaries.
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
    /// CODE EXPLANATION: 提供前台UI用来访问基础应用逻辑层StockUnit类的外观实现
    /// </summary>
    public class StockUnitFacade:MarshalByRefObject
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public StockUnitFacade()
		{
		}

        /// <summary>
        /// 功能:增加StockUnit对象入Data的表中
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Creating the rules object inside the try means a constructor failure is wrapped the
            // same way as a failure in the call.
            try
            {
                StockUnitRules rules=new StockUnitRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能:根据StockUnit业务对象更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                // The DataSet is handed over without any check on its row states. What counts as a
                // changed row is settled in the rules call.
                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }		

        /// <summary>
        /// 功能:根据DataSet类型的数据对象删除StockUnit对象
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                rules.deleteEntity( entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录号
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                // This overload is chosen when the argument's static type is not ArrayList. A
                // single key value goes here, while a value declared as ArrayList binds to the
                // next overload.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录号
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                // The list is handed over as it is. The facade does not check that it is non-empty
                // or that its entries have any particular type.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:获取全部的StockUnit对象记录
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 检索库存单位的名称ID和名称
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindMaterialAll()
        {
            try
            {
                StockUnitRules rules=new StockUnitRules();
                // Unlike FindAll above, this calls a separate rules query. Both return their
                // DataSet unchanged.
                return rules.FindMaterialAll();
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据名单所传入的STOCKUNITID来查找需执行该SQL的STOCKUNITID
        /// </summary>
        /// <param name="STOCKUNITID">名单里中药的ID</param>
        /// <param name="flag"></param>
        public void StopStockunitIdBy(string STOCKUNITID,string flag)
        {
            try
            {
                StockUnitRules rules = new StockUnitRules();
                // The flag string is not read here; both values go to the rules call exactly as
                // received. Nothing is returned, so a caller learns of a failure only through the
                // wrapped exception.
                rules.StopStockunitIdBy(STOCKUNITID, flag);
            }
            catch (Exception ex)
            {
                // For example, if the rules call throws with message M, the caller receives a
                // LogonException with Message M and the rules exception as its InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
