/*
 * Wraps SSicknesscodeDAO calls so that each write runs on its own opened connection inside one
 * transaction, and each read runs on an opened connection with no transaction. The Insert, Update,
 * Delete and Save overloads all end in Common. Common opens the connection picked by an optional
 * index, begins a transaction and runs the DAO work. It commits on success, rolls back and
 * rethrows as LogonException on failure, and closes the connection in both cases. Overloads
 * without an index pass null to the overload that takes one, and the Insert, Update and Save paths
 * clear the edit state with AcceptChange after their DAO calls.
 */
#pragma warning disable 1591
 
using System;
using System.Data;
using System.Collections.Generic;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;


namespace BusinessRules.His.EMRPAD
{
	///<summary>
	///This class provides rules methods managing all operations for the SSicknesscodeData entity.
	///</summary>
    public class SSicknesscodeRules : BusinessRulesBase, IBusinessRules.His.EMRPAD.ISSicknesscodeRules
    {        
        #region Common
        /// <summary>
        /// Runs func inside one transaction on the connection chosen by otherConnectionStringIndex
        /// and returns whatever func returns. Open and Begin run before the try block, so an
        /// exception from either reaches the caller as it is, without being wrapped in
        /// LogonException.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, SSicknesscodeDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                SSicknesscodeDAO dao = new SSicknesscodeDAO(data);
                // The lambda receives both the open data access and a DAO bound to it, so every
                // DAO call it makes joins this transaction.
                int result = func(data, dao);
                // Commit is reached only after func returns. If one row of a list fails part way
                // through, control goes to the catch block and Rollback is called, so none of the
                // list is committed.
                tran.Commit();

                return result;
            }
            catch (Exception ex)
            {
                // The exception is rethrown as LogonException carrying the same message, with the
                // original kept as the inner exception.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed on every path that entered the try block, after Commit
                // or Rollback has run.
                data.Close();
            }
        }

        #endregion

        /// <summary>
        /// Inserts a SSicknesscodeData into the database.
        /// </summary>
        /// <param name="entity">The instance of SSicknesscodeData that will be used
        /// to insert a record into the database.</param>
        public int Insert(SSicknesscodeData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Returns the DAO's result unchanged. AcceptChange runs only after dao.Insert returns, so
        /// an insert that throws leaves the entity's edit state as it was.
        /// </summary>
        public int Insert(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();

                return result;
            });
        }

        public void Insert(EntityList<SSicknesscodeData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity in one transaction and ignores each DAO result. The constant 1 is
        /// returned only to fit Common's int-returning delegate. An empty list makes no DAO calls
        /// but still calls AcceptChange and commits.
        /// </summary>
        public void Insert(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (SSicknesscodeData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Updates in the database a SSicknesscodeData.
        /// </summary>
        /// <param name="entity">The instance of SSicknesscodeData that
        /// contains all the data required to update the record.</param>
        public int Update(SSicknesscodeData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Same pattern as the single Insert: the DAO result is returned, and the entity is
        /// accepted only after the update succeeds.
        /// </summary>
        public int Update(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<SSicknesscodeData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Updates all entities in one transaction. On success the whole list is accepted; on any
        /// failure nothing is accepted and the transaction is rolled back.
        /// </summary>
        public void Update(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (SSicknesscodeData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Deletes a SSicknesscodeData from the database. <seealso cref="SSicknesscodeData"/>
        /// </summary>
        /// <param name="sicknessid">The primary key of the record to delete.</param>
        public int Delete(string sicknessid)
        {
            return Delete(sicknessid, null);
        }

        /// <summary>
        /// Deletes by key alone, so there is no entity whose state could be accepted, and the DAO's
        /// result is returned as it is.
        /// </summary>
        public int Delete(string sicknessid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(sicknessid);
            });
        }
        #region 附属代码
        /// <summary>
        /// 删除一条SSicknesscodeData数据. <seealso cref="SSicknesscodeData"/>
        /// </summary>
        /// <param name="entity">删除数据所需的实体, 其中主键字段有值(若有).</param>
        /// <returns>受影响的行数, 当更改时返回大于0的值, 否则等于0. </returns>
        public int Delete(SSicknesscodeData entity)
        {
            // Only the entity's Sicknessid is used, through the key-based overload with a null
            // index, so the entity's other fields and its edit state are left untouched.
            return Delete(entity.Sicknessid);
        }

        public int Delete(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Sicknessid, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<SSicknesscodeData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by its Sicknessid in one transaction. Unlike the Insert, Update and
        /// Save list methods, it calls no AcceptChange on the list and does not look at
        /// list.DeleteList.
        /// </summary>
        public void Delete(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (SSicknesscodeData entity in list)
                {
                    dao.Delete(entity.Sicknessid);
                }

                return 1;
            });
        }
        #endregion

        /// <summary>
        /// Saves a SSicknesscodeData to the database.  This function will decide whether to add, update, or
        /// remove the record from the database based upon the EditState property of the instance.
        /// </summary>
        /// <param name="entity">The instance of SSicknesscodeData that
        /// contains all the data required to save to the database.</param>
        public void Save(SSicknesscodeData entity)
        {
            Save(entity, null);
        }

        public void Save(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from EditState. For example, Modified leads to dao.Update
                // and then AcceptChange. Any other state returns 1 at once with no DAO call and no
                // AcceptChange, and Common then commits an empty transaction.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;

                    case EntityState.Modified:
                        dao.Update(entity);
                        break;

                    case EntityState.Deleted:
                        dao.Delete(entity.Sicknessid);
                        break;

                    default:
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<SSicknesscodeData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Saves a whole list in one transaction. Each entity is inserted, updated or deleted by
        /// its EditState, and entities in any other state are passed over. Then every entity in
        /// DeleteList is deleted by key. For example, one Added entity, one unchanged entity and
        /// two DeleteList entries give one insert and two deletes.
        /// </summary>
        public void Save(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (SSicknesscodeData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;

                        case EntityState.Modified:
                            dao.Update(entity);
                            break;

                        case EntityState.Deleted:
                            dao.Delete(entity.Sicknessid);
                            break;
                    }
                }
                // DeleteList may be null, and then this step is skipped.
                if (list.DeleteList != null)
                {
                    foreach (SSicknesscodeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Sicknessid);
                    }
                }

                // The list is accepted only after every insert, update and delete above has
                // succeeded.
                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// Gets a List of all SSicknesscodeData entities.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll()
        {
            // Passes null for orderBy, for sqlText and for the connection index.
            return GetAll(null, null, null);
        }

        #region
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }   

        /// <summary>
        /// isOrderBy decides which parameter receives context. For example, GetAll(true, "x") calls
        /// GetAll("x", null, null), while GetAll(false, "x") calls GetAll(null, "x", null).
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        /// <summary>
        /// The same mapping as the two-argument version, with the connection index passed through.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        #endregion
        /// <summary>
        /// Gets a List of all SSicknesscodeData entities.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// The read path opens no transaction. The DAO query completes inside the try block before
        /// finally closes the connection, and any DAO error is rethrown as LogonException.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                SSicknesscodeDAO dao = new SSicknesscodeDAO(data);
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

        /// <summary>
        /// Gets a List of SSicknesscodeData entities.
        /// </summary>
        /// <param name="whereClause">The valid SQL, not including the "WHERE", required to retrieve
        /// SSicknesscodeData entities from the database.</param>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause)
        {
            // Passes whereClause on with null for orderBy, sqlText and the connection index.
            return Get(whereClause, null, null, null);
        }

        #region
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy sends context to orderBy when true and to sqlText when false, with whereClause
        /// passed on unchanged in both cases.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }
        #endregion

        /// <summary>
        /// Gets a List of SSicknesscodeData entities.
        /// </summary>
        /// <param name="whereClause">The valid SQL, not including the "WHERE", required to retrieve
        /// SSicknesscodeData entities from the database.</param>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// whereClause, orderBy and sqlText go to the DAO without change. The connection is opened,
        /// used once and closed in finally, as in GetAll.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                SSicknesscodeDAO dao = new SSicknesscodeDAO(data);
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
        /// <summary>
        /// Gets a SSicknesscodeData instance.
        /// </summary>
        /// <param name="sicknessid">The primary key of the SSicknesscodeData entity to retrieve.</param>
        public SSicknesscodeData GetByPrimaryKey(string sicknessid)
        {
            return GetByPrimaryKey(sicknessid, null, null);
        }

        #region
        /// <summary>
        /// Keeps sqlText null and passes the connection index through.
        /// </summary>
        public SSicknesscodeData GetByPrimaryKey(string sicknessid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(sicknessid, null, otherConnectionStringIndex);
        }

        public SSicknesscodeData GetByPrimaryKey(string sicknessid, string sqlText)
        {
            return GetByPrimaryKey(sicknessid, sqlText, null);
        }

        #endregion
        /// <summary>
        /// Looks up a single record by key on its own connection, with no transaction. Errors are
        /// wrapped in LogonException, and the connection is closed whether the lookup succeeds or
        /// fails.
        /// </summary>
        public SSicknesscodeData GetByPrimaryKey(string sicknessid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                SSicknesscodeDAO dao = new SSicknesscodeDAO(data);
                return dao.GetByPrimaryKey(sicknessid, sqlText);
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
