/*
 * Inserts, updates, deletes, saves and queries ESourceData entities. Each call opens a connection
 * chosen by GetDataAccessByConnectionStringIndex from an optional index and closes it before
 * returning. Every write goes through the private Common helper. Common begins a SingleTransaction
 * and passes the open connection and a new ESourceDAO to a lambda. It commits when the lambda
 * returns and rolls back when the lambda throws. Queries open a connection without a transaction.
 * Overloads without an index pass null on, and the bool-plus-context overloads route context to
 * either the order-by or the SQL text. Any exception reaches the caller as a LogonException
 * wrapping the original.
 */
using System;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.Data;
using System.Data;
using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// GetDataAccessByConnectionStringIndex comes from BusinessRulesBase; every public member picks
    /// its connection through it, passing the caller's index or null.
    /// </summary>
    public class ESourceRules : SystemFramework.NewCommon.BusinessRulesBase, IESourceRules
    {
        #region 通用事物处理

        /// <summary>
        /// Runs func in one transaction and returns its result unchanged. The data argument is the
        /// same connection the DAO uses, so anything a lambda does with it joins the same
        /// transaction. The list overloads return a constant 1 that their void callers discard.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, ESourceDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                ESourceDAO dao = new ESourceDAO(data);
                // If func throws, Commit is skipped and the catch rolls back every DAO call the
                // lambda made before the failure.
                int i = func(data, dao);
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        /// <summary>
        /// 添加指定记录，如果数据不存在返回0
        /// </summary>
        public int Insert(ESourceData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 添加指定记录，如果数据不存在返回0
        /// </summary>
        public int Insert(ESourceData entity, int? otherConnectionStringIndex)
        {
            // The DAO's count is returned to the caller; AcceptChange runs inside the lambda,
            // after the insert and before Commit.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.Insert(entity);
                entity.AcceptChange();
                return i;
            });
        }

        /// <summary>
        /// 添加一组实体对象
        /// </summary>
        public void Insert(EntityList<ESourceData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 添加一组实体对象
        /// </summary>
        public void Insert(EntityList<ESourceData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction. A failure on any entity rolls back the
            // ones inserted before it, and list.AcceptChange is reached only when every insert
            // returned.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ESourceData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 更新指定记录，如果数据不存在返回0
        /// </summary>
        public int Update(ESourceData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新指定记录，如果数据不存在返回0
        /// </summary>
        public int Update(ESourceData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single Insert: the DAO's count is passed back, and the entity's
            // changes are accepted before Commit.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int i = dao.Update(entity);
                entity.AcceptChange();
                return i;
            });
        }

        /// <summary>
        /// 更新一组实体对象
        /// </summary>
        public void Update(EntityList<ESourceData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新一组实体对象
        /// </summary>
        public void Update(EntityList<ESourceData> list, int? otherConnectionStringIndex)
        {
            // One transaction covers the whole list, so a failing update undoes the earlier ones
            // and skips AcceptChange.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ESourceData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });

        }

        /// <summary>
        /// 删除指定记录，如果数据不存在返回0
        /// </summary>
        public int Delete(string gradeid, string padnameid)
        {
            return Delete(gradeid, padnameid, null);
        }

        /// <summary>
        /// 删除指定记录，如果数据不存在返回0
        /// </summary>
        public int Delete(string gradeid, string padnameid, int? otherConnectionStringIndex)
        {
            // gradeid and padnameid together are the key the DAO deletes by; its return value
            // comes back through Common unchanged.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(gradeid, padnameid);
            });
        }

        /// <summary>
        /// 删除指定记录，如果数据不存在返回0
        /// </summary>
        public int Delete(ESourceData entity)
        {
            // The entity supplies only Gradeid and Padnameid, so its other fields and its
            // EditState play no part in the delete.
            return Delete(entity.Gradeid, entity.Padnameid);
        }

        /// <summary>
        /// 删除指定记录，如果数据不存在返回0
        /// </summary>
        public int Delete(ESourceData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Gradeid, entity.Padnameid, otherConnectionStringIndex);
        }

        /// <summary>
        /// 删除一组记录
        /// </summary>
        public void Delete(EntityList<ESourceData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除一组记录
        /// </summary>
        public void Delete(EntityList<ESourceData> list, int? otherConnectionStringIndex)
        {
            // Unlike the list Insert and Update overloads, this one does not call AcceptChange on
            // the list after the deletes.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ESourceData entity in list)
                {
                    dao.Delete(entity.Gradeid, entity.Padnameid);
                }
                return 1;
            });
        }

        public void Save(ESourceData entity)
        {
            Save(entity, null);
        }

        public void Save(ESourceData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Dispatches on EditState. For example, an entity in Added is inserted, one in
                // Modified is updated, and one in Deleted is removed by Gradeid and Padnameid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Gradeid, entity.Padnameid);
                        break;
                    default:
                        // Any other state writes nothing and returns before AcceptChange, so the
                        // entity keeps its state; the empty transaction is still committed.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<ESourceData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<ESourceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ESourceData entity in list)
                {
                    // An entity whose state matches none of the three cases falls through the
                    // switch with no DAO call and is skipped.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Gradeid, entity.Padnameid);
                            break;
                    }
                }
                // DeleteList may be null. When it is present, each of its entities is deleted by
                // key after the main loop, inside the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (ESourceData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Gradeid, entity.Padnameid);
                    }
                }
                // AcceptChange on the whole list follows both loops, so it runs only if every
                // write in the list and in DeleteList succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        public EntityList<ESourceData> GetAll()
        {
            return GetAll((string)null, (string)null, null);
        }

        public EntityList<ESourceData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Example: GetAll(true, "x") becomes GetAll("x", null, null), with context used as
        /// orderBy. GetAll(false, "x") becomes GetAll(null, "x", null), with context used as
        /// sqlText.
        /// </summary>
        public EntityList<ESourceData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null, null);
            }
            else
            {
                return GetAll((string)null, context, null);
            }
        }

        public EntityList<ESourceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll((string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<ESourceData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Every GetAll overload ends here. The read runs without a transaction, and finally closes
        /// the connection after the DAO's list has been returned.
        /// </summary>
        public EntityList<ESourceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ESourceDAO dao = new ESourceDAO(data);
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
        /// whereClause is passed on unchanged; orderBy and sqlText are null, and the connection
        /// index is null.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null, null);
        }

        public EntityList<ESourceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes context the same way as the bool GetAll overloads: true makes it the order-by,
        /// false makes it the SQL text.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, null);
            }
            else
            {
                return Get(whereClause, (string)null, context, null);
            }
        }

        public EntityList<ESourceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here; it reads without a transaction and wraps any failure in a
        /// LogonException.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ESourceDAO dao = new ESourceDAO(data);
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
        /// sqlText and the connection index are both passed on as null.
        /// </summary>
        public ESourceData GetByPrimaryKey(string gradeid, string padnameid)
        {
            return GetByPrimaryKey(gradeid, padnameid, (string)null, null);
        }

        public ESourceData GetByPrimaryKey(string gradeid, string padnameid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(gradeid, padnameid, (string)null, otherConnectionStringIndex);
        }

        public ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText)
        {
            return GetByPrimaryKey(gradeid, padnameid, sqlText, null);
        }

        /// <summary>
        /// The DAO's result is returned as is; what comes back when no row matches gradeid and
        /// padnameid is decided by ESourceDAO.
        /// </summary>
        public ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ESourceDAO dao = new ESourceDAO(data);
                return dao.GetByPrimaryKey(gradeid, padnameid, sqlText);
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
    }
}
