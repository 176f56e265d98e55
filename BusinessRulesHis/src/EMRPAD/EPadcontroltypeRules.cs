/*
 * Provides transactional and read-only database access for EPadcontroltypeData records through
 * EPadcontroltypeDAO, with one pair of overloads per operation: one takes no connection index and
 * one takes an optional otherConnectionStringIndex. Each write goes through Common, which opens a
 * connection, runs the DAO work inside a SingleTransaction, commits, and marks the entity or list
 * as accepted after the DAO calls succeed. Read methods open a connection without a transaction
 * and close it in a finally block. Failures on either path are rethrown as LogonException carrying
 * the original message and inner exception. The overloads without an index pass null, which
 * selects the connection that GetDataAccessByConnectionStringIndex picks for null.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD; 

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// Holds no fields, so each call builds its own IDataAccess and DAO, and no connection or
    /// transaction is shared between calls.
    /// </summary>
    public class EPadcontroltypeRules : BusinessRulesBase, IBusinessRules.His.EMRPAD.IEPadcontroltypeRules
    {
        /// <summary>
        /// Runs func inside one transaction on a connection chosen by otherConnectionStringIndex
        /// and returns func's result unchanged. The steps run in a fixed order: open, begin, run,
        /// commit. Any exception from func or from Commit triggers Rollback, and the connection is
        /// closed in every case.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadcontroltypeDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            // The transaction is created after Open, so the connection must already be open before
            // SingleTransaction begins on it.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                EPadcontroltypeDAO dao = new EPadcontroltypeDAO(data);
                // The delegate gets both the raw IDataAccess and a DAO bound to it. Every DAO call
                // inside the delegate therefore uses this connection and transaction, and either
                // all of them commit or all of them roll back.
                int retInt = func(data, dao);
                st.Commit();
                return retInt;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so no partial writes from a batch stay in the
                // database when one DAO call fails.
                st.Rollback();
                // Every failure type, including database errors, comes out of this method as
                // LogonException with the original exception kept as InnerException. Callers that
                // catch specific exception types must inspect InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success as well as after the rethrow, so callers never need to
                // close the connection themselves.
                data.Close();
            }
        }
        
        /// <param name="entity">เอนทิตี</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Insert(EPadcontroltypeData entity)
        {
            return this.Insert(entity, null);
        }
        
        /// <param name="entity">เอนทิตี</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Insert(EPadcontroltypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int retInt = dao.Insert(entity);
                // AcceptChange runs only if dao.Insert did not throw, so an entity whose insert
                // failed keeps its edit state and can be saved again.
                entity.AcceptChange();
                return retInt;
            });
        }

        /// <param name="list">เอนทิตีลิสต์ของเอนทิตี</param>
        public void Insert(EntityList<EPadcontroltypeData> list)
        {
            this.Insert(list, null);
        }
        
        /// <param name="list">เอนทิตีลิสต์ของเอนทิตี</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        public void Insert(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction. If the third of five inserts throws,
            // the first two are rolled back as well.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadcontroltypeData entity in list)
                {
                    dao.Insert(entity);
                }
                // The list's changes are accepted only after every insert has returned. If any
                // insert throws, this step is skipped.
                list.AcceptChange();
                // Returns a fixed 1 rather than a row count, because this overload returns void
                // and discards the value.
                return 1;
            });
        }

        /// <param name="entity">เอนทิตี</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Update(EPadcontroltypeData entity)
        {
            return this.Update(entity, null);
        }

        /// <param name="entity">เอนทิตี</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Update(EPadcontroltypeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int retInt = dao.Update(entity);
                // Same order as Insert: state is accepted only after the DAO update returned
                // without an exception.
                entity.AcceptChange();
                return retInt;
            });
        }

        /// <param name="list">เอนทิตลิสต์ของเอนทิตี</param>
        public void Update(EntityList<EPadcontroltypeData> list)
        {
            this.Update(list, null);
        }
        
        /// <param name="list">เอนทิตีลิสต์ของเอนทิตี</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        public void Update(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in the list inside one transaction, whatever its EditState is.
            // Use Save for the list if only the changed entities should be written.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadcontroltypeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <param name="padcontrolid">主键</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Delete(string padcontrolid)
        {
            return this.Delete(padcontrolid, null);
        }

        /// <param name="padcontrolid">主键</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Delete(string padcontrolid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by primary key only. Its return value is what dao.Delete reports as the
                // affected row count, so 0 means no row had that key.
                return dao.Delete(padcontrolid);
            });
        }
        
        /// <param name="entity">entity</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Delete(EPadcontroltypeData entity)
        { 
            // Reads Padcontrolid before any connection is opened. A null entity therefore throws
            // NullReferenceException directly instead of a LogonException.
            return this.Delete(entity.Padcontrolid);
        }

        /// <param name="entity">entity</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>数据库的表受影响的行数</returns>
        public int Delete(EPadcontroltypeData entity, int? otherConnectionStringIndex)
        {
            int ret = this.Delete(entity.Padcontrolid, otherConnectionStringIndex);
            return ret;
        }
        
        /// <param name="list">entity list</param>
        public void Delete(EntityList<EPadcontroltypeData> list)
        {
            this.Delete(list, null);
        }

        /// <param name="list">entity list</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        public void Delete(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by its Padcontrolid in one transaction, regardless of the
            // entity's EditState.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadcontroltypeData entity in list)
                {
                    dao.Delete(entity.Padcontrolid);
                }
                return 1;
            });
        }

        /// <param name="entity">เอนทิตี</param>
        public void Save(EPadcontroltypeData entity)
        {
            Save(entity, null);
        }

        /// <param name="entity">เอนทิตี</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        public void Save(EPadcontroltypeData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from EditState. For example, an Added entity is inserted
                // and then accepted, so a second Save on it finds UnChanged and writes nothing.
                switch (entity.EditState)
                {
                    // UnChanged returns early without calling AcceptChange, since there is nothing
                    // to accept. The transaction still opens and commits, with no statements in
                    // it.
                    case EntityState.UnChanged: return 1;
                    case EntityState.Modified: dao.Update(entity); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    // A Deleted entity is removed by key and then accepted like the other states.
                    case EntityState.Deleted: dao.Delete(entity.Padcontrolid); break;
                    // Any EditState not listed above is ignored in the same way as UnChanged.
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <param name="list">entitylist</param>
        public void Save(EntityList<EPadcontroltypeData> list)
        {
            this.Save(list, null);
        }

        /// <param name="list">列表的实体</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        public void Save(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex)
        {
            // Saves a whole list in one transaction. Each entity's EditState selects Update,
            // Insert, Delete or nothing, and then the entities held in the list's DeleteList are
            // deleted.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadcontroltypeData entity in list)
                {
                    switch (entity.EditState)
                    {
                        // Unchanged entities produce no statement, so a list with nothing edited
                        // performs no DAO calls at all.
                        case EntityState.UnChanged: break;
                        case EntityState.Modified: dao.Update(entity); break;
                        case EntityState.Added: dao.Insert(entity); break;
                        case EntityState.Deleted: dao.Delete(entity.Padcontrolid); break;
                    }
                }

                // DeleteList may be null, for example when nothing was removed from the list. The
                // check keeps the loop from throwing in that case.
                if (list.DeleteList != null)
                {
                    foreach (EPadcontroltypeData entity in list.DeleteList)
                    {
                        // DeleteList entries are deleted by key without looking at their
                        // EditState.
                        dao.Delete(entity.Padcontrolid);
                    }
                }
                // Accepting happens only after every insert, update and delete in this batch
                // returned. A failure anywhere skips it, so the list keeps all of its pending
                // changes for a retry.
                list.AcceptChange();
                return 1;
            });
        }

        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll()
        {
            // The string casts choose the GetAll(string orderBy, string sqlText) overload. Both
            // arguments are null, so no ordering or extra SQL is added.
            return this.GetAll((string)null, (string)null);
        }
       
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <param name="isOrderBy">为真时context作为排序条件，否则作为附加的SQL语句</param>
        /// <param name="context">排序条件或附加的SQL语句</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll(bool isOrderBy, string context)
        {
            // The flag only routes context into one of two slots. isOrderBy true makes context the
            // orderBy argument; false makes it the extra SQL text, with orderBy null.
            if (isOrderBy)
            {
                return this.GetAll(context, (string)null);
            }
            return this.GetAll((string)null, context);
        }
        
        /// <param name="isOrderBy">为真时context作为排序条件，否则作为附加的SQL语句</param>
        /// <param name="context">排序条件或附加的SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, (string)null, otherConnectionStringIndex);
            }
            return this.GetAll((string)null, context, otherConnectionStringIndex);
        }

        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }
       
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The connection is opened, one DAO query runs, and the
            // connection is closed in finally even if the query throws.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadcontroltypeDAO dao = new EPadcontroltypeDAO(data);
                // The list is fully returned by the DAO before finally closes the connection.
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

        /// <param name="whereClause">Where SQL语句</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause)
        {
            // Passes only the where clause, with null ordering and null extra SQL.
            return this.Get(whereClause, (string)null, (string)null);
        }
        
        /// <param name="whereClause">Where SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <param name="whereClause">Where SQL语句</param>
        /// <param name="isOrderBy">为真时context作为排序条件，否则作为附加的SQL语句</param>
        /// <param name="context">排序条件或附加的SQL语句</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, (string)null);
            }
            return this.Get(whereClause, (string)null, context);
        }

        /// <param name="whereClause">Where SQL语句</param>
        /// <param name="isOrderBy">为真时context作为排序条件，否则作为附加的SQL语句</param>
        /// <param name="context">排序条件或附加的SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as GetAll: context becomes orderBy when isOrderBy is true, and sqlText
            // otherwise.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            return this.Get(whereClause, (string)null, context, otherConnectionStringIndex);
        }

        /// <param name="whereClause">Where SQL语句</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }
        
        /// <param name="whereClause">Where SQL语句</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>EntityList</returns>
        public EntityList<EPadcontroltypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadcontroltypeDAO dao = new EPadcontroltypeDAO(data);
                // whereClause, orderBy and sqlText go to the DAO unchanged, so any validation of
                // them happens there or not at all.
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

        /// <param name="padcontrolid">主键</param>
        /// <returns>返回EPadcontroltypeData</returns>
        public EPadcontroltypeData GetByPrimaryKey(string padcontrolid)
        {
            // The (string) cast is needed because a bare null fits both the string and the int?
            // overloads, and the call would not compile. The cast selects the overload that takes
            // extra SQL text.
            return this.GetByPrimaryKey(padcontrolid, (string)null);
        }
        
        /// <param name="padcontrolid">主键</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>返回EPadcontroltypeData</returns>
        public EPadcontroltypeData GetByPrimaryKey(string padcontrolid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(padcontrolid, (string)null, otherConnectionStringIndex);
        }

        /// <param name="padcontrolid">主键</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <returns>返回EPadcontroltypeData</returns>
        public EPadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText)
        {
            return this.GetByPrimaryKey(padcontrolid, sqlText, null);
        }

        /// <param name="padcontrolid">主键</param>
        /// <param name="sqlText">附加的SQL语句</param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns>返回EPadcontroltypeData</returns>
        public EPadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EPadcontroltypeDAO dao = new EPadcontroltypeDAO(data);
                // The result is whatever dao.GetByPrimaryKey returns when no row matches the key.
                // This method does not check it.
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
        /// <summary>
        /// 根据padnameid和开始时间计算padcontroltime
        /// </summary>
        /// <param name="padnameid"></param>
        /// <param name="starttime"></param>
        /// <param name="otherConnectionStringIndex">应用程序配置文件中连接字符串的序号</param>
        /// <returns></returns>
        public DateTime? GetPadcontroltimeByPadnameidAndStarttime(string padnameid, DateTime starttime, int? otherConnectionStringIndex = null)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadcontroltypeDAO dao = new EPadcontroltypeDAO(data);
                // Only padnameid reaches the DAO. starttime is used afterwards to build the
                // result, and a null from the DAO means no hour count was found.
                int? intPadcontroltime = dao.GetPadcontroltimeByPadnameidAndStarttime(padnameid);
                if (intPadcontroltime != null)
                {
                    // Adds the DAO's whole-hour value to starttime. For example, a starttime of
                    // 08:00 with a value of 24 gives 08:00 on the following day.
                    return starttime.AddHours((int)intPadcontroltime);
                }
                else
                {
                    // With no hour count there is no time to compute, so null is returned instead
                    // of starttime.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors are wrapped the same way as in the other read methods, and the connection
                // is still closed in finally.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
