/*
 * Provides transactional insert, update, delete and save calls, plus queries, for
 * CLongtermmedordData entities. The optional connection index picks which configured database is
 * used. Every write funnels through Common, which opens a data access object, starts a
 * transaction, runs the given callback with a new DAO, commits and returns the callback's result.
 * On any exception Common rolls back and rethrows a LogonException carrying the original.
 * Overloads without an index pass null, and the query methods open and close their own connection
 * without a transaction.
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
    public class CLongtermmedordRules : BusinessRulesBase, ICLongtermmedordRules
    {
        /// <summary>
        /// Runs func in one transaction on the database chosen by otherConnectionStringIndex and
        /// returns whatever func returns. func gets the open data access object and a DAO built on
        /// it, so all work in one callback shares that transaction. An exception from func, the DAO
        /// or Commit leads to Rollback and a LogonException.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CLongtermmedordDAO, int> func)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                CLongtermmedordDAO dao = new CLongtermmedordDAO(dataAccess);
                // The callback's value is passed through unchanged; the list methods below return
                // a fixed 1 here, and their public overloads discard it.
                int result = func(dataAccess, dao);
                tx.Commit();
                return result;
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                // Runs after both success and failure, after Rollback in the failure case.
                dataAccess.Close();
            }
        }

        #region Insert
        /// <summary>
        /// 实体插入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Insert(CLongtermmedordData entity)
        {
            return Insert(entity, null);
        }
        /// <summary>
        /// 实体插入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>影响行数</returns>
        public int Insert(CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's row count for this entity. AcceptChange resets the entity's
                // change state inside the callback, before Common commits.
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 实体插入
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Insert(EntityList<CLongtermmedordData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 实体插入
        /// </summary>
        /// <param name="list">实体集合</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        public void Insert(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            // All items share one transaction, so an exception on any item rolls back the items
            // already inserted in this call. An empty list inserts nothing and still commits.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLongtermmedordData item in list)
                {
                    // Items are inserted one by one, and the per-item counts are not summed.
                    dao.Insert(item);
                }
                // Resets the list's change state once, after every item has been inserted.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Update
        /// <summary>
        /// 实体修改
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(CLongtermmedordData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 实体修改
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>影响行数</returns>
        public int Update(CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's count for this entity and resets its change state before
                // Common commits.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 实体修改
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Update(EntityList<CLongtermmedordData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 实体修改
        /// </summary>
        /// <param name="list">实体集合</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        public void Update(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            // One transaction for the whole list, as with the list Insert. The counts from
            // dao.Update are ignored and 1 is returned.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLongtermmedordData item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete
        /// <summary>
        /// 实体删除
        /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <returns>影响行数</returns>
        public int Delete(int childno,int currentinhosmark,string inhosid,int parentno)
        {
            return Delete(childno,currentinhosmark,inhosid,parentno, null);
        }
        /// <summary>
        /// 实体删除
        /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>影响行数</returns>
        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
            // Deletes by the four key values alone and returns the count the DAO reports.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(childno,currentinhosmark,inhosid, parentno));
        }
        /// <summary>
        /// 根据实体删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>影响行数</returns>
        public int Delete(CLongtermmedordData entity)
        {
            // Takes the key from the entity's Childno, Currentinhosmark, Inhosid and Parentno; the
            // entity's change state is not touched.
            return Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
        }
        /// <summary>
        /// 根据实体删除
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>影响行数</returns>
        public int Delete(CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno, otherConnectionStringIndex);
        }
        /// <summary>
        /// 实体删除
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Delete(EntityList<CLongtermmedordData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 实体删除
        /// </summary>
        /// <param name="list">实体集合</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        public void Delete(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            // Deletes each item by its four key values in one transaction. No AcceptChange call is
            // made on the list in this method.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLongtermmedordData item in list)
                {
                    dao.Delete(item.Childno, item.Currentinhosmark, item.Inhosid, item.Parentno);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        /// <summary>
        /// 完全保存实体集合（包括对已删除实体删除）
        /// </summary>
        /// <param name="entity"></param>
        public void Save(CLongtermmedordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 完全保存实体集合（包括对已删除实体删除）
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        public void Save(CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            // Picks the DAO call from the entity's EditState: Modified updates, Added inserts and
            // Deleted deletes by the four key values.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                    // default shares the UnChanged branch, so any unlisted state returns 1 at
                    // once, with no DAO call and no AcceptChange.
                    default:
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                        break;
                }
                // Reached only after one of the three writes, and still before Common commits.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 完全保存实体集合（包括对已删除实体删除）
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<CLongtermmedordData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 完全保存实体集合（包括对已删除实体删除）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        public void Save(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            // Writes the entities in list order, then deletes those held in DeleteList, all in one
            // transaction. Example: a list with one Added and one Modified entity and a DeleteList
            // of two gives one Insert, one Update and two Deletes, all rolled back together if any
            // one fails.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLongtermmedordData entity in list)
                {
                    // Unlike the single-entity Save, this switch has no default, so an entity in
                    // an unlisted state is skipped and the loop goes on.
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                            break;
                    }
                }
                // 执行已经删除对象的删除
                if (list.DeleteList != null)
                {
                    foreach (CLongtermmedordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Parentno);
                    }
                }
                // Resets the change state of the whole list only after every write above has
                // succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region GetEntity
        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll()
        {
            // Every GetAll shortcut ends in the three-argument form, with null for whatever it
            // omits.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <param name="isOrderBy">如果该参数为true, 那么context参数是orderby子句，否则是sql文</param>
        /// <param name="context">sql文或orderby子句</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll(bool isOrderBy, string context)
        {
            // Routes context into exactly one slot. GetAll(true, X) becomes GetAll(X, null, null);
            // GetAll(false, X) becomes GetAll(null, X, null).
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <param name="isOrderBy">如果该参数为true, 那么context参数是orderby子句，否则是sql文</param>
        /// <param name="context">sql文或orderby子句</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, with the connection index passed on unchanged.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <param name="orderBy">orderby子句</param>
        /// <param name="sqlText">sql文</param> 
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 取得表CLongtermmedord全部记录
        /// </summary>
        /// <param name="orderBy">orderby子句</param>
        /// <param name="sqlText">sql文</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Open the database
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Queries open their own connection but no transaction. Close in finally runs after
            // the DAO's result is obtained and before it reaches the caller.
            dataAccess.Open();

            try
            {
                CLongtermmedordDAO dao = new CLongtermmedordDAO(dataAccess);
                // orderBy and sqlText reach the DAO as given, including the nulls the shorter
                // overloads pass.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause)
        {
            // Every Get shortcut ends in the four-argument form, with null for whatever it omits.
            return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">如果该参数为true, 那么context参数是orderby子句，否则是sql文</param>
        /// <param name="context">sql文或orderby子句</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll. Get(w, true, X) calls Get(w, X, null, null); Get(w, false,
            // X) calls Get(w, null, X, null).
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="isOrderBy">如果该参数为true, 那么context参数是orderby子句，否则是sql文</param>
        /// <param name="context">sql文或orderby子句</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">orderby子句</param>
        /// <param name="sqlText">sql文</param> 
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 取得表CLongtermmedord的实体集
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">orderby子句</param>
        /// <param name="sqlText">sql文</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体集合</returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Open the database
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                CLongtermmedordDAO dao = new CLongtermmedordDAO(dataAccess);
                // whereClause, orderBy and sqlText go to the DAO unchanged, in that order.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region find

        /// <summary>
        /// 根据数据库表CLongtermmedord定义取得一条数据库表记录的实体
        /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <returns>查询得到的实体对象</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno)
        {
            // Every GetByPrimaryKey overload ends in the six-argument one, with sqlText and the
            // index arriving there as null when omitted.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null, null);
        }

        /// <summary>
        /// 根据数据库表CLongtermmedord定义取得一条数据库表记录的实体
        /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体对象</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据数据库表CLongtermmedord定义取得一条数据库表记录的实体
        /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <param name="sqlText">Sql语句</param>
        /// <returns>查询得到的实体对象</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno,string sqlText)
        {
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, sqlText, null);
        }

        /// <summary>
        /// 根据数据库表CLongtermmedord定义取得一条数据库表记录的实体
	    /// </summary>
        /// <param name="childno"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <param name="sqlText">Sql语句</param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的实体对象</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText, int? otherConnectionStringIndex)
        {
            // Open the database
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                CLongtermmedordDAO dao = new CLongtermmedordDAO(dataAccess);
                // The four key values and sqlText go to the DAO as given, and its entity is
                // returned as is.
                return dao.GetByPrimaryKey(childno,currentinhosmark,inhosid,parentno, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据数据库表CLongtermmedord的Inhosid字段取得其数据对象实体集
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex">连接的数据库在数据库配置串中的索引值(null or -1 为主数据库,0为第一个其他,依次累加)</param>
        /// <returns>查询得到的数据对象实体集</returns>
        public EntityList<CLongtermmedordData> GetByInhosid(string inhosid, string sqlText, int? otherConnectionStringIndex)
        {
            // Open the database
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                CLongtermmedordDAO dao = new CLongtermmedordDAO(dataAccess);
                // This query has no shorter overloads, so callers pass sqlText and the connection
                // index themselves, null included.
                return dao.GetByInhosid(inhosid, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
