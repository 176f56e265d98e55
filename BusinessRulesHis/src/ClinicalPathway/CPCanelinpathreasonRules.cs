/*
 * Business facade over CPCanelinpathreasonDAO. Every write (insert, update, delete or save, for
 * one entity or an EntityList) goes through the private Common helper. Common opens the connection
 * picked by GetDataAccessByConnectionStringIndex, begins a SingleTransaction, runs the supplied
 * delegate against a fresh DAO, then commits and closes. Reads (GetAll, Get, GetByPrimaryKey,
 * GetReportData) open and close their own connection without a transaction. Public methods come in
 * pairs: the short form forwards null as otherConnectionStringIndex to the long form, which does
 * the work. Insert, Update and Save call AcceptChange inside the delegate, so it runs before
 * Common commits.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;
using BusinessRules.His;
using BusinessRules.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Business Facade层类，表 : CPCANELINPATHREASON
    /// </summary>
    public class CPCanelinpathreasonRules : BusinessRulesBase
    {
        /// <summary>
        /// 新增一条记录 
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        /// <returns>操作记录数</returns>
        public int Insert(CPCanelinpathreasonData entity)
        {
            // Forwards null as the connection index; the int? overload below does the work.
            return Insert(entity, null);
        }

        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>操作记录数</returns>
        public int Insert(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
        {
            // The value the lambda returns becomes this method's result, here the count reported
            // by dao.Insert.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // Runs only if dao.Insert did not throw. On failure the entity keeps its edit
                // state, and Common rolls back.
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 新增列表对象
        /// </summary>
        /// <param name="list">前台传入列表对象</param>
        public void Insert(EntityList<CPCanelinpathreasonData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 新增列表对象
        /// </summary>
        /// <param name="list">前台传入列表对象</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public void Insert(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
        {
            // All inserts share one transaction. If any dao.Insert throws, Common rolls back every
            // row already inserted and list.AcceptChange is never reached.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPCanelinpathreasonData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is called once for the whole list, after every row has been
                // written.
                list.AcceptChange();
                // The constant 1 only satisfies the Func<IDataAccess, CPCanelinpathreasonDAO, int>
                // signature; this void method discards it.
                return 1;
            });
        }

        /// <summary>
        /// 修改一条记录 
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        /// <returns>操作记录数</returns>
        public int Update(CPCanelinpathreasonData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>操作记录数</returns>
        public int Update(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The lambda returns dao.Update's count, and AcceptChange runs only after the
                // update succeeds.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 修改列表对象
        /// </summary>
        /// <param name="list">前台传入列表对象</param>
        public void Update(EntityList<CPCanelinpathreasonData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改列表对象
        /// </summary>
        /// <param name="list">前台传入列表对象</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public void Update(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
        {
            // Same all-or-nothing pattern as the list insert: one transaction and one AcceptChange
            // for the whole list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPCanelinpathreasonData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="reasonid">主键</param>
        /// <returns>操作记录数</returns>
        public int Delete(string reasonid)
        {
            return Delete(reasonid, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="reasonid">主键</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>操作记录数</returns>
        public int Delete(string reasonid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's count for deleting reasonid. The delete itself runs inside
                // Common's transaction.
                return dao.Delete(reasonid);
            });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">给定实体</param>
        /// <returns>操作记录数</returns>
        public int Delete(CPCanelinpathreasonData entity)
        {
            // Reads entity.Reasonid before any connection is opened, so a null entity throws
            // NullReferenceException here, unwrapped.
            return Delete(entity.Reasonid);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">给定实体</param>
        /// <returns>操作记录数</returns>
        public int Delete(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
        {
            // Delegates to the key-based Delete with the same connection index; only Reasonid from
            // the entity is used.
            int result = Delete(entity.Reasonid, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">EntityList</param>
        public void Delete(EntityList<CPCanelinpathreasonData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public void Delete(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
        {
            // Deletes every entity by Reasonid in one transaction. Unlike the list Insert and
            // Update, this method does not call list.AcceptChange.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPCanelinpathreasonData entity in list)
                {
                    dao.Delete(entity.Reasonid);
                }
                return 1;
            });
        }

        /// <summary>
        /// 保存一条记录 
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        public void Save(CPCanelinpathreasonData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存一条记录
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPCanelinpathreasonData 变体数据实体</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public void Save(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Dispatches on EditState. For example, an Added entity is inserted, then
                // accepted, and the method yields 1. A Modified entity is updated instead.
                switch (entity.EditState)
                {
                    // UnChanged returns before any DAO call and skips AcceptChange. Common still
                    // begins and commits an empty transaction.
                    case EntityState.UnChanged: return 1;
                    case EntityState.Modified: dao.Update(entity); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    // Deleted entities are removed by key and then still reach AcceptChange below.
                    case EntityState.Deleted: dao.Delete(entity.Reasonid); break;
                    // Any other EditState is left untouched, with no DAO call and no AcceptChange.
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存列表对象 
        /// </summary>
        /// <param name="list">EntityList 变体数据列表</param>
        public void Save(EntityList<CPCanelinpathreasonData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存列表对象 
        /// </summary>
        /// <param name="list">EntityList 变体数据列表</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public void Save(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
        {
            // The list save walks the entries, then DeleteList, then accepts changes, all inside
            // one transaction from Common.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPCanelinpathreasonData entity in list)
                {
                    // Each entry is dispatched by EditState. UnChanged entries and any state
                    // without a case are skipped.
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged: break;
                        case EntityState.Modified: dao.Update(entity); break;
                        case EntityState.Added: dao.Insert(entity); break;
                        case EntityState.Deleted: dao.Delete(entity.Reasonid); break;
                    }
                }
                // DeleteList is a separate collection on the list. Its entries are deleted by
                // Reasonid whatever their EditState; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (CPCanelinpathreasonData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Reasonid);
                    }
                }
                // Runs only after both passes succeed. If any DAO call throws, the list keeps its
                // edit states and everything is rolled back.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public EntityList<CPCanelinpathreasonData> GetAll()
        {
            // Both nulls bind to GetAll(string orderBy, string sqlText), because null cannot
            // convert to bool; no ordering and no SQL text are passed.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        public EntityList<CPCanelinpathreasonData> GetAll(int? otherConnectionStringIndex)
        {
            // Null cannot be a bool, so this binds to the string overload with both strings null.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. GetAll(true, c) becomes GetAll(c, null),
            // treating c as orderBy; GetAll(false, c) becomes GetAll(null, c), treating c as
            // sqlText.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            return GetAll(null, context);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // Same mapping as the overload above, with the connection index carried through.
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads take their connection from the base class by index and open no transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPCanelinpathreasonDAO dao = new CPCanelinpathreasonDAO(data);
                // orderBy and sqlText go to the DAO unchanged; how they shape the query is decided
                // there.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Wraps any failure from the DAO, keeping the original as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether the read returned or threw.
                data.Close();
            }
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause)
        {
            // The three nulls bind to Get(string, string, string, int?), since null cannot convert
            // to bool; only the where clause is passed on.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Same binding as above, with the caller's connection index in the last slot.
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same slot choice as GetAll(bool, string). Get(w, true, c) becomes Get(w, c, null,
            // null), and Get(w, false, c) becomes Get(w, null, c, null).
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
			}
            return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
			}
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 取的多个实体对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>多个实体对象</returns>
        public EntityList<CPCanelinpathreasonData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The where clause, ordering and SQL text all reach dao.Get unchanged on a connection
            // that has no transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPCanelinpathreasonDAO dao = new CPCanelinpathreasonDAO(data);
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

        /// <summary>
        /// 根据主键查询对应的记录
        /// </summary>
        /// <returns>EntityData.His.ClinicalPathway.CPCanelinpathreasonData</returns>
        public CPCanelinpathreasonData GetByPrimaryKey(string reasonid)
        {
            // Passes sqlText as null, so the DAO receives only the key.
            return GetByPrimaryKey(reasonid, null, null);
        }

        /// <summary>
        /// 根据主键查询对应的记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>EntityData.His.ClinicalPathway.CPCanelinpathreasonData</returns>
        public CPCanelinpathreasonData GetByPrimaryKey(string reasonid, int? otherConnectionStringIndex)
        {
            // Keeps sqlText null and carries the connection index through.
            return GetByPrimaryKey(reasonid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询对应的记录
        /// </summary>
        /// <returns>EntityData.His.ClinicalPathway.CPCanelinpathreasonData</returns>
        public CPCanelinpathreasonData GetByPrimaryKey(string reasonid, string sqlText)
        {
            return GetByPrimaryKey(reasonid, sqlText, null);
        }

        /// <summary>
        /// 根据主键查询对应的记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">另一个数据库连接设置字符串索引，可空（当为空值时使用默认连接字符串，默认为0，每增加一个设置为索引加1）</param>
        /// <returns>EntityData.His.ClinicalPathway.CPCanelinpathreasonData</returns>
        public CPCanelinpathreasonData GetByPrimaryKey(string reasonid, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens the indexed connection without a transaction; the DAO decides the result for a
            // key with no matching row.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPCanelinpathreasonDAO dao = new CPCanelinpathreasonDAO(data);
                return dao.GetByPrimaryKey(reasonid, sqlText);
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
        /// Always uses the connection for a null index. The nullable times, icdcode and officeid go
        /// to the DAO unchanged, and no transaction is opened.
        /// </summary>
        public DataSet GetReportData(DateTime? startTime, DateTime? endTime, string icdcode, string officeid)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CPCanelinpathreasonDAO dao = new CPCanelinpathreasonDAO(data);
                return dao.GetReportData(startTime, endTime, icdcode, officeid);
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
        /// Shared write path. It builds a new DAO on the freshly opened connection and hands both
        /// to func. It commits only after func returns, rolls back on any exception (including one
        /// from Commit) and closes the connection in finally. The lambdas in this class use only
        /// the dao argument.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPCanelinpathreasonDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Open and Begin run outside the try. If either throws, the exception is not wrapped
            // and the finally block that closes the connection does not run.
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                CPCanelinpathreasonDAO dao = new CPCanelinpathreasonDAO(data);
                // Every DAO call made inside func shares this one transaction. That is what makes
                // the list Insert, Update, Delete and Save all-or-nothing.
                int result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback undoes every change func made before the failure. The caller then sees
                // LogonException with the original as the inner exception.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
