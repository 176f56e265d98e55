/*
 * Business-layer wrapper around ClinicReturnLeechdomApplyDAO offering insert, update, delete,
 * state-driven save and query operations, each in a short form that passes a null connection
 * string index on to a full form. Every write runs through Common, which opens a connection,
 * starts one transaction, runs the supplied work, commits, and on any exception rolls back and
 * rethrows as LogonException, closing the connection either way. Reads open a connection without a
 * transaction and wrap failures the same way. The batch Insert also stamps one serial number onto
 * every row and, for some rows, updates an existing amount through EcipeMedicineDAO inside the
 * same transaction.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls; each public method gets its own
    /// data access from GetDataAccessByConnectionStringIndex and closes it before returning.
    /// </summary>
    public class ClinicReturnLeechdomApplyRules : BusinessRulesBase, IBusinessRules.His.Clinic.IClinicReturnLeechdomApplyRules
    {
        /// <summary>
        /// Shared transaction wrapper for every write. The delegate receives the open data access
        /// and a DAO bound to it, so any further DAO built from that data access inside the
        /// delegate joins the same transaction. The delegate's return value is handed back only
        /// after the commit succeeds.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, ClinicReturnLeechdomApplyDAO, int> func)
        {
            Sylatro.Data.IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            Sylatro.Data.SingleTransaction tran = new Sylatro.Data.SingleTransaction(data);
            tran.Begin();
            try
            {
                ClinicReturnLeechdomApplyDAO clinicReturnLeechdomApplyDAO = new ClinicReturnLeechdomApplyDAO(data);
                // Batch callers return a constant 1 here, so for them the value says nothing about
                // how many rows changed.
                int rowsAffected = func(data, clinicReturnLeechdomApplyDAO);
                tran.Commit();
                return rowsAffected;
            }
            catch (Exception ex)
            {
                // Any failure inside the delegate or the commit rolls back all work done so far,
                // then surfaces as LogonException carrying the original message with the original
                // exception as the inner exception, so callers see one exception type for every
                // failure.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after either the commit or the rollback, so the connection is released on
                // both the success and the failure path.
                data.Close();
            }
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>大于0表示成功</returns>
        public int Insert(ClinicReturnLeechdomApplyData entity)
        {
            // Passes null as the index; which connection that selects is decided by
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>大于0表示成功</returns>
        public int Insert(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                // Returns the DAO's affected-row count unchanged, which the summary reads as
                // success when it is greater than 0.
                int rowsAffected = clinicReturnLeechdomApplyDAO.Insert(entity);
                // Runs inside the delegate, so the entity is marked accepted before Common
                // commits.
                entity.AcceptChange();
                return rowsAffected;
            });
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Insert(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                // One serial number is fetched for the whole batch, so every row gets the same
                // Applyid and rows differ only by Detailaccountid, Leechdomno and Serialno.
                // PadLeft only widens: "123" becomes "0000000123", while a value of 10 or more
                // characters is left as it is. The number is fetched even when the list is empty.
                string applyId = MaxSerialNo.GetMaxSerialNo(data, "ClinicReturnLeechdomApply").PadLeft(10, '0');//取退药申请流水号
                // Built on the same data access as the apply DAO, so its amount updates commit or
                // roll back together with the inserts.
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(data);
                foreach (ClinicReturnLeechdomApplyData entity in list)
                {
                    entity.Applyid = applyId;
                    // DateTime.Now is read again for each row, so rows in one batch can carry
                    // slightly different times.
                    entity.Operatedate = DateTime.Now;
                    // Only rows with SendLeechdomMark equal to 0 trigger the amount update; for
                    // any other value the row is inserted alone.
                    if (entity.SendLeechdomMark == 0)
                    {
                        // The update is keyed by the row's Detailaccountid, Leechdomno and
                        // Serialno and is given the row's Existingamount. It runs before that
                        // row's insert, in the same transaction.
                        ecipeMedicineDAO.UpdateEcipeExistingAmount(entity.Detailaccountid, entity.Leechdomno, entity.Serialno, entity.Existingamount);
                    }
                    clinicReturnLeechdomApplyDAO.Insert(entity);
                }
                // Accepts the whole list only after every row has been inserted, and still before
                // the commit. The constant 1 is returned whatever the list size.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>大于0表示成功</returns>
        public int Update(ClinicReturnLeechdomApplyData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>大于0表示成功</returns>
        public int Update(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single-entity insert: the DAO's row count is returned and the
            // entity is accepted inside the transaction.
            return Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                int rowsAffected = clinicReturnLeechdomApplyDAO.Update(entity);
                entity.AcceptChange();
                return rowsAffected;
            });
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Update(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                // Updates rows one by one and discards each row count. If any update throws, the
                // updates already made in this call are rolled back.
                foreach (ClinicReturnLeechdomApplyData entity in list)
                {
                    clinicReturnLeechdomApplyDAO.Update(entity);
                }
                // The list is accepted once, after all updates, and the method returns nothing to
                // the caller.
                list.AcceptChange();
                return 1;

            });
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <returns>大于0表示成功</returns>
        public int Delete(string applyid, string detailaccountid, string leechdomno, int serialno)
        {
            // Delegates with a null index; the four values together form the key used to find the
            // row.
            return Delete(applyid, detailaccountid, leechdomno, serialno, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>大于0表示成功</returns>
        public int Delete(string applyid, string detailaccountid, string leechdomno, int serialno, int? otherConnectionStringIndex)
        {
            // Returns the DAO's delete count directly. The call sets no entity state, since only
            // key values are passed.
            return Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) => clinicReturnLeechdomApplyDAO.Delete(applyid, detailaccountid, leechdomno, serialno));
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>大于0表示成功</returns>
        public int Delete(ClinicReturnLeechdomApplyData entity)
        {
            // Copies the four key fields from the entity. The entity itself is not changed and
            // AcceptChange is not called on it.
            return Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno);
        }

        /// <summary>
        /// Same as the overload above, but forwards the given connection string index.
        /// </summary>
        public int Delete(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            int rowsAffected = Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno, otherConnectionStringIndex);
            return rowsAffected;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Delete(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            // Deletes each row by its key in one transaction. Unlike the other batch writes, this
            // one does not call AcceptChange on the list.
            Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                foreach (ClinicReturnLeechdomApplyData entity in list)
                {
                    clinicReturnLeechdomApplyDAO.Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno);
                }
                return 1;
            });
        }

        /// <summary>
        /// 按有关对象的状态，保存更新数据库记录
        /// </summary>
        /// <param name="entity"></param>
        public void Save(ClinicReturnLeechdomApplyData entity)
        {
            // Delegates with a null index.
            Save(entity, null);
        }

        /// <summary>
        /// 按有关对象的状态，保存更新数据库记录
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                // Picks the DAO call from the entity's edit state. For example, an entity in the
                // Added state is inserted and then accepted.
                switch (entity.EditState)
                {
                    case EntityState.Changed:
                        clinicReturnLeechdomApplyDAO.Update(entity);
                        break;
                    case EntityState.Added:
                        clinicReturnLeechdomApplyDAO.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        clinicReturnLeechdomApplyDAO.Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno);
                        break;
                    default:
                        // Any state other than Changed, Added or Deleted returns without touching
                        // the database or calling AcceptChange; Common still commits an empty
                        // transaction.
                        return 1;
                }
                // Reached only after one of the three DAO calls succeeds.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 按有关对象的状态，保存更新数据库记录
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            // Delegates with a null index.
            Save(list, null);
        }

        /// <summary>
        /// 按有关对象的状态，保存更新数据库记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, clinicReturnLeechdomApplyDAO) =>
            {
                foreach (ClinicReturnLeechdomApplyData entity in list)
                {
                    switch (entity.EditState)
                    {
                        // New rows are skipped, which has the same effect as the default branch
                        // below: nothing is written for them.
                        case EntityState.New:
                            break;
                        case EntityState.Changed:
                            clinicReturnLeechdomApplyDAO.Update(entity);
                            break;
                        case EntityState.Added:
                            clinicReturnLeechdomApplyDAO.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            clinicReturnLeechdomApplyDAO.Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno);
                            break;
                        default:
                            // continue skips to the next row; since the switch is the last
                            // statement in the loop body, this behaves the same as break here.
                            continue;
                    }
                }

                // Rows in DeleteList are removed by key after the main pass, in the same
                // transaction, so a failure here also undoes the updates and inserts above.
                if (list.DeleteList != null)//如果具有被删除的实体
                {
                    foreach (ClinicReturnLeechdomApplyData entity in list.DeleteList)
                    {
                        clinicReturnLeechdomApplyDAO.Delete(entity.Applyid, entity.Detailaccountid, entity.Leechdomno, entity.Serialno);
                    }
                }
                // Accepts the list once, after both passes have succeeded and before the commit.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll()
        {
            // Null order and null SQL text leave both choices to the DAO's GetAll.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(int? otherConnectionStringIndex)
        {
            // Same as the overload above, but forwards the given connection string index.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <param name="isOrderBy">true:排序子句(isOrderBy 用于控制 context 是 绝对的排序子句还是SQl语句)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. For example, GetAll(true, "Applyid
            // DESC") calls GetAll("Applyid DESC", null, null), while false passes context on as
            // sqlText with a null orderBy.
            if (isOrderBy)
                return GetAll(context, null, null);
            return GetAll(null, context, null);
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <param name="isOrderBy">true:排序子句(isOrderBy 用于控制 context 是 绝对的排序子句还是SQl语句)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection string index passed through.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <param name="orderBy">排序字句(Column ASE, Column DESC)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText)
        {
            // Delegates with a null index.
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 返回实体全部数据
        /// </summary>
        /// <param name="orderBy">排序字句(Column ASE, Column DESC)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads run without a transaction. The returned list is fully produced by the DAO
            // before the finally block closes the connection.
            Sylatro.Data.IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ClinicReturnLeechdomApplyDAO clinicReturnLeechdomApplyDAO = new ClinicReturnLeechdomApplyDAO(data);
                return clinicReturnLeechdomApplyDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, with nothing to roll
                // back.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause)
        {
            // Null order and null SQL text leave both choices to the DAO; only the filter is
            // supplied.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but forwards the given connection string index.
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <param name="isOrderBy">true:排序子句(isOrderBy 用于控制 context 是 绝对的排序子句还是SQl语句)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: true puts context in the orderBy slot, false puts it in the
            // sqlText slot.
            if (isOrderBy)
                return Get(whereClause, context, null, null);

            return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <param name="isOrderBy">true:排序子句(isOrderBy 用于控制 context 是 绝对的排序子句还是SQl语句)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection string index passed through.
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);

            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <param name="orderBy">排序字句(Column ASE, Column DESC)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            // default(int?) is null, the same value the other short overloads pass.
            return Get(whereClause, orderBy, sqlText, default(int?));
        }

        /// <summary>
        /// 根据条件查询数据库
        /// </summary>
        /// <param name="whereClause">查询条件子句(不带where)</param>
        /// <param name="orderBy">排序字句(Column ASE, Column DESC)</param>
        /// <returns></returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same connection lifecycle as GetAll: opened here, no transaction, closed in finally
            // after the DAO result has been produced.
            Sylatro.Data.IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ClinicReturnLeechdomApplyDAO clinicReturnLeechdomApplyDAO = new ClinicReturnLeechdomApplyDAO(data);
                return clinicReturnLeechdomApplyDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Wraps the failure as LogonException, keeping the original as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据库
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <returns>未找到返回null</returns>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno)
        {
            // Null SQL text and null index are passed on to the full overload.
            return GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, null, null);
        }

        /// <summary>
        /// 根据主键查询数据库
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <returns>未找到返回null</returns>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but forwards the given connection string index.
            return GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询数据库
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <returns>未找到返回null</returns>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, string sqlText)
        {
            // Same as the overload above, but forwards the given SQL text with a null index.
            return GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, sqlText, null);
        }

        /// <summary>
        /// 根据主键查询数据库
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="serialNo"></param>
        /// <returns>未找到返回null</returns>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection without a transaction. The DAO's result, possibly null, is
            // returned before the finally block closes the connection.
            Sylatro.Data.IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ClinicReturnLeechdomApplyDAO clinicReturnLeechdomApplyDAO = new ClinicReturnLeechdomApplyDAO(data);
                return clinicReturnLeechdomApplyDAO.GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, sqlText);
            }
            catch (Exception ex)
            {
                // Wraps the failure as LogonException, keeping the original as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
