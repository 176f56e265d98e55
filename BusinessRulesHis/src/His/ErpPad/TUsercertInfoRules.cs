using System;
using EntityDAO.His.ErpPad;
using EntityData.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessRules.His.His.ErpPad
{
    /// <summary>
    /// Class that encapsulates all data logic necessary to add/query/delete <see cref="TUsercertInfoData">TUsercertInfoData</see> objects.
    /// </summary>
    public class TUsercertInfoRules : BusinessRulesBase, IBusinessRules.His.ErpPad.ITUsercertInfoRules
    {

        //begin of method codes template
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TUsercertInfoDAO, int> func)
        {
            // Every write in this class runs through this helper: one connection, one transaction,
            // and the delegate's result is returned only after the commit succeeds.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                TUsercertInfoDAO tUsercertInfoDao = new TUsercertInfoDAO(data);
                // The delegate receives both the data access and a DAO bound to that same
                // connection, so all of its DAO calls share the one transaction opened above.
                int rtnInt = func(data, tUsercertInfoDao);
                tran.Commit();
                return rtnInt;
            }
            catch (Exception ex)
            {
                // Any failure inside the delegate rolls back everything it did, so a batch is
                // all-or-nothing. The original exception is kept as the inner exception of the
                // LogonException.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed whether the commit succeeded, the rollback ran, or the
                // rollback itself threw.
                data.Close();
            }
        }

        /// <summary>
        /// Insert entity.
        /// </summary>
        /// <returns></returns>
        /// <param name="entity">The entity to insert.</param>
        public int Insert(TUsercertInfoData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(TUsercertInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                int rtnInt = tUsercertInfoDao.Insert(entity);
                //entity接受修改，将状态置为Unchanged
                entity.AcceptChange();
                return rtnInt;
            });
        }

        /// <summary>
        /// Insert the TUsercertInfoData in the EntityList.
        /// </summary>
        /// <returns></returns>
        /// <param name="list">The list of entity to insert.</param>
        public void Insert(EntityList<TUsercertInfoData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                // Every entity is inserted, whatever its EditState. An empty list commits an empty
                // transaction and still returns normally.
                foreach (TUsercertInfoData entity in list)
                {
                    tUsercertInfoDao.Insert(entity);
                }
                //entity接受修改，将状态置为Unchanged
                list.AcceptChange();
                // The return value carries no row count; batch overloads always return 1 from the
                // delegate and discard it.
                return 1;
            });
        }

        /// <summary>
        /// Update entity.
        /// </summary>
        /// <returns></returns>
        /// <param name="entity">The entity to update.</param>
        public int Update(TUsercertInfoData entity)
        {
            return Update(entity, null);
        }

        public int Update(TUsercertInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                int rtnInt = tUsercertInfoDao.Update(entity);
                //entity接受修改，将状态置为Unchanged
                entity.AcceptChange();
                return rtnInt;
            });
        }

        /// <summary>
        /// Update the TUsercertInfoData in the EntityList.
        /// </summary>
        /// <returns></returns>
        /// <param name="list">The list of entity to update.</param>
        public void Update(EntityList<TUsercertInfoData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                // Every entity is updated, whatever its EditState. One failing row rolls back the
                // updates already made to earlier rows.
                foreach (TUsercertInfoData entity in list)
                {
                    tUsercertInfoDao.Update(entity);
                }
                //entity接受修改，将状态置为Unchanged
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Delete entity based on primary key.
        /// </summary>
        /// <returns></returns>
        /// <param name="certsn">Original CERTSN. Primary Key.</param>
        public int Delete(string certsn)
        {
            return Delete(certsn, null);
        }

        public int Delete(string certsn, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                // The DAO's result is returned as-is, so a key that matches no row is not treated
                // as an error here.
                return tUsercertInfoDao.Delete(certsn);
            });
        }

        /// <summary>
        /// Delete entity.
        /// </summary>
        /// <returns></returns>
        /// <param name="entity">The entity to delete.</param>
        public int Delete(TUsercertInfoData entity)
        {
            // Null for the connection index is passed by way of the string overload, so the entity
            // and key forms hit the same connection.
            return Delete(entity.Certsn);
        }

        public int Delete(TUsercertInfoData entity, int? otherConnectionStringIndex)
        {
            int rel = Delete(entity.Certsn, otherConnectionStringIndex);
            return rel;
        }

        /// <summary>
        /// Delete the TUsercertInfoData in the EntityList.
        /// </summary>
        /// <returns></returns>
        /// <param name="list">The list of entity to delete.</param>
        public void Delete(EntityList<TUsercertInfoData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                foreach (TUsercertInfoData entity in list)
                {
                    // Only Certsn is used, so any other fields on the entity have no effect on
                    // which row is deleted.
                    tUsercertInfoDao.Delete(entity.Certsn);
                }
                return 1;
            });
        }

        /// <summary>
        /// Insert if not exist, otherwise update. 
        /// </summary>
        /// <param name="entity">The entity to save.</param>
        public void Save(TUsercertInfoData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Insert if not exist, otherwise update. 
        /// </summary>
        /// <param name="entity">The entity to save.</param>
        public void Save(TUsercertInfoData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                // A single entity is dispatched on EditState. Unchanged, or any other state,
                // returns before AcceptChange, so nothing is written and the state is left as it
                // was.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        tUsercertInfoDao.Update(entity);
                        break;
                    case EntityState.Added:
                        tUsercertInfoDao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        tUsercertInfoDao.Delete(entity.Certsn);
                        break;
                    default:
                        return 1;
                }
                //entity接受修改，将状态置为Unchanged
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Insert if not exist, otherwise update the TUsercertInfoData in the EntityList. 
        /// </summary>
        /// <param name="list">The list of entity to save.</param>
        public void Save(EntityList<TUsercertInfoData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Insert if not exist, otherwise update the TUsercertInfoData in the EntityList. 
        /// </summary>
        /// <param name="list">The list of entity to save.</param>
        public void Save(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, tUsercertInfoDao) =>
            {
                // States not listed in the switch fall out of it and are skipped, just like
                // Unchanged.
                foreach (TUsercertInfoData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            // continue here moves on to the next entity in the foreach, not past
                            // the switch. Every case ends this way, so no case falls through.
                            continue;
                        case EntityState.Modified:
                            tUsercertInfoDao.Update(entity);
                            continue;
                        case EntityState.Added:
                            tUsercertInfoDao.Insert(entity);
                            continue;
                        case EntityState.Deleted:
                            tUsercertInfoDao.Delete(entity.Certsn);
                            continue;
                    }
                }
                // DeleteList is checked for null because a list with no removed items may not have
                // one. Its entries are deleted by key after the pass over the live items, still
                // inside the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (TUsercertInfoData entity in list.DeleteList)
                    {
                        tUsercertInfoDao.Delete(entity.Certsn);
                    }
                }
                //entity接受修改，将状态置为Unchanged
                list.AcceptChange();
                return 1;
            });
        }
        //end of method codes template

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll()
        {
            return GetAll(null, null, null);
        }

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is true, context is used as the ORDER BY text. When it is false,
            // context is passed as sqlText instead.
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Gets all TUsercertInfoData data.
        /// </summary>
        /// <returns>All entities of the TUsercertInfoData in the database.</returns>
        public EntityList<TUsercertInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection but no transaction. Failures are wrapped in the same
            // LogonException type the writes use.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TUsercertInfoDAO tUsercertInfoDao = new TUsercertInfoDAO(data);
                return tUsercertInfoDao.GetAll(orderBy, sqlText);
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
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll: isOrderBy decides whether context becomes orderBy or sqlText.
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Gets all entities of the TUsercertInfoData by a WHERE clause.
        /// </summary>
        /// <param name="whereClause">WHERE clause.</param>
        /// <returns>The list of all entities of the specified where clause.</returns>
        public EntityList<TUsercertInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The WHERE clause string goes straight to the DAO, so how it is built is up to the
            // caller.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TUsercertInfoDAO tUsercertInfoDao = new TUsercertInfoDAO(data);
                return tUsercertInfoDao.Get(whereClause, orderBy, sqlText);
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
        /// Gets the TUsercertInfoData object by primary key.
        /// </summary>
        /// <param name="certsn">Original CERTSN. Primary Key.</param>
        /// <returns>The TUsercertInfoData object.</returns>
#pragma warning disable 1591

        //begin of method codes template

        public TUsercertInfoData GetByPrimaryKey(string certsn)
        {
            return this.GetByPrimaryKey(certsn, null, null);
        }

        public TUsercertInfoData GetByPrimaryKey(string certsn, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(certsn, null, otherConnectionStringIndex);
        }

        public TUsercertInfoData GetByPrimaryKey(string certsn, string sqlText)
        {
            return this.GetByPrimaryKey(certsn, sqlText, null);
        }

        public TUsercertInfoData GetByPrimaryKey(string certsn, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TUsercertInfoDAO tUsercertInfoDao = new TUsercertInfoDAO(data);

                // A null sqlText is passed on to the DAO unchanged; what it means is left to the
                // DAO.
                return tUsercertInfoDao.GetByPrimaryKey(certsn, sqlText);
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
        //end of method codes template

#pragma warning restore 1591

        #region GetCertInfo
        /// <summary>
        /// 获取客户端数字证书登录信息
        /// </summary>
        /// <returns>数字证书登录信息</returns>
        public System.Data.DataSet GetCertInfo()
        {
            // This uses the factory's default data access rather than the connection-index lookup,
            // so it cannot be pointed at another connection string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TUsercertInfoDAO tUsercertInfoDAO = new TUsercertInfoDAO(data);
                return tUsercertInfoDAO.GetCertInfo();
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
