/*
 * Persists CPPatientsformcontentsData records through CPPatientsformcontentsDAO, on the default
 * connection or on one picked by otherConnectionStringIndex. Every write, single or list, passes
 * through Common, so each public write call is one transaction that commits only when all its DAO
 * calls succeed, and otherwise rolls back and surfaces a LogonException. Overloads without an
 * index forward null. The bool/context overloads route the context string into either the order-by
 * or the SQL-text parameter before reaching the one method that queries. Reads open and close
 * their own connection without a transaction.
 */
using System;
using SystemFramework.NewCommon;
using EntityDAO.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ClinicalPathway
{
    public class CPPatientsformcontentsRules : BusinessRulesBase, ICPPatientsformcontentsRules
    {
        #region BaseRule
        /// <summary>
        /// Opens the connection, begins a transaction, runs func against a DAO built on that
        /// connection and commits. On any exception it rolls back and rethrows as LogonException,
        /// and the connection is closed in finally. The int from func becomes the return value, so
        /// the list overloads, which return 1, report nothing about row counts.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPatientsformcontentsDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction T = new SingleTransaction(data);
            T.Begin();

            try
            {
                CPPatientsformcontentsDAO dao = new CPPatientsformcontentsDAO(data);
                int result = func(data, dao);

                T.Commit();

                return result;
            }
            catch (Exception ex)
            {
                T.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public int Insert(CPPatientsformcontentsData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int return1 = dao.Insert(entity);
                // AcceptChange runs inside func, so it happens after the DAO insert but before
                // Common commits the transaction.
                entity.AcceptChange();

                return return1;
            });
        }

        public void Insert(EntityList<CPPatientsformcontentsData> list)
        {
            this.Insert(list, null);
        }

        public void Insert(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Every entity is inserted in the same transaction; if any insert throws, the
                // exception leaves func before list.AcceptChange and Common rolls back. Per-row
                // DAO results are discarded.
                foreach (CPPatientsformcontentsData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }

        public int Update(CPPatientsformcontentsData entity)
        {
            return this.Update(entity, null);
        }

        public int Update(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int return1 = dao.Update(entity);
                entity.AcceptChange();

                return return1;
            });
        }

        public void Update(EntityList<CPPatientsformcontentsData> list)
        {
            this.Update(list, null);
        }

        public void Update(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same all-or-nothing shape as the list insert, with one dao.Update per entity.
                foreach (CPPatientsformcontentsData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }

        public int Delete(string patientsformcontentsid)
        {
            return this.Delete(patientsformcontentsid, null);
        }

        public int Delete(string patientsformcontentsid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(patientsformcontentsid));
        }

        public int Delete(CPPatientsformcontentsData entity)
        {
            // Only the key is forwarded, so no other field of the entity is used; a null entity
            // throws NullReferenceException here before any connection is opened.
            return this.Delete(entity.Patientsformcontentsid);
        }

        public int Delete(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.Patientsformcontentsid, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<CPPatientsformcontentsData> list)
        {
            this.Delete(list, null);
        }

        public void Delete(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
            // One delete per entity key, all inside the single transaction Common opens, with 1
            // returned regardless of how many rows were affected.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPPatientsformcontentsData entity in list)
                {
                    dao.Delete(entity.Patientsformcontentsid);
                }

                return 1;
            });
        }

        public void Save(CPPatientsformcontentsData entity)
        {
            this.Save(entity, null);
        }

        public void Save(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Picks the DAO call from EditState: Modified updates, Added inserts, Deleted
                // deletes by Patientsformcontentsid. For example, an entity whose EditState is
                // Added gets dao.Insert and then AcceptChange.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        {
                            dao.Update(entity);
                            break;
                        }
                    case EntityState.Added:
                        {
                            dao.Insert(entity);
                            break;
                        }
                    case EntityState.Deleted:
                        {
                            dao.Delete(entity.Patientsformcontentsid);
                            break;
                        }
                    default:
                        {
                            // Any other state returns 1 with no DAO call and no AcceptChange, yet
                            // Common still begins and commits a transaction.
                            return 1;
                        }
                }

                // Reached only after one of the three DAO calls above has succeeded.
                entity.AcceptChange();

                return 1;
            });
        }

        public void Save(EntityList<CPPatientsformcontentsData> list)
        {
            this.Save(list, null);
        }

        public void Save(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Rows in DeleteList are deleted first, skipped when DeleteList is null, and then
                // the rows still in the list are written by state, all in one transaction.
                // Example: two rows in DeleteList plus one Added and one Modified row in the list
                // give two deletes, one insert and one update, then one commit.
                if (list.DeleteList != null)
                {
                    foreach (CPPatientsformcontentsData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Patientsformcontentsid);
                    }
                }

                foreach (CPPatientsformcontentsData entity in list)
                {
                    // There is no default branch here, so entities in any other state are skipped
                    // and the loop continues.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Added:
                            {
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Patientsformcontentsid);
                                break;
                            }
                    }
                }

                // Runs only when every delete, insert and update above succeeded, since any
                // exception leaves func first.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region CustomRule
        public EntityList<CPPatientsformcontentsData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        public EntityList<CPPatientsformcontentsData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot context fills: true sends it as orderBy, false as sqlText,
        /// with the other slot null. For example, GetAll(true, "X") calls GetAll("X", null, null).
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            else
            {
                return this.GetAll(null, context, null);
            }
        }

        public EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Every other GetAll overload ends here. It opens the chosen connection, lets the DAO run
        /// the query with the given orderBy and sqlText, and closes the connection in finally; no
        /// transaction is begun.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CPPatientsformcontentsDAO dao = new CPPatientsformcontentsDAO(data);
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

        public EntityList<CPPatientsformcontentsData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<CPPatientsformcontentsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same routing as the bool GetAll overloads, with whereClause passed through unchanged:
        /// Get("W", false, "S") calls Get("W", null, "S", null).
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            else
            {
                return this.Get(whereClause, null, context, null);
            }
        }

        public EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here; whereClause, orderBy and sqlText reach the DAO as given,
        /// with no checks in this layer.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CPPatientsformcontentsDAO dao = new CPPatientsformcontentsDAO(data);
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

        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid)
        {
            return this.GetByPrimaryKey(patientsformcontentsid, null, null);
        }

        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(patientsformcontentsid, null, otherConnectionStringIndex);
        }

        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText)
        {
            return this.GetByPrimaryKey(patientsformcontentsid, sqlText, null);
        }

        /// <summary>
        /// Every GetByPrimaryKey overload ends here, with sqlText and the index defaulting to null;
        /// the DAO result is returned as is.
        /// </summary>
        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CPPatientsformcontentsDAO dao = new CPPatientsformcontentsDAO(data);

                return dao.GetByPrimaryKey(patientsformcontentsid, sqlText);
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
