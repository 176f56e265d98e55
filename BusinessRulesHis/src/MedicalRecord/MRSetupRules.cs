/*
 * Wraps MRSetupDAO in connection and transaction handling for MRSetupData entities, single or in
 * an EntityList. All writes go through the private Common helper. Common picks a connection
 * through the base class, opens it, starts a SingleTransaction, runs a lambda against a new DAO,
 * commits, and on any failure rolls back and rethrows as LogonException. Reads open a connection
 * without a transaction. Every public method has an overload without a connection index that
 * passes null, and the boolean-flag query overloads route one string into either the order-by or
 * the SQL-text slot.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalRecord;
using EntityDAO.His.MedicalRecord;

namespace BusinessRules.His.MedicalRecord
{
    /// <summary>
    /// Gets GetDataAccessByConnectionStringIndex from BusinessRulesBase; this class adds no fields
    /// of its own.
    /// </summary>
    public class MRSetupRules : SystemFramework.NewCommon.BusinessRulesBase
    {
        /// <summary>
        /// Shared write path. The lambda's work and the commit happen in one transaction, and the
        /// lambda's int becomes the method's result.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MRSetupDAO, int> func)
        {
            // The index, including null, is passed straight to the base-class lookup. Every
            // overload without an index sends null here.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                MRSetupDAO dao = new MRSetupDAO(data);
                // The lambda receives both the connection and the DAO; the lambdas in this class
                // use only the DAO.
                int t = func(data, dao);
                // Commit happens only after the lambda returns. All the work of one lambda,
                // including a whole list loop, is therefore committed or rolled back as one unit.
                transaction.Commit();

                return t;
            }
            catch (Exception exception)
            {
                transaction.Rollback();
                // After Rollback the original exception is kept as the inner exception of the
                // LogonException.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        public int Insert(MRSetupData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(MRSetupData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int t = dao.Insert(entity);
                // Reached only if dao.Insert returns. An insert that throws skips AcceptChange,
                // and the transaction rolls back.
                entity.AcceptChange();
                return t;
            });
        }

        public void Insert(EntityList<MRSetupData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Every insert in the list shares one transaction, so a failure on the third entity also
        /// undoes the first two. The returned 1 is a constant that this void overload discards.
        /// </summary>
        public void Insert(EntityList<MRSetupData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetupData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is called once on the whole list, after the last insert.
                list.AcceptChange();
                return 1;
            });
        }

        public int Update(MRSetupData entity)
        {
            return Update(entity, null);
        }

        public int Update(MRSetupData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int t = dao.Update(entity);
                entity.AcceptChange();
                return t;
            });
        }

        public void Update(EntityList<MRSetupData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Same shape as the list Insert: one transaction for all updates, then one AcceptChange on
        /// the list.
        /// </summary>
        public void Update(EntityList<MRSetupData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetupData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(string id)
        {
            return Delete(id, null);
        }

        public int Delete(string id, int? otherConnectionStringIndex)
        {
            // Returns the DAO's int result unchanged.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(id));
        }

        /// <summary>
        /// Uses only entity.Id; the entity's edit state is ignored and AcceptChange is not called.
        /// </summary>
        public int Delete(MRSetupData entity)
        {
            return Delete(entity.Id);
        }

        public int Delete(MRSetupData entity, int? otherConnectionStringIndex)
        {
            int t = Delete(entity.Id, otherConnectionStringIndex);
            return t;
        }

        public void Delete(EntityList<MRSetupData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Unlike the list Insert and Update, this overload calls no AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<MRSetupData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetupData entity in list)
                {
                    dao.Delete(entity.Id);
                }

                return 1;
            });
        }

        public void Save(MRSetupData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Picks the DAO call from the entity's EditState: Modified updates, Added inserts, Deleted
        /// deletes by Id.
        /// </summary>
        public void Save(MRSetupData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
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
                        dao.Delete(entity.Id);
                        break;
                    default:
                        // Any other state returns before AcceptChange, so such an entity causes no
                        // database call and keeps its state.
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<MRSetupData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<MRSetupData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetupData entity in list)
                {
                    // States other than the three cases fall through the switch, and the loop
                    // moves on to the next entity.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Id);
                            break;
                    }
                }

                // DeleteList may be null. When it is set, each of its entities is deleted by Id
                // after the main loop, inside the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (MRSetupData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Id);
                    }
                }

                // Runs only after every update, insert and delete above has returned; any failure
                // skips it through the catch in Common.
                list.AcceptChange();
                return 1;
            });
        }

        public EntityList<MRSetupData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<MRSetupData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes one string by the flag. For example, GetAll(true, "x") calls GetAll("x", null,
        /// null), while GetAll(false, "x") calls GetAll(null, "x", null).
        /// </summary>
        public EntityList<MRSetupData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }

            return GetAll(null, context, null);
        }

        public EntityList<MRSetupData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }

            return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<MRSetupData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Read path without a transaction: open, query through the DAO, close in finally. A null
        /// orderBy or sqlText is forwarded to the DAO as null.
        /// </summary>
        public EntityList<MRSetupData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                MRSetupDAO dao = new MRSetupDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<MRSetupData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<MRSetupData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The whereClause always stays in place, and only context switches between the order-by
        /// and SQL-text slots, as in the GetAll flag overloads.
        /// </summary>
        public EntityList<MRSetupData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }

            return Get(whereClause, null, context, null);
        }

        public EntityList<MRSetupData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }

            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<MRSetupData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Same read pattern as GetAll, with whereClause forwarded to the DAO alongside orderBy and
        /// sqlText.
        /// </summary>
        public EntityList<MRSetupData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                MRSetupDAO dao = new MRSetupDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        public MRSetupData GetByPrimaryKey(string id)
        {
            return GetByPrimaryKey(id, null, null);
        }

        public MRSetupData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(id, null, otherConnectionStringIndex);
        }

        public MRSetupData GetByPrimaryKey(string id, string sqlText)
        {
            return GetByPrimaryKey(id, sqlText, null);
        }

        /// <summary>
        /// Passes the id and an optional sqlText to the DAO. The overloads above supply null for
        /// whichever of sqlText and the index they omit.
        /// </summary>
        public MRSetupData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                MRSetupDAO dao = new MRSetupDAO(data);
                return dao.GetByPrimaryKey(id, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
