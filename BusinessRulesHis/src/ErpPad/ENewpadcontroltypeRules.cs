/*
 * Business-layer operations on ENewpadcontroltype records, each routed through
 * ENewpadcontroltypeDAO on a connection chosen by an optional connection-string index. Every write
 * goes through Common, which opens the connection, runs the work in a SingleTransaction, commits
 * on success and rolls back on any exception before rethrowing it as LogonException. Inserts take
 * a new key from EMaxValueDAO.GetMaxNo, left-padded to ten characters. Writes that succeed call
 * AcceptChange on the entity or list. Reads open a connection without a transaction and close it
 * in finally. Most public methods come in pairs, where the form without an index passes null.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using IBusinessRules.His.ErpPad;
using SystemFramework.NewCommon;

 
namespace BusinessRules.His.ErpPad
{
    public class ENewpadcontroltypeRules : BusinessRulesBase,IBusinessRules.His.ErpPad.IENewpadcontroltypeRules
    {
        /// <summary>
        /// Shared write path. The delegate receives the open connection and a DAO bound to it, and
        /// its int result becomes the return value. Commit runs only after the delegate returns; an
        /// exception from the delegate, the DAO or Commit triggers Rollback and is rethrown as
        /// LogonException with the original as inner exception. Open and Begin run before the try,
        /// so a failure in either propagates as is, without Rollback or wrapping.
        /// </summary>
        private int Common(int? otherConnectionStringIndex,Func<IDataAccess,ENewpadcontroltypeDAO,int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                 ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
                int ret = func(data, dao);
                st.Commit();
                return ret;
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether the work committed or rolled back.
                data.Close();
            }
        }
        #region Create
		public int Insert(ENewpadcontroltypeData entity)
        {
            // A null index selects the connection that GetDataAccessByConnectionStringIndex gives
            // for null.
            return this.Insert(entity,null);
        }
        public int Insert(ENewpadcontroltypeData entity,int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                    {
                        // A new key is drawn for every insert and overwrites any Padcontrolid the
                        // caller set. For example, a GetMaxNo result of "42" becomes "0000000042",
                        // while a value already ten or more characters long is left unchanged by
                        // PadLeft.
                        entity.Padcontrolid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPADCONTROLTYPE").PadLeft(10, '0');
                        int ret = dao.Insert(entity);
                        // Reached only if dao.Insert returned without throwing, so a failed insert
                        // never calls AcceptChange on the entity.
                        entity.AcceptChange();
                        return ret;
                    }
                );
        }
        
        public void Insert(EntityList<ENewpadcontroltypeData> list)
        {
            this.Insert(list, null);
        }
        /// <summary>
        /// All entities are inserted in one transaction, so a failure on any of them rolls back the
        /// ones inserted before it. The lambda's 1 is discarded because this method returns
        /// nothing.
        /// </summary>
        public void Insert(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (ENewpadcontroltypeData entity in list)
                    {
                        // Each entity draws its own number, so a list of three makes three
                        // separate GetMaxNo calls.
                        entity.Padcontrolid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPADCONTROLTYPE").PadLeft(10, '0');
                        dao.Insert(entity);
                    }
                    // Called once for the whole list, and only after every insert has succeeded.
                    list.AcceptChange();
                    return 1;
               }
            );
        }
        #endregion

        #region Modify
		public int Update(ENewpadcontroltypeData entity)
        {
            return this.Update(entity, null);
        }
        /// <summary>
        /// Updates one entity in its own transaction and returns the DAO's result. The key already
        /// on the entity is kept; only Insert and Save assign new keys.
        /// </summary>
        public int Update(ENewpadcontroltypeData entity,int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int ret = dao.Update(entity);
                    entity.AcceptChange();
                    return ret;
                }
            );
        }

        public void Update(EntityList<ENewpadcontroltypeData> list)
        {
            this.Update(list, null);
        }
        public void Update(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex)
        {
            // Per-entity DAO results are ignored. Only a thrown exception stops the loop, and it
            // rolls back every update made so far.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (ENewpadcontroltypeData entity in list)
                    {
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                }
            );
        }
        #endregion

        #region Delete
        public int Delete(string padcontrolid)
        {
            return this.Delete(padcontrolid,null);
        }

        public int Delete(string padcontrolid,int? otherConnectionStringIndex)
        {
             // Deletes by key alone in its own transaction and returns the DAO's count. No entity
             // is involved, so there is nothing to call AcceptChange on.
             return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    return dao.Delete(padcontrolid);
                }
            );
        }
        
        public int Delete(ENewpadcontroltypeData entity)
        {
            // Only the entity's Padcontrolid is used, and the delete runs on the default
            // connection.
            return this.Delete(entity.Padcontrolid);
        }
        public int Delete(ENewpadcontroltypeData entity,int? otherConnectionStringIndex)
        {
            int ret = this.Delete(entity.Padcontrolid, otherConnectionStringIndex);

            return ret;
        }

        public void Delete(EntityList<ENewpadcontroltypeData> list)
        {
            this.Delete(list, null);
        }
        public void Delete(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex)
        {
            // Deletes every listed key in one transaction. Unlike the list forms of Insert, Update
            // and Save, this does not call AcceptChange on the list.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (ENewpadcontroltypeData entity in list)
                    {
                        dao.Delete(entity.Padcontrolid);
                    }
                    return 1;
                }
            );
        }
        #endregion

        #region Save
        public void Save(ENewpadcontroltypeData entity)
        {
            this.Save(entity, null);
        }
        public void Save(ENewpadcontroltypeData entity,int? otherConnectionStringIndex)
        {
             this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Dispatches on EditState. Added gets a new key and is inserted, Modified is
                    // updated, and Deleted is deleted by its current key.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            entity.Padcontrolid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPADCONTROLTYPE").PadLeft(10, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Padcontrolid);
                            break;
                        default:
                            // Any other state writes nothing and returns before AcceptChange, so
                            // the entity is left as it was. Common still commits the empty
                            // transaction.
                            return 1;
                    }
                    entity.AcceptChange();
                    return 1;
                }
            );
        }

        public void Save(EntityList<ENewpadcontroltypeData> list)
        {
            this.Save(list, null);
        }
        public void Save(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex)
        {
            // Handles a mixed list in a single transaction. Each entity is dispatched on EditState
            // as in the single-entity Save, and entities in any other state are skipped without
            // error.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (ENewpadcontroltypeData entity in list)
                    {
                        switch (entity.EditState)
                        {
                            case EntityState.Added:
                                entity.Padcontrolid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPADCONTROLTYPE").PadLeft(10, '0');
                                dao.Insert(entity);
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Padcontrolid);
                                break;
                        }
                    }
                    // DeleteList is checked for null before use. Its entries are deleted by key
                    // after the main loop, still inside the same transaction, so a failure there
                    // also undoes the loop's inserts and updates.
                    if (list.DeleteList != null)
                    {
                        foreach (ENewpadcontroltypeData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Padcontrolid);
                        }
                    }

                    // Runs once, only after every insert, update and delete in both loops has
                    // succeeded.
                    list.AcceptChange();
                    return 1;
                }
            );
        }
        #endregion

        #region Get
		public EntityList<ENewpadcontroltypeData> GetAll()
        {
            return this.GetAll(null, null, null);
        }
        public EntityList<ENewpadcontroltypeData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// The flag picks which slot context fills: true sends it as orderBy, false as sqlText. For
        /// example, GetAll(true, "x") becomes GetAll("x", null) on the default connection.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy,string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }
        public EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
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

        public EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Read path shared by every GetAll overload. It opens the chosen connection, runs the DAO
        /// query without a transaction and closes the connection in finally. orderBy and sqlText go
        /// to the DAO as given, and either may be null.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                 ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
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

        public EntityList<ENewpadcontroltypeData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }
        public EntityList<ENewpadcontroltypeData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }
        public EntityList<ENewpadcontroltypeData> Get(string whereClause,bool isOrderBy,string context)
        {
            // Same flag rule as GetAll: with isOrderBy true, context becomes orderBy, otherwise it
            // becomes sqlText. whereClause passes through unchanged in both cases.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, bool isOrderBy, string context,int? otherConnectionStringIndex)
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

        public EntityList<ENewpadcontroltypeData> Get(string whereClause,string orderBy, string sqlText)
        {
            return this.Get(whereClause,orderBy, sqlText, null);
        }
        /// <summary>
        /// Read path shared by every Get overload. It is built like the GetAll path, adding
        /// whereClause ahead of orderBy and sqlText in the DAO call.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause,string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
                return dao.Get(whereClause,orderBy, sqlText);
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

        public EntityList<ENewpadcontroltypeData> FindAll()
        {
            // Uses the parameterless GetDataAccessByConnectionStringIndex, so this read has no
            // overload that picks another connection.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
				 ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
                return dao.FindAll();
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

        public EntityList<ENewpadcontroltypeData> GetByPadNameID(string padNameID)
        {
            // Also fixed to the parameterless connection. padNameID is forwarded to the DAO
            // unchanged.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
                return dao.GetByPadNameID(padNameID);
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

        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid)
        {
            // Passes null for both sqlText and the index, so the DAO gets only the key.
            return this.GetByPrimaryKey(padcontrolid, null, null);
        }
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(padcontrolid, null, otherConnectionStringIndex);
        }
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,string sqlText)
        {
            return this.GetByPrimaryKey(padcontrolid,sqlText,null);
        }
        /// <summary>
        /// Returns whatever the DAO's GetByPrimaryKey yields for the key. The connection is already
        /// closed in finally by the time the caller receives the result.
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,string sqlText,int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                ENewpadcontroltypeDAO dao = new ENewpadcontroltypeDAO(data);
                return dao.GetByPrimaryKey(padcontrolid, sqlText);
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
