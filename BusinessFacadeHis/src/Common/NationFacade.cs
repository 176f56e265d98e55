/*
 * Exposes insert, update, delete and lookup operations for one kind of entity, passing each
 * request to a new NationRules instance and returning its result unchanged. Because the class
 * derives from MarshalByRefObject, a caller in another application domain works through a proxy
 * rather than a copy. No field is shared between calls, so the methods can be called in any order.
 * Every failure from the rules layer is rethrown as a LogonException that carries the original
 * message and keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Class <c>NationFacade</c> summary description for NationFacade.
	/// Create Time： 2009-04-01 16:01:19
	/// </summary>
	public class NationFacade:MarshalByRefObject
	{
		#region 构造函数
            /// <summary>
            /// 构造函数
            /// </summary>
            public NationFacade(){}
	     #endregion ;
         #region 增加实体信息
        /// <summary>
        /// 在数据库中插入实体的信息
        /// </summary>
        /// <param name="entityData">包含实体的信息的DataSet</param>
        public void insertEntity(DataSet entityData){
          // The rules object is created for this call and never kept, so nothing from one request
          // carries into the next.
          try{
            NationRules rules=new NationRules();
            rules.insertEntity(entityData);
          }catch(Exception ex){
             // Wrapping keeps the first error reachable through InnerException, while callers only
             // need to catch LogonException.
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
            NationRules rules=new NationRules();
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
            NationRules rules=new NationRules();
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
           // The key is passed as Object with no checks here, so what a null or a wrongly typed
           // key does is left to NationRules.
           try{
                NationRules rules=new NationRules();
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
           // Composite-key variant: the list is handed on as is, so the order and content of its
           // elements must be whatever the rules layer expects.
           try{
               NationRules rules=new NationRules();
               return rules.FindByPrimaryKey(KeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
        #endregion
        /// <summary>
        /// 找到编辑后的对象实体
        /// </summary>
        /// <returns>包含实体的DataSet</returns>
        public DataSet FindAllByID()
        {
            try
            {
                // Takes no arguments; the rows returned are chosen entirely by
                // NationRules.FindAllByID.
                NationRules rules = new NationRules();
                return rules.FindAllByID();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
