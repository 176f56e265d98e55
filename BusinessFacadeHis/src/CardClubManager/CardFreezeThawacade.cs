/*
 * Exposes insert, update, delete and primary-key lookup for DataSet-based records by forwarding
 * each call to CardFreezeThawRules. Every method builds a fresh rules object, so calls share no
 * state and need no set-up call first. Any exception from the rules layer is rethrown as a
 * LogonException that carries the original message and the original exception, so callers always
 * see one exception type. Deriving from MarshalByRefObject lets callers in another application
 * domain use the instance through a remoting proxy while it stays where it was created.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// CardFreezeThawFacade 的摘要说明。
    /// </summary>
    public class CardFreezeThawacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
 		public CardFreezeThawacade()
		{
		}

        /// <summary>
        /// 插入一个交易的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules instance per call keeps the facade stateless, so concurrent remote
                // calls never share a rules object.
                CardFreezeThawRules rules = new CardFreezeThawRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching the base Exception means every failure, whatever its type, reaches the
                // caller as LogonException; to tell causes apart, look at the original exception
                // passed as the second argument.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更改一个冻结的吸纳级
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                CardFreezeThawRules rules = new CardFreezeThawRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除一个交易的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                CardFreezeThawRules rules = new CardFreezeThawRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询 
        /// </summary>
        /// <param name="strKeyValue">String </param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                CardFreezeThawRules rules = new CardFreezeThawRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询 
        /// </summary>
        /// <param name="KeyValue">String </param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // Overload resolution picks this method only when the argument's static type is
                // ArrayList; an ArrayList held in an object variable goes to the object overload
                // above.
                CardFreezeThawRules rules = new CardFreezeThawRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
