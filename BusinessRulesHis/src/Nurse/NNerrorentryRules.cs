/*
 * Business-rule layer for N_errorentry records (NNerrorentryData) that turns every call into one
 * short-lived NNerrorentryDAO session. Writes go through the private Common helper. It opens the
 * connection chosen by an optional connection-string index, begins a SingleTransaction, runs the
 * supplied lambda with a fresh DAO, commits and closes; any failure rolls back and is rethrown as
 * a LogonException. Overloads without an index forward null. Insert stamps a new padded serial id
 * and the current time, Update refreshes the time, and Save dispatches on each entity's EditState.
 * Reads open a connection without a transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using EntityDAO.His.Nurse;

using IBusinessRules.His.Nurse;
using EntityDAO.His.Common;
namespace BusinessRules.His.Nurse
{
    /// <summary>
    /// N_errorentryRules。
    /// </summary>
    public class NNerrorentryRules: SystemFramework.NewCommon.BusinessRulesBase, INNerrorentryRules
    {
        #region CUD基础方法

        /// <summary>
        /// This is the shared transaction wrapper for every write. func receives both the open
        /// connection and a DAO bound to it, and its int result is returned after Commit. A null
        /// otherConnectionStringIndex is handed to the base class unchanged.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, NNerrorentryDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // Everything the lambda does, including a loop over a whole list, runs inside this
                // one transaction. If the third of five rows throws, the first two are covered by
                // the same Rollback.
                int result = func(data, dao);
                // Commit runs only after func has returned normally, so any AcceptChange made
                // inside func has already happened by the time Commit is called.
                trans.Commit();
                return result;
            }
            catch (Exception e)
            {
                // Rolls back before rethrowing; the original exception is kept as the
                // InnerException of the LogonException.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after both commit and rollback paths.
                data.Close();
            }
        }
        #region 增

        public int Insert(NNerrorentryData entity)
        {
            // Forwards null as the connection index, which leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }
        public int Insert(NNerrorentryData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                 {
                    // The id is the next serial number for the N_ALLOTMENTCONTROL key, left-padded
                    // with zeros to ten characters. A serial of 123 becomes 0000000123, and one
                    // that is already ten or more characters long is kept unchanged. Any id
                    // already set on the entity is overwritten.
                    entity.Errorentryid=new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10,'0');//分配序列号
                    // Operatordate is set from DateTime.Now, replacing any value the caller put
                    // there.
                    entity.Operatordate=DateTime.Now;
                    int result =dao.Insert(entity);

                    // AcceptChange runs only after dao.Insert has returned, so an insert that
                    // throws leaves the entity's edit state as it was.
                    entity.AcceptChange();
                    return result;
                 }
                );
        }

        public void Insert(EntityList<NNerrorentryData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                 {
                     // Each entity in the list gets its own serial and timestamp just before its
                     // insert, and the ints that dao.Insert returns are discarded.
                     foreach (NNerrorentryData entity in list)
                     {
                         entity.Errorentryid=new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10,'0');//分配序列号
						                                         entity.Operatordate=DateTime.Now;
                            dao.Insert(entity);
                     }
                     // The whole list is accepted once, after every row has been inserted.
                     list.AcceptChange();
                     // The list overload returns void, so this 1 only satisfies the Func signature
                     // that Common expects.
                     return 1;
                 }
                );
        }
        #endregion

        #region 改

        public int Update(NNerrorentryData entity)
        {
            return Update(entity, null);
        }
        public int Update(NNerrorentryData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                 {
                    // Only the timestamp is changed here; the rest of the entity is written as the
                    // caller left it.
                    entity.Operatordate=DateTime.Now;
                    int result =dao.Update(entity);

                    entity.AcceptChange();
                    return result;
                 }
                );
        }

        public void Update(EntityList<NNerrorentryData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (NNerrorentryData entity in list)
                    {
                        entity.Operatordate=DateTime.Now;
                        // Each entity is stamped with its own DateTime.Now, and the int that each
                        // dao.Update returns is discarded.
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                }
            );
        }
        #endregion

        #region 删

        public int Delete(string errorentryid)
        {
            return Delete(errorentryid, null);
        }
        public int Delete(string errorentryid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Deletes by id alone and returns the DAO's result.
                    return dao.Delete(errorentryid);
                }
            );
        }
        public int Delete(NNerrorentryData entity)
        {
            // Delegates to the string overload, so the delete runs in its own transaction and only
            // the entity's Errorentryid is used.
            return this.Delete(entity.Errorentryid);
        }
        public int Delete(NNerrorentryData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.Errorentryid, otherConnectionStringIndex);
            return result;
        }
        public void Delete(EntityList<NNerrorentryData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (NNerrorentryData entity in list)
                    {
                        // All deletions share one transaction, and unlike the Insert and Update
                        // list overloads, this one never calls AcceptChange on the list.
                        dao.Delete(entity.Errorentryid);
                    }
                    return 1;
                }
            );
        }
        #endregion

        #region 增/改/删 的混合操作

        public void Save(NNerrorentryData entity)
        {
            Save(entity, null);
        }
        public void Save(NNerrorentryData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Added entities are inserted as they stand, without the new serial id or
                    // Operatordate that Insert assigns. Modified entities are updated without a
                    // fresh Operatordate.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Errorentryid);
                            break;
                        default:
                            // Any other state writes nothing and returns before AcceptChange.
                            return 1;

                    }

                    entity.AcceptChange();
                    return 1;


                }
            );
        }
        public void Save(EntityList<NNerrorentryData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {

                    // Entities still in the list but marked Deleted are deleted here; those in any
                    // state other than Added, Modified or Deleted are skipped by continue.
                    foreach (NNerrorentryData entity in list)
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
                                dao.Delete(entity.Errorentryid);
                                break;
                            default:
                                continue;

                        }
                    }

                    // DeleteList is checked for null before use. Its entities are deleted by id
                    // after the main loop, in the same transaction.
                    if (list.DeleteList != null)
                    {
                        foreach (NNerrorentryData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Errorentryid);
                        }
                    }

                    // AcceptChange is applied to the whole list once every insert, update and
                    // delete has gone through.
                    list.AcceptChange();
                    return 1;
                }
            );
        }
        #endregion
        #endregion CUD基础方法


        #region GetBy...

        /// <summary>
        /// This is a read-only lookup with no transaction. Errors are rethrown as a plain Exception
        /// rather than a LogonException, so callers that catch only LogonException will not see
        /// them.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {
            // Passes null instead of an index, the same value that the index-free write overloads
            // forward.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);

            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                return dao.GetDataFill(codeno);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                // The connection is closed after the return expression has produced the DataSet
                // and before the caller receives it.
                data.Close();
            }
        }
        public DataSet GetData()
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // Follows the same pattern as GetDataFill but takes no argument.
                return dao.GetData();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }        

        public DataSet GetID(string codeno)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // codeno is passed to the DAO unchanged, with no null or empty check here.
                return dao.GetID(codeno);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet GetUserID(string userid)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // userid is passed to the DAO unchanged.
                return dao.GetUserID(userid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet GetFill(string SysID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // SysID is passed to the DAO unchanged.
                return dao.GetFill(SysID);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region GetAll

        public EntityList<NNerrorentryData> GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList<NNerrorentryData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy decides what context is used for. True sends it as orderBy with sqlText null,
        /// so GetAll(true, x) becomes GetAll(x, null, null); false sends it as sqlText.
        /// </summary>
        public EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context);

        }
        public EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);

        }
        public EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
           
            // Unlike GetDataFill and the other GetBy methods, GetAll and Get take
            // otherConnectionStringIndex into account and rethrow failures as LogonException.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // Either orderBy or sqlText may be null, and what each does is left to the DAO.
                return dao.GetAll(orderBy, sqlText);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion


        #region Get

        public EntityList<NNerrorentryData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<NNerrorentryData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        public EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same mapping as the bool GetAll overloads: true makes context the orderBy
            // argument, and false makes it sqlText.
            if (isOrderBy)
                return Get(whereClause, context, null,null);
            else
                return Get(whereClause, null, context, null);

        }
        public EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);

        }
        public EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText,null);
        }
        public EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // whereClause is always passed on. When this method is reached through the bool
                // overloads, at most one of orderBy and sqlText is non-null.
                return dao.Get(whereClause, orderBy, sqlText);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }



        /// <summary>
        /// This chain of overloads ends in the three-argument form, and each step fills a missing
        /// sqlText or connection index with null.
        /// </summary>
        public NNerrorentryData GetByPrimaryKey(string errorentryid)
        {
            return GetByPrimaryKey(errorentryid, null, null);
        }
        public NNerrorentryData GetByPrimaryKey(string errorentryid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(errorentryid, null, otherConnectionStringIndex);
        }
        public NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText)
        {
            return GetByPrimaryKey(errorentryid,  sqlText, null);
        }
        public NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                NNerrorentryDAO dao = new NNerrorentryDAO(data);
                // Returns whatever the DAO gives for the key; what happens when no row matches is
                // decided by the DAO.
                return dao.GetByPrimaryKey(errorentryid, sqlText);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
    }
}
