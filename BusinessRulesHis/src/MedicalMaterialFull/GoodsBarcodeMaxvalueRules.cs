/*
 * Wraps a data-access object for goods barcode records in per-call connection and transaction
 * handling. Every write overload (insert, update, delete, save, for one entity or a list) builds a
 * lambda and hands it to Common, which opens the connection picked by an optional index, runs the
 * lambda inside one transaction, then commits or rolls back and closes the connection. Reads open
 * a connection without a transaction, call the matching DAO query and close it. Overloads without
 * an index pass null. The boolean isOrderBy overloads route their context string into either the
 * orderBy or the sqlText slot. Failures are rethrown as LogonException, with the original
 * exception as the inner one.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    public class GoodsBarcodeMaxvalueRules : BusinessRulesBase, IBusinessRules.His.MedicalMaterialFull.IGoodsBarcodeMaxvalueRules
    {
        /// <summary>
        /// Runs func in a single transaction and returns func's result once Commit succeeds. Any
        /// exception from func or from Commit triggers Rollback and is rethrown as LogonException,
        /// carrying the original message and exception. The finally block closes the connection on
        /// both the commit and the rollback path.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                // The DAO is bound to the same connection that holds the transaction, so every
                // statement func issues through it is part of this transaction.
                GoodsBarcodeMaxvalueDAO dao = new GoodsBarcodeMaxvalueDAO(data);
                int count = func(data, dao);
                
                // Commit is reached only after func returns normally, so for the list overloads
                // either every row's statement is kept or, on an exception, all are rolled back
                // together.
                trans.Commit();
                return count;
            }
            catch (Exception exp)
            {
                trans.Rollback();
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        #region ========== Insert GoodsBarcodeMaxvalueData ==========

        /// <summary>
        /// The single-entity overloads return the DAO's count from inside Common.
        /// </summary>
        public int Insert(GoodsBarcodeMaxvalueData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>             
            {
                int count = dao.Insert(entity);
                // Reached only if dao.Insert did not throw; it marks the entity's pending changes
                // as accepted before the transaction commits.
                entity.AcceptChange(); 
                return count; 
            };

            return Common(otherConnectionStringIndex, func);
        }

        public void Insert(EntityList<GoodsBarcodeMaxvalueData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Inserts rows in list order inside one transaction. An empty list issues no statements
        /// but still calls AcceptChange and commits.
        /// </summary>
        public void Insert(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
            {
                foreach (GoodsBarcodeMaxvalueData row in list)
                {
                    dao.Insert(row);
                }
                
                list.AcceptChange();

                // A constant, not a row count; the public method discards it.
                return 1;
            };

            
            Common(otherConnectionStringIndex, func);
        }

        #endregion        

        #region ========== Update GoodsBarcodeMaxvalueData ==========        

        public int Update(GoodsBarcodeMaxvalueData entity)
        {
            return Update(entity, null);
        }

        public int Update(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>             
            {
                int count = dao.Update(entity);
                entity.AcceptChange();
                return count; 
            };

            return Common(otherConnectionStringIndex, func);
        }

        public void Update(EntityList<GoodsBarcodeMaxvalueData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Mirrors the list insert: rows are updated in order, then the whole list's changes are
        /// accepted, all within one transaction.
        /// </summary>
        public void Update(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
            {
                foreach (GoodsBarcodeMaxvalueData row in list)
                {
                    dao.Update(row);
                }
                list.AcceptChange();

                return 1;
            };


            Common(otherConnectionStringIndex, func);
        }

        #endregion  

        #region ========== Delete GoodsBarcodeMaxvalueData ==========

        public int Delete(string goodsnogoodsno)
        {
            return Delete(goodsnogoodsno, null);
        }

        /// <summary>
        /// Deletes by the key string and returns the DAO's count. Nothing here changes any entity's
        /// state.
        /// </summary>
        public int Delete(string goodsnogoodsno, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
            {
                return dao.Delete(goodsnogoodsno);
            };

            return Common(otherConnectionStringIndex, func);
        }

        /// <summary>
        /// Forwards only the entity's Goodsnogoodsno key, so the entity's own state is left
        /// untouched.
        /// </summary>
        public int Delete(GoodsBarcodeMaxvalueData entity)
        {
            return this.Delete(entity.Goodsnogoodsno);
        }

        public int Delete(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Goodsnogoodsno, otherConnectionStringIndex);
        }

        public void Delete(EntityList<GoodsBarcodeMaxvalueData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each row by its key in one transaction. Unlike the list insert and update, this
        /// path does not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
            {
                foreach (GoodsBarcodeMaxvalueData row in list)
                {
                    dao.Delete(row.Goodsnogoodsno);
                }
                return 1;
            };

            Common(otherConnectionStringIndex, func);
        }

        #endregion

        #region ========== Save GoodsBarcodeMaxvalueData ==========

        public void Save(GoodsBarcodeMaxvalueData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Picks the DAO call from EditState: Modified becomes Update, Added becomes Insert, and
        /// Deleted becomes a delete by key. Any other state is handled by the default branch.
        /// </summary>
        public void Save(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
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
                        dao.Delete(entity.Goodsnogoodsno);
                        break;
                    default:
                        // Unchanged entities leave before AcceptChange and issue no statement, yet
                        // Common still begins and commits the empty transaction.
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            };

            Common(otherConnectionStringIndex, func);
        }

        public void Save(EntityList<GoodsBarcodeMaxvalueData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Dispatches each entity on its EditState and skips any other state without a statement.
        /// It then deletes every entry in DeleteList by key and finally accepts the whole list. For
        /// example, a list with one Added row, one Modified row and one DeleteList entry runs an
        /// insert, an update and a delete in that order under one commit.
        /// </summary>
        public void Save(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
        {
            Func<IDataAccess, GoodsBarcodeMaxvalueDAO, int> func = (data, dao) =>
            {
                foreach (GoodsBarcodeMaxvalueData entity in list)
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
                            dao.Delete(entity.Goodsnogoodsno);
                            break;
                    }
                }

                // DeleteList may be null, in which case only the in-list dispatch runs.
                if (list.DeleteList != null)
                {
                    foreach (GoodsBarcodeMaxvalueData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Goodsnogoodsno);
                    }
                }

                list.AcceptChange();

                return 1;
            };

            Common(otherConnectionStringIndex, func);
        }

        #endregion        
       
        #region ========== Get GoodsBarcodeMaxvalueData ==========

        public EntityList<GoodsBarcodeMaxvalueData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<GoodsBarcodeMaxvalueData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// When isOrderBy is true, context becomes orderBy and sqlText is null; otherwise context
        /// is passed as sqlText. For example, GetAll(true, "x") becomes GetAll("x", null, null).
        /// </summary>
        public EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        public EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Read path without a transaction. The DAO's list is returned from inside the try block,
        /// so it is fully produced before finally closes the connection. Errors are wrapped in
        /// LogonException like the write path, but there is nothing to roll back.
        /// </summary>
        public EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsBarcodeMaxvalueDAO dao = new GoodsBarcodeMaxvalueDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same isOrderBy routing as GetAll: context fills either the orderBy slot or the sqlText
        /// slot, with whereClause passed through unchanged.
        /// </summary>
        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Passes the where clause, ordering and sqlText straight to the DAO on a fresh connection,
        /// with no transaction. The connection is closed in finally on success or failure.
        /// </summary>
        public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsBarcodeMaxvalueDAO dao = new GoodsBarcodeMaxvalueDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno)
        {
            return GetByPrimaryKey(goodsnogoodsno, null, null);
        }

        public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(goodsnogoodsno, null, otherConnectionStringIndex);
        }

        public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText)
        {
            return this.GetByPrimaryKey(goodsnogoodsno, sqlText, null);
        }

        /// <summary>
        /// Looks up one record by its key string, optionally with sqlText, on a fresh connection
        /// that is closed afterwards. The result is whatever the DAO returns for that key.
        /// </summary>
        public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsBarcodeMaxvalueDAO dao = new GoodsBarcodeMaxvalueDAO(data);
                return dao.GetByPrimaryKey(goodsnogoodsno, sqlText);
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        #endregion    
    }
}
