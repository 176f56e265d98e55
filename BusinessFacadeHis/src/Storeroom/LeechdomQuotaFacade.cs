/*
 * Maintains and looks up Leechdom quota records by forwarding each call to LeechdomQuotaRules.
 * Each method builds a fresh rules object inside its try, passes its arguments unchanged and
 * returns the rules result, so the facade keeps no state between calls. Any failure, including
 * construction of the rules object, is rethrown as a LogonException holding the original message
 * and exception.
 */
namespace BusinessFacade.His.Storeroom {
    using System;
    using Sylatro.ExceptionManagement;
    using System.Data;
    using System.Collections;
    using BusinessRules.His.Storeroom;



    /// <summary>
    /// As a MarshalByRefObject, an instance can be reached from another application domain through
    /// a proxy.
    /// </summary>
    public class LeechdomQuotaFacade:MarshalByRefObject {
        public LeechdomQuotaFacade(){}

        /// <summary>
        /// 增加药品日限额
        /// </summary>
        /// <param name="entityData">简单增加编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联；不包括级联增加编写主键，并直接调用。</param>
        public void insertEntity(DataSet entityData) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                // The DataSet is forwarded as received; the row-state handling in the parameter
                // note is not performed here.
                rules.insertEntity(entityData);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }


        /// <summary>
        /// 修改药品日限额
        /// </summary>
        /// <param name="entityData">简单修改编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联</param>
        public void updateEntity(DataSet entityData) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                rules.updateEntity(entityData);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }


        /// <summary>
        /// 删除记录
        /// </summary>
        public void deleteEntity(DataSet entityData) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                rules.deleteEntity(entityData);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }

        /// <summary>
        /// 按主键查询记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                // FindByPrimaryKey has three overloads here: Object, ArrayList and (string,
                // string). A call with a single string binds to this Object overload, since no
                // one-string overload exists. Two strings bind the StoreroomID and LeechdomID
                // overload below.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }


        /// <summary>
        /// 按主键查询记录（以字符串数组的方式实现，主键可以是复合主键）
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }
        /// <summary>
        /// 按药剂科，药品id查记录
        /// </summary>
        /// <param name="StoreroomID"></param>
        /// <param name="LeechdomID"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string StoreroomID, string LeechdomID) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                return rules.FindByPrimaryKey(StoreroomID,LeechdomID);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }
        /// <summary>
        /// 查询药剂科日限额数据
        /// </summary>
        /// <param name="storeRoomID"></param>
        /// <returns></returns>
        public DataSet FindByStoreRoomID(string storeRoomID) {
            try {
                LeechdomQuotaRules rules=new LeechdomQuotaRules();
                // Takes storeRoomID alone, with no LeechdomID, unlike the two-string
                // FindByPrimaryKey above.
                return rules.FindByStoreRoomID(storeRoomID);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }
    }
}
