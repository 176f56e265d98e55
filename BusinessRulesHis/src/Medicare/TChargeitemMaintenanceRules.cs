/*
 * Maintains charge item maintenance records through TChargeitemMaintenanceDAO; every public method
 * ends up either in the private Common helper or in one of three read methods. Each overload
 * without a connection index forwards null, and the base class's
 * GetDataAccessByConnectionStringIndex turns the index into the data access to use. Writes go
 * through Common, which opens the access, runs the supplied lambda inside a SingleTransaction,
 * commits and closes. After their DAO calls, most writes call AcceptChange on the entity or list.
 * Reads open the access without a transaction and return the DAO's result.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using IBusinessRules.His.Medicare;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class TChargeitemMaintenanceRules : BusinessRulesBase,ITChargeitemMaintenanceRules
    {
        /// <summary>
        /// Runs one unit of work inside a transaction. func receives the open access and a DAO
        /// bound to it, and its return value is passed back only after Commit succeeds. Any
        /// exception from func or Commit triggers Rollback and is rethrown as a LogonException, and
        /// the access is closed in every case. A null index is handed to
        /// GetDataAccessByConnectionStringIndex as is.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TChargeitemMaintenanceDAO, int> func)
        {
            IDataAccess currentAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            currentAccess.Open();
            SingleTransaction trans = new SingleTransaction(currentAccess);
            trans.Begin();
            try
            {
                TChargeitemMaintenanceDAO dao = new TChargeitemMaintenanceDAO(currentAccess);
                // The lambda's first parameter is the same access the DAO uses; none of the
                // lambdas in this class read it, and they work only through dao.
                int result = func(currentAccess, dao);
                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
        #region ?????
        /// <summary>
        /// ???
        /// </summary>
        /// <param name="entity">?????</param>
        /// <returns>??????-1?????0?????1??</returns>
        public int Insert(TChargeitemMaintenanceData entity)
        {
            // Passes null as the connection index; every overload below that lacks an index does
            // the same.
            return Insert(entity, null);
        }
        /// <summary>
        /// ???
        /// </summary>
        /// <param name="entity">?????</param>
        /// <returns>??????-1?????0?????1??</returns>
        public int Insert(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value is passed through unchanged as this method's result.
                int result = dao.Insert(entity);
                ((EntityBase)entity).AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<TChargeitemMaintenanceData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// ???
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex)
        {
            // All inserts share one transaction, so a failure on any entity rolls back those
            // already inserted in this call; the per-entity DAO results are not checked.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TChargeitemMaintenanceData entity in list)
                {
                    dao.Insert(entity);
                }
                // Called once for the whole list after every insert, rather than once per entity.
                list.AcceptChange();
                // The constant 1 is discarded by this void method; it only satisfies Common's Func
                // signature.
                return 1;
            });
        }
        #endregion

        #region ????
        /// <summary>
        /// ????
        /// </summary>
        /// <param name="entity">?????</param>
        /// <returns>??????-1?????0?????1??</returns>
        public int Update(TChargeitemMaintenanceData entity)
        {
            return Update(entity, null);
        }
        public int Update(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                ((EntityBase)entity).AcceptChange();
                return result;
            }); 
        }
        /// <summary>
        /// ??????????
        /// </summary>
        /// <param name="entity">?????</param>
        /// <param name="strid"></param>
        /// <returns></returns>
        public int UpdateOne(TChargeitemMaintenanceData entity, string strid)
        {
            return UpdateOne(entity, strid, null);
        }
        /// <summary>
        /// Passes strid to the DAO's UpdateOne together with the entity; what strid selects is
        /// decided by the DAO.
        /// </summary>
        public int UpdateOne(TChargeitemMaintenanceData entity, string strid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.UpdateOne(entity, strid);
                ((EntityBase)entity).AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<TChargeitemMaintenanceData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// ???
        /// </summary>
        /// <param name="list">???</param>
        public void Update(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex)
        {
            // As with the list insert, every update shares one transaction and the DAO results are
            // ignored.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TChargeitemMaintenanceData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        } 
        #endregion

        #region ????
        /// <summary>
        /// ????
        /// </summary>
        /// <param name="chargeitemid">chargeitemid</param>
        /// <returns>??????-1?????0?????1??</returns>
        public int Delete(string chargeitemid)
        {
            return Delete(chargeitemid, null);
        }
        public int Delete(string chargeitemid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // No AcceptChange is called here, since only the key string is known.
                return dao.Delete(chargeitemid);
            });
        }

        /// <summary>
        /// ????
        /// </summary>
        /// <param name="entity">chargeitemid???</param>
        /// <returns>??????-1?????0?????1??</returns>
        public int Delete(TChargeitemMaintenanceData entity)
        {
            // Only Chargeitemid is used, and AcceptChange is not called on the entity.
            return Delete(entity.Chargeitemid);
        }
        public int Delete(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Chargeitemid,otherConnectionStringIndex);
            return result;
        }
        /// <summary>
        /// ????
        /// </summary>
        /// <param name="list">????</param>
        public void Delete(EntityList<TChargeitemMaintenanceData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex)
        {
            // Deletes by Chargeitemid for each entity in one transaction; the list is not accepted
            // afterwards.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TChargeitemMaintenanceData entity in list)
                {
                    dao.Delete(entity.Chargeitemid);
                }
                return 1;
            });
        }
        #endregion

        #region ????
        public void Save(TChargeitemMaintenanceData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// ???????
        /// </summary>
        /// <param name="entity"></param>
        public void Save(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from EditState: Modified updates, Added inserts, and
                // Deleted deletes by Chargeitemid. For example, an entity in the Added state is
                // inserted and then accepted. Any other state returns 1 straight away, skipping
                // both the write and AcceptChange.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Chargeitemid);
                        break;
                    default:
                        return 1;
                }
                ((EntityBase)entity).AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// ??????
        /// </summary>
        /// <param name="list">??????x???????</param>
        public void Save(EntityList<TChargeitemMaintenanceData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TChargeitemMaintenanceData entity in list)
                {
                    // Same dispatch as the single-entity Save, except that an entity in any other
                    // state is skipped inside the loop rather than ending the method.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Chargeitemid);
                            break;
                    }
                }
                // DeleteList is checked for null before use; each entity in it is deleted by
                // Chargeitemid in the same transaction as the loop above.
                if (list.DeleteList != null)
                {
                    foreach (TChargeitemMaintenanceData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Chargeitemid);
                    }
                }
                // The list is accepted only after both loops succeed; if any DAO call throws,
                // Common rolls back and this line is never reached.
                list.AcceptChange();
                return 1;
            });
        } 
        #endregion

        #region ????
        public EntityList<TChargeitemMaintenanceData> GetAll()
        {
            // The two nulls bind to the (string orderBy, string sqlText) overload, since null
            // cannot convert to the bool of the other two-argument overload.
            return GetAll(null, null);
        }
        public EntityList<TChargeitemMaintenanceData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        public EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context)
        {
            // The bool picks which slot context fills: true makes it the orderBy argument, false
            // makes it sqlText. For example, GetAll(true, "x") becomes GetAll("x", null) and
            // GetAll(false, "x") becomes GetAll(null, "x").
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }
        public EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads run without a transaction; the access is opened here and closed in the finally
            // after the DAO's list has been returned.
            IDataAccess currentAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            currentAccess.Open();
            try
            {
                TChargeitemMaintenanceDAO dao = new TChargeitemMaintenanceDAO(currentAccess);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// ??????????
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll, isOrderBy decides whether context is passed as orderBy or as sqlText,
            // and whereClause is always forwarded first.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess currentAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            currentAccess.Open();
            try
            {
                TChargeitemMaintenanceDAO dao = new TChargeitemMaintenanceDAO(currentAccess);
                // whereClause, orderBy and sqlText go to the DAO as given; how they are combined
                // into a query is up to the DAO.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid)
        {
            return GetByPrimaryKey(chargeitemid, null, null);
        }
        /// <summary>
        /// Passing null as sqlText selects the four-argument overload. A caller writing
        /// GetByPrimaryKey(id, null) would match both the string and int? overloads and fail to
        /// compile.
        /// </summary>
        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(chargeitemid, null, otherConnectionStringIndex);
        }
        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, string sqlText)
        {
            return GetByPrimaryKey(chargeitemid, sqlText, null);
        }
        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess currentAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            currentAccess.Open();
            try
            {
                TChargeitemMaintenanceDAO dao = new TChargeitemMaintenanceDAO(currentAccess);
                // chargeitemid and sqlText go straight to the DAO, which supplies the single
                // entity returned to the caller.
                return dao.GetByPrimaryKey(chargeitemid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
        #endregion
    }
}
