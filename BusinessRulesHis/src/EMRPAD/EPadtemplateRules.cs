/*
 * Provides the write and read operations for EPadtemplateData records and hands the SQL work to
 * EPadtemplateDAO. Each write goes through Common, which picks a data access by an optional
 * connection index, runs the work inside one transaction, then commits or rolls back and closes
 * the connection. Each read opens and closes its own connection without a transaction. Shorter
 * overloads forward to the longest one, passing null for the omitted arguments. Every insert path
 * first gives the entity a new Templateid from GetMaxNo("E_PADTYPE"), left-padded with '0' to four
 * characters. Exceptions from the work are rethrown as LogonException, keeping the message and
 * carrying the original as the inner exception.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.Data;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// 电子病历[EMR_E_PADTEMPLATE]的BusinessRules。
    /// </summary>
    public class EPadtemplateRules:BusinessRulesBase,IEPadtemplateRules
    {
        /// <summary>
        /// Runs func against a freshly opened data access and a DAO bound to it, all inside one
        /// SingleTransaction, and returns whatever func returns. The batch overloads run their
        /// whole loop as a single func, so one failing row rolls back every row written before it
        /// in that call.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadtemplateDAO, int> func)
        {
            // The index comes straight from the caller; the single-argument overloads pass null
            // here.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tra = new SingleTransaction(data);
            // The transaction starts before the DAO exists, so every DAO call made inside func
            // belongs to it.
            tra.Begin();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                int result = func(data, dao);
                // Commit happens only after func returns normally; the result is returned after
                // the commit succeeds.
                tra.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback undoes the database side only; changes func already made to entity
                // objects, such as a newly assigned Templateid, stay on those objects.
                tra.Rollback();
                // Callers see a LogonException whatever the original exception type was; its
                // message is copied and the original is kept as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened above is closed on
                // every exit path.
                data.Close();
            }
        }

        #region Insert
        /// <summary>
        /// 插入一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <returns>受影响的行</returns>
        public int Insert(EPadtemplateData entity)
        {
            // Forwards with a null connection index.
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 插入一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>受影响的行数</returns>
        public int Insert(EPadtemplateData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The key is assigned before the DAO insert, so any Templateid the caller set is
                // overwritten. PadLeft only adds leading zeros: "12" becomes "0012", and a value
                // that already has four or more characters is left as it is.
                entity.Templateid=EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PADTYPE").PadLeft(4, '0');
                // The affected-row count from the DAO becomes the method's return value, passed
                // back out through Common.
                int ret = dao.Insert(entity);
                // Accepting changes happens before Common commits; if the commit then throws, the
                // entity already shows as unchanged.
                entity.AcceptChange();
                return ret;
            });
        }

        /// <summary>
        /// 插入一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        public void Insert(EntityList<EPadtemplateData> list)
        {
            // Forwards with a null connection index.
            this.Insert(list, null);
        }

        /// <summary>
        /// 插入一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        public void Insert(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity in the list gets its own GetMaxNo call, so a batch of N new rows
                // asks for N keys, one after another, in list order.
                foreach (EPadtemplateData entity in list)
                {
                    entity.Templateid=EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PADTYPE").PadLeft(4, '0');
                    // Per-row affected counts are not collected; a DAO exception on any row goes
                    // to Common's catch and rolls back the whole batch.
                    dao.Insert(entity);
                }
                // The state of the whole list is accepted once, only after every row has been
                // inserted.
                list.AcceptChange();
                // The constant 1 only satisfies Common's int signature; this void overload
                // discards it.
                return 1;
            });
        }
        #endregion Insert

        #region Update
        /// <summary>
        /// 更新一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <returns>受影响的行数</returns>
        public int Update(EPadtemplateData entity)
        {
            // Forwards with a null connection index.
            return this.Update(entity, null);
        }

        /// <summary>
        /// 更新一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>受影响的行数</returns>
        public int Update(EPadtemplateData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO gets the entity as is; no key is generated on the update path, so
                // Templateid must already identify the stored row.
                int ret = dao.Update(entity);
                // Change state is cleared only when the DAO call returns without throwing.
                entity.AcceptChange();
                return ret;
            });
        }

        /// <summary>
        /// 更新一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        public void Update(EntityList<EPadtemplateData> list)
        {
            // Forwards with a null connection index.
            this.Update(list, null);
        }

        /// <summary>
        /// 更新一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        public void Update(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadtemplateData entity in list)
                {
                    // Rows are updated in list order within one transaction; row counts are
                    // ignored.
                    dao.Update(entity);
                }
                list.AcceptChange();
                // A constant for Common; the void caller drops it.
                return 1;
            });
        }
        #endregion Update

        #region Delete
        /// <summary>
        /// 删除一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <returns>受影响的行数</returns>
        public int Delete(string templateid)
        {
            // Forwards with a null connection index.
            return this.Delete(templateid, null);
        }

        /// <summary>
        /// 删除一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>受影响的行数</returns>
        public int Delete(string templateid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Only the key string reaches the DAO; the DAO's affected-row count is returned
                // through Common.
                return dao.Delete(templateid);
            });
        }

        /// <summary>
        /// 删除一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <returns>受影响的行数</returns>
        public int Delete(EPadtemplateData entity)
        {
            // Dereferences entity before any transaction starts, so a null entity throws
            // NullReferenceException directly rather than a LogonException.
            return this.Delete(entity.Templateid);
        }

        /// <summary>
        /// 删除一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>受影响的行数</returns>
        public int Delete(EPadtemplateData entity, int? otherConnectionStringIndex)
        {
            // Uses only the entity's key; the rest of the entity's fields play no part in the
            // delete.
            int ret=this.Delete(entity.Templateid, otherConnectionStringIndex);
            return ret;
        }

        /// <summary>
        /// 删除一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        public void Delete(EntityList<EPadtemplateData> list)
        {
            // Forwards with a null connection index.
            this.Delete(list, null);
        }

        /// <summary>
        /// 删除一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        public void Delete(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadtemplateData entity in list)
                {
                    // Deletes by each entity's Templateid in list order, all in one transaction.
                    dao.Delete(entity.Templateid);
                }
                // A constant for Common; the void caller drops it.
                return 1;
            });
        }
        #endregion Delete

        #region Save
        /// <summary>
        /// 智能保存一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        public void Save(EPadtemplateData entity)
        {
            // Forwards with a null connection index.
            this.Save(entity, null);
        }

        /// <summary>
        /// 智能保存一条电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="entity">单条实体数据</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        public void Save(EPadtemplateData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState decides which DAO call runs, so the caller controls insert, update or
                // delete by how the entity's state was set.
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        // Nothing is written, but Common still opens a connection, begins the
                        // transaction and commits it with no work done.
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        // Same key rule as Insert: a new Templateid is generated, and any existing
                        // value is replaced.
                        entity.Templateid=EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PADTYPE").PadLeft(4, '0');
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // For a Deleted entity the key is still read from the entity, so
                        // Templateid must remain set.
                        dao.Delete(entity.Templateid);
                        break;
                    default:
                        // Any state not listed above is treated like UnChanged: no DAO call and no
                        // AcceptChange.
                        return 1;
                }
                // Reached only after an update, insert or delete, so change state is cleared only
                // when something was actually written.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 智能保存一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        public void Save(EntityList<EPadtemplateData> list)
        {
            // Forwards with a null connection index.
            this.Save(list, null);
        }

        /// <summary>
        /// 智能保存一批电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="list">多条实体数据所聚合的强类型列表</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        public void Save(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is routed by its own EditState, just like the single-entity Save,
                // but UnChanged and unknown states simply move on to the next item.
                foreach (EPadtemplateData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            // Keys are drawn one per Added entity, in list order.
                            entity.Templateid=EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PADTYPE").PadLeft(4, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Templateid);
                            break;
                        default:
                            break;
                    }
                }
                // DeleteList is processed after the main list, so those deletes run after any
                // updates and inserts in the same transaction; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (EPadtemplateData entity in list.DeleteList)
                    {
                        // Entities in DeleteList are deleted by key whatever their EditState is.
                        dao.Delete(entity.Templateid);
                    }
                }
                // The list's changes are accepted once, after all writes; a failure before this
                // point leaves every entity's state untouched on the objects.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion Save

        #region GetAll
        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll()
        {
            // All three nulls: no ordering, no custom SQL and the default connection index.
            return this.GetAll(null, null, null);
        }


        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll(int? otherConnectionStringIndex)
        {
            // Keeps ordering and custom SQL null and passes the caller's connection index on.
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="isOrderBy">若以否为True，若以是为False</param>
        /// <param name="context">排序内容</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context)
        {
            // The flag chooses which slot context fills: true passes it as orderBy, false passes
            // it as sqlText. For example, GetAll(true, "x") calls GetAll("x", null, null), and
            // GetAll(false, "x") calls GetAll(null, "x", null).
            if (isOrderBy)
                return this.GetAll(context, null, null);
            else
                return this.GetAll(null, context, null);
        }


        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="isOrderBy">若以否为True，若以是为False</param>
        /// <param name="context">排序内容</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument form, but it passes the connection index along as
            // well.
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="orderBy">排序内容</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="orderBy">排序内容</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; only the connection is opened and closed.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                // The list comes back from inside try, so the finally block closes the connection
                // only after the DAO has finished building the list.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as writes, with no rollback because no
                // transaction was begun.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every exit, whether the read returned or threw.
                data.Close();
            }
        }
        #endregion GetAll

        #region Get
        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause)
        {
            // The where clause goes through unchanged, with null orderBy, sqlText and connection
            // index.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Passes the connection index on and leaves ordering and custom SQL null.
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <param name="isOrderBy">若以否为True，若以是为False</param>
        /// <param name="context">排序内容</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The flag sends context to orderBy when true and to sqlText when false, with
            // whereClause passed along unchanged in both cases.
            if (isOrderBy)
                return this.Get(whereClause, context, null, null);
            else
                return this.Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <param name="isOrderBy">若以否为True，若以是为False</param>
        /// <param name="context">排序内容</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same flag routing as above, but it passes the connection index along as well.
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <param name="orderBy">排序内容</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 更具条件获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="whereClause">是指where子句，where关键字务必不要写在该条件语句里</param>
        /// <param name="orderBy">排序内容</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>多条实体数据所聚合的强类型列表</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: open, query through a new DAO, wrap failures, close.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                // All three strings go to the DAO as given; how it joins them into a query is
                // decided there.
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
        #endregion Get

        #region GetByPrimaryKey
        /// <summary>
        /// 根据主关键字获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <returns>实体类</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid)
        {
            // Both sqlText and the connection index are null.
            return this.GetByPrimaryKey(templateid, null, null);
        }

        /// <summary>
        /// 根据主关键字获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>实体类</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid, int? otherConnectionStringIndex)
        {
            // Leaves sqlText null and passes the connection index on.
            return this.GetByPrimaryKey(templateid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主关键字获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <returns>实体类</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid, string sqlText)
        {
            // Forwards with a null connection index.
            return this.GetByPrimaryKey(templateid, sqlText, null);
        }

        /// <summary>
        /// 根据主关键字获取实体电子病历[EMR_E_PADTEMPLATE]的信息(data access)。
        /// </summary>
        /// <param name="templateid">主关键字</param>
        /// <param name="sqlText">完全自定义的语句</param>
        /// <param name="otherConnectionStringIndex">使用其它数据库连接的举引</param>
        /// <returns>实体类</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-row lookup using the same open, query, close pattern as the other reads,
            // without a transaction.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                // Returns whatever the DAO returns for the key; that result is handed straight
                // back with no check here.
                return dao.GetByPrimaryKey(templateid, sqlText);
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
        #endregion GetByPrimaryKey

        #region 对象模型（自定义后都不会自动生成）
        /// <summary>
        /// Queries by owner id, pad name id and template type through the DAO. Unlike the generated
        /// reads, there is no overload without the index, so callers must pass one, even if it is
        /// null.
        /// </summary>
        public EntityList<EPadtemplateData> GetAllByOwnerIDPadNameIDAndTamplateType(string ownerid, string padnameid, string tamplatetype,int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                // The three filter strings go to the DAO unchanged and in this order.
                return dao.GetAllByOwnerIDPadNameIDAndTamplateType(ownerid,padnameid,tamplatetype);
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
        /// <summary>
        /// Same as the owner-based query above, but it filters on pad office id in place of owner
        /// id.
        /// </summary>
        public EntityList<EPadtemplateData> GetAllByPadOfficeIDPadNameIDAndTamplateType(string padofficeid, string padnameid, string tamplatetype,int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadtemplateDAO dao = new EPadtemplateDAO(data);
                // The three filter strings go to the DAO unchanged and in this order, and the
                // connection is closed in finally.
                return dao.GetAllByPadOfficeIDPadNameIDAndTamplateType(padofficeid,padnameid,tamplatetype);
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
