/*
 * Records card freeze and thaw operations and keeps each account's circuit state in step with
 * them. Every method opens its own connection from the factory and closes it in finally, and the
 * write methods also wrap their work in a SingleTransaction. In insertEntity and updateEntityTHAW,
 * the circuit state change made through CardAuthorizationDAO and the freeze record write therefore
 * commit or roll back together. Freezing sets the state to 1 and inserts a row from
 * T_CARD_FREEZE_THAW_ATHU; thawing sets it to 0 and updates from T_CARD_FREEZE_THAW. Exceptions
 * inside the try blocks are rethrown as LogonException.
 */
using System;
using System.Data;

using EntityDAO.His.CardClubManager;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.CardClubManager
{
    public class CardFreezeThawRules
    {
        public CardFreezeThawRules() { }

        /// <summary>
        /// Freezes the account named in the first row of T_CARD_FREEZE_THAW_ATHU. Only Rows[0] is
        /// read or stamped, so further rows get no transaction ID here. An empty table throws,
        /// rolls back and surfaces as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();

            SingleTransaction st = new SingleTransaction(dal);
            st.Begin();
            try
            {
                string strAccountID = string.Empty;             // 帐户ID

                int iConnectStatus = -1;

                // State 1 is what this freeze path writes; updateEntityTHAW writes 0 for the same
                // account.
                iConnectStatus = 1;
                
                strAccountID = entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["ACCOUNT_ID"].ToString().Trim();

                // The transaction ID concatenates LOCKOPERATOR, LOCKDATE formatted as a 14-digit
                // yyyyMMddHHmmss stamp, and ACCOUNT_ID, with no separators. For operator "A1" and
                // account "77" it is "A1", then the 14 digits, then "77". A null LOCKDATE makes
                // Convert.ToDateTime throw before any database write.
                string strTransactionID = entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["LOCKOPERATOR"].ToString() 
                                        + Convert.ToDateTime(entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["LOCKDATE"]).ToString("yyyyMMddHHmmss") 
                                        + entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["ACCOUNT_ID"].ToString();
                CardFreezeThawDAO CardFreezeThawdao = new CardFreezeThawDAO(dal);
                CardAuthorizationDAO CardAuthorizationDAO = new CardAuthorizationDAO(dal);
                // The circuit state is changed before the freeze row is inserted. Both share the
                // open transaction, so an insert failure also undoes this update.
                CardAuthorizationDAO.updateCIRCUIT_STATEbyAccount_ID(strAccountID, iConnectStatus);

                entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0].BeginEdit();
                entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["TRANSACTION_ID"] = strTransactionID;
                // The unlock fields are filled with fixed values, and the row is stamped before
                // the DAO call so it is written with TRANSACTION_ID already set.
                entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["UNLOCKOPERATOR"] = "0000";
                entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0]["UNLOCKDATE"] = DateTime.Parse("9998-12-31");
                entityData.Tables["T_CARD_FREEZE_THAW_ATHU"].Rows[0].EndEdit();
                // The DAO is told to insert from the T_CARD_FREEZE_THAW_ATHU table of entityData.
                CardFreezeThawdao.insertEntity(entityData, "T_CARD_FREEZE_THAW_ATHU");
                st.Commit();
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// Plain update of the freeze records through the DAO; unlike updateEntityTHAW, it leaves
        /// the circuit state untouched.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();

            SingleTransaction st = new SingleTransaction(dal);
            st.Begin();
            try
            {
                CardFreezeThawDAO CardFreezeThawdao = new CardFreezeThawDAO(dal);
                CardFreezeThawdao.updateEntity(entityData);
                st.Commit();
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// 解冻，两个表的操作。
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityTHAW(DataSet entityData)
        {
            // Reads the account from the first row of T_CARD_FREEZE_THAW, not the _ATHU table used
            // by insertEntity, so callers must supply that table with at least one row.
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();

            SingleTransaction st = new SingleTransaction(dal);
            st.Begin();
            try
            {
                string strAccountID = string.Empty;                                         // 帐户ID

                int iConnectStatus = -1;

                iConnectStatus = 0;

                strAccountID = entityData.Tables["T_CARD_FREEZE_THAW"].Rows[0]["ACCOUNT_ID"].ToString().Trim();

                CardFreezeThawDAO CardFreezeThawdao = new CardFreezeThawDAO(dal);
                CardAuthorizationDAO CardAuthorizationDAO = new CardAuthorizationDAO(dal);
                // Circuit state 0 is written first, then the DAO update; a failure in either rolls
                // back both.
                CardAuthorizationDAO.updateCIRCUIT_STATEbyAccount_ID(strAccountID, iConnectStatus);

                CardFreezeThawdao.updateEntity(entityData);
                st.Commit();
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// Deletes through the DAO in a transaction without touching the circuit state, so deleting
        /// a freeze record does not change the account's state.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();

            SingleTransaction st = new SingleTransaction(dal);
            st.Begin();
            try
            {
                CardFreezeThawDAO cardFreezeThawdao = new CardFreezeThawDAO(dal);
                cardFreezeThawdao.deleteEntity(entityData);
                st.Commit();
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// Key lookup with a connection only, no transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                CardFreezeThawDAO cardFreezeThawdao = new CardFreezeThawDAO(dal);
                return cardFreezeThawdao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// ArrayList overload of the key lookup, with the same handling.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                CardFreezeThawDAO cardFreezeThawdao = new CardFreezeThawDAO(dal);
                return cardFreezeThawdao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// 根据Account_ID查询患者就诊卡信息
        /// </summary>
        /// <param name="Account_ID"></param>
        /// <returns></returns>
        public DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string Account_ID)
        {
            // Delegates to the DAO on a connection of its own, which is closed before the DataSet
            // is returned to the caller.
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                CardFreezeThawDAO cardFreezeThawdao = new CardFreezeThawDAO(dal);
                return cardFreezeThawdao.SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(Account_ID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }

        /// <summary>
        /// 没有就诊卡时，查询信息
        /// </summary>
        /// <param name="patientname">姓名</param>
        /// <param name="id">身份证号</param>
        /// <returns>数据集</returns>
        public DataSet QueryInformationWithNoCard(string patientname, string id)
        {
            // Same connection-per-call pattern; both search values go to the DAO unchanged, with
            // no trimming or null checks here.
            IDataAccess dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                CardFreezeThawDAO cardFreezeThawdao = new CardFreezeThawDAO(dal);
                return cardFreezeThawdao.QueryInformationWithNoCard(patientname, id);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dal.Close();
            }
        }
    }
}    
