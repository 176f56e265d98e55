/*
 * Wraps HAccessionDAO calls for HAccessionData records, which are keyed by accession number and
 * patient ID. Each call opens its own data access, picked by an optional connection index. Every
 * write goes through Common, which opens the connection, starts a SingleTransaction, hands a DAO
 * to a callback, then commits and closes. The overloads without an index forward null as the
 * index. After a successful commit, the insert, update and save methods call AcceptChange so the
 * entity or list drops its pending edits. Reads open and close their own connection without a
 * transaction, and all failures surface as LogonException wrapping the original.
 */
namespace BusinessRules.His.HAccession
{
    using EntityDAO.His.HAccession;
    using EntityData.His.HAccession;
    using IBusinessRules.His.HAccession;
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using System;
    using System.Data;
    
    /// <summary>
    /// HAccessionRules 的摘要说明。
    /// </summary>
    /// 
    public class HAccessionRules : BusinessRulesBase, IHAccessionRules
    {
        /// <summary>
        /// 公共方法封装
        /// 便于对插入，更新，删除进行事务处理
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引集作为参考，为null时为主数据源</param>
        private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, HAccessionDAO, int> func)
        {
            // The same IDataAccess is handed to both the transaction and the DAO, so every DAO
            // statement the callback issues runs on this connection inside this one transaction.
            Sylatro.Data.IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                HAccessionDAO myHAccessionDao = new HAccessionDAO(m_DataAccess);
                // The callback's return value becomes this method's result unchanged: the DAO's
                // count for single inserts, updates and deletes, a constant 1 for the list
                // methods, and 0 or 1 for Save.
                int result = func(m_DataAccess, myHAccessionDao);
                // Commit comes only after the callback returns. Callers run AcceptChange after this
                // method returns, so a failed commit leaves the entities' pending changes in place.
                m_SingleTransaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Every failure rolls back the whole batch and is rethrown wrapped as
                // LogonException.
                m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs whether the callback returned or threw, so every call to Common is a
                // full open-to-close cycle and no connection is kept between calls.
                m_DataAccess.Close();
            }
        }

        #region HAccessionData
        /// <summary>
        /// 插入一个HAccessionData实体
        /// </summary>
        /// <param name="entity">HAccessionData实体</param>
        /// <returns>大于零成功，等于（或小于）0失败</returns>
        public int Insert(HAccessionData entity)
        {
            // Forwarding null as the index is the pattern for every overload here that takes no
            // connection index.
            return Insert(entity, null);
        }

        public int Insert(HAccessionData entity, int? otherConnectionStringIndex)
        {
            // count is whatever dao.Insert returned, and it is handed back only after the commit
            // inside Common.
            int count = Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = 0;
                result = dao.Insert(entity);
                return result;
            });
            // The entity's pending changes are cleared only after the commit succeeds, so a
            // failed insert leaves its state untouched for a retry.
            entity.AcceptChange();
            return count;
        }

        /// <summary>
        /// 插入HAccessionData实体集合
        /// </summary>
        /// <param name="list">HAccessionData实体集合</param>
        public void Insert(EntityList<HAccessionData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in list order inside one transaction, so a failure on any
            // one also undoes those inserted before it. The per-entity results are dropped.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (HAccessionData entity in list)
                {
                    dao.Insert(entity);
                }
                return 1;
            });
            // An empty list still opens and commits an empty transaction before reaching this
            // call.
            list.AcceptChange();
        }


        /// <summary>
        /// 更新一个HAccessionData实体
        /// </summary>
        /// <param name="entity">HAccessionData实体</param>
        /// <returns>大于零成功，等于（或小于）0失败</returns>
        public int Update(HAccessionData entity)
        {
            return Update(entity, null);
        }

        public int Update(HAccessionData entity, int? otherConnectionStringIndex)
        {
            // As with Insert, AcceptChange below runs as soon as Common returns without throwing,
            // whatever count the DAO reports.
            int count = Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = 0;
                result = dao.Update(entity);
                return result;
            });
            entity.AcceptChange();
            return count;
        }

        /// <summary>
        /// 更新HAccessionData实体集合
        /// </summary>
        /// <param name="list">HAccessionData实体集合</param>
        public void Update(EntityList<HAccessionData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            // Mirrors the list insert: updates run in list order within one transaction and their
            // individual results are discarded.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (HAccessionData entity in list)
                {
                    dao.Update(entity);
                }
                return 1;
            });
            list.AcceptChange();
        }


        /// <summary>
        /// 删除一个HAccessionData实体,根据主键
        /// </summary>
        /// <param name="accessionno">辅助检查号</param>
        /// <param name="petientid">病人ID</param>
        /// <returns>大于零成功，等于（或小于）0失败</returns>
        public int Delete(string accessionno, string petientid)
        {
            return Delete(accessionno, petientid, null);
        }

        public int Delete(string accessionno, string petientid, int? otherConnectionStringIndex)
        {
            // The DAO's result is returned directly; having no entity, this path calls no
            // AcceptChange.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = 0;
                result = dao.Delete(accessionno, petientid);
                return result;
            });
        }

        /// <summary>
        /// 删除一个HAccessionData实体
        /// </summary>
        /// <param name="entity">HAccessionData实体</param>
        /// <returns>大于零成功，等于（或小于）0失败</returns>
        public int Delete(HAccessionData entity)
        {
            // Only the two key fields are read from the entity, and the delete goes to the main
            // data source through the two-key overload.
            return Delete(entity.Accessionno, entity.Petientid);
        }

        public int Delete(HAccessionData entity, int? otherConnectionStringIndex)
        {
            int result = 0;
            result = Delete(entity.Accessionno, entity.Petientid,otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除HAccessionData实体集合
        /// </summary>
        /// <param name="list">HAccessionData实体集合</param>
        public void Delete(EntityList<HAccessionData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its key pair within one transaction; the list's change
            // state is not reset afterwards.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (HAccessionData entity in list)
                {
                    dao.Delete(entity.Accessionno, entity.Petientid);
                }
                return 1;
            });
        }


        /// <summary>
        /// 保存一个HAccessionData实体
        /// </summary>
        /// <param name="entity">HAccessionData实体</param>
        public void Save(HAccessionData entity)
        {
            Save(entity, null);
        }

        public void Save(HAccessionData entity, int? otherConnectionStringIndex)
        {
            // EditState picks the DAO call: Modified updates, Added inserts and Deleted deletes by
            // key. Any other state returns 0 without a statement, though the empty transaction
            // still commits.
            int saved = Common(otherConnectionStringIndex, (data, dao) =>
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
                        dao.Delete(entity.Accessionno, entity.Petientid);
                        break;
                    default:
                        return 0;
                }
                return 1;
            });
            // Example: an Added entity runs dao.Insert, the callback returns 1, and AcceptChange
            // follows. An entity in an unlisted state yields 0 and keeps its state.
            if (saved > 0)
            {
                entity.AcceptChange();
            }
        }

        /// <summary>
        /// 保存HAccessionData实体集合
        /// </summary>
        /// <param name="list">HAccessionData实体集合</param>
        public void Save(EntityList<HAccessionData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (HAccessionData entity in list)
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
                            dao.Delete(entity.Accessionno, entity.Petientid);
                            break;
                        default:
                            // continue skips entities in any other state, so they issue no
                            // statement but are still reached by the final AcceptChange.
                            continue;
                    }
                }

                // Entities in DeleteList are deleted by key only after every in-list entity has
                // been handled; a null DeleteList skips this step.
                if (list.DeleteList != null)
                {
                    foreach (HAccessionData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Accessionno, entity.Petientid);
                    }
                }

                return 1;
            });
            // AcceptChange on the whole list runs only after every update, insert and delete
            // has been committed.
            list.AcceptChange();
        }

        /// <summary>
        /// 查询所有HAccessionData实体
        /// </summary>
        /// <returns>HAccessionData实体集合</returns>
        public EntityList<HAccessionData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<HAccessionData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<HAccessionData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy routes the single context string. True makes it the orderBy argument and
            // false the sqlText argument, with the other left null. For example, GetAll(true, "x")
            // calls GetAll("x", null, null).
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }

        public EntityList<HAccessionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询所有HAccessionData实体
        /// </summary>
        /// <returns>HAccessionData实体集合</returns>
        public EntityList<HAccessionData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<HAccessionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection without a transaction. The DAO's list is returned directly,
            // and the connection is closed in finally after that value is obtained.
            Sylatro.Data.IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                HAccessionDAO myHAccessionDao = new HAccessionDAO(m_DataAccess);
                return myHAccessionDao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据条件查询HAccessionData实体
        /// </summary>
        /// <param name="whereClause">作为查询条件语句</param>
        /// <returns>HAccessionData实体集合</returns>
        public EntityList<HAccessionData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<HAccessionData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: isOrderBy true makes context the orderBy argument, false
            // makes it sqlText, and whereClause passes through either way.
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);

        }

        public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);

        }

        /// <summary>
        /// 根据条件查询HAccessionData实体
        /// </summary>
        /// <param name="whereClause">作为查询条件语句</param>
        /// <returns>HAccessionData实体集合</returns>
        public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, read and close pattern as GetAll, with whereClause forwarded alongside
            // orderBy and sqlText.
            Sylatro.Data.IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                HAccessionDAO myHAccessionDao = new HAccessionDAO(m_DataAccess);
                return myHAccessionDao.Get(whereClause, orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据键查询HAccessionData实体
        /// </summary>
        /// <param name="accessionno">辅助检查号</param>
        /// <param name="petientid">病人ID</param>
        /// <returns>HAccessionData实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid)
        {
            // The shorter overloads fill the missing sqlText or connection index with null before
            // reaching the four-argument version.
            return GetByPrimaryKey(accessionno, petientid, null,null);
        }

        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(accessionno, petientid, null, otherConnectionStringIndex);
        }

        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText)
        {
            return GetByPrimaryKey(accessionno, petientid, sqlText, null);
        }

        /// <summary>
        /// 根据键查询HAccessionData实体
        /// </summary>
        /// <param name="accessionno">辅助检查号</param>
        /// <param name="petientid">病人ID</param>
        /// <returns>HAccessionData实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                HAccessionDAO myHAccessionDao = new HAccessionDAO(m_DataAccess);
                // The single entity found by the key pair comes straight from the DAO.
                return myHAccessionDao.GetByPrimaryKey(accessionno, petientid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Only this overload exists for the patient-ID lookup, so callers pass null explicitly to
        /// use the main data source.
        /// </summary>
        public EntityList<HAccessionData> GetByPetientID(string petientID, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            try
            {
                HAccessionDAO myHAccessionDao = new HAccessionDAO(m_DataAccess);
                return myHAccessionDao.GetByPetientID(petientID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        
        #endregion

    }
}
