/*
 * Provides insert, update, delete, save and query operations on T_PHYSIOLOGYSTATE rows by handing
 * each call to a TPhysiologystateDAO built over a fresh data access object. Every write goes
 * through Common, which opens the connection chosen by an optional index, runs the work inside one
 * transaction, commits or rolls back, and always closes the connection. Reads open a connection
 * without a transaction and return the DAO's result directly. New rows get their Stateid from
 * EMaxValueDAO.GetMaxNo, left-padded with zeros to six characters. Each overload without an index
 * forwards null for it.
 */
using System;
using System.Data;

using Sylatro.Data;

using IBusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;
using SystemFramework.NewCommon;

namespace BusinessRules.His.Common
{
	public partial class TPhysiologystateRules : BusinessRulesBase,ITPhysiologystateRules
	{
        #region 公共调用
        /// <summary>
        /// Shared wrapper for every write: the delegate receives both the open data access object
        /// and a DAO bound to it, and its return value becomes Common's result only once the commit
        /// has succeeded. The order is fixed: open, begin the transaction, run the delegate, then
        /// commit; Commit sits inside the try, so a failing commit also reaches the rollback path.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TPhysiologystateDAO, int> func)
        {
            // Each public overload without an index passes null here, so all writes and reads
            // share this single way of choosing the connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                TPhysiologystateDAO dao = new TPhysiologystateDAO(data);
                // Anything the delegate throws, including a DAO failure partway through a batch
                // loop, skips the commit and goes to the catch below.
                int result = func(data, dao);
                tx.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback runs before the wrap, so no partial batch is committed. If Rollback
                // itself throws, that exception propagates instead of the wrapped one, and the
                // finally block still closes the connection. The original exception is kept as the
                // inner exception.
                tx.Rollback();
                // 封装异常后再上抛
                // 如果不想封装异常，直接throw即可。
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after a commit, after a rollback and after an exception, so the connection
                // is released on every path.
                data.Close();
            }
        } 
        #endregion

        #region 执行数据库操作
        /// <summary>
        /// 执行Insert操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Insert(TPhysiologystateData entity)
        {
            return Insert(entity, null);
        }
        /// <summary>
        /// 执行Insert操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <param name="otherConnectionStringIndex">连接配置字符串索引</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Insert(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The generated number overwrites any Stateid the caller set. PadLeft only widens:
                // "42" becomes "000042", while "1234567" is left unchanged at seven characters
                // because PadLeft never truncates.
                entity.Stateid = EMaxValueDAO.GetMaxNo("T_PHYSIOLOGYSTATE").PadLeft(6, '0');
                int result = dao.Insert(entity);
                // AcceptChange is reached only when the DAO insert returned without throwing, and
                // it runs before the commit in Common.
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 批量执行Insert操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Insert(EntityList<TPhysiologystateData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 批量执行Insert操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Insert(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All inserts share one transaction. Each entity gets its own GetMaxNo call just
                // before its insert. If a later insert throws, earlier entities keep their new
                // Stateid in memory even though the rows are rolled back, and list.AcceptChange is
                // never reached.
                foreach (TPhysiologystateData entity in list)
                {
                    entity.Stateid = EMaxValueDAO.GetMaxNo("T_PHYSIOLOGYSTATE").PadLeft(6, '0');
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant only satisfies Common's int-returning delegate. The per-row counts
                // from dao.Insert are discarded, and this method returns void anyway.
                return 1;
            });
        }

        /// <summary>
        /// 执行Update操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Update(TPhysiologystateData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 执行Update操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Update(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Whatever count the DAO reports is passed back unchanged to the caller of Update.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 批量执行Update操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Update(EntityList<TPhysiologystateData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 批量执行Update操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Update(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TPhysiologystateData entity in list)
                {
                    // Per-entity update counts are ignored. A throw from any entity rolls back the
                    // updates already made in this call.
                    dao.Update(entity);
                }
                // Accepts the whole list at once, only after every update in the loop succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 执行Delete操作
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>数据访问层返回的执行结果</returns>
		public int Delete(string stateid)
        {
            return Delete(stateid, null);
        }
        /// <summary>
        /// 执行Delete操作
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Delete(string stateid, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by key alone. With no entity in hand, there is nothing to accept
                // afterwards.
                int result = dao.Delete(stateid);
                return result;
            });
		}

        /// <summary>
        /// 执行Delete操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Delete(TPhysiologystateData entity)
        {
            // Stateid is read before any connection opens, so a null entity throws
            // NullReferenceException without touching the database.
            return Delete(entity.Stateid);
        }
        /// <summary>
        /// 执行Delete操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        /// <returns>数据访问层返回的执行结果</returns>
        public int Delete(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Stateid, otherConnectionStringIndex);
        }

        /// <summary>
        /// 批量执行Delete操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Delete(EntityList<TPhysiologystateData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 批量执行Delete操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Delete(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Every listed key is deleted in the same transaction, so one failing delete
                // undoes all earlier deletes in this call.
                foreach (TPhysiologystateData entity in list)
                {
                    dao.Delete(entity.Stateid);
                }
                return 1;
            });
		}

        /// <summary>
        /// 执行Save操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        public void Save(TPhysiologystateData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 执行Save操作
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        public void Save(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            // For the single-entity Save, the switch picks at most one statement, and AcceptChange
            // runs only for the three handled states.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The edit state decides the single statement that runs. Modified runs an Update,
                // Added gets a generated id and an Insert, and Deleted removes the row by its
                // key.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        {
                            dao.Update(entity);
                            break;
                        }
                    case EntityState.Added:
                        {
                            entity.Stateid = EMaxValueDAO.GetMaxNo("T_PHYSIOLOGYSTATE").PadLeft(6, '0');
                            dao.Insert(entity);
                            break;
                        }
                    case EntityState.Deleted:
                        {
                            dao.Delete(entity.Stateid);
                            break;
                        }
                    default:
                        {
                            // The early return skips AcceptChange, so an entity in any other edit
                            // state leaves Save untouched and no SQL runs.
                            return 1;
                        }
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 批量执行Save操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Save(EntityList<TPhysiologystateData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 批量执行Save操作
        /// </summary>
        /// <param name="list">需要操作的数据实体集合</param>
        public void Save(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TPhysiologystateData entity in list)
                {
                    // Same three-way choice as the single Save, applied to each entity in turn
                    // inside one transaction.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Added:
                            {
                                entity.Stateid = EMaxValueDAO.GetMaxNo("T_PHYSIOLOGYSTATE").PadLeft(6, '0');
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Stateid);
                                break;
                            }
                        default:
                            {
                                // Inside a switch that is nested in foreach, continue moves on to
                                // the next entity. Entities in unhandled states are therefore
                                // skipped without a statement.
                                continue;
                            }
                    }
                }
                // Entities held in DeleteList are removed by key after all updates and inserts
                // from the main loop have run. A null DeleteList skips this step.
                if (list.DeleteList != null)
                {
                    foreach (TPhysiologystateData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Stateid);
                    }
                }
                // Acceptance happens once for the whole list, only after every statement,
                // including the DeleteList deletes, completed without an exception.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 获取数据实体方法

        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot receives context. GetAll(true, "NAME") passes "NAME" as
            // orderBy with a null sqlText, while GetAll(false, x) passes x as sqlText with a null
            // orderBy.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same slot choice as the two-argument version, with the connection index forwarded as
            // well.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The DAO result is returned from inside the try, and the
            // finally block closes the connection after that value has been produced.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TPhysiologystateDAO dao = new TPhysiologystateDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // 封装异常后再上抛
                // 如果不想封装异常，直接throw即可。
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, the flag decides whether context becomes the orderBy or the sqlText.
            // The whereClause is passed through unchanged in both cases.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
        public EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
		public EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取列表数据实体
        /// </summary>
        /// <returns>包含数据实体的EntityList对象</returns>
		public EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query and close pattern as GetAll. whereClause, orderBy and sqlText all
            // go to the DAO unchanged.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TPhysiologystateDAO dao = new TPhysiologystateDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // 封装异常后再上抛
                // 如果不想封装异常，直接throw即可。
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键获取数据实体
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>包含数据实体的EntityData对象,无符合条件记录则返回为null</returns>
		public TPhysiologystateData GetByPrimaryKey(string stateid)
        {
            // Forwards a null sqlText and a null connection index to the four-argument overload,
            // which does the actual lookup.
            return GetByPrimaryKey(stateid, null, null);
        }
        /// <summary>
        /// 根据主键获取数据实体
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>包含数据实体的EntityData对象,无符合条件记录则返回为null</returns>
		public TPhysiologystateData GetByPrimaryKey(string stateid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(stateid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键获取数据实体
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>包含数据实体的EntityData对象,无符合条件记录则返回为null</returns>
		public TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText)
        {
            return GetByPrimaryKey(stateid, sqlText, null);
        }
        /// <summary>
        /// 根据主键获取数据实体
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns>包含数据实体的EntityData对象,无符合条件记录则返回为null</returns>
		public TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText, int? otherConnectionStringIndex)
        {
            // Same non-transactional read pattern as Get. The key and sqlText are handed to the
            // DAO's GetByPrimaryKey as given.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TPhysiologystateDAO dao = new TPhysiologystateDAO(data);
                return dao.GetByPrimaryKey(stateid, sqlText);
            }
            catch (Exception ex)
            {
                // 封装异常后再上抛
                // 如果不想封装异常，直接throw即可。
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
