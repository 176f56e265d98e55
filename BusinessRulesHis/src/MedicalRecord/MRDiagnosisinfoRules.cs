/*
 * Wraps the MRDiagnosisinfoDAO with connection and transaction handling, so callers can insert,
 * update, delete, save and query MRDiagnosisinfoData rows, singly or as an EntityList. Every write
 * goes through Common, which opens a data access, begins one transaction, runs the write, commits
 * and closes. Reads open a data access without a transaction, call the DAO and close. Each public
 * method has an overload that takes a nullable connection string index, and the shorter overloads
 * pass null for it. Any failure, on a write or a read, is rethrown as a LogonException that
 * carries the original message and wraps the original exception.
 */
using System;
using EntityDAO.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;

namespace BusinessRules.His.MedicalRecord
{
    /// <summary>
    /// Has no fields, so each call builds its own IDataAccess and DAO and shares no state with
    /// other calls.
    /// </summary>
    public class MRDiagnosisinfoRules : BusinessRulesBase
    {
        /// <summary>
        /// Runs func inside one transaction and returns func's result. Any exception from func,
        /// including one thrown by AcceptChange, skips the commit, rolls back and is rethrown as a
        /// LogonException.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MRDiagnosisinfoDAO, int> func)
        {
            // A null index is passed through unchanged, and GetDataAccessByConnectionStringIndex
            // decides which connection that means.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is created on the data access that was just opened, so Open must
            // come before Begin.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                MRDiagnosisinfoDAO dao = new MRDiagnosisinfoDAO(data);
                // func receives both the data access and a DAO built on it. Every caller in this
                // class uses only the DAO.
                int result = func(data, dao);
                // The commit is reached only after func returns normally, so all the DAO calls in
                // one func stand or fall together.
                tran.Commit();

                return result;
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on every path, after either the commit or the rollback.
                data.Close();
            }
        }        /// <summary>
        /// 新增实体数据
        /// </summary>
        /// <returns>插入结果</returns>
        public int Insert(MRDiagnosisinfoData entity)
        {
            // Passing null leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        /// <summary>
        /// 新增实体数据-指定数据库连接配置
        /// </summary>

        /// <returns>插入结果</returns>
        public int Insert(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // Called only after dao.Insert returns without throwing, and before the commit in
                // Common.
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 新增实体列表
        /// </summary>
        public void Insert(EntityList<MRDiagnosisinfoData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 新增实体列表-指定数据库连接配置
        /// </summary>
        public void Insert(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All rows share one transaction, so if the third of five inserts throws, the
                // first two are rolled back and list.AcceptChange is never reached.
                foreach (MRDiagnosisinfoData entity in list)
                    dao.Insert(entity);

                list.AcceptChange();
                // The per-row DAO results are ignored, and this constant 1 is thrown away by the
                // void method.
                return 1;
            });
        }
        /// <summary>
        /// 更新数据到实体
        /// </summary>
        /// <returns>更新结果</returns>
        public int Update(MRDiagnosisinfoData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新数据到实体-指定数据库连接配置
        /// </summary>

        /// <returns>更新结果</returns>
        public int Update(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's update result, and marks the entity accepted only if dao.Update
            // does not throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 更新实体列表
        /// </summary>
        public void Update(EntityList<MRDiagnosisinfoData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新实体列表-指定数据库连接配置
        /// </summary>
        public void Update(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same all-or-nothing rule as the list insert: one failing update rolls back every
                // earlier update in the loop.
                foreach (MRDiagnosisinfoData entity in list)
                    dao.Update(entity);

                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 根据主键删除数据
        /// </summary>
        /// <returns>删除结果</returns>
        public int Delete(string baseinfoid, int id)
        {
            return Delete(baseinfoid, id, null);
        }

        /// <summary>
        /// 根据主键删除数据-指定数据库连接配置
        /// </summary>

        /// <returns>删除结果</returns>
        public int Delete(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            // Deletes by the two-part key, baseinfoid with id, and returns the DAO's result, with
            // no AcceptChange call because no entity is involved.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(baseinfoid, id));

        }

        /// <summary>
        /// 根据实体删除数据
        /// </summary>
        public int Delete(MRDiagnosisinfoData entity)
        {
            // Takes the key from the entity's Baseinfoid and Id. The entity's EditState is neither
            // checked nor changed.
            return Delete(entity.Baseinfoid, entity.Id);
        }

        /// <summary>
        /// 根据实体删除数据-指定数据库连接配置
        /// </summary>

        public int Delete(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but uses the given connection index.
            int result = Delete(entity.Baseinfoid, entity.Id, otherConnectionStringIndex);

            return result;
        }
        /// <summary>
        /// 根据实体删除实体
        /// </summary>
        public void Delete(EntityList<MRDiagnosisinfoData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 根据实体删除实体-指定数据库连接配置
        /// </summary>
        public void Delete(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Unlike the list insert and update, this never calls AcceptChange on the list.
                foreach (MRDiagnosisinfoData entity in list)
                    dao.Delete(entity.Baseinfoid, entity.Id);

                return 1;
            });
        }
        /// <summary>
        /// 保存实体数据
        /// <remarks>
        /// 根据实体EditState自动更新数据库
        /// </remarks>
        /// </summary>
        public void Save(MRDiagnosisinfoData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存实体数据-指定数据库连接配置
        /// </summary>

        public void Save(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call: Modified maps to Update, Added to Insert and
                // Deleted to Delete.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Baseinfoid, entity.Id);
                        break;
                    default:
                        // Any other state returns early without touching the database or calling
                        // AcceptChange. Common still commits the empty transaction.
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 保存实体列表
        /// <remarks>
        /// 根据实体EditState自动更新数据库
        /// </remarks>
        /// </summary>
        public void Save(EntityList<MRDiagnosisinfoData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存实体列表-指定数据库连接配置
        /// </summary>
        public void Save(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities in any state other than the three handled ones are skipped silently.
                foreach (MRDiagnosisinfoData entity in list)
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
                            dao.Delete(entity.Baseinfoid, entity.Id);
                            break;
                    }
                }

                // After the loop, each entity in DeleteList, when it is not null, is deleted by
                // key whatever its EditState, in the same transaction.
                if (list.DeleteList != null)
                    foreach (MRDiagnosisinfoData entity in list.DeleteList)
                        dao.Delete(entity.Baseinfoid, entity.Id);

                // Reached only if every statement above succeeded, so a failure leaves the list's
                // states as they were.
                list.AcceptChange();
                return 1;
            });
        }        /// <summary>
        /// 得到所有数据
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll()
        {
            // Passes null for orderBy, sqlText and connection index, leaving each choice to the
            // DAO and GetDataAccessByConnectionStringIndex.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 得到所有数据-指定数据库连接配置
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到所有数据-Order By
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides the meaning of context. For example, GetAll(true, "X") becomes
            // GetAll("X", null, null) and uses X as orderBy, while GetAll(false, "X") becomes
            // GetAll(null, "X", null) and uses X as sqlText.
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        /// <summary>
        /// 得到所有数据-指定数据库连接配置-Order By
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as above, with the connection index passed on.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到所有数据-Order By-自定义Sql
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到所有数据-指定数据库连接配置-Order By-自定义Sql
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads run without a SingleTransaction. The connection is opened, queried once and
            // closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                MRDiagnosisinfoDAO dao = new MRDiagnosisinfoDAO(data);
                // The returned list is built before finally closes the connection.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                // Any read error becomes a LogonException, the same as a write error.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据查询条件得到数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据查询条件得到数据-指定数据库连接配置
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据查询条件得到数据-Order By
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, a true flag makes context the orderBy, and a false flag makes it the
            // sqlText. For example, Get(w, false, "X") calls Get(w, null, "X", null).
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 根据查询条件得到数据-指定数据库连接配置-Order By
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据查询条件得到数据-Order By-自定义Sql
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据查询条件得到数据-指定数据库连接配置-Order By-自定义Sql
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query and close pattern as the full GetAll, with whereClause passed
            // through to the DAO.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                MRDiagnosisinfoDAO dao = new MRDiagnosisinfoDAO(data);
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
        /// 得到一条数据-通过主键
        /// </summary>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id)
        {
            // The lookup key is the pair baseinfoid and id, with sqlText and connection index left
            // null.
            return GetByPrimaryKey(baseinfoid, id, null, null);
        }

        /// <summary>
        /// 得到一条数据-通过主键-指定数据库连接配置
        /// </summary>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(baseinfoid, id, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// 得到一条数据-通过主键-自定义Sql
        /// </summary>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText)
        {
            return GetByPrimaryKey(baseinfoid, id, sqlText, null);
        }

        /// <summary>
        /// 得到一条数据-通过主键-指定数据库连接配置-自定义Sql
        /// </summary>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText, int? otherConnectionStringIndex)
        {
            // Uses the same read pattern, with no transaction. What comes back when no row matches
            // is decided by dao.GetByPrimaryKey.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                MRDiagnosisinfoDAO dao = new MRDiagnosisinfoDAO(data);
                return dao.GetByPrimaryKey(baseinfoid, id, sqlText);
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
