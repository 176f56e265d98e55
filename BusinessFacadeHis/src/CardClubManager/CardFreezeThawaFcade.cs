/*
 * Exposes the card freeze and thaw operations on DataSets by forwarding each call to a new
 * CardFreezeThawRules instance and returning its result unchanged. Insert, update, the separate
 * THAW update, delete, the two key lookups and the two patient and card queries all follow this
 * pattern. The facade keeps no state, so calls can come in any order. Deriving from
 * MarshalByRefObject lets callers in another application domain use an instance through a proxy
 * instead of a copy. Any exception raised while building or calling the rules object is rethrown
 * as a LogonException carrying the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// CardFreezeThawFacade 的摘要说明。
    /// </summary>
    public class CardFreezeThawaFcade : MarshalByRefObject
    {

        #region 公共方法
        /// <summary>
        /// 初始化一个新的 CardFreezeThawaFcade 类的实例
        /// </summary>
        public CardFreezeThawaFcade()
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
                // A new rules object is built on every call, so nothing carries over between calls
                // on the same facade instance.
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                drRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers only ever see LogonException here, so code that wants the specific
                // database or argument exception type must inspect the wrapped exception passed in
                // as the second argument.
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
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                drRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Forwards to the rules class's own updateEntityTHAW rather than updateEntity; the facade
        /// adds no logic, so any difference between the two updates is decided in the rules class.
        /// </summary>
        public void updateEntityTHAW(DataSet entityData)
        {
            try
            {
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                drRules.updateEntityTHAW(entityData);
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
                CardFreezeThawRules drRules = new CardFreezeThawRules();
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
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                return drRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Overload resolution picks by static type, so an ArrayList held in a variable declared as
        /// object binds to the object overload above, not this one.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                return drRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 自定义方法



        public DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string Account_ID)
        {
            try
            {
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                // The account id string is passed through without trimming or null checks.
                return drRules.SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(Account_ID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        
       
        /// <summary>
        /// 药品明细中下药决策查询病人信息
        /// </summary>
        /// <param name="patientname">病人姓名</param>
        /// <param name="id">身份证</param>
        /// <returns></returns>
        public DataSet QueryInformationWithNoCard(string patientname,string id)
        {
            try
            {
                CardFreezeThawRules drRules = new CardFreezeThawRules();
                // Name and id are forwarded in this order; because both are strings, swapping them
                // at the call site would not be caught here.
                return drRules.QueryInformationWithNoCard(patientname,id);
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
