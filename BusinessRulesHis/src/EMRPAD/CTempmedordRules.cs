/*
 * Provides insert, update, delete, save and query operations for CTempmedordData entities; each
 * overload without a connection index forwards to its twin with null. Writes funnel through the
 * private Common helper, which opens the connection chosen by
 * GetDataAccessByConnectionStringIndex, runs a lambda with a new CTempmedordDAO inside one
 * SingleTransaction, commits, and otherwise rolls back and throws LogonException. Reads repeat the
 * open, try, close pattern without a transaction. Rows are addressed by four key values: childno,
 * currentinhosmark, inhosid and parentno, and most writes call AcceptChange on the entity or list
 * inside the transaction.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    public class CTempmedordRules : BusinessRulesBase, ICTempmedordRules
    {
        /// <summary>
        /// The lambda gets both the open data access and the DAO and runs before Commit, so any
        /// exception it throws, including one from AcceptChange, rolls back every DAO call it made;
        /// its int result is handed back unchanged and void callers discard it.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, EntityDAO.His.EMRPAD.CTempmedordDAO, int> func)
        {
            // The index picks the connection; null is what every overload without an index passes.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CTempmedordDAO dao = new CTempmedordDAO(data);

                int results;

                // Commit is reached only if func returns normally.
                results = func(data, dao);
                trans.Commit();
                return results;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                 // Runs on success and, after Rollback and the rethrow, on failure too, so the
                 // connection is always closed once the try is entered.
                 data.Close();
            }
        }

        #region ICTempmedordRules 成员
        public int Insert(CTempmedordData entity)
        {
        	return Insert(entity, null);
        }
        
        public int Insert(CTempmedordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                              {
                                  // The DAO's return value becomes Insert's result; AcceptChange
                                  // runs only if the insert did not throw.
                                  int results = dao.Insert(entity);
                                  entity.AcceptChange();
                                  return results;
                              });
        }

        public void Insert(EntityList<CTempmedordData> list)
        {
        	Insert(list, null);
        }
        
        public void Insert(EntityList<CTempmedordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
            	// All inserts share one transaction: if the third of five throws, the first two
            	// are rolled back and AcceptChange is skipped. An empty list makes no DAO calls,
            	// still calls AcceptChange and commits an empty transaction.
            	foreach (CTempmedordData temp in list)
                {
                    dao.Insert(temp);
                }
                list.AcceptChange();
                // This 1 is discarded by the void method; per-row DAO results are not collected.
                return 1;
            });
        }

        public int Update(CTempmedordData entity)
        {
        	return Update(entity, null);
        }
        
        public int Update(CTempmedordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // As with Insert, AcceptChange follows only a DAO update that did not throw, and
                // the DAO result is returned.
                int results = dao.Update(entity);
                entity.AcceptChange();
                return results;
            });
        }
        public void Update(EntityList<CTempmedordData> list)
        {
        	Update(list, null);
        }
        
        public void Update(EntityList<CTempmedordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
            	foreach (CTempmedordData temp in list)
                {
                    // One transaction covers every row, so a failing update undoes the earlier
                    // ones and skips AcceptChange.
                    dao.Update(temp);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno)
        {
        	return Delete(childno, currentinhosmark, inhosid, parentno, null);
        }
        
        /// <summary>
        /// Returns the DAO's result directly; with only key values given there is no entity to call
        /// AcceptChange on.
        /// </summary>
        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
            return Common(
                otherConnectionStringIndex,
                (data, dao) =>
                 dao.Delete(childno, currentinhosmark, inhosid, parentno));
        }
        public int Delete(CTempmedordData entity)
        {
            // Only the four key fields of entity are read; its other fields and its EditState play
            // no part.
            return Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
        }
        
        public int Delete(CTempmedordData entity, int? otherConnectionStringIndex)
        {
            int results = Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno, otherConnectionStringIndex);
            return results;
        }
        public void Delete(EntityList<CTempmedordData> list)
        {
        	Delete(list, null);
        }
        
        public void Delete(EntityList<CTempmedordData> list, int? otherConnectionStringIndex)
        {
            // Each row is deleted by key inside one transaction, and no AcceptChange is called on
            // the list here.
            Common(otherConnectionStringIndex, (data, dao) =>
                            {
                                foreach (CTempmedordData temp in list)
                                {
                    				dao.Delete(temp.Childno, temp.Currentinhosmark, temp.Inhosid, temp.Parentno);
                                }
                                return 1;
                            });
        }

        public void Save(CTempmedordData entity)
        {
        	Save(entity, null);
        }
        
        public void Save(CTempmedordData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call: Modified updates, Added inserts, Deleted deletes
                // by the entity's four key values.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                        break;
                    default:
                        //如果没有修改过，那么将会直接返回
                        return 1;
                }
                // Reached only after one of the three DAO calls; an entity in any other state
                // leaves through the default branch without AcceptChange, committing a transaction
                // with no work in it.
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<CTempmedordData> list)
        {
        	Save(list, null);
        }
        
        public void Save(EntityList<CTempmedordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is dispatched by its own EditState in list order; entities in other
                // states are skipped without error.
                foreach (CTempmedordData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                            break;
                        default:
                            break;
                    }
                }

                // DeleteList is handled after the main loop, so its deletes run after all updates
                // and inserts in the same transaction; for example one Added entity plus two
                // DeleteList entries gives one Insert, then two Deletes, one AcceptChange and one
                // Commit. A null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (CTempmedordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                    }
                }
                // AcceptChange on the whole list runs once, only after both loops succeed.
                list.AcceptChange();
                return 1;
            });
        }

        public EntityList<CTempmedordData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<CTempmedordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides where context goes: GetAll(true, "x") calls GetAll("x", null, null),
        /// while GetAll(false, "x") calls GetAll(null, "x", null).
        /// </summary>
        public EntityList<CTempmedordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }

        public EntityList<CTempmedordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<CTempmedordData> GetAll(string orderBy, string sqlText)
        {
        	return GetAll(orderBy, sqlText, null);
        }
        
        public EntityList<CTempmedordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open the chosen connection without a transaction and close it in finally,
            // after the DAO's list has been taken as the return value.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            data.Open();
            try
            {
                CTempmedordDAO dao = new CTempmedordDAO(data);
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

        public EntityList<CTempmedordData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CTempmedordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same routing as GetAll(bool, string): context becomes orderBy when isOrderBy is true and
        /// sqlText otherwise, while whereClause always passes through.
        /// </summary>
        public EntityList<CTempmedordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }

        public EntityList<CTempmedordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<CTempmedordData> Get(string whereClause, string orderBy, string sqlText)
        {
        	return Get(whereClause, orderBy, sqlText, null);
        }
        
        public EntityList<CTempmedordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            data.Open();
            try
            {
                CTempmedordDAO dao = new CTempmedordDAO(data);
                // whereClause, orderBy and sqlText reach the DAO as given; nothing here checks or
                // changes them.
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
        /// All four GetByPrimaryKey overloads end at the six-argument form, filling a missing
        /// sqlText or connection index with null.
        /// </summary>
        public CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno)
        {
        	return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null, null);
        }
        
        public CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
        	return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null, otherConnectionStringIndex);
        }
        
        public CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText)
        {
        	return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, sqlText, null);
        }
        
        public CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            data.Open();
            try
            {
                CTempmedordDAO dao = new CTempmedordDAO(data);
                return dao.GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, sqlText);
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
        
        /// <summary>
        /// The only GetByInhosid overload, so callers must supply sqlText and the connection index,
        /// passing null where they are not needed.
        /// </summary>
        public EntityList<CTempmedordData> GetByInhosid(string inhosid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CTempmedordDAO dao = new CTempmedordDAO(data);
                return dao.GetByInhosid(inhosid, sqlText);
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
