/*
 * Business rules for the medical record base-info table, built on MRBaseinfoDAO. Every write runs
 * through Common. Common opens the connection picked by an optional index and begins a
 * SingleTransaction on it. It then runs a lambda with a DAO bound to that same connection, and
 * commits, or rolls back and rethrows as LogonException, before closing. Reads open a connection
 * without a transaction and close it in a finally block. Overloads that take no index forward null
 * for it. SaveMedicalRecord and RemoveMedicalRecord drive four DAOs on one shared connection, so
 * the base record and its diagnosis, surgery and set-info rows commit or roll back together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using SystemFramework.NewCommon;

namespace BusinessRules.His.MedicalRecord
{
    /// <summary>
    /// 病案信息表  业务规则层
    /// </summary>
    public class MRBaseinfoRules : SystemFramework.NewCommon.BusinessRulesBase
    {
        #region 私有方法
        /// <summary>
        /// Shared transactional wrapper for the write methods. It hands func both the open access
        /// and a DAO built on that access, so every statement func issues runs inside st. Whatever
        /// func returns is passed back to the caller unchanged.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, MRBaseinfoDAO, int> func)
        {
            IDataAccess access = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection is opened first, and only then is the transaction created and begun
            // on it.
            access.Open();
            SingleTransaction st = new SingleTransaction(access);
            st.Begin();
            try
            {
                // The DAO is built on the same access object that st wraps, which is what places
                // its statements inside the transaction.
                MRBaseinfoDAO dao = new MRBaseinfoDAO(access);
                int result = func(access, dao);
                // Commit runs only after func has returned. Because Commit is inside the try, an
                // exception thrown by Commit itself is also caught and leads to Rollback.
                st.Commit();
                return result;
            }
            catch (Exception ex)
            {
                st.Rollback();
                // Any failure from func or Commit reaches callers as LogonException. The original
                // exception is kept as the inner exception and its message is reused.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after commit or rollback, including while the wrapped exception propagates,
                // so the connection is closed on every path.
                access.Close();
            }
        }
        #endregion

        #region 业务规则之庶出层

        #region Insert
        /// <summary>
        /// 添加一实体对象
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>返回添加结果 > 0 ? 成功 : 失败 </returns>
        public int Insert(MRBaseinfoData entity)
        {
            // Forwards null as the connection index. Every overload in this class without an index
            // parameter does the same, so they all use the connection that
            // GetDataAccessByConnectionStringIndex returns for null.
            return Insert(entity, null);
        }
        /// <summary>
        /// 添加一实体对象到指定数据连接
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>返回添加结果 > 0 ? 成功 : 失败 </returns>
        public int Insert(MRBaseinfoData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result. AcceptChange runs only when dao.Insert returned
            // without throwing; if the insert throws, the transaction is rolled back and the
            // entity is not touched.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 添加实体对象列表
        /// </summary>
        /// <param name="list">实体类列表</param>
        public void Insert(EntityList<MRBaseinfoData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 添加实体对象列表到指定数据连接
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        public void Insert(EntityList<MRBaseinfoData> list, int? otherConnectionStringIndex)
        {
            // Inserts the whole list in one transaction. If the third of five inserts throws, the
            // first two are rolled back and list.AcceptChange is not reached. An empty list
            // performs no insert, but AcceptChange is still called and an empty transaction
            // commits. The constant 1 is discarded because this overload returns void.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRBaseinfoData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is applied to the whole list at once, and only after every insert
                // has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新一实体对象
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>受影响的行数</returns>
        public int Update(MRBaseinfoData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 更新一实体对象
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>受影响的行数</returns>
        public int Update(MRBaseinfoData entity, int? otherConnectionStringIndex)
        {
            // Same shape as the single insert. It returns the DAO's affected-row count and calls
            // AcceptChange only after the update returned normally.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">业务实体集合</param>
        public void Update(EntityList<MRBaseinfoData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list">业务实体集合</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        public void Update(EntityList<MRBaseinfoData> list, int? otherConnectionStringIndex)
        {
            // Batch update inside one transaction. The per-entity counts from dao.Update are
            // ignored, so an entity that matches no row does not stop the batch or affect the
            // result here. Only an exception rolls the batch back.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRBaseinfoData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete
        /// <summary>
        /// 根据主键删除指定的记录
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <returns>受影响的行数</returns>
        public int Delete(string baseinfoid)
        {
            return Delete(baseinfoid, null);
        }
        /// <summary>
        /// 根据主键删除指定的记录
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>受影响的行数</returns>
        public int Delete(string baseinfoid, int? otherConnectionStringIndex)
        {
            // Deletes by key in its own transaction and returns the DAO's affected-row count.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(baseinfoid));
        }

        /// <summary>
        /// 删除指定的记录
        /// </summary>
        /// <param name="entity">业务实体</param>
        /// <returns>受影响的行数</returns>
        public int Delete(MRBaseinfoData entity)
        {
            // Only Baseinfoid is read from the entity and no other field is used. The call goes
            // through the null-index connection.
            return Delete(entity.Baseinfoid);
        }
        /// <summary>
        /// 删除指定的记录到指定数据连接
        /// </summary>
        /// <param name="entity">业务实体</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>受影响的行数</returns>
        public int Delete(MRBaseinfoData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but on the connection chosen by the given index.
            int result = Delete(entity.Baseinfoid, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">业务实体集合</param>
        public void Delete(EntityList<MRBaseinfoData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list">业务实体集合</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        public void Delete(EntityList<MRBaseinfoData> list, int? otherConnectionStringIndex)
        {
            // Deletes every entity in the list by its Baseinfoid whatever its EditState, all in
            // one transaction. If any delete throws, the earlier deletes are rolled back.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRBaseinfoData entity in list)
                {
                    dao.Delete(entity.Baseinfoid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        /// <summary>
        /// 保存一实体对象
        /// </summary>
        /// <param name="entity">业务实体对象</param>
        public void Save(MRBaseinfoData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 保存一实体对象
        /// </summary>
        /// <param name="entity">业务实体对象</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        public void Save(MRBaseinfoData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on the entity's EditState. Example: an Added entity is inserted and then
            // AcceptChange runs. Any state other than Modified, Added or Deleted hits default,
            // which returns 1 with no database write and no AcceptChange; Common still commits the
            // empty transaction.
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
                        dao.Delete(entity.Baseinfoid);
                        break;
                    default:
                        return 1;
                }
                // Reached only for the three handled states, after their DAO call returned without
                // throwing.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存实体类集合中的变更记录且AcceptChanged。
        /// </summary>
        /// <param name="list">业务实体集合</param>
        public void Save(EntityList<MRBaseinfoData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 保存实体类集合中的变更记录且AcceptChanged。
        /// </summary>
        /// <param name="list">业务实体集合</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        public void Save(EntityList<MRBaseinfoData> list, int? otherConnectionStringIndex)
        {
            // Writes each entity according to its EditState and skips entities in any other state.
            // Entities in list.DeleteList are deleted afterwards, so every in-list write happens
            // before those removals. Both passes share one transaction, and AcceptChange runs once
            // at the end.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRBaseinfoData entity in list)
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
                            dao.Delete(entity.Baseinfoid);
                            break;
                    }
                }
                // DeleteList may be null and is checked here. Each item in it is deleted by
                // Baseinfoid regardless of its own EditState.
                if (list.DeleteList != null)
                {
                    foreach (MRBaseinfoData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Baseinfoid);
                    }
                }
                // Runs only after both passes completed without an exception. A failure in either
                // pass rolls everything back and skips this call.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll()
        {
            // Neither ordering nor custom SQL is applied, and the null-index connection is used.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <param name="isOrderBy">指定参数context是Order By还是Sql Text, true: OrderBy | false: SqlText.</param>
        /// <param name="context">Order By子句 或 Sql Text</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills, and the other slot gets null. Example:
            // GetAll(true, "Name DESC") becomes GetAll("Name DESC", null, null), while
            // GetAll(false, sql) becomes GetAll(null, sql, null).
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <param name="isOrderBy">指定参数context是Order By还是Sql Text, true: OrderBy | false: SqlText.</param>
        /// <param name="context">Order By子句 或 Sql Text</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing of context as the overload above, with the caller's connection index
            // passed through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <param name="orderBy">排序字符串, 如: Name DESC...</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <param name="orderBy">排序字符串, 如: Name DESC...</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path with no transaction. The connection is opened, the query runs, and the
            // finally block closes the connection after the result has been obtained. Failures are
            // wrapped in LogonException, just as Common does for writes.
            IDataAccess access = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            access.Open();
            try
            {
                MRBaseinfoDAO dao = new MRBaseinfoDAO(access);
                // orderBy and sqlText reach the DAO unchanged. How they combine into the final
                // statement is decided inside MRBaseinfoDAO.GetAll.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// 执行sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData>  Get(string whereClause)
        {
            // Filters by the where clause only, with no ordering, no custom SQL and the null-index
            // connection.
            return Get(whereClause, null, null, null);
        }

         /// <summary>
        /// 执行sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns>返回对象集合</returns>
        public EntityList<MRBaseinfoData>  Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 执行Sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="isOrderBy">指定参数context是Order By还是Sql Text, true: OrderBy | false: SqlText.</param>
        /// <param name="context">Order By子句 或 Sql Text</param>
        /// <returns></returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context into the orderBy or sqlText slot just as GetAll(bool, string) does,
            // while whereClause is always passed through.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }
        /// <summary>
        /// 执行Sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="isOrderBy">指定参数context是Order By还是Sql Text, true: OrderBy | false: SqlText.</param>
        /// <param name="context">Order By子句 或 Sql Text</param>
        /// <returns></returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing with an explicit connection index. Example: Get(w, false, sql, 2)
            // becomes Get(w, null, sql, 2).
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 执行Sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="orderBy">排序字符串, 如: Name DESC...</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <returns></returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 执行Sql文进行查询
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="orderBy">排序字符串, 如: Name DESC...</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <returns></returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query, close pattern as GetAll, with whereClause also handed to the DAO.
            IDataAccess access = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            access.Open();
            try
            {
                MRBaseinfoDAO dao = new MRBaseinfoDAO(access);
                // All three strings are forwarded unchanged to MRBaseinfoDAO.Get, which builds and
                // runs the query.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <returns>返回实体类</returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid)
        {
            // The whole chain ends in the four-argument overload. Here sqlText and the index are
            // both null.
            return GetByPrimaryKey(baseinfoid, null, null);
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <param name="otherConnectionStringIndex">连接数据节点序号</param>
        /// <returns></returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid, int? otherConnectionStringIndex)
        {
            // Keeps the default statement (sqlText null) but uses the caller's connection index.
            return GetByPrimaryKey(baseinfoid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <returns>返回实体类</returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid, string sqlText)
        {
            return GetByPrimaryKey(baseinfoid, sqlText, null);
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="baseinfoid">病案内码</param>
        /// <param name="sqlText">查询使用的Sql语句</param>
        /// <returns>返回实体类</returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads a single entity without a transaction. The connection is closed in finally,
            // after the DAO has returned.
            IDataAccess access = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            access.Open();
            try
            {
                MRBaseinfoDAO dao = new MRBaseinfoDAO(access);
                return dao.GetByPrimaryKey(baseinfoid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        #endregion

        #region 病案业务方法

        /// <summary>
        /// 读取病案数据
        /// </summary>
        /// <param name="inhosmark"></param>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public MRBaseinfoData GetMedicalRecord(string inhosid, int inhosmark)
        {
            // Always uses the null-index connection, since no overload of this method takes an
            // index. inhosid and inhosmark are passed straight to the DAO, which builds the
            // record.
            IDataAccess access = GetDataAccessByConnectionStringIndex(null);
            access.Open();
            try
            {
                MRBaseinfoDAO dao = new MRBaseinfoDAO(access);
                return dao.GetMedicalRecord(inhosid, inhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 保存病案表数据
        /// </summary>
        /// <param name="basedata">病案表</param>
        /// <param name="diagnos">诊疗方法表</param>
        /// <param name="surgery">手术信息表</param>
        /// <param name="serinfo">会诊信息表</param>
        /// <returns></returns>
        public bool SaveMedicalRecord(MRBaseinfoData basedata,
            List<MRDiagnosisinfoData> diagnos, List<MRSurgeryinfoData> surgery,
            List<MRSetinfoData> serinfo)
        {
            // All four DAOs are built on this one access under st. A failure in any header or
            // child write therefore rolls back every write made so far in this call.
            IDataAccess access = GetDataAccessByConnectionStringIndex(null);
            access.Open();
            SingleTransaction st = new SingleTransaction(access);
            st.Begin();
            try
            {
                MRBaseinfoDAO baseinfodao = new MRBaseinfoDAO(access);
                MRDiagnosisinfoDAO diagnosdao = new MRDiagnosisinfoDAO(access);
                MRSurgeryinfoDAO surgerydao = new MRSurgeryinfoDAO(access);
                MRSetinfoDAO serinfodao = new MRSetinfoDAO(access);
                // Only the header write sets result. The counts returned by child writes are
                // ignored.
                int result = 0;
                
                // Only the header's EditState picks the branch. Any other state, including
                // Deleted, matches no case: nothing is written, the transaction commits, result
                // stays 0 and the method returns false.
                switch (basedata.EditState)
                {
                    case SystemFramework.NewCommon.EntityState.Modified:
                        // For a modified header, the header is updated first and then each child
                        // is applied according to its own EditState.
                        result = baseinfodao.Update(basedata);
                        //诊疗方法信息
                        if (diagnos != null)
                        {
                            // A diagnosis row whose state is not Added, Modified or Deleted is
                            // skipped. Deletes use the pair of Baseinfoid and Id, so only that one
                            // child row is removed.
                            foreach (MRDiagnosisinfoData diag in diagnos)
                            {
                                if (diag.EditState == SystemFramework.NewCommon.EntityState.Added) //新增：
                                {
                                    diagnosdao.Insert(diag);
                                }
                                else if (diag.EditState == SystemFramework.NewCommon.EntityState.Modified) //修改：
                                {
                                    diagnosdao.Update(diag);
                                }
                                else if (diag.EditState == SystemFramework.NewCommon.EntityState.Deleted) //删除：
                                {
                                    diagnosdao.Delete(diag.Baseinfoid, diag.Id);
                                }
                            }
                        }
                        //手术信息
                        if (surgery != null)
                        {
                            // Surgery rows follow the same per-row dispatch, and a delete again
                            // targets the single row identified by Baseinfoid and Id.
                            foreach (MRSurgeryinfoData surg in surgery)
                            {
                                if (surg.EditState == SystemFramework.NewCommon.EntityState.Added) //新增：
                                {
                                    surgerydao.Insert(surg);
                                }
                                else if (surg.EditState == SystemFramework.NewCommon.EntityState.Modified) //修改：
                                {
                                    surgerydao.Update(surg);
                                }
                                else if (surg.EditState == SystemFramework.NewCommon.EntityState.Deleted) //删除：
                                {
                                    surgerydao.Delete(surg.Baseinfoid, surg.Id);
                                }
                            }
                        }
                        //会诊信息
                        if (serinfo != null)
                        {
                            // Set-info rows follow the same per-row dispatch as diagnosis and
                            // surgery rows.
                            foreach (MRSetinfoData seri in serinfo)
                            {
                                if (seri.EditState == SystemFramework.NewCommon.EntityState.Added) //新增：
                                {
                                    serinfodao.Insert(seri);
                                }
                                else if (seri.EditState == SystemFramework.NewCommon.EntityState.Modified) //修改：
                                {
                                    serinfodao.Update(seri);
                                }
                                else if (seri.EditState == SystemFramework.NewCommon.EntityState.Deleted) //删除：
                                {
                                    serinfodao.Delete(seri.Baseinfoid, seri.Id);
                                }
                            }
                        }
                        break;
                    // For a new header, the header is inserted and then every child in each list
                    // is inserted without checking its EditState. Example: a child marked Modified
                    // in a new record is still inserted here.
                    case SystemFramework.NewCommon.EntityState.Added:
                        result = baseinfodao.Insert(basedata);
                        // A null list is skipped, and an empty list issues no insert.
                        if (diagnos != null)
                        {
                            foreach (MRDiagnosisinfoData diag in diagnos)
                            {
                                diagnosdao.Insert(diag);
                            }
                        }
                        if (surgery != null)
                        {
                            foreach (MRSurgeryinfoData surg in surgery)
                            {
                                surgerydao.Insert(surg);
                            }
                        }
                        if (serinfo != null)
                        {
                            foreach (MRSetinfoData seri in serinfo)
                            {
                                serinfodao.Insert(seri);
                            }
                        }                       
                        break;
                }
                // Commit is reached once the switch finishes, whichever branch ran, including when
                // no branch matched.
                st.Commit();
                // Returns true only when the header write reported exactly 1. Example: an update
                // that matched 0 rows returns false, yet any child writes made in that call have
                // already been committed.
                return result == 1;
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 删除病案数据
        /// </summary>
        /// <param name="basedata"></param>
        /// <returns></returns>
        public bool RemoveMedicalRecord(MRBaseinfoData basedata)
        {
            // Removes the whole record in one transaction: the header row by Baseinfoid, then the
            // diagnosis, surgery and set-info rows through their single-argument Delete, which
            // takes only the record's Baseinfoid.
            IDataAccess access = GetDataAccessByConnectionStringIndex(null);
            access.Open();
            SingleTransaction st = new SingleTransaction(access);
            st.Begin();
            try
            {
                MRBaseinfoDAO baseinfodao = new MRBaseinfoDAO(access);
                MRDiagnosisinfoDAO diagnosdao = new MRDiagnosisinfoDAO(access);
                MRSurgeryinfoDAO surgerydao = new MRSurgeryinfoDAO(access);
                MRSetinfoDAO serinfodao = new MRSetinfoDAO(access);
                // Deletes run in this fixed order: header, diagnosis, surgery, then set-info. If
                // any of them throws, all four are rolled back.
                baseinfodao.Delete(basedata.Baseinfoid);
                diagnosdao.Delete(basedata.Baseinfoid);
                surgerydao.Delete(basedata.Baseinfoid);
                serinfodao.Delete(basedata.Baseinfoid);
                st.Commit();
                // Row counts are not checked, so the method returns true whenever no exception
                // occurred, including for a Baseinfoid that matches no rows.
                return true;
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
        #endregion

        #endregion
    }
}
