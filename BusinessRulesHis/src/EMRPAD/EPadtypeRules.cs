/*
 * Wraps one DAO for pad type records with connection and transaction handling, so callers can
 * insert, update, delete, save and query by key or clause. Every write goes through Common, which
 * opens the chosen connection, begins a transaction, runs a delegate against a fresh EPadtypeDAO,
 * then commits or rolls back and closes the connection. Reads open the same kind of connection
 * without a transaction and close it in finally. Most public methods have an overload without the
 * connection index that forwards null in its place. Failures during the DAO work reach callers as
 * LogonException, with the original exception kept as the inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using IBusinessRules.His.EMRPAD;


namespace BusinessRules.His.EMRPAD
{
    public class EPadtypeRules : SystemFramework.NewCommon.BusinessRulesBase, IEPadtypeRules
    {
        /// <summary>
        /// Runs func inside one transaction on one connection and returns its result. The
        /// connection is opened before Begin, so the transaction is bound to it. The delegate also
        /// receives dataAccess, but none of the callers here use it.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadtypeDAO, int> func)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                EPadtypeDAO EPadtypeDAO = new EPadtypeDAO(dataAccess);
                // Commit follows only a normal return from func. Any AcceptChange inside func has
                // therefore already run, even if Commit then throws.
                int result = func(dataAccess, EPadtypeDAO);
                st.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback runs before the wrap, so the database is restored before the caller
                // sees the error. If Rollback itself throws, that exception replaces the original
                // one.
                st.Rollback();
                // The message is copied from the original exception, and the original is kept as
                // the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit or Rollback on every path through the try block.
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 增加，错误则抛出异常
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>执行数据库记录数</returns>
        public int Insert(EPadtypeData entity)
        {
            return this.Insert(entity, null);
        }
        /// <summary>
        /// 增加，错误则抛出异常
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>执行数据库记录数</returns>
        public int Insert(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's result unchanged. The entity's change state is reset after the DAO
            // call succeeds, but before the commit.
            return this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int result = dao.Insert(entity);
                    entity.AcceptChange();
                    return result;
                });
        }
        /// <summary>
        /// 增加，错误则抛出异常
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<EPadtypeData> list)
        {
            this.Insert(list, null);
        }
        /// <summary>
        /// 增加，错误则抛出异常
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so one failing insert rolls back the
            // whole batch. An empty list commits nothing and still returns normally.
            Common(otherConnectionStringIndex,
                   (data, dao) =>
                   {
                       foreach (EPadtypeData entity in list)
                       {
                           dao.Insert(entity);
                       }
                       // Called once for the whole list, only after every insert has succeeded.
                       list.AcceptChange();
                       // The batch overloads return void, so this 1 only satisfies the Func
                       // signature and is discarded.
                       return 1;
                   });
        }
        public int Update(EPadtypeData entity)
        {
            return this.Update(entity, null);
        }
        public int Update(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            // Works like the single Insert: the DAO's count is returned as is, and AcceptChange
            // runs before the commit.
            return this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int result = dao.Update(entity);
                    entity.AcceptChange();
                    return result;
                });
        }
        public void Update(EntityList<EPadtypeData> list)
        {
            this.Update(list, null);
        }
        public void Update(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            // Per-row results from the DAO are ignored, so a row that matched nothing does not
            // stop the batch. Any exception rolls back every update.
            Common(otherConnectionStringIndex,(data, dao) =>
            {
                foreach (EPadtypeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        public int Delete(string padnameid)
        { 
            return this.Delete(padnameid, null);
        }
        public int Delete(string padnameid, int? otherConnectionStringIndex)
        {
            // Deletes by the padnameid key alone. No entity is involved, so no change state is
            // reset.
            return this.Common(otherConnectionStringIndex, (data, dao) =>  dao.Delete(padnameid) );
        }


        public int Delete(EPadtypeData entity)
        {
            // A null entity throws NullReferenceException here, before any connection is opened,
            // so it is not wrapped as LogonException.
            return this.Delete(entity.Padnameid);
        }
        public int Delete(EPadtypeData entity, int? otherConnectionStringIndex)
        {

            return this.Delete(entity.Padnameid, otherConnectionStringIndex);
        }
        public void Delete(EntityList<EPadtypeData> list)
        {
            this.Delete(list, null);
        }
        public void Delete(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            // Every item is deleted whatever its EditState, all in one transaction. AcceptChange
            // is not called on the list here.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadtypeData entity in list)
                {
                    dao.Delete(entity.Padnameid);
                }
                return 1;
            }
               );
        }
        public void Save(EPadtypeData entity)
        {
            this.Save(entity, null);
        }
        public void Save(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            // The action is picked by EditState, so one call handles a new, changed or removed
            // entity.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified: dao.Update(entity); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    case EntityState.Deleted: dao.Delete(entity.Padnameid); break;
                    // Any other state writes nothing and returns before AcceptChange, leaving the
                    // entity's state as it was.
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            }
              );
        }
        public void Save(EntityList<EPadtypeData> list)
        {
            this.Save(list, null);
        }
        public void Save(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadtypeData entity in list)
                {
                    // Entities in any state other than these three are passed over without a
                    // database call.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified: dao.Update(entity); break;
                        case EntityState.Added: dao.Insert(entity); break;
                        case EntityState.Deleted: dao.Delete(entity.Padnameid); break;
                    }
                }

                #region 实体删除集合
                // DeleteList entries are deleted after the live items, in the same transaction. A
                // null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (EPadtypeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Padnameid);
                    }
                }
                #endregion

                // Reached only when every insert, update and delete has succeeded, including those
                // from DeleteList.
                list.AcceptChange();
                return 1;
            }
               );

        }
        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> GetAll()
        {
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        public EntityList<EPadtypeData> GetAll(bool isOrderBy, string context)
        {
            // context becomes the order-by clause when isOrderBy is true and the SQL text
            // otherwise; it is never used as both. For example, GetAll(true, x) calls GetAll(x,
            // null, null).
            if (isOrderBy == true)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }
        public EntityList<EPadtypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy == true)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <param name="orderBy">从数据库读取的数据并排序</param>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <param name="orderBy">从数据库读取的数据并排序</param>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection without a transaction, and finally closes it even when the
            // DAO throws.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                EPadtypeDAO EPadtypeDAO = new EPadtypeDAO(dataAccess);
                // Null orderBy and sqlText pass straight through, so the DAO decides what they
                // mean.
                return EPadtypeDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 获取自定义查询记录
        /// </summary>
        /// <param name="whereClause">自定义Where子句</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 获取自定义查询记录
        /// </summary>
        /// <param name="whereClause">自定义Where子句</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        public EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same rule as GetAll: Get(w, false, s) becomes Get(w, null, s, null), with s used as
            // the SQL text.
            if (isOrderBy == true)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }
        public EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy == true)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 获取自定义查询记录
        /// </summary>
        /// <param name="whereClause">自定义Where子句</param>
        /// <param name="orderBy">从数据库读取的数据并排序</param>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取自定义查询记录
        /// </summary>
        /// <param name="whereClause">自定义Where子句</param>
        /// <param name="orderBy">从数据库读取的数据并排序</param>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                EPadtypeDAO EPadtypeDAO = new EPadtypeDAO(dataAccess);
                // The where clause, the order-by clause and the SQL text are all passed as given.
                // None of them is checked or changed here.
                return EPadtypeDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键获取记录
        /// </summary>
        /// <returns>实体类数据集</returns>
        public EPadtypeData GetByPrimaryKey(string padnameid)
        {

            return GetByPrimaryKey(padnameid, null, null);
        }
        /// <summary>
        /// 根据主键获取记录
        /// </summary>
        /// <returns>实体类数据集</returns>
        public EPadtypeData GetByPrimaryKey(string padnameid, int? otherConnectionStringIndex)
        {

            return GetByPrimaryKey(padnameid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键获取记录
        /// </summary>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EPadtypeData GetByPrimaryKey(string padnameid, string sqlText)
        {
            return GetByPrimaryKey(padnameid, sqlText, null);
        }
        /// <summary>
        /// 根据主键获取记录
        /// </summary>
        /// <param name="sqlText">直接写SQL语句，用于视图的情况</param>
        /// <returns>实体类数据集</returns>
        public EPadtypeData GetByPrimaryKey(string padnameid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                EPadtypeDAO EPadtypeDAO = new EPadtypeDAO(dataAccess);
                // What comes back when no row matches padnameid is decided by the DAO.
                return EPadtypeDAO.GetByPrimaryKey(padnameid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Unlike GetAll, this takes no order-by or SQL text and has no overload without the index.
        /// The query is left entirely to the DAO.
        /// </summary>
        public EntityList<EPadtypeData> GetAllPadType(int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                EPadtypeDAO EPadtypeDAO = new EPadtypeDAO(dataAccess);
                return EPadtypeDAO.GetAllPadType();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

    }
}
