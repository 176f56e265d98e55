/*
 * Provides create, update, delete and read operations for YBMedicaretypeData records by wrapping
 * YBMedicaretypeDAO in connection and transaction handling. Every write overload funnels through
 * Common, which opens a data access for the chosen connection index, starts a SingleTransaction,
 * runs the supplied work with a DAO bound to that same connection, then commits or rolls back.
 * Read overloads open a connection without a transaction and close it in a finally block.
 * Overloads without an index pass null as the connection index. Every failure reaches the caller
 * as a LogonException that carries the original exception as its inner exception.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using IBusinessRules.His.Medicare;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;
using System.Data;
using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Medicare
{
    public class YBMedicaretypeRules : BusinessRulesBase, IYBMedicaretypeRules
    {
        /// <summary>
        /// Runs func inside one transaction on one connection and returns its result. Commit is
        /// inside the try, so a failing commit also triggers Rollback. The finally block closes the
        /// connection on both success and failure.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMedicaretypeDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            // The transaction is created only after Open, because it is bound to the already
            // opened data access.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                YBMedicaretypeDAO dao = new YBMedicaretypeDAO(data);
                // The lambda gets the same data access as the transaction, so every DAO call it
                // makes is part of this single commit or rollback.
                int result = func(data, dao);

                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Every exception type is rethrown as LogonException with the original message and
                // the original exception kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region write data
        public int Insert(YBMedicaretypeData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(YBMedicaretypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The key comes from a serial number read through the same data access. It is
                // left-padded with zeros to ten characters, so "123" becomes "0000000123". PadLeft
                // never shortens a string, so a serial longer than ten characters is kept
                // unchanged.
                string result = MaxSerialNo.GetMaxSerialNo(data, "YB_MEDICARETYPE");
                result = result.PadLeft(10, '0');
                entity.Lid = result;

                int returnValue = dao.Insert(entity);
                // AcceptChange runs only after dao.Insert returns without throwing, so the entity
                // stays in its changed state if the insert fails.
                entity.AcceptChange();
                return returnValue;
            });
        }


        public void Insert(EntityList<YBMedicaretypeData> list)
        {
            this.Insert(list, null);
        }

        public void Insert(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Unlike the single-entity Insert, no serial number is assigned here, so each
                // entity must already carry its Lid. All rows share one transaction, so one
                // failing insert rolls back the whole list.
                foreach (YBMedicaretypeData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();
                // Returns 1 regardless of how many rows were affected. The list overloads return
                // void, so this value is discarded.
                return 1;
            });
        }


        public int Update(YBMedicaretypeData entity)
        {
            return this.Update(entity, null);
        }

        public int Update(YBMedicaretypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns whatever row count dao.Update reports. The entity's change state is
                // reset only after the update succeeds.
                int returnValue = dao.Update(entity);
                entity.AcceptChange();
                return returnValue;
            });
        }

        public void Update(EntityList<YBMedicaretypeData> list)
        {
            this.Update(list, null);
        }

        public void Update(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in one transaction. AcceptChange is called once on the whole
            // list after all updates succeed.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMedicaretypeData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }


        public int Delete(string lid)
        {
            return this.Delete(lid, null);
        }

        public int Delete(string lid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's result directly. The entity-based overloads below delegate to
                // this method.
                return dao.Delete(lid);
            });
        }

        public int Delete(YBMedicaretypeData entity)
        {
            // Reads entity.Lid before any connection is opened, so a null entity throws
            // NullReferenceException outside Common and is not wrapped in LogonException.
            return this.Delete(entity.Lid);
        }

        public int Delete(YBMedicaretypeData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.Lid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<YBMedicaretypeData> list)
        {
            this.Delete(list, null);
        }

        public void Delete(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex)
        {
            // Deletes by each entity's Lid in one transaction. Unlike Insert and Update for lists,
            // this does not call AcceptChange on the list.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMedicaretypeData entity in list)
                {
                    dao.Delete(entity.Lid);
                }
                return 1;
            });
        }

        public void Save(YBMedicaretypeData entity)
        {
            this.Save(entity, null);
        }

        public void Save(YBMedicaretypeData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {

                // Chooses the DAO call from EditState. Any other state returns early, which skips
                // AcceptChange and commits a transaction with no work in it.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        // The entity is inserted with whatever Lid it already has; no serial
                        // number is generated on this path.
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Lid);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<YBMedicaretypeData> list)
        {
            this.Save(list, null);
        }

        public void Save(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex)
        {
            // First applies each entity's own pending change, then deletes the entities recorded
            // in DeleteList. Everything happens in one transaction, and AcceptChange on the list
            // runs only after all of it succeeds.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMedicaretypeData entity in list)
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
                            dao.Delete(entity.Lid);
                            break;
                    }
                }

                // DeleteList may be null, so this guard is required before iterating it.
                if (list.DeleteList != null)
                {
                    foreach (YBMedicaretypeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Lid);
                    }
                }
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region read data

        public EntityList<YBMedicaretypeData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        public EntityList<YBMedicaretypeData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<YBMedicaretypeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which parameter receives context. For example, GetAll(true, "NAME")
            // calls GetAll("NAME", null, null), while GetAll(false, "NAME") calls GetAll(null,
            // "NAME", null).
            if (isOrderBy)
                return this.GetAll(context, null, null);
            else
                return this.GetAll(null, context, null);
        }

        public EntityList<YBMedicaretypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, but the given connection index is passed
            // through.
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMedicaretypeData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads without starting a transaction. The return inside try still runs the finally
        /// block, so the connection is closed before the list reaches the caller.
        /// </summary>
        public EntityList<YBMedicaretypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                YBMedicaretypeDAO dao = new YBMedicaretypeDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, but there is no
                // transaction to roll back.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<YBMedicaretypeData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<YBMedicaretypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same flag routing as GetAll: true sends context as orderBy, and false sends it as
            // sqlText.
            if (isOrderBy)
                return this.Get(whereClause, context, null, null);
            else
                return this.Get(whereClause, null, context, null);
        }

        public EntityList<YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText are passed to the DAO unchanged. This method does not
        /// check or alter them.
        /// </summary>
        public EntityList<YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                YBMedicaretypeDAO dao = new YBMedicaretypeDAO(data);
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
        /// Passes null for both sqlText and the connection index.
        /// </summary>
        public YBMedicaretypeData GetByPrimaryKey(string lid)
        {
            return this.GetByPrimaryKey(lid, null, null);
        }

        public YBMedicaretypeData GetByPrimaryKey(string lid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(lid, null, otherConnectionStringIndex);
        }

        public YBMedicaretypeData GetByPrimaryKey(string lid, string sqlText)
        {
            return this.GetByPrimaryKey(lid, sqlText, null);
        }


        /// <summary>
        /// Looks up one record by its Lid on a connection that is opened and closed for this call
        /// only.
        /// </summary>
        public YBMedicaretypeData GetByPrimaryKey(string lid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                YBMedicaretypeDAO dao = new YBMedicaretypeDAO(data);
                // Returns the DAO's result as is, without any further checks.
                return dao.GetByPrimaryKey(lid, sqlText);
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
