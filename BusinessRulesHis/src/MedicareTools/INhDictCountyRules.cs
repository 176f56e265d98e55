/*
 * Business rules for INhDictCountyData entities that hand the SQL work to INhDictCountyDAO. Every
 * write path, single or list, goes through the private Common helper. Common gets a data access
 * object for the optional connection string index and runs the given lambda inside one
 * SingleTransaction. It then commits, or on any exception rolls back and rethrows as
 * LogonException, and it closes the connection in every case. Reads open and close their own
 * connection without a transaction, and overloads without an index pass null through. After a
 * successful write, entity change tracking is reset with AcceptChange, except in the Delete
 * overloads.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.MedicareTools;
using SystemFramework.NewCommon;
using EntityDAO.His.MedicareTools;
using EntityDAO.His.Common;
using EntityData.His.MedicareTools;

namespace BusinessRules.His.MedicareTools
{
    /// <summary>
    /// Description:行政区划规则 
    /// </summary>
    public class INhDictCountyRules : BusinessRulesBase, IINhDictCountyRules
    {
        #region Insert
        public int Insert(INhDictCountyData entity)
        {
            // A null index is passed on, so GetDataAccessByConnectionStringIndex picks the
            // connection for that case.
            return Insert(entity, null);
        }

        public int Insert(INhDictCountyData entity, int? otherConnectionStringIndex)
        {
            // AcceptChange runs only after dao.Insert returns, so a throwing insert leaves the
            // entity's edit state untouched; the DAO's int result is passed back through Common.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }
        #endregion

        #region InsertList
        public void Insert(EntityList<INhDictCountyData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so one failing insert rolls back the
            // earlier ones, and list.AcceptChange is reached only if every insert succeeded; the 1
            // only satisfies Common's int return type and is discarded.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictCountyData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1; 
            });
        }
        #endregion

        #region Update
        public int Update(INhDictCountyData entity)
        {
            return Update(entity, null);
        }

        public int Update(INhDictCountyData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single Insert: the DAO's result is returned, and AcceptChange
            // runs only after the update succeeds.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            }); 
        }
        #endregion

        #region UpdateList
        public void Update(EntityList<INhDictCountyData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
        {
            // Calls Update for every entity regardless of its EditState, all in one transaction;
            // per-entity results are ignored.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictCountyData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete
        public int Delete(string countyid)
        {
            return Delete(countyid, null);
        }

        public int Delete(string countyid, int? otherConnectionStringIndex)
        {
            // Deletes by key alone, with no entity involved, so there is no change tracking to
            // reset.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(countyid);
            }); 
        }
        public int Delete(INhDictCountyData entity)
        {
            // Reads only CountyID from the entity and uses the null-index overload.
            return Delete(entity.CountyID);
        }

        public int Delete(INhDictCountyData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.CountyID, otherConnectionStringIndex);
            return result;
        }
        #endregion

        #region DeleteList
        public void Delete(EntityList<INhDictCountyData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
        {
            // Each CountyID is deleted in one shared transaction; unlike the list Insert and
            // Update, list.AcceptChange is not called, so the list's tracked state is left as it
            // was.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhDictCountyData entity in list)
                {
                    dao.Delete(entity.CountyID);
                }
                return 1;
            });
        }
        #endregion

        #region Save 自行判断调用Insert Update Delete
        public void Save(INhDictCountyData entity)
        {
            Save(entity, null);
        }

        public void Save(INhDictCountyData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Picks the DAO call from EditState, so a Modified entity is updated; any other
                // state returns 1 at once without touching the database or calling AcceptChange.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.CountyID);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            }); 
        }
        #endregion

        #region SaveList
        public void Save(EntityList<INhDictCountyData> list)
        {
            Save(list, null);
        }
        
        public void Save(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is dispatched on its own EditState, as in the single Save, but
                // states that need no action are skipped and the loop moves on.
                foreach (INhDictCountyData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.CountyID);
                            break;
                        default:
                            break;
                    }
                }
                // Entities held in DeleteList are deleted by CountyID after the loop, in the same
                // transaction; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (INhDictCountyData entity in list.DeleteList)
                    {
                        dao.Delete(entity.CountyID);
                    }
                }
                // Tracking is reset once for the whole list, only after all inserts, updates and
                // deletes have succeeded.
                list.AcceptChange();
                return 1;
            });    
        }
        #endregion

        #region GetAll
        public EntityList<INhDictCountyData> GetAll()
        {
           return GetAll(null, null, null);
        }

        public EntityList<INhDictCountyData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is true the context becomes orderBy; otherwise it is passed as
            // sqlText, e.g. GetAll(false, "x") calls GetAll(null, "x", null).
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }

        public EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; the connection is closed in finally even after the DAO
            // result has been returned.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                INhDictCountyDAO dao = new INhDictCountyDAO(dataAccess);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region Get
        public EntityList<INhDictCountyData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same context mapping as GetAll, with whereClause always passed first and
            // unchanged.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText are handed to the DAO unchanged.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                INhDictCountyDAO dao = new INhDictCountyDAO(dataAccess);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey
        public INhDictCountyData GetByPrimaryKey(string countyid)
        {
            return GetByPrimaryKey(countyid, null, null);
        }

        public INhDictCountyData GetByPrimaryKey(string countyid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(countyid, null, otherConnectionStringIndex);
        }

        public INhDictCountyData GetByPrimaryKey(string countyid, string sqlText)
        {
            return GetByPrimaryKey(countyid, sqlText, null);
        }

        public INhDictCountyData GetByPrimaryKey(string countyid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                INhDictCountyDAO dao = new INhDictCountyDAO(dataAccess);
                // Passes the key and the optional sqlText to the DAO and returns its result as is.
                return dao.GetByPrimaryKey(countyid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region GetMaxSerialNo
        public string GetMaxSerialNo()
        {
           // Always uses the connection for a null index, since this method takes no index
           // parameter, and reads the serial number without a transaction.
           IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(null);
           dataAccess.Open();
           try
           {
               // The table name is the only argument that selects which serial number MaxSerialNo
               // returns.
               return MaxSerialNo.GetMaxSerialNo(dataAccess, "I_NH_Dict_County");
           }
           catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
           finally
           {
               dataAccess.Close();
           }
        }
        #endregion

        /// <summary>
        /// The lambda receives the opened data access object and a DAO bound to it, both inside the
        /// transaction begun here, and Common returns the lambda's int after Commit; a throw from
        /// the lambda or from Commit leads to Rollback and a LogonException, and Close runs in
        /// every case.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, INhDictCountyDAO, int> func)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction cmdTran = new SingleTransaction(dataAccess);
            cmdTran.Begin();
            try
            {
                INhDictCountyDAO dao = new INhDictCountyDAO(dataAccess);
                int result = func(dataAccess, dao);
                cmdTran.Commit();
                return result;
            }
            catch (Exception e)
            {
                // Rollback precedes the rethrow, so the transaction is ended before finally closes
                // the connection.
                cmdTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
