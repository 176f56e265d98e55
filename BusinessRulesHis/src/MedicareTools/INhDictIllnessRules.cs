/*
 * Business rules for INhDictIllnessData entities, implementing IINhDictIllnessRules on
 * BusinessRulesBase. Every write funnels into the private Common helper. Common chooses a
 * connection through GetDataAccessByConnectionStringIndex, opens it, and runs a caller-supplied
 * delegate against a new INhDictIllnessDAO inside a SingleTransaction, then commits or rolls back.
 * Each overload without otherConnectionStringIndex forwards null for it. After a successful DAO
 * insert, update or save, AcceptChange is called on the entity or list to reset its tracked state.
 * Reads skip the transaction and return the DAO's result after the connection is closed, and every
 * failure is rethrown as LogonException.
 */
using System;

using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

using EntityData.His.MedicareTools;
using EntityDAO.His.MedicareTools;
using IBusinessRules.His.MedicareTools;


namespace BusinessRules.His.MedicareTools
{
    public class INhDictIllnessRules : BusinessRulesBase, IINhDictIllnessRules
    {
        /// <summary>
        /// Runs func inside one transaction and returns its int result. func receives both the open
        /// IDataAccess and a DAO bound to it. Commit runs only after func returns, so all DAO calls
        /// made inside func commit or roll back together. An exception from func triggers Rollback
        /// and is rethrown as LogonException. The connection is closed in finally in both cases.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, INhDictIllnessDAO, int> func)
        {
            // A null index is passed straight to the base-class helper, which decides which
            // connection string it maps to.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                INhDictIllnessDAO dao = new INhDictIllnessDAO(data);
                int result = func(data, dao);

                // Reached only after the delegate returned, so a throw inside the delegate skips
                // Commit and goes to Rollback.
                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 增删改

        public int Insert(INhDictIllnessData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);

                // Runs inside the delegate, so the entity is marked accepted before Common calls
                // Commit.
                entity.AcceptChange();

                return result;
            });
        }

        public void Insert(EntityList<INhDictIllnessData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities are inserted one by one inside the single transaction. If any insert
                // throws, those already inserted are rolled back and list.AcceptChange is not
                // reached.
                foreach (INhDictIllnessData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();
                // The constant 1 only satisfies Common's int return type. The void caller discards
                // it.
                return 1;
            });
        }

        public int Update(INhDictIllnessData entity)
        {
            return Update(entity, null);
        }

        public int Update(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's own result, which Common passes back unchanged after
                // committing.
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<INhDictIllnessData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictIllnessData entity in list)
                {
                    // Each entity is updated whatever its EditState. Save below is the overload
                    // that filters by state.
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        
        public int Delete(string illnessid)
        {
            return Delete(illnessid, null); 
        }

        /// <summary>
        /// Deleting by key string calls no AcceptChange, because there is no entity object to
        /// reset.
        /// </summary>
        public int Delete(string illnessid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(illnessid);
            });
        }

        public int Delete(INhDictIllnessData entity)
        {
            // Calls the string overload with no index, so the delete goes through the null
            // connection index path.
            return Delete(entity.IllnessID);
        }

        public int Delete(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.IllnessID, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<INhDictIllnessData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictIllnessData entity in list)
                {
                    // Each entity is deleted by IllnessID. Unlike the list Insert and Update, no
                    // AcceptChange is called on the list afterwards.
                    dao.Delete(entity.IllnessID);
                }

                return 1;
            });
        }

        public void Save(INhDictIllnessData entity)
        {
            Save(entity, null);
        }

        public void Save(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO call is chosen from EditState. For example, an entity in Modified state
                // goes to dao.Update and then AcceptChange, while a Deleted entity is removed
                // using only its IllnessID.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.IllnessID);
                        break;
                    default:
                        // Any other state, such as UnChanged, returns without touching the
                        // database or calling AcceptChange. Common still commits the empty
                        // transaction.
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<INhDictIllnessData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictIllnessData entity in list)
                {
                    // States outside the three handled ones, including UnChanged, issue no DAO
                    // call for that entity, and the loop moves to the next one.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.IllnessID);
                            break;
                        case EntityState.UnChanged:
                            continue;
                    }
                }

                // Entities in list.DeleteList are deleted by IllnessID after the loop over the
                // list itself, inside the same transaction. A null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (INhDictIllnessData entity in list.DeleteList)
                    {
                        dao.Delete(entity.IllnessID);
                    }
                }

                // One AcceptChange for the whole list runs only after every insert, update and
                // delete has succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region 取单表数据

        /// <summary>
        /// 读取全部数据。
        /// </summary>
        /// <returns>EntityList<INhDictIllnessData></returns>
        public EntityList<INhDictIllnessData> GetAll()
        {
            // Null orderBy and null sqlText both go to the DAO, which applies its own handling of
            // null.
            return GetAll(null,null,null);
        }

        public EntityList<INhDictIllnessData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 读取全部数据(增加按排序与否进行读取)。
        /// </summary>
        /// <param name="isOrderBy">true: 按排序读取; false: 按顺序读取</param>
        /// <param name="context">若是排序，则该值传入order by的参数(如name [DESC/ASC])</param>
        /// <returns>EntityList<INhDictIllnessData></returns>
        public EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context)
        {
            // context is used either as the ORDER BY text or as the full query text. For example,
            // GetAll(true, "name DESC") calls GetAll("name DESC", null, null), while GetAll(false,
            // s) passes s as sqlText.
            if (isOrderBy)
                return GetAll(context,null,null);
            else
                return GetAll(null,context,null);
        }

        public EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 读取全部数据
        /// </summary>
        /// <param name="orderBy">若为null或空串,则不排序；否则按照相应内容排序</param>
        /// <param name="sqlText">若为不为null且不为空串,则使用此串查询</param>
        /// <returns>EntityList<INhDictIllnessData></returns>
        public EntityList<INhDictIllnessData> GetAll(string orderBy,string sqlText)
        {
            return GetAll(orderBy,sqlText,null);
        }

        public EntityList<INhDictIllnessData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection but begin no transaction, so a failure needs no rollback,
            // only the LogonException wrap.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                INhDictIllnessDAO dao = new INhDictIllnessDAO(data);

                // orderBy and sqlText are forwarded unchanged. This layer does not validate or
                // escape either string.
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
        /// 按where条件读取数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <returns>EntityList<INhDictIllnessData></returns>

        public EntityList<INhDictIllnessData> Get(string whereClause)
        {
            return Get(whereClause, null,null,null);
        }

 		/// <summary>
        /// 按where条件读取数据
        /// </summary>
        /// <param name="whereClause">where条件语句;若为不为null且不为空串则加入where，否则为空</param>
        /// <returns></returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按where条件读取数据
        /// </summary>
        /// <param name="whereClause">where条件语句(含orderBy条件)</param>
        /// <returns></returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same mapping as GetAll(bool, string): context becomes orderBy when isOrderBy is true
            // and sqlText otherwise. For example, Get(w, false, s) calls Get(w, null, s, null).
            if (isOrderBy)
                return Get(whereClause,context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        public EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按where条件读取数据
        /// </summary>
        /// <param name="whereClause">where条件语句(不含where,含orderBy条件)</param>
        /// <returns></returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                INhDictIllnessDAO dao = new INhDictIllnessDAO(data);

                // whereClause, orderBy and sqlText reach the DAO exactly as the caller supplied
                // them.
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
        /// 根据主键读取数据
        /// </summary>
        /// <returns>INhDictIllnessData</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid)
        {
            // Null sqlText and a null connection index, so the DAO's own key lookup runs on the
            // index-null connection.
            return GetByPrimaryKey(illnessid,null,null);
        }

        public INhDictIllnessData GetByPrimaryKey(string illnessid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(illnessid, null, otherConnectionStringIndex);
        }

        public INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText)
        {
            return GetByPrimaryKey(illnessid, sqlText, null);
        }

        public INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                INhDictIllnessDAO dao = new INhDictIllnessDAO(data);

                // Whatever the DAO returns when no row has this illnessid is passed back to the
                // caller unchanged.
                return dao.GetByPrimaryKey(illnessid, sqlText);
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
