/*
 * Business rules for the T_LEECHDOM_ALLERGY table, built on TLeechdomAllergyDAO and on the
 * connection chosen by the base class's GetDataAccessByConnectionStringIndex. Every write path
 * (insert, update, delete and save, single or batch) goes through the private Common helper, which
 * opens the connection, runs the supplied lambda inside one SingleTransaction, then commits, or
 * rolls back on error, and closes. New rows get their Allergyid from EMaxValueDAO.GetMaxNo,
 * left-padded with zeros to six characters, before the DAO insert. Read paths open a connection
 * without a transaction. Overloads that omit otherConnectionStringIndex pass null for it.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;
using SystemFramework.NewCommon;


namespace BusinessRules.His.Common
{
    /// <summary>
    /// TLeechdomAllergyRules 业务规则处理接口
    /// 表T_LEECHDOM_ALLERGY的业务规则方法集合
    /// </summary>
    public class TLeechdomAllergyRules : BusinessRulesBase, IBusinessRules.His.Common.ITLeechdomAllergyRules
    {
        #region   Common函数
        /// <summary>
        /// 公共函数
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <param name="func">数据访问</param>
        /// <returns>0表示失败</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TLeechdomAllergyDAO, int> func)
        {
            // The connection is chosen by the base class from the optional index; this helper only
            // passes it through.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // One transaction spans everything the lambda does, so a batch of N rows commits or
            // rolls back as a unit.
            ITransaction tran = new SingleTransaction(data);

            tran.Begin();
            try
            {
                TLeechdomAllergyDAO dao = new TLeechdomAllergyDAO(data);
                // The lambda gets both the data access object and a DAO bound to it. Its return
                // value becomes Common's result, but Common does not inspect it, so a 0 from the
                // DAO still commits.
                int n = func(data, dao);

                // Commit runs only after the lambda returns, so in-memory changes the lambda made,
                // such as new ids and AcceptChange, have already happened if Commit then throws.
                tran.Commit();
                return n;
            }
            catch (Exception e)
            {
                // Any exception caught in the try, including one from Commit, triggers a rollback
                // and is rewrapped as LogonException with the original as inner exception.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Close runs whether the lambda succeeded or threw; Open and Begin sit before the
                // try.
                data.Close();
            }
        }
        #endregion

        #region   Insert函数

        /// <summary>
        /// 插入一个TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Insert(TLeechdomAllergyData entity)
        {
            // A null index leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入一个TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Insert(TLeechdomAllergyData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // GetMaxNo's result is left-padded to six characters, so "42" becomes "000042",
                // while a value of six or more characters is kept unchanged. The id is assigned
                // before dao.Insert, so if the insert throws, the entity keeps the new id but
                // AcceptChange is never reached.
                entity.Allergyid = EMaxValueDAO.GetMaxNo("T_LEECHDOM_ALLERGY").PadLeft(6, '0');//过敏标识号
                // The DAO's row count is returned unchanged through Common.
                int n = dao.Insert(entity);
                entity.AcceptChange();

                return n;
            });
        }

        /// <summary>
        /// 批量插入一个TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        public void Insert(EntityList<TLeechdomAllergyData> list)
        {
            // Void wrapper; the constant 1 from the lambda is discarded.
            Insert(list, null);
        }

        /// <summary>
        /// 批量插入一个TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        public void Insert(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TLeechdomAllergyData temp in list)
                {
                    // Each entity gets its own GetMaxNo call, so a list of three added entities
                    // draws three ids, in list order.
                    temp.Allergyid = EMaxValueDAO.GetMaxNo("T_LEECHDOM_ALLERGY").PadLeft(6, '0');//过敏标识号
                    // Per-row counts are ignored, so a row that inserts nothing does not stop the
                    // batch; only an exception aborts it and rolls back all rows.
                    dao.Insert(temp);
                }
                // AcceptChange is applied once to the whole list, after every row has been sent.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion

        #region   Update函数

        /// <summary>
        /// 更新一个TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Update(TLeechdomAllergyData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新一个TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Update(TLeechdomAllergyData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // No id is assigned on update, and AcceptChange runs even if the DAO reports 0
                // rows.
                int n = dao.Update(entity);
                entity.AcceptChange();

                return n;
            });
        }

        /// <summary>
        /// 批量更新TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">一个TLeechdomAllergyData实体对象</param>
        public void Update(EntityList<TLeechdomAllergyData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 批量更新TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">一个TLeechdomAllergyData实体对象</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        public void Update(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TLeechdomAllergyData temp in list)
                {
                    // Rows are updated one by one in list order within the shared transaction, and
                    // per-row counts are ignored.
                    dao.Update(temp);
                }
                // As in the batch insert, AcceptChange runs on the list once, after the loop.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion

        #region   Delete函数

        /// <summary>
        /// 删除指定表键的TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="allergyid">表键值</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Delete(string allergyid)
        {
            return Delete(allergyid, null);
        }

        /// <summary>
        /// 删除指定表键的TLeechdomAllergyData实体对象
        /// </summary>
        /// <param name="allergyid">表键值</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Delete(string allergyid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's result passes straight back through Common; nothing here checks it.
                return dao.Delete(allergyid);
            });
        }

        /// <summary>
        /// 删除一个TLeechdomAllergyData实体对象所在的行
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Delete(TLeechdomAllergyData entity)
        {
            // A null entity throws NullReferenceException here, before any connection is opened,
            // and it is not wrapped in LogonException.
            return Delete(entity.Allergyid);
        }

        /// <summary>
        /// 删除一个TLeechdomAllergyData实体对象所在的行
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// <param name="otherConnectionStringIndex">其他DBStringConnectionIndex</param>
        /// <returns>返回1表示成功,0表示失败</returns>
        public int Delete(TLeechdomAllergyData entity, int? otherConnectionStringIndex)
        {
            // Same null-entity behaviour as the overload above, but the given connection index is
            // passed through.
            int n = Delete(entity.Allergyid, otherConnectionStringIndex);
            return n;
        }
        /// <summary>
        /// 批量删除TLeechdomAllergyData实体对象对的多行
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        public void Delete(EntityList<TLeechdomAllergyData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 批量删除TLeechdomAllergyData实体对象对的多行
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        public void Delete(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TLeechdomAllergyData temp in list)
                {
                    // Deletes by Allergyid one by one within the same transaction.
                    dao.Delete(temp.Allergyid);
                }

                // Unlike the batch insert and update, the list is not passed to AcceptChange here,
                // so its tracked state is left as it was.
                return 1;
            });
        }
        #endregion

        #region 自定义方法

        #region  Save相关函数
        /// <summary>
        /// 批量插入、修改或基于实体状态GetAllChanges批量删除TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        public void Save(TLeechdomAllergyData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 批量插入、修改或基于实体状态GetAllChanges批量删除TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="entity">一个TLeechdomAllergyData实体对象</param>
        /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        public void Save(TLeechdomAllergyData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState picks the single write to perform.
                switch (entity.EditState)
                {
                    case SystemFramework.NewCommon.EntityState.UnChanged:
                        // UnChanged and unlisted states return early: nothing is written and
                        // AcceptChange is skipped, yet Common still begins and commits an empty
                        // transaction.
                        return 1;
                    case SystemFramework.NewCommon.EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Added:
                        // As in Insert, an Added entity always gets a freshly drawn id, replacing
                        // any id it already had.
                        entity.Allergyid = EMaxValueDAO.GetMaxNo("T_LEECHDOM_ALLERGY").PadLeft(6, '0');//过敏标识号
                        dao.Insert(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Deleted:
                        dao.Delete(entity.Allergyid);
                        break;
                    default:
                        return 1;
                }
                // Reached only after one of the three write cases; the DAO counts are not checked.
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 批量插入、修改或基于实体状态GetAllChanges批量删除TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        public void Save(EntityList<TLeechdomAllergyData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 批量插入、修改或基于实体状态GetAllChanges批量删除TLeechdomAllergyData实体对象集合
        /// </summary>
        /// <param name="list">TLeechdomAllergyData实体对象集合</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        public void Save(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TLeechdomAllergyData temp in list)
                {
                    // Each entity is handled by its own EditState within one shared transaction.
                    // UnChanged and unlisted states are skipped without ending the loop, so a
                    // mixed list can insert, update and delete in a single call.
                    switch (temp.EditState)
                    {
                        case SystemFramework.NewCommon.EntityState.UnChanged:
                            break;
                        case SystemFramework.NewCommon.EntityState.Modified:
                            dao.Update(temp);
                            break;
                        case SystemFramework.NewCommon.EntityState.Added:
                            temp.Allergyid = EMaxValueDAO.GetMaxNo("T_LEECHDOM_ALLERGY").PadLeft(6, '0');//过敏标识号
                            dao.Insert(temp);
                            break;
                        case SystemFramework.NewCommon.EntityState.Deleted:
                            dao.Delete(temp.Allergyid);
                            break;
                        default:
                            break;
                    }
                }

                // Entities in DeleteList are deleted by id after the main loop, in the same
                // transaction; a null DeleteList skips this step.
                if (list.DeleteList != null)
                {
                    foreach (TLeechdomAllergyData temp in list.DeleteList)
                    {
                        dao.Delete(temp.Allergyid);
                    }
                }
                // AcceptChange comes last, after both passes, so any exception before it leaves
                // the list's change tracking untouched.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> GetAll()
        {
            // Null for both orderBy and sqlText leaves the shape of the query entirely to the DAO.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>        
        public EntityList<TLeechdomAllergyData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段或自定义sql</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. GetAll(true, "ALLERGYID") becomes
            // GetAll("ALLERGYID", null, null), and GetAll(false, text) becomes GetAll(null, text,
            // null).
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
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段或自定义sql</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection index passed through.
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
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询T_LEECHDOM_ALLERGY,返回EntityList<TLeechdomAllergyData>
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; errors become LogonException and the connection is closed
            // in finally.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TLeechdomAllergyDAO dao = new TLeechdomAllergyDAO(data);
                // orderBy and sqlText go to the DAO as given; how they become SQL is decided
                // there.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause)
        {
            // The bare nulls bind to the string overload, since null cannot convert to bool.
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段或自定义sql</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Get("X", true, "ALLERGYID") binds to the three-string overload as Get("X",
            // "ALLERGYID", null), so context becomes orderBy and sqlText stays null.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }


        /// <summary>
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段或自定义sql</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection index added.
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
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询某个条件下的表记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public EntityList<TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same connection handling as GetAll: no transaction, LogonException on error, Close
            // in finally.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TLeechdomAllergyDAO dao = new TLeechdomAllergyDAO(data);
                // whereClause, orderBy and sqlText are all handed to the DAO unchanged.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 查询表的某个主键的记录
        /// </summary>
        /// <param name="allergyid">主键</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public TLeechdomAllergyData GetByPrimaryKey(string allergyid)
        {
            // Both nulls go to the (string, string, int?) overload, the only three-argument one.
            return GetByPrimaryKey(allergyid, null, null);
        }

        /// <summary>
        /// 查询表的某个主键的记录
        /// </summary>
        /// <param name="allergyid">主键</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public TLeechdomAllergyData GetByPrimaryKey(string allergyid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(allergyid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询表的某个主键的记录
        /// </summary>
        /// <param name="allergyid">主键</param>
        /// <param name="sqlText">自定义sql</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText)
        {
            // A caller passing a bare null as the second argument of the two-argument overloads
            // hits a compile-time ambiguity between the string and int? versions and needs a cast.
            return GetByPrimaryKey(allergyid, sqlText, null);
        }

        /// <summary>
        /// 查询表的某个主键的记录
        /// </summary>
        /// <param name="allergyid">主键</param>
        /// <param name="sqlText">自定义sql</param>
        /// /// <param name="otherConnectionStringIndex">连接其他数据源</param>
        /// <returns>EntityList<TLeechdomAllergyData></returns>
        public TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TLeechdomAllergyDAO dao = new TLeechdomAllergyDAO(data);
                // Returns a single entity rather than a list; what comes back when no row matches
                // is decided by the DAO.
                return dao.GetByPrimaryKey(allergyid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #endregion
    }
}
