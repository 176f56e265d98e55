/*
 * Business-rule layer for the quality-control feedback record table, placed between callers and
 * ENewpadqualityctrlRecordDAO. Every write goes through Common, which opens a connection, begins a
 * SingleTransaction, builds a DAO on that connection, runs the caller's delegate, then commits or
 * rolls back and always closes. Read methods open a connection without a transaction and close it
 * in finally. Every failure reaches the caller as a LogonException that wraps the original. The
 * short overloads only fill the missing ordering, SQL or connection-index arguments with null and
 * forward to the fullest overload. UpdateQualityCtrl writes a record and an optional detail row on
 * one connection and one transaction, and creates new ids when the id holds the marker text.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.ErpPad;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using System.Data;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// E_NEWPADQUALITYCTRL_RECORD类型业务规则的基本实现
    /// </summary>
    public class ENewpadqualityctrlRecordRules : BusinessRulesBase, IENewpadqualityctrlRecordRules
    {
        /// <summary>
        /// Shared transaction wrapper for the write methods. The delegate gets both the open
        /// IDataAccess and a DAO bound to it, so all its DAO calls join one transaction. Its int
        /// result is passed back only after a successful commit.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, ENewpadqualityctrlRecordDAO, int> func)
        {
            // A null index is passed through unchanged; GetDataAccessByConnectionStringIndex alone
            // decides which connection that means.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is created on the connection opened just above, and the DAO below
            // uses the same data object, so the DAO's statements run inside it.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                ENewpadqualityctrlRecordDAO dao = new ENewpadqualityctrlRecordDAO(data);

                // Whatever the delegate throws, including the "failed" exceptions raised by its
                // DAO checks, leaves through the catch below, so no partial batch is committed.
                int result = func(data, dao);

                // Commit runs only after the delegate returns, so a multi-row delegate either
                // commits every row or none.
                tran.Commit();

                return result;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement the delegate ran on this connection before the
                // exception.
                tran.Rollback();
                // The original exception becomes the InnerException and its message is copied, so
                // callers see the same text under a single exception type.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success and after rollback alike, so a connection opened here is
                // never left open by this method.
                data.Close();
            }
        }

        #region Insert

        /// <summary>
        /// 插入反馈主表数据
        /// </summary>
        /// <param name="entity">要插入的数据</param>
        public int Insert(ENewpadqualityctrlRecordData entity)
        {
            // Passing null for the index makes the caller use the default connection choice of the
            // base class.
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入反馈主表数据
        /// </summary>
        /// <param name="entity">要插入的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public int Insert(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
            // Returns the value from dao.Insert unchanged, so the caller gets whatever count the
            // DAO reports.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);

                // The change state is accepted only after the DAO call has returned; if the insert
                // throws, the entity keeps its pending state.
                entity.AcceptChange();

                return result;
            });
        }

        /// <summary>
        /// 插入反馈主表数据 列表
        /// </summary>
        /// <param name="list">要插入的数据</param>
        public void Insert(EntityList<ENewpadqualityctrlRecordData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 插入反馈主表数据 列表
        /// </summary>
        /// <param name="list">要插入的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public void Insert(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
        {
            // All rows go into one transaction: if the third of five inserts throws, the first two
            // are rolled back as well.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }

                // Runs only after every insert has succeeded. An empty list leads to no DAO calls,
                // an empty commit and this call.
                list.AcceptChange();

                // Constant result; the public method is void, so no row count reaches the caller.
                return 1;
            });
        }

        #endregion

        #region Update

        /// <summary>
        /// 更新反馈主表数据
        /// </summary>
        /// <param name="entity">要更新的数据</param>
        public int Update(ENewpadqualityctrlRecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新反馈主表数据
        /// </summary>
        /// <param name="entity">要更新的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public int Update(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single insert: the DAO update count is returned and the entity's
            // state is accepted only when the DAO call has not thrown.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }

        /// <summary>
        /// 更新反馈主表数据 列表
        /// </summary>
        /// <param name="list">要更新的数据</param>
        public void Update(EntityList<ENewpadqualityctrlRecordData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新反馈主表数据 列表
        /// </summary>
        /// <param name="list">要更新的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public void Update(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
        {
            // Each entity is updated in list order inside one transaction; one failing row rolls
            // back all the earlier updates.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Update(entity);
                }

                // Marks the whole list accepted only after every update has succeeded.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion

        #region Delete

        /// <summary>
        /// 删除反馈主表数据
        /// </summary>
        public int Delete(string qrecordid)
        {
            return Delete(qrecordid, null);
        }

        /// <summary>
        /// 删除反馈主表数据
        /// </summary>
        public int Delete(string qrecordid, int? otherConnectionStringIndex)
        {
            // A delete by key alone, run in its own transaction; the returned value is the DAO's
            // result for that key.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(qrecordid);
            });
        }

        /// <summary>
        /// 删除反馈主表数据
        /// </summary>
        /// <param name="entity">要删除的数据</param>
        public int Delete(ENewpadqualityctrlRecordData entity)
        {
            // Only Qrecordid is used; the other fields of the entity play no part in the delete,
            // and its change state is not touched.
            return Delete(entity.Qrecordid);
        }

        /// <summary>
        /// 删除反馈主表数据
        /// </summary>
        /// <param name="entity">要删除的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public int Delete(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Qrecordid, otherConnectionStringIndex);
        }

        /// <summary>
        /// 删除反馈主表数据 列表
        /// </summary>
        /// <param name="list">要删除的数据</param>
        public void Delete(EntityList<ENewpadqualityctrlRecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除反馈主表数据 列表
        /// </summary>
        /// <param name="list">要删除的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public void Delete(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
        {
            // Deletes are issued by key in list order, all inside one transaction.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Qrecordid);
                }

                return 1;
            });
        }
        
        #endregion

        #region Save

        /// <summary>
        /// 保存反馈主表数据
        /// </summary>
        /// <param name="entity">要保存的数据</param>
        public void Save(ENewpadqualityctrlRecordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存反馈主表数据
        /// </summary>
        /// <param name="entity">要保存的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public void Save(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState, so one call can insert, update or delete depending on how
            // the entity was changed.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        {
                            dao.Update(entity);
                            break;
                        }
                    case EntityState.Added:
                        {
                            dao.Insert(entity);
                            break;
                        }
                    case EntityState.Deleted:
                        {
                            dao.Delete(entity.Qrecordid);
                            break;
                        }
                    // Any other state, such as an unchanged entity, returns at once: no DAO call
                    // and no AcceptChange.
                    default:
                        {
                            return 1;
                        }
                }

                // Reached only after one of the three DAO calls above, which resets the entity's
                // state for the next Save.
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 保存反馈主表数据 列表
        /// </summary>
        /// <param name="list">要保存的数据</param>
        public void Save(EntityList<ENewpadqualityctrlRecordData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存反馈主表数据 列表
        /// </summary>
        /// <param name="list">要保存的数据</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public void Save(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
        {
            // Applies each entity's own pending change, then the list's DeleteList, all in one
            // transaction, so a mixed batch commits or fails as a whole.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ENewpadqualityctrlRecordData entity in list)
                {
                    // Unlike the single-entity Save, there is no default branch: entities in other
                    // states are skipped and the loop goes on.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Added:
                            {
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Qrecordid);
                                break;
                            }
                    }
                }
                // DeleteList is processed after the loop, so its deletes run after any inserts and
                // updates from the main list; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (ENewpadqualityctrlRecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Qrecordid);
                    }
                }
                // Runs only after every statement has succeeded. After a rollback the list and its
                // DeleteList keep their pending state, so the same Save can be retried.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion

        #region GetAll

        /// <summary>
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        public EntityList<ENewpadqualityctrlRecordData> GetAll()
        {
            // All three nulls: no ORDER BY text, no SQL override and the default connection.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        /// <param name="isOrderBy">true 最后加OrderBy false 最后加And</param>
        /// <param name="context">context 最后一个条件语句</param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context)
        {
            // True sends context as orderBy; false sends it as sqlText. For example, GetAll(true,
            // "QRECORDID Desc") becomes GetAll("QRECORDID Desc", null, null).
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
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        /// <param name="isOrderBy">true 最后加OrderBy false 最后加And</param>
        /// <param name="context">context 最后一个条件语句</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as the two-argument form, plus the connection index passed through.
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
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        /// <param name="orderBy">QRECORDID Desc</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到反馈主表数据的所有记录集
        /// </summary>
        /// <param name="orderBy">QRECORDID Desc</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; only the connection is opened and closed around the DAO
            // call.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                ENewpadqualityctrlRecordDAO dao = new ENewpadqualityctrlRecordDAO(data);
                // The list is fully returned by the DAO before finally closes the connection, so
                // the caller gets the data after the connection is closed.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Wraps failures the same way the write path does, but with no rollback because no
                // transaction was started.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        
        #endregion

        #region GetByWhereClause

        /// <summary>
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">true 最后加OrderBy false 最后加And</param>
        /// <param name="context">context 最后一个条件语句</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same split as GetAll: true puts context into orderBy, false puts it into sqlText,
            // and whereClause passes through in both cases.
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
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">true 最后加OrderBy false 最后加And</param>
        /// <param name="context">context 最后一个条件语句</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">QRECORDID Desc</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到反馈主表指定条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">QRECORDID Desc</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query, close pattern as GetAll, but the filter text is also passed to the
            // DAO.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                ENewpadqualityctrlRecordDAO dao = new ENewpadqualityctrlRecordDAO(data);
                // How whereClause, orderBy and sqlText are combined into SQL is up to
                // ENewpadqualityctrlRecordDAO.Get.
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

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// 得到指定主关键字的反馈主表数据
        /// </summary>
		/// <param name="qrecordid">反馈ID</param>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid)
        {
            // Defaults to the DAO's own key query (sqlText null) on the default connection.
            return GetByPrimaryKey(qrecordid, null, null);
        }

        /// <summary>
        /// 得到指定主关键字的反馈主表数据
        /// </summary>
		/// <param name="qrecordid">反馈ID</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(qrecordid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到指定主关键字的反馈主表数据
        /// </summary>
		/// <param name="qrecordid">反馈ID</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText)
        {
            return GetByPrimaryKey(qrecordid, sqlText, null);
        }

        /// <summary>
        /// 得到指定主关键字的反馈主表数据
        /// </summary>
		/// <param name="qrecordid">反馈ID</param>
        /// <param name="sqlText">重写部分或全部sql语句，null为默认值</param>
        /// <param name="otherConnectionStringIndex">使用另外的数据库连接(编号)，空字符串 采用根据权重设置分配的连接</param>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-row read with no transaction; the DAO's result is returned as it is.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            try
            {
                ENewpadqualityctrlRecordDAO dao = new ENewpadqualityctrlRecordDAO(data);
                // The key is passed on without a null or empty check.
                return dao.GetByPrimaryKey(qrecordid, sqlText);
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
        /// Saves one feedback record and an optional detail row together. Either id set to the
        /// marker text "新增" means insert with a newly generated id; any other id means update.
        /// </summary>
        public void UpdateQualityCtrl(ENewpadqualityctrlRecordData recordData, ENewpadqualityctrlDetailData detailData)
        {
            // Takes its connection straight from the factory, not from the connection-index
            // helper, so this method has no index argument.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            ENewpadqualityctrlRecordDAO recorddao = new ENewpadqualityctrlRecordDAO(data);
            ENewpadqualityctrlDetailDAO detaildao = new ENewpadqualityctrlDetailDAO(data);
            string oldRecordId = recordData.Qrecordid;
            string oldDetailId = detailData != null ? detailData.Qdetailid : null;
            string oldDetailRecordId = detailData != null ? detailData.Qrecordid : null;
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The marker string in the id marks a new record; a real id sends the record to
                // the update branch.
                if (recordData.Qrecordid == "新增")
                {
                    // The serial number is read on the same connection inside the transaction and
                    // left-padded with spaces to 10 characters; for example, "123" becomes seven
                    // spaces followed by "123", and values of 10 or more characters stay as they
                    // are.
                    recordData.Qrecordid = MaxSerialNo.GetMaxSerialNo(data, "E_NEWPADQUALITYCTRL_RECORD").PadLeft(10);
                    // A result of zero or less counts as failure and is turned into an exception,
                    // which leads to the rollback.
                    if (!(recorddao.Insert(recordData) > 0))
                        throw new Exception("新增反馈信息失败！");
                }
                else
                {
                    if (!(recorddao.Update(recordData) > 0))
                        throw new Exception("反馈信息更新失败！");
                }
                if (detailData != null)
                {
                    // The detail is only looked at when one is given; with null, only the record
                    // is written.
                    if (detailData.Qdetailid == "新增")
                    {
                        detailData.Qrecordid = recordData.Qrecordid;
                        // Uses its own table name for the serial number, so detail ids are
                        // numbered separately from record ids, with the same 10-character padding.
                        detailData.Qdetailid = MaxSerialNo.GetMaxSerialNo(data, "E_NEWPADQUALITYCTRL_DETAIL").PadLeft(10);
                        if (!(detaildao.Insert(detailData) > 0))
                            throw new Exception("新增反馈信息明细项失败！");
                    }
                    else
                    {
                        // An update that reports zero affected rows, such as when no row matches
                        // the key, counts as failure and rolls back the record write too.
                        if (!(detaildao.Update(detailData) > 0))
                            throw new Exception("反馈信息明细项更新失败！");
                    }
                }
                // The commit happens only after both writes succeed. If anything fails, the
                // rollback undoes the record insert as well. After a rollback the ids in
                // recordData and detailData are set back to what the caller passed, so a retry
                // with the same objects takes the same path again.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The ids are restored only after the rollback, so the objects match the database
                // again, with no generated ids pointing to rows that were never committed.
                recordData.Qrecordid = oldRecordId;
                if (detailData != null)
                {
                    detailData.Qdetailid = oldDetailId;
                    detailData.Qrecordid = oldDetailRecordId;
                }
                // Same wrapping as Common: the caller gets a LogonException carrying the original
                // message and exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
