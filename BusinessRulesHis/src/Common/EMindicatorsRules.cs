/*
 * Reads and writes emergency indicator entities through EMindicatorsDAO, on a database picked by
 * an optional connection index. Every insert, update, delete and save, whether for one entity or a
 * list, goes through Common. Common gives each call one freshly opened connection and one
 * transaction, and the DAO writes through both. Overloads without an index pass null and forward
 * to the indexed overload. Reads open a connection without a transaction, make one DAO call and
 * close the connection again. Any failure after the connection opens reaches the caller as
 * LogonException, with the original exception as its inner exception.
 */
using System;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Rules for emergency indicator records; a null otherConnectionStringIndex selects the default
    /// connection.
    /// </summary>
    public class EMindicatorsRules : BusinessRulesBase ,IEMindicatorsRules
    {
        #region IEMindicatorsRules 成员
        
        /// <summary>
        /// Shared wrapper: opens the chosen connection, runs func inside one transaction and
        /// commits only if func returns without throwing; the connection is closed either way.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EMindicatorsDAO, int> func)
        {
            // Each call gets its own data access object and the class keeps no fields, so separate
            // calls share no connection or transaction.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Open and Begin run before the try block, so an exception from either one reaches the
            // caller unwrapped and skips the rollback and the close.
            m_DataAccess.Open();

            // The transaction is bound to the same data access that the DAO receives below, which
            // puts every DAO write in func inside it.
            SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

            try
            {
                // A new DAO is built per call on the shared connection, so it is never reused
                // across transactions.
                EMindicatorsDAO dao = new EMindicatorsDAO(m_DataAccess);
                // The func's return value is passed back unchanged; list overloads always return
                // 1, not a row count.
                int result = func(m_DataAccess, dao);
                // Commit sits inside the try block, so a failing commit is also rolled back and
                // wrapped.
                transact.Commit();
                return result;
            }
            catch (Exception owEx)
            {
                transact.Rollback();
                // Rollback comes before the wrap, so the caller sees LogonException only after the
                // work is undone, whatever the original exception type was.
                throw new LogonException(owEx.Message, owEx);
            }
            finally
            {
                // This runs after commit or rollback and after the result has been computed, so
                // the connection is closed on every path that got past Open.
                m_DataAccess.Close();
            }
        }

        public int Insert(EMindicatotsData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(EMindicatotsData entity, int? otherConnectionStringIndex)
        {
            // The value returned is whatever dao.Insert returns, passed unchanged through Common.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // AcceptChange runs inside the transaction, so if Commit throws, the entity is
                // already marked unchanged though nothing was saved.
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<EMindicatotsData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex)
        {
            // The list overloads return void, so the 1 that the lambda returns to Common is
            // discarded here.
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 // All inserts share one transaction; one failure rolls back the whole list.
                 foreach (EMindicatotsData entity in list)
                 {
                     dao.Insert(entity);
                 }
                 // This is reached only when every insert succeeded. If one throws, the list keeps
                 // its edit states and can be submitted again.
                 list.AcceptChange();
                 return 1;
             });
        }



        public int Update(EMindicatotsData entity)
        {
            return Update(entity, null);
        }

        public int Update(EMindicatotsData entity, int? otherConnectionStringIndex)
        {
            // Works the same way as the single insert: the DAO result comes back unchanged, and
            // the entity is accepted before the commit.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<EMindicatotsData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 foreach (EMindicatotsData entity in list)
                 {
                     // As with inserts, all updates share one transaction, and one failure rolls
                     // back the whole list.
                     dao.Update(entity);
                 }
                 list.AcceptChange();
                 return 1;
             });
        }



        public int Delete(string indicatorsid)
        {
            return Delete(indicatorsid, null);
        }

        public int Delete(string indicatorsid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deleting by key leaves no entity to mark as accepted, so the DAO result is
                // returned directly.
                return dao.Delete(indicatorsid);
            });
        }

        /// <summary>
        /// Uses the default connection even though other overloads of this call accept an index.
        /// </summary>
        public int  Delete(EMindicatotsData entity)
        {
            return Delete(entity.Indicatorsid);
        }

        public int Delete(EMindicatotsData entity, int? otherConnectionStringIndex)
        {
            // Unlike the single-argument overload, this one forwards the caller's connection
            // index.
            int result = Delete(entity.Indicatorsid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<EMindicatotsData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 // An empty list still opens a connection and commits an empty transaction.
                 foreach (EMindicatotsData entity in list)
                 {
                     // Deletes by Indicatorsid only; list.AcceptChange is not called here, unlike
                     // insert and update.
                     dao.Delete(entity.Indicatorsid);
                 }
                 return 1;
             });
        }


        public void Save(EMindicatotsData entity)
        {
            Save(entity, null);
        }

        public void Save(EMindicatotsData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 // Unchanged entities (default case) return early without AcceptChange; the other
                 // states are written and then accepted.
                 switch (entity.EditState)
                 {
                     case EntityState.Modified:
                         dao.Update(entity);
                         break;
                     case EntityState.Added:
                         dao.Insert(entity);
                         break;
                     case EntityState.Deleted:
                         // A Deleted entity is removed by its key alone, and it is then accepted
                         // like the other two states.
                         dao.Delete(entity.Indicatorsid);
                         break;
                     default:
                         // Common still commits here. For an unchanged entity, the transaction
                         // simply has no writes.
                         return 1;
                 }
                 entity.AcceptChange();
                 return 1;
             });
        }

        public void Save(EntityList<EMindicatotsData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EMindicatotsData entity in list)
                {
                    // There is no default branch in the loop, so entities in any other state are
                    // skipped without ending the loop.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Indicatorsid);
                            break;
                    }
                }
                // DeleteList may be null; entities in it are deleted after the pass over the list
                // itself.
                if (list.DeleteList != null)
                {
                    // Items in DeleteList are deleted by Indicatorsid whatever their EditState is.
                    foreach (EMindicatotsData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Indicatorsid);
                    }
                }
                // This is reached only after both passes succeed. Any DAO failure leaves the
                // list's states as they were.
                list.AcceptChange();
                return 1;
            });
        }


        public EntityList<EMindicatotsData> GetAll()
        {
            // A null orderBy and a null sqlText are handed to the DAO as they are.
            return GetAll(null, null, null);
        }


        public EntityList<EMindicatotsData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }


        public EntityList<EMindicatotsData> GetAll(bool isOrderBy, string context)
        {
            return GetAll(isOrderBy, context, null);
        }

        public EntityList<EMindicatotsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // When isOrderBy is true, context is used as the ORDER BY text; otherwise it is passed
            // as sqlText.
            if (isOrderBy)
            {
                // For example, GetAll(true, "X", i) becomes GetAll("X", null, i), while
                // GetAll(false, "X", i) becomes GetAll(null, "X", i).
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }


        public EntityList<EMindicatotsData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<EMindicatotsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open no transaction; errors are still wrapped in LogonException.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                EMindicatorsDAO dao = new EMindicatorsDAO(m_DataAccess);
                // The result is built before the finally block closes the connection, so the
                // caller gets a list that was already filled.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception owEx)
            {
                throw new LogonException(owEx.Message, owEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        public EntityList<EMindicatotsData> Get(string whereClause)
        {
            // With no ordering or SQL text given, both are passed as null to the four-argument
            // overload.
            return Get(whereClause, null, null, null);
        }

        public EntityList<EMindicatotsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// Unlike the overload below, this one always uses the default connection.
        /// </summary>
        public EntityList<EMindicatotsData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                // Either way, the connection index passed on is null.
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<EMindicatotsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // This uses the same mapping as GetAll: true sends context as orderBy, and false
                // sends it as sqlText.
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }


        public EntityList<EMindicatotsData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<EMindicatotsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                EMindicatorsDAO dao = new EMindicatorsDAO(m_DataAccess);
                // whereClause, orderBy and sqlText reach the DAO unchanged. How they are combined
                // into a query is decided there.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception owEx)
            {
                throw new LogonException(owEx.Message, owEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        public EMindicatotsData GetByPrimaryKey(string indicatorsid)
        {
            // Both sqlText and the connection index are left null.
            return GetByPrimaryKey(indicatorsid, null, null);
        }


        public EMindicatotsData GetByPrimaryKey(string indicatorsid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(indicatorsid, null, otherConnectionStringIndex);
        }

        public EMindicatotsData GetByPrimaryKey(string indicatorsid, string sqlText)
        {
            return GetByPrimaryKey(indicatorsid, sqlText, null);
        }

        /// <summary>
        /// A null sqlText is handed to the DAO as is.
        /// </summary>
        public EMindicatotsData GetByPrimaryKey(string indicatorsid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                EMindicatorsDAO dao = new EMindicatorsDAO(m_DataAccess);
                // The DAO's result is returned without a check here, so the caller must handle
                // whatever the DAO gives back for a key that is not found.
                return dao.GetByPrimaryKey(indicatorsid, sqlText);
            }
            catch (Exception owEx)
            {
                throw new LogonException(owEx.Message, owEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion
    }
}
