/*
 * Carries out the business rules for TDoctorGroupData records by passing each call through to a
 * TDoctorGroupDAO, built over an IDataAccess chosen by an optional connection-string index. Every
 * overload without that index passes null for it. Insert, Update, Delete and Save go through
 * Common, which runs all of their DAO work in one SingleTransaction. It commits when that work
 * returns normally and rolls back on any exception. The read methods open a connection without a
 * transaction and close it in a finally block. All public methods wrap any exception in a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using SystemFramework.NewCommon;
using EntityDAO.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.His.ErpPad;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;
using System.Data;


namespace BusinessRules.His.His.ErpPad
{
    public class TDoctorGroupRules : BusinessRulesBase, ITDoctorGroupRules
    {
        /// <summary>
        /// Opens the connection, begins a transaction and runs the caller's lambda with a new DAO,
        /// then commits and returns the lambda's count. On any exception it rolls back and rethrows
        /// as a LogonException. The connection is closed in every case. Every DAO call inside one
        /// lambda shares the transaction, so a failure on the third row of a list also undoes the
        /// first two.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TDoctorGroupDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is created only after Open, so it wraps a live connection.
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);

                // The lambda runs before Commit, so any AcceptChange call inside it happens while
                // the transaction is still open.
                int count = func(data, dao);

                transaction.Commit();

                return count;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // Callers see a LogonException for every failure here, including database errors,
                // with the original exception kept as the inner one.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after either the commit or the rollback has finished.
                data.Close();
            }
        }

        #region Insert
        /// <summary>
        /// 向TDoctorGroup插入一条记录
        /// </summary>
        /// <returns>成功则返回1，失败返回0</returns>
        public Int32 Insert(TDoctorGroupData entity)
        {
            return this.Insert(entity, null);
        }

        public Int32 Insert(TDoctorGroupData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var count = dao.Insert(entity);
                // AcceptChange is reached only if dao.Insert did not throw. When the insert fails,
                // the entity keeps its edit state and the transaction is rolled back.
                entity.AcceptChange();
                return count;
            });
        }

        public void Insert(EntityList<TDoctorGroupData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity in one transaction and discards the per-row counts. An empty list
        /// commits a transaction that did nothing.
        /// </summary>
        public void Insert(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TDoctorGroupData entity in list)
                {
                    dao.Insert(entity);
                }
                // The whole list's changes are accepted once, after every row has been inserted.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Uses the connection for a null index and no transaction, and returns whatever the DAO's
        /// GetMaxID property yields.
        /// </summary>
        public String GetMaxID()
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);

                // GetMaxID is read as a property, so the DAO does its work when the property is
                // read.
                return dao.GetMaxID;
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

        #region Update
        /// <summary>
        /// 更新TDoctorGroup一条记录
        /// </summary>
        /// <returns>成功则返回1，失败返回0</returns>
        public Int32 Update(TDoctorGroupData entity)
        {
            return this.Update(entity, null);
        }

        public Int32 Update(TDoctorGroupData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's row count, and resets the entity's edit state only when the
                // update did not throw.
                var count = dao.Update(entity);
                entity.AcceptChange();
                return count;
            });
        }

        public void Update(EntityList<TDoctorGroupData> list)
        {
            this.Update(list, null);
        }

        public void Update(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in one transaction and always returns 1 to Common, whatever the
            // DAO reports per row.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TDoctorGroupData entity in list)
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
        /// 根据主键删除特定TDoctorGroup的一条记录。
        /// </summary>
        /// <returns>成功则返回1，失败返回0</returns>
        public Int32 Delete(String groupid)
        {
            return this.Delete(groupid, null);
        }

        public Int32 Delete(String groupid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by key alone; no entity is involved, so there is nothing to accept.
                return dao.Delete(groupid);
            });
        }

        public int Delete(TDoctorGroupData entity)
        {
            // Only Groupid is used; the entity's own edit state is left unchanged.
            return Delete(entity.Groupid);
        }

        public int Delete(TDoctorGroupData entity, int? otherConnectionStringIndex)
        {
            var count = Delete(entity.Groupid, otherConnectionStringIndex);
            return count;
        }

        public void Delete(EntityList<TDoctorGroupData> list)
        {
            this.Delete(list, null);
        }

        public void Delete(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by Groupid in one transaction. Unlike the list Insert and
            // Update, this does not call AcceptChange on the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TDoctorGroupData entity in list)
                {
                    dao.Delete(entity.Groupid);
                }
                return 1;
            });
        }
        #endregion

        public void Save(TDoctorGroupData entity)
        {
            this.Save(entity, null);
        }

        public void Save(TDoctorGroupData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Dispatches on EditState: Added inserts, Modified updates and Deleted removes by
                // Groupid.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Groupid);
                        break;
                    default:
                        // Any other state returns without a DAO call or AcceptChange, and Common
                        // still commits the empty transaction.
                        return 1;
                }
                // Runs only after one of the three DAO calls succeeded.
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<TDoctorGroupData> list)
        {
            this.Save(list, null);
        }

        public void Save(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex)
        {
            // Applies each entity's pending change, then deletes the entities held in DeleteList,
            // all in one transaction. For example, a list with one Added entity and one entry in
            // DeleteList gives one Insert, then one Delete, then a single AcceptChange on the
            // list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TDoctorGroupData entity in list)
                {
                    // Entities whose state is not Added, Modified or Deleted are skipped without
                    // any DAO call.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Groupid);
                            break;
                    }
                }

                // DeleteList may be null, and then no extra deletes run.
                if (list.DeleteList != null)
                    foreach (TDoctorGroupData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Groupid);
                    }

                // Runs only after all the inserts, updates and deletes have succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Call TDoctorGroupDAO.GetAll()，获取所有记录。
        /// </summary>
        /// <returns>All Entities.</returns>
        public EntityList<TDoctorGroupData> GetAll()
        {
            // Passes null for orderBy, sqlText and the index.
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// Call TDoctorGroupDAO.GetAll()，获取所有记录。
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他数据库链接的索引</param>
        /// <returns>All Entities.</returns>
        public EntityList<TDoctorGroupData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides where context goes. GetAll(true, "x") calls GetAll("x", null,
            // null), while GetAll(false, "x") calls GetAll(null, "x") and so GetAll(null, "x",
            // null).
            if (isOrderBy)
                return this.GetAll(context, null, null);
            else
                return this.GetAll(null, context);
        }

        public EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument form, with the index passed through.
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 返回该实体表的全部记录
        /// </summary>
        /// <returns>返回该实体表的全部记录</returns>
        public EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {

            // A read with no transaction: a connection is opened for this single DAO call and
            // closed in the finally block.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);

                // The DAO call returns inside the try block, so Close runs after the result has
                // been obtained.
                return dao.GetAll(orderBy, sqlText);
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
        /// 根据特定的条件取得数据
        /// </summary>
        /// <param name="whereClause">指定的where条件（不包括“where”自身，如“customerId = 'ABC'”等)</param>
        /// <returns>符合条件的Entity的List,such as EntityList&lt;EntityData.Identity.Employee.EmployeeData&gt;</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause)
        {
            // Passes null for orderBy, sqlText and the index, so only the where clause applies.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据特定的条件取得数据
        /// </summary>
        /// <param name="whereClause">指定的where条件（不包括“where”自身，如“customerId = 'ABC'”等)</param>
        /// <param name="otherConnectionStringIndex">其他数据库链接的索引</param>
        /// <returns>符合条件的Entity的List,such as EntityList&lt;EntityData.Identity.Employee.EmployeeData&gt;</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context)
        {
            // When isOrderBy is true, context becomes the orderBy text. Otherwise it becomes
            // sqlText, through the three-string overload with a null index.
            if (isOrderBy)
                return this.Get(whereClause, context, null, null);
            else
                return this.Get(whereClause, null, context);
        }

        public EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same choice between orderBy and sqlText as above, with the index passed through.
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据特定的条件取得数据
        /// </summary>
        /// <param name="whereClause">指定的where条件（不包括“where”自身，如“customerId = 'ABC'”等)</param>
        /// <param name="otherConnectionStringIndex">other index</param>
        /// <returns>符合条件的Entity的List,such as EntityList&lt;EntityData.Identity.Employee.EmployeeData&gt;</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Passes whereClause, orderBy and sqlText to the DAO unchanged and uses no
            // transaction.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);

                return dao.Get(whereClause, orderBy, sqlText);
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


        public TDoctorGroupData GetByPrimaryKey(String groupid)
        {
            // Passes null for sqlText and the index.
            return this.GetByPrimaryKey(groupid, null, null);
        }
        /// <summary>
        /// A literal null second argument fits both this overload and the string sqlText overload,
        /// so such a call must cast the null to choose one.
        /// </summary>
        public TDoctorGroupData GetByPrimaryKey(String groupid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(groupid, null, otherConnectionStringIndex);
        }

        public TDoctorGroupData GetByPrimaryKey(String groupid, string sqlText)
        {
            return this.GetByPrimaryKey(groupid, sqlText, null);
        }

        /// <summary>
        /// 根据给定的主键取得一条特定的记录
        /// </summary>
        /// <returns>符合条件的Entity,such as EntityData.Identity.Employee.EmployeeData</returns>
        public TDoctorGroupData GetByPrimaryKey(String groupid, string sqlText, int? otherConnectionStringIndex)
        {
            // Passes groupid and sqlText to the DAO unchanged on a connection opened only for this
            // call.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);

                return dao.GetByPrimaryKey(groupid, sqlText);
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
        /// 返回该实体表的全部权限内成员记录
        /// </summary>
        /// <returns>返回该实体表的全部权限内成员记录</returns>
        public DataSet GetGroupUserInfo(int Condition,string OperateID)
        {
            // Always uses the connection for a null index and no transaction. Condition and
            // OperateID go to the DAO unchanged, and the DAO's DataSet is returned as it is.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                TDoctorGroupDAO dao = new TDoctorGroupDAO(data);
                // The DataSet is taken from the DAO before the finally block closes the
                // connection.
                DataSet ds = dao.GetGroupUserInfo(Condition, OperateID);
                return ds;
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
