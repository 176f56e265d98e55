/*
 * Passes data requests for one table to ProductareaRules: DataSet insert, update and delete, key
 * lookups, two whole-set queries and a delete by id. Each call makes a new rules object, forwards
 * its arguments and returns the result untouched, so the facade holds no state. It derives from
 * MarshalByRefObject for use across application domains. All methods except deleteProductarea
 * rethrow failures as LogonException; that one throws a plain Exception, so callers that catch
 * only LogonException will not catch its errors.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Class <c>ProductareaFacade</c> summary description for ProductareaFacade.
	/// Create Time： 2009-03-19 11:33:01
	/// </summary>
	public class ProductareaFacade:MarshalByRefObject
	{
		#region 构造函数
            /// <summary>
            /// 构造函数
            /// </summary>
            public ProductareaFacade(){}
	     #endregion ;
         #region 增加实体信息
        /// <summary>
        /// 在数据库中插入实体的信息
        /// </summary>
        /// <param name="entityData">包含实体的信息的DataSet</param>
        public void insertEntity(DataSet entityData){
          // A failed insert surfaces as LogonException, with the rules-layer error kept as
          // InnerException.
          try{
            ProductareaRules rules=new ProductareaRules();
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
            ProductareaRules rules=new ProductareaRules();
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
            ProductareaRules rules=new ProductareaRules();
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
           // Single key of any type, forwarded as is.
           try{
                ProductareaRules rules=new ProductareaRules();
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
           // Composite key list, forwarded unchanged.
           try{
               ProductareaRules rules=new ProductareaRules();
               return rules.FindByPrimaryKey(KeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
       /// <summary>
       /// 找到满足特定条件的所有实体
       /// </summary>
       /// <returns>DataSet实体集合</returns>
        public DataSet FindAll(){
          // Takes no condition; whatever filter applies lives in ProductareaRules.FindAll.
          try{
            ProductareaRules rules=new ProductareaRules();
             return rules.FindAll();
          }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
        }
        #endregion

        /// <summary>
        /// 找到所有仓库物资
        /// </summary>
        public DataSet FindMaterialAll() {
            // Backed by a different rules method than FindAll, so its rows come from the query
            // inside FindMaterialAll.
            try {
                ProductareaRules rules=new ProductareaRules();
                return rules.FindMaterialAll();
            }
            catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除仓库maxid的数据到最后一条
        /// </summary>
        public void deleteProductarea(string productareaid)
        {
            // Only the id string is sent; which rows are removed is decided inside
            // ProductareaRules.deleteProductarea.
            try
            {
                ProductareaRules rules = new ProductareaRules();
                rules.deleteProductarea(productareaid);
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this wraps the error in System.Exception, still
                // keeping the message and the original as InnerException.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
