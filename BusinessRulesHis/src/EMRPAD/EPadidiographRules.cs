/*
 * Reads and writes rows of a user-keyed table through the EPadidiographDAO, with each call opening
 * its own connection chosen by an optional connection-string index. Every write goes through
 * Common, which wraps the DAO work in one transaction, commits it, and closes the connection.
 * Reads open a connection without a transaction. Each overload without an index passes null to its
 * indexed form, so every path ends in Common, one of three query methods, or GetByUserid. Failures
 * come back as LogonException with the original as the inner exception, except in GetByUserid,
 * which wraps them in a plain Exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;

using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;

using IBusinessRules.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// 表EMR.EP_AD_Ideograph的业务规则实现
    /// </summary>
    public class EPadidiographRules : SystemFramework.NewCommon.BusinessRulesBase, IEPadidiographRules
    {
        #region 辅助函数
        /// <summary>
        /// 通用封装体
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <param name="func">回调委托, 返回值 0 : 表示未操作数据库, 1 : 表示执行对数据库操作并提交事务, -1 : 表示回滚事务</param>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadidiographDAO, int> func)
        {
            // The connection is opened before the transaction is created, because
            // SingleTransaction is built around this already-open data access object.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EPadidiographDAO ePad_IdeographDAO = new EPadidiographDAO(dataAccess);
                // The callback gets the same data access object and a DAO built on it, so every
                // DAO call it makes runs inside this one transaction. The callback's return value
                // is passed back unchanged. The transaction is committed whenever the callback
                // returns without throwing, whatever number it returns, including 0 or -1.
                int result = func(dataAccess, ePad_IdeographDAO);
                transaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the callback or from Commit rolls back all writes made in
                // this call. It is then rethrown as LogonException, so callers see that type
                // rather than the original one.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed here after a commit, and also after a rollback and
                // rethrow, so no path leaves it open.
                dataAccess.Close();
            }
        }
        #endregion

        #region 更新数据

        #region 增加一条数据

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="entity"></param>
        public int Insert(EPadidiographData entity)
        {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public int Insert(EPadidiographData entity, int? otherConnectionStringIndex)
        {
            // Returns the count reported by the DAO insert. This is the only value from Common
            // that a caller of this overload sees.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int rslt = dao.Insert(entity);

                // This line is reached only when the DAO insert did not throw. The entity's change
                // state is accepted inside the transaction, before Commit runs.
                entity.AcceptChange();

                return rslt;
            });
        }
        #endregion

        #region 增加多条记录

        /// <summary>
        /// 增加多条记录
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<EPadidiographData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// 增加多条记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public void Insert(EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
        {
            // All rows are inserted in one transaction, so if any insert throws, none of them are
            // committed. An empty list opens a connection, commits nothing and returns normally.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadidiographData entity in list)
                {
                    dao.Insert(entity);
                }
                // The list's changes are accepted once, after every insert has succeeded, not
                // after each row.
                list.AcceptChange();

                // The constant 1 is returned instead of a row count, and the void wrapper discards
                // it.
                return 1;
            });
        }
        #endregion

        #region 修改一条数据

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="entity"></param>
        public int Update(EPadidiographData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public int Update(EPadidiographData entity, int? otherConnectionStringIndex)
        {
            // This is the single-row update path. It returns the DAO's update count, and the
            // entity's changes are accepted only when that update did not throw.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int rslt = dao.Update(entity);

                entity.AcceptChange();

                return rslt;
            });
        }
        #endregion

        #region 修改多条记录
        /// <summary>
        /// 修改多条记录
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<EPadidiographData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 修改多条记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public void Update(EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in the list inside one transaction. One failing update rolls
            // back all updates made earlier in the loop.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadidiographData entity in list)
                {
                    dao.Update(entity);
                }
                // This runs only after the whole loop has finished, so a partial failure leaves
                // the list's change state untouched.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region 删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="userid"></param>
        public int Delete(string userid)
        {
            return this.Delete(userid, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public int Delete(string userid, int? otherConnectionStringIndex)
        {
            // Deletes by key alone and returns the DAO's count. No entity is involved, so no
            // change state is accepted on this path.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(userid);
            });
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entity"></param>
        public int Delete(EPadidiographData entity)
        {
            // Only the entity's Userid is used. A null entity throws NullReferenceException here,
            // before any connection is opened.
            return Delete(entity.Userid);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public int Delete(EPadidiographData entity, int? otherConnectionStringIndex)
        {
            // Forwards the key with the chosen connection index. The result is the same count that
            // the string-key overload returns.
            int rslt = Delete(entity.Userid, otherConnectionStringIndex);

            return rslt;
        }
        #endregion

        #region 删除多条记录

        /// <summary>
        /// 删除多条记录
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<EPadidiographData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// 删除多条记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public void Delete(EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its Userid in one shared transaction. Unlike the insert
            // and update list methods, the list's change state is not accepted afterwards.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadidiographData entity in list)
                {
                    dao.Delete(entity.Userid);
                }

                return 1;
            });
        }
        #endregion

        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="entity"></param>
        public void Save(EPadidiographData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public void Save(EPadidiographData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's edit state decides the DAO call: Added inserts, Modified updates,
                // and Deleted deletes by Userid.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Userid);
                        break;
                    default:
                        // Any other state returns early, with no DAO call and no AcceptChange.
                        // Common still commits the empty transaction and closes the connection.
                        return 1;
                }
                // This is reached only after one of the three DAO calls above succeeded.
                entity.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region 更新多条记录

        /// <summary>
        /// 更新多条记录
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<EPadidiographData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// 更新多条记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        public void Save(EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadidiographData entity in list)
                {
                    // Each list entity is handled by its edit state, as in the single-entity Save.
                    // Entities in any other state are skipped without a DAO call.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Userid);
                            break;
                    }
                }

                // DeleteList holds more entities to delete by key, and it may be null, so it is
                // checked first. An entity that is marked Deleted in the list and also appears in
                // DeleteList is passed to Delete twice within the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (EPadidiographData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Userid);
                    }
                }

                // Changes are accepted once, after both loops have finished. Any DAO failure above
                // throws before this line, so the list's change state stays as it was.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #endregion

        #region 查询数据

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll()
        {
            // Both orderBy and sqlText are null, so the query runs with no ordering text and no
            // SQL text override.
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot receives context: true sends it as orderBy, false sends
            // it as sqlText, and the other slot gets null. For example, GetAll(true, "x") becomes
            // GetAll("x", null), while GetAll(false, "x") becomes GetAll(null, "x").
            if (isOrderBy)
            {
                // With two string arguments this resolves to the (orderBy, sqlText) overload,
                // which then passes a null connection index.
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="orderBy"></param>
        /// /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns></returns>
        public EntityList<EPadidiographData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection without a transaction. The DAO result is returned from
            // inside try, and the finally block closes the connection once that result has been
            // produced.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                EPadidiographDAO ePad_IdeographDAO = new EPadidiographDAO(dataAccess);
                return ePad_IdeographDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are rethrown as LogonException, the same type the write methods
                // use. There is no rollback here because no transaction was started.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region 自定义查询

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause)
        {
            // The call Get(whereClause, null, null) resolves to the overload taking whereClause,
            // orderBy and sqlText, leaving both the ordering and the SQL text unset.
            return this.Get(whereClause, null, null);
        }

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // The three other arguments are explicitly null orderBy, null sqlText and the given
            // connection index, so only the where clause shapes the query.
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">是否排序(true：是，false：不是)</param>
        /// <param name="context">排序和Sql语句</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context)
        {
            // This works like the GetAll flag: true puts context in the orderBy slot and false
            // puts it in the sqlText slot. The where clause is passed through unchanged either
            // way.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">是否排序(true：是，false：不是)</param>
        /// <param name="context">排序和Sql语句</param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Does the same slot selection as the method above, then forwards the connection index
            // to the four-argument query.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>       
        /// 自定义查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns>返回列表</returns>
        public EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens the connection chosen by the index, runs the DAO's where/order/sql query
            // without a transaction, and closes the connection in finally.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                EPadidiographDAO ePad_IdeographDAO = new EPadidiographDAO(dataAccess);
                return ePad_IdeographDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 得到一个entity
        /// <summary>
        /// 得到一个entity
        /// </summary> 
        /// <param name="userid">userid</param> 
        /// <returns></returns>
        public EPadidiographData GetByPrimaryKey(string userid)
        {
            // A null sqlText and a null connection index are passed on. With only strings and
            // nulls as arguments, this resolves to the three-parameter overload.
            return this.GetByPrimaryKey(userid, null, null);
        }

        /// <summary>
        /// 得到一个entity
        /// </summary> 
        /// <param name="userid">userid</param> 
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns></returns>
        public EPadidiographData GetByPrimaryKey(string userid, int? otherConnectionStringIndex)
        {
            // Keeps the given index and passes a null sqlText, so the DAO is left to build the key
            // lookup itself.
            return this.GetByPrimaryKey(userid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到一个entity
        /// </summary> 
        /// <param name="userid">userid</param> 
        /// <param name="sqlText">sqlText</param>
        /// <returns></returns>

        public EPadidiographData GetByPrimaryKey(string userid, string sqlText)
        {
            return this.GetByPrimaryKey(userid, sqlText, null);
        }

        /// <summary>
        /// 得到一个entity
        /// </summary> 
        /// <param name="userid">userid</param> 
        /// <param name="sqlText">sqlText</param>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <returns></returns>

        public EPadidiographData GetByPrimaryKey(string userid, string sqlText, int? otherConnectionStringIndex)
        {
            // This is a key lookup on a connection with no transaction. What comes back when no
            // row matches is decided by the DAO.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                EPadidiographDAO ePadidiographDAO = new EPadidiographDAO(dataAccess);
                return ePadidiographDAO.GetByPrimaryKey(userid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 根据用户id取白板图片信息
        /// </summary>
        /// <param name="userid">userid</param>
        /// <returns></returns>
        public DataSet GetByUserid(string userid)
        {
            // This method does not take a connection index. It always uses the data access object
            // created by DataAccessFactory.instance, so it cannot be pointed at the other
            // connections the remaining methods accept.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EPadidiographDAO ePadidiographDAO = new EPadidiographDAO(dataAccess);
                // Returns the DAO's DataSet directly, not an entity or EntityList, so callers read
                // the result as tables and rows.
                return ePadidiographDAO.GetByUserid(userid);
            }
            catch (Exception ex)
            {
                // Errors here are wrapped in a plain Exception, not LogonException. Handlers that
                // catch only LogonException from the other methods will not catch failures from
                // this one.
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }//end of class
}//end of namespace
