/*
 * Provides insert, update, delete, save and query operations for operation-log entities through
 * TOperationlogDAO, and every public operation has an overload taking an optional
 * connection-string index. All writes go through the private Common helper. Common gets a
 * connection for that index from the base class, opens it, begins a SingleTransaction and runs a
 * lambda against a new DAO. On success it commits; on any exception it rolls back and rethrows as
 * LogonException, with the connection closed in a finally block. Reads follow the same open, call,
 * close pattern without a transaction. Overloads without an index pass null, and the
 * bool-plus-context overloads route the context string into either the order-by or the SQL-text
 * slot.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 经办人日志。
    /// </summary>
    public class TOperationlogRules : SystemFramework.NewCommon.BusinessRulesBase, IBusinessRules.His.Common.ITOperationlogRules
    {
        #region 更新方法
        /// <summary>
        /// Runs func inside one transaction and returns its int result only after Commit succeeds.
        /// Because Commit is inside the try, an exception from func or from Commit causes a
        /// rollback and a LogonException wrapping the original. The DAO is created per call, so no
        /// DAO or connection outlives one operation.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.Common.TOperationlogDAO, int> func)
        {
            // Every overload without an index parameter reaches this point with null.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Open and Begin sit outside the try, so a failure there escapes without rollback,
            // wrapping or Close.
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.TOperationlogDAO dao = new EntityDAO.His.Common.TOperationlogDAO(data);
                int i = func(data, dao);
                trans.Commit();
                return i;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
         /// <summary>
        /// 把指定的实体保存到数据库中
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>操作是否成功(-1:代表失败,1:代表成功)</returns>
         public int Insert(EntityData.His.Common.TOperationlogData entity)
        {
            // Forwards with a null index. The result is the DAO's insert return value, passed back
            // through Common.
            return Insert(entity, null);
        }
        /// <summary>
        /// 把指定的实体保存到数据库中
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        /// <returns>操作是否成功(-1:代表失败,1:代表成功)</returns>
         public int Insert(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                                      {
                                                            // AcceptChange runs after the DAO insert and before
                                                            // Common commits, so the entity's change state is
                                                            // reset only when the insert did not throw.
                                                            int i = dao.Insert(entity);
                                                            entity.AcceptChange();
                                                            return i;
                                                      });
        }

        /// <summary>
        /// 把指定的实体集合保存到数据库中
        /// </summary>
        /// <param name="list">实体的集合</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 把指定的实体集合保存到数据库中
        /// </summary>
        /// <param name="list">实体的集合</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                               {
                                                   // Each entity is inserted in turn inside one
                                                   // transaction, so if any insert throws, the earlier
                                                   // ones are rolled back with it. The DAO's per-row
                                                   // return values are ignored.
                                                   foreach (EntityData.His.Common.TOperationlogData entity in list)
                                                   {
                                                       dao.Insert(entity);
                                                   }
                                                   // Reached only after every insert in the list
                                                   // succeeded.
                                                   list.AcceptChange();
                                                   // A constant is returned because Common needs an
                                                   // int; the void wrapper discards it.
                                                   return 1;
                                               });
        }

        /// <summary>
        /// 更新数据库中的一条实体数据
        /// </summary>
        /// <param name="entity">已更新的实体</param>
        /// <returns>操作是否成功(-1:代表失败,1:代表成功)</returns>
         public int Update(EntityData.His.Common.TOperationlogData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新数据库中的一条实体数据
        /// </summary>
        /// <param name="entity">已更新的实体</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        /// <returns>操作是否成功(-1:代表失败,1:代表成功)</returns>
         public int Update(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                                      {
                                                            // As with single Insert, the entity is marked
                                                            // accepted before the commit and only if the DAO
                                                            // update did not throw.
                                                            int i = dao.Update(entity);
                                                            entity.AcceptChange();
                                                            return i;
                                                      });
        }

        /// <summary>
        /// 更新数据库中的一组实体数据
        /// </summary>
        /// <param name="list">已更新的实体集合</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新数据库中的一组实体数据
        /// </summary>
        /// <param name="list">已更新的实体集合</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                               {
                                                   // All updates share one transaction; one failure
                                                   // rolls back the whole list, and per-row results are
                                                   // not collected.
                                                   foreach (EntityData.His.Common.TOperationlogData entity in list)
                                                   {
                                                       dao.Update(entity);
                                                   }
                                                   list.AcceptChange();
                                                   return 1;
                                               });
        }

        /// <summary>
        /// 删除符合主键值的一条实体。
        /// <para>出错时抛出LogonException异常。</para>
        /// </summary>
         public int Delete(string operatorid,DateTime operatortime)
         {
             // The pair operatorid and operatortime is the key these DAO calls use to find the
             // row. This form passes the null index.
             return Delete(operatorid, operatortime, null);
         }

        /// <summary>
        /// 删除符合主键值的一条实体。
        /// <para>出错时抛出LogonException异常。</para>
        /// </summary>
         public int Delete(string operatorid,DateTime operatortime, int? otherConnectionStringIndex)
         {
             // The DAO's delete result is returned unchanged after Commit.
             return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(operatorid, operatortime));
         }
        /// <summary>
        /// 删除符合主键值的一条实体。
        /// <para>出错时抛出LogonException异常。</para>
        /// </summary>
         public int Delete(EntityData.His.Common.TOperationlogData entity)
         {
             // Reads the key from the entity and, like the other short overloads, uses the null
             // index. The entity's change state is not touched.
             return Delete(entity.Operatorid, entity.Operatortime);
         }
        /// <summary>
        /// 删除符合主键值的一条实体。
        /// <para>出错时抛出LogonException异常。</para>
        /// </summary>
         public int Delete(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex)
         {
             // Passes the caller's index through, unlike the one-argument overload.
             int i =Delete(entity.Operatorid, entity.Operatortime, otherConnectionStringIndex);
             return i;
         }

        /// <summary>
        /// 删除数据库中的一组实体数据
        /// </summary>
        /// <param name="list">要删除的实体集合</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除数据库中的一组实体数据
        /// </summary>
        /// <param name="list">要删除的实体集合</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                               {
                                                   //实体主体部分的删除
                                                   foreach (EntityData.His.Common.TOperationlogData entity in list)
                                                   {
                                                       // Every listed entity is deleted by its key
                                                       // regardless of its EditState, all in one
                                                       // transaction. Unlike the list Insert and Update,
                                                       // AcceptChange is not called, so the list's change
                                                       // state is left as it was.
                                                       dao.Delete(entity.Operatorid, entity.Operatortime);
                                                   }

                                                   return 1;
                                               });
        }

        /// <summary>
        /// 把指定的实体保存到数据库中
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(EntityData.His.Common.TOperationlogData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 把指定的实体保存到数据库中
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        public void Save(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                               {
                                                   // EditState picks the DAO call: Modified updates,
                                                   // Added inserts and Deleted deletes by key. Any
                                                   // other state, such as UnChanged, hits default and
                                                   // returns 1 at once, so no SQL is issued and
                                                   // AcceptChange is skipped.
                                                   switch (entity.EditState)
                                                   {
                                                       case SystemFramework.NewCommon.EntityState.Modified: { dao.Update(entity); break; }
                                                       case SystemFramework.NewCommon.EntityState.Added: { dao.Insert(entity); break; }
                                                       case SystemFramework.NewCommon.EntityState.Deleted:
                                                           {
                                                               dao.Delete(entity.Operatorid, entity.Operatortime);
                                                               break;
                                                           }
                                                       default: return 1;
                                                   }
                                                   // Reached only after one of the three DAO calls, so
                                                   // the entity is marked accepted only when something
                                                   // was written.
                                                   entity.AcceptChange();
                                                   return 1;
                                               });
        }

        /// <summary>
        /// 保存数据库中的一组实体
        /// </summary>
        /// <param name="list">已更新的实体集合</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存数据库中的一组实体
        /// </summary>
        /// <param name="list">已更新的实体集合</param>
        /// <param name="otherConnectionStringIndex">如果这个实体放在另外的库,则这个参数指明应用方法能访问的数据库链接字符串的配置索引</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                                               {
                                                   foreach (EntityData.His.Common.TOperationlogData entity in list)
                                                   {
                                                       // Each entity is dispatched on its EditState.
                                                       // UnChanged entries, and any state not listed here,
                                                       // cause no DAO call.
                                                       switch (entity.EditState)
                                                       {
                                                           case SystemFramework.NewCommon.EntityState.UnChanged: break;
                                                           case SystemFramework.NewCommon.EntityState.Modified: dao.Update(entity); break;
                                                           case SystemFramework.NewCommon.EntityState.Added: dao.Insert(entity); break;
                                                           case SystemFramework.NewCommon.EntityState.Deleted: dao.Delete(entity.Operatorid, entity.Operatortime); break;
                                                       }
                                                   }
                                                   //可删除的列表保存
                                                   if (list.DeleteList != null)
                                                   {
                                                       foreach (EntityData.His.Common.TOperationlogData entity in list.DeleteList)
                                                       {
                                                           dao.Delete(entity.Operatorid, entity.Operatortime);
                                                       }
                                                   }
                                                   // The list's change state is reset only once every
                                                   // update, insert and delete above has succeeded.
                                                   list.AcceptChange();
                                                   return 1;
                                               });
        }
        #endregion

        #region GetAll方法，多态(重构)
        /// <summary>
        /// Both order-by and SQL text are null. The call resolves to GetAll(string, string) because
        /// null cannot convert to bool.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll()
        {
            return GetAll(null, null);
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(int? otherConnectionStringIndex)
        {
            // Three arguments select the (string, string, int?) overload, keeping the caller's
            // index.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. GetAll(true, "X") becomes GetAll("X",
            // null), with X as the order-by. GetAll(false, "X") becomes GetAll(null, "X"), with X
            // as the SQL text.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // Same routing as the overload above, but the caller's index is kept.
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Reads start no transaction; the connection is closed in finally after the DAO result
            // is obtained.
            data.Open();

            try
            {
                EntityDAO.His.Common.TOperationlogDAO dao = new EntityDAO.His.Common.TOperationlogDAO(data);
                
                // orderBy and sqlText go to the DAO unchanged; how a null in either is handled is
                // left to the DAO.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get方法，多态(重构)
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause)
        {
            // Only a where clause is given; orderBy and sqlText stay null.
            return Get(whereClause, null, null);
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }


        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): true puts context in orderBy and false puts it
            // in sqlText. whereClause is passed through either way.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }

        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // As above, with the caller's index carried to the four-argument overload.
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }

        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EntityDAO.His.Common.TOperationlogDAO dao = new EntityDAO.His.Common.TOperationlogDAO(data);
                
                // The where clause, order-by and SQL text reach the DAO exactly as received;
                // nothing here checks or combines them.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey方法，多态(重构)
        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime)
        {
            // The two trailing nulls resolve to the four-argument overload, the only one with both
            // string and int? after the key.
            return GetByPrimaryKey(operatorid, operatortime, null, null);
        }

        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(operatorid, operatortime, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// A literal null third argument does not compile here. null converts to both string and
        /// int?, so such a call is ambiguous with the index overload above; a typed variable or a
        /// cast selects one.
        /// </summary>
        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, string sqlText)
        {
            return GetByPrimaryKey(operatorid, operatortime, sqlText, null);
        }

        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EntityDAO.His.Common.TOperationlogDAO dao = new EntityDAO.His.Common.TOperationlogDAO(data);

                // The key pair and optional SQL text go to the DAO. The single entity it returns
                // is handed back after finally closes the connection.
                return dao.GetByPrimaryKey(operatorid, operatortime, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
