/*
 * Exposes card franchiser records by handing each request to a new Card_Franchiser_RecordRules
 * object and returning its result unchanged. The class has no fields, so calls share no state and
 * can come in any order. Any exception from the rules layer is rethrown as a LogonException with
 * the same message and the original as its inner exception. Because the class derives from
 * MarshalByRefObject, an instance can be used from another application domain through a proxy.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.CardClubManager;
namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// Facade over Card_Franchiser_RecordRules.
    /// </summary>
    public class Card_Franchiser_RecordFacede : MarshalByRefObject
    {
        #region 构造函数

        /// <summary>
        /// There is nothing to set up, because each operation builds its own rules object and the
        /// class keeps no fields.
        /// </summary>
        public Card_Franchiser_RecordFacede()
		{
		}

        #endregion 

        #region 插入操作

        /// <summary>
        /// The DataSet goes to the rules layer untouched. Nothing is returned, so a failure shows
        /// only as a thrown LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created inside the try, so a failure in its constructor is
                // wrapped the same way as a failure in the call.
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception is kept inside the LogonException, so callers catch one
                // type for every failure.
                throw new LogonException(ex.Message, ex);

            }

        }

        #endregion 

        #region 更新操作

        /// <summary>
        /// The caller's DataSet is forwarded as it is, and errors come back wrapped, as in
        /// insertEntity.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        #endregion 

        #region 删除操作

        /// <summary>
        /// The facade does not look at which rows the DataSet marks for removal. That choice is
        /// left to the rules layer.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {               
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        #endregion 

        #region 根据主键获取实体

        /// <summary>
        /// The key arrives as object and is passed on without any type check or conversion.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {               
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// This overload takes a list of key values for a composite key. How they pair with columns
        /// is set by the rules layer.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        #endregion 
      
        #region 获取所有卡俱乐部代发人
        /// <summary>
        /// Returns every franchiser record the rules layer supplies. No filtering is done here.
        /// </summary>
        public DataSet GetAllFranchiser()
        {
            try
            {
                Card_Franchiser_RecordRules rules = new Card_Franchiser_RecordRules();
                return rules.GetAllFranchiser();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }
        #endregion //获取所有卡俱乐部代发人

    }
}
