/*
 * Forwards requests about held patient records to PatientInfoHangRules: DataSet insert, update and
 * delete, key lookups, a full-data load for one hang id, and a list query by a day count with or
 * without an operator filter. Every method creates its own rules object and passes arguments and
 * results through unchanged, so calls share no state and need no order. The class derives from
 * MarshalByRefObject, so remote callers use it through a proxy. Each exception is rethrown as a
 * LogonException holding the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Class <c>PatientInfoHangFacade</c> summary description for PatientInfoHangFacade.
	/// Create Time： 2009-06-15 9:34:17
	/// </summary>
	public class PatientInfoHangFacade:MarshalByRefObject
	{
		#region 构造函数
            /// <summary>
            /// 构造函数
            /// </summary>
            public PatientInfoHangFacade(){}
	     #endregion ;
         #region 增加实体信息
        /// <summary>
        /// 在数据库中插入实体的信息
        /// </summary>
        /// <param name="entityData">包含实体的信息的DataSet</param>
        public void insertEntity(DataSet entityData){
          // No validation of entityData happens here; an empty or null DataSet reaches the rules
          // layer as is.
          try{
            PatientInfoHangRules rules=new PatientInfoHangRules();
            rules.insertEntity(entityData);
          }catch(Exception ex){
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
            PatientInfoHangRules rules=new PatientInfoHangRules();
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
            PatientInfoHangRules rules=new PatientInfoHangRules();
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
           // Lookup by a single key value of any type, forwarded without checks.
           try{
                PatientInfoHangRules rules=new PatientInfoHangRules();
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
           // The ArrayList of key conditions is forwarded by reference, with its elements neither
           // checked nor reordered.
           try{
               PatientInfoHangRules rules=new PatientInfoHangRules();
               return rules.FindByPrimaryKey(KeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
        #endregion

        #region 取得此患者存储的记录集(取得全部信息)
        /// <summary>
        /// Returns the DataSet that the rules layer builds for the given hangId; this method itself
        /// writes nothing.
        /// </summary>
        public DataSet SetFullPatientInfoData(string hangId)
        {
            try
            {
                PatientInfoHangRules rules = new PatientInfoHangRules();
                return rules.SetFullPatientInfoData(hangId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #region 取得指定时间特定类型的inhos记录集
        /// <summary>
        /// Days stays a string here, so any conversion to a number, and what happens with an empty
        /// or non-numeric value, belong to PatientInfoHangRules.
        /// </summary>
        public DataSet GetHangList(string Days)
        {
            try
            {
                PatientInfoHangRules rules = new PatientInfoHangRules();
                return rules.GetHangList(Days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #region 取得指定时间和操作员特定类型的inhos记录集
        /// <summary>
        /// Overload of GetHangList that adds OperatorID; the caller chooses between the two forms,
        /// as neither one calls the other.
        /// </summary>
        public DataSet GetHangList(string Days, string OperatorID)
        {
            try
            {
                PatientInfoHangRules rules = new PatientInfoHangRules();
                return rules.GetHangList(Days, OperatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
