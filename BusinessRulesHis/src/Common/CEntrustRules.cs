/*
 * Provides insert, update, delete, save and query operations for CEntrustData entities on top of
 * CEntrustDAO. Each operation has an overload that takes a connection-string index for
 * GetDataAccessByConnectionStringIndex, and the shorter overloads forward null for it. Every write
 * goes through the private Common helper, which opens the connection, runs a lambda inside one
 * SingleTransaction, commits or rolls back, and wraps failures in LogonException; queries open and
 * close a connection without a transaction. New rows get their Entrustid from
 * EMaxValueDAO.GetMaxNo("C_ENTRUST") left-padded to six characters, and writes call AcceptChange
 * on the entities they handled.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using IBusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;


namespace BusinessRules.His.Common
{
    /// <summary>
    /// 业务层：关于CEntrust表的操作
    /// </summary>
    public class CEntrustRules : BusinessRulesBase, ICEntrustRules
    {
        #region Common

        /// <summary>
        /// Shared write wrapper: func receives the open connection and a DAO built on it, and its
        /// int result is returned after Commit. An exception from func rolls back every DAO call it
        /// made and is rethrown as LogonException, so each list method below succeeds or fails as a
        /// whole.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, CEntrustDAO, int> func)
        {
            // The index is passed through as given, null included; the base class turns it into a
            // data-access object.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                CEntrustDAO dao = new CEntrustDAO(data);

                // AcceptChange calls inside func run before Commit, so an exception from a DAO
                // call skips them and the entities keep their edit state.
                int result = func(data, dao);
                st.Commit();
                return result;
            }
            catch (System.Exception ex)
            {
                st.Rollback();
                // The original exception stays as InnerException; callers only ever see
                // LogonException from this path.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection after Commit as well as after Rollback and the rethrow.
                data.Close();
            }
        }

        #endregion

        #region Add Methods

        /// <summary>
        /// 增加数据。在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <returns>自动生成的数据模型的主键</returns>
        public int Insert(CEntrustData entity)
        {
            // Forwards null as the connection index; every short overload below follows the same
            // pattern.
            return Insert(entity, null);
        }
        /// <summary>
        /// 增加数据。在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>自动生成的数据模型的主键</returns>
        public int Insert(CEntrustData entity, int? otherConnectionStringIndex)
        {
            // The new key is GetMaxNo("C_ENTRUST") padded with zeros to six characters: a returned
            // "42" becomes "000042", while a value already six or more characters long is kept as
            // is, since PadLeft never truncates. The key is set before dao.Insert, so the row is
            // written with it.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                //primary key auto increase
				entity.Entrustid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_ENTRUST").PadLeft(6, '0');
				
                // The int returned by dao.Insert becomes this method's result once Common commits.
                int result = dao.Insert(entity);

                // 在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
                entity.AcceptChange();

                return result;
            });
        }
        /// <summary>
        /// 增加数据。在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        public void Insert(EntityList<CEntrustData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 增加数据。在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public void Insert(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            // One transaction covers the whole list, so if any insert throws, every insert of this
            // call is rolled back.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // GetMaxNo is called once per entity, right before that entity's insert, each time
                // with the same six-character padding.
                foreach (CEntrustData entity in list)
                {
                    //primary key auto increase
				entity.Entrustid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_ENTRUST").PadLeft(6, '0');
					
                    dao.Insert(entity);
                }

                // 在增加数据的时候，同时更新实体的编辑状态属性为UnChanged
                list.AcceptChange();

                // The constant 1 is discarded by this void method and only satisfies Common's
                // int-returning delegate.
                return 1;
            });
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// 更新数据。在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        public int Update(CEntrustData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 更新数据。在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public int Update(CEntrustData entity, int? otherConnectionStringIndex)
        {
            // dao.Update's result is returned, and AcceptChange runs only if the update did not
            // throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);

                // 在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
                entity.AcceptChange();

                return result;
            });
        }
        /// <summary>
        /// 更新数据。在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        public void Update(EntityList<CEntrustData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 更新数据。在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public void Update(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            // Every entity is sent to dao.Update whatever its EditState, unlike Save, which
            // branches on it.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CEntrustData entity in list)
                {
                    dao.Update(entity);
                }

                // 在更新数据的时候，同时更新实体的编辑状态属性为UnChanged
                list.AcceptChange();

                // Constant only for Common's delegate signature; the method returns nothing.
                return 1;
            });
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entrustid">Entrustid</param>
        public int Delete(string entrustid)
        {
            return Delete(entrustid, null);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entrustid">主键：Entrustid</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public int Delete(string entrustid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletion by key in its own transaction; the DAO's int result is returned.
                return dao.Delete(entrustid);
            });
        }
        /// <summary>
        /// 根据实体的主键删除数据
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        public int Delete(CEntrustData entity)
        {
            // Only Entrustid is used. A null entity throws NullReferenceException here, before any
            // connection is opened and without the LogonException wrapping.
            return Delete(entity.Entrustid);
        }
        /// <summary>
        /// 根据实体的主键删除数据
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public int Delete(CEntrustData entity, int? otherConnectionStringIndex)
        {
            // Same key-only deletion, forwarding the caller's connection index.
            int result = Delete(entity.Entrustid, otherConnectionStringIndex);
            return result;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        public void Delete(EntityList<CEntrustData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public void Delete(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            // Unlike the list Insert and Update, no AcceptChange is called after these deletes.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CEntrustData entity in list)
                {
                    dao.Delete(entity.Entrustid);
                }

				return 1;
            });
        }

        #endregion

        #region Save Methods

        /// <summary>
        /// 提交数据。IDataAccess自动根据实体数据的编辑状态属性进行数据库的增/改/删的判断
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        public void Save(CEntrustData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 提交数据。IDataAccess自动根据实体数据的编辑状态属性进行数据库的增/改/删的判断
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public void Save(CEntrustData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState. Modified updates the entity. Added assigns a new padded
            // GetMaxNo key and inserts. Deleted deletes by Entrustid.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);

                        break;
                    case EntityState.Added:
                        //primary key auto increase
				entity.Entrustid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_ENTRUST").PadLeft(6, '0');
				
                        dao.Insert(entity);

                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Entrustid);
                        break;
                    default:
                        // Any other EditState returns at once: nothing is written and AcceptChange
                        // is not called.
                        return 1;
                }

                // Reached only after one of the three writes succeeded.
                entity.AcceptChange();

                return 1;
            });
        }
        /// <summary>
        /// 提交数据。IDataAccess自动根据实体数据的编辑状态属性进行数据库的增/改/删的判断
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        public void Save(EntityList<CEntrustData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 提交数据。IDataAccess自动根据实体数据的编辑状态属性进行数据库的增/改/删的判断
        /// </summary>
        /// <param name="list">CEntrustData的实体集合</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        public void Save(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            // In one transaction, each entity is written according to its EditState, then the
            // entities in DeleteList are deleted, then a single AcceptChange covers the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CEntrustData entity in list)
                {
                    // Each continue ends the switch and moves to the next entity, and entities in
                    // any other state are passed over without a database call.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            continue;
                        // Each Added entity gets its own GetMaxNo key, padded to six characters,
                        // before its insert.
                        case EntityState.Added:
                            //primary key auto increase
				entity.Entrustid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_ENTRUST").PadLeft(6, '0');
				
                            dao.Insert(entity);
                            continue;
                        case EntityState.Deleted:
                            dao.Delete(entity.Entrustid);
                            continue;
                        default:
                            continue;
                    }
                }

                //删除在列表中的实体
                if (list.DeleteList != null)
                {
                    // DeleteList is checked for null first. Its entities are deleted by key
                    // without looking at their EditState.
                    foreach (CEntrustData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Entrustid);
                    }
                }

                // 在提交数据的时候，同时更新实体的编辑状态属性为UnChanged
                list.AcceptChange();

                // Constant for Common's delegate; the list Save returns nothing.
                return 1;
            });
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll()
        {
            // orderBy, sqlText and the connection index are all null here and are passed on to
            // dao.GetAll as given.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <param name="isOrderBy">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="context">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll(bool isOrderBy, string context)
        {
            // The flag picks which parameter context fills: GetAll(true, "x") calls GetAll("x",
            // null, null) with "x" as orderBy, and GetAll(false, "x") calls GetAll(null, "x",
            // null) with "x" as sqlText.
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
        /// 获取所有的数据
        /// </summary>
        /// <param name="isOrderBy">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="context">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same flag rule as above, with the caller's connection index passed through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path: the connection is opened without a transaction and closed in finally, and
            // errors are wrapped in LogonException like the writes.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CEntrustDAO dao = new CEntrustDAO(data);

                // orderBy and sqlText reach the DAO unchanged.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause)
        {
            // whereClause is the only input; orderBy, sqlText and the connection index are null.
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="isOrderBy">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="context">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same flag rule as GetAll: true makes context the orderBy, false makes it the
            // sqlText, while whereClause stays first.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="isOrderBy">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="context">isOrderBy为true时，context参数是orderBy的条件；isOrderBy为false时，context参数是sqlText的条件</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 根据条件获取相关的数据
        /// </summary>
        /// <param name="whereClause">where条件语句</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>CEntrustData的实体集合</returns>
        public EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection without a transaction, like GetAll, and closes it in finally.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CEntrustDAO dao = new CEntrustDAO(data);

                // whereClause, orderBy and sqlText are passed to the DAO as given.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键Key、键值获取数据
        /// </summary>
        /// <param name="entrustid">Entrustid</param>
        /// <returns>根据主键Key、键值获取的数据</returns>
        public CEntrustData GetByPrimaryKey(string entrustid)
        {
            // The (string) cast is needed because a bare null would fit both the string sqlText
            // overload and the int? index overload, and the compiler would reject the call as
            // ambiguous.
            return GetByPrimaryKey(entrustid, (string)null, null);
        }
        /// <summary>
        /// 根据主键Key、键值获取数据
        /// </summary>
        /// <param name="entrustid">Entrustid</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>根据主键Key、键值获取的数据</returns>
        public CEntrustData GetByPrimaryKey(string entrustid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(entrustid, (string)null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键Key、键值获取数据
        /// </summary>
        /// <param name="entrustid">Entrustid</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <returns>根据主键Key、键值获取的数据</returns>
        public CEntrustData GetByPrimaryKey(string entrustid, string sqlText)
        {
            return GetByPrimaryKey(entrustid, sqlText, null);
        }
        /// <summary>
        /// 根据主键Key、键值获取数据
        /// </summary>
        /// <param name="entrustid">Entrustid</param>
        /// <param name="sqlText">所有查询的字段(不包括where语句)，比如select * from Table 或者 select count(*) from Table</param>
        /// <param name="otherConnectionStringIndex">数据库连接字符串的索引配置</param>
        /// <returns>根据主键Key、键值获取的数据</returns>
        public CEntrustData GetByPrimaryKey(string entrustid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CEntrustDAO dao = new CEntrustDAO(data);

                // Returns whatever the DAO yields for this key, with sqlText passed unchanged.
                return dao.GetByPrimaryKey(entrustid, sqlText);
            }
            catch (System.Exception ex)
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
