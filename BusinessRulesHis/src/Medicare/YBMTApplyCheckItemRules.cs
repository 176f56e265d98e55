/*
 * Implements the YBMTApplyCheckItemData rules by wrapping YBMTApplyCheckItemDAO calls in
 * connection handling. Every write goes through Common, which opens the connection chosen by
 * otherConnectionStringIndex and begins one transaction. It then runs a delegate against a new DAO
 * and commits or rolls back, so a whole list either commits together or is rolled back together.
 * Reads open a connection without a transaction and make one DAO call. Short overloads forward
 * with null for the missing arguments, and any exception raised inside the try blocks reaches the
 * caller as a LogonException wrapping the original.
 */
namespace BusinessRules.His.Medicare
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.Medicare;
    using EntityData.His.Medicare;
    using IBusinessRules.His.Medicare;

    public class YBMTApplyCheckItemRules : BusinessRulesBase, IYBMTApplyCheckItemRules
    {
        #region Privates

        /// <summary>
        /// Opens the connection, begins a SingleTransaction on it, runs func, and commits,
        /// returning func's int. On any exception from func or Commit, the transaction is rolled
        /// back and a LogonException is thrown with the original message and the original exception
        /// as inner. The finally block closes the connection after either path.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTApplyCheckItemDAO, int> func)
        {
            #region 构造及开启
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            #endregion

            try
            {
                // The DAO is built on the same data object the transaction was begun on.
                YBMTApplyCheckItemDAO dao = new YBMTApplyCheckItemDAO(data);

                int r = func(data, dao);

                #region Commit
                st.Commit();
                return r;
                #endregion
            }
            catch (Exception ex)
            {
                #region Rollback
                // Rollback comes before the rethrow, so no partial writes from the delegate are
                // committed.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
                #endregion
            }
            finally
            {
                #region Close
                data.Close();
                #endregion
            }
        }

        #endregion

        #region Insert

        public int Insert(YBMTApplyCheckItemData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex)
        {
            int c;
            return c = Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // AcceptChange runs only after dao.Insert returns without throwing, so a
                    // failed insert leaves the entity's change state untouched.
                    int r = dao.Insert(entity);
                    entity.AcceptChange();
                    return r;
                });
        }

        public void Insert(EntityList<YBMTApplyCheckItemData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Entities are inserted in list order inside one transaction. If the third
                    // insert throws, for example, the first two are rolled back and
                    // list.AcceptChange is never reached.
                    foreach (YBMTApplyCheckItemData entity in (List<YBMTApplyCheckItemData>)list)
                    {
                        dao.Insert(entity);
                    }

                    list.AcceptChange();
                    // Common requires an int result; this value is discarded by the void method.
                    return 1;
                });
        }

        #endregion

        #region Update

        public int Update(YBMTApplyCheckItemData entity)
        {
            return Update(entity, null);
        }

        public int Update(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex)
        {
            int c;
            return c = Common(otherConnectionStringIndex, (data, dao) =>
            {
                // As with Insert, the entity's changes are accepted only after the DAO update
                // succeeds.
                int r = dao.Update(entity);
                entity.AcceptChange();
                return r;
            });
        }

        public void Update(EntityList<YBMTApplyCheckItemData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // All updates share one transaction; the list's changes are accepted once,
                    // after the last update.
                    foreach (YBMTApplyCheckItemData entity in (List<YBMTApplyCheckItemData>)list)
                    {
                        dao.Update(entity);
                    }

                    list.AcceptChange();
                    return 1;
                });
        }

        #endregion

        #region Delete

        public int Delete(string mtapplycheckitemlno)
        {
            return Delete(mtapplycheckitemlno, null);
        }

        public int Delete(string mtapplycheckitemlno, int? otherConnectionStringIndex)
        {
            int c;
            return c = Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's result directly; no entity exists here, so there is nothing to
                // AcceptChange.
                return dao.Delete(mtapplycheckitemlno);
            });
        }

        public int Delete(YBMTApplyCheckItemData entity)
        {
            // Only the key is used, and the call forwards through the string overload, which
            // passes null as the connection index.
            return Delete(entity.Mtapplycheckitemlno);
        }

        public int Delete(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex)
        {
            int r = Delete(entity.Mtapplycheckitemlno, otherConnectionStringIndex);
            return r;
        }

        public void Delete(EntityList<YBMTApplyCheckItemData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Each entity is deleted by its key in one transaction; unlike Insert and
                    // Update, no AcceptChange is called on the list.
                    foreach (YBMTApplyCheckItemData entity in (List<YBMTApplyCheckItemData>)list)
                    {
                        dao.Delete(entity.Mtapplycheckitemlno);
                    }

                    return 1;
                });
        }

        #endregion

        #region Save

        public void Save(YBMTApplyCheckItemData entity)
        {
            Save(entity, null);
        }

        public void Save(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Modified maps to Update, Added to Insert and Deleted to a delete by key. Any
                    // other state returns 1 straight away, so nothing is written and AcceptChange
                    // is skipped. For example, an Added entity is inserted and then marked
                    // accepted.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Mtapplycheckitemlno);
                            break;
                        default:
                            return 1;
                    }

                    entity.AcceptChange();
                    return 1;
                });
        }

        public void Save(EntityList<YBMTApplyCheckItemData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is written according to its own state. Entities in any other state
                // are skipped without ending the loop.
                foreach (YBMTApplyCheckItemData entity in (List<YBMTApplyCheckItemData>)list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Mtapplycheckitemlno);
                            break;
                    }
                }

                // Entities held in list.DeleteList are also deleted by key, after the in-list
                // entities; a null DeleteList is skipped. For example, a list holding one Added
                // and one Modified entity, plus one entry in DeleteList, gives an insert, an
                // update and a delete in that order within one transaction.
                if (list.DeleteList != null)
                {
                    foreach (YBMTApplyCheckItemData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Mtapplycheckitemlno);
                    }
                }

                // Changes are accepted once, after every write, including those from DeleteList,
                // has succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region Gets YBMTApplyCheckItemData

        public EntityList<YBMTApplyCheckItemData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<YBMTApplyCheckItemData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes context by isOrderBy: GetAll(true, "x") becomes GetAll("x", null, null), and
        /// GetAll(false, "x") becomes GetAll(null, "x", null).
        /// </summary>
        public EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        public EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads use no transaction. The connection is opened, the DAO query runs, and the finally
        /// block closes the connection even after the return value has been obtained. Errors are
        /// rethrown as LogonException.
        /// </summary>
        public EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            #region 构造及开启
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            #endregion

            try
            {
                YBMTApplyCheckItemDAO dao = new YBMTApplyCheckItemDAO(data);

                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                #region Close
                data.Close();
                #endregion
            }
        }

        public EntityList<YBMTApplyCheckItemData> Get(string whereClause)
        {
            // Passes null for both orderBy and sqlText, leaving only the filter.
            return Get(whereClause, null, null, null);
        }

        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll, with whereClause carried through unchanged in both branches.
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Like GetAll, this read uses a connection without a transaction and passes whereClause,
        /// orderBy and sqlText to the DAO unchanged.
        /// </summary>
        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            #region 构造及开启
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            #endregion

            try
            {
                YBMTApplyCheckItemDAO dao = new YBMTApplyCheckItemDAO(data);

                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                #region Close
                data.Close();
                #endregion
            }
        }

        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno)
        {
            // Looks up by key with null sqlText on the connection selected by a null index.
            return GetByPrimaryKey(mtapplycheckitemlno, null, null);
        }

        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtapplycheckitemlno, null, otherConnectionStringIndex);
        }

        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText)
        {
            return GetByPrimaryKey(mtapplycheckitemlno, sqlText, null);
        }

        /// <summary>
        /// Opens a connection, asks the DAO for the one entity with this key, and returns whatever
        /// the DAO gives. The connection is closed in finally, and errors are wrapped in
        /// LogonException.
        /// </summary>
        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText, int? otherConnectionStringIndex)
        {
            #region 构造及开启
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            #endregion

            try
            {
                YBMTApplyCheckItemDAO dao = new YBMTApplyCheckItemDAO(data);

                return dao.GetByPrimaryKey(mtapplycheckitemlno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                #region Close
                data.Close();
                #endregion
            }
        }

        #endregion
    }
}
