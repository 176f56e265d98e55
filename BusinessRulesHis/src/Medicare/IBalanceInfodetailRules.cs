/*
 * Runs insert, update, delete, save and query operations for balance detail records, each
 * identified by the four-part key of medicare type, balance id, medtype and detail id. Write
 * operations go through Common, which opens a data access object picked by an optional connection
 * index, runs a lambda on a DAO inside one transaction, then commits or rolls back. Read
 * operations, DeleteInfoDetail and GetBalanceTotal open a connection without a transaction and
 * close it in a finally block. Overloads without an index pass null on to the full overload, and
 * every caught exception is rethrown as LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;

//生成时间:2007/3/11 18:50:13
namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// /// 000:业务实体子表规则操作类
///</summary>
    public class IBalanceInfodetailRules : BusinessRulesBase, IBusinessRules.His.Medicare.IIBalanceInfodetailRules
    {
        /// <summary>
        /// Shared transaction wrapper for all write overloads. It gets a data access object for the
        /// index, opens it, begins a transaction and builds a DAO on that same object. It then runs
        /// func and commits, returning whatever func returned. List overloads always return 1, and
        /// single-entity overloads return the DAO's count. The data argument is handed to func, but
        /// the lambdas in this class only use dao.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, IBalanceInfodetailDAO, int> func)
        {
            // A null index is passed unchanged to the base class lookup; the lookup decides which
            // connection that means.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is created and begun only after Open, so it wraps the already opened
            // connection; reordering these steps would start it on a closed one.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                // The DAO is built on the same data access object that owns the transaction, so
                // every call made by func goes through that connection.
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(data);
                int result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so no partial work from func is committed. The
                // exception also fires for a failure inside Commit itself.
                tran.Rollback();
                // Any failure, whether from the database or from the lambda, reaches callers as
                // LogonException with the original message and the original exception kept as
                // inner.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on both paths: after a successful commit and after rollback with the
                // exception already thrown.
                data.Close();
            }
        }

        #region 插入(Insert)
        /// <summary>
        /// 向数据库插入一行数据。
        /// </summary>
        public int Insert(IBalanceInfodetailData entity)
        {
            // Forwards with a null index, so the base lookup picks the connection.
            return Insert(entity, null);
        }

        /// <summary>
        /// 指定要访问的数据源,向数据库插入一行数据。
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public int Insert(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result. AcceptChange runs inside the lambda, after the
            // insert succeeds and before Common commits; if the insert throws, the entity's state
            // is left unchanged.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 向数据库插入一组数据。
        /// </summary>
        public void Insert(EntityList<IBalanceInfodetailData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 指定要访问的数据源,向数据库插入一组数据。
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public void Insert(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            // All rows are inserted inside one transaction, so if the third of five inserts
            // throws, the first two are rolled back too. An empty list inserts nothing but still
            // calls AcceptChange and commits.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (IBalanceInfodetailData entity in list)
                    dao.Insert(entity);

                // AcceptChange is called once for the whole list and only after every insert has
                // succeeded. The return value 1 is discarded because this overload is void.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 更新(Update)
        /// <summary>
        /// 根据实体数据更新数据库中该实体对应的数据
        /// </summary>
        public int Update(IBalanceInfodetailData entity)
        {
            // Forwards with a null index.
            return Update(entity, null);
        }

        /// <summary>
        /// 指定要访问的数据源,根据实体数据更新数据库中该实体对应的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public int Update(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            // Same shape as the single insert. It returns the DAO's update result and accepts the
            // entity's changes only when the update did not throw.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 根据实体数据更新数据库中这些实体对应的数据
        /// </summary>
        public void Update(EntityList<IBalanceInfodetailData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 指定要访问的数据源,根据实体数据更新数据库中这些实体对应的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public void Update(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            // Updates every entity in one transaction regardless of its edit state. Any failure
            // rolls back the whole batch, and list.AcceptChange is reached only when every update
            // succeeds.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (IBalanceInfodetailData entity in list)
                    dao.Update(entity);

                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 删除（Delete）
        /// <summary>
        /// 根据主键删除数据库中相关联的数据
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        public int Delete(int medicaretype, string balanceid, string medtype, string detailid)
        {
            // Forwards the four key parts with a null index.
            return Delete(medicaretype, balanceid, medtype, detailid, null);
        }

        /// <summary>
        /// 指定要访问的数据源,并根据主键删除数据库中相关联的数据
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public int Delete(int medicaretype, string balanceid, string medtype, string detailid, int? otherConnectionStringIndex)
        {
            // Deletes by key alone and returns the DAO's result. No entity is involved here, so no
            // AcceptChange is called.
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(medicaretype, balanceid, medtype, detailid));
        }

        /// <summary>
        /// Reads the four key properties from the entity and deletes by them on the default
        /// connection; the entity's own edit state is not touched.
        /// </summary>
        public int Delete(IBalanceInfodetailData entity)
        {
            return Delete(entity.Medicaretype, entity.Balanceid, entity.Medtype, entity.Detailid);
        }

        /// <summary>
        /// Same as the overload above, but passes the given connection index through.
        /// </summary>
        public int Delete(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            int i = Delete(entity.Medicaretype, entity.Balanceid, entity.Medtype, entity.Detailid, otherConnectionStringIndex);

            return i;
        }

        /// <summary>
        /// 根据主键删除数据库中相关联的数据
        /// </summary>
        public void Delete(EntityList<IBalanceInfodetailData> list)
        {
            // Forwards with a null index.
            Delete(list, null);
        }

        /// <summary>
        /// Passes only the balance id and medtype to the DAO's DeleteInfoDetail. It always uses the
        /// null index and runs without a transaction from this class. Failures are wrapped in
        /// LogonException, and the connection is closed in finally.
        /// </summary>
        public void DeleteInfoDetail(string balanceId, string medtype)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();
            try
            {
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(dataAccess);
                dao.DeleteInfoDetail(balanceId, medtype);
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
        /// 根据主键删除数据库中相关联的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public void Delete(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            // Deletes each item by its four key parts inside one transaction, so one failing
            // delete rolls back the others. Unlike the list insert and update, no AcceptChange is
            // called on the list afterwards.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (IBalanceInfodetailData item in list)
                    dao.Delete(item.Medicaretype, item.Balanceid, item.Medtype, item.Detailid);

                return 1;
            });
        }
        #endregion

        #region 保存(Save)
        /// <summary>
        /// 向数据库保存实体数据集合，根据各个实体的状态转换为对应的数据库操作
        /// </summary>
        public void Save(IBalanceInfodetailData entity)
        {
            // Forwards with a null index.
            Save(entity, null);
        }

        /// <summary>
        /// 指定要访问的数据源，向数据库保存实体数据集合，根据各个实体的状态转换为对应的数据库操作
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public void Save(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Picks the DAO call from the entity's edit state: Modified updates, Added inserts
                // and Deleted deletes by key.
                switch (entity.EditState)
                {
                    case EntityState.Modified:

                        dao.Update(entity);
                        break;
                    case EntityState.Added:

                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Medicaretype, entity.Balanceid, entity.Medtype, entity.Detailid);
                        break;
                    // Any other state returns early without a DAO call and without AcceptChange.
                    // The empty transaction is still committed, so saving an unchanged entity does
                    // nothing.
                    default:
                        return 1;
                }

                // Reached only after one of the three DAO calls succeeded, so only entities that
                // were written have their changes accepted.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 向数据库保存实体数据集合，根据各个实体的状态转换为对应的数据库操作
        /// </summary>
        public void Save(EntityList<IBalanceInfodetailData> list)
        {
            // Forwards with a null index.
            Save(list, null);
        }

        /// <summary>
        /// 指定要访问的数据源，向数据库保存实体数据集合，根据各个实体的状态转换为对应的数据库操作
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public void Save(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                IBalanceInfodetailData entity;

                // Walks the list by index and applies the same state-to-operation mapping as the
                // single Save. Entities in any other state are skipped silently rather than ending
                // the loop, so the remaining items are still processed.
                for (int i = 0; i < list.Count; i++)
                {
                    entity = list[i] as IBalanceInfodetailData;
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:

                            dao.Update(entity);
                            break;
                        case EntityState.Added:

                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Medicaretype, entity.Balanceid, entity.Medtype, entity.Detailid);
                            break;
                    }
                }

                //删除DeleteList中的数据
                if (list.DeleteList != null)
                    foreach (IBalanceInfodetailData item in list.DeleteList)
                    {
                        // Items in DeleteList are deleted by key after the main loop, inside the
                        // same transaction. When DeleteList is null this step is skipped.
                        entity = item as IBalanceInfodetailData;
                        dao.Delete(entity.Medicaretype, entity.Balanceid, entity.Medtype, entity.Detailid);
                    }

                // AcceptChange runs once, after both the state loop and the DeleteList deletes
                // succeed. A failure anywhere in between rolls back every write made by this call.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public EntityList<IBalanceInfodetailData> GetAll()
        {
            // Passes null for orderBy, sqlText and index, so the DAO receives no ordering and no
            // extra text.
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// 指定要访问的数据源，获取全部数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public EntityList<IBalanceInfodetailData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部数据,根据需要指定排序方式
        /// </summary>
        /// <param name="isOrderBy">为真则是排序 否则是WHERE 子句</param>
        /// <param name="context">值</param>
        public EntityList<IBalanceInfodetailData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. For example, GetAll(true, "x") passes "x"
            // as orderBy with sqlText null, while GetAll(false, "x") passes null orderBy and "x"
            // as sqlText.
            if (isOrderBy)
                return this.GetAll(context, null, null);
            else
                return this.GetAll(null, context, null);
        }

        /// <summary>
        /// 指定要访问的数据源，获取全部数据,根据需要指定排序方式
        /// </summary>
        /// <param name="isOrderBy">为真则是排序 否则是WHERE 子句</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        /// <param name="context">值</param>
        public EntityList<IBalanceInfodetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as the two-argument version, with the connection index passed through.
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部数据,根据需要指定排序方式
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">文本</param>
        public EntityList<IBalanceInfodetailData> GetAll(string orderBy, string sqlText)
        {
            // Forwards with a null index.
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 指定要访问的数据源,获取全部数据,根据需要指定排序方式
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        /// <param name="sqlText">文本</param>
        public EntityList<IBalanceInfodetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path without a transaction: it opens the connection, queries and closes in
            // finally. Errors surface as LogonException like the write paths.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(data);
                // The return inside try still runs the finally block, so the connection is closed
                // after the DAO call returns and before the caller receives the list.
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
        /// 获取全部数据,根据需要指定WHERE子句
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause)
        {
            // Passes the where clause with null orderBy, sqlText and index.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 指定要访问的数据源，获取全部数据,根据需要指定WHERE子句
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Same as above, with the given index.
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部数据,根据需要指定WHERE子句,根据需要指定排序方式
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">为真则是排序 否则是WHERE 子句</param>
        /// <param name="context">值</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The where clause is always passed through, and the flag only chooses whether context
            // becomes orderBy (true) or sqlText (false); the other slot gets null.
            if (isOrderBy)
                return this.Get(whereClause, context, null, null);
            else
                return this.Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 指定要访问的数据源,获取全部数据,根据需要指定WHERE子句,根据需要指定排序方式
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">为真则是排序 否则是WHERE 子句</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        /// <param name="context">值</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as the three-argument version, with the index passed through.
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部数据,根据需要指定WHERE子句,根据需要指定排序方式
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">文本</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards with a null index.
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 指定要访问的数据源,获取全部数据,根据需要指定WHERE子句,根据需要指定排序方式
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        /// <param name="sqlText">文本</param>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection for the index and hands all three strings to the DAO unchanged.
            // The connection is closed in finally whether the query returns or throws.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(data);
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

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid)
        {
            // Passes null for both sqlText and the connection index.
            return this.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, null, null);
        }

        /// <summary>
        /// 指定要访问的数据源，根据主键获取实体
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, int? otherConnectionStringIndex)
        {
            // Passes null sqlText with the given index.
            return this.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        /// <param name="sqlText">文本</param>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, string sqlText)
        {
            // Passes the given sqlText with a null index.
            return this.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, sqlText, null);
        }

        /// <summary>
        /// 指定要访问的数据源,根据主键获取实体
        /// </summary>
        /// <param name="medicaretype">医疗类别[主键]</param>
        /// <param name="balanceid">平衡记录标识[主键]</param>
        /// <param name="medtype">帐目类型[主键]</param>
        /// <param name="detailid">帐目指针[主键]</param>
        /// <param name="sqlText">文本</param>
        /// <param name="otherConnectionStringIndex">数据源索引</param>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads one entity by its four key parts without a transaction. The result, including
            // what comes back when no row matches, is whatever the DAO's GetByPrimaryKey returns.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(data);
                return dao.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, sqlText);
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
        /// Gets its data access from DataAccessFactory.instance.CreateDataAccess() rather than the
        /// base index lookup, so no connection index can be chosen. It passes the where clause, the
        /// two string filters and the start and end dates to the DAO and returns its DataSet. It
        /// runs without a transaction and closes the connection in finally.
        /// </summary>
        public DataSet GetBalanceTotal(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                IBalanceInfodetailDAO dao = new IBalanceInfodetailDAO(data);
                return dao.GetBalanceTotal(whereClause, Sbbh, QSType, dtStartDate, dtEndDate);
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
