/*
 * Passes operation-material change operations to BusinessRules.His.Operation.OperationChangeRules.
 * These include an insert that takes an old and a new DataSet, update and delete, key lookups, the
 * highest change number, a lookup by operation number, an insert into the change table by
 * operation number under a given change number, and two charge queries over a start and end time.
 * Each method builds a fresh rules object, so the facade keeps no state. It enforces no order
 * between calls, such as fetching a change number before inserting under it. Every method rethrows
 * any exception as a LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Operation
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remoting clients call this facade through a proxy
    /// instead of a copy.
    /// </summary>
    public class OperationChangeFacade : MarshalByRefObject
    {
        public OperationChangeFacade()
        {
        }
        #region 数据操作

        #region 增加
        /// <summary>
        /// 增加手术材料变更操作
        /// </summary>
        public void insertEntity(DataSet entityData, DataSet newentityData)
        {

            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // Both DataSets go to the rules layer together in one call, so that layer decides
                // how the old and new data are combined or applied.
                Rules.insertEntity(entityData, newentityData);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// 更新手术材料变更操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {

            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除手术材料变更操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按手术材料变更主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按手术材料变更主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有手术材料变更信息
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                return Rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询最大的变更单号
        /// </summary>
        public string FindMaxChangeno()
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // The number comes back as a string, exactly as the rules layer produces it. This
                // facade neither increments nor reserves it.
                return Rules.FindMaxChangeno();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询OperationMaterial信息
        /// </summary>
        public System.Data.DataSet FindOneByOperationNO(string OperationNO)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // The cast to object gives the argument the static type object, so overload
                // resolution binds to a rules method with an object parameter even if a string
                // overload also exists.
                return Rules.FindOneByOperationNO((object)OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 插入手术变更表
        /// </summary>
        public void InsertToOPERATIONCHANGEByOperationNO(object OperationNO, object MaxChangeNO)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // Both values are passed through as object with no conversion, so the rules layer
                // receives whatever runtime type the caller supplies, such as the string that
                // FindMaxChangeno returns.
                Rules.InsertToOPERATIONCHANGEByOperationNO(OperationNO, MaxChangeNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询住院手术物资费用
        /// </summary>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        public System.Data.DataSet FindAllMoney(string strStartTime, string strEndTime)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // The start and end times stay strings here, with no parsing or ordering check.
                // Their format, and whether an empty or reversed range is accepted, depend on the
                // rules layer.
                return Rules.FindAllMoney(strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询门诊手术物资费用
        /// </summary>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        public System.Data.DataSet FindAllhosMoney(string strStartTime, string strEndTime)
        {
            try
            {
                BusinessRules.His.Operation.OperationChangeRules Rules = new BusinessRules.His.Operation.OperationChangeRules();
                // Takes the same kind of string range as FindAllMoney and passes it unchanged to a
                // separate rules query.
                return Rules.FindAllhosMoney(strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
    }
}
