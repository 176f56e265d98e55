/*
 * Runs create, update, delete, save and read operations for operator records by wrapping
 * TOperatorDAO calls in connection handling. Every write goes through Common, which opens the
 * connection picked by the optional index, starts one SingleTransaction, runs a lambda against a
 * new DAO, then commits, or rolls back on an exception and rethrows it as LogonException. Reads
 * open a connection without a transaction, delegate to the DAO and close the connection in
 * finally. Overloads without an index pass null, and the bool-based query overloads send context
 * either to orderBy or to sqlText. Successful writes call AcceptChange so the entity or list edit
 * state is reset.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    public class TOperatorRules : BusinessRulesBase, ITOperatorRules
    {
        /// <summary>
        /// Shared write wrapper: the connection is opened and the transaction begun before the try,
        /// so the catch and finally only cover the DAO work and the commit. The value returned by
        /// func is handed back unchanged to the caller.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TOperatorDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                // A new DAO is bound to this call's data access object, so every DAO statement in
                // func runs on the connection that holds the transaction.
                TOperatorDAO dao = new TOperatorDAO(data);
                int rowAffected = func(data, dao);
                // The commit comes before the return, and finally still closes the connection
                // after a successful commit.
                transaction.Commit();
                return rowAffected;
            }
            catch (Exception ex)
            {
                // The rollback runs first so partial writes from func are undone; the original
                // exception is kept as the inner exception of the LogonException, with its message
                // copied.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally 
            { 
                // Runs on success and on failure, so the connection opened above is closed on
                // every path that reaches the try.
                data.Close(); 
            }
        }

        #region Insert
        public int Insert(TOperatorData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// AcceptChange is reached only if dao.Insert returns without throwing, and the DAO's
        /// affected-row count is returned.
        /// </summary>
        public int Insert(TOperatorData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    int rowAffected = dao.Insert(entity);
                    entity.AcceptChange();
                    return rowAffected;
                });
        }

        public void Insert(EntityList<TOperatorData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Every entity is inserted inside one transaction, so an exception on any item rolls back
        /// the earlier inserts and skips AcceptChange. Per-row counts are discarded and the lambda
        /// returns a constant 1. An empty list makes no DAO calls but still calls AcceptChange and
        /// commits.
        /// </summary>
        public void Insert(EntityList<TOperatorData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    foreach (TOperatorData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region Update
        public int Update(TOperatorData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Same pattern as the single Insert: the update count comes from the DAO, and the entity
        /// is accepted only after the update call returns.
        /// </summary>
        public int Update(TOperatorData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    int rowAffected = dao.Update(entity);
                    entity.AcceptChange();
                    return rowAffected;
                });
        }

        public void Update(EntityList<TOperatorData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Updates share one transaction, so a failure on any entity undoes all of them and leaves
        /// the list unaccepted.
        /// </summary>
        public void Update(EntityList<TOperatorData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    foreach (TOperatorData entity in list)
                    {
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region Delete

        public int Delete(string operatorid)
        {
            return Delete(operatorid, null);
        }

        /// <summary>
        /// Deletes by key alone; no entity exists here, so no AcceptChange is called and the DAO's
        /// row count is returned.
        /// </summary>
        public int Delete(string operatorid, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    return dao.Delete(operatorid);
                });
        }

        /// <summary>
        /// Only Operatorid is read from the entity, and the entity's edit state is not changed
        /// afterwards.
        /// </summary>
        public int Delete(TOperatorData entity)
        {
            return Delete(entity.Operatorid);
        }

        public int Delete(TOperatorData entity, int? otherConnectionStringIndex)
        {
            int ret =  Delete(entity.Operatorid,  otherConnectionStringIndex);
            return ret;
        }

        public void Delete(EntityList<TOperatorData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes every listed key in one transaction. Unlike the Insert and Update list
        /// overloads, no AcceptChange is called on the list afterwards.
        /// </summary>
        public void Delete(EntityList<TOperatorData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex,  (data, dao) =>
                {
                     foreach (TOperatorData entity in list)
                     {
                         dao.Delete(
                             entity.Operatorid
                             );
                     }
                    return 1;
                });
        }
        #endregion

        #region Save

        public void Save(TOperatorData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// The write is chosen by EditState: Modified updates, Added inserts and Deleted deletes by
        /// Operatorid. UnChanged and any other state return before AcceptChange, so no DAO call is
        /// made and the state is left as it was. The returned 1 is discarded by this void method.
        /// </summary>
        public void Save(TOperatorData entity, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            return 1;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(
                                entity.Operatorid
                                );
                            break;
                        default:
                            return 1;
                    }
                    entity.AcceptChange();
                    return 1;
                });
        }

        public void Save(EntityList<TOperatorData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Each entity is dispatched by EditState, UnChanged entities are skipped, and then every
        /// entry in DeleteList is deleted by key, all in one transaction. Example: one Added
        /// entity, one Modified entity and one DeleteList entry give an insert, an update and a
        /// delete, then a commit. If any statement throws, all three are rolled back and the list
        /// is not accepted.
        /// </summary>
        public void Save(EntityList<TOperatorData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex,  (data, dao) =>
                {
                    foreach (TOperatorData entity in list)
                    {
                        switch (entity.EditState)
                        {
                            case EntityState.UnChanged:
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(
                                    entity.Operatorid
                                );
                                break;
                        }
                    }

                    // DeleteList may be null, and the guard skips that loop in that case.
                    if (list.DeleteList != null)
                    {
                        foreach (TOperatorData entity in list.DeleteList)
                        {
                             dao.Delete(
                                 entity.Operatorid
                                 );
                        }
                    }
                    // Called only after every insert, update and delete above has returned, so the
                    // list's tracked changes are cleared only when the whole batch has reached
                    // this point.
                    list.AcceptChange();
                    return 1;
                });
        }

        #endregion

        #region GetAll
        public EntityList<TOperatorData> GetAll()
        {
            return GetAll(null, (string)null, null);
        }

        public EntityList<TOperatorData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Chooses which slot receives context: GetAll(true, "x") calls GetAll("x", null, null) and
        /// uses it as orderBy, while GetAll(false, "x") calls GetAll(null, "x", null) and uses it
        /// as sqlText.
        /// </summary>
        public EntityList<TOperatorData> GetAll(bool isOrderBy, string context)
        {            if (isOrderBy)               return GetAll(context,(string)null,null);  else  return GetAll((string)null,context,null);

        }

        /// <summary>
        /// Same routing of context as the two-argument form, with the connection index passed
        /// through.
        /// </summary>
        public EntityList<TOperatorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {            if (isOrderBy)                return GetAll(context, (string)null, otherConnectionStringIndex);            else   return GetAll((string)null,context,otherConnectionStringIndex);

        }
        public EntityList<TOperatorData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads run without a transaction. The DAO result is returned from inside try, and finally
        /// closes the connection after the result is produced. Any DAO exception reaches the caller
        /// as LogonException.
        /// </summary>
        public EntityList<TOperatorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TOperatorDAO dao = new TOperatorDAO(data);
                return dao.GetAll(orderBy, sqlText);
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
        #region Get
        public EntityList<TOperatorData> Get(string whereClause)
        {
            return Get(whereClause, null, (string)null, null);
        }

        public EntityList<TOperatorData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Like the GetAll bool overload: true sends context as orderBy, false sends it as sqlText,
        /// and whereClause is passed through in both cases.
        /// </summary>
        public EntityList<TOperatorData> Get(string whereClause, bool isOrderBy, string context)
        {            if (isOrderBy)               return Get(whereClause, context,(string)null,null);  else  return Get(whereClause, (string)null,context,null);

        }

        public EntityList<TOperatorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {            if (isOrderBy)                return Get(whereClause, context, (string)null, otherConnectionStringIndex);            else   return Get(whereClause, (string)null,context,otherConnectionStringIndex);

        }
        public EntityList<TOperatorData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText go to dao.Get unchanged; the shorter overloads supply
        /// null for the values they do not take.
        /// </summary>
        public EntityList<TOperatorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TOperatorDAO dao = new TOperatorDAO(data);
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
        public TOperatorData GetByPrimaryKey(string operatorid)
        {
            return GetByPrimaryKey(operatorid, (string)null, null);
        }

        public TOperatorData GetByPrimaryKey(string operatorid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(operatorid, (string)null, otherConnectionStringIndex);
        }

        public TOperatorData GetByPrimaryKey(string operatorid, string sqlText)
        {
            return GetByPrimaryKey(operatorid, sqlText, null);
        }

        /// <summary>
        /// Full lookup overload: the shorter forms pass null for sqlText and/or the index. The
        /// DAO's result is returned as is, and exceptions are wrapped the same way as in the other
        /// reads.
        /// </summary>
        public TOperatorData GetByPrimaryKey(string operatorid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TOperatorDAO dao = new TOperatorDAO(data);
                return dao.GetByPrimaryKey(operatorid, sqlText);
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

               /// <summary>
               /// Follows the same open, delegate and close-in-finally pattern as GetByPrimaryKey
               /// but calls the DAO's GetOperatorPostByPrimaryKey. It has no shorter overloads, so
               /// callers must pass sqlText and the index explicitly, even when they are null.
               /// </summary>
               public TOperatorData GetOperatorPostByPrimaryKey(string operatorid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TOperatorDAO dao = new TOperatorDAO(data);
                return dao.GetOperatorPostByPrimaryKey(operatorid, sqlText);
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
    }
}
