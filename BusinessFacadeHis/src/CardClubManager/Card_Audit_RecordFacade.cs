/*
 * Exposes insert, update, delete and two lookups on card audit records, each of which creates a
 * fresh Card_Audit_RecordRules object, passes its arguments on unchanged and returns whatever that
 * object returns. The class has no fields, so calls share no state and may come in any order.
 * Because it derives from MarshalByRefObject, a client in another application domain works with it
 * through a proxy. Every failure, whatever its type, reaches the caller as a LogonException
 * carrying the original message, with the original exception as its inner exception.
 */
namespace BusinessFacade.His.CardClubManager
{
    using BusinessRules.His.CardClubManager;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;

    /// <summary>
    /// 卡的审批记录操作类
    /// </summary>
    public class Card_Audit_RecordFacade : MarshalByRefObject
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means the facade keeps nothing between calls, so a
                // failed call leaves no state behind here.
                Card_Audit_RecordRules rules = new Card_Audit_RecordRules();
                rules.insertEntity(entityData);
            }
            catch (Exception exception)
            {
                // Any exception is wrapped, including one that is already a LogonException, which
                // then arrives nested one level deeper.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                Card_Audit_RecordRules rules = new Card_Audit_RecordRules();
                rules.updateEntity(entityData);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Card_Audit_RecordRules rules = new Card_Audit_RecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据会员卡或者身份证号查一条记录 
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Card_Audit_RecordRules rules = new Card_Audit_RecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据会员卡或者身份证号查一条记录 
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                // C# picks this overload over the object-keyed FindByPrimaryKey only when the
                // argument's static type is ArrayList, so an ArrayList held in an object variable
                // goes to the other overload.
                Card_Audit_RecordRules rules = new Card_Audit_RecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
