/*
 * Provides insert, update, delete, save and query operations for MTendWomanData records, handing
 * all SQL work to MTendWomanDAO. Every write overload funnels into Common, which picks a data
 * access object from an optional connection-string index, wraps the DAO calls in one
 * SingleTransaction, and commits or rolls back. The read overloads open a connection without a
 * transaction. Both paths close the connection in a finally block and rethrow any failure as a
 * LogonException that carries the original message and inner exception. Overloads without an index
 * pass null down, so the index lookup decides the default connection.
 */
#region System

using System;
using System.Data;

#endregion

#region Sylatro

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;
using EntityDAO.His.MobileDoctor;

#endregion

#region Application

using IBusinessRules.His.MobileDoctor;

#endregion

namespace BusinessRules.His.MobileDoctor
{
    /// <summary>
    /// GetDataAccessByConnectionStringIndex is not defined in this class, so it comes from
    /// BusinessRulesBase. Every public member here resolves its connection through it.
    /// </summary>
    public class MTendWomanRules : SystemFramework.NewCommon.BusinessRulesBase, IMTendWomanRules
    {
        #region 包含 "Sylatro.Data.IDataAccess" 参数的函数均已取消公开调用方式

        /// <summary>
        /// Runs func inside one transaction and returns whatever func returns. The connection is
        /// opened before the transaction is created and begun, and it is closed last. The lambdas
        /// in this class ignore the IDataAccess argument and use only the DAO, which is built on
        /// that same connection.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MTendWomanDAO, int> func)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);

            transaction.Begin();

            try
            {
                MTendWomanDAO dao = new MTendWomanDAO(dataAccess);

                // Because func runs after Begin, all DAO calls in one list overload share the
                // transaction. If the third of five inserts throws, the first two are rolled back
                // with it.
                int r = func(dataAccess, dao);

                transaction.Commit();

                return r;
            }
            catch (Exception exception)
            {
                // Rolls back before rethrowing, whether func itself failed or Commit failed.
                transaction.Rollback();

                // Callers always see a LogonException here, even for SQL or data errors. The
                // original exception is kept as InnerException.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Runs after commit, and also after rollback and rethrow, so the connection is
                // released on both paths.
                dataAccess.Close();
            }
        }

        public int Insert(MTendWomanData entity)
        {
            // A null index leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        public int Insert(MTendWomanData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                          {
                              // The DAO's return value is passed back unchanged to the caller as
                              // the result of Insert.
                              int r = dao.Insert(entity);

                              // Reached only if dao.Insert did not throw. It runs inside the
                              // lambda, before Commit.
                              entity.AcceptChange();

                              return r;
                          });
        }

        public void Insert(EntityList<MTendWomanData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                   {
                       // Entities are inserted in enumeration order within the single transaction.
                       // An empty list commits without touching the table.
                       foreach (MTendWomanData entity in list)
                       {
                           dao.Insert(entity);
                       }

                       // Called once for the whole list after every insert has succeeded, instead
                       // of once per entity.
                       list.AcceptChange();

                       // The constant 1 only satisfies Common's Func signature. The void overload
                       // discards it.
                       return 1;
                   });
        }

        public int Update(MTendWomanData entity)
        {
            return Update(entity, null);
        }

        public int Update(MTendWomanData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                          {
                              // Same pattern as single Insert: the DAO's result is returned, and
                              // AcceptChange runs only after a successful update.
                              int r = dao.Update(entity);

                              entity.AcceptChange();

                              return r;
                          });
        }

        public void Update(EntityList<MTendWomanData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                   {
                       foreach (MTendWomanData entity in list)
                       {
                           // Each entity is updated regardless of its EditState. Unchanged
                           // entities are written too.
                           dao.Update(entity);
                       }

                       list.AcceptChange();

                       return 1;
                   });
        }

        public int Delete(string tendid)
        {
            return Delete(tendid, null);
        }

        public int Delete(string tendid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                          {
                              // Deletes by key alone. No entity exists here, so nothing has
                              // AcceptChange called on it.
                              return dao.Delete(tendid);
                          });
        }

        public int Delete(MTendWomanData entity)
        {
            // Only Tendid is used. A null entity throws NullReferenceException before any
            // connection is opened. The entity's EditState is left unchanged afterwards.
            return Delete(entity.Tendid);
        }

        public int Delete(MTendWomanData entity, int? otherConnectionStringIndex)
        {
            // Forwards the key and the index to the string-key overload, which runs the delete in
            // its own transaction.
            int r = Delete(entity.Tendid, otherConnectionStringIndex);

            return r;
        }

        public void Delete(EntityList<MTendWomanData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                   {
                       foreach (MTendWomanData entity in list)
                       {
                           // Deletes each entity by Tendid in one transaction. Unlike Save, this
                           // overload neither reads list.DeleteList nor calls AcceptChange.
                           dao.Delete(entity.Tendid);
                       }

                       return 1;
                   });
        }

        public void Save(MTendWomanData entity)
        {
            Save(entity, null);
        }

        public void Save(MTendWomanData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                   {
                       // Chooses the DAO call from the entity's EditState. For example, an entity
                       // in the Added state is inserted, then AcceptChange is called on it.
                       switch (entity.EditState)
                       {
                           case EntityState.Modified:
                               dao.Update(entity);

                               break;
                           case EntityState.Added:
                               dao.Insert(entity);

                               break;
                           case EntityState.Deleted:
                               dao.Delete(entity.Tendid);

                               break;
                           case EntityState.UnChanged:
                           // UnChanged and any other state return early. Nothing is written and
                           // AcceptChange is skipped, but Common still commits the empty
                           // transaction.
                           default:
                               return 1;
                       }

                       entity.AcceptChange();

                       return 1;
                   });
        }

        public void Save(EntityList<MTendWomanData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                   {
                       MTendWomanData entity;
                       // Dispatches each entity on its EditState within one transaction. There is
                       // no default branch, so states other than the four listed are skipped
                       // silently.
                       foreach (MTendWomanData eachEntity in list)
                       {
                           entity = eachEntity;

                           switch (entity.EditState)
                           {
                               case EntityState.UnChanged:
                                   break;
                               case EntityState.Modified:
                                   dao.Update(entity);

                                   break;
                               case EntityState.Added:
                                   dao.Insert(entity);

                                   break;
                               case EntityState.Deleted:
                                   dao.Delete(entity.Tendid);

                                   break;
                           }
                       }
                       // Entities held in DeleteList are also deleted by Tendid after the main
                       // loop. A null DeleteList is simply skipped.
                       if (list.DeleteList != null)
                       {
                           foreach (MTendWomanData eachEntity in list.DeleteList)
                           {
                               entity = eachEntity;

                               dao.Delete(entity.Tendid);
                           }
                       }

                       // AcceptChange for the whole list runs only after both loops succeed. A
                       // failure anywhere rolls back every write made by this call.
                       list.AcceptChange();

                       return 1;
                   });
        }

        #endregion

        #region GetAll

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll()
        {
            // Null orderBy and null sqlText are handed down to the DAO unchanged.
            return GetAll((string)null, (string)null);
        }

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <param name="isOrderBy">传入的context是否是排序语句</param>
        /// <param name="context">排序语句/SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. For example, GetAll(true, "x") becomes
            // GetAll("x", null), and GetAll(false, "x") becomes GetAll(null, "x").
            if (isOrderBy)
            {
                return GetAll(context, (string)null);
            }
            else
            {
                return GetAll((string)null, context);
            }
        }

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <param name="isOrderBy">传入的context是否是排序语句</param>
        /// <param name="context">排序语句/SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, with the connection index passed through.
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll((string)null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到全部对象
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The connection is still opened here and closed in finally.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            dataAccess.Open();

            try
            {
                MTendWomanDAO dao = new MTendWomanDAO(dataAccess);

                // The list is obtained from the DAO before finally closes the connection.
                EntityList<MTendWomanData> list = dao.GetAll(orderBy, sqlText);

                return list;
            }
            catch (Exception exception)
            {
                // Query failures are rewrapped the same way as write failures, with the original
                // exception as inner.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause)
        {
            // Passes whereClause with no ordering and no custom SQL text.
            return Get(whereClause, (string)null, (string)null);
        }

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">传入的context是否是排序语句</param>
        /// <param name="context">排序语句/SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, isOrderBy chooses whether context becomes orderBy or sqlText.
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null);
            }
            else
            {
                return Get(whereClause, (string)null, context);
            }
        }

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">传入的context是否是排序语句</param>
        /// <param name="context">排序语句/SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到指定条件的对象
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>对象集</returns>
        public EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This follows the same open, query, close pattern as GetAll, with no transaction.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            dataAccess.Open();

            try
            {
                MTendWomanDAO dao = new MTendWomanDAO(dataAccess);

                // whereClause, orderBy and sqlText are passed to the DAO unchanged. How they are
                // combined into a query is decided there.
                EntityList<MTendWomanData> list = dao.Get(whereClause, orderBy, sqlText);

                return list;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// 得到指定主键的对象
        /// </summary>
        /// <param name="tendid">主键</param>
        /// <returns>单个对象</returns>
        public MTendWomanData GetByPrimaryKey(string tendid)
        {
            // The cast is needed because a bare null would match both the (string, int?) and
            // (string, string) overloads. It selects the sqlText overload.
            return GetByPrimaryKey(tendid, (string)null);
        }

        /// <summary>
        /// 得到指定主键的对象
        /// </summary>
        /// <param name="tendid">主键</param>
        /// <returns>单个对象</returns>
        public MTendWomanData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex)
        {
            // Null sqlText with an explicit connection index.
            return GetByPrimaryKey(tendid, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到指定主键的对象
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="tendid">主键</param>
        /// <returns>单个对象</returns>
        public MTendWomanData GetByPrimaryKey(string tendid, string sqlText)
        {
            return GetByPrimaryKey(tendid, sqlText, null);
        }

        /// <summary>
        /// 得到指定主键的对象
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="tendid">主键</param>
        /// <returns>单个对象</returns>
        public MTendWomanData GetByPrimaryKey(string tendid, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection without a transaction for a single-row read.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            dataAccess.Open();

            try
            {
                MTendWomanDAO dao = new MTendWomanDAO(dataAccess);

                // Whatever the DAO returns for a key with no matching row is passed back
                // unchanged.
                MTendWomanData entity = dao.GetByPrimaryKey(tendid, sqlText);

                return entity;
            }
            catch (Exception exception)
            {
                // Rewraps failures as LogonException, like the other reads.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // The connection is closed even when the lookup throws.
                dataAccess.Close();
            }
        }

        #endregion
    }
}
