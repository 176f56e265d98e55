/*
 * Creates, updates, deletes, saves and queries EPatientpadcontrolData records identified by the
 * four values inhostimes, inhosid, padnameid and padrecordno, handing the actual database work to
 * EPatientpadcontrolDAO. Each overload that lacks otherConnectionStringIndex passes null and
 * forwards to a fuller overload, and the fullest one gets its IDataAccess from
 * GetDataAccessByConnectionStringIndex. All write paths go through Common, which opens the
 * connection, runs the work inside one SingleTransaction, then commits or rolls back and closes.
 * Read paths open and close the connection without a transaction. Every failure reaches the caller
 * as a LogonException that wraps the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// EMR_PAD|Sylatro.Doctor.EMRPAD.EPatientpadcontrolRules
    /// </summary>
    public class EPatientpadcontrolRules : BusinessRulesBase, IEPatientpadcontrolRules
    {
        /// <summary>
        /// Shared template for every write: it opens the data access, begins a transaction, builds
        /// a DAO on that same IDataAccess and runs func. The value func returns goes back to the
        /// caller only after the commit succeeds. func also receives the IDataAccess, but the
        /// delegates in this class use only the DAO.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPatientpadcontrolDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection must be open before SingleTransaction is created on it and Begin is
            // called.
            data.Open();

            // The transaction and the DAO built below share this one IDataAccess, which is how the
            // DAO calls made inside func fall under this Begin/Commit/Rollback.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // If func throws partway through a batch, control skips Commit and the catch rolls
                // back everything done in this call.
                int result = func(data, dao);

                // Commit runs before the return. If Commit itself throws, the catch below still
                // runs Rollback.
                trans.Commit();
                return result;
            }
            catch (Exception exception)
            {
                // Rollback comes before the rethrow, so the caller never sees an exception while
                // the transaction is still open.
                trans.Rollback();

                // Every exception type, including one from Commit, is turned into a LogonException
                // with the same message. The original is kept as the inner exception.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Runs on success and on failure, after Commit or after the catch has rolled back
                // and rethrown, so the connection is always closed.
                data.Close();
            }
        }

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        /// <returns>int</returns>
        public int Insert(EPatientpadcontrolData entity)
        {
            // Passes a null index, which leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>int</returns>
        public int Insert(EPatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            // The insert and the AcceptChange call both run inside Common's transaction, and the
            // DAO's return value is passed straight through.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    // AcceptChange is reached only if dao.Insert did not throw. It runs before
                    // Common commits.
                    int result = dao.Insert(entity);
                    ((EntityBase)entity).AcceptChange();

                    return result;
                });
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        public void Insert(EntityList<EPatientpadcontrolData> list)
        {
            // Same null-index forwarding as the single-entity overload.
            Insert(list, null);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        public void Insert(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            // The whole list is inserted in one transaction. For example, with three entities
            // where the third insert throws, Common rolls back the first two as well. The method
            // reports nothing back: it discards Common's constant 1.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    // An empty list performs no inserts, but Common still opens, begins, commits
                    // and closes.
                    foreach (EPatientpadcontrolData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    // AcceptChange is called once on the list after every element has been
                    // inserted, not on each entity.
                    list.AcceptChange();

                    return 1;
                });
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        /// <returns>int</returns>
        public int Update(EPatientpadcontrolData entity)
        {
            // Forwards with a null connection index.
            return Update(entity, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>int</returns>
        public int Update(EPatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            // Mirrors Insert: the DAO's update count is returned, and the entity's AcceptChange
            // runs inside the transaction.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    // If the DAO throws, AcceptChange is skipped and Common rolls back.
                    int result = dao.Update(entity);
                    ((EntityBase)entity).AcceptChange();

                    return result;
                });
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        public void Update(EntityList<EPatientpadcontrolData> list)
        {
            // Forwards with a null connection index.
            Update(list, null);
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        public void Update(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            // All updates share one transaction, so one failing element undoes the others. The
            // per-entity results from dao.Update are not collected.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    foreach (EPatientpadcontrolData entity in list)
                    {
                        dao.Update(entity);
                    }
                    // The list-level AcceptChange happens only after the loop completes without an
                    // exception.
                    list.AcceptChange();

                    return 1;
                });
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="padnameid">生提测量参数id</param>
        /// <param name="padrecordno">生提附表记录号</param>
        /// <returns>int</returns>
        public int Delete(int inhostimes, string inhosid, string padnameid, string padrecordno)
        {
            // Forwards the four key values with a null connection index.
            return Delete(inhostimes, inhosid, padnameid, padrecordno, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="padnameid">生提测量参数id</param>
        /// <param name="padrecordno">生提附表记录号</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>int</returns>
        public int Delete(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex)
        {
            // The delete uses only the four key values. No entity is involved, so nothing gets
            // AcceptChange here.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    // Returns whatever count the DAO reports for the key, passed through
                    // unchanged.
                    return dao.Delete(inhostimes, inhosid, padnameid, padrecordno);
                });
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>int</returns>
        public int Delete(EPatientpadcontrolData entity)
        {
            // Only the four key properties of the entity are read. Its other fields and its
            // EditState have no effect, and AcceptChange is not called on it.
            return Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>int</returns>
        public int Delete(EPatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            // Same key extraction as the overload above, with the caller's connection index passed
            // through.
            int result = Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno, otherConnectionStringIndex);

            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        public void Delete(EntityList<EPatientpadcontrolData> list)
        {
            // Forwards with a null connection index.
            Delete(list, null);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        public void Delete(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            // Deletes each element by its key in one transaction. For example, a list of two
            // entities gives two DAO deletes and one commit. Unlike batch Insert and Update, no
            // AcceptChange is called on the list.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    foreach (EPatientpadcontrolData entity in list)
                    {
                        dao.Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno);
                    }

                    return 1;
                });
        }
        #endregion

        #region 存储
        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        public void Save(EPatientpadcontrolData entity)
        {
            // Forwards with a null connection index.
            Save(entity, null);
        }

        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="entity">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        public void Save(EPatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on the entity's EditState so the caller does not have to pick Insert,
            // Update or Delete.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    // Added maps to insert, Modified to update, and Deleted to delete by key.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno);
                            break;
                        // Any other state returns early: no DAO call and no AcceptChange. Common
                        // still commits the empty transaction.
                        default:
                            return 1;
                    }

                    // Reached only after one of the three DAO calls succeeds.
                    entity.AcceptChange();

                    return 1;
                });
        }

        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        public void Save(EntityList<EPatientpadcontrolData> list)
        {
            // Forwards with a null connection index.
            Save(list, null);
        }

        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="list">EPatientpadcontrolData</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        public void Save(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            // Applies every pending change of the list in one transaction: each element by its own
            // state, then the list's DeleteList. For example, one Added, one Modified and two
            // DeleteList entries give an insert, an update and two deletes, all committed
            // together.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EPatientpadcontrolDAO dao)
                {
                    foreach (EPatientpadcontrolData entity in list)
                    {
                        // Elements in any state other than Added, Modified or Deleted are skipped
                        // without a DAO call.
                        switch (entity.EditState)
                        {
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno);
                                break;
                        }
                    }

                    // DeleteList is checked for null before use. Its entries are deleted by key
                    // after all elements of the main list have been handled.
                    if (list.DeleteList != null)
                    {
                        foreach (EPatientpadcontrolData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Inhostimes, entity.Inhosid, entity.Padnameid, entity.Padrecordno);
                        }
                    }

                    // Called once, after both loops have completed without an exception.
                    list.AcceptChange();

                    return 1;
                });
        }

        #endregion

        #region 查询
        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll()
        {
            // Both orderBy and sqlText are null, so the DAO receives neither an ordering nor
            // replacement SQL.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll(int? otherConnectionStringIndex)
        {
            // Same as the parameterless overload, but on the chosen connection.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="isOrderBy">true为排序条件,false为查询SQL</param>
        /// <param name="context">排序条件或查询SQL</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. GetAll(true, "X") becomes GetAll("X",
            // null, null), and GetAll(false, "X") becomes GetAll(null, "X", null).
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="isOrderBy">true为排序条件,false为查询SQL</param>
        /// <param name="context">排序条件或查询SQL</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same slot choice as above, with the connection index passed through.
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="orderBy">OrderByCaluse</param>
        /// <param name="sqlText">SqlText</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll(string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="orderBy">OrderByCaluse</param>
        /// <param name="sqlText">SqlText</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open the connection without a SingleTransaction, unlike the write paths.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // The DAO result is returned from inside try. The finally block closes the
                // connection after this call has produced its value.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                // Any query failure is rethrown as a LogonException wrapping the original, the
                // same as in the write paths.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Always runs, whether the query returned or threw.
                data.Close();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause)
        {
            // Only the where clause is supplied; orderBy, sqlText and the connection index are all
            // null.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Same as the single-argument overload, on the chosen connection.
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <param name="isOrderBy">true为排序条件,false为查询SQL</param>
        /// <param name="context">排序条件或查询SQL</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same isOrderBy mapping as GetAll: true puts context into orderBy, and false puts it
            // into sqlText.
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <param name="isOrderBy">true为排序条件,false为查询SQL</param>
        /// <param name="context">排序条件或查询SQL</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping, with the connection index passed through.
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <param name="orderBy">OrderByCaluse</param>
        /// <param name="sqlText">SqlText</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="whereClause">WhereClauses
        /// <para>EPatientpadcontrol为表的别名</para>
        /// </param>
        /// <param name="orderBy">OrderByCaluse</param>
        /// <param name="sqlText">SqlText</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EntityList EPatientpadcontrolData</returns>
        public EntityList<EPatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens without a transaction, as the other read paths do.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // All three strings are passed to the DAO unchanged. Any of them may be null, as
                // the shorter overloads show.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Closes the connection on both success and failure.
                data.Close();
            }
        }

        /// <summary>
        /// 获取 EPatientpadcontrolData
        /// </summary>
        /// <returns>EPatientpadcontrolData</returns>
        public EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno)
        {
            // Both sqlText and the connection index are null. A call with a bare null as the fifth
            // argument is ambiguous in C# between the string sqlText and int? index overloads, so
            // such a call needs a cast.
            return GetByPrimaryKey(inhostimes, inhosid, padnameid, padrecordno, null, null);
        }

        /// <summary>
        /// 获取 EPatientpadcontrolData
        /// </summary>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EPatientpadcontrolData</returns>
        public EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex)
        {
            // Fills sqlText with null so the caller's index reaches the six-argument overload.
            return GetByPrimaryKey(inhostimes, inhosid, padnameid, padrecordno, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取 EPatientpadcontrolData
        /// </summary>
        /// <param name="sqlText">SqlText</param>
        /// <returns>EPatientpadcontrolData</returns>
        public EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, string sqlText)
        {
            // Fills the connection index with null so the caller's sqlText reaches the
            // six-argument overload.
            return GetByPrimaryKey(inhostimes, inhosid, padnameid, padrecordno, sqlText, null);
        }

        /// <summary>
        /// 获取 EPatientpadcontrolData
        /// </summary>
        /// <param name="sqlText">SqlText</param>
        /// <param name="otherConnectionStringIndex">以其他数据库执行</param>
        /// <returns>EPatientpadcontrolData</returns>
        public EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path with no transaction. The connection is opened here and closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // The four key values and the optional sqlText go to the DAO unchanged, and its
                // result is returned as is.
                return dao.GetByPrimaryKey(inhostimes, inhosid, padnameid, padrecordno, sqlText);
            }
            catch (Exception exception)
            {
                // Failures surface as LogonException, like every other method here.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Returns the records for one inhosid and inhostimes pair. The arguments come in the order
        /// inhosid then inhostimes, the reverse of the key-based methods. The connection index is
        /// optional and defaults to null.
        /// </summary>
        public EntityList<EPatientpadcontrolData> GeyByInhosIdAndInhosTimes(string inhosid, int inhostimes, int? otherConnectionStringIndex = null)
        {
            // Same open, query and close pattern as the other reads, with no transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // The two values are passed to the DAO in the same order they were received.
                return dao.GeyByInhosIdAndInhosTimes(inhosid, inhostimes);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Closes the connection on both success and failure.
                data.Close();
            }
        }
        #endregion
        /// <summary>
        /// Updates one record, found by its four key values, with a start time and a control time.
        /// Both are looked up from padnameid rather than taken from the caller. The update runs
        /// without a SingleTransaction, unlike the write methods that use Common.
        /// </summary>
        public int ChangeStartTimeByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex)
        {
                      // Only the final DAO update uses this data access. The two rules objects
                      // below are created with no arguments and are not handed this connection.
                      IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPatientpadcontrolDAO dao = new EPatientpadcontrolDAO(data);
                // The start time is looked up first because the control-time lookup on the next
                // line takes it as an input.
                var startDate = new BusinessRules.His.EMRPAD.EPadmonitorstartTimeRules().GetPadMonitorStartTime(padnameid);
                // Passes the key values, the start time and the control time looked up from
                // padnameid and startDate, and returns the DAO's int unchanged.
                return dao.ChangeStartTimeByPrimaryKey(inhostimes, inhosid, padnameid, padrecordno, startDate, new BusinessRules.His.EMRPAD.EPadcontroltypeRules().GetPadcontroltimeByPadnameidAndStarttime(padnameid, startDate));
            }
            catch (Exception exception)
            {
                // Failures in either lookup or in the update become a LogonException wrapping the
                // original.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // Closes the connection whether the lookups and the update succeed or throw.
                data.Close();
            }
        }
    }
}
