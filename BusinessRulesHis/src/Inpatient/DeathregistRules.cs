/*
 * Business-rule layer for death-registration records (DeathregistData) that hands all database
 * work to DeathregistDAO. Every insert, update, delete and save path goes through the private
 * Common helper. Common opens a connection, wraps the supplied delegate in one SingleTransaction,
 * commits on success, and on any exception rolls back and rethrows it as a LogonException. The
 * GetAll, Get and GetByPrimaryKey reads open and close their own connection without a transaction,
 * and wrap failures the same way. Each public method has an overload taking a nullable
 * connection-string index, and the shorter form passes null.
 */
using System;
using System.Data;
using ExceptionPro = Sylatro.ExceptionManagement;
using Sylatro.Data;

using SystemFramework.NewCommon;
namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 表 DeathregistData 的业务逻辑
    /// </summary>
    public class DeathregistRules : BusinessRulesBase, IBusinessRules.His.Inpatient.IDeathregistRules
    {
        #region Insert
        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>返回插入成功数</returns>
        public int Insert(EntityData.His.Inpatient.DeathregistData entity)
        {
            // The null index is forwarded through Common to GetDataAccessByConnectionStringIndex,
            // which picks the connection.
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <paramref name="otherConnectionStringIndex"/>
        /// <returns>返回插入成功数</returns>
        public int Insert(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO result is returned unchanged to the caller as the inserted-row count.
                var returnValue = dao.Insert(entity);

                // Reached only if dao.Insert did not throw, and it runs before Common commits the
                // transaction.
                entity.AcceptChange();

                return returnValue;
            });


        }


        #endregion

        #region Insert(EntityList)
        /// <summary>
        /// 插入多条数据
        /// </summary>
        public void Insert(EntityList<EntityData.His.Inpatient.DeathregistData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// All entities are inserted inside one transaction. If, for example, the second of three
        /// inserts throws, Common rolls back the first one as well and the list's change state is
        /// left untouched.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var e in list)
                {
                    dao.Insert(e);


                }

                // Runs only after every insert succeeded, so the whole list is marked unchanged
                // together.
                list.AcceptChange();
                // The constant 1 only satisfies Common's int delegate, because this method returns
                // void.
                return 1;
            });
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="entity">实体类</param>
        public int Update(EntityData.His.Inpatient.DeathregistData entity)
        {
            return Update(entity, null);
        }

        public int Update(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex)
        {
            // Follows the same transaction pattern as the single Insert, with the DAO's update
            // count as the result.
            return Common(otherConnectionStringIndex, (data, dao) =>
             {
                 var returnValue = dao.Update(entity);

                 entity.AcceptChange();

                 return returnValue;
             });
        }

        #endregion

        #region Update(EntityList)
        /// <summary>
        /// 更新多条数据
        /// </summary>
        public void Update(EntityList<EntityData.His.Inpatient.DeathregistData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 // Each entity is updated by the DAO in list order, and any failure aborts and
                 // rolls back the whole batch.
                 foreach (var e in list)
                 {
                     dao.Update(e);


                 }

                 list.AcceptChange();
                 return 1;
             });
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="inhosid">条件值</param>
        public int Delete(string inhosid)
        {
            return Delete(inhosid, null);
        }

        /// <summary>
        /// Deletes by the inhosid key alone inside a transaction and returns the DAO's count.
        /// </summary>
        public int Delete(string inhosid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int returnValue = dao.Delete(inhosid);
                return returnValue;
            });
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(EntityData.His.Inpatient.DeathregistData entity)
        {
            // Only the entity's Inhosid is used, so its other field values have no effect on which
            // row is removed.
            return Delete(entity.Inhosid);
        }

        public int Delete(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex)
        {
            var returnValue = Delete(entity.Inhosid, otherConnectionStringIndex);
            return returnValue;

        }

        #endregion

        #region Delete(EntityList)
        /// <summary>
        /// 删除多条数据
        /// </summary>
        public void Delete(EntityList<EntityData.His.Inpatient.DeathregistData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// Every row is deleted in one transaction, keyed by each entity's Inhosid.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var e in list)
                {
                    dao.Delete(e.Inhosid);


                }

                // AcceptChange is not called here, so the entities keep whatever edit state they
                // had before.
                return 1;
            });
        }
        #endregion

        #region Save(EntityData.His.Inpatient.DeathregistData)
        public void Save(EntityData.His.Inpatient.DeathregistData entity)
        {
            Save(entity, null);
        }

        public void Save(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from the entity's EditState. Modified becomes an update,
                // Added an insert, and Deleted a delete by Inhosid.
                switch (entity.EditState)
                {
                    case EntityState.Modified: dao.Update(entity); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    case EntityState.Deleted: dao.Delete(entity.Inhosid); break;
                    // Any other state returns early, so AcceptChange is skipped and Common commits
                    // a transaction that did no work.
                    default: return 1;
                }
                // Runs only after the chosen DAO call succeeded, clearing the entity's edit state.
                entity.AcceptChange();
                return 1;
            });
        }
        #endregion
        #region Save(EntityList<EntityData.His.Inpatient.DeathregistData>)
        public void Save(EntityList<EntityData.His.Inpatient.DeathregistData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex)
        {
            // Applies each entity's pending change, then the entities held in DeleteList, all
            // within one transaction.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified: dao.Update(entity); break;
                        case EntityState.Added: dao.Insert(entity); break;
                        case EntityState.Deleted: dao.Delete(entity.Inhosid); break;
                        // Entities in any other state are skipped rather than ending the loop.
                        default: break;
                    }


                }
                // DeleteList is a separate collection from the entities iterated above, so it gets
                // its own pass, guarded because it may be null.
                if (list.DeleteList != null)
                    foreach (EntityData.His.Inpatient.DeathregistData entity in list.DeleteList)
                    {

                        dao.Delete(entity.Inhosid);

                    }

                // Marks the whole list unchanged only after every DAO call in both passes has
                // succeeded.
                list.AcceptChange();
                return 1;
            });
        }


        #endregion
        #region GetAll
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// The flag decides which slot receives context. For example, GetAll(true, "x") calls
        /// GetAll("x", null, null) with x as orderBy, while GetAll(false, "x") calls GetAll(null,
        /// "x", null) with x as sqlText.
        /// </summary>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy,string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null,otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context,otherConnectionStringIndex);
            }
        }
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This read path uses no transaction, only an open connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.DeathregistDAO dao = new EntityDAO.His.Inpatient.DeathregistDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Any failure from the DAO is rethrown as a LogonException carrying the original
                // message, with the original exception as its inner exception.
                throw new ExceptionPro.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed on both the success path and the failure path.
                data.Close();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// 返回列表
        /// 根据指定的Where条件返回名列表
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <remarks>返回列表</remarks>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause)
        {
            return Get(whereClause, null, null,null);
        }

        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Uses the same flag rule as GetAll. When true, context goes to orderBy; when false, it
        /// goes to sqlText, and the whereClause is passed through either way.
        /// </summary>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null,null);
            }
            else
            {
                return Get(whereClause, null, context,null);
            }
        }
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Follows the same open, try, wrap and close sequence as GetAll(string, string, int?).
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.DeathregistDAO dao = new EntityDAO.His.Inpatient.DeathregistDAO(data);
                // The where clause, order, and SQL text are all forwarded unchanged to the DAO.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new ExceptionPro.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid)
        {
            return GetByPrimaryKey(inhosid, null, null);
        }

        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(inhosid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The second argument here is SQL text, not a connection index.
        /// </summary>
        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, string sqlText)
        {
           return GetByPrimaryKey(inhosid, sqlText, null);
        }
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, string sqlText, int? otherConnectionStringIndex)
        { 
            // Opens a connection without a transaction, and whatever entity the DAO returns for
            // the key is passed straight back.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.DeathregistDAO dao = new EntityDAO.His.Inpatient.DeathregistDAO(data);
                return dao.GetByPrimaryKey(inhosid, sqlText);
            }
            catch (Exception ex)
            {
                throw new ExceptionPro.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.Inpatient.DeathregistDAO, int> func)
        /// <summary>
        /// This shared write wrapper gives every write path one connection and one transaction, and
        /// returns whatever int the delegate produces.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.Inpatient.DeathregistDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection must be open before SingleTransaction is created and begun on it.
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {

                // The DAO is built on the same IDataAccess as the transaction, so its statements
                // run inside that transaction.
                EntityDAO.His.Inpatient.DeathregistDAO dao = new EntityDAO.His.Inpatient.DeathregistDAO(data);


                // The delegate receives both the data access and the DAO. The callers in this
                // class use only the DAO.
                var returnValue = func(data, dao);


                // Commit happens only after the delegate returns normally, so any entity marking
                // the delegate did has already happened by this point.
                trans.Commit();
                return returnValue;


            }
            catch (Exception ex)
            {
                // A rollback undoes every statement the delegate ran before the exception, and the
                // exception is then rethrown as a LogonException.
                trans.Rollback();
                throw new ExceptionPro.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection after either a commit or a rollback.
                data.Close();
            }
        }
        #endregion
    }
}
