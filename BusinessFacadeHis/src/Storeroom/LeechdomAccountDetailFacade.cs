/*
 * Gives remote callers read and write access to Leechdom account detail records of a storeroom by
 * forwarding each call to LeechdomAccountDetailRules. Every method creates a fresh rules object
 * inside its try block, passes its arguments through unchanged and returns the rules result, so no
 * state carries over between calls. Many lookups come as overload pairs, one scoped to a
 * storeroomId plus a leechdomNo and one to the storeroomId alone, and the argument list picks the
 * rules overload. Times travel as strings, and the facade does no parsing or format check on them.
 * Failures reach the caller as a LogonException wrapping the original exception.
 */
namespace BusinessFacade.His.Storeroom {
    using System;
    using System.Data;
    using System.Collections;
    using Sylatro.ExceptionManagement;
    using BusinessRules.His.Storeroom;

    /// <summary>
    /// As a MarshalByRefObject, an instance can be used from another application domain through a
    /// proxy.
    /// </summary>
    public class LeechdomAccountDetailFacade:MarshalByRefObject {
        public LeechdomAccountDetailFacade(){}

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entityData">简单增加编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联；不包括级联增加编写主键，并直接调用。</param>
        public void insertEntity(DataSet entityData) {
            // Everything that can throw, creation of the rules object included, sits inside the
            // try. A failure therefore leaves this method only as a LogonException, with the
            // original message and the original exception as its inner exception. Each method
            // below follows the same shape.
            try {
                LeechdomAccountDetailRules rules=new LeechdomAccountDetailRules();
                // The DataSet goes on exactly as received; the row states and key handling
                // described for the parameter are neither checked nor set by the facade.
                rules.insertEntity(entityData);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }
        /// <summary>
        /// Takes the same DataSet argument as insertEntity but calls the rules layer's
        /// InsertLeechdomBatch instead, so the method the caller picks decides which rules routine
        /// writes the rows.
        /// </summary>
        public void InsertLeechdomBatch(DataSet entityData)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                rules.InsertLeechdomBatch(entityData);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="entityData">简单修改编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联</param>
        public void updateEntity(DataSet entityData) {
            try {
                LeechdomAccountDetailRules rules=new LeechdomAccountDetailRules();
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
                LeechdomAccountDetailRules rules=new LeechdomAccountDetailRules();
                // This overload removes what the DataSet describes. The string overloads of
                // deleteEntity further down remove by StoreRoomID and EndTime instead, and the
                // argument types choose between them at compile time.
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
                LeechdomAccountDetailRules rules=new LeechdomAccountDetailRules();
                // The key is an untyped Object; matching it to a key column is left to the rules
                // layer.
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
                LeechdomAccountDetailRules rules=new LeechdomAccountDetailRules();
                // For compound keys the ArrayList is forwarded untouched, so its item order is the
                // caller's.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception exc) {
                throw(new LogonException(exc.Message,exc));
            }
        }
        /// <summary>
        /// strValue is neither trimmed nor checked here, so an empty or null value reaches
        /// FindStoreroomLeechdomInfo in the rules layer as given.
        /// </summary>
        public DataSet FindStoreroomLeechdomInfo(string strValue, string storeroomId)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindStoreroomLeechdomInfo(strValue, storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Takes the same arguments as FindStoreroomLeechdomInfo but calls a different rules query,
        /// FindTwoStorageLeechdomInfo; nothing here switches between the two.
        /// </summary>
        public DataSet FindTwoStorageLeechdomInfo(string strValue, string storeroomId)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindTwoStorageLeechdomInfo(strValue, storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// FindAll has two overloads. Three strings pick this one, with startTime and endTime as
        /// text the facade does not parse. Two strings pick the storeroomId and leechdomNo overload
        /// further down.
        /// </summary>
        public DataSet FindAll(string storeroomId, string startTime, string endTime)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindAll(storeroomId, startTime, endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// This overload returns a DataSet for one leechdomNo. The storeroomId-only
        /// FindOperationData further down returns an int, and each goes to its own rules method.
        /// </summary>
        public DataSet FindOperationData(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindOperationData(storeroomId, leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Pairs with FindMaxTime(storeroomId) below; adding leechdomNo selects the two-argument
        /// rules overload instead of the one-argument one.
        /// </summary>
        public DataSet FindMaxTime(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindMaxTime(storeroomId, leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Follows the same pattern as FindMaxTime: this overload adds leechdomNo, and the one
        /// further down takes storeroomId alone.
        /// </summary>
        public DataSet FindStartDateTimeAndEndDateTime(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindStartDateTimeAndEndDateTime(storeroomId, leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindAll(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindAll(storeroomId, leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomAccountDetail(storeroomId, leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// The extra summary argument selects the three-argument rules overload. The summary text
        /// is forwarded unchanged, so an empty string is passed on rather than treated as absent.
        /// </summary>
        public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo, string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomAccountDetail(storeroomId, leechdomNo, summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// FindLeechdomAccountInfo has three overloads, all taking strings: (storeroomId, endTime),
        /// this one (storeroomId, leechdomNo, endTime), and (storeroomId, leechdomNo, startTime,
        /// endTime). A call with three strings binds here, so its third argument is read as an end
        /// time.
        /// </summary>
        public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string endTime)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomAccountInfo(storeroomId, leechdomNo, endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Without leechdomNo this goes to the one-argument rules FindMaxTime.
        /// </summary>
        public DataSet FindMaxTime(string storeroomId)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindMaxTime(storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindStartDateTimeAndEndDateTime(string storeroomId)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindStartDateTimeAndEndDateTime(storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindLeechdomAccountInfo(string storeroomId, string endTime)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomAccountInfo(storeroomId,endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindStoreroomInfo(string storeroomId)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindStoreroomInfo(storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindLeechdomEndSumData(string storeroomId, string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomEndSumData(storeroomId,leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Differs from FindLeechdomAccountDetail with the same three arguments only in the rules
        /// method it calls, FindLeechdomInfoBySummary.
        /// </summary>
        public DataSet FindLeechdomInfoBySummary(string storeroomId, string leechdomNo, string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomInfoBySummary(storeroomId,leechdomNo,summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// Passes storeroomId, endTime and summary in that order. All three are strings, so
        /// swapping endTime and summary would still compile.
        /// </summary>
        public DataSet FindAllLeechdomAccountInfo(string storeroomId,string endTime,string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindAllLeechdomAccountInfo(storeroomId,endTime,summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public DataSet FindAccountInfoBySummary(string storeroomId, string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindAccountInfoBySummary(storeroomId,summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// With three strings this removes by StoreRoomID, EndTime and leechdomNo. Leaving out
        /// leechdomNo binds the two-argument overload below, which calls the rules layer's
        /// deleteEntity(StoreRoomID, EndTime).
        /// </summary>
        public void deleteEntity(string StoreRoomID, string EndTime,string leechdomNo)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                rules.deleteEntity(StoreRoomID,EndTime,leechdomNo);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        public void deleteEntity(string StoreRoomID, string EndTime)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                rules.deleteEntity(StoreRoomID,EndTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 返回操作数据数量
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public int FindOperationData(string storeroomId)
        {
            // Returns an int where the other lookups return a DataSet. A failure is thrown as a
            // LogonException, so no returned count ever stands for an error.
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindOperationData(storeroomId);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }


        /// <summary>
        /// 找出没有期初摘要的药剂信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindNoTermBeginLeechdom(string storeroomId, string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                // storeroomId and summary go on together; the facade supplies no default summary.
                return rules.FindNoTermBeginLeechdom(storeroomId,summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="storeRoomID"></param>
        /// <param name="summary"></param>
        public void deleteData(string storeRoomID,string summary)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                // How many rows are removed is set only by storeRoomID and summary as the rules
                // layer reads them; the facade neither counts nor confirms the rows.
                rules.deleteData(storeRoomID,summary);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 打印药剂结存帐
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string startTime,string endTime)
        {
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                // Four strings bind this overload. startTime and endTime go on as text in that
                // order, with no check here that the start comes before the end.
                return rules.FindLeechdomAccountInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// 打印药品出入库月结数据
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindLeechdomOperationInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            // Its first argument is named pharmacyId where the other queries use storeroomId, and
            // it is passed through to FindLeechdomOperationInfo unchanged.
            try
            {
                LeechdomAccountDetailRules rules = new LeechdomAccountDetailRules();
                return rules.FindLeechdomOperationInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
    }
}
