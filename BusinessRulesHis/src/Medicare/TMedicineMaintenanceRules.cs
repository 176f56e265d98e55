/*
 * Exposes create, update, delete, save and query operations for TMedicineMaintenanceData records
 * by wrapping TMedicineMaintenanceDAO calls in connection and transaction handling. Every overload
 * without otherConnectionStringIndex forwards null for it, and the index is handed to
 * GetDataAccessByConnectionStringIndex to pick the data access. Writes go through the private
 * Common helper, which opens the connection, runs the DAO work inside one SingleTransaction and
 * then commits or rolls back before closing. Reads open and close the connection themselves with
 * no transaction. Any exception from the DAO or the data access is rethrown as LogonException,
 * with the original as its inner exception.
 */
using IBusinessRules.His.Medicare;
using SystemFramework.NewCommon;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Holds no fields of its own, and each public method creates a fresh data access and DAO, so
    /// no connection or transaction outlives a single call.
    /// </summary>
    public class TMedicineMaintenanceRules : BusinessRulesBase, ITMedicineMaintenanceRules
    {

        /// <summary>
        /// Runs func with a freshly opened data access and a DAO built on it, inside one
        /// transaction, and returns func's int. On any exception it rolls back and rethrows as
        /// LogonException. The list methods rely on this to make a whole batch all-or-nothing: if
        /// the third of five DAO calls throws, the first two are rolled back as well.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, TMedicineMaintenanceDAO, int> func)
        {
            IDataAccess da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            da.Open();
            // The transaction and the DAO are both built on this one data access object.
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                TMedicineMaintenanceDAO dao = new TMedicineMaintenanceDAO(da);
                // The result is captured before Commit, so a failing Commit still lands in the
                // catch block and triggers Rollback.
                int result = func(da, dao);
                trans.Commit();
                return result;
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                // Runs on success and on failure alike, after the commit or the rollback.
                da.Close();
            }
        }



        public int Insert(TMedicineMaintenanceData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Returns the DAO's insert result. AcceptChange runs only after dao.Insert returns, so if
        /// the insert throws, the entity keeps its current edit state.
        /// </summary>
        public int Insert(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.Insert(entity);
                entity.AcceptChange();
                return i;
            });
        }

        public void Insert(EntityList<TMedicineMaintenanceData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity in one transaction and then calls AcceptChange on the whole list.
        /// An empty list still opens and commits a transaction with no statements. The 1 handed
        /// back to Common is discarded because this method is void.
        /// </summary>
        public void Insert(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TMedicineMaintenanceData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        public int Update(TMedicineMaintenanceData entity)
        {
            return Update(entity, null);
        }

        public int Update(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.Update(entity);
                entity.AcceptChange();
                return i;
            });
        }
        /// <summary>
        /// Update all TMedicineMaintenanceDataDetails into the data tables, with one key
        /// </summary>
        /// <param name="entity">the entity object</param>
        public int UpdateOne(TMedicineMaintenanceData entity, string strid)
        {
            return UpdateOne(entity, strid, null);
        }
        /// <summary>
        /// Same flow as Update, except that strid is passed to dao.UpdateOne along with the entity;
        /// what strid selects is decided by the DAO.
        /// </summary>
        public int UpdateOne(TMedicineMaintenanceData entity, string strid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.UpdateOne(entity, strid);
                entity.AcceptChange();
                return i;
            });
        }

        public void Update(EntityList<TMedicineMaintenanceData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// All updates share one transaction, so a failure on any entity undoes the earlier ones
        /// and skips the list's AcceptChange.
        /// </summary>
        public void Update(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TMedicineMaintenanceData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        public int Delete(string medicineid)
        {
            return Delete(medicineid, null);
        }

        /// <summary>
        /// Deletes by key alone and returns the DAO's result directly; there is no entity here
        /// whose state could be reset.
        /// </summary>
        public int Delete(string medicineid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) => dao.Delete(medicineid));
        }

        /// <summary>
        /// Only the entity's Medicineid reaches the DAO; the entity object itself is neither passed
        /// on nor changed.
        /// </summary>
        public int Delete(TMedicineMaintenanceData entity)
        {
            return (Delete(entity.Medicineid));
        }

        public int Delete(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Medicineid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<TMedicineMaintenanceData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Each entity is deleted by its Medicineid within one transaction, so an exception on any
        /// row rolls back every deletion made before it.
        /// </summary>
        public void Delete(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TMedicineMaintenanceData entity in list)
                {
                    dao.Delete(entity.Medicineid);
                }
                return 1;
            });
        }
        public void Save(TMedicineMaintenanceData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// EditState picks the DAO call: Added inserts, Modified updates and Deleted deletes by
        /// Medicineid, and each is followed by AcceptChange. UnChanged and any other state return
        /// at once, without touching the table or calling AcceptChange, though Common still opens
        /// and commits an empty transaction.
        /// </summary>
        public void Save(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.UnChanged:
                    default:
                        return 1;
                    case EntityState.Deleted:
                        dao.Delete(entity.Medicineid);
                        break;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<TMedicineMaintenanceData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Applies each entity's EditState within one transaction; UnChanged entities, and states
        /// with no case, are left alone. Entities in DeleteList are deleted after the main loop,
        /// and only then is AcceptChange called. An exception in any DAO call therefore rolls back
        /// everything and skips AcceptChange.
        /// </summary>
        public void Save(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TMedicineMaintenanceData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Medicineid);
                            break;
                    }
                }
                //处理从Dataset中移出了但没有用Delete方法移出的情况
                if (list.DeleteList != null)
                {
                    foreach (TMedicineMaintenanceData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Medicineid);
                    }
                }
                list.AcceptChange();
                return 1;
            });
        }
        public EntityList<TMedicineMaintenanceData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<TMedicineMaintenanceData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot context fills. With true, context is passed as orderBy with
        /// no sqlText; with false, it is passed as sqlText with no orderBy. For example,
        /// GetAll(true, "Medicineid") calls GetAll("Medicineid", null, null).
        /// </summary>
        public EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context)
        {
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }

        public EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads run without a transaction. orderBy and sqlText, nulls included, go to the DAO
        /// unchanged, and the finally block closes the connection after the return value has been
        /// produced.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            da.Open();
            try
            {
                TMedicineMaintenanceDAO dao = new TMedicineMaintenanceDAO(da);
                return (dao.GetAll(orderBy, sqlText));
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        public EntityList<TMedicineMaintenanceData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Uses the same isOrderBy mapping as GetAll: Get(w, false, c) becomes Get(w, null, c,
        /// null).
        /// </summary>
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                TMedicineMaintenanceDAO dao = new TMedicineMaintenanceDAO(da);
                return (dao.Get(whereClause, orderBy, sqlText));
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid)
        {
            return GetByPrimaryKey(medicineid, null, null);
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(medicineid, null, otherConnectionStringIndex);
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText)
        {
            return GetByPrimaryKey(medicineid, sqlText, null);
        }

        /// <summary>
        /// Passes medicineid and the optional sqlText straight to the DAO on an open connection;
        /// what comes back when no row matches is decided by the DAO.
        /// </summary>
        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                TMedicineMaintenanceDAO dao = new TMedicineMaintenanceDAO(da);
                return dao.GetByPrimaryKey(medicineid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

    }
}
