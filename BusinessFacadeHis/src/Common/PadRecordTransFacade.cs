/*
 * Passes record-transfer requests from callers to PadRecordTransRules: DataSet insert, update and
 * delete, key lookups, a lookup by in-hospital id and time, and two transfer operations that also
 * take a doctor or operator id. Each method builds its own rules object, calls the matching method
 * with the same arguments and returns that result, so no state is kept between calls. As a
 * MarshalByRefObject it can be called through a remoting proxy from another application domain.
 * Any exception is rethrown as a LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Class <c>PadRecordTransFacade</c> summary description for PadRecordTransFacade.
	/// Create Time： 2009-09-07 16:56:39
	/// </summary>
	public class PadRecordTransFacade:MarshalByRefObject
	{
		#region 构造函数
            /// <summary>
            /// 构造函数
            /// </summary>
            public PadRecordTransFacade(){}
	     #endregion ;
         #region 增加实体信息
        /// <summary>
        /// 在数据库中插入实体的信息
        /// </summary>
        /// <param name="entityData">包含实体的信息的DataSet</param>
        public void insertEntity(DataSet entityData){
          // A new rules object per call means concurrent callers share nothing held by this
          // facade.
          try{
            PadRecordTransRules rules=new PadRecordTransRules();
            rules.insertEntity(entityData);
          }catch(Exception ex){
             // The message is copied from the caught exception, so the wrapper reads the same as
             // the underlying failure.
             throw new LogonException(ex.Message,ex);
          }
       }
        #endregion
        #region 修改实体信息
           /// <summary>
           /// 在数据库中修改实体信息
           /// </summary>
           /// <param name="entityData">包含实体信息的DataSet</param>
        public void updateEntity(DataSet entityData){
          try{
            PadRecordTransRules rules=new PadRecordTransRules();
            rules.updateEntity(entityData);
          }catch(Exception ex){
            throw new LogonException(ex.Message, ex);
          }
       }
        #endregion
        #region 删除实体信息
               /// <summary>
               /// 在数据中删除实体信息
               /// </summary>
               /// <param name="entityData">包含要被删除的实体的信息</param>
        public void deleteEntity(DataSet entityData){
          try{
            PadRecordTransRules rules=new PadRecordTransRules();
            rules.deleteEntity(entityData);
          }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
        #endregion
        #region 查找实体信息
           /// <summary>
           /// 找到由主键指定的对象实体
           /// </summary>
           /// <param name="strKeyValue">关键字的值</param>
           /// <returns>包含实体对象的DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue){
           // Single-value key lookup; the DataSet built by the rules layer is passed back without
           // inspection.
           try{
                PadRecordTransRules rules=new PadRecordTransRules();
                return rules.FindByPrimaryKey(strKeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
            }
       }
       /// <summary>
       ///找到由主键指定的对象实体(复合关键字)
       /// </summary>
       /// <param name="KeyValue">关键字对象数据(QueryCondition的ArrayList)</param>
       /// <returns>包含实体的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue){
           // Composite-key lookup; the ArrayList reference is forwarded unchanged.
           try{
               PadRecordTransRules rules=new PadRecordTransRules();
               return rules.FindByPrimaryKey(KeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
        /// <summary>
        /// 通过主表ID  查询实体
        /// </summary>
        public DataSet FindByInHosidInhostime(string inhosid, string inhostime) {
            // Both strings go to the rules layer as given; no trimming, parsing or null check
            // happens in this method.
            try{
                PadRecordTransRules rules=new PadRecordTransRules();
                return rules.FindByInHosidInhostime(inhosid,inhostime);
            }catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 归档 病患入库挂号平板电脑存储收费 自由医生模式
        /// </summary>
        public void TranInhosChargeDoc(string inhosid, string inhostime, string docUserid) {
            try
            {
                // This method returns nothing, so a caller learns of a failure only through the
                // LogonException thrown below.
                PadRecordTransRules rules = new PadRecordTransRules();
                rules.TranInhosChargeDoc(inhosid, inhostime,docUserid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as TranInhosChargeDoc but forwards to TranEPadChargeDoc, with the third id
        /// taken as an operator id; neither of the two methods calls the other here, so a caller
        /// that needs both must invoke each one itself.
        /// </summary>
        public void TranEPadChargeDoc(string inhosid, string inhostime, string docOpterid)
        {
            try
            {
                PadRecordTransRules rules = new PadRecordTransRules();
                rules.TranEPadChargeDoc(inhosid, inhostime, docOpterid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
     #endregion
	}
}
