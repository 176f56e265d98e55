/*
 * Business rules for rows keyed by a gradeid and a medrecid pair, passing each call to an
 * EGrademedrectypeDAO built on a data access object picked by an optional connection string index.
 * All writes go through Common, which opens the connection, begins a SingleTransaction, runs a
 * delegate against the DAO, then commits or rolls back and always closes. Reads open and close
 * their own connection with no transaction. Every overload without an index passes null. Allot
 * brings the stored rows for one gradeId into line with a given list, inserting and deleting only
 * the difference.
 */
#region

using System;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;

#endregion

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// EGrademedrecTypeRules class
    /// </summary>
    public class EGrademedrectypeRules : BusinessRulesBase, IBusinessRules.His.EMRPAD.IEGrademedrectypeRules
    {
        #region IEGrademedrectypeRules Members
        /// <summary>
        /// Runs func inside one transaction on the connection chosen by otherConnectionStringIndex
        /// and returns whatever func returns. Any exception, from the DAO or from Commit, leads to
        /// a rollback and is rethrown as LogonException with the original message and the original
        /// exception as inner.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EGrademedrectypeDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            // The connection is opened first and the transaction is begun on it, so every DAO call
            // made by func shares this one transaction.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);

                // The delegate's value is passed through unchanged: single-entity overloads return
                // the DAO row count, while the list overloads return a fixed 1.
                int count = func(data, dao);
                trans.Commit();
                return count;
            }
            catch (Exception ex)
            {
                // Rolling back undoes every write func made before the failure, so a list
                // operation is applied as a whole or not at all.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection is never left open by this
                // method.
                data.Close();
            }
        }


        public int Insert(EGrademedrectypeData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            // AcceptChange is reached only if dao.Insert did not throw, so a failed insert leaves
            // the entity's change state as it was.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int count = dao.Insert(entity);
                    entity.AcceptChange();
                    return count;
                });

        }

        public void Insert(EntityList<EGrademedrectypeData> list)
        {
            this.Insert(list, null);
        }

        public void Insert(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            // Entities are inserted in list order. If any insert throws, the earlier ones are
            // rolled back and list.AcceptChange is never called. The fixed 1 is dropped by this
            // void overload.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (EGrademedrectypeData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }


        public int Update(EGrademedrectypeData entity)
        {
            return this.Update(entity, null);
        }

        public int Update(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single insert: the DAO update count is returned, and the entity
            // is accepted only after the update succeeds.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int count = dao.Update(entity);
                    entity.AcceptChange();
                    return count;
                });

        }

        public void Update(EntityList<EGrademedrectypeData> list)
        {
            this.Update(list, null);
        }

        public void Update(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            // Each entity is updated in turn inside the shared transaction. The whole list is
            // accepted once, and only after every update has succeeded.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (EGrademedrectypeData entity in list)
                    {

                        dao.Update(entity);

                    }
                    list.AcceptChange();
                    return 1;
                });
        }


        public int Delete(string gradeid, string medrecid)
        {
            return this.Delete(gradeid, medrecid, null);
        }

        public int Delete(string gradeid, string medrecid, int? otherConnectionStringIndex)
        {
            // Returns the DAO's delete count for this key pair. No entity is involved, so there is
            // nothing to accept.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    return dao.Delete(gradeid, medrecid);
                });

        }

        public int Delete(EGrademedrectypeData entity)
        {
            // Only Gradeid and Medrecid are read from the entity; its other fields are ignored,
            // and unlike Insert and Update its change state is not accepted.
            return this.Delete(entity.Gradeid, entity.Medrecid);
        }

        public int Delete(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Gradeid, entity.Medrecid, otherConnectionStringIndex);
        }

        public void Delete(EntityList<EGrademedrectypeData> list)
        {
            this.Delete(list, null);
        }

        public void Delete(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its key pair inside one transaction. Unlike the insert and
            // update list overloads, list.AcceptChange is not called here.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (EGrademedrectypeData entity in list)
                    {

                        dao.Delete(entity.Gradeid, entity.Medrecid);

                    }
                    return 1;
                });
        }


        public void Save(EGrademedrectypeData entity)
        {
            this.Save(entity, null);
        }

        public void Save(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            // Chooses the DAO call from EditState. For example, a Modified entity is updated and
            // then accepted. Any other state returns 1 early, so the entity is neither written nor
            // accepted.
            this.Common(otherConnectionStringIndex, (data, dao) =>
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
                            dao.Delete(entity.Gradeid, entity.Medrecid);
                            break;
                        default:
                            return 1;
                    }

                    entity.AcceptChange();
                    return 1;
                });
        }

        public void Save(EntityList<EGrademedrectypeData> list)
        {
            this.Save(list, null);
        }

        public void Save(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            // Writes each entity according to its EditState. It then deletes the entities held in
            // list.DeleteList, all in one transaction, and accepts the list only once every write
            // has succeeded.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (EGrademedrectypeData entity in list)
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
                                dao.Delete(entity.Gradeid, entity.Medrecid);
                                break;
                            default:
                                // Entities in any other state are skipped; nothing follows the
                                // switch in the loop, so this behaves the same as break.
                                continue;
                        }
                    }

                    // A null DeleteList is skipped, so a list with no removed entities issues only
                    // the per-entity writes above.
                    if (list.DeleteList != null)
                    {
                        foreach (EGrademedrectypeData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Gradeid, entity.Medrecid);
                        }
                    }
                    list.AcceptChange();
                    return 1;
                });
        }

        public EntityList<EGrademedrectypeData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        public EntityList<EGrademedrectypeData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot context fills. For example, GetAll(true, "x") calls
        /// GetAll("x", null, null), while GetAll(false, "x") calls GetAll(null, "x", null).
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }

            return this.GetAll(null, context, null);
        }

        public EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }

            return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads run with no transaction. The DAO result is returned from inside try, so the
        /// finally block closes the connection after the list is built. Errors are rethrown as
        /// LogonException.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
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


        public EntityList<EGrademedrectypeData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<EGrademedrectypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// As with GetAll, isOrderBy routes context into either the orderBy or the sqlText
        /// argument; whereClause is passed through unchanged.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }

            return this.Get(whereClause, null, context, null);
        }

        public EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }

            return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Opens a connection without a transaction, returns the DAO's filtered list, and always
        /// closes the connection in finally.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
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


        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid)
        {
            return this.GetByPrimaryKey(gradeid, medrecid, null, null);
        }

        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(gradeid, medrecid, null, otherConnectionStringIndex);
        }

        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText)
        {
            return this.GetByPrimaryKey(gradeid, medrecid, sqlText, null);
        }

        /// <summary>
        /// The full overload that the shorter GetByPrimaryKey forms funnel into, with null for any
        /// missing sqlText or index. The returned value is whatever the DAO produces for this key
        /// pair.
        /// </summary>
        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
                return dao.GetByPrimaryKey(gradeid, medrecid, sqlText);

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
        /// The index is used to open this method's own connection and is also passed on to the
        /// DAO's GetByGradeId.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetByGradeId(string gradeId, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
                return dao.GetByGradeId(gradeId, otherConnectionStringIndex);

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
        /// Makes the stored rows for gradeId match list. The stored rows are read through
        /// GetByGradeId, which opens its own separate connection outside the transaction begun
        /// below. List entries are inserted with their own Gradeid values; gradeId only selects
        /// which stored rows are compared.
        /// </summary>
        public int Allot(EntityList<EGrademedrectypeData> list, string gradeId, int? otherConnectionStringIndex)
        {
            int result = 0;

            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityList<EGrademedrectypeData> goalList = this.GetByGradeId(gradeId, otherConnectionStringIndex);
                // Three cases. Both empty: nothing is written. Only stored rows empty: every list
                // entry is inserted. Stored rows present: the sets are compared.
                if ((list.Count == 0) && (goalList.Count == 0))
                {
                    //两个为空不作移动
                }
                else if ((list.Count != 0) && (goalList.Count == 0))//goalList为空
                {
                    EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
                    foreach (EGrademedrectypeData temp in list)
                    {
                        dao.Insert(temp);
                    }
                }
                else if (goalList.Count != 0)
                {
                    // This branch also covers an empty list: no stored row is in it, so every
                    // stored row is deleted and nothing is inserted.
                    EGrademedrectypeDAO dao = new EGrademedrectypeDAO(data);
                    foreach (EGrademedrectypeData goalTemp in goalList)
                    {
                        // Matching uses Contains, so whether a stored row and a list entry count
                        // as the same depends on EGrademedrectypeData equality. For example,
                        // stored {A, B} and list {B, C} delete A, insert C and leave B untouched.
                        if (!list.Contains(goalTemp))    //goal有，list没有
                        {
                            dao.Delete(goalTemp.Gradeid, goalTemp.Medrecid);
                        }

                    }
                    foreach (EGrademedrectypeData temp in list)
                    {
                        // Entries already stored are skipped, so rerunning Allot with the same
                        // list writes nothing.
                        if (!goalList.Contains(temp))    //list有，goal没有
                        {
                            dao.Insert(temp);
                        }
                    }
                }
                // Deletes and inserts are committed together; a failure in either loop rolls both
                // back.
                trans.Commit();
            }
            catch (Exception ex)
            {
                result++;
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

            // On every normal return the result is 0; a failure reaches the caller only as the
            // LogonException thrown above.
            return result;
        }

        public int DeleteByGradeId(string gradeid, int? otherConnectionStringIndex)
        {
            // Uses the DAO's single-argument Delete to remove all rows for one gradeid in one
            // transaction, and returns the DAO's count.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    return dao.Delete(gradeid);
                });
        }
        #endregion
    }
}
