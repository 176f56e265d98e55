/*
 * Transactional create, update, delete and save, plus read queries, for
 * IBalanceLiquidationapplyData entities, each call building a fresh DAO on its own connection.
 * Every write goes through Common, which opens the connection chosen by an optional connection
 * string index, begins a transaction, runs the supplied lambda, commits, and on any exception
 * rolls back and rethrows as LogonException; the connection is closed in finally. Overloads
 * without an index pass null, and the bool-plus-context overloads route context to either orderBy
 * or sqlText. Reads skip the transaction, and GetLiquidationRecord ignores the index and uses the
 * factory's connection.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using IBusinessRules.His.Medicare;

using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Holds no state of its own; every public method opens and closes its own connection, so
    /// separate calls never share a transaction.
    /// </summary>
    public class IBalanceLiquidationapplyRules : BusinessRulesBase, IIBalanceLiquidationapplyRules
    {
        /// <summary>
        /// Runs func with a fresh DAO inside one transaction on one connection and returns func's
        /// result only after Commit succeeds. Because each call gets its own transaction, a batch
        /// overload is all-or-nothing, but two separate calls are never joined. data.Open runs
        /// before the try, so an Open failure escapes unwrapped and without Close.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            // Begin runs before the DAO is built, so every statement func issues through dao or
            // data falls inside this transaction.
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao = new EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO(data);
                // func receives both the open data access and the DAO, so it can issue further
                // statements on the same connection within this transaction.
                int iResult = func.Invoke(data, dao);
                transaction.Commit();

                return iResult;
            }
            catch (Exception ex)
            {
                // Rollback comes before wrapping; if Rollback itself throws, that exception
                // replaces the original, though finally still closes the connection.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region Insert
        
		/// <summary>
		/// 插入单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(IBalanceLiquidationapplyData entity)
        {
            // Passes null as the connection index, as every shorter overload in this class does.
            return Insert(entity, null);
        }

		/// <summary>
		/// 插入单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public int Insert(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
        {

            // AcceptChange runs only after dao.Insert returns, but before Common commits, so a
            // failed Commit leaves the entity already marked unchanged while its row is rolled
            // back.
            return this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                int iResult = dao.Insert(entity);
                entity.AcceptChange();
                return iResult;
            });

        }

		/// <summary>
		/// 批量插入数据
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public int Insert(EntityList<IBalanceLiquidationapplyData> list)
        {
            return Insert(list, null);
        }
        
		/// <summary>
		/// 批量插入数据
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public int Insert(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
        {
            // iResult is captured by the lambda and summed across rows, so the method returns the
            // same total Common would; for three entities each inserting one row it returns 3. If
            // any insert throws, all are rolled back, list.AcceptChange never runs, and nothing is
            // returned.
            int iResult = 0;
            this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                foreach (IBalanceLiquidationapplyData entity in list)
                {
                    iResult += dao.Insert(entity);
                }
                list.AcceptChange();
                return iResult;
            });
            return iResult;
        }
        #endregion
        #region Update

		/// <summary>
		/// 更新单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Update(IBalanceLiquidationapplyData entity)
        {
            return Update(entity, null);
        }

		/// <summary>
		/// 更新单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public int Update(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's update count; AcceptChange follows only a successful update, still
            // before Commit.
            return this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                int iResult = dao.Update(entity);
                entity.AcceptChange();
                return iResult;
            });
        }

		/// <summary>
		/// 批量更新数据
		/// </summary>
		/// <param name="list"></param>
		public void Update(EntityList<IBalanceLiquidationapplyData> list)
        {
            Update(list, null);
        }

		/// <summary>
		/// 批量更新数据
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Update(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
        {
            // Per-row update counts are discarded and the lambda's constant 1 is dropped by this
            // void method; list.AcceptChange runs once after all rows succeed.
            this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                foreach (IBalanceLiquidationapplyData entity in list)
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
		/// 按照主键删除
		/// </summary>
		/// <param name="icode"></param>
		/// <returns></returns>
		public int Delete(string icode)
        {
            return Delete(icode, null);
        }

		/// <summary>
		/// 按照主键删除
		/// </summary>
		/// <param name="icode"></param>
		/// <returns></returns>
		public int Delete(string icode, int? otherConnectionStringIndex)
        {
            // Returns the DAO's count for the key; no entity is involved here, so nothing has
            // AcceptChange called on it.
            return this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                return dao.Delete(icode);
            });
        }

		/// <summary>
		/// 删除单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Delete(IBalanceLiquidationapplyData entity)
        {
            // Routes through Delete(string), so the entity's own edit state is not reset after its
            // row is deleted.
            return this.Delete(entity.Icode);
        }

		/// <summary>
		/// 删除单个实体
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public int Delete(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Icode, otherConnectionStringIndex);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		/// <param name="list"></param>
		public void Delete(EntityList<IBalanceLiquidationapplyData> list)
        {
            Delete(list, null);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Delete(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by Icode in one transaction; unlike the batch insert and update,
            // list.AcceptChange is not called here, so the list keeps its edit states.
            this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                foreach (IBalanceLiquidationapplyData entity in list)
                {
                    dao.Delete(entity.Icode);
                }
                return 1;
            });
        }
        #endregion

        #region Save
		/// <summary>
		/// 保存单个数据实体
		/// </summary>
		/// <param name="entity"></param>
		public void Save(IBalanceLiquidationapplyData entity)
        {
            Save(entity, null);
        }

		/// <summary>
		/// 保存单个数据实体
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Save(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                // EditState picks the DAO call: Modified updates, Added inserts, Deleted deletes
                // by Icode. Any other state returns 1 early without touching the DAO or calling
                // AcceptChange, though Common still begins and commits an empty transaction.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Icode);
                        break;
                    default:
                        return 1;
                }
                // Reached only for the three handled states, after their DAO call has returned.
                entity.AcceptChange();
                return 1;
            });
        }

		/// <summary>
		/// 保存批量数据实体
		/// </summary>
		/// <param name="list"></param>
		public void Save(EntityList<IBalanceLiquidationapplyData> list)
        {
            Save(list, null);
        }

		/// <summary>
		/// 保存批量数据实体
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Save(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (IDataAccess data, EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao) =>
            {
                // Same dispatch as the single Save, but entities in any other state are skipped
                // silently rather than ending the lambda, and DAO counts are not checked.
                foreach (IBalanceLiquidationapplyData entity in list)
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
                            dao.Delete(entity.Icode);
                            break;
                    }
                }
                // DeleteList is read separately from the enumerated rows; null means nothing to
                // remove, otherwise each entry is deleted by Icode after the main loop, in the
                // same transaction.
                if (list.DeleteList != null)
                {
                    foreach (IBalanceLiquidationapplyData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Icode);
                    }
                }
                // AcceptChange runs once after both loops, whatever states the entities held; a
                // throw anywhere skips it and rolls back every row.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Get
		/// <summary>
		/// 返回表中的所有数据
		/// </summary>
	    public EntityList<IBalanceLiquidationapplyData> GetAll()
        {
            // Passes null for orderBy, sqlText and the connection index.
            return GetAll(null, null, null);
        }

		/// <summary>
		/// 返回表中的所有数据
		/// </summary>
	    public EntityList<IBalanceLiquidationapplyData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// 返回表中的所有数据
		/// </summary>
		/// <param name="isOrderBy">是否是排序字段</param>
		/// <param name="context">排序字段或where条件（根据isOrderBy确定）</param>
	    public EntityList<IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: GetAll(true, "X") becomes GetAll("X",
            // null, null), and GetAll(false, "X") becomes GetAll(null, "X", null).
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
		/// 返回表中的所有数据
		/// </summary>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
	    public EntityList<IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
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
		/// 返回表中的所有数据
		/// </summary>
		/// <param name="orderBy">指定的排序字段</param>
		/// <param name="sqlText">编写SQL查询语句</param>
	    public EntityList<IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

		/// <summary>
		/// 返回表中的所有数据
		/// </summary>
	    public EntityList<IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection without a transaction and close it in finally after the
            // DAO's list is taken; failures inside the try are rethrown as LogonException.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao = new EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO(data);
                // orderBy and sqlText pass to the DAO unchanged; how they shape the query is
                // decided there.
                EntityList<IBalanceLiquidationapplyData> eList = dao.GetAll(orderBy, sqlText);
                return eList;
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
		/// 根据指定的where条件查询数据
		/// </summary>
		/// <param name="whereClause">根据指定的where条件查询数据</param>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause)
        {
            // whereClause always reaches the DAO unchanged; the shorter overloads fill orderBy and
            // sqlText with null.
            return Get(whereClause, null, null, null);
        }

		/// <summary>
		/// 根据指定的where条件查询数据
		/// </summary>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// 根据指定的where条件语句查询
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="isOrderBy">是否是排序字段</param>
		/// <param name="context">排序字段或编写的SQL语句（根据isOrderBy确定）</param>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll, context fills orderBy when isOrderBy is true and sqlText otherwise,
            // alongside the unchanged whereClause.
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
		/// 根据指定的where条件语句查询
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="isOrderBy">是否是排序字段</param>
		/// <param name="context">排序字段或编写的SQL语句（根据isOrderBy确定）</param>
		/// <param name="otherConnectionStringIndex">执行的另外数据库连接索引</param>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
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
		/// 根据指定的where条件语句查询
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">编写的SQL语句</param>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

		/// <summary>
		/// 根据指定的where条件语句查询
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">编写的SQL语句</param>
		/// <param name="otherConnectionStringIndex">执行的另外数据库连接索引</param>
        public EntityList<IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: no transaction, one connection opened and closed per
            // call.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao = new EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO(data);
                EntityList<IBalanceLiquidationapplyData> eList = dao.Get(whereClause, orderBy, sqlText);
                return eList;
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
		/// 通过主键查询
		/// </summary>
	    public IBalanceLiquidationapplyData GetByPrimaryKey(string icode)
        {
            // Each shorter overload reaches the three-argument version with null for sqlText and
            // the connection index.
            return GetByPrimaryKey(icode, null, null);
        }

		/// <summary>
		/// 通过主键查询
		/// </summary>
	    public IBalanceLiquidationapplyData GetByPrimaryKey(string icode, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(icode, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// 通过主键查询
		/// </summary>
		/// <param name="icode">实体数据主键</param>
		/// <param name="sqlText">编写SQL查询语句</param>
	    public IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText)
        {
            return GetByPrimaryKey(icode, sqlText, null);
        }

		/// <summary>
		/// 通过主键查询
		/// </summary>
	    public IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao = new EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO(data);
                // Returns whatever the DAO yields for icode and sqlText, with no check or change
                // here.
                return dao.GetByPrimaryKey(icode, sqlText);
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
        #endregion


        /// <summary>
        /// Unlike the rest of the class, takes its connection straight from DataAccessFactory, so
        /// no connection index can be given; all five arguments pass to the DAO unchanged, and
        /// failures inside the try are rethrown as LogonException.
        /// </summary>
        public EntityList<IBalanceLiquidationapplyData> GetLiquidationRecord(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO dao = new EntityDAO.His.Medicare.IBalanceLiquidationapplyDAO(data);
                EntityList<IBalanceLiquidationapplyData> alTemp = dao.GetLiquidationRecord(whereClause, Sbbh, QSType, dtStartDate, dtEndDate);
                return alTemp;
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
    }
}
