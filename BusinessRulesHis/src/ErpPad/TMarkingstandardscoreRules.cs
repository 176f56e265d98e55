/*
 * Gives insert, update, delete, save and query operations for TMarkingstandardscoreData entities,
 * which are keyed by the pair Standardid and Stencilid. Each public overload without a connection
 * index forwards null for that index to the matching overload, and that overload picks a
 * connection through GetDataAccessByConnectionStringIndex from BusinessRulesBase. All write
 * operations run through Common. Common opens the connection, starts a transaction, builds a
 * TMarkingstandardscoreDAO on that connection, runs the given work, then commits or rolls back.
 * Reads open a connection without a transaction and close it in finally. Errors from both paths
 * are rethrown as LogonException. Save operations choose insert, update or delete from each
 * entity's EditState. Successful writes call AcceptChange on the entity or list.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using Sylatro.Data;

namespace BusinessRules.His.ErpPad
{
    public class TMarkingstandardscoreRules : BusinessRulesBase, ITMarkingstandardscoreRules
    {
        #region Methods
        #region Common
        /// <summary>
        /// Runs func inside one transaction on the connection chosen by otherConnectionStringIndex
        /// and returns whatever func returns. For example, Insert returns the DAO's insert result
        /// through here. An exception from func or from Commit triggers Rollback and is rethrown as
        /// LogonException. The connection is closed in every case.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TMarkingstandardscoreDAO, int> func)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var singleTransaction = new SingleTransaction(data);
            singleTransaction.Begin();

            try
            {
                var dao = new TMarkingstandardscoreDAO(data);
                // func receives both the raw data access and the DAO, so work that needs more than
                // the DAO can still stay inside the same transaction.
                var outValue = func(data, dao);
                // Commit happens only after func has returned. A throw partway through a batch
                // therefore undoes every earlier statement in that batch.
                singleTransaction.Commit();
                return outValue;
            }
            catch (Exception ex)
            {
                singleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        public int Insert(TMarkingstandardscoreData entity)
        {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public int Insert(TMarkingstandardscoreData entity, int? otherConnectionStringIndex)
        {
            // AcceptChange runs inside the transaction right after the DAO call, so the entity is
            // marked as accepted before Common commits.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
             {
                 var outValue = dao.Insert(entity);
                 entity.AcceptChange();
                 return outValue;
             });
        }
        #endregion

        #region 批量插入
        /// <summary>
        /// 批量插入
        /// </summary>
        public void Insert(EntityList<TMarkingstandardscoreData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        public void Insert(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities are inserted in list order. The first failure stops the loop and rolls
                // back the entities already inserted. An empty list inserts nothing but still
                // begins and commits a transaction.
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // Always returns 1, whatever the number of rows written. The public batch
                // overloads discard the value anyway.
                return 1;
            });
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        public int Update(TMarkingstandardscoreData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(TMarkingstandardscoreData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's update result.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                var outValue = dao.Update(entity);
                entity.AcceptChange();
                return outValue;
            });
        }
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        public void Update(EntityList<TMarkingstandardscoreData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public void Update(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            // Works like batch insert: all entities are updated in one transaction, and
            // AcceptChange is called on the list only if every update succeeds.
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
        #endregion

        #region 刪除
        /// <summary>
        /// 刪除
        /// </summary>
        public int Delete(string standardid, string stencilid)
        {
            return this.Delete(standardid, stencilid, null);
        }

        /// <summary>
        /// 刪除
        /// </summary>
        public int Delete(string standardid, string stencilid, int? otherConnectionStringIndex)
        {
            // Deletes by the composite key. The DAO's return value is passed back to the caller.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(standardid, stencilid);
            });
        }

        /// <summary>
        /// 刪除
        /// </summary>
        public int Delete(TMarkingstandardscoreData entity)
        {
            // Only the two key properties of the entity are used, and the entity's own state is
            // not touched.
            return this.Delete(entity.Standardid, entity.Stencilid);
        }

        /// <summary>
        /// 刪除
        /// </summary>
        public int Delete(TMarkingstandardscoreData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Standardid, entity.Stencilid, otherConnectionStringIndex);
        }
        #endregion

        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<TMarkingstandardscoreData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its key pair inside one transaction. The list's change
            // state is not reset here.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Standardid, entity.Stencilid);
                }
                return 1;
            });
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(TMarkingstandardscoreData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(TMarkingstandardscoreData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Maps the entity's state to a DAO call. For example, an entity in the Added state
                // is inserted, and one in the Modified state is updated.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Standardid, entity.Stencilid);
                        break;
                    default:
                        // Any other state does nothing and returns before AcceptChange, so the
                        // entity keeps its state.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 批量保存
        /// <summary>
        /// 批量保存
        /// </summary>
        public void Save(EntityList<TMarkingstandardscoreData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        public void Save(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    // Entities whose state is not Modified, Added or Deleted are skipped without
                    // error.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Standardid, entity.Stencilid);
                            break;
                    }
                }

                // 刪除的項目
                if (list.DeleteList != null)
                {
                    // After the main loop, each entity held in DeleteList is also deleted by its
                    // key pair. A null DeleteList is skipped.
                    foreach (var entity in list.DeleteList)
                    {
                        dao.Delete(entity.Standardid, entity.Stencilid);
                    }
                }

                // AcceptChange runs once for the whole list and only after every insert, update
                // and delete has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 查詢全部
        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll(bool isOrderBy
            , string context)
        {
            // context becomes the order-by text when isOrderBy is true and the SQL text when it is
            // false. For example, GetAll(true, "X") calls GetAll("X", null), while GetAll(false,
            // "X") calls GetAll(null, "X").
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll(bool isOrderBy
            , string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 查詢全部
        /// </summary>
        public EntityList<TMarkingstandardscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use the same connection choice as the writes but open no transaction. The
            // connection is closed in finally once the DAO result has been produced.
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new TMarkingstandardscoreDAO(data);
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

        #region 查詢
        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy
            , string context)
        {
            // Same mapping as in GetAll: with isOrderBy set to true, context is passed as orderBy;
            // otherwise it is passed as sqlText. whereClause is passed unchanged in both cases.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy
            , string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查詢
        /// </summary>
        public EntityList<TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new TMarkingstandardscoreDAO(data);
                // All three strings go to the DAO as given, with no check or escaping here.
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

        #region 使用本資料表的PrimaryKey進行查詢
        /// <summary>
        /// 使用本資料表的PrimaryKey進行查詢
        /// </summary>
        public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid)
        {
            // Passes null for both sqlText and the connection index.
            return this.GetByPrimaryKey(standardid, stencilid, null, null);
        }

        /// <summary>
        /// 使用本資料表的PrimaryKey進行查詢
        /// </summary>
        public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(standardid, stencilid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 使用本資料表的PrimaryKey進行查詢
        /// </summary>
        public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, string sqlText)
        {
            return this.GetByPrimaryKey(standardid, stencilid, sqlText, null);
        }

        /// <summary>
        /// 使用本資料表的PrimaryKey進行查詢
        /// </summary>
        public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, string sqlText, int? otherConnectionStringIndex)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new TMarkingstandardscoreDAO(data);
                // Returns what the DAO returns for the key pair. Any exception is wrapped as
                // LogonException.
                return dao.GetByPrimaryKey(standardid, stencilid, sqlText);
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
        #endregion
    }
}
