/*
 * Provides the business-layer create, update, delete, save and query operations for
 * medical-insurance fee detail rows. Each public operation opens its own data access, gives it to
 * a YBMTFeeDetailDAO and closes it in a finally block. Writes run through Common, which wraps the
 * DAO work in one SingleTransaction, commits on success, and on any error rolls back and rethrows
 * as LogonException. Reads open a connection without a transaction. SaveOnConnection chooses the
 * write for each entity from its EditState; the list Save and the two settlement methods share it,
 * and those two methods also update account details, and for refunds an apply total, in the same
 * transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Data.Common;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 医保费用明细表(Y_HIS_YB_MT_FEE_DETAIL
    /// </summary>
    public class YBMTFeeDetailRules : BusinessRulesBase, IYBMTFeeDetailRules
    {
        #region 通用方法
        /// <summary>
        /// 通用方法
        /// </summary>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <param name="func">委托方法</param>
        /// <returns>受影响的行数</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTFeeDetailDAO, int> func)
        {
            // Shared write wrapper: it opens the selected data access, starts a transaction and
            // builds a DAO on that same connection, so every DAO call made inside func joins the
            // transaction. The delegate's return value becomes the result after commit. An
            // exception from func or from Commit triggers a rollback and is rethrown as
            // LogonException, keeping the original message and inner exception. The connection is
            // closed on every path.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                YBMTFeeDetailDAO dao = new YBMTFeeDetailDAO(data);

                // func runs before Commit, so anything a delegate does to its entities, such as
                // AcceptChange, happens before the transaction is committed.
                int returnInt = func(data, dao);

                tran.Commit();
                return returnInt;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>受影响行数</returns>
        public int Insert(YBMTFeeDetailData entity)
        {
            // The shorter overloads pass null as the connection index and leave the choice of
            // connection to GetDataAccessByConnectionStringIndex.
            return Insert(entity, null);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>受影响行数</returns>
        public int Insert(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // The DAO's affected-row count is passed back through Common, and AcceptChange
                    // is reached only if the insert did not throw.
                    int returnInt = dao.Insert(entity);
                    entity.AcceptChange();
                    
                return returnInt;
                });
         }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="list">实体类容器</param>
        public void Insert(EntityList<YBMTFeeDetailData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="list">实体类容器</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        public void Insert(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
        {
            // All rows are inserted in one transaction, so a failure on any row also rolls back
            // the rows inserted before it. The constant 1 from the delegate is discarded, so
            // callers get no per-row counts.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    foreach (YBMTFeeDetailData entity in list)
                    {
                    dao.Insert(entity);
                    }
                    // AcceptChange on the whole list runs only after every insert has succeeded.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>受影响行数</returns>
        public int Update(YBMTFeeDetailData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>受影响行数</returns>
        public int Update(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // Same pattern as the single insert: the DAO count is returned, and the
                    // entity's changes are accepted only when the update did not throw.
                    int returnInt = dao.Update(entity);
                    entity.AcceptChange();
                    
                return returnInt;
                });
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list">实体类容器</param>
        public void Update(EntityList<YBMTFeeDetailData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list">实体类容器</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        public void Update(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // Every entity in the list is updated whatever its EditState; unlike Save,
                    // this method does no state filtering.
                    foreach (YBMTFeeDetailData entity in list)
                    {
                    dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <returns>受影响行数</returns>
        public int Delete(string mtfeedetailno)
        {
            return Delete(mtfeedetailno, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>受影响行数</returns>
        public int Delete(string mtfeedetailno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // Deletes by business key only and returns the DAO's count unchanged.
                    return dao.Delete(mtfeedetailno);
                });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>受影响行数</returns>
        public int Delete(YBMTFeeDetailData entity)
        {
            // The entity supplies only its Mtfeedetailno, and AcceptChange is not called on it.
            return Delete(entity.Mtfeedetailno);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>受影响行数</returns>
        public int Delete(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
        {
            // Forwards to the key-based delete on the chosen connection, so the entity's state is
            // left untouched here as well.
            int returnInt = Delete(entity.Mtfeedetailno, otherConnectionStringIndex);

            return returnInt;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">删除实体类容器</param>
        public void Delete(EntityList<YBMTFeeDetailData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">删除实体类容器</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        public void Delete(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // All deletes share one transaction. Unlike the list Insert and Update,
                    // AcceptChange is not called on the list afterwards. list.DeleteList is not
                    // read, so only the entities enumerated in the list are removed.
                    foreach (YBMTFeeDetailData entity in list)
                    {
                        dao.Delete(entity.Mtfeedetailno);
                    }
                    return 1;
                });
        }
        #endregion
        #region 增加、修改、删除
        /// <summary>
        /// 增加、修改、删除
        /// </summary>
        /// <param name="entity">实体类</param>
        public void Save(YBMTFeeDetailData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 增加、修改、删除
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        public void Save(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // The DAO call depends on entity.EditState: Modified updates, Added inserts
                    // and Deleted removes by Mtfeedetailno. Any other state returns early without
                    // a database write and without AcceptChange, but Common still opens the
                    // connection, commits an empty transaction and closes it.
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
                            dao.Delete(entity.Mtfeedetailno);
                            break;
                        }
                        default:
                        {
                            return 1;
                        }
                    }
                    // Reached only after one of the three write cases has succeeded.
                    entity.AcceptChange();

                    return 1;
                });
                }

        /// <summary>
        /// 增加、修改、删除
        /// </summary>
        /// <param name="list">实体类容器</param>
        public void Save(EntityList<YBMTFeeDetailData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 增加、修改、删除
        /// </summary>
        /// <param name="list">实体类容器</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        public void Save(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, YBMTFeeDetailDAO dao)
                {
                    // SaveOnConnection does the per-entity dispatch and the DeleteList pass.
                    // AcceptChange on the list follows only when all of those writes succeed, and
                    // it still runs inside the transaction.
                    SaveOnConnection(dao, list);

                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion
        #region 列出记录
        /// <summary>
        /// 列出记录
        /// </summary>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll()
        {
            // Every GetAll overload ends in the three-argument version that takes orderBy, sqlText
            // and the connection index.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 列出记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 列出记录
        /// </summary>
        /// <param name="isOrderBy">是否将条件作为排序，如果否，则作为sql文本条件处理</param>
        /// <param name="context">排序条件或sql文本条件</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context)
        {
            // context goes into one of two slots. GetAll(true, "X") becomes GetAll("X", null,
            // null), so X is used as the ordering. GetAll(false, "X") becomes GetAll(null, "X",
            // null), so X is used as custom SQL text.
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
        /// 列出记录
        /// </summary>
        /// <param name="isOrderBy">是否将条件作为排序，如果否，则作为sql文本条件处理</param>
        /// <param name="context">排序条件或sql文本条件</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument form, with the connection index passed through.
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
        /// 列出记录
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 列出记录
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection without a transaction and return the DAO result directly;
            // the finally block closes the connection after that result has been produced. Errors
            // are rethrown as LogonException as on the write path, but there is nothing to roll
            // back.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTFeeDetailDAO dao = new YBMTFeeDetailDAO(data);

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
        #endregion
        #region 查询记录
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause)
        {
            // Forwards with no ordering, no custom SQL text and a null connection index.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <param name="isOrderBy">是否将条件作为排序，如果否，则作为sql文本条件处理</param>
        /// <param name="context">排序字段或者sql文本</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: whereClause is always passed through, and context fills the
            // orderBy slot when isOrderBy is true and the sqlText slot otherwise.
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
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <param name="isOrderBy">是否将条件作为排序，如果否，则作为sql文本条件处理</param>
        /// <param name="context">排序字段或者sql文本</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">查询条件，无需"Where"关键字，并且无","</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类容器</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText reach the DAO unchanged; this layer only manages
            // the connection and wraps any exception.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTFeeDetailDAO dao = new YBMTFeeDetailDAO(data);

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
        #region 查询记录
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <returns>实体类</returns>
        public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno)
        {
            // Forwards with no custom SQL text and a null connection index.
            return GetByPrimaryKey(mtfeedetailno, null, null);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类</returns>
        public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtfeedetailno, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <returns>实体类</returns>
        public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText)
        {
            return GetByPrimaryKey(mtfeedetailno, sqlText, null);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="mtfeedetailno">业务主键医保明细编号</param>
        /// <param name="sqlText">自定义sql文本</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串</param>
        /// <returns>实体类</returns>
        public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-row lookup by business key on its own connection, without a transaction. What
            // comes back when no row matches is decided by the DAO.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTFeeDetailDAO dao = new YBMTFeeDetailDAO(data);

                return dao.GetByPrimaryKey(mtfeedetailno, sqlText);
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
        /// Writes a list through a DAO the caller supplies and opens, commits or closes nothing
        /// itself, so the DAO must already be bound to an open connection inside the caller's
        /// transaction. Each enumerated entity goes by its EditState: Modified to Update, Added to
        /// Insert, Deleted to Delete by Mtfeedetailno. Entities in any other state are skipped.
        /// </summary>
        private void SaveOnConnection(YBMTFeeDetailDAO dao, EntityList<YBMTFeeDetailData> list)
        {
            foreach (YBMTFeeDetailData entity in list)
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
                    dao.Delete(entity.Mtfeedetailno);
                    break;
                }
            }
            }

            // Entities held in DeleteList are deleted by key after the main pass, and a null
            // DeleteList skips this step. For example, a list with one Added entity and two
            // DeleteList entries gives one insert followed by two deletes.
            if (list.DeleteList != null)
            {
                foreach (YBMTFeeDetailData entity in list.DeleteList)
                {
                    dao.Delete(entity.Mtfeedetailno);
                }
            }
        }

        /// <summary>
        /// 门诊发药后收费
        /// </summary>
        /// <param name="entity">实体类容器</param>
        /// <param name="accountlist">实体类容器</param>
        /// <returns>int</returns>
        public int InsertYBMTFeeDetail( EntityList<YBMTFeeDetailData> entity,EntityList<YBMTAccountDetailData> accountlist)
        {
            // Takes the factory's default data access instead of a connection index, so this
            // operation always runs on the default connection. Fee details and account details are
            // written on that connection in one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                SaveOnConnection(new YBMTFeeDetailDAO(data), entity);

                YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(data);
                // The account detail update's return value decides the outcome. Greater than zero
                // commits and returns 1. Zero or less rolls back the fee detail writes as well and
                // returns -1 without throwing, so callers have to check for -1.
                int returnInt = dao.Update(accountlist);

                if (returnInt > 0)
                {
                    tran.Commit();
                    // Here AcceptChange runs after Commit, whereas in Common it runs before; on
                    // the -1 path it is not called at all.
                    entity.AcceptChange();
                    return 1;
                }
                else 
                {
                    tran.Rollback();
                    return -1;
                }

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 医保结算退费
        /// </summary>
        /// <param name="entity">实体类容器</param>
        /// <param name="accountlist">实体类容器</param>
        /// <returns>int</returns>
        public int ReturnYBMTFeeDetail(EntityList<YBMTFeeDetailData> entity, EntityList<YBMTAccountDetailData> accountlist)
        {
            // Also uses the factory's default data access, so the refund, the apply total change
            // and the account update all share one connection and one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // Refund order: the fee detail list is saved first, then its amounts are totalled
                // and subtracted from the apply record, and then the account details are updated.
                SaveOnConnection(new YBMTFeeDetailDAO(data), entity);

                decimal Totalcountmoney=0;
                //先征得退款总额   
                foreach (YBMTFeeDetailData entity2 in entity)
                {
                    // Every entry enumerated in the list is counted whatever its EditState, while
                    // entries only in DeleteList are not. For example, two details of 30 and 20
                    // give a total of 50.
                    Totalcountmoney += (decimal)entity2.Thetotalmoney;
                }
                //减掉对应的Y_HIS_YB_MT_APPLY里的TotalconsumeMoney（所发生的总额）

                string Mtapplyno=entity[0].Mtapplyno;

                // Only the first entry's Mtapplyno is read, so the whole total is charged against
                // that one apply record, which is loaded on the same connection.
                YBMTApplyDAO dao2 = new YBMTApplyDAO(data);
                YBMTApplyData dao2data= dao2.GetByPrimaryKey(Mtapplyno);

                // With a TotalconsumeMoney of 200 and the total of 50 above, the stored value
                // becomes 150.
                dao2data.TotalconsumeMoney=dao2data.TotalconsumeMoney-Totalcountmoney;

                dao2data.EditState = EntityState.Modified;
                dao2.Update(dao2data);
       
                YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(data);
                // As in InsertYBMTFeeDetail, a result of zero or less rolls back everything,
                // including the fee detail writes and the apply total change, and returns -1. An
                // exception also rolls back and is rethrown as LogonException.
                int returnInt = dao.Update(accountlist);

                if (returnInt > 0)
                {
                    tran.Commit();
                    entity.AcceptChange();
                    return 1;
                }
                else
                {
                    tran.Rollback();
                    return -1;
                }

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }



        /// <summary>
        /// 按收费员统计医保业务收费数
        /// </summary>
        /// <returns>执行收费员操作医保业务收费数查询</returns>
        public System.Data.DataSet GetFeeCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
        {
            // Uses the factory's default data access with no transaction and returns the DAO's
            // DataSet directly; filtering by operator and date range is left to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMTFeeDetailDAO dao = new YBMTFeeDetailDAO(data);

                return dao.GetFeeCountByOperatorID( OperatorID, Startdate, Enddate);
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
