/*
 * Provides create, update, delete, save and query operations for HAppitemInfoData records, and
 * every call opens its own connection and hands the work to a new HAppitemInfoDAO built on it.
 * Writes go through Common, which runs one callback inside a single transaction, commits it, and
 * rolls it back on any exception, so a list operation either lands completely or changes no rows.
 * Reads open a connection without a transaction and close it in finally. Most public methods are
 * thin overloads that pass null for the optional pieces (connection index, order-by, SQL text)
 * until they reach the one overload that does the work. Failures reach the caller as a
 * LogonException that wraps the original exception and keeps its message.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;
using IBusinessRules.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;


namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Business-rule layer for these records. It gets connection selection from BusinessRulesBase
    /// and declares no fields, so each call is independent of every other call.
    /// </summary>
    public class HAppitemInfoRules : BusinessRulesBase, IHAppitemInfoRules
    {
        #region "增删改查公用方法"
        /// <summary>
        /// Runs one unit of write work. It resolves the connection for the given index, passing
        /// null on unchanged to the base lookup, then opens it and starts a transaction. It builds
        /// the DAO on that same connection so its statements join the transaction, invokes the
        /// callback and commits. The callback's return value becomes the method's result. The
        /// callback also receives the IDataAccess, though every caller in this class uses only the
        /// DAO.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, HAppitemInfoDAO, int> func)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);

                // Anything the callback throws, including an exception from AcceptChange, skips
                // the commit and goes to the catch below.
                var result = func(data, dao);
                tran.Commit();

                return result;

            }
            catch (Exception ex)
            {
                // The rollback happens before the rethrow so that a partly written batch does not
                // stay behind. The original exception becomes the inner exception of the
                // LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the commit path and the rollback path, so the connection is
                // released either way.
                data.Close();
            }
        }
        #endregion

        #region "增删改查"
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity">需要插入的实体</param>
        /// <returns>数据库影响的行数</returns>
        public int Insert(HAppitemInfoData entity)
        {
            // Passing null lets the base class choose the connection it resolves for a null index.
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 插入(跨实例操作)
        /// </summary>
        /// <param name="entity">需要插入的实体</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns>数据库影响的行数</returns>
        public int Insert(HAppitemInfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The affected-row count from the DAO is returned as is. AcceptChange runs only
                // after the insert has returned and is still inside the transaction, so an insert
                // that throws leaves the entity's change state untouched.
                var result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 插入列表
        /// </summary>
        /// <param name="list">需要插入的列表</param>
        public void Insert(EntityList<HAppitemInfoData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// 插入列表(跨实例操作)
        /// </summary>
        /// <param name="list">需要插入的列表</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public void Insert(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction. If the third of five fails, the first
            // two are rolled back as well. An empty list makes no DAO call but still accepts
            // changes and commits.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The per-row counts from the DAO are discarded. The constant only satisfies
                // Common's int signature, and this method returns void.
                return 1;
            });
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">需要更新的实体</param>
        /// <returns>数据库影响的行数</returns>
        public int Update(HAppitemInfoData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 更新(跨实例操作)
        /// </summary>
        /// <param name="entity">需要更新的实体</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns>数据库影响的行数</returns>
        public int Update(HAppitemInfoData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single Insert: the DAO's affected-row count is returned, and the
            // entity's changes are accepted only after the update call has returned.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }


        /// <summary>
        /// 更新列表
        /// </summary>
        /// <param name="list">需要更新的列表</param>
        public void Update(EntityList<HAppitemInfoData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 更新列表(跨实例操作)
        /// </summary>
        /// <param name="list">需要更新的列表</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public void Update(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in list order inside one transaction, and a single failure
            // undoes all of them.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <returns>数据库影响的行数</returns>
        public int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
        {
            return this.Delete(currentinhosmark, detailaccountid, inhosid, itemid, null);
        }

        /// <summary>
        /// 删除(跨实例操作)
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns>数据库影响的行数</returns>
        public int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Rows are matched on the four values currentinhosmark, detailaccountid, inhosid
                // and itemid, and the DAO's result is returned unchanged.
                return dao.Delete(currentinhosmark, detailaccountid, inhosid, itemid);
            });
        }

        public int Delete(HAppitemInfoData entity)
        {
            // Reads the four key properties from the entity and deletes by them. The entity's
            // other fields and its edit state play no part.
            return this.Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid);
        }

        public int Delete(HAppitemInfoData entity, int? otherConnectionStringIndex)
        {
            // Same key-based delete as above, but against the connection chosen by the index.
            int result = Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid,otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        /// <param name="list">需要更新的列表</param>
        public void Delete(EntityList<HAppitemInfoData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// 删除(跨实例操作)
        /// </summary>
        /// <param name="list">需要更新的列表</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public void Delete(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by its four key values, in list order, inside one transaction.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid);
                }
                return 1;
            });
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity"></param>
        public void Save(HAppitemInfoData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 保存(跨实例操作)
        /// </summary>
        /// <param name="entity">需要保存的实体</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public void Save(HAppitemInfoData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState chooses the statement: Modified updates, Added inserts,
                // and Deleted deletes by the four key values.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid);
                        break;
                    default:
                        // Any other state returns early, so no statement is issued and
                        // AcceptChange is skipped. The empty transaction is still committed.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存列表
        /// </summary>
        /// <param name="list">需要保存的列表</param>
        public void Save(EntityList<HAppitemInfoData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// 保存列表(跨实例操作)
        /// </summary>
        /// <param name="list">需要保存的列表</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public void Save(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    // Same per-state choice as the single Save. Entities in any other state are
                    // passed over without a statement.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid);
                            break;
                    }
                }
                // Entities in DeleteList are deleted by key only when that list is not null, and
                // only after every insert and update from the loop above.
                if (list.DeleteList != null)
                {
                    foreach (var entity in list.DeleteList)
                    {
                        dao.Delete(entity.Currentinhosmark, entity.Detailaccountid, entity.Inhosid, entity.Itemid);
                    }
                }
                // Changes are accepted once for the whole list, after every statement has run. A
                // failure anywhere rolls back all of them before this line is reached.
                list.AcceptChange();
                return 1;
            });
        }


        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> GetAll()
        {
            // Both nulls bind to the (string, string) overload, because null cannot convert to
            // bool.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取全部(跨实例操作)
        /// </summary>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        public EntityList<HAppitemInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        /// <param name="isOrderBy">是否是orderBy语句</param>
        /// <param name="context">context语句</param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot the single string fills. GetAll(true, "x") becomes
            // GetAll("x", null), so "x" is used as the order-by. GetAll(false, "x") becomes
            // GetAll(null, "x"), so "x" is used as SQL text.
            return isOrderBy ? GetAll(context, null) : GetAll(null, context);
        }

        /// <summary>
        /// 获取全部(跨实例操作)
        /// </summary>
        /// <param name="isOrderBy">是否是orderBy语句</param>
        /// <param name="context">context语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument form, with the connection index passed through
            // unchanged.
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 获取全部
        /// </summary>
        /// <param name="orderBy">orderBy语句</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取全部(跨实例操作)
        /// </summary>
        /// <param name="orderBy">orderBy语句</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads take no transaction. The connection is opened, the DAO query runs, and finally
            // closes the connection even when the query throws.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Failures are rethrown as LogonException, as on the write paths, but there is no
                // rollback because no transaction was begun.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据where语句，获取实体列表
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause)
        {
            // Both nulls bind to the (string, string, string) overload and not to the one taking a
            // bool.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据where语句，获取实体列表(跨实例操作)
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据where语句，获取实体列表
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <param name="isOrderBy">是否orderBy语句</param>
        /// <param name="context">context语句</param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, true routes context to the order-by argument and false routes it to
            // the SQL text. whereClause is passed through unchanged in both cases.
            return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
        }

        /// <summary>
        /// 根据where语句，获取实体列表(跨实例操作)
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <param name="isOrderBy">是否orderBy语句</param>
        /// <param name="context">context语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 根据where语句，获取实体列表
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <param name="orderBy">orderBy语句</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据where语句，获取实体列表(跨实例操作)
        /// </summary>
        /// <param name="whereClause">where语句</param>
        /// <param name="orderBy">orderBy语句</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns></returns>
        public EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: no transaction, the DAO is built on the opened
            // connection, and the connection is closed in finally.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);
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
        /// 获取实体类
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <returns>实体类</returns>
        public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
        {
            // Fills both optional arguments with null and goes to the six-parameter overload,
            // which performs the lookup.
            return GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, null, null);
        }

        /// <summary>
        /// 获取实体类(跨实例操作)
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns>实体类</returns>
        public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <returns>实体类</returns>
        public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText)
        {
            return GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, sqlText, null);
        }

        /// <summary>
        /// 获取实体类(跨实例操作)
        /// </summary>
        /// <param name="currentinhosmark">实体的currentinhosmark属性</param>
        /// <param name="detailaccountid">实体的detailaccountid属性</param>
        /// <param name="inhosid">实体的inhosid属性</param>
        /// <param name="itemid">实体的itemid属性</param>
        /// <param name="sqlText">sqlText语句</param>
        /// <param name="otherConnectionStringIndex">另外数据库<see cref="NameObjectCollection"/></param>
        /// <returns>实体类</returns>
        public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);
                // The DAO receives the four key values plus the optional SQL text, and its result
                // is returned as it comes back.
                return dao.GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, sqlText);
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

        #region "原有"

        /// <summary>
        /// Queries through the DAO by InHosID, PYM and WBM and returns its DataSet unchanged,
        /// without a transaction.
        /// </summary>
        public DataSet FindByInHosID(string InHosID, string PYM, string WBM)
        {
            // Unlike the methods above, this always takes the factory's connection directly, so it
            // has no connection-index variant.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);
                return dao.FindByInHosID(InHosID, PYM, WBM);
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
        /// Makes two separate Common calls and therefore uses two transactions. The inserts commit
        /// before the updates start, so if an update fails, the inserted rows remain in the
        /// database.
        /// </summary>
        public void InsertAndUpdate(EntityList<HAppitemInfoData> hAppitemInfoDataList_Add, EntityList<HAppitemInfoData> hAppitemInfoDataList_Update)
        {
            this.Insert(hAppitemInfoDataList_Add);
            this.Update(hAppitemInfoDataList_Update);
        }

        #endregion

        #region "自定义(webapi)"

        /// <summary>
        /// 用于webapi查询H_APPITEM_INFO中的数据
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosID(string InHosID)
        {
            // Uses the factory's connection like FindByInHosID and runs without a transaction. The
            // DataSet comes straight from the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                HAppitemInfoDAO dao = new HAppitemInfoDAO(data);
                return dao.FindPatientInfoByInHosID(InHosID);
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
