/*
 * Provides insert, update, delete, save and query operations for knowledge-code entities,
 * selecting a database connection by an optional connection-string index. Every write goes through
 * Common, which opens the connection, runs the work in a SingleTransaction and then commits or
 * rolls back. Each overload without an index passes null on to the overload that takes one. Reads
 * open and close their own connection without a transaction. Every error leaves as a
 * LogonException wrapping the original exception.
 */
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.Common;

namespace BusinessRules.His.EMRPAD
{
    public class EKnowledgecodeRules : BusinessRulesBase, IEKnowledgecodeRules
    {
        /// <summary>
        /// Runs func with the opened data access and a DAO bound to it, then commits and returns
        /// func's result. If anything throws, the transaction is rolled back and the error rethrown
        /// as a LogonException. The connection is always closed. Because a whole list operation
        /// runs inside one func, it succeeds or fails as a unit.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, EKnowledgecodeDAO, int> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EKnowledgecodeDAO dao = new EKnowledgecodeDAO(data);
                int resultValue = func(data, dao);
                tran.Commit();
                return resultValue;
            }
            catch (System.Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        public int Insert(EKnowledgecodeData entity)
        {
            int? otherConnectionStringIndex = null;
            return Insert(entity, otherConnectionStringIndex);
        }
        /// <summary>
        /// Gives the entity a new Codeno before inserting it. AcceptChange runs only after the DAO
        /// insert succeeds.
        /// </summary>
        public int Insert(EKnowledgecodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EMaxValueDAO.GetMaxNo is called without the data access handed to the lambda.
                // Its result is padded to four characters, so "12" becomes "0012".
                entity.Codeno = EMaxValueDAO.GetMaxNo("E_KNOWLEDGECODE").PadLeft(4, '0');
                int resultValue = dao.Insert(entity);
                entity.AcceptChange();
                return resultValue;
            });
        }

        public void Insert(EntityList<EKnowledgecodeData> list)
        {
            int? otherConnectionStringIndex = null;
            Insert(list, otherConnectionStringIndex);
        }
        /// <summary>
        /// Each entity gets its own new Codeno and insert. The return value is 1 no matter how many
        /// rows were inserted, and AcceptChange runs only once all of them have succeeded.
        /// </summary>
        public void Insert(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EKnowledgecodeData entity in list)
                {
                    entity.Codeno = EMaxValueDAO.GetMaxNo("E_KNOWLEDGECODE").PadLeft(4, '0');
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Update(EKnowledgecodeData entity)
        {
            int? otherConnectionStringIndex = null;
            return Update(entity, otherConnectionStringIndex);
        }
        /// <summary>
        /// Returns the DAO's result and marks the entity as unchanged only after the update
        /// succeeds.
        /// </summary>
        public int Update(EKnowledgecodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int resultValue = dao.Update(entity);
                entity.AcceptChange();
                return resultValue;
            });
        }

        public void Update(EntityList<EKnowledgecodeData> list)
        {
            int? otherConnectionStringIndex = null;
            Update(list, otherConnectionStringIndex);
        }
        /// <summary>
        /// Updates every entity in the list in one transaction. The per-row DAO results are
        /// discarded and 1 is returned.
        /// </summary>
        public void Update(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EKnowledgecodeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(string codeno)
        {
            int? otherConnectionStringIndex = null;
            return Delete(codeno, otherConnectionStringIndex);
        }
        /// <summary>
        /// Deletes by key alone and returns the DAO's result.
        /// </summary>
        public int Delete(string codeno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(codeno);
            });
        }

        /// <summary>
        /// Only Codeno is read from the entity, and its edit state is left as it is.
        /// </summary>
        public int Delete(EKnowledgecodeData entity)
        {
            return Delete(entity.Codeno);
        }
        public int Delete(EKnowledgecodeData entity, int? otherConnectionStringIndex)
        {
            int resultValue = Delete(entity.Codeno, otherConnectionStringIndex);
            return resultValue;
        }

        public void Delete(EntityList<EKnowledgecodeData> list)
        {
            int? otherConnectionStringIndex = null;
            Delete(list, otherConnectionStringIndex);
        }
        /// <summary>
        /// Deletes each entity by Codeno in one transaction. Unlike the other list writes, it does
        /// not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EKnowledgecodeData entity in list)
                {
                    dao.Delete(entity.Codeno);
                }
                return 1;
            });
        }

        public void Save(EKnowledgecodeData entity)
        {
            int? otherConnectionStringIndex = null;
            Save(entity, otherConnectionStringIndex);
        }
        /// <summary>
        /// The DAO call is chosen by EditState. An Added entity is inserted with whatever Codeno it
        /// already has, because no number is generated here. Any other state returns 1 without
        /// touching the database or calling AcceptChange.
        /// </summary>
        public void Save(EKnowledgecodeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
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
                        dao.Delete(entity.Codeno);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<EKnowledgecodeData> list)
        {
            int? otherConnectionStringIndex = null;
            Save(list, otherConnectionStringIndex);
        }
        /// <summary>
        /// Rows still in the list are written according to their EditState. Entities in DeleteList,
        /// which are no longer in the list, are then deleted by Codeno. AcceptChange runs last,
        /// after every write has succeeded.
        /// </summary>
        public void Save(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EKnowledgecodeData entity in list)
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
                            dao.Delete(entity.Codeno);
                            break;
                        default:
                            break;
                    }
                }
                // DeleteList can be null, so it is checked before the loop.
                if (list.DeleteList != null)
                {
                    foreach (EKnowledgecodeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Codeno);
                    }
                }
                list.AcceptChange();
                return 1;
            });
        }

 		/// <summary>
 		/// Passes null for orderBy and sqlText, leaving the DAO to apply no ordering or custom SQL
 		/// of its own.
 		/// </summary>
 		public EntityList<EKnowledgecodeData> GetAll()
        {
            int? otherConnectionStringIndex = null;
            string orderBy = null;
            string sqlText = null;
            return GetAll(orderBy, sqlText, otherConnectionStringIndex);
        }
        public EntityList<EKnowledgecodeData> GetAll(int? otherConnectionStringIndex)
        {
            string orderBy = null;
            string sqlText = null;
            return GetAll(orderBy, sqlText, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy decides how context is used. For example, GetAll(true, "CODENO") sends orderBy
        /// "CODENO" and sqlText null. With false, context becomes sqlText and orderBy is null.
        /// </summary>
        public EntityList<EKnowledgecodeData> GetAll(bool isOrderBy, string context)
        {
            int? otherConnectionStringIndex = null;
            if (isOrderBy)
            {
                string orderBy = context;
                string sqlText = null;
                return GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            else
            {
                string orderBy = null;
                string sqlText = context;
                return GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
        }
        public EntityList<EKnowledgecodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                string orderBy = context;
                string sqlText = null;
                return GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            else
            {
                string orderBy = null;
                string sqlText = context;
                return GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
        }
        public EntityList<EKnowledgecodeData> GetAll(string orderBy, string sqlText)
        {
            int? otherConnectionStringIndex = null;
            return GetAll(orderBy, sqlText, otherConnectionStringIndex);
        }
        /// <summary>
        /// The only GetAll overload that queries. It opens the chosen connection, calls the DAO
        /// once and closes the connection, without a transaction.
        /// </summary>
        public EntityList<EKnowledgecodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EKnowledgecodeDAO dao = new EKnowledgecodeDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Filters by whereClause, passing null orderBy and sqlText.
        /// </summary>
        public EntityList<EKnowledgecodeData> Get(string whereClause)
        {
            int? otherConnectionStringIndex = null;
            string orderBy = null;
            string sqlText = null;
            return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
        }
        public EntityList<EKnowledgecodeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            string orderBy = null;
            string sqlText = null;
            return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
        }
        /// <summary>
        /// context is routed to orderBy or sqlText the same way as in GetAll(bool, string).
        /// </summary>
        public EntityList<EKnowledgecodeData> Get(string whereClause, bool isOrderBy, string context)
        {
            int? otherConnectionStringIndex = null;
            if (isOrderBy)
            {
                string orderBy = context;
                string sqlText = null;
                return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            else
            {
                string orderBy = null;
                string sqlText = context;
                return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
        }
        public EntityList<EKnowledgecodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                string orderBy = context;
                string sqlText = null;
                return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            else
            {
                string orderBy = null;
                string sqlText = context;
                return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
        }
        public EntityList<EKnowledgecodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            int? otherConnectionStringIndex = null;
            return Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
        }
        /// <summary>
        /// The only Get overload that queries. All three strings go to dao.Get unchanged.
        /// </summary>
        public EntityList<EKnowledgecodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EKnowledgecodeDAO dao = new EKnowledgecodeDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        public EKnowledgecodeData GetByPrimaryKey(string codeno)
        {
            int? otherConnectionStringIndex = null;
            string sqlText = null;
            return GetByPrimaryKey(codeno, sqlText, otherConnectionStringIndex);
        }
        public EKnowledgecodeData GetByPrimaryKey(string codeno, int? otherConnectionStringIndex)
        {
            string sqlText = null;
            return GetByPrimaryKey(codeno, sqlText, otherConnectionStringIndex);
        }
        public EKnowledgecodeData GetByPrimaryKey(string codeno, string sqlText)
        {
            int? otherConnectionStringIndex = null;
            return GetByPrimaryKey(codeno, sqlText, otherConnectionStringIndex);
        }
        /// <summary>
        /// Looks up one entity by Codeno. An optional sqlText is forwarded to the DAO, and the
        /// connection is closed after the single call.
        /// </summary>
        public EKnowledgecodeData GetByPrimaryKey(string codeno, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EKnowledgecodeDAO dao = new EKnowledgecodeDAO(data);
                return dao.GetByPrimaryKey(codeno, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
