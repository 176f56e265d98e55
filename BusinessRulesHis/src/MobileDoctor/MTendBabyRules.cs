/*
 * Business rules for one newborn care record table, with each write funnelled through Common: it
 * opens a connection picked by an optional index, starts one transaction, builds an MTendBabyDAO
 * on that connection and runs the supplied delegate. It then commits, or rolls back and rethrows
 * as LogonException, and closes the connection in every case. Each overload without an index
 * passes null and forwards to its indexed twin. Reads open a connection with no transaction and
 * return the DAO result directly. Insert, Update and Save call AcceptChange inside the delegate,
 * so it happens before Commit.
 */
using EntityDAO.His.MobileDoctor;
using EntityData.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System;

namespace BusinessRules.His.MobileDoctor
{
    /// <summary>
    /// 儿童护理记录单（新生儿 体温单）(m_tend_XXXX)规则类
    /// </summary>
	public class MTendBabyRules : BusinessRulesBase, IMTendBabyRules
	{
        /// <summary>
        /// Runs func inside one transaction and returns whatever func returns. func gets both the
        /// connection and the DAO, though every lambda in this class uses only the DAO.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MTendBabyDAO, int> func)
        {
            IDataAccess conn = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            // The connection must be open before SingleTransaction is built and begun on it.
            conn.Open();

            // One transaction spans the whole delegate, so in the list methods either every row's
            // change commits or, after any exception, all of them roll back.
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();

            try
            {
                MTendBabyDAO dao = new MTendBabyDAO(conn);
                int value = func(conn, dao);
                // Commit only runs when func returned normally, so value is handed back only for
                // committed work.
                trans.Commit();
                return value;
            }
            catch (Exception ex)
            {
                // Rollback runs before rethrowing. The new LogonException copies the message and
                // keeps the original exception as its inner exception.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the success and failure paths, after the return value or exception
                // is set.
                conn.Close();
            }
        }

		#region 插入相关

        /// <summary>
        /// 对单表插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
		public int Insert(MTendBabyData entity)
		{
			// Forwards with a null index, like every other short overload here.
			return Insert(entity,null);
        }

        /// <summary>
        /// 对单表插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(MTendBabyData entity, int? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value is passed back unchanged. If Insert throws, AcceptChange
                // is skipped and the transaction rolls back.
                int result = dao.Insert(entity);
                entity.AcceptChange();

                return result;
            });
		}

        /// <summary>
        /// 对表列表插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public void Insert(EntityList<MTendBabyData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 对表列表插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public void Insert(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Rows are inserted in list order inside one transaction, so a failure on the
                // third row also undoes the first two. An empty list inserts nothing but still
                // reaches AcceptChange and commits.
                foreach (MTendBabyData entity in list)
                {
                    dao.Insert(entity);
                }

                // Called once for the whole list, only after every insert has succeeded.
                list.AcceptChange();

                // The constant 1 only satisfies Common's Func signature; this void method discards
                // it.
                return 1;
            });
        }

		#endregion

		#region 更新相关
		/// <summary>
		/// 对单表更新
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Update(MTendBabyData entity)
		{
			return Update(entity,null);
		}

		/// <summary>
		/// 对单表更新
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
        public int Update(MTendBabyData entity, int? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's result unchanged; AcceptChange runs only if Update did not
                // throw.
                int result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
		}

        /// <summary>
        /// 对表列表更新
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<MTendBabyData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 对表列表更新
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public void Update(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same all-or-nothing rule as the list insert: one failing update rolls back the
                // earlier updates in the loop.
                foreach (MTendBabyData entity in list)
                {
                    dao.Update(entity);
                }

                // Called once for the whole list, only after every row update has succeeded.
                list.AcceptChange();

                return 1;
            });
        }

		#endregion

		#region 删除相关
		/// <summary>
		/// 对单表指定主键的删除
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Delete(string tendid)
		{
			return Delete(tendid, null);
        }

        /// <summary>
        /// 对单表指定主键的删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(string tendid, int? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO result for the single key. No entity exists here, so no
                // AcceptChange call is made.
                return dao.Delete(tendid);
            });
		}

        /// <summary>
        /// 对单表删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(MTendBabyData entity)
		{
            // Only Tendid is used. A null entity throws NullReferenceException here, before Common
            // runs, so it is not wrapped in LogonException.
            return Delete(entity.Tendid);
        }

        /// <summary>
        /// 对单表删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(MTendBabyData entity, int? otherConnectionStringIndex)
		{
            // Same as the overload above, but with the caller's connection index.
            int result = Delete(entity.Tendid, otherConnectionStringIndex);
			return result;
        }

        /// <summary>
        /// 对表列表删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<MTendBabyData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 对表列表删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each row is deleted by its Tendid inside one transaction. The per-row results
                // are dropped, and the list's own change state is left untouched here.
                foreach (MTendBabyData entity in list)
                {
                    dao.Delete(entity.Tendid);
                }

                return 1;
            });
        }

		#endregion

		#region 更新、插入和删除保存相关

		/// <summary>
		/// 对单表进行保存：包括更新、插入和删除操作
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public void Save(MTendBabyData entity)
		{
			Save(entity,null);
        }

        /// <summary>
        /// 对单表进行保存：包括更新、插入和删除操作
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public void Save(MTendBabyData entity, int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call. For example, an Added entity goes to Insert and is
                // then accepted; Modified goes to Update; Deleted removes it by Tendid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Tendid);
                        break;
                    // Any other state, such as an unchanged entity, touches no table and skips
                    // AcceptChange. Common still commits the empty transaction.
                    default:
                        return 1;
                }
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 对表列表进行保存：包括更新、插入和删除操作
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public void Save(EntityList<MTendBabyData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 对表列表进行保存：包括更新、插入和删除操作
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public void Save(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MTendBabyData entity in list)
                {
                    // Each entity is handled by its own EditState in list order. Entities in any
                    // state other than these three are skipped without error.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Tendid);
                            break;
                    }
                }

                // DeleteList is optional; when not null, the key of each entity in it is deleted
                // after the main loop in the same transaction. An entity that is also in the list
                // with state Deleted has its key passed to dao.Delete twice.
                if (list.DeleteList != null)
                {
                    foreach (MTendBabyData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Tendid);
                    }
                }
                // Runs once, after both loops, so it is reached only when every insert, update and
                // delete above succeeded.
                list.AcceptChange();

                return 1;
            });
        }

		#endregion

		#region 单表查询

		/// <summary>
        /// 取表的所有记录
        /// </summary>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll()
        {
            // Passing null for both orderBy and sqlText leaves the query entirely to the DAO's
            // defaults.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 取表的所有记录
        /// </summary>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 取表的所有记录
        /// </summary>
        /// <param name="isOrderBy">orderBy或sqlText为使用，而不是排序</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: GetAll(true, "x") becomes GetAll("x",
            // null, null), while GetAll(false, "x") becomes GetAll(null, "x", null).
            if (true == isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        /// <summary>
        /// 取表的所有记录
        /// </summary>
        /// <param name="isOrderBy">orderBy或sqlText为使用，而不是排序</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (true == isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }


        /// <summary>
        /// 按orderBy 排序，sqlText 为所需的SQL语句, 取表的所有记录
        /// </summary>
        /// <param name="sqlText">所需的SQL语句</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 按orderBy 排序，sqlText 为所需的SQL语句, 取表的所有记录
        /// </summary>
        /// <param name="sqlText">所需的SQL语句</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; the connection is only opened, used and closed.
            IDataAccess conn = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            conn.Open();
            try
            {
                MTendBabyDAO dao = new MTendBabyDAO(conn);
                // The list is returned from inside try; finally still closes the connection before
                // the caller gets it.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Any DAO or connection error comes out as LogonException with the original kept
                // as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件，不要加where</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause)
        {
            // whereClause is passed through as given and must not start with "where".
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件，不要加where</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件,不要加where</param>
        /// <param name="isOrderBy">orderBy或sqlText为使用，而不是排序</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): true puts context in orderBy, false puts it in
            // sqlText, and whereClause is passed through either way.
            if (true == isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件,不要加where</param>
        /// <param name="isOrderBy">orderBy或sqlText为使用，而不是排序</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (true == isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 按orderBy为排序条件，sqlText为所需的SQL语句, 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="sqlText">所需并附加的SQL语句</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 按orderBy为排序条件，sqlText为所需的SQL语句, 按条件取表的符合条件的记录
        /// </summary>
        /// <param name="sqlText">所需并附加的SQL语句</param>
        /// <returns>EntityList<MTendBabyData></returns>
        public EntityList<MTendBabyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess conn = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            conn.Open();
            try
            {
                MTendBabyDAO dao = new MTendBabyDAO(conn);
                // whereClause, orderBy and sqlText are handed to the DAO unchanged; no checking or
                // escaping is done at this layer.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 按主键取一条记录
        /// </summary>
        /// <returns>MTendBabyData</returns>
		public MTendBabyData GetByPrimaryKey(string tendid)
		{
			// No extra SQL text and the default connection index are used.
			return GetByPrimaryKey(tendid,null,null);
		}

        /// <summary>
        /// 按主键取一条记录
        /// </summary>
        /// <returns>MTendBabyData</returns>
        public MTendBabyData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(tendid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按主键和sqlText 取一条记录
        /// </summary>
        /// <param name="sqlText">所需的SQL语句</param>
        /// <returns>MTendBabyData</returns>
        public MTendBabyData GetByPrimaryKey(string tendid, string sqlText)
        {
            return GetByPrimaryKey(tendid, sqlText, null);
        }

        /// <summary>
        /// 按主键和sqlText 取一条记录
        /// </summary>
        /// <param name="sqlText">所需的SQL语句</param>
        /// <returns>MTendBabyData</returns>
        public MTendBabyData GetByPrimaryKey(string tendid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess conn = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            conn.Open();
            try
            {
                MTendBabyDAO dao = new MTendBabyDAO(conn);
                // Whatever the DAO returns for a key with no matching row is passed straight back
                // to the caller.
                return dao.GetByPrimaryKey(tendid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

		#endregion


	}
}
