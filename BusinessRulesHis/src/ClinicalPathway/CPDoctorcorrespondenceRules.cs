/*
 * Wraps CPDoctorcorrespondenceDAO calls for CPDoctorcorrespondenceData records in connection and
 * transaction handling. Every insert, update, delete and save overload, for one entity or a list,
 * goes through Common, which opens a connection chosen by an optional index and runs a delegate
 * against a new DAO inside one SingleTransaction. Read methods open and close a connection around
 * a single DAO query and use no transaction. Each overload without an index argument forwards null
 * as the index. Both paths rethrow any exception as a LogonException that carries the original
 * message and inner exception.
 */
using System;
using IBusinessRules.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;
namespace BusinessRules.His.ClinicalPathway
{
    public class CPDoctorcorrespondenceRules : SystemFramework.NewCommon.BusinessRulesBase, ICPDoctorcorrespondenceRules
    {
        /// <summary>
        /// Shared transactional runner: the delegate does the DAO work, and its return value
        /// becomes the result once the commit succeeds. The connection is opened and the
        /// transaction begun before the try, so only failures inside the delegate or the commit
        /// reach the rollback.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPDoctorcorrespondenceDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is bound to the same IDataAccess the DAO gets, so all DAO calls made
            // by the delegate share one unit of work.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CPDoctorcorrespondenceDAO dao = new CPDoctorcorrespondenceDAO(data);
                int rc = func(data, dao);
                trans.Commit();
                return rc;
            }
            catch (Exception ex)
            {
                // Any exception from the delegate or the commit undoes all of the delegate's DAO
                // calls, including those for earlier items in a list.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is closed in both
                // cases.
                data.Close();
            }
        }

        #region Insert
        public int Insert(CPDoctorcorrespondenceData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                int rc = dao.Insert(entity);
                // AcceptChange runs inside the delegate, before Common commits, and only if
                // dao.Insert did not throw.
                entity.AcceptChange();
                return rc;
            });
        }

        public void Insert(EntityList<CPDoctorcorrespondenceData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// All entities are inserted in one transaction, so a failure on the third item, for
        /// example, also rolls back the first two.
        /// </summary>
        public void Insert(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                foreach (CPDoctorcorrespondenceData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 only satisfies the delegate's int return type; this void overload
                // discards it.
                return 1;
            });
        }
        #endregion

        #region Update
        public int Update(CPDoctorcorrespondenceData entity)
        {
            return Update(entity, null);
        }

        public int Update(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                int rc = dao.Update(entity);
                entity.AcceptChange();
                return rc;
            });
        }

        public void Update(EntityList<CPDoctorcorrespondenceData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                foreach (CPDoctorcorrespondenceData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion


        #region Delete
        public int Delete(string correspondenceid)
        {
            return Delete(correspondenceid, null);
        }

        /// <summary>
        /// Returns the count reported by dao.Delete for that key.
        /// </summary>
        public int Delete(string correspondenceid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                return dao.Delete(correspondenceid);
            });
        }


        /// <summary>
        /// Calls the index-less Delete, so it goes to the connection used for a null index.
        /// </summary>
        public int Delete(CPDoctorcorrespondenceData entity)
        {
            return Delete(entity.Correspondenceid);
        }

        public int Delete(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex)
        {
            int rc = Delete(entity.Correspondenceid, otherConnectionStringIndex);

            return rc;
        }


        public void Delete(EntityList<CPDoctorcorrespondenceData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by Correspondenceid in one transaction and does not call
        /// AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                foreach (CPDoctorcorrespondenceData entity in list)
                {
                    dao.Delete(entity.Correspondenceid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        public void Save(CPDoctorcorrespondenceData entity)
        {
            Save(entity, null);
        }

        public void Save(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                // EditState decides the DAO call: Added inserts, Modified updates, Deleted deletes
                // by Correspondenceid.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Correspondenceid);
                        break;
                    // Any other state makes no DAO call and skips AcceptChange. The empty
                    // transaction still commits.
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<CPDoctorcorrespondenceData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Applies each item's pending change and then deletes the items in DeleteList, all within
        /// one transaction.
        /// </summary>
        public void Save(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, CPDoctorcorrespondenceDAO dao)
            {
                foreach (CPDoctorcorrespondenceData entity in list)
                {
                    // Items whose state is not Added, Modified or Deleted are passed over here
                    // without a DAO call.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Correspondenceid);
                            break;
                    }
                }
                // DeleteList is checked for null before use. Its entries are deleted by key
                // whatever their EditState.
                if (list.DeleteList != null)
                {
                    foreach (CPDoctorcorrespondenceData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Correspondenceid);
                    }
                }
                // Runs once, after every insert, update and delete succeeded, so a rollback leaves
                // the list's change tracking untouched.
                list.AcceptChange();
                return 1;
            });
        }


        #endregion

        #region Get
        public EntityList<CPDoctorcorrespondenceData> GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList<CPDoctorcorrespondenceData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// The flag routes context into one of two slots: GetAll(true, "x") becomes GetAll("x",
        /// null, null) with "x" as orderBy, and GetAll(false, "x") becomes GetAll(null, "x", null)
        /// with "x" as sqlText.
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll(bool isOrderBy, string context)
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
        /// Same routing as the overload above, but it passes the given connection index.
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPDoctorcorrespondenceData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Every GetAll overload ends here. It opens a connection without a transaction and returns
        /// the DAO result as is.
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDoctorcorrespondenceDAO dao = new CPDoctorcorrespondenceDAO(data);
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

        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy picks whether context goes into the orderBy or the sqlText argument;
        /// whereClause is passed through unchanged.
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here. Unlike the writes, the query runs without a transaction,
        /// and any failure is rewrapped as a LogonException.
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDoctorcorrespondenceDAO dao = new CPDoctorcorrespondenceDAO(data);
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

        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid)
        {
            return GetByPrimaryKey(correspondenceid, null, null);
        }
        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(correspondenceid, null, otherConnectionStringIndex);
        }

        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText)
        {
            return GetByPrimaryKey(correspondenceid, sqlText, null);
        }

        /// <summary>
        /// All GetByPrimaryKey overloads end here, with sqlText and the index defaulting to null.
        /// The result is whatever dao.GetByPrimaryKey returns.
        /// </summary>
        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDoctorcorrespondenceDAO dao = new CPDoctorcorrespondenceDAO(data);
                return dao.GetByPrimaryKey(correspondenceid, sqlText); ;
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
