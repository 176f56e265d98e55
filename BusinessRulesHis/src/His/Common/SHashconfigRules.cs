/*
 * Wraps the data-access object for one configuration table so that each write runs on an opened
 * connection inside a transaction, and each read runs on an opened connection without one. The
 * single-entity and list writes pass a lambda to Common, which opens the connection, begins the
 * transaction, runs the lambda, commits, and always closes the connection. Read methods open and
 * close the connection themselves. Every overload without an index argument forwards null as the
 * connection-string index. After a DAO write succeeds, entities or lists are marked accepted with
 * AcceptChange.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.His.Common
{
	/// <summary>
	/// SHashconfigRules	
    /// Notes:針對HIS系統，取得Hash檢查條件表
	/// Memo:
	/// </summary>
	public class SHashconfigRules : BusinessRulesBase, ISHashconfigRules
	{

        #region Private Method
        /// <summary>
        /// Calls GetDataAccessByConnectionStringIndex, opens the connection, begins a transaction,
        /// runs func, commits and then returns func's result. Open and Begin run before the try, so
        /// an exception from either reaches the caller as thrown, not wrapped.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, SHashconfigDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                SHashconfigDAO dao = new SHashconfigDAO(data);
                // func gets both the connection and a DAO bound to it; the lambdas in this class
                // use only the DAO.
                int result = func(data, dao);
                st.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by Commit, rolls back the whole unit of work
                // before it is rethrown.
                st.Rollback();
                // Every failure is rethrown as LogonException with the same message, and the
                // original exception is kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is closed in both
                // cases.
                data.Close();
            }
        }
        #endregion

        #region Insert
        public int Insert(SHashconfigData entity)
        {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// Returns the DAO's insert result. If the insert throws, AcceptChange is skipped, so the
        /// entity keeps its edit state.
        /// </summary>
        public int Insert(SHashconfigData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                (data, dao) =>
                    {
                        int returnValue = dao.Insert(entity);
                        entity.AcceptChange();
                        return returnValue;
                    }
                );
        }

        public void Insert(EntityList<SHashconfigData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// All rows are inserted in one transaction, so one failing row rolls back every row
        /// inserted before it, and list.AcceptChange is never reached. The DAO's per-row results
        /// are ignored, and the constant 1 returned to Common is discarded.
        /// </summary>
        public void Insert(EntityList<SHashconfigData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                                (data, dao) =>
                                    {
                                        foreach (SHashconfigData entity in list)
                                        {
                                            dao.Insert(entity);
                                        }
                                        list.AcceptChange();
                                        return 1;
                                    }
                                );
        }
        #endregion

        #region Update
        public int Update(SHashconfigData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// Same pattern as the single Insert. The DAO's update result is returned, and AcceptChange
        /// runs only after the update succeeds.
        /// </summary>
        public int Update(SHashconfigData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                                (data, dao) =>
                                    {
                                        int returnValue = dao.Update(entity);
                                        entity.AcceptChange();
                                        return returnValue;
                                    }
                                );
        }

        public void Update(EntityList<SHashconfigData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Updates every entity in the list whatever its EditState, all inside one transaction, and
        /// then accepts the whole list.
        /// </summary>
        public void Update(EntityList<SHashconfigData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                                (data, dao) =>
                                    {
                                        foreach (SHashconfigData entity in list)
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
        /// <summary>
        /// Goes to Delete(entity, index) in the region below, which deletes by Sid.
        /// </summary>
        public int Delete(SHashconfigData entity)
        {
            return this.Delete(entity, null);
        }

        public void Delete(EntityList<SHashconfigData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Deletes each listed entity by its Sid whatever its EditState, all in one transaction.
        /// Unlike Save, this overload does not use list.DeleteList and does not call AcceptChange.
        /// </summary>
        public void Delete(EntityList<SHashconfigData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                                (data, dao) =>
                                    {
                                        foreach (SHashconfigData entity in list)
                                        {
                                            dao.Delete(entity.Sid);
                                        }
                                        return 1;
                                    }
                                );
        }
        #endregion

        #region Save
        public void Save(SHashconfigData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from EditState. Modified maps to Update, Added to Insert, and
        /// Deleted to Delete by Sid.
        /// </summary>
        public void Save(SHashconfigData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                                (data, dao) =>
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
                                            dao.Delete(entity.Sid);
                                            break;
                                        default:
                                            // Any other state makes no DAO call and skips
                                            // AcceptChange. The transaction still commits with no
                                            // work, and 1 goes back to Common.
                                            return 1;
                                    }
                                    entity.AcceptChange();
                                    return 1;
                                }
                            );
        }

        public void Save(EntityList<SHashconfigData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// Applies each entity's pending change in one transaction. Entities in any state other
        /// than Modified, Added or Deleted are passed over without a DAO call.
        /// </summary>
        public void Save(EntityList<SHashconfigData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                                (data, dao) =>
                                    {
                                        foreach (SHashconfigData entity in list)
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
                                                    dao.Delete(entity.Sid);
                                                    break;
                                            }
                                        }
                                        // DeleteList holds entities tracked apart from the
                                        // enumerated items. Each one is deleted by Sid in the same
                                        // transaction, and a null DeleteList is skipped.
                                        if (list.DeleteList != null)
                                        {
                                            foreach (SHashconfigData entity in list.DeleteList)
                                            {
                                                dao.Delete(entity.Sid);
                                            }
                                        }
                                        // Runs only when every insert, update and delete above has
                                        // succeeded, and before Common commits.
                                        list.AcceptChange();
                                        return 1;
                                    }
                                );
        }
        #endregion

        #region Select
        public EntityList<SHashconfigData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// Passing null for both orderBy and sqlText sends the DAO a read with neither value set.
        /// </summary>
        public EntityList<SHashconfigData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot gets context. For example, GetAll(true, "Sid") becomes
        /// GetAll("Sid", null, null), and GetAll(false, "Sid") becomes GetAll(null, "Sid", null).
        /// </summary>
        public EntityList<SHashconfigData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            else
            {
                return this.GetAll(null, context, null);
            }
        }

        /// <summary>
        /// Uses the same routing as the two-argument overload and passes the connection index
        /// through.
        /// </summary>
        public EntityList<SHashconfigData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<SHashconfigData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads do not begin a transaction. The connection is opened, the DAO result is returned,
        /// and the finally block closes the connection after the return value has been produced.
        /// </summary>
        public EntityList<SHashconfigData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                SHashconfigDAO dao = new SHashconfigDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, so callers catch
                // LogonException for both.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<SHashconfigData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<SHashconfigData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes context exactly as GetAll(bool, string) does, and whereClause is passed on
        /// unchanged.
        /// </summary>
        public EntityList<SHashconfigData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            else
            {
                return this.Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// Same routing as the three-argument overload, with the connection index passed through.
        /// </summary>
        public EntityList<SHashconfigData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<SHashconfigData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText reach the DAO as given, with no checks in this method.
        /// The connection is opened and closed here without a transaction.
        /// </summary>
        public EntityList<SHashconfigData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                SHashconfigDAO dao = new SHashconfigDAO(data);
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

        #region Not Supported Method
        /// <summary>
        /// The members in this region satisfy the interface. All but Delete(entity, index), which
        /// deletes by SID, always throw NotSupportedException.
        /// </summary>
        public int Delete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs the delete in its own transaction through Common and returns the DAO's delete
        /// result. AcceptChange is not called on the entity.
        /// </summary>
        public int Delete(SHashconfigData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(entity.Sid));
        }

        public SHashconfigData GetByPrimaryKey()
        {
            // No lookup runs. Any call throws NotSupportedException, which is not wrapped in
            // LogonException.
            throw new NotSupportedException();
        }
        #endregion
	}
}
