/*
 * Exposes insert, update, delete and key lookup on DataSets by forwarding each call to a new
 * StorageMidstRules instance and returning its result unchanged. The facade keeps no state, so
 * calls may come in any order. MarshalByRefObject lets other application domains use it through a
 * proxy. Any exception raised is rethrown as a LogonException carrying the original message and
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
    /// <summary>
    /// StorageMidstFacade 的摘要说明。
    /// </summary>
    public class StorageMidstFacade : MarshalByRefObject
    {

        #region 公共方法
        /// <summary>
        /// 初始化一个新的 StorageMidstFacade 类的实例
        /// </summary>
        public StorageMidstFacade()
        {
        }      

        #region 新增
        /// <summary>
        /// 新增一行
        /// </summary>
        /// <param name="entityData">数据集合</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A rules object is created on each call and discarded afterwards, so nothing is
                // shared between calls.
                StorageMidstRules drRules = new StorageMidstRules();
                drRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers see only LogonException; the specific exception type is available only
                // through the wrapped original.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改一行
        /// </summary>
        ///<param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                StorageMidstRules drRules = new StorageMidstRules();
                drRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion



        #region 删除
        /// <summary>
        /// 根据临时表里的数据删除记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                StorageMidstRules drRules = new StorageMidstRules();
                drRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据指定的KEY字串查询对应的数据集
        /// </summary>
        /// <param name="strKeyValue">KEY字串，如果复合KEY用|分隔</param>
        /// <returns>查询结果集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                StorageMidstRules drRules = new StorageMidstRules();
                return drRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Chosen by static type, so an ArrayList held in a variable declared as object binds to
        /// the object overload above instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                StorageMidstRules drRules = new StorageMidstRules();
                return drRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #endregion
    }
}
