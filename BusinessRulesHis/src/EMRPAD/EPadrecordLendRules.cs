/*
 * Manages EMR record-lend rows keyed by inhosid, inhostimes and lenddoctorid. It passes entity
 * objects and EntityList collections to EPadrecordLendDAO. Every method can target another
 * connection by index; the overloads without one pass null. Writes go through Common, which opens
 * a connection, runs a delegate inside a SingleTransaction, commits, and on failure rolls back and
 * rethrows as LogonException. Reads open and close a connection without a transaction. After a
 * successful write, most methods call AcceptChange so the entities' edit state reflects what was
 * stored. Save chooses insert, update or delete from each entity's EditState.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    public class EPadrecordLendRules : BusinessRulesBase, IEPadrecordLendRules
    {
        #region 内部方法

        /// <summary>
        /// Runs the delegate on a new connection and DAO inside one transaction and returns the
        /// delegate's result. One exception anywhere in the delegate rolls back every DAO call it
        /// made. The list overloads therefore store all of their records or none of them. The
        /// connection is closed in finally in every case.
        /// </summary>
        private Int32 Common(Int32? otherConnectionStringIndex, Func<IDataAccess, EPadrecordLendDAO, Int32> func)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var single = new SingleTransaction(data);
            single.Begin();

            try
            {
                var dao = new EPadrecordLendDAO(data);
                var result = func(data, dao);
                single.Commit();
                return result;
            }
            catch (Exception ex)
            {
                single.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 增加，修改，删除

        public Int32 Insert(EPadrecordLendData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Returns whatever dao.Insert returns. AcceptChange runs only after the insert succeeds,
        /// so a failed insert leaves the entity's edit state as it was.
        /// </summary>
        public Int32 Insert(EPadrecordLendData entity, Int32? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
               delegate(IDataAccess data, EPadrecordLendDAO dao)
               {
                   var result = dao.Insert(entity);
                   entity.AcceptChange();
                   return result;
               });
        }

        public void Insert(EntityList<EPadrecordLendData> list)
        {
            Insert(list , null);
        }

        /// <summary>
        /// All records are inserted in one transaction. The constant 1 returned to Common is
        /// discarded by this void method.
        /// </summary>
        public void Insert(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    foreach (var record in list)
                    {
                        dao.Insert(record);
                    }
                    // AcceptChange runs only after every record is inserted; if record three of
                    // five fails, all five are rolled back and the list keeps its edit state.
                    list.AcceptChange();
                    return 1;
                });
        }

        public Int32 Update(EPadrecordLendData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Returns dao.Update's result and marks the entity accepted only after the update
        /// succeeds.
        /// </summary>
        public Int32 Update(EPadrecordLendData entity, Int32? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    var result = dao.Update(entity);
                    entity.AcceptChange();
                    return result;
                });
        }

        public void Update(EntityList<EPadrecordLendData> list)
        {
            Update(list , null);
        }

        /// <summary>
        /// Updates every record in one transaction, then accepts changes on the whole list.
        /// </summary>
        public void Update(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    foreach (var record in list)
                    {
                        dao.Update(record);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }

        public Int32 Delete(String inhosid, Int32 inhostimes, String lenddoctorid)
        {
            return Delete(inhosid, inhostimes, lenddoctorid, null);
        }

        /// <summary>
        /// Deletes by the three-part key alone, so the caller needs no entity object, and no
        /// AcceptChange is made.
        /// </summary>
        public Int32 Delete(String inhosid, Int32 inhostimes, String lenddoctorid, Int32? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    return dao.Delete(inhosid, inhostimes, lenddoctorid);
                });
        }

        /// <summary>
        /// Delegates with the entity's key fields and without a connection index, so it takes the
        /// same path as the overloads that pass null.
        /// </summary>
        public Int32 Delete(EPadrecordLendData entity)
        {
            return Delete(entity.Inhosid, entity.Inhostimes, entity.Lenddoctorid);
        }

        public Int32 Delete(EPadrecordLendData entity, Int32? otherConnectionStringIndex)
        {
            var result = Delete(entity.Inhosid, entity.Inhostimes, entity.Lenddoctorid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<EPadrecordLendData> list)
        {
            Delete(list , null);
        }

        /// <summary>
        /// Deletes each record's key in one transaction. Unlike the Insert and Update list
        /// overloads, it does not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    foreach (var record in list)
                    {
                        dao.Delete(record.Inhosid, record.Inhostimes, record.Lenddoctorid);
                    }
                    return 1;
                });
        }

        public void Save(EPadrecordLendData entity)
        {
            Save(entity , null);
        }

        public void Save(EPadrecordLendData entity, Int32? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    // Modified maps to update, Added to insert and Deleted to delete by key.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Inhosid, entity.Inhostimes, entity.Lenddoctorid);
                            break;
                        // Any other state writes nothing and returns before AcceptChange, so the
                        // entity's state is left unchanged.
                        default:
                            return 1;
                    }
                    entity.AcceptChange();
                    return 1;
                });
        }

        public void Save(EntityList<EPadrecordLendData> list)
        {
            Save(list , null);
        }

        /// <summary>
        /// All writes for the list, including removed items, go through one transaction.
        /// </summary>
        public void Save(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    // Each record is routed by its own EditState. Records in any other state are
                    // skipped, so a list with one Added and one unchanged record performs one
                    // insert.
                    foreach (var record in list)
                    {
                        switch (record.EditState)
                        {
                            case EntityState.Modified:
                                dao.Update(record);
                                continue;
                            case EntityState.Added:
                                dao.Insert(record);
                                continue;
                            case EntityState.Deleted:
                                dao.Delete(record.Inhosid, record.Inhostimes, record.Lenddoctorid);
                                continue;
                            default:
                                continue;
                        }
                    }
                    // DeleteList holds items kept separately from the enumerated records; each is
                    // deleted by key after the main loop, and a null DeleteList is skipped.
                    if (list.DeleteList != null)
                    {
                        foreach (var record in list.DeleteList)
                        {
                            dao.Delete(record.Inhosid, record.Inhostimes, record.Lenddoctorid);
                        }
                    }
                    // Accepting changes on the list comes last, after the loop and the DeleteList
                    // deletes have all succeeded.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region GetAll
        public EntityList<EPadrecordLendData> GetAll()
        {
            return GetAll(null,null,null);
        }

        public EntityList<EPadrecordLendData> GetAll(Int32? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Maps the flag onto the three-argument GetAll. When isOrderBy is true, context becomes
        /// orderBy and sqlText is null; otherwise context becomes sqlText. For example, (true, "X")
        /// calls GetAll("X", null, null).
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll(Boolean isOrderBy, String context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null ,null);
            }
            return GetAll(null, context, null);
        }

        /// <summary>
        /// Same mapping as the overload above, with the connection index passed through.
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll(Boolean isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null,otherConnectionStringIndex);
            }
            return GetAll(null,context,otherConnectionStringIndex);
        }

        public EntityList<EPadrecordLendData> GetAll(String orderBy, String sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads without a transaction. The order text and SQL text go to the DAO unchanged, and
        /// LogonException wraps any failure from the DAO.
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                return dao.GetAll(orderBy ,  sqlText);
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
        #region Get

        public EntityList<EPadrecordLendData> Get(String whereClause)
        {
            return Get(whereClause, null,null,null);
        }

        public EntityList<EPadrecordLendData> Get(String whereClause, Int32? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Like GetAll(bool, string): context is the order text when isOrderBy is true and the SQL
        /// text otherwise. The whereClause always goes through unchanged.
        /// </summary>
        public EntityList<EPadrecordLendData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null,null);
            }
            return Get(whereClause, null, context,null);
        }

        public EntityList<EPadrecordLendData> Get(String whereClause, Boolean isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null,otherConnectionStringIndex);
            }
            return Get(whereClause,null,context,otherConnectionStringIndex);
        }

        public EntityList<EPadrecordLendData> Get(String whereClause, String orderBy, String sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads without a transaction; the where, order and SQL texts go to the DAO as given.
        /// </summary>
        public EntityList<EPadrecordLendData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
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
        #endregion

        #region GetByPrimaryKey

        public EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid )
        {
            return GetByPrimaryKey(inhosid, inhostimes, lenddoctorid  ,null,null);
        }

        public EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , Int32? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(inhosid, inhostimes, lenddoctorid , null, otherConnectionStringIndex);
        }

        public EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , String sqlText)
        {
            return GetByPrimaryKey(inhosid, inhostimes, lenddoctorid , sqlText, null);
        }

        /// <summary>
        /// Looks up one record by the three-part key. sqlText is passed to the DAO as well and is
        /// null from the overloads that take none.
        /// </summary>
        public EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , String sqlText, Int32? otherConnectionStringIndex)
        {
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                return dao.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid , sqlText);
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

        #region 自定义方法
        /// <summary>
        /// 清除超过XXX借阅时间的病历
        /// </summary>
        public void DeleteLowOverTimes( int? otherConnectionStringIndex)
        {
            // Not routed through Common: the DAO call runs without a SingleTransaction here, and
            // the connection is closed in finally.
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                dao.DeleteLowOverTimes();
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
        /// 根据医生编码查询病历列表
        /// </summary>
        public EntityList<EPadrecordLendData> GetLends(string doctorid, int state, int? otherConnectionStringIndex)
        {
            // Queries by doctor id and state with no transaction, returning the DAO's list
            // directly.
            var data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                return dao.GetLends(doctorid, state);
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
        /// 审核
        /// </summary>
        public void Audit(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            // Audits each record by key inside one Common transaction, so one failure rolls back
            // every audit in the list. The list's edit state is not accepted afterwards.
            this.Common(otherConnectionStringIndex,
                delegate(IDataAccess data, EPadrecordLendDAO dao)
                {
                    foreach (var record in list)
                    {
                        dao.Audit(record.Inhosid, record.Inhostimes, record.Lenddoctorid);
                    }
                    return 1;
                });
        }

        /// <summary>
        /// 获取借阅科室列表
        /// </summary>
        public DataSet GetLendsOffices(string WORKKIND)
        {
            // Passes null as the connection index, so this always uses the same connection as the
            // overloads that take no index.
            var data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                return dao.GetLendsOffices(WORKKIND);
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
        /// 根据条件查询
        /// </summary>
        public EntityList<EPadrecordLendData> GetLendsAll(string officeid, int state)
        {
            // Like GetLendsOffices, it always uses the null connection index and reads without a
            // transaction.
            var data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                var dao = new EPadrecordLendDAO(data);
                return dao.GetLendsAll(officeid, state);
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
