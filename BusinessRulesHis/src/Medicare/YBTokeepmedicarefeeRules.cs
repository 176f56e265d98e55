/*
 * Provides create, read, update and delete operations, plus several DataSet queries, for 保留医保费用
 * records by passing each call on to YBTokeepmedicarefeeDAO. Every write goes through Common,
 * which opens a connection picked by an optional index, runs the work inside one
 * SingleTransaction, commits or rolls back, and always closes the connection. Reads open their own
 * connection without a transaction and close it in finally. Both paths rethrow any failure as
 * LogonException. Overloads without an index pass null, and only the single-entity Insert builds
 * the Lid from a serial number and stamps the times.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;
using IBusinessRules.His.Medicare;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 保留医保费用
    /// </summary>
    public class YBTokeepmedicarefeeRules : BusinessRulesBase, IYBTokeepmedicarefeeRules
    {
        #region Private methods

        /// <summary>
        /// 公共方法
        /// </summary>
        /// <param name="func"></param>
        /// <param name="otherConnectionStringIndex"></param>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBTokeepmedicarefeeDAO, int> func)
        {
            // The connection is chosen by the optional index; every shorter public overload in
            // this class passes null here.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // One transaction covers the whole delegate, so a list operation is all-or-nothing on
            // this connection.
            SingleTransaction t = new SingleTransaction(data);
            t.Begin();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                // The delegate gets both the data access and the DAO, so helpers such as
                // MaxSerialNo run on the same connection and inside the same transaction as the
                // DAO writes.
                int result = func(data, dao);
                // Commit runs only after the delegate returns, so any AcceptChange calls inside it
                // have already reset the entities' change state by this point.
                t.Commit();
                return result;
            }
            catch (Exception e)
            {
                // Rollback undoes every write the delegate made; for example, if the third of
                // three list inserts throws, the first two are rolled back as well.
                t.Rollback();
                // Any exception, including one thrown by Commit, reaches the caller as
                // LogonException with the original message and the original exception as its inner
                // exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Runs on both the commit and the rollback path, after the transaction has ended.
                data.Close();
            }
        }

        #endregion		

        #region public methods

        #region Insert
        /// <summary>
        /// Insert a YBTokeepmedicarefeeData to database.
        /// </summary>
        public int Insert(YBTokeepmedicarefeeData entity)
        {
            // Null index, so the insert uses the connection that
            // GetDataAccessByConnectionStringIndex gives for null.
            return this.Insert(entity, null);
        }
        /// <summary>
        /// 增加其它数据对象到指定的数据库。如在新增数据同时需要增加操作员、新增时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="entity">数据对象</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>返回插入行数</returns>
        public int Insert(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The next serial number for "YB_TOKEEPMEDICAREFEE" is read through the same data
                // access, so it is part of this insert's transaction.
                string curSeq = MaxSerialNo.GetMaxSerialNo(data, "YB_TOKEEPMEDICAREFEE");
                // Left-pads with zeros to eight characters: "42" becomes "00000042", and a value
                // already eight characters or longer is unchanged.
                curSeq = curSeq.PadLeft(8, '0');
                // Appends to the Lid the caller set, so the caller supplies the prefix: Lid "AB"
                // with sequence "00000042" becomes "AB00000042"; a null Lid becomes just the
                // sequence.
                entity.Lid += curSeq;
                // Affirmtime always takes the local clock, whatever the caller set. The following
                // "NH" test reads the Lid after the sequence is appended, so "NH" anywhere in it
                // sets Paytime to DateTime.MinValue; any other Lid gets the current time.
                entity.Affirmtime = DateTime.Now;
                //　无匹配的退费写入的交费时间无意义
                if (entity.Lid.Contains("NH")) entity.Paytime = DateTime.MinValue;
                else entity.Paytime = DateTime.Now;//交费时间要为费用经过保留效验的时间
                // The DAO's row count is this method's return value.
                int result = dao.Insert(entity);
                // Marks the entity unchanged before the commit, which happens in Common.
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// Insert YBTokeepmedicarefeeData to database.
        /// </summary>
        public void Insert(EntityList<YBTokeepmedicarefeeData> list)
        {
            // Unlike the single-entity Insert, the list path neither builds Lid from a serial
            // number nor sets Affirmtime or Paytime; entities are stored exactly as given.
            this.Insert(list, null);
        }
        /// <summary>
        /// 增加其它数据到指定的数据库。如在新增数据列表同时需要增加操作员、新增时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="list">数据对象</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public void Insert(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (YBTokeepmedicarefeeData entity in list)
                    {
                        // Row counts for each entity are ignored; a throwing insert aborts the
                        // loop and rolls back every earlier insert.
                        dao.Insert(entity);
                    }
                    // Acceptance is called once on the whole list after all inserts succeed.
                    list.AcceptChange();
                    // The constant 1 only satisfies Common's Func signature; the void caller
                    // discards it.
                    return 1;
                });
        }
        #endregion

        #region Update
        /// <summary>
        /// Update a YBTokeepmedicarefeeData to database.
        /// </summary>
        public int Update(YBTokeepmedicarefeeData entity)
        {
            return this.Update(entity, null);
        }
        /// <summary>
        /// 更新其它数据对象到指定的数据库。如在更新数据同时需要增加操作员、更新时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="entity">数据对象</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>返回更新行数</returns>
        public int Update(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            // Writes with the entity as the caller holds it, with no key or time stamping.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's row count is passed back through Common to the caller.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// Update YBTokeepmedicarefeeData to database.
        /// </summary>
        public void Update(EntityList<YBTokeepmedicarefeeData> list)
        {
            this.Update(list, null);
        }
        /// <summary>
        /// 更新其它数据到指定的数据库。如在更新数据列表同时需要增加操作员、更新时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="list">数据对象</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public void Update(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            // All list updates share one transaction; one failure undoes the rest.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (YBTokeepmedicarefeeData entity in list)
                    {
                        // The count for each update is ignored, so an update matching zero rows
                        // does not stop the loop.
                        dao.Update(entity);
                    }
                    // Runs only if every update in the loop returned without throwing.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region Delete
        /// <summary>
        ///  Delete a 保留医保费用 from database.
        /// </summary>
        public int Delete(string lid)
        {
			// Null index, so the delete uses the connection given for null.
			return this.Delete(lid, null);
        }
        /// <summary>
        /// 在指定的数据库删除数据。
        /// </summary>
        /// <param name="lid">主键</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>返回删除行数</returns>
        public int Delete(string lid, int? otherConnectionStringIndex)
        {
            // Even a single delete runs inside Common's transaction, and the DAO's count is
            // returned.
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(lid));
        }
        /// <summary>
        ///  Delete a YBTokeepmedicarefeeData from database.Including other database with field in IOtherDatabaseWhere Interface.
        /// </summary>
        public int Delete( YBTokeepmedicarefeeData entity)
        {
            // Only Lid is read from the entity, and the delete uses the connection given for a
            // null index.
            return this.Delete(entity.Lid);
        }
        /// <summary>
        ///  Delete a YBTokeepmedicarefeeData from database.Including other database with field in IOtherDatabaseWhere Interface.
        /// </summary>
        public int Delete( YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            // Passes the index through, so the delete can target a database other than the one the
            // shorter overload uses.
            int result = this.Delete(entity.Lid, otherConnectionStringIndex);
            return result;
        }
        /// <summary>
        /// Delete YBTokeepmedicarefeeData from the database.
        /// </summary>
        public void Delete(EntityList<YBTokeepmedicarefeeData> list)
        {
            // Null index, so the list delete uses the connection given for null.
            this.Delete(list, null);
        }
        /// <summary>
        /// 在指定的数据库删除其它数据。
        /// </summary>
        /// <param name="list">数据对象列表</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public void Delete(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            // Deletes by Lid for every entity in the list, whatever its EditState; unlike Insert
            // and Update, the list's AcceptChange is not called here.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (YBTokeepmedicarefeeData entity in list)
                    {
                        // Uses only the key; every other field of the entity is ignored.
                        dao.Delete(entity.Lid);
                    }
                    // The constant 1 only satisfies Common's Func signature.
                    return 1;
                });
        }
        #endregion

        #region Save
        /// <summary>
        /// Save YBTokeepmedicarefeeData to database.
        /// </summary>
        public void Save(YBTokeepmedicarefeeData entity)
        {
            // Null index, so the save uses the connection given for null.
            this.Save(entity, null);
        }
        /// <summary>
        /// 增加其它数据到指定的数据库。如在新增数据列表同时需要增加操作员、新增时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="entity">数据对象</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public void Save(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState. An Added entity is inserted as is, without the
            // serial-number Lid or the time stamps that Insert applies.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        {
                            dao.Insert(entity);
                            break;
                        }
                    case EntityState.Modified:
                        {
                            dao.Update(entity);
                            break;
                        }
                    case EntityState.Deleted:
                        {
                            // A Deleted entity is removed by its Lid alone.
                            dao.Delete(entity.Lid);
                            break;
                        }
                    default:
                        // Any other state returns without writing or calling AcceptChange, and
                        // Common still commits the empty transaction.
                        return 1;
                }
                // Reached only after one of the three writes succeeded.
                entity.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// Save YBTokeepmedicarefeeData to database.
        /// </summary>
        public void Save(EntityList<YBTokeepmedicarefeeData> list)
        {
            // Null index, so the list save uses the connection given for null.
            this.Save(list, null);
        }
        /// <summary>
        /// 增加其它数据到指定的数据库。如在新增数据列表同时需要增加操作员、新增时间信息到操作员表时需要使用此重载方法。
        /// </summary>
        /// <param name="list">数据对象列表</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public void Save(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            // Every write for both the list and its DeleteList runs in one transaction.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (YBTokeepmedicarefeeData entity in list)
                    {
                        // There is no default branch, so entities in any other state are skipped.
                        switch (entity.EditState)
                        {
                            case EntityState.Added:
                                {
                                    dao.Insert(entity);
                                    break;
                                }
                            case EntityState.Modified:
                                {
                                    dao.Update(entity);
                                    break;
                                }
                            case EntityState.Deleted:
                                {
                                    dao.Delete(entity.Lid);
                                    break;
                                }
                        }
                    }

                    // DeleteList is handled after the main loop and only when it is not null; each
                    // entry is deleted by Lid.
                    if (list.DeleteList != null)
                    {
                        foreach (YBTokeepmedicarefeeData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Lid);
                        }
                    }

                    // Called once after both loops finish, just before Common commits.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region GetAll

        /// <summary>
        /// Get all data from database
        /// </summary>
        public EntityList<YBTokeepmedicarefeeData> GetAll()
        {
            // Null for orderBy, sqlText and the index.
            return this.GetAll(null, null, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据。一般用需要取得其它类型的数据的时使用
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>保留医保费用</returns>
        public EntityList<YBTokeepmedicarefeeData> GetAll(int? otherConnectionStringIndex)
        {
            // Passes the index through, with null for both query strings.
            return this.GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetAll YBTokeepmedicarefeeData. Support for the Order by After the statement
        /// </summary>
        /// <param name="isOrderBy">false为在where子句后面，true为在整个where子句后面</param>
        /// <param name="context">where 子句</param>
        public EntityList<YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy picks the slot for context: true sends it as orderBy, false as sqlText.
            // For example, (true, "x") calls GetAll("x", null, null).
            return isOrderBy ? this.GetAll(context, null, null) : this.GetAll(null, context, null);
        }
        /// <summary>
        /// GetAll YBTokeepmedicarefeeData. Support for the Order by After the statement
        /// </summary>
        /// <param name="isOrderBy">false为在where子句后面，true为在整个where子句后面</param>
        /// <param name="context">where 子句</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public EntityList<YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the index passed through.
            return isOrderBy ? this.GetAll(context, null, otherConnectionStringIndex)
                : this.GetAll(null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetAll YBTokeepmedicarefeeData.
        /// </summary>
        public EntityList<YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText)
        {
            // Null index; both strings are passed through unchanged.
            return this.GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>保留医保费用</returns>
        public EntityList<YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads run without a transaction; the connection is opened here and closed in
            // finally.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                // Both strings reach the DAO unchanged, and this layer does not check or escape
                // them.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are rewrapped in the same way as write failures in Common.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes even when the DAO returns normally from inside try.
                data.Close();
            }
        }

        #endregion

        #region Get
        /// <summary>
        /// Get all data from database
        /// </summary>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause)
        {
            // Null for orderBy, sqlText and the index.
            return this.Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据。一般用需要取得其它类型的数据的时使用。
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>保留医保费用</returns>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Passes the index through, with null for both query strings.
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Get YBTokeepmedicarefeeData. Support for the Order by After the statement
        /// </summary>
        /// <param name="isOrderBy">false为在where子句后面，true为在整个where子句后面</param>
        /// <param name="context">where 子句</param>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: context becomes orderBy when isOrderBy is true and sqlText
            // otherwise, and whereClause always goes first.
            return isOrderBy ? this.Get(whereClause, context, null, null) : this.Get(whereClause, null, context, null);
        }
        /// <summary>
        /// Get YBTokeepmedicarefeeData. Support for the Order by After the statement
        /// </summary>
        /// <param name="isOrderBy">false为在where子句后面，true为在整个where子句后面</param>
        /// <param name="context">where 子句</param>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the index passed through.
            return isOrderBy ? this.Get(whereClause, context, null, otherConnectionStringIndex)
                : this.Get(whereClause, null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// Get YBTokeepmedicarefeeData.
        /// </summary>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Null index; whereClause, orderBy and sqlText are passed through unchanged.
            return this.Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>保留医保费用</returns>
        public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                // All three strings reach the DAO unchanged.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Get data by primary key
        /// </summary>
        public YBTokeepmedicarefeeData GetByPrimaryKey(string lid)
        {
            // Null for sqlText and for the index.
            return GetByPrimaryKey(lid, null, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>YBTokeepmedicarefeeData</returns>
        public YBTokeepmedicarefeeData GetByPrimaryKey(string lid, int? otherConnectionStringIndex)
        {
            // Passes the index through, with null sqlText.
            return GetByPrimaryKey(lid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Get YBTokeepmedicarefeeData of a row by userDefined SQL string
        /// </summary>
        public YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText)
        {
            // Null index, with sqlText passed through.
            return GetByPrimaryKey(lid, sqlText, null);
        }
        /// <summary>
        /// 从指定的数据库读取其它数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">在配置文件中 otherDatabase 结点对应的 index 值</param>
        /// <returns>保留医保费用</returns>
        public YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                // Whatever the DAO returns for a Lid with no match is passed straight back.
                return dao.GetByPrimaryKey(lid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region 清算取消的生成ds结构
        /// <summary>
        /// Always uses the connection given for a null index, since there is no overload with an
        /// index. The DataSet is built entirely by the DAO.
        /// </summary>
        public DataSet GetInHosInfo(string _InhosID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new  YBTokeepmedicarefeeDAO(data);
                // The id string reaches the DAO unchanged.
                return dao.GetInHosInfo(_InhosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same open, call, rethrow and close pattern as GetInHosInfo, but calls the DAO's
        /// out-of-hospital query with the same kind of id.
        /// </summary>
        public DataSet GetOutHosInfo(string _InhosID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                return dao.GetOutHosInfo(_InhosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up by the Lid key, but returns a DAO-built DataSet instead of an entity, on the
        /// connection given for a null index.
        /// </summary>
        public DataSet GetInfoByLID(string _LID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                return dao.GetInfoByLID(_LID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Both DateTime bounds are passed unchanged; this layer does not check that the start is
        /// before the end.
        /// </summary>
        public DataSet GetInfoToRep(DateTime _STARTTIME, DateTime _ENDTIME)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                YBTokeepmedicarefeeDAO dao = new YBTokeepmedicarefeeDAO(data);
                // How the range is applied, including whether its ends are inclusive, is decided
                // entirely by the DAO.
                return dao.GetInfoToRep(_STARTTIME, _ENDTIME);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion
    }
}
