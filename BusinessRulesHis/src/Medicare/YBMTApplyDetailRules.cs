/*
 * Business rules for YBMTApplyDetailData entities, built on BusinessRulesBase. The private Common
 * helper gets an IDataAccess for an optional connection-string index, opens it, and begins a
 * SingleTransaction. It then runs a lambda against a new YBMTApplyDetailDAO, commits, and closes
 * the connection in finally. Insert, Update, Delete and Save, for single entities and for
 * EntityLists, all route through Common, and each overload without an index forwards null for it.
 * Queries open their own connection without a transaction, and every failure is rethrown as
 * LogonException wrapping the original exception.
 */
using System;

using System.Data;
using Sylatro.LoggingService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;

using IBusinessRules.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 业务逻辑层实体类
    /// </summary>
    public class YBMTApplyDetailRules : BusinessRulesBase, IYBMTApplyDetailRules
    {
        #region 私有方法

        /// <summary>
        /// 一般增删改查操作（IDataAccess参数）
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTApplyDetailDAO, int> func)
        {
            // Shared write path. otherConnectionStringIndex is handed to the base class untouched,
            // so a null value is handled by GetDataAccessByConnectionStringIndex.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                YBMTApplyDetailDAO dao = new YBMTApplyDetailDAO(data);

                // The lambda receives both the open IDataAccess and the DAO built on it; the
                // lambdas in this class use only the DAO. Its return value becomes Common's
                // result, but only once Commit has succeeded.
                int result = func(data, dao);

                st.Commit();

                return result;
            }
            catch (Exception e)
            {
                // Any exception from the lambda, including one thrown after some rows in a list
                // were already written, rolls back the transaction before being wrapped.
                st.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region IYBMTApplyDetailRules 成员

        #region 增加数据操作

        public int Insert(YBMTApplyDetailData entity)
        {
            return Insert(entity, null);
        }


        /// <summary>
        /// Returns the DAO's insert result. AcceptChange runs only if dao.Insert did not throw, so
        /// an entity whose insert failed keeps its edit state.
        /// </summary>
        public int Insert(YBMTApplyDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();

                return result;
            });
        }


        public void Insert(EntityList<YBMTApplyDetailData> list)
        {
            Insert(list, null);
        }


        /// <summary>
        /// Inserts each item in list order within one transaction, then calls AcceptChange on the
        /// list. The 1 returned is a constant, not a row count, and an empty list still commits an
        /// empty transaction.
        /// </summary>
        public void Insert(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var item in list)
                {
                    dao.Insert(item);
                }
                list.AcceptChange();
                return 1;
            });
        }

        #endregion


        #region 更新数据操作

        public int Update(YBMTApplyDetailData entity)
        {
            return Update(entity, null);
        }


        /// <summary>
        /// Mirrors the single Insert: AcceptChange follows a successful dao.Update, and the DAO's
        /// result is returned.
        /// </summary>
        public int Update(YBMTApplyDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
        }


        public void Update(EntityList<YBMTApplyDetailData> list)
        {
            Update(list, null);
        }


        /// <summary>
        /// Updates every item in order under one transaction; the DAO's result for each item is
        /// discarded.
        /// </summary>
        public void Update(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
        }


        #endregion


        #region 删除数据操作

        public int Delete(string mtapplydetailno)
        {
            return Delete(mtapplydetailno, null);
        }


        /// <summary>
        /// Deletes by key and returns the DAO's result. No entity is involved, so there is nothing
        /// to AcceptChange.
        /// </summary>
        public int Delete(string mtapplydetailno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Delete(mtapplydetailno);

                return result;
            });
        }


        /// <summary>
        /// Reads entity.Mtapplydetailno before any connection is opened, so a null entity throws
        /// NullReferenceException directly rather than LogonException.
        /// </summary>
        public int Delete(YBMTApplyDetailData entity)
        {
            return Delete(entity.Mtapplydetailno);
        }


        public int Delete(YBMTApplyDetailData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Mtapplydetailno, otherConnectionStringIndex);

            return result;
        }


        public void Delete(EntityList<YBMTApplyDetailData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes every item by its Mtapplydetailno in one transaction. Unlike the list versions
        /// of Insert, Update and Save, this one calls no AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var item in list)
                {
                    dao.Delete(item.Mtapplydetailno);
                }

                return 1;
            });
        }

        #endregion


        #region 保存数据操作

        public void Save(YBMTApplyDetailData entity)
        {
            Save(entity, null);
        }


        /// <summary>
        /// Chooses the DAO call from entity.EditState: Added inserts, Modified updates, and Deleted
        /// deletes by key. For example, an entity in Modified state leads to one dao.Update, then
        /// AcceptChange, then the commit.
        /// </summary>
        public void Save(YBMTApplyDetailData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Mtapplydetailno);
                        break;
                    // UnChanged and any other state return before AcceptChange, so nothing is
                    // written and the entity's state is left as it is. The empty transaction is
                    // still committed.
                    case EntityState.UnChanged:
                    default:
                        return 1;
                }
                entity.AcceptChange();

                return 1;
            });
        }


        public void Save(EntityList<YBMTApplyDetailData> list)
        {
            Save(list, null);
        }


        /// <summary>
        /// Saves a whole list in one transaction. Each item is dispatched by its EditState as in
        /// the single Save, then every entity in DeleteList is deleted by key, and only after that
        /// does the list accept its changes.
        /// </summary>
        public void Save(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var item in list)
                {
                    switch (item.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(item);
                            break;
                        case EntityState.Modified:
                            dao.Update(item);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(item.Mtapplydetailno);
                            break;
                        case EntityState.UnChanged:
                        default:
                            // continue skips only the current item, and the loop goes on with the
                            // rest.
                            continue;
                    }
                }

                //删除
                if (list.DeleteList != null)
                {
                    // DeleteList is checked for null before use. Its entities are deleted by key
                    // without looking at their own EditState.
                    foreach (var item in list.DeleteList)
                    {
                        dao.Delete(item.Mtapplydetailno);
                    }
                }

                // Runs after both loops, so if any DAO call threw, this line is never reached and
                // the list's pending changes stay as they were.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion


        #region 查询数据操作

        /// <summary>
        /// Resolves to the (string, string) overload with both arguments null, so neither ordering
        /// nor extra SQL text is supplied.
        /// </summary>
        public EntityList<YBMTApplyDetailData> GetAll()
        {
            return GetAll(null, null);
        }


        public EntityList<YBMTApplyDetailData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// Maps the flag onto the two string parameters: true passes context as orderBy, and false
        /// passes it as sqlText. For example, GetAll(true, "X") calls GetAll("X", null), while
        /// GetAll(false, "X") calls GetAll(null, "X").
        /// </summary>
        public EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }


        public EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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


        public EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }


        /// <summary>
        /// Reads through the DAO without a transaction. Unlike Get, this method adds no stopflag
        /// filter.
        /// </summary>
        public EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDetailDAO dao = new YBMTApplyDetailDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Delegates with no orderBy or sqlText; the stopflag filter is still applied by the final
        /// overload.
        /// </summary>
        public EntityList<YBMTApplyDetailData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }


        public EntityList<YBMTApplyDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// Uses the same flag mapping as GetAll(bool, string): isOrderBy decides whether context is
        /// sent as orderBy or as sqlText.
        /// </summary>
        public EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }


        public EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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


        public EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }


        public EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDetailDAO dao = new YBMTApplyDetailDAO(data);
                // The caller's clause is put in parentheses before stopflag = 0 is ANDed on, so an
                // OR inside it cannot bypass the filter. For example, "A = 1 OR B = 2" becomes "
                // (A = 1 OR B = 2) AND YBMTAPPLYDETAIL.stopflag = 0 ". A null or empty clause
                // leaves only the stopflag condition.
                if (!String.IsNullOrEmpty(whereClause)) whereClause = " (" + whereClause + ") AND YBMTAPPLYDETAIL.stopflag = 0 ";
                else whereClause = " YBMTAPPLYDETAIL.stopflag = 0 ";
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno)
        {
            return GetByPrimaryKey(mtapplydetailno, null, null);
        }


        public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtapplydetailno, null, otherConnectionStringIndex);
        }


        public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, string sqlText)
        {
            return GetByPrimaryKey(mtapplydetailno, sqlText, null);
        }


        /// <summary>
        /// Passes the key and the optional sqlText straight to the DAO; this method itself adds no
        /// stopflag condition, unlike Get.
        /// </summary>
        public YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDetailDAO dao = new YBMTApplyDetailDAO(data);
                return dao.GetByPrimaryKey(mtapplydetailno, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #endregion
    }
}
