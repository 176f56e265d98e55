/*
 * Creates, updates, deletes, saves and queries NAllotmentcontrolData entities by passing each
 * request to an NAllotmentcontrolDAO. The DAO is built on a connection that BusinessRulesBase
 * picks from an optional connection-string index. Every write goes through the private Common
 * helper, which opens the connection, begins a SingleTransaction, runs a lambda against the DAO
 * and commits, or rolls back and rethrows as LogonException. Overloads without the index pass
 * null, and the bool-plus-context overloads route context into either the orderBy slot or the
 * sqlText slot. New rows get ids from MaxSerialNo for N_ALLOTMENTCONTROL, padded with zeros. The
 * DataSet-returning queries pass a null index, run without a transaction and wrap errors in a
 * plain Exception.
 */
using System;
using IBusinessRules.His.Nurse;
using SystemFramework.NewCommon;
using EntityDAO.His.Nurse;
using EntityData.His.Nurse;
using EntityDAO.His.Common;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Nurse
{
    /// <summary>
    /// Inherits GetDataAccessByConnectionStringIndex from BusinessRulesBase and holds no fields of
    /// its own, so each call is independent of the others.
    /// </summary>
    public class NAllotmentcontrolRules : BusinessRulesBase, INAllotmentcontrolRules
    {

        ///////////////////////////////////////////////////////////////////////////////////
        // These are small Functions used by the Rules to consolidate while minimizing the code.

        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, NAllotmentcontrolDAO, int> func)
        {
            // This is the shared transaction wrapper. func receives the open connection and a DAO
            // bound to it, and its return value is handed back only after Commit succeeds.
            IDataAccess conn = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            conn.Open();
            SingleTransaction tran = new SingleTransaction(conn);
            // Open and Begin sit before the try, so an error in either one escapes without a
            // rollback and without being wrapped.
            tran.Begin();
            try
            {
                NAllotmentcontrolDAO dao = new NAllotmentcontrolDAO(conn);
                int returnValue = func(conn, dao);
                // If Commit itself throws, the catch block still calls Rollback and wraps the
                // error.
                tran.Commit();
                return returnValue;
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block closes the connection on success and on failure alike, so
                // callers never hold a connection after Common returns.
                conn.Close();
            }
        }

        /////////////////////////////////////////////////////////////////////////////////
        // Insert

        public int Insert(NAllotmentcontrolData entity)
        {
            // Passes null as the connection-string index, as every short overload in this class
            // does.
            return Insert(entity, null);
        }
        /// <summary>
        /// 与当前 示例关联的 Insert 
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The id is the next N_ALLOTMENTCONTROL serial, left-padded to 10 characters.
                    // For example, a serial "37" becomes "0000000037", and a serial of 10 or more
                    // characters is kept unchanged. Operatordate is stamped before the insert so
                    // the written entity carries it.
                    entity.Allotmentcontrolid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');
                    entity.Operatordate = DateTime.Now;
                    int returnValue = dao.Insert(entity);
                    // AcceptChange runs only after dao.Insert returns. A failed insert therefore
                    // leaves the edit state untouched, although the new id and date stay on the
                    // entity.
                    entity.AcceptChange();
                    return returnValue;
                });
        }

        public void Insert(EntityList<NAllotmentcontrolData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 与当前 示例关联的 Insert 
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Each item draws its own fresh serial inside the loop. If any insert throws,
                    // the earlier inserts in this call are rolled back, but the ids and dates
                    // already set on the in-memory items remain and list.AcceptChange is never
                    // reached.
                    foreach (var item in list)
                    {
                        item.Allotmentcontrolid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');
                        item.Operatordate = DateTime.Now;
                        dao.Insert(item);
                    }
                    list.AcceptChange();
                    // The lambda returns a constant 1, ignoring the per-row DAO results, and the
                    // void overload discards even that value.
                    return 1;
                });
        }


        /////////////////////////////////////////////////////////////////////////////
        // Update
        public int Update(NAllotmentcontrolData entity)
        {
            return Update(entity, null);
        }

        public int Update(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Operatordate is refreshed on every update, and Allotmentcontrolid is left
                    // unchanged.
                    entity.Operatordate = DateTime.Now;
                    int returnValue = dao.Update(entity);
                    // AcceptChange follows the DAO call, so it is skipped when the update throws.
                    entity.AcceptChange();
                    return returnValue;
                });
        }

        public void Update(EntityList<NAllotmentcontrolData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 与当前 示例关联的 Update 
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // All updates share one transaction, so a failure on any entity undoes the
                    // ones before it, and list.AcceptChange is not called.
                    foreach (var entity in list)
                    {
                        entity.Operatordate = DateTime.Now;
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });

        }



        /////////////////////////////////////////////////////////////////////////////////
        //删除 Delete
        public int Delete(string allotmentcontrolid)
        {
            return Delete(allotmentcontrolid, null);
        }

        public int Delete(string allotmentcontrolid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The DAO's return value passes straight through Common to the caller.
                    return dao.Delete(allotmentcontrolid);
                });
        }


        public int Delete(NAllotmentcontrolData entity)
        {
            // Uses the entity only for its id and forwards with a null index; the entity's edit
            // state is not changed.
            return Delete(entity.Allotmentcontrolid);
        }

        public int Delete(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            // Forwards the entity's id together with the given index to the string-based Delete.
            int result = this.Delete(entity.Allotmentcontrolid, otherConnectionStringIndex);

            return result;
        }


        public void Delete(EntityList<NAllotmentcontrolData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 与当前 示例关联的 Delete 
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Deletes by id inside one transaction. Unlike the insert and update list
                    // overloads, this one does not call list.AcceptChange.
                    foreach (var entity in list)
                    {
                        dao.Delete(entity.Allotmentcontrolid);
                    }
                    return 1;
                });
        }


        /////////////////////////////////////////////////////////////////////////////////
        // 保存数据


        public void Save(NAllotmentcontrolData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 与当前 示例关联的 Save 
        /// </summary>
        /// <param name="entity"></param>
        public void Save(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // EditState picks the DAO operation, so a single Save call can insert, update
                    // or delete depending on how the entity was edited.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            // Added entities get a serial padded to 4 characters, so "37" becomes
                            // "0037"; Operatordate is not set on this path.
                            entity.Allotmentcontrolid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(4, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            // On this path Operatordate keeps whatever value the entity already
                            // holds.
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            // The id of a Deleted entity must still be set, because it is the only
                            // value passed to the DAO.
                            dao.Delete(entity.Allotmentcontrolid);
                            break;
                        default:
                            // Any other state writes nothing and returns before AcceptChange, so
                            // the entity is left as it was.
                            return 1;
                    }
                    // This line is reached only after an Added, Modified or Deleted entity has
                    // been written without an error.
                    entity.AcceptChange();
                    return 1;
                });
        }

        public void Save(EntityList<NAllotmentcontrolData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 与当前 示例关联的 Save 
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (var entity in list)
                    {
                        // Each entity is handled by its own EditState, using the same rules as the
                        // single-entity Save, including the 4-character padding for Added
                        // entities.
                        switch (entity.EditState)
                        {
                            case EntityState.Added:
                                entity.Allotmentcontrolid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(4, '0');
                                dao.Insert(entity);
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Allotmentcontrolid);
                                break;
                            default:
                                // Entities in other states are skipped, but the loop continues
                                // with the rest of the list.
                                break;
                        }
                    }
                    // Entries in list.DeleteList are also deleted by id after the main loop,
                    // within the same transaction. A null DeleteList is skipped.
                    if (list.DeleteList != null)
                    {
                        foreach (var entity in list.DeleteList)
                        {
                            dao.Delete(entity.Allotmentcontrolid);
                        }
                    }
                    // AcceptChange runs once for the whole list, and only after every insert,
                    // update and delete has succeeded.
                    list.AcceptChange();
                    
                    return 1;
                });
        }

        ///////////////////////////////////////////////////////////////
        /// 与当前 示例无关的取数据 

        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindNurseIfro()
        {
            // Uses a null index and no transaction. Errors are wrapped in a plain Exception, so a
            // caller that catches only LogonException will not catch failures from these queries.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                return dal.FindNurseIfro();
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

        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <param name="codeno"></param>
        /// <returns></returns>
        public DataSet getfileds(string codeno)
        {
            // Passes codeno unchanged to the DAO's getfiled, which has a different name from this
            // method.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                return dal.getfiled(codeno);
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

        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <param name="officename"></param>
        /// <returns></returns>
        public DataSet FindNurse(string officename)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // The cast to object makes the call bind to a DAO FindNurse overload whose
                // parameter is object.
                return dal.FindNurse((object)officename);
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

        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindALLOffice()
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // Takes no filter and returns whatever the DAO's FindALLOffice query yields.
                return dal.FindALLOffice();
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

        public DataSet FindNurseMX(string officename)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // Unlike FindNurse, officename is passed as a string without a cast.
                return dal.FindNurseMX(officename);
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

        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <param name="codeno"></param>
        /// <returns></returns>
        public DataSet GetID(string codeno)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // Like the other DataSet queries, the connection is closed before the caller reads
                // the result.
                return dal.GetID(codeno);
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


        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetUserID(string userid)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // userid is forwarded unchanged; any filtering by it is done by the DAO.
                return dal.GetUserID(userid);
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
        /// <summary>
        /// 获取病人领取信息
        /// </summary>
        /// <param name="SysID"></param>
        /// <returns></returns>
        public DataSet GetFill(string SysID)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                // SysID is forwarded unchanged to the DAO's GetFill.
                return dal.GetFill(SysID);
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


        ////////////////////////////////////////////////////////////////
        // Get All

        public EntityList<NAllotmentcontrolData> GetAll()
        {
            // With all three arguments null, no ordering, no custom SQL and a null connection
            // index reach the DAO.
            return GetAll(null, null, null);
        }

        public EntityList<NAllotmentcontrolData> GetAll(int? otherConnectionStringIndex)
        {
            // Keeps ordering and SQL text null and forwards only the connection index.
            return GetAll(null, null, otherConnectionStringIndex);

        }

        public EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy chooses the slot for context. For example, GetAll(true, "X") calls
            // GetAll("X", null, null), while GetAll(false, "X") calls GetAll(null, "X", null).
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }
        /// <summary>
        /// 于当前 示例关联的 GetAll 
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same slot choice as the two-argument form, but the connection index is passed
            // through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText)
        {
            // Forwards orderBy and sqlText unchanged with a null index.
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 与当前 示例关联的 GetAll 
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Every GetAll overload ends here. The read runs without a transaction, and errors are
            // wrapped in LogonException, unlike the DataSet queries above.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                return dal.GetAll(orderBy, sqlText);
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

        /////////////////////////////////////////////////////////////////////////
        //取数据 Get

        public EntityList<NAllotmentcontrolData> Get(string whereClause)
        {
            // whereClause is always passed on, while orderBy, sqlText and the index stay null.
            return Get(whereClause, null, null, null);
        }

        public EntityList<NAllotmentcontrolData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);

        }

        /// <summary>
        /// 于当前 示例关联的 Get 
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The same routing as GetAll: true makes context the orderBy, and false makes it the
            // sqlText, with whereClause forwarded in both cases.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }
        /// <summary>
        /// 于当前 示例关联的 Get 
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the three-argument form, plus the connection index.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards all three strings unchanged with a null index.
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 于当前 示例关联的 Get 
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Every Get overload ends here. whereClause, orderBy and sqlText reach dal.Get
            // unchanged, and the connection is closed before the list is returned.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                return dal.Get(whereClause, orderBy, sqlText);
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

        //////////////////////////////////////////////////////////////////////////
        // GetByPrimaryKey

        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid)
        {
            // With only the id given, sqlText and the index are both null.
            return this.GetByPrimaryKey(allotmentcontrolid, null, null);
        }

        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, int? otherConnectionStringIndex)
        {
            // Keeps sqlText null and forwards only the connection index.
            return this.GetByPrimaryKey(allotmentcontrolid, null, otherConnectionStringIndex);

        }


        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText)
        {
            // Forwards the id and sqlText with a null index.
            return GetByPrimaryKey(allotmentcontrolid, sqlText, null);
        }
        /// <summary>
        /// 与当前 示例关联的 GetByPrimaryKey 
        /// </summary>
        /// <param name="allotmentcontrolid"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText, int? otherConnectionStringIndex)
        {
            // Every GetByPrimaryKey overload ends here. The lookup runs without a transaction, and
            // any DAO error is rethrown as LogonException.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NAllotmentcontrolDAO dal = new NAllotmentcontrolDAO(data);
                return dal.GetByPrimaryKey(allotmentcontrolid, sqlText);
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

    }
}
