/*
 * Wraps Card_FranchiserRules for callers. Each public method builds a new rules object, passes its
 * arguments through and returns the result untouched, so the facade adds no checks of its own.
 * Records are written as whole DataSets or deleted by an integer member id, and are read back by
 * key, by id, as a full set or as a count. There are no fields, so calls are independent and need
 * no set order. Any exception from the rules layer is rethrown as a LogonException with the same
 * message and the original as its inner exception.
 */
namespace BusinessFacade.His.CardClubManager
{
    using BusinessRules.His.CardClubManager;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Deriving from MarshalByRefObject lets clients in another application domain call this object
    /// through a proxy.
    /// </summary>
    public class Card_FranchiserFacede : MarshalByRefObject
    {
        /// <summary>
        /// 保存会员资料
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                rules.insertEntity(entityData);
            }
            catch (Exception exception)
            {
                // The wrap hides the original exception type from callers that catch by type, so
                // they must look at InnerException to tell one failure from another.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改会员资料
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                rules.updateEntity(entityData);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除会员资料
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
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
                Card_FranchiserRules rules = new Card_FranchiserRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 判断会员有没有没退的卡
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                // This overload shares its name with the object-keyed FindByPrimaryKey, and C#
                // chooses between them by static type, so an ArrayList typed as object reaches the
                // object overload instead.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询会员基本资料
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllFranchiser()
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                return rules.GetAllFranchiser();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据会员ID查询会员基本资料
        /// </summary>
        /// <param name="MID"></param>
        /// <returns></returns>
        public DataSet GetlFranchiserByMid(int MID)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                // MID goes to the rules layer as given, and the facade does not reject zero or
                // negative ids.
                return rules.GetlFranchiserByMid(MID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询所有会员人数
        /// </summary>
        /// <returns></returns>
        public int SelectCurrentItemsNo()
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                // The count comes straight from the rules layer. If that layer throws, the caller
                // gets a LogonException and no count.
                return rules.SelectCurrentItemsNo();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="memberid"></param>
        public void deleteEntity(int memberid)
        {
            try
            {
                Card_FranchiserRules rules = new Card_FranchiserRules();
                // This overloads the DataSet-based deleteEntity. A call passing null binds to the
                // DataSet version, because int cannot be null.
                rules.deleteEntity(memberid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
