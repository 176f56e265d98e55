/*
 * Exposes create, update, delete, save and query operations for clinic EMR QC record entities,
 * passing each call on to a CClinicemrqcRecordDAO built over an IDataAccess chosen by an optional
 * connection-string index. Every write goes through Common, which opens the connection, runs the
 * DAO work inside one SingleTransaction and commits or rolls back as a unit. Reads open and close
 * a connection without a transaction. Any failure is rethrown as a LogonException carrying the
 * inner exception's message. Overloads without an index pass null for it, and list overloads
 * process the whole list under a single transaction.
 */
using System;
using System.Data;
using EntityData.His.ClinicDoctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;

namespace BusinessRules.His.ClinicDoctor
{
    public class CClinicemrqcRecordRules : BusinessRulesBase, ICClinicemrqcRecordRules
    {
        #region ·½·¨

        /// <summary>
        /// Shared write wrapper: gets the data access for the index, opens it and begins a
        /// transaction, then builds the DAO on that same access object so every DAO call inside
        /// func joins the transaction. Commits and returns func's result on success; on any
        /// exception it rolls back and wraps the error in LogonException; the connection is closed
        /// in every case. Open and Begin run before the try, so exceptions from them are not
        /// wrapped.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CClinicemrqcRecordDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);
                int i = func(data, dao);
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region Insert(1)

        public int Insert(CClinicemrqcRecordData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Despite its name, dispatches on EditState: Added rows are inserted, Modified and
        /// ModifiedAndAdded rows are updated, Deleted rows are deleted by Recordid. Any other state
        /// runs no DAO call and returns 0, but AcceptChange is still called.
        /// </summary>
        public int Insert(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                int i = 0;

                switch (entity.EditState)
                {
                    case EntityState.Added:
                        i = dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                    case EntityState.ModifiedAndAdded:
                        i = dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        i = dao.Delete(entity.Recordid);
                        break;
                }

                // Runs inside the transaction before Common commits, after the DAO call has
                // succeeded.
                entity.AcceptChange();
                return i;
            });
        }

        public void Insert(EntityList<CClinicemrqcRecordData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity in the list regardless of its EditState, all in one transaction, so
        /// one failing insert rolls back the inserts made before it.
        /// </summary>
        public void Insert(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                foreach (CClinicemrqcRecordData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();
                // The value is discarded by this void method; it only satisfies Common's int
                // return type.
                return 1;
            });
        }

        #endregion

        #region Update(2)

        public int Update(CClinicemrqcRecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Always issues an update, whatever the entity's EditState, and returns the DAO's result,
        /// which is passed through unchanged.
        /// </summary>
        public int Update(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                int i = dao.Update(entity);
                entity.AcceptChange();
                return i;
            });
        }

        public void Update(EntityList<CClinicemrqcRecordData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Updates each entity in order within one transaction; a failure on any entity rolls back
        /// the earlier updates and skips AcceptChange.
        /// </summary>
        public void Update(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                foreach (CClinicemrqcRecordData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete(3)
        public int Delete(string recordid)
        {
            return Delete(recordid, null);
        }

        /// <summary>
        /// Deletes by primary key only; no entity object is involved, so no AcceptChange is called.
        /// </summary>
        public int Delete(string recordid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                return dao.Delete(recordid);
            });
        }

        /// <summary>
        /// Uses the entity's Recordid and the null-index overload.
        /// </summary>
        public int Delete(CClinicemrqcRecordData entity)
        {
            return Delete(entity.Recordid);
        }

        public int Delete(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            int i = Delete(entity.Recordid, otherConnectionStringIndex);
            return i;
        }

        public void Delete(EntityList<CClinicemrqcRecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by Recordid in one transaction. Unlike the list Insert and Update,
        /// the list's AcceptChange is not called here, so the entities keep their current
        /// EditState.
        /// </summary>
        public void Delete(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                foreach (CClinicemrqcRecordData entity in list)
                {
                    dao.Delete(entity.Recordid);
                }
                return 1;
            });
        }
        #endregion

        #region Save(4)
        public void Save(CClinicemrqcRecordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Persists one entity according to its EditState. Only Modified, Added and Deleted are
        /// handled; ModifiedAndAdded, unlike in the single-entity Insert, falls into the default
        /// branch.
        /// </summary>
        public void Save(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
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
                        dao.Delete(entity.Recordid);
                        break;
                    // For unhandled states nothing is written and AcceptChange is skipped, so the
                    // entity's state is left as it was; the return value is ignored by this void
                    // method.
                    default:
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<CClinicemrqcRecordData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Applies each entity's pending change by EditState, then deletes the entities held in
        /// list.DeleteList, all in one transaction. For example, a list with one Added row, one
        /// Modified row and one entry in DeleteList produces an insert, an update and a delete,
        /// committed together or rolled back together.
        /// </summary>
        public void Save(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CClinicemrqcRecordDAO dao)
            {
                foreach (CClinicemrqcRecordData entity in list)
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
                            dao.Delete(entity.Recordid);
                            break;
                    }
                }

                // DeleteList may be null, in which case only the per-entity changes above are
                // written.
                if (list.DeleteList != null)
                {
                    foreach(CClinicemrqcRecordData entity in list.DeleteList){
                        dao.Delete(entity.Recordid);
                    }
                }

                // Called only after every insert, update and delete has succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region GetAll(5)

        public EntityList<CClinicemrqcRecordData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<CClinicemrqcRecordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The bool picks how context is used: when isOrderBy is true it is passed as orderBy,
        /// otherwise as sqlText. For example, GetAll(true, "x") becomes GetAll("x", null, null),
        /// while GetAll(false, "x") becomes GetAll(null, "x", null).
        /// </summary>
        public EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }

        public EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Read path: opens a connection without a transaction, lets the DAO run the query with the
        /// given orderBy and sqlText, and closes the connection in finally even when the query
        /// fails.
        /// </summary>
        public EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Errors are wrapped the same way as in Common, so callers see one exception type
                // for reads and writes.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region Get(6)
        public EntityList<CClinicemrqcRecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CClinicemrqcRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same routing as the GetAll bool overloads: context becomes the orderBy argument when
        /// isOrderBy is true, otherwise the sqlText argument, and whereClause is passed through
        /// unchanged.
        /// </summary>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }

        public EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Filters by whereClause and returns the DAO's list; the connection is closed in finally
        /// after the result has been produced.
        /// </summary>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);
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

        #region GetByPrimaryKey(7)

        public CClinicemrqcRecordData GetByPrimaryKey(string recordid)
        {
            return GetByPrimaryKey(recordid, null, null);
        }

        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(recordid, null, otherConnectionStringIndex);
        }

        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText)
        {
            return GetByPrimaryKey(recordid, sqlText, null);
        }

        /// <summary>
        /// Looks up a single record by Recordid, with optional sqlText passed to the DAO. What
        /// comes back when no row matches is decided by the DAO.
        /// </summary>
        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);
                return dao.GetByPrimaryKey(recordid, sqlText);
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
        /// Passes the report filters straight to the DAO and returns its DataSet. It always uses
        /// the null connection index and offers no overload that takes one.
        /// </summary>
        public DataSet GetReportData(int findType, string Office, string Doctor, string startDate, string endDate)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);
                
                return dao.GetReportData(findType,Office,Doctor,startDate,endDate);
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
        /// Queries QC work between the two date strings through the DAO, on the null connection
        /// index and without a transaction, and closes the connection in finally.
        /// </summary>
        public DataSet FindQcWork(string startDate, string endDate)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CClinicemrqcRecordDAO dao = new CClinicemrqcRecordDAO(data);

                return dao.FindQcWork(startDate, endDate);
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
