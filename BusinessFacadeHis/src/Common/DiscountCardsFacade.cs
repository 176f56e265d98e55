/*
 * Serves discount-card records to remote callers. Every method creates a new DiscountCardsRules,
 * forwards its arguments unchanged to the rules method of the same name, and passes back whatever
 * DataSet (or nothing) that method returns. The class derives from MarshalByRefObject, so a caller
 * in another application domain works through a proxy while the rules code runs on the facade's
 * side. Nothing is stored between calls. Every failure surfaces as a LogonException whose message
 * is the original one and whose InnerException is the original exception.
 */
using System;
using System.Data;
using System.Collections;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// DiscountCards's service
    /// </summary>
    public class DiscountCardsFacade :MarshalByRefObject
    {
        /// <summary>
        /// default construction
        /// </summary>
        public DiscountCardsFacade() { }

        #region 字典维护

        /// <summary>
        /// set Entity
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Construction and the call share one try block, so a failure in either one yields the
            // same wrapped exception.
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business = new BusinessRules.His.Common.DiscountCardsRules();
                business.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// update entity
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                business.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// delete entity
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                business.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// find entity by primary key
        /// </summary>
        /// <param name="strKeyValue"> </param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Overload resolution picks this version whenever the argument's static type is not
            // ArrayList, and that includes an ArrayList held in an object variable.
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                return business.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Chosen when the argument is statically typed as ArrayList; the list is forwarded as is,
        /// so its length and element order must match what the rules FindByPrimaryKey(ArrayList)
        /// expects.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                return business.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// cursor
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                // Returns every row the rules FindAll gives back; FindEnableAll below is the
                // variant whose summary says it leaves out deleted cards.
                return business.FindAll();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询没有被删除的所有优惠卡
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindEnableAll()
        {
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                return business.FindEnableAll();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 查询没有被删除的所有优惠卡-通过摘要查询
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        public System.Data.DataSet FindEnableAllBySummary(string CardTypeID, string ChargeKindID, string summary, string DiscountType)
        {
            // All four filter strings are passed in the order they are declared, with no trimming
            // and no null check, so swapping CardTypeID and ChargeKindID at a call site compiles
            // and goes through unnoticed here.
            try
            {
                BusinessRules.His.Common.DiscountCardsRules business
                    = new BusinessRules.His.Common.DiscountCardsRules();
                return business.FindEnableAllBySummary(CardTypeID, ChargeKindID, summary, DiscountType);
            }
            catch (Exception exp)
            {
                // Whatever the rules call throws arrives as LogonException, so callers that branch
                // on the type of failure must look at InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion
    }
}
