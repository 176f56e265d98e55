/*
 * Wraps MRSetinfoDAO with connection and transaction handling for MRSetinfoData records. Every
 * write (insert, update, delete or save, for one entity or an EntityList) goes through Common,
 * which opens a data access chosen by the optional connection index, begins a transaction, runs a
 * delegate against a fresh DAO, and then commits or rolls back. Reads (GetAll, Get,
 * GetByPrimaryKey) open and close a connection without a transaction. Both paths close the
 * connection in finally and rethrow any failure as a LogonException that wraps the original
 * exception. Overloads without otherConnectionStringIndex pass null, and the bool isOrderBy
 * overloads route context either to orderBy or to sqlText.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.MedicalRecord;
using EntityData.His.MedicalRecord;
 
 

namespace BusinessRules.His.MedicalRecord
{
	/// <summary>
	/// The class keeps no fields of its own, so each public call gets its own data access, DAO and
	/// transaction, and nothing is shared between calls.
	/// </summary>
	public class MRSetinfoRules : 	SystemFramework.NewCommon.BusinessRulesBase
	{
        /// <summary>
        /// Runs func inside one transaction and returns whatever func returns. The order is fixed:
        /// get the access, open it, begin, run func, commit. On any exception it rolls back and
        /// rethrows as LogonException, and in every case it closes the access afterwards.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess,MRSetinfoDAO,int> func)
		{
			// Short overloads pass a null index, and it goes through this same lookup. The lookup
			// chooses which database the whole call uses.
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			// The transaction is built on the access opened just above, so Begin has to come after
			// Open. All DAO calls in func share this one transaction.
			SingleTransaction tran = new SingleTransaction(dataAccess);
							
			tran.Begin() ;
			try
			{
				MRSetinfoDAO dao  = new MRSetinfoDAO(dataAccess);
                // Commit runs only if func returns without throwing. For list operations this
                // means every item is written, or none is.
                var result = func(dataAccess, dao);
                tran.Commit();
                return result;
			}
			catch(Exception ex)
			{ 
				// Rollback undoes every DAO write made earlier in this call. For example, if a
				// list insert fails on its third item, the first two inserts are rolled back too.
				tran.Rollback();
				// Every exception from func or from Commit reaches callers as a LogonException.
				// Callers must read InnerException to find the original database error.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// Runs after the commit and return, or after the rollback and throw, so the
				// connection is closed whichever way the call ends.
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>成功：1 失败： -1</returns>
        public int Insert(MRSetinfoData entity)
        {
            return Insert(entity, null);
        }
        /// <summary>
        /// 插入一条记录，并添加另外一个连接数据库链接
        /// </summary>
        /// <param name="entity">entity</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>成功：1 失败： -1</returns>
		public int Insert(MRSetinfoData entity,int? otherConnectionStringIndex)
		{
            // The DAO's insert result becomes the return value. The entity's change state is
            // accepted only after dao.Insert returns without throwing.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
		}

        /// <summary>
        /// 插入一个表格
        /// </summary>
        /// <param name="list">list</param>
        public void Insert(EntityList<MRSetinfoData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 插入一个表格，并添加另外一个连接数据库链接
        /// </summary>
        /// <param name="list">list</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        public void Insert(EntityList<MRSetinfoData> list, int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All items are inserted in the one transaction from Common. An empty list inserts
                // nothing, but still reaches AcceptChange and commits.
                foreach (MRSetinfoData item in list)
                {
                    dao.Insert(item);
                }
                list.AcceptChange();
                // The void overload discards this 1, and the individual dao.Insert results are not
                // checked.
                return 1;
            });
		}

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>成功：1 失败： -1</returns>
        public int Update(MRSetinfoData entity)
		{
			return Update(entity,null);		
		}
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">entity</param>
        ///  <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>成功：1 失败： -1</returns>
		public int Update(MRSetinfoData entity, int? otherConnectionStringIndex)
		{
            // Works like the single insert: it returns the DAO's update result, and AcceptChange
            // runs only after dao.Update succeeds.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
		}

        /// <summary>
        /// 更新一列表格
        /// </summary>
        /// <param name="list">list</param>
        public void Update(EntityList<MRSetinfoData> list)
		{
			Update(list,null);		
		}
        /// <summary>
        /// 更新一列表格
        /// </summary>
        /// <param name="list">list</param>
        ///<param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        public void Update(EntityList<MRSetinfoData> list, int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each item is updated whatever its EditState, in one transaction. After the loop,
                // list.AcceptChange clears the list's change state once.
                foreach (MRSetinfoData item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
		}

        /// <summary>
        /// 删除某一记录
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        /// <returns>成功：1 失败： -1</returns>
        public int Delete(string baseinfoid, int id)
		{
           return Delete(baseinfoid, id,null);
		}
        /// <summary>
        /// 删除某一记录
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        ///<param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>成功：1 失败： -1</returns>
        public int Delete(string baseinfoid, int id, int? otherConnectionStringIndex)
		{
			// Deletes by key alone. No entity is involved, so there is no change state to accept
			// here.
			return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(baseinfoid, id);
            });
		}

        /// <summary>
        /// 根据实体删除某一记录
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>成功：1 失败： -1</returns>
        public int Delete(MRSetinfoData entity)
		{
			// The key fields are read here, before Common runs. A null entity therefore throws
			// NullReferenceException directly rather than a LogonException, and the entity's
			// EditState is left unchanged.
			return Delete(entity.Baseinfoid,entity.Id);
		}
        /// <summary>
        /// 根据实体删除某一记录
        /// </summary>
        /// <param name="entity">entity</param>
        ///<param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        ///<returns>成功：1 失败： -1</returns>
        public int Delete(MRSetinfoData entity, int? otherConnectionStringIndex)
		{
			// Same as the overload above, but passes the caller's connection index through to the
			// key-based Delete.
			int returnValue= Delete(entity.Baseinfoid,entity.Id,otherConnectionStringIndex);
			return returnValue;		
		}

        /// <summary>
        /// 批量删除一个表格
        /// </summary>
        /// <param name="list">list</param>
        public void Delete(EntityList<MRSetinfoData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 批量删除一个表格
        /// </summary>
        /// <param name="list">list</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        public void Delete(EntityList<MRSetinfoData> list, int? otherConnectionStringIndex)
        {
            // Deletes each item by its Baseinfoid and Id in one transaction. Unlike the list
            // Insert and Update, this path does not call list.AcceptChange.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetinfoData item in list)
                {
                    dao.Delete(item.Baseinfoid, item.Id);
                }
                return 1;
            });
        }

        /// <summary>
        /// 当EntityData.EditState含有状态时，实现的操作
        /// </summary>
        /// <param name="entity">entity</param>
        public void Save(MRSetinfoData entity)
		{
			Save(entity,null);
		}
        /// <summary>
        /// 当EntityData.EditState含有状态时，实现的操作, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="entity">entity</param>
        ///<param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        public void Save(MRSetinfoData entity, int? otherConnectionStringIndex)
		{
			// Picks one DAO call from the entity's EditState and returns 1 whatever happens.
			// States that are UnChanged or not listed do nothing, so no database write occurs and
			// the transaction commits empty.
			Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        break;
                    // Each case that writes calls AcceptChange on the entity only after its DAO
                    // call returns, so a failed write keeps the entity marked as pending.
                    case EntityState.Modified:
                        dao.Update(entity);
                        entity.AcceptChange();
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        entity.AcceptChange();
                        break;
                    // A Deleted entity is removed by its key fields, and AcceptChange is then
                    // applied to it like the other changed states.
                    case EntityState.Deleted:
                        dao.Delete(entity.Baseinfoid, entity.Id);
                        entity.AcceptChange();
                        break;
                    default:
                        break;
                }
                return 1;
            });
		}
        
        /// <summary>
        ///当EntityData.EditState含有状态时，实现的操作
        /// </summary>
        /// <param name="list">list</param>
        public void Save(EntityList<MRSetinfoData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 当EntityData.EditState含有状态时，实现的操作, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="list">list</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        public void Save(EntityList<MRSetinfoData> list, int? otherConnectionStringIndex)
        {
            // Dispatches each item by its own EditState, the same way as the single-entity Save,
            // but without per-item AcceptChange. The whole list is accepted once at the end, after
            // DeleteList is handled.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSetinfoData item in list)
                {
                    // Items that are UnChanged, or in any state not listed, are skipped. A list
                    // where every item is UnChanged and DeleteList is null writes nothing.
                    switch (item.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(item);
                            break;
                        case EntityState.Added:
                            dao.Insert(item);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(item.Baseinfoid, item.Id);
                            break;
                        default:
                            break;
                    }
                }
                //批量删除的时候已经把状态变成被更改，所以用编辑状态不能判断
                if (list.DeleteList != null)
                {
                    foreach (MRSetinfoData item in list.DeleteList)
                    {
                        dao.Delete(item.Baseinfoid, item.Id);
                    }
                }
                // Runs only after every insert, update and delete above has succeeded. If any of
                // them throws, this line is never reached and the list keeps its pending changes.
                list.AcceptChange();
                return 1;
            });
            
        }
        #region GetAll
        /// <summary>
        /// 取得所有表格资料
        /// </summary>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll()
        {
            // Passes no ordering, no SQL text and the default connection index.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 取得所有表格资料, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 取得所有表格资料
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">
        /// 若isOrderBy为真则context含排序，若isOrderBy为假则context为sql语句
        /// </param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll(bool isOrderBy, string context)
        {
            // With true, context becomes orderBy and sqlText stays null. With false, context
            // becomes sqlText and orderBy stays null. For example, GetAll(true, "x") becomes
            // GetAll("x", null, null).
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
        /// 取得所有表格资料
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">
        /// 若isOrderBy为真则context含排序，若isOrderBy为假则context为sql语句
        /// </param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, with the caller's connection index passed through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 取得所有表格资料
        /// </summary>
        /// <param name="orderBy">orderBy</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        
        /// <summary>
        /// 取得所有表格资料, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="orderBy">orderBy</param>
        /// <param name="sqlText">sqlText</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open the connection but begin no transaction. The access is still closed in
            // finally, on success or on error.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                MRSetinfoDAO dao = new MRSetinfoDAO(dataAccess);
                // Both orderBy and sqlText go to the DAO unchanged, and the DAO decides how they
                // shape the query.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped in the same LogonException type as write failures,
                // with the original exception kept as the inner one.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        #endregion

        /// <summary>
        /// 获取某些数据
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause)
        {
            // Passes only the where clause, with no ordering, no SQL text and the default
            // connection index.
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 获取某些数据, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取某些数据
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">
        /// 若isOrderBy为真则context含排序，若isOrderBy为假则context为sql语句
        /// </param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context in the same way as GetAll. True passes it as orderBy and false passes
            // it as sqlText, while whereClause is always passed.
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
        /// 获取某些数据, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">
        /// 若isOrderBy为真则context含排序，若isOrderBy为假则context为sql语句
        /// </param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing, with the caller's connection index passed through.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }
        /// <summary>
        /// 获取某些数据
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 获取某些数据, 添加另外连接数据库的链接
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="sqlText">sqlText</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>MRSetinfoData 表格资料</returns>
        public EntityList<MRSetinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Uses the same read pattern as GetAll: open, query through a new DAO, wrap any
            // exception, and close in finally.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                MRSetinfoDAO dao = new MRSetinfoDAO(dataAccess);
                // whereClause, orderBy and sqlText are passed to the DAO as given.
                return dao.Get(whereClause, orderBy, sqlText);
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

        /// <summary>
        /// 根据主键获取对应实体
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        /// <returns>对应实体</returns>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id)
        {
            // Passes null sqlText and the default connection index. Only one four-argument
            // overload exists, so the cast on null does not change which method is called.
            return GetByPrimaryKey(baseinfoid, id, (string)null, null);
        }
        /// <summary>
        /// 根据主键获取对应实体
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>对应实体</returns>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            // Uses the caller's connection index with no sqlText.
            return GetByPrimaryKey(baseinfoid, id, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键获取对应实体
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>对应实体</returns>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText)
        {
            // Uses the caller's sqlText with the default connection index.
            return GetByPrimaryKey(baseinfoid, id, sqlText, null);
        }
        /// <summary>
        /// 根据主键获取对应实体
        /// </summary>
        /// <param name="baseinfoid">baseinfoid</param>
        /// <param name="id">id</param>
        /// <param name="sqlText">sqlText</param>
        /// <param name="otherConnectionStringIndex">外面连接数据库的链接</param>
        /// <returns>对应实体</returns>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText, int? otherConnectionStringIndex)
        {
            // Uses the same open, query and close pattern as the other reads, with no transaction.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                MRSetinfoDAO dao = new MRSetinfoDAO(dataAccess);
                // Returns whatever the DAO returns for this composite key of Baseinfoid and Id,
                // with no further handling here.
                return dao.GetByPrimaryKey(baseinfoid, id, sqlText);
            }
            catch (Exception ex)
            {
                // Failures reach the caller as LogonException, with the original exception as
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
