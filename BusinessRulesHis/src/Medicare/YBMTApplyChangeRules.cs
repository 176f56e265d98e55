/*
 * Exposes create, update, delete, save and query operations for YBMTApplyChangeData by wrapping
 * YBMTApplyChangeDAO calls in connection and transaction handling. Every write goes through the
 * private Common helper. Common opens the chosen connection, begins a transaction and hands a DAO
 * built on that connection to a delegate. It then commits or rolls back, and closes the
 * connection. Overloads without otherConnectionStringIndex forward null to their indexed
 * counterparts. Reads open and close a connection without a transaction, and getApplyChageMain
 * always uses the factory's default data access.
 */
using System;
using System.Data;

using System.Data.SqlClient;
using Sylatro.Data;

using SystemFramework.NewCommon;
using EntityData.His;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using IBusinessRules.His;
using IBusinessRules.His.Medicare;


namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Rules class for treatment for YBMTApplyChange
    /// </summary>
    public class YBMTApplyChangeRules :BusinessRulesBase, IYBMTApplyChangeRules
    {
        /// <summary>
        /// Runs func inside one transaction on the connection selected by
        /// otherConnectionStringIndex and returns whatever func returns. The DAO is built on the
        /// same data access the transaction was begun on, so every DAO call a delegate makes shares
        /// that transaction. Commit happens only after func returns, so an exception anywhere in
        /// the delegate rolls back all of its writes.
        /// </summary>
        private Int32 Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTApplyChangeDAO, Int32> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction _transaction = new SingleTransaction(data);
            _transaction.Begin();
            try
            {
                YBMTApplyChangeDAO _ybmtapplychangeDAO = new YBMTApplyChangeDAO(data);
                Int32 ret = func.Invoke(data, _ybmtapplychangeDAO);
                _transaction.Commit();
                return ret;
            }
            catch (Exception ex)
            {
                // The transaction is rolled back before the exception is rethrown as
                // LogonException. The original message is kept and the original exception becomes
                // the inner exception, so callers see only LogonException from a failing delegate.
                _transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally releases the connection on both the commit path and the
                // rollback path.
                data.Close();
            }


        }

        #region Update Methods

        /// <summary>
        /// CRUD Insert
        /// </summary>
        public Int32 Insert(YBMTApplyChangeData entity)
        {
            // Passing null selects whatever connection GetDataAccessByConnectionStringIndex
            // returns for a null index. Every index-less overload in this class except
            // getApplyChageMain follows the same convention.
            return Insert(entity, null);
        }
        /// <summary>
        /// CRUD Insert
        /// </summary>
        public Int32 Insert(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                // The DAO's return value is passed back unchanged as this method's result.
                // AcceptChange is reached only if the DAO insert did not throw.
                Int32 res = _ybmtapplychangeDAO.Insert(entity);
                entity.AcceptChange();
                return res;
            }
            );
        }
        /// <summary>
        /// Insert a entity list
        /// </summary>
        public void Insert(EntityList<YBMTApplyChangeData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// Insert a entity list
        /// </summary>
        public void Insert(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so if the third of five inserts
            // throws, the first two are rolled back as well. The constant 1 only satisfies
            // Common's return type and is discarded by this void method.
            Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                foreach (YBMTApplyChangeData entity in list)
                {
                    _ybmtapplychangeDAO.Insert(entity);
                }
                // Called once on the whole list, after every insert in the loop has succeeded.
                list.AcceptChange();
                return 1;
            }
            );

        }

        /// <summary>
        /// CRUD Update
        /// </summary>
        public Int32 Update(YBMTApplyChangeData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// CRUD Update
        /// </summary>
        public Int32 Update(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                // The DAO's update count is returned unchanged, and AcceptChange runs only when
                // the update did not throw.
                Int32 res = _ybmtapplychangeDAO.Update(entity);
                entity.AcceptChange();
                return res;
            }
            );
        }

        /// <summary>
        /// Update a entity list
        /// </summary>
        public void Update(EntityList<YBMTApplyChangeData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// Update a entity list
        /// </summary>
        public void Update(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            // Uses the same all-or-nothing loop as the list Insert, calling the DAO Update for
            // each entity.
            Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                foreach (YBMTApplyChangeData entity in list)
                {
                    _ybmtapplychangeDAO.Update(entity);
                }
                list.AcceptChange();
                return 1;
            }
            );
        }

        /// <summary>
        /// CRUD Delete
        /// </summary>
        public Int32 Delete(string ybmtapplychangeno)
        {
            return Delete(ybmtapplychangeno, null);
        }

        /// <summary>
        /// CRUD Delete
        /// </summary>
        public Int32 Delete(string ybmtapplychangeno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                // Deletes by key only, so there is no entity here to call AcceptChange on. The
                // DAO's result is returned as is.
                Int32 res = _ybmtapplychangeDAO.Delete(ybmtapplychangeno);
                return res;
            }
            );
        }

        /// <summary>
        /// CRUD Delete
        /// </summary>
        public Int32 Delete(YBMTApplyChangeData entity)
        {
            // Takes the key from Mtapplychangeno and uses the null connection index.
            return Delete(entity.Mtapplychangeno);
        }

        /// <summary>
        /// CRUD Delete
        /// </summary>
        public Int32 Delete(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            Int32 ret = Delete(entity.Mtapplychangeno, otherConnectionStringIndex);
            return ret;
        }

        /// <summary>
        /// Delete YBMTApplyChangeData entity list
        /// </summary>
        public void Delete(EntityList<YBMTApplyChangeData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// Delete YBMTApplyChangeData entity list
        /// </summary>
        public void Delete(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its Mtapplychangeno, and all the deletes share one
            // transaction.
            Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                foreach (YBMTApplyChangeData entity in list)
                {
                    _ybmtapplychangeDAO.Delete(entity.Mtapplychangeno);
                }
                return 1;
            });
        }

        #endregion

        #region Save Method
        /// <summary>
        /// DTLConstraint
        /// </summary>
        public void Save(YBMTApplyChangeData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// Chooses the DAO operation from entity.EditState. Modified updates, Added inserts, and
        /// Deleted deletes by Mtapplychangeno.
        /// </summary>
        public void Save(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        _ybmtapplychangeDAO.Update(entity);
                        break;
                    case EntityState.Added:
                        _ybmtapplychangeDAO.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        _ybmtapplychangeDAO.Delete(entity.Mtapplychangeno);
                        break;
                    // Any other state writes nothing and returns before AcceptChange, so the
                    // entity's state is left as it was. Common then commits a transaction that
                    // contains no writes.
                    default:
                        return 1;
                }
                // Reached only after one of the three writes has succeeded.
                entity.AcceptChange();
                return 1;
            }
            );
        }

        /// <summary>
        /// DTLConstraint
        /// </summary>
        public void Save(EntityList<YBMTApplyChangeData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// DTLConstraint
        /// </summary>
        public void Save(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            // Entities in any state other than Modified, Added or Deleted are skipped without
            // error. Every write in this loop and in the DeleteList pass below shares one
            // transaction.
            Common(otherConnectionStringIndex, (data, _ybmtapplychangeDAO) =>
            {
                foreach (YBMTApplyChangeData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            _ybmtapplychangeDAO.Update(entity);
                            break;
                        case EntityState.Added:
                            _ybmtapplychangeDAO.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            _ybmtapplychangeDAO.Delete(entity.Mtapplychangeno);
                            break;
                    }
                }
                //批量删除，前台在处理时将要删除的数据已经放置到了列表的内部
                if (list.DeleteList != null)
                {
                    // These rows are deleted by key whatever their EditState is.
                    foreach (YBMTApplyChangeData entity in list.DeleteList)
                    {
                        _ybmtapplychangeDAO.Delete(entity.Mtapplychangeno);
                    }
                }
                // Runs only after both passes succeed. If any write throws, nothing is committed
                // and AcceptChange is not reached.
                list.AcceptChange();
                return 1;
            }
            );
        }

        #endregion

        #region GetAll Method
        /// <summary>
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll()
        {
            return GetAll(null, null, null);
        }
        /// <summary>
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. GetAll(true, "x") becomes GetAll("x",
            // null, null), with x as orderBy. GetAll(false, "x") becomes GetAll(null, "x", null),
            // with x as sqlText.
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
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The connection is opened, one DAO query runs, and the
            // connection is closed in finally whether the query succeeds or throws.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyChangeDAO _ybmtapplychangeDAO = new YBMTApplyChangeDAO(data);
                return _ybmtapplychangeDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Query failures surface as LogonException with the original as the inner
                // exception, the same as on the write paths.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get Method
        public EntityList<YBMTApplyChangeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<YBMTApplyChangeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same routing as GetAll: with isOrderBy true, context becomes orderBy,
            // otherwise it becomes sqlText. whereClause passes through unchanged.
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
        /// Return entity list
        /// </summary>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        public EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        public EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Follows the same open, query and close pattern as the full GetAll. whereClause,
            // orderBy and sqlText go to the DAO exactly as given.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyChangeDAO _ybmtapplychangeDAO = new YBMTApplyChangeDAO(data);
                return _ybmtapplychangeDAO.Get(whereClause, orderBy, sqlText);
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

        #region GetByPK Method
        public YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno)
        {
            return GetByPrimaryKey(ybmtapplychangeno, null, null);
        }
        public YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(ybmtapplychangeno, null, otherConnectionStringIndex);
        }
        public YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, string sqlText)
        {
            return GetByPrimaryKey(ybmtapplychangeno, sqlText, null);
        }
        public YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, string sqlText, int? otherConnectionStringIndex)
        {
            // Looks up one record by key on the chosen connection. sqlText is forwarded to the DAO
            // unchanged, and the shorter overloads pass null for it.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyChangeDAO _ybmtapplychangeDAO = new YBMTApplyChangeDAO(data);
                return _ybmtapplychangeDAO.GetByPrimaryKey(ybmtapplychangeno, sqlText);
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
        /// 查询医保调价单主表信息
        /// </summary>
        /// <returns>医保调价单主表数据</returns>
        public System.Data.DataSet getApplyChageMain(string Applyno,DateTime StartDate,DateTime EndDate)
        {
            // Takes no connection index and always uses the factory's default data access, so
            // unlike the other methods it cannot be pointed at another connection. The DataSet
            // from the DAO is returned as is.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                YBMTApplyChangeDAO _ybmtapplychangeDAO = new YBMTApplyChangeDAO(dataAccess);
                DataSet dr = _ybmtapplychangeDAO.getApplyChageMain(Applyno,StartDate,EndDate);

                return dr;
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
    }
}
