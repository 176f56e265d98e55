/*
 * Implements ICPPatientscheduleRules over CPPatientscheduleDAO using typed entities and EntityList
 * collections instead of DataSets. Every write overload goes through the private Common helper.
 * Common opens a connection chosen by an optional connection-string index, runs the supplied
 * lambda inside one SingleTransaction, commits and returns the lambda's int. The reads open a
 * connection without a transaction. Overloads with no index argument pass null, and the lambdas
 * call AcceptChange only after their DAO calls have returned.
 */
using System;
using SystemFramework.NewCommon;
using Entity = EntityData.His.ClinicalPathway.CPPatientscheduleData;
using EntityList = SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientscheduleData>;
using EntityDAO.His.ClinicalPathway;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    public class CPPatientscheduleRules : BusinessRulesBase, ICPPatientscheduleRules
    {
        /// <summary>
        /// Shared transaction wrapper. The lambda receives the open data object and a DAO bound to
        /// it, and its return value is passed back only after Commit succeeds. If the lambda or
        /// Commit throws, the transaction is rolled back and the error is rethrown as a
        /// LogonException. The connection is closed in every case.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPatientscheduleDAO, int> func)
        {
            // Null is the value every shorter overload passes.
            // GetDataAccessByConnectionStringIndex in BusinessRulesBase decides which connection a
            // given index selects.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();


            try
            {
                CPPatientscheduleDAO lDAO = new CPPatientscheduleDAO(data);
                // Everything the lambda does, including any AcceptChange, happens before Commit
                // runs.
                int iResult = func(data, lDAO);
                trans.Commit();
                return iResult;

            }
            catch (Exception wEx)
            {
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }

        }

        #region Interface Member
        public int Insert(Entity entity)
        {
            return Insert(entity, null);
        }
        public int Insert(Entity entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int iResult = dao.Insert(entity);
                // Reached only when dao.Insert did not throw, so an entity is accepted only after
                // its own insert returned.
                entity.AcceptChange();
                return iResult;
            }
            );
         }

        public void Insert(EntityList list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// Inserts every entity of the list in one transaction. For example, if the third of five
        /// inserts throws, the first two are rolled back and list.AcceptChange is never reached.
        /// The fixed 1 only satisfies Common's int signature.
        /// </summary>
        public void Insert(EntityList list, int? otherConnectionStringIndex)
        {
         Common(otherConnectionStringIndex, (data, dao) =>
        {
            foreach (Entity entity in list)
            {
                dao.Insert(entity);
            }

            list.AcceptChange();
            return 1;
        }
        );
        }

        public int Update(Entity entity)
        {
            return Update(entity, null);
        }
        public int Update(Entity entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int iResult = dao.Update(entity);
                entity.AcceptChange();
                return iResult;
            }
            );
         }

        public void Update(EntityList list)
        {
            Update(list, null);
        }
        /// <summary>
        /// Updates all the list's entities under one transaction; the per-entity results of
        /// dao.Update are discarded.
        /// </summary>
        public void Update(EntityList list, int? otherConnectionStringIndex)
        {
         Common(otherConnectionStringIndex, (data, dao) =>
        {
            foreach (Entity entity in list)
            {
                dao.Update(entity);
            }

            list.AcceptChange();
            return 1;
        }
        );
        }

        public int Delete(string patientscheduleid)
        {
            return Delete(patientscheduleid, null);
        }
        public int Delete(string patientscheduleid, int? otherConnectionStringIndex)
        {
            // Returns whatever count dao.Delete reports, handed back through Common after Commit.
            return Common(otherConnectionStringIndex, (data, dao) =>
           dao.Delete(patientscheduleid)
            );
         }
        /// <summary>
        /// Deletes by the entity's Patientscheduleid alone; no other field of the entity is read,
        /// and AcceptChange is not called.
        /// </summary>
        public int Delete(Entity entity)
        {
            return Delete(entity.Patientscheduleid );
        }
        public int Delete(Entity entity, int? otherConnectionStringIndex)
        {
            int iResult = Delete(entity.Patientscheduleid , otherConnectionStringIndex);
            return iResult;
        }
        public void Delete(EntityList list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList list, int? otherConnectionStringIndex)
        {
         // Unlike the insert and update list overloads, this one does not call list.AcceptChange
         // after the deletes.
         Common(otherConnectionStringIndex, (data, dao) =>
        {
            foreach (Entity entity in list)
            {
                 dao.Delete(entity.Patientscheduleid );
            }
            return 1;
        }
        );
        }

        public void Save(Entity entity)
        {
            Save(entity, null);
        }
        public void Save(Entity entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Picks the DAO call from entity.EditState: Modified updates, Added inserts and
                // Deleted deletes by key. Any other state returns 1 straight away, with no
                // database call and no AcceptChange.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted :
                        dao.Delete(entity.Patientscheduleid );
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            }
            );
        }
        public void Save(EntityList list)
        {
            Save(list, null);
        }
        public void Save(EntityList list, int? otherConnectionStringIndex)
        {
            // Applies a whole change set in one transaction, so the deletes, updates and inserts
            // commit or roll back together.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities in list.DeleteList are removed before the enumerated entities are
                // processed; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (Entity entity in list.DeleteList)
                    {

                        dao.Delete(entity.Patientscheduleid);
                    }
                }

                foreach (Entity entity in list)
                {
                    // Uses the same state switch as the single-entity Save, but any unlisted state
                    // simply falls through and the loop moves on to the next entity.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Patientscheduleid);
                            break;
                    }
                }

                // Called once for the whole list, after every delete, update and insert above has
                // returned.
                list.AcceptChange();
                return 1;
            }
            );
        }
        public EntityList GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        public EntityList GetAll(bool isOrderBy, string context)
        {
            // The bool decides which slot context fills: true passes it as orderBy and false as
            // sqlText. For example, GetAll(true, x) becomes GetAll(x, null, null).
            if (isOrderBy)
                { return GetAll (context , null, null); }
            else
                {return GetAll(null, context, null); }
        }
        public EntityList GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                { return GetAll(context, null, otherConnectionStringIndex); }
            else
                { return GetAll(null, context, otherConnectionStringIndex); }
        }
        public EntityList GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Every GetAll overload ends here. It reads without a transaction, and the list is
        /// returned from inside try before the finally block closes the connection.
        /// </summary>
        public EntityList GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPatientscheduleDAO lDAO = new CPPatientscheduleDAO(data);
                return lDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }
        public EntityList Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        public EntityList Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same isOrderBy switch as GetAll: context becomes orderBy when true and
            // sqlText when false, with whereClause kept in first position.
            if (isOrderBy)
            { return Get(whereClause, context, null, null); }
            else
            { return Get(whereClause, null, context, null); }
        }
        public EntityList Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            { return Get(whereClause, context, null, otherConnectionStringIndex); }
            else
            { return Get(whereClause, null, context, otherConnectionStringIndex); }
        }
        public EntityList Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// Every Get overload ends here. whereClause, orderBy and sqlText go to the DAO unchanged.
        /// </summary>
        public EntityList Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPatientscheduleDAO lDAO = new CPPatientscheduleDAO(data);
                return lDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }
    public Entity GetByPrimaryKey(string patientscheduleid)
    {
            return GetByPrimaryKey(patientscheduleid , null, null);
    }
    public Entity GetByPrimaryKey(string patientscheduleid, int? otherConnectionStringIndex)
    {
            return GetByPrimaryKey(patientscheduleid , null, otherConnectionStringIndex);
    }
    public Entity GetByPrimaryKey(string patientscheduleid, string sqlText)
    {
            return GetByPrimaryKey(patientscheduleid , sqlText, null);
    }
    /// <summary>
    /// Forwards sqlText to the DAO together with the key; the shorter overloads pass null for it.
    /// </summary>
    public Entity GetByPrimaryKey(string patientscheduleid, string sqlText, int? otherConnectionStringIndex)
    {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPatientscheduleDAO lDAO = new CPPatientscheduleDAO(data);
                return lDAO.GetByPrimaryKey(patientscheduleid , sqlText);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
    }

        /// <summary>
        /// Has no index parameter, so it always uses the connection that a null index selects. It
        /// returns the single Entity the DAO produces for the start to end range.
        /// </summary>
        public Entity GetByTimeData(DateTime start, DateTime end)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                  CPPatientscheduleDAO lDAO = new CPPatientscheduleDAO(data);
                return lDAO.GetByTimeData(start,end);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
