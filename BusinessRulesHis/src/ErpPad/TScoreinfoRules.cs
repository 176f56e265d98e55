/*
 * Wraps TScoreinfoDAO calls for score records with connection and transaction handling, choosing
 * the database by an optional connection-string index that is passed unchanged to
 * GetDataAccessByConnectionStringIndex. Every write method, single or list, runs its DAO work
 * through Common, so a whole list is inserted, updated, deleted or saved in one transaction that
 * commits only if every DAO call returns without throwing. Read methods open a connection, make
 * one DAO query and close it, with no transaction. Failures from reads and writes alike reach the
 * caller as a LogonException carrying the original message and inner exception, and the connection
 * is closed on every path.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ErpPad;
using Sylatro.Data;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// Each public overload without an index forwards null as the index, so the overloads that take
    /// an index are the ones that do the work.
    /// </summary>
    public class TScoreinfoRules : BusinessRulesBase, ITScoreinfoRules
    {
        /// <summary>
        /// Opens the connection chosen by the index, begins a SingleTransaction, builds one
        /// TScoreinfoDAO on that connection and passes both to func. The func's return value is
        /// returned after commit. Any exception from func or from Commit triggers a rollback and is
        /// rethrown wrapped.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess,TScoreinfoDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction ts = new SingleTransaction(data);
            ts.Begin();
            try
            {
                TScoreinfoDAO dao = new TScoreinfoDAO(data);
                // The DAO shares the data object given to SingleTransaction, so its statements run
                // on the connection the transaction was begun on.
                int i = func(data,dao);
                ts.Commit();
                return i;
            }
            catch (Exception ex)
            {
                ts.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after commit and also after rollback and rethrow, so the connection is
                // released on both paths.
                data.Close();
            }
        }
        #region Insert
        #region Insert(TScoreinfoData entity)
        public int Insert(TScoreinfoData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(TScoreinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The count returned by dao.Insert is what the caller of this overload receives.
                int i = dao.Insert(entity);
                // Called only once dao.Insert has returned, so a failed insert leaves the entity's
                // change state untouched.
                entity.AcceptChange();
                return i;
            });
        }
        #endregion

        #region Insert(EntityList<TScoreinfoData> list)
        public void Insert(EntityList<TScoreinfoData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // A throw on any element ends the loop, Common rolls back the rows written for the
                // earlier elements, and list.AcceptChange is skipped.
                foreach (TScoreinfoData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 only fills Common's int return type; this overload itself returns
                // void.
                return 1;
            });
        }
        #endregion
        #endregion

        #region Update
        #region Update(TScoreinfoData entity)
        public int Update(TScoreinfoData entity)
        {
            return Update(entity, null);
        }
        public int Update(TScoreinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.Update(entity);
                entity.AcceptChange();
                return i;
            });
        }
        #endregion

        #region Update(EntityList<TScoreinfoData> list)
        public void Update(EntityList<TScoreinfoData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as the list insert: one transaction for all elements, with changes
                // accepted on the list only after every update has returned.
                foreach (TScoreinfoData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion
        #endregion

        #region Delete
        #region Delete(string scoreid)
        public int Delete(string scoreid)
        {
            return Delete(scoreid, null);
        }
        public int Delete(string scoreid, int? otherConnectionStringIndex)
        {
            // Returns dao.Delete's count directly; there is no entity here to accept changes on.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(scoreid));
        }
        public int Delete(TScoreinfoData entity)
        {
            // Forwards only Scoreid, so the entity's other fields play no part in the delete.
            return Delete(entity.Scoreid);
        }
        public int Delete(TScoreinfoData entity, int? otherConnectionStringIndex)
        {
            // Like the overload above, only the key reaches the DAO, here together with the chosen
            // connection index.
            int i = Delete(entity.Scoreid, otherConnectionStringIndex);
            return i;
        }
        #endregion

        #region Delete(EntityList<TScoreinfoData> list)
        public void Delete(EntityList<TScoreinfoData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex)
        {
            // Deletes by key, element by element, in one transaction; the entities' EditState is
            // not consulted.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TScoreinfoData entity in list)
                {
                    dao.Delete(entity.Scoreid);
                }
                return 1;
            });
        }
        #endregion
        #endregion

        #region Save
        #region Save(TScoreinfoData entity)
        public void Save(TScoreinfoData entity)
        {
            Save(entity, null);
        }
        public void Save(TScoreinfoData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call: Modified updates, Added inserts, and Deleted
                // deletes by Scoreid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Scoreid);
                        break;
                    default:
                        // Any other state writes nothing and returns before AcceptChange, so the
                        // entity's state is left as it was.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Save(EntityList<TScoreinfoData> list)
        public void Save(EntityList<TScoreinfoData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TScoreinfoData entity in list)
                {
                    // Same dispatch as the single Save but with no default branch: an entity in
                    // any other state is skipped and the loop moves on.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Scoreid);
                            break;
                    }
                }
                // DeleteList entries are deleted by Scoreid after the main loop, and a null
                // DeleteList is skipped. For example, a list holding one Added entity and one
                // Modified entity plus one DeleteList entry gives an insert, an update and then a
                // delete, all under one commit.
                if (list.DeleteList != null)
                {
                    foreach (TScoreinfoData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Scoreid);
                    }
                }
                // Runs only after every insert, update and delete above has returned.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion
        #endregion

        #region Retrieve
        #region GetAll
        /// <summary>
        /// 取出数据集合
        /// </summary>
        /// <returns></returns>
        public EntityList<TScoreinfoData> GetAll()
        {
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 取出数据集合
        /// </summary>
        /// <returns></returns>
        public EntityList<TScoreinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy decides which slot context fills. GetAll(true, "x") becomes GetAll("x", null,
        /// null), with x as orderBy, while GetAll(false, "x") becomes GetAll(null, "x", null), with
        /// x as sqlText.
        /// </summary>
        public EntityList<TScoreinfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null,null);
            }
            else
            {
                return GetAll(null, context,null);
            }
        }
        public EntityList<TScoreinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }
        public EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction: the connection is opened, queried once and closed in
            // finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TScoreinfoDAO dao = new TScoreinfoDAO(data);
                // orderBy and sqlText reach dao.GetAll unchanged; how they shape the query is
                // decided there.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Query errors are wrapped in LogonException in the same way as write errors.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get(string whereClause)
        /// <summary>
        /// 取出数据集合 where语句
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <returns></returns>
        public EntityList<TScoreinfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 取出数据集合 where语句
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <returns></returns>
        public EntityList<TScoreinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Routes context exactly as GetAll(bool, string) does, keeping whereClause in first place:
        /// true makes it orderBy, false makes it sqlText.
        /// </summary>
        public EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null,null);
            }
            else
            {
                return Get(whereClause, null, context,null);
            }
        }
        public EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }
        public EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// Passes whereClause, orderBy and sqlText unchanged to dao.Get, on a connection opened
        /// only for this call.
        /// </summary>
        public EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TScoreinfoDAO dao = new TScoreinfoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey
        public TScoreinfoData GetByPrimaryKey(string scoreid)
        {
            return GetByPrimaryKey(scoreid, null, null);
        }
        /// <summary>
        /// Passes null for sqlText, so the DAO's lookup runs without extra SQL text.
        /// </summary>
        public TScoreinfoData GetByPrimaryKey(string scoreid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(scoreid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Because a null literal converts to both string and int?, a call such as
        /// GetByPrimaryKey(id, null) is ambiguous between this overload and the int? one and will
        /// not compile without a cast.
        /// </summary>
        public TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText)
        {
            return GetByPrimaryKey(scoreid, sqlText, null);
        }
        public TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TScoreinfoDAO dao = new TScoreinfoDAO(data);
                // Returns whatever single TScoreinfoData the DAO yields for the key; no further
                // checks are made here.
                return dao.GetByPrimaryKey(scoreid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据住院号查询积分信息
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns>TScoreinfoData</returns>
        public TScoreinfoData GetByInHosID(string inHosID)
        {
            return GetByInHosID(inHosID, null);
        }
        /// <summary>
        /// Looks up by inHosID through the DAO's own query, using the same open, query, close and
        /// wrap pattern as the other reads.
        /// </summary>
        public TScoreinfoData GetByInHosID(string inHosID, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TScoreinfoDAO dao = new TScoreinfoDAO(data);
                return dao.GetByInHosID(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion
    }
}
