/*
 * Runs inserts, updates, deletes, saves and queries for clinical type records through a DAO,
 * handling the connection and transaction around each call. Every write overload passes its DAO
 * work to Common, which opens a connection, starts one transaction, runs the work, commits, and on
 * any exception rolls back and rethrows it as LogonException. Read overloads open and close a
 * connection without a transaction and wrap errors the same way. Overloads without an index pass
 * null as the connection string index. Records are addressed by the pair clinicaltypeid and
 * clinicalpathid.
 */
using System;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// CPClinicaltypeRules 
    /// </summary>
    public class CPClinicaltypeRules : BusinessRulesBase
    {
        /// <summary>
        /// Shared write wrapper: the caller's delegate receives the open data access and a DAO
        /// bound to it, and its int result is returned only after the transaction commits.
        /// </summary>
        private int Common(int? otherConnectionStringIndex,Func<IDataAccess,CPClinicaltypeDAO,int > func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is created on the already opened connection, so Open must come
            // first.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                CPClinicaltypeDAO dao = new CPClinicaltypeDAO(data);
                // The lambdas in this class use only dao, but data is passed so work could issue
                // its own commands inside the same transaction.
                int result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the delegate or from Commit lands here, so no partial write
                // is committed.
                tran.Rollback();
                // The original exception is kept as the inner exception and its message is copied,
                // so callers catch LogonException whatever the DAO threw.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success, failure and after the return in the try block, so the
                // connection is closed on every path.
                data.Close();
            }
        }
        #region Insert
        public int Insert(CPClinicaltypeData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Returns whatever count dao.Insert reports.
        /// </summary>
        public int Insert(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // AcceptChange is only reached if dao.Insert did not throw, so a failed insert
                // leaves the entity's edit state as it was.
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<CPClinicaltypeData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// The whole list is inserted in one transaction: if the third entity fails, the first two
        /// are rolled back and list.AcceptChange is never called. An empty list makes no DAO calls
        /// but still commits.
        /// </summary>
        public void Insert(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPClinicaltypeData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // A constant 1 satisfies the Func return type; this void overload discards it.
                return 1;
            });
        }
        #endregion

        #region Update
        public int Update(CPClinicaltypeData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Same pattern as the single Insert: the DAO count is returned, and AcceptChange runs only
        /// when the update did not throw.
        /// </summary>
        public int Update(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<CPClinicaltypeData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// All updates share one transaction, so one failing entity rolls back the others and
        /// leaves the list's edit state untouched.
        /// </summary>
        public void Update(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPClinicaltypeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete
        public int Delete(string clinicaltypeid, string clinicalpathid)
        {
            return Delete(clinicaltypeid, clinicalpathid, null);

        }

        /// <summary>
        /// Deletes by the composite key alone, so there is no entity whose state must be accepted.
        /// </summary>
        public int Delete(string clinicaltypeid, string clinicalpathid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(clinicaltypeid, clinicalpathid);
            });
        }

        public int Delete(CPClinicaltypeData entity)
        {
            // Uses the overload without an index, so the delete always goes through the null
            // connection string index.
            return Delete(entity.Clinicaltypeid, entity.Clinicalpathid);
        }

        public int Delete(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Clinicaltypeid, entity.Clinicalpathid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<CPClinicaltypeData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Unlike the Insert and Update batches, this method never calls AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPClinicaltypeData entity in list)
                {
                    dao.Delete(entity.Clinicaltypeid, entity.Clinicalpathid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        public void Save(CPClinicaltypeData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from the entity's EditState: Modified updates, Added inserts,
        /// Deleted deletes by key.
        /// </summary>
        public void Save(CPClinicaltypeData entity, int? otherConnectionStringIndex)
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
                        dao.Delete(entity.Clinicaltypeid, entity.Clinicalpathid);
                        break;
                    default:
                        // Any other state returns early without DAO work or AcceptChange; Common
                        // still commits the empty transaction.
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<CPClinicaltypeData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Each entity in the list is dispatched by EditState as in the single Save, then
        /// DeleteList entries are deleted, all in one transaction.
        /// </summary>
        public void Save(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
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
                            dao.Delete(entity.Clinicaltypeid, entity.Clinicalpathid);
                            break;
                    }
                }
                // DeleteList may be null, in which case this step is skipped; otherwise every
                // entry in it is deleted by key after the main loop.
                if (list.DeleteList != null)
                {
                    foreach (var entity in list.DeleteList)
                    {
                        dao.Delete(entity.Clinicaltypeid, entity.Clinicalpathid);
                    }
                }
                // Reached only if every insert, update and delete above succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Get

        public EntityList<CPClinicaltypeData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<CPClinicaltypeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy chooses where context goes: GetAll(true, "x") becomes GetAll("x", null, null)
        /// with x as orderBy, while GetAll(false, "x") becomes GetAll(null, "x", null) with x as
        /// sqlText.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll(bool isOrderBy, string context)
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

        public EntityList<CPClinicaltypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPClinicaltypeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Read path: no transaction is started, only a connection that is opened here and closed
        /// in finally.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicaltypeDAO dao = new CPClinicaltypeDAO(data);
                // The list is built while the connection is open; finally closes it after the DAO
                // returns.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read errors are wrapped in LogonException the same way as write errors.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<CPClinicaltypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CPClinicaltypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same routing as GetAll: with isOrderBy true context becomes orderBy, otherwise it
        /// becomes sqlText, and whereClause is passed unchanged.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<CPClinicaltypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPClinicaltypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here, passing whereClause, orderBy and sqlText to the DAO on a
        /// connection that is closed afterwards.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicaltypeDAO dao = new CPClinicaltypeDAO(data);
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

        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid)
        {
            return GetByPrimaryKey(clinicaltypeid, clinicalpathid, null, null);
        }
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(clinicaltypeid, clinicalpathid, null, otherConnectionStringIndex);
        }

        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, string sqlText)
        {
            return GetByPrimaryKey(clinicaltypeid, clinicalpathid, sqlText, null);
        }

        /// <summary>
        /// Looks up one record by the clinicaltypeid and clinicalpathid pair; overloads without
        /// sqlText pass null for it.
        /// </summary>
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPClinicaltypeDAO dao = new CPClinicaltypeDAO(data);
                return dao.GetByPrimaryKey(clinicaltypeid, clinicalpathid, sqlText);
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
    }
}
