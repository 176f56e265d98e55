/*
 * Business rules for ECaIdiographrecordData records, sitting between callers and
 * ECaIdiographrecordDAO. Every write (insert, update, delete, save) goes through Common. Common
 * opens a connection chosen by an optional connection-string index and wraps the work in one
 * transaction. It hands the connection and a fresh DAO to a delegate, commits if the delegate
 * returns and rolls back if it throws. Reads open and close their own connection with no
 * transaction. Every path turns a failure into a LogonException and closes the connection in a
 * finally block. Overloads without an index pass null for it.
 */
using System;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;

using SystemFramework.NewCommon;
using IBusinessRules.His.ErpPad;

namespace BusinessRules.His.His.ErpPad
{
    /// <summary>
    /// Each public operation comes in a pair: one form without a connection index, which forwards
    /// null, and one form that takes the index, which does the work.
    /// </summary>
    public class ECaIdiographrecordRules : BusinessRulesBase, IECaIdiographrecordRules
    {

        #region Common

        /// <summary>
        /// Runs func inside one transaction on a freshly opened connection and returns func's int.
        /// The delegate gets the same dataAccess the DAO was built on, so all DAO calls in it share
        /// the transaction. The list overloads rely on this: a failure on the third of five inserts
        /// rolls back the first two as well.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, ECaIdiographrecordDAO, int> func)
        {
            // A null index is passed straight through, so GetDataAccessByConnectionStringIndex
            // alone decides which connection that means.
            Sylatro.Data.IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            // Begin runs before the try block. If Begin throws, the catch and finally below are
            // not reached, so neither Rollback nor Close runs.
            SingleTransaction singleTran = new SingleTransaction(dataAccess);
            singleTran.Begin();

            try
            {
                ECaIdiographrecordDAO dao = new ECaIdiographrecordDAO(dataAccess);

                // The delegate may change entity state, for example by calling AcceptChange. Those
                // changes happen before Commit below.
                var intResult = func(dataAccess, dao);

                singleTran.Commit();
                return intResult;
            }
            catch (Exception ex)
            {
                // Rollback runs for any exception, including one thrown by Commit itself.
                singleTran.Rollback();

                // The original exception is kept as the inner exception and its message is copied,
                // so callers only ever see LogonException from these methods.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed in finally on both paths, after the result or the new
                // exception has already been produced.
                dataAccess.Close();
            }
        }

        #endregion


        #region Insert

        public int Insert(ECaIdiographrecordData entity)
        {
            return Insert(entity, null );
        }

        /// <summary>
        /// Returns whatever dao.Insert returns for this entity.
        /// </summary>
        public int Insert(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                                         {
                                                             int result = dao.Insert(entity);
                                                             // AcceptChange is reached only if dao.Insert did not
                                                             // throw. If the insert fails, the entity keeps its
                                                             // pending state.
                                                             entity.AcceptChange();
                                                             return result;
                                                         }
             );
        }

        public void Insert(EntityList<ECaIdiographrecordData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// All inserts share one transaction, so the list is written entirely or not at all. An
        /// empty list inserts nothing but still calls AcceptChange and commits.
        /// </summary>
        public void Insert(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                                   {
                                                       foreach (ECaIdiographrecordData entity in list)
                                                       {
                                                           dao.Insert(entity);
                                                       }

                                                       // AcceptChange is called once on the whole list
                                                       // after every insert has succeeded, not once per
                                                       // entity.
                                                       list.AcceptChange();
                                                       // The value only satisfies Common's int signature.
                                                       // The void overload discards it.
                                                       return 1;
                                                   }
            );
        }

        #endregion


        #region Update

        public int Update(ECaIdiographrecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Mirrors the single-entity Insert: the return value is what dao.Update returns, and
        /// AcceptChange follows only a successful update.
        /// </summary>
        public int Update(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                                          {
                                                              int result = dao.Update(entity);
                                                              entity.AcceptChange();
                                                              return result;
                                                          }
            );
        }

        public void Update(EntityList<ECaIdiographrecordData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Updates every entity in one transaction, whatever its EditState. Unlike Save, it does
        /// not filter to modified entities.
        /// </summary>
        public void Update(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                                   {
                                                       foreach (ECaIdiographrecordData entity in list)
                                                       {
                                                           dao.Update(entity);
                                                       }

                                                       list.AcceptChange();
                                                       return 1;
                                                   }
            );
        }

        #endregion


        #region Delete

        public int Delete(Int32 caid)
        {
            return Delete(caid, null);
        }

        /// <summary>
        /// Deletes by key alone and returns the result of dao.Delete. No entity object is involved,
        /// so no AcceptChange runs.
        /// </summary>
        public int Delete(Int32 caid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                                          {
                                                              return dao.Delete(caid);
                                                          }
            );
        }

        /// <summary>
        /// Only entity.Caid is used. The entity's EditState is neither checked nor reset.
        /// </summary>
        public int Delete(ECaIdiographrecordData entity)
        {
            return Delete(entity.Caid);
        }

        public int Delete(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Caid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<ECaIdiographrecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by Caid in one transaction. Unlike Insert and Update for lists, this
        /// path does not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                                   {
                                                       foreach (ECaIdiographrecordData entity in list)
                                                       {
                                                           dao.Delete(entity.Caid);
                                                       }

                                                       return 1;
                                                   }
            );
        }

        #endregion


        #region Save

        public void Save(ECaIdiographrecordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from entity.EditState. For example, an entity in the Added state is
        /// inserted and then accepted, and one in the Deleted state is removed by its Caid.
        /// </summary>
        public void Save(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                                   {

                                                       switch (entity.EditState)
                                                       {
                                                           case EntityState.Modified:
                                                               dao.Update(entity );
                                                               break;
                                                           case EntityState.Added:
                                                               dao.Insert(entity );
                                                               break;
                                                           case EntityState.Deleted:
                                                               dao.Delete(entity.Caid );
                                                               break;
                                                           // Any other state skips the DAO and returns before
                                                           // AcceptChange, so the entity's state stays
                                                           // unchanged. Common still begins and commits a
                                                           // transaction with no statements in it.
                                                           default:
                                                               return 1;
                                                       }

                                                       // Reached only after one of the three DAO calls has
                                                       // succeeded.
                                                       entity.AcceptChange();
                                                       return 1;
                                                   }
            );
        }

        public void Save(EntityList<ECaIdiographrecordData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Writes the whole list in one transaction. First, each entity is dispatched by its
        /// EditState. Then every entry in DeleteList is removed by key. Finally the list is
        /// accepted.
        /// </summary>
        public void Save(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                                   {
                                                       foreach (ECaIdiographrecordData entity in list)
                                                       {
                                                           // There is no default case here: entities in any
                                                           // other state are simply passed over, and the loop
                                                           // continues.
                                                           switch (entity.EditState)
                                                           {
                                                               case EntityState.Modified:
                                                                   dao.Update(entity );
                                                                   break;
                                                               case EntityState.Added:
                                                                   dao.Insert(entity );
                                                                   break;
                                                               case EntityState.Deleted:
                                                                   dao.Delete(entity.Caid );
                                                                   break;
                                                           }
                                                       }

                                                       // DeleteList can be null, for example when nothing
                                                       // was removed from the list. In that case the second
                                                       // loop is skipped.
                                                       if (list.DeleteList != null)
                                                       {
                                                           foreach (ECaIdiographrecordData entity in list.DeleteList)
                                                           {
                                                               // These deletes run after the first loop, inside the
                                                               // same transaction. A failure here also rolls back
                                                               // the inserts and updates made above.
                                                               dao.Delete(entity.Caid );
                                                           }
                                                       }

                                                       // Called only after both loops finish without an
                                                       // exception, so a failed save leaves the list's
                                                       // pending changes unaccepted.
                                                       list.AcceptChange();
                                                       return 1;
                                                   }
            );
        }
        #endregion

        #region Get数据

        public EntityList<ECaIdiographrecordData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<ECaIdiographrecordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The single context string is used one of two ways. GetAll(true, "Caid") calls
        /// GetAll("Caid", null, null), using it as orderBy. GetAll(false, text) calls GetAll(null,
        /// text, null), using it as sqlText.
        /// </summary>
        public EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        /// <summary>
        /// The same switch on isOrderBy as the overload above, but the connection index is carried
        /// through.
        /// </summary>
        public EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads run without a transaction. The connection is closed in finally after dao.GetAll
        /// has already produced its result.
        /// </summary>
        public EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                ECaIdiographrecordDAO dao = new ECaIdiographrecordDAO(dataAccess);
                // orderBy and sqlText reach the DAO exactly as given, and either may be null.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // A read failure is rewrapped the same way as a write failure, with the original
                // exception kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the where clause with no order and no SQL text, on the null connection index.
        /// </summary>
        public EntityList<ECaIdiographrecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null,null);
        }

        public EntityList<ECaIdiographrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// As with GetAll, isOrderBy decides whether context is passed as orderBy or as sqlText.
        /// whereClause is forwarded either way.
        /// </summary>
        public EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<ECaIdiographrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText are passed unchanged to dao.Get. The connection is
        /// opened and closed around this single call.
        /// </summary>
        public EntityList<ECaIdiographrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                ECaIdiographrecordDAO dao = new ECaIdiographrecordDAO(dataAccess);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Looks up one record by its Caid key on the null connection index, with no SQL text.
        /// </summary>
        public ECaIdiographrecordData GetByPrimaryKey(Int32 caid)
        {
            return GetByPrimaryKey(caid, null, null);
        }

        public ECaIdiographrecordData GetByPrimaryKey(Int32 caid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(caid, null, otherConnectionStringIndex);
        }

        public ECaIdiographrecordData GetByPrimaryKey(Int32 caid, string sqlText)
        {
            return GetByPrimaryKey(caid, sqlText, null);
        }

        /// <summary>
        /// Returns what dao.GetByPrimaryKey returns for caid and the optional sqlText. The
        /// connection is closed in finally whether or not a record is found.
        /// </summary>
        public ECaIdiographrecordData GetByPrimaryKey(Int32 caid, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                ECaIdiographrecordDAO dao = new ECaIdiographrecordDAO(dataAccess);
                return dao.GetByPrimaryKey(caid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Looks up a record by the pair userid and padrecordno. There is no connection-index
        /// overload, so it always passes null to GetDataAccessByConnectionStringIndex.
        /// </summary>
        public ECaIdiographrecordData GetByErpDoctor(string userid,string padrecordno)
        {
            Sylatro.Data.IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                ECaIdiographrecordDAO dao = new ECaIdiographrecordDAO(dataAccess);
                // Both strings go to the DAO unchanged. What comes back when no record matches
                // depends on dao.GetByErpDoctor.
                return dao.GetByErpDoctor(userid,padrecordno);
            }
            catch (Exception ex)
            {
                // Wrapped like every other read, so callers see a LogonException carrying the
                // original as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

    }
}
