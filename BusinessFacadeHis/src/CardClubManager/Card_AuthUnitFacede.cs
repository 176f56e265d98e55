/*
 * Exposes Card_AuthUnitRules operations on authorised units to callers in another process or
 * application domain, because the class derives from MarshalByRefObject and is reached by
 * reference. Each public method builds a fresh Card_AuthUnitRules, passes its arguments on
 * unchanged and returns whatever the rules return. The facade therefore holds no state and needs
 * no call order. Any exception from the rules, whatever its type, reaches the caller as a
 * LogonException that carries the original message and keeps the original exception as its inner
 * exception.
 */
using System;
using System.Collections;
using BusinessRules.His.CardClubManager;
using System.Data;

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// Card_AuthUnitFacede 的开要摘要说明。
    /// </summary>
    public class Card_AuthUnitFacede : System.MarshalByRefObject
    {
        /// <summary>
        /// Empty, because the facade has no fields to set up; a default instance is ready for any
        /// call.
        /// </summary>
        public Card_AuthUnitFacede()
        {
        }

        ///<summary>
        ///功能：插入新记录
        ///参数：
        ///@entityData：插入的记录
        ///返回：无
        ///</summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object on each call means nothing is cached or shared between calls
                // to this facade.
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                iRule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers that need the real failure type must read InnerException. Every method
                // in this class converts every exception into a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        ///<summary>
        ///功能：更新记录
        ///参数：
        ///@entityData：更新记录
        ///返回：无
        ///</summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                iRule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        ///<summary>
        ///功能：删除记录
        ///参数：
        ///@entityData：删除记录
        ///返回：无
        ///</summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                iRule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        ///<summary>
        ///功能：根据指定的主键id返回数据集合
        ///参数：
        ///@strKeyValue：主键id
        ///返回：DataSet：待返回的数据集合
        ///</summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                // The key is typed object and passed on as is, so Card_AuthUnitRules decides which
                // key type it accepts.
                return iRule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        ///<summary>
        ///功能：用联合主键的话，根据联合主键查询用户信息集合
        ///参数：
        ///@KeyValue：联合主键
        ///返回：DataSet：返回的集合
        ///</summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                // This overload is for composite keys. The ArrayList of key values goes to the
                // rules' ArrayList overload without being checked or reordered.
                return iRule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        ///<summary>
        ///功能：获取所有医院单位信息
        ///返回：DataSet：返回的集合
        ///</summary>
        public DataSet GetAllUnit()
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                return iRule.GetAllUnit();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 功能:返回当前已存在的授权单位数量
        /// </summary>
        /// <returns>int</returns>
        public int SelectCurrentItemsNo()
        {

            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                // The count comes straight from the rules with no caching here, so each call
                // queries again.
                return iRule.SelectCurrentItemsNo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 功能:删除医院单位信息
        /// </summary>
        /// <param name="unitid"></param>
        public void deleteEntity(int unitid)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                // This overload deletes by numeric unit id rather than by DataSet. The int
                // overload of deleteEntity in the rules decides what happens when no unit matches.
                iRule.deleteEntity(unitid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医院单位id获取医院单位信息
        /// </summary>
        /// <param name="UID">医院单位id</param>
        /// <returns>医院单位信息集合</returns>
        public DataSet GetlUnitByUnitId(int UID)
        {
            try
            {
                Card_AuthUnitRules iRule = new Card_AuthUnitRules();
                // The facade method is GetlUnitByUnitId, but it forwards to the rules method
                // GetlUnitByUid. Renaming either side must keep this pairing.
                return iRule.GetlUnitByUid(UID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
