/*
 * Forwards PackExchange inserts, updates, deletes, lookups, exchange deletion and exchange
 * auditing to PackExchangeRules. Each method creates its own rules object, makes exactly one call
 * with its arguments unchanged and returns any result as given. The facade stores nothing between
 * calls. All exceptions are rethrown as Sylatro.ExceptionManagement.LogonException, with the
 * original as InnerException.
 */
using BusinessRules.His.ProvideService;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.ProvideService
{
    /// <summary>
    /// As a MarshalByRefObject, the facade is used by reference through a proxy when called across
    /// domains.
    /// </summary>
    public class PackExchangeFacade : MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor; rules objects are created per method and never stored.
        /// </summary>
        public PackExchangeFacade()
        { }

        #region 常用方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 插入药品交换主表和从表信息
        /// 新增满箱交接单
        /// 交换药品审核
        /// </summary>
        /// <param name="exchangeData"></param>
        /// <param name="exchangeListData"></param>
        public void insertEntity(DataSet exchangeData, DataSet exchangeListData)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // Both DataSets go to the rules in a single call, so how the main and list data
                // are saved together is decided there.
                Rules.insertEntity(exchangeData, exchangeListData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                // Whatever fails inside the delete, the caller sees one LogonException whose
                // Message matches the original.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // Bound when the argument is statically an ArrayList; an object-typed list would
                // go to the single-key overload.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #endregion
        #region 特有方法
        public DataSet FindExchangeInfo(string officeId, int state)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // The (string, int) signature separates this lookup from FindExchangeInfo(string),
                // and passing an office ID and a state selects it.
                return Rules.FindExchangeInfo(officeId, state);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindExchangeInfo(string exchangeNo)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // A single string selects this overload, so an office ID passed alone would be
                // treated as an exchange number.
                return Rules.FindExchangeInfo(exchangeNo);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void DeleteExchangeInfo(string exchangeNo)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // Deletes by exchange number, unlike deleteEntity, which takes a DataSet; the
                // string is forwarded unchecked.
                Rules.DeleteExchangeInfo(exchangeNo);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 药品交换审核
        /// </summary>
        /// <param name="exchangeData">交换药品的主表信息</param>
        /// <param name="exchangeListData">交换药品的明细信息</param>
        public void ExchangeAuditing(DataSet exchangeData, DataSet exchangeListData)
        {
            try
            {
                PackExchangeRules Rules = new PackExchangeRules();
                // Main and list DataSets are forwarded together, in that order, and the facade
                // does no auditing itself.
                Rules.ExchangeAuditing(exchangeData, exchangeListData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion


    }
}
