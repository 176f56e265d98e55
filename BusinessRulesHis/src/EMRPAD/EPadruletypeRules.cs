/*
 * Provides insert, update, delete, save and query operations for padruletype records, each running
 * against the data access picked by an optional connection-string index; every overload without
 * that index passes null. Writes go through Common, which opens the connection, starts one
 * transaction, creates an EPadruletypeDAO, runs the supplied callback, and commits, or rolls back
 * and rethrows on failure. Each delete first removes the EPadruleDAO rows that share the
 * padruletypeid, then the type row, inside the same transaction. New ids come from
 * EMaxValueDAO.GetMaxNo("E_PADRULETYPE") padded to five characters. Reads open a connection
 * without a transaction and close it in finally.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using Sylatro.Data;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using EntityDAO.His.Common;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// EPadruletype 业务规则
    /// </summary>
    public class EPadruletypeRules : BusinessRulesBase, IEPadruletypeRules
    {
        /// <summary>
        /// Runs one unit of write work. The callback receives both the open IDataAccess and a DAO
        /// bound to it. Other DAOs, such as EPadruleDAO, can therefore be created on the same
        /// connection, and their statements fall inside this transaction. The callback's return
        /// value is handed back to the caller after commit. Each public call gets its own
        /// connection and transaction, so two separate calls are never atomic together.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadruletypeDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
                // If the callback returns normally, the work is committed before the result is
                // returned. Anything it throws skips the commit and reaches the catch block below.
                int result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Whatever failed, whether the callback, the DAO or the commit, callers see a
                // LogonException. It carries the original message and keeps the original exception
                // as its inner exception, so the underlying cause stays available.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike. The connection opened above is closed on
                // every exit path of this method.
                data.Close();
            }
        }

        #region Insert

        public int Insert(EPadruletypeData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(EPadruletypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The caller's id is overwritten with a fresh number. For example, a GetMaxNo
                // result of "42" becomes "00042", while a value that is already five or more
                // characters stays unchanged.
                entity.Padruletypeid = EMaxValueDAO.GetMaxNo("E_PADRULETYPE").PadLeft(5, '0');
                int result = dao.Insert(entity);
                // Marks the entity as saved only after the DAO insert returned without throwing.
                // The transaction commit happens afterwards, in Common.
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<EPadruletypeData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// Each entity draws its own new number before its insert. All inserts share one
        /// transaction, so an exception on any item rolls back every row inserted earlier in the
        /// loop. An empty list inserts nothing and still commits.
        /// </summary>
        public void Insert(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruletypeData entity in list)
                {
                    entity.Padruletypeid = EMaxValueDAO.GetMaxNo("E_PADRULETYPE").PadLeft(5, '0');
                    dao.Insert(entity);
                }
                // AcceptChange is applied to the whole list once, after every insert has
                // succeeded, rather than per entity as in the single-entity overload.
                list.AcceptChange();
                // This constant is discarded by the void method. It exists only because Common
                // expects an int.
                return 1;
            });
        }
        #endregion

        #region Update
        public int Update(EPadruletypeData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// Returns the DAO's update result unchanged, and marks the entity as saved after the
        /// update.
        /// </summary>
        public int Update(EPadruletypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            { 
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<EPadruletypeData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Updates every entity in the list regardless of its edit state, all within one
        /// transaction. The per-row results are ignored.
        /// </summary>
        public void Update(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruletypeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete
        public int Delete(string elementname, string padruletypeid, string padtypeid)
        {
            return this.Delete(elementname, padruletypeid, padtypeid, null);
        }

        /// <summary>
        /// The EPadruleDAO rows are deleted by padruletypeid alone, before the type row is deleted
        /// by its full three-part key. Both deletes commit or roll back together. The returned
        /// value is the type-row delete result and does not count the child rows.
        /// </summary>
        public int Delete(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                EPadruleDAO lineDAO = new EPadruleDAO(data);
                lineDAO.DeleteByPadRuleTypeId(padruletypeid);
                return dao.Delete(elementname, padruletypeid, padtypeid);
            });
        }

        /// <summary>
        /// Uses the entity's three key fields and does not call AcceptChange on the entity.
        /// </summary>
        public int Delete(EPadruletypeData entity)
        {
            return Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid);
        }

        public int Delete(EPadruletypeData entity, int? otherConnectionStringIndex)
        {
            int num= Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid, otherConnectionStringIndex);
           
            return num;
        }

        public void Delete(EntityList<EPadruletypeData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity's child rules and then its type row, all in one transaction. Unlike
        /// the list insert and update overloads, this method does not call AcceptChange on the
        /// list.
        /// </summary>
        public void Delete(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruletypeData entity in list)
                {
                    EPadruleDAO lineDAO = new EPadruleDAO(data);
                    lineDAO.DeleteByPadRuleTypeId(entity.Padruletypeid);
                    dao.Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        public void Save(EPadruletypeData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// Chooses insert, update or delete from the entity's EditState. The Deleted branch applies
        /// the same child-first delete order as Delete.
        /// </summary>
        public void Save(EPadruletypeData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        entity.Padruletypeid = EMaxValueDAO.GetMaxNo("E_PADRULETYPE").PadLeft(5, '0');
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        EPadruleDAO lineDAO = new EPadruleDAO(data);
                        lineDAO.DeleteByPadRuleTypeId(entity.Padruletypeid);
                        dao.Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid);
                        break;
                    // Unchanged and any other state return before AcceptChange. An empty
                    // transaction is still committed by Common.
                    case EntityState.UnChanged:
                        return 1;
                    default:
                        return 1;
                }
                // Reached only after the Added, Modified or Deleted branches, so the entity is
                // marked saved only when a statement ran.
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<EPadruletypeData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// First processes each entity still in the list according to its EditState. It then
        /// deletes every entity held in list.DeleteList, whatever that entity's own state is. All
        /// of this runs in one transaction, followed by a single AcceptChange on the list.
        /// </summary>
        public void Save(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                EPadruletypeData entity;
                foreach (EPadruletypeData item in list)
                {
                    entity = item;
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            entity.Padruletypeid = EMaxValueDAO.GetMaxNo("E_PADRULETYPE").PadLeft(5, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            EPadruleDAO lineDAO = new EPadruleDAO(data);
                            lineDAO.DeleteByPadRuleTypeId(entity.Padruletypeid);
                            dao.Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid);
                            break;
                        case EntityState.UnChanged:
                            break;
                        default:
                            break;
                    }
                }

                // DeleteList may be null when nothing was removed from the list, so it is checked
                // before iterating.
                if (list.DeleteList != null)
                {
                    foreach (EPadruletypeData item in list.DeleteList)
                    {
                        entity = item;
                        EPadruleDAO lineDAO = new EPadruleDAO(data);
                        lineDAO.DeleteByPadRuleTypeId(entity.Padruletypeid);
                        dao.Delete(entity.Elementname, entity.Padruletypeid, entity.Padtypeid);
                    }
                }

                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Select
        public EntityList<EPadruletypeData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<EPadruletypeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy 为true，则context用于排序，为false，则用于SQL语句
        /// </summary>
        public EntityList<EPadruletypeData> GetAll(bool isOrderBy, string context)
        {
            // Routes context to one of the two string parameters. For example, GetAll(true, "x")
            // calls GetAll("x", null, null), and GetAll(false, "x") calls GetAll(null, "x", null).
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        /// <summary>
        /// isOrderBy 为true，则context用于排序，为false，则用于SQL语句
        /// </summary>
        public EntityList<EPadruletypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<EPadruletypeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// This is the read path that every GetAll overload ends in. It opens a connection with no
        /// transaction and wraps failures in LogonException in the same way as writes. It always
        /// closes the connection, and the orderBy and sqlText strings are passed to the DAO
        /// unchanged.
        /// </summary>
        public EntityList<EPadruletypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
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

        public EntityList<EPadruletypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<EPadruletypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy 为true，则context用于排序，为false，则用于SQL语句
        /// </summary>
        public EntityList<EPadruletypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: isOrderBy true sends context as orderBy, and false sends it
            // as sqlText. The whereClause is passed in either case.
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// isOrderBy 为true，则context用于排序，为false，则用于SQL语句
        /// </summary>
        public EntityList<EPadruletypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<EPadruletypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here. All three strings are handed unchanged to
        /// EPadruletypeDAO.Get on a connection that is closed again before returning.
        /// </summary>
        public EntityList<EPadruletypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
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

        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid)
        {
            return GetByPrimaryKey(elementname, padruletypeid, padtypeid, null, null);
        }

        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(elementname, padruletypeid, padtypeid, null, otherConnectionStringIndex);
        }

        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText)
        {
            return GetByPrimaryKey(elementname, padruletypeid, padtypeid, sqlText, null);
        }

        /// <summary>
        /// Looks up a single record by its three key fields, with an optional sqlText passed to the
        /// DAO. The connection is closed whether the lookup succeeds or throws.
        /// </summary>
        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
                return dao.GetByPrimaryKey(elementname, padruletypeid, padtypeid, sqlText);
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
        /// Returns the DAO's records for one padtypeid. This query has no overload without the
        /// connection index.
        /// </summary>
        public EntityList<EPadruletypeData> GetByPadTypeId(string padtypeid, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
                return dao.GetByPadTypeId(padtypeid);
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
        /// Runs the same DAO query as GetByPadTypeId, but with the fixed argument "0000" instead of
        /// a caller-supplied padtypeid.
        /// </summary>
        public EntityList<EPadruletypeData> GetAllFullType(int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruletypeDAO dao = new EPadruletypeDAO(data);
                return dao.GetByPadTypeId("0000");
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
    }
}
