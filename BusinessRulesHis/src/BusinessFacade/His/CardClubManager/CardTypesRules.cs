/*
 * Wraps card type persistence in per-call connections: each public method gets a fresh data-access
 * object from the factory, hands it to a new CardTypesDAO, and closes it in a finally block, so no
 * state is shared between calls. Insert, update and delete run inside a SingleTransaction that
 * commits after the DAO call and rolls back on any exception; reads run without one. Every
 * exception raised inside a try block is rethrown as LogonException carrying the original message
 * and inner exception. The two list queries post-process the returned rows, filling display
 * columns from code columns.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.CardClubManager {
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; all state lives in the
    /// locals of each method.
    /// </summary>
    public class CardTypesRules {
        public CardTypesRules() { }

        /// <summary>
        /// Writes the card type rows in entityData through the DAO. Open and Begin run before the
        /// try, so a failure there propagates unwrapped, while a DAO failure rolls back the
        /// transaction and surfaces as LogonException.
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
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                CardTypesdao.insertEntity(entityData);

                // Commit is reached only after the DAO call returns; if that call throws, control
                // skips here and the catch rolls back instead.
                st.Commit();
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released even while the
                // LogonException is propagating.
                dal.Close();
            }
        }

        /// <summary>
        /// Same transaction pattern as insertEntity, with the DAO's update in place of its insert.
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
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                CardTypesdao.updateEntity(entityData);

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
        /// Same transaction pattern, delegating deletion of entityData to the DAO.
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
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                CardTypesdao.deleteEntity(entityData);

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
        /// Read-only lookup by a single key value: no transaction is opened, only the connection,
        /// which is closed before the result reaches the caller.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                return CardTypesdao.FindByPrimaryKey(strKeyValue);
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
        /// Overload for keys given as an ArrayList, with the same connection and error handling as
        /// the single-key form.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dal = null;
            dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                return CardTypesdao.FindByPrimaryKey(KeyValue);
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
        /// Returns all card types with IS_SET_PWD_C and IS_FEECHARGING_CARD_C filled from their
        /// code columns. The returned DataSet must contain a T_CARD_TYPES table with all four
        /// columns; otherwise the indexer throws, and the error is rethrown as LogonException.
        /// </summary>
        public DataSet SelectAllItems()
        {
            IDataAccess dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                DataSet ds = CardTypesdao.SelectAllItems();
                foreach (DataRow drFrom in ds.Tables["T_CARD_TYPES"].Rows)
                {
                    // BeginEdit and EndEdit bracket both assignments, so the row's changes are
                    // applied together when EndEdit runs.
                    drFrom.BeginEdit();             
                    // Codes are compared after ToString and Trim, so a padded value such as "1 "
                    // still matches. A DBNull yields an empty string, matches neither branch, and
                    // leaves the display column as it was.
                    if (drFrom["IS_SET_PWD"].ToString().Trim() == "1")
                    {
                        drFrom["IS_SET_PWD_C"] = "否";
                    }
                    else
                        if (drFrom["IS_SET_PWD"].ToString().Trim() == "0")
                        {
                            drFrom["IS_SET_PWD_C"] = "是";
                        }
                    // Same mapping for the fee column: "1" sets "否", "0" sets "是", and any other
                    // value leaves the column unchanged.
                    if (drFrom["IS_FEECHARGING_CARD"].ToString().Trim() == "1")
                    {
                        drFrom["IS_FEECHARGING_CARD_C"] = "否";
                    }
                    else
                            if (drFrom["IS_FEECHARGING_CARD"].ToString().Trim() == "0")
                            {
                                drFrom["IS_FEECHARGING_CARD_C"] = "是";
                            }

                    drFrom.EndEdit();
                }
                return ds;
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
        /// Like SelectAllItems but over the DAO's FindAllItems result, and it also decodes
        /// ACTIVE_CONDITION (three codes) and CARDKIND (two codes) into their _C columns.
        /// </summary>
        public DataSet FindAllItems()
        {
            IDataAccess dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                DataSet ds = CardTypesdao.FindAllItems();
                foreach (DataRow drFrom in ds.Tables["T_CARD_TYPES"].Rows)
                {
                    drFrom.BeginEdit();
                    if (drFrom["IS_SET_PWD"].ToString().Trim() == "1")
                    {
                        drFrom["IS_SET_PWD_C"] = "否";
                    }
                    else
                        if (drFrom["IS_SET_PWD"].ToString().Trim() == "0")
                        {
                            drFrom["IS_SET_PWD_C"] = "是";
                        }
                    if (drFrom["IS_FEECHARGING_CARD"].ToString().Trim() == "1")
                    {
                        drFrom["IS_FEECHARGING_CARD_C"] = "否";
                    }
                    else
                            if (drFrom["IS_FEECHARGING_CARD"].ToString().Trim() == "0")
                            {
                                drFrom["IS_FEECHARGING_CARD_C"] = "是";
                            }
                    // ACTIVE_CONDITION maps "0", "1" and "2" to three different labels; a code
                    // outside that set, or a null, leaves ACTIVE_CONDITION_C untouched.
                    if (drFrom["ACTIVE_CONDITION"].ToString().Trim() == "0")
                    {
                        drFrom["ACTIVE_CONDITION_C"] = "未启用";
                    }
                    else if (drFrom["ACTIVE_CONDITION"].ToString().Trim() == "1")
                    {
                        drFrom["ACTIVE_CONDITION_C"] = "启用";
                    }
                    else if (drFrom["ACTIVE_CONDITION"].ToString().Trim() == "2")
                    {
                        drFrom["ACTIVE_CONDITION_C"] = "作废";
                    }
                    // CARDKIND recognises only "0" and "1"; for example, a stored "2" would leave
                    // CARDKIND_C as the DAO returned it.
                    if (drFrom["CARDKIND"].ToString().Trim() == "0")
                    {
                        drFrom["CARDKIND_C"] = "可写卡";
                    }
                    else if (drFrom["CARDKIND"].ToString().Trim() == "1")
                    {
                        drFrom["CARDKIND_C"] = "只读卡";
                    }
                    drFrom.EndEdit();
                }
                return ds;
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
        /// Returns the integer from the DAO's SelectCurrentItemsNo as is, opening and closing its
        /// own connection like the other reads.
        /// </summary>
        public int SelectCurrentItemsNo()
        {
            IDataAccess dal = DataAccessFactory.instance.CreateDataAccess();
            dal.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardTypesDAO CardTypesdao = new EntityDAO.His.CardClubManager.CardTypesDAO(dal);
                return CardTypesdao.SelectCurrentItemsNo();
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
