/*
 * Implements nurse-affair persistence on top of BusinessRulesBase and TNurseaffairDAO. Most public
 * operations come in pairs: one overload forwards a null connection-string index, and the other
 * takes the index and passes it to GetDataAccessByConnectionStringIndex. Writes go through the
 * private Common helper, which opens the connection, starts a SingleTransaction, runs a lambda
 * against a new DAO, and then either commits or rolls back and rethrows as LogonException. Inserts
 * take a Nurseaffairid from EMaxValueDAO padded to 10 characters before writing, and successful
 * inserts, updates and saves call AcceptChange. Reads open a connection without a transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework;
using IBusinessRules.His.Common;
using EntityData;
using EntityData.His.Common;
using EntityDAO.His.Common;
using SystemFramework.NewCommon;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// TNurseaffairRules ¿‡µƒœ÷¿‚º‡ ”¡ø·°


	///</summary>
	public class TNurseaffairRules: BusinessRulesBase,ITNurseaffairRules
	{
       /// <summary>
       /// Forwards a null index, which reaches GetDataAccessByConnectionStringIndex unchanged. Most
       /// short overloads below follow the same null-forwarding pattern.
       /// </summary>
       public int Insert(TNurseaffairData entity)
        {
            return Insert(entity, null);
        }
	    #region 公共方法

        /// <summary>
        /// 公共方法，用来实现传进来的Function
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TNurseaffairDAO, int> func)
        {
            // The lambda receives both the open data access and a DAO built on it, so extra work
            // it does shares the transaction. The lambda's int becomes Common's return value.
            IDataAccess m_dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(m_dataAccess);
            // Begin comes before the try, so only exceptions from building the DAO, from the
            // lambda, or from Commit reach Rollback.
            tran.Begin();

            try
            {
                //数据访问对象
                TNurseaffairDAO dao = new TNurseaffairDAO(m_dataAccess);

                // The whole lambda runs inside the transaction. In the list overloads, a failure
                // on any item skips the remaining items and Rollback is called for the whole
                // batch.
                int ret = func(m_dataAccess, dao);
                // Commit runs after the lambda returns, so any AcceptChange made inside the lambda
                // has already happened by the time Commit is attempted.
                tran.Commit();
                return ret;

            }
            catch (Exception ex)
            {
        		tran.Rollback();
                // Wrapping keeps the original exception as the inner exception, after Rollback has
                // been called.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // Closes the connection after commit and after rollback and rethrow alike.
                m_dataAccess.Close();
            }
        }

        #endregion
        #region 保存

        /// <summary>
        /// 数据插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The id always comes from GetMaxNo for the table and is padded to 10 characters,
                // so "57" becomes "0000000057". Any id the caller set is overwritten here.
                entity.Nurseaffairid = EMaxValueDAO.GetMaxNo("T_NURSEAFFAIR").PadLeft(10, '0');;
                int ret = dao.Insert(entity);
                // Called only after dao.Insert returns. If the insert throws, AcceptChange is
                // skipped and the exception goes to Common's rollback path.
                entity.AcceptChange();
                return ret;
            });
        }

        public void Insert(EntityList<TNurseaffairData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 数据插入
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity gets its own GetMaxNo call just before its insert, so ids are drawn
                // one at a time in list order.
                foreach (TNurseaffairData entity in list)
                {
                    entity.Nurseaffairid = EMaxValueDAO.GetMaxNo("T_NURSEAFFAIR").PadLeft(10, '0');;
                    dao.Insert(entity);
                }

                // Accepted once for the whole list, only after every insert has succeeded. The
                // constant 1 is not used, because this method is void.
                list.AcceptChange();
                return 1;
            });
        }

 

        /// <summary>
        /// 数据更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(TNurseaffairData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 数据更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Unlike Insert, no id is generated. The entity goes to dao.Update with the key
                // the caller set, and the DAO's count is returned.
                int ret = dao.Update(entity);
                entity.AcceptChange();
                return ret;
            });
        }

        /// <summary>
        /// 数据批量
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<TNurseaffairData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 数据批量
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TNurseaffairData entity in list)
                {
                    // Per-item results from dao.Update are discarded, so the batch reports
                    // problems only by throwing.
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
           public int Delete(string nurseaffairid)
        {
            return Delete(nurseaffairid, null);
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
           public int Delete(string nurseaffairid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns whatever dao.Delete reports for this key. No entity state is touched,
                // because only a string is given.
                return dao.Delete(nurseaffairid);

            });
        }

        public int Delete(TNurseaffairData entity)
        {
            // Only the entity's Nurseaffairid is used. Its other fields and its EditState play no
            // part in the delete.
            return Delete(entity.Nurseaffairid);
        }

        public int Delete(TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            int i = Delete(entity.Nurseaffairid, otherConnectionStringIndex);
            return i;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<TNurseaffairData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TNurseaffairData entity in list)
                {

                    // Deletes each item by key, in list order. This batch makes no AcceptChange
                    // call on the list.
                    dao.Delete(entity.Nurseaffairid);
                }

                return 1;

            });
        }

        /// <summary>
        /// 保存一条更新的数据
        /// </summary>
        /// <param name="entity"></param>
        public void Save(TNurseaffairData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 保存一条更新的数据
        /// </summary>
        /// <param name="entity"></param>
        public void Save(TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {

                // Dispatches on EditState. UnChanged, and any state not listed, returns 1 at once
                // without AcceptChange. Modified updates, Added draws a new id and inserts, and
                // Deleted deletes by key; these three then break to AcceptChange.
                switch (entity.EditState)
                {
                    // 更新和删除由调用者控制缓存，因为很可能调用后还需要读取
                    case EntityState.UnChanged:
                    default:

                        return 1;

                    // 修改新增和缓存逻辑紧密集合在一起
                    case EntityState.Modified:

                        dao.Update(entity);
                        break;
                    // 新增了需要重新缓存表数据
                    case EntityState.Added:

                        // Uses the same id scheme as Insert: a fresh GetMaxNo value padded to 10
                        // characters replaces any existing id.
                        entity.Nurseaffairid = EMaxValueDAO.GetMaxNo("T_NURSEAFFAIR").PadLeft(10, '0');;
                        dao.Insert(entity);
                        break;
                    // 更新和删除操该缓存由调用者控制
                    case EntityState.Deleted:

                        dao.Delete(entity.Nurseaffairid);

                        break;
                }
                // Reached only after the Modified, Added or Deleted branch breaks out of the
                // switch.
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<TNurseaffairData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 保存一个集合的更新数据
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TNurseaffairData entity in list)
                {
                    // Unlike the single-entity Save, UnChanged breaks instead of returning, and
                    // there is no default label, so any other state is skipped and the loop moves
                    // on to the next item.
                    switch (entity.EditState)
                    {
                        // 更新和删除由调用者控制缓存，因为很可能调用后还需要读取
                        case EntityState.UnChanged:

                            break;

                        // 修改新增和缓存逻辑紧密集合在一起
                        case EntityState.Modified:

                            dao.Update(entity);
                            break;
                        // 新增了需要重新缓存表数据
                        case EntityState.Added:

                            entity.Nurseaffairid = EMaxValueDAO.GetMaxNo("T_NURSEAFFAIR").PadLeft(10, '0');;
                            dao.Insert(entity);
                            break;
                        // 更新和删除操该缓存由调用者控制
                        case EntityState.Deleted:

                            dao.Delete(entity.Nurseaffairid);

                            break;
                    }
                }

                // DeleteList is processed after the main loop, and only when it is not null. An
                // entity that is both marked Deleted in the list and present in DeleteList would
                // have dao.Delete called for it twice.
                if (list.DeleteList != null)
                {
                    foreach (TNurseaffairData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Nurseaffairid);
                    }
                }

                // AcceptChange on the list runs once, after both the main pass and the DeleteList
                // pass have finished without throwing.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion
		#region 数据查询

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll()
        {
            // Binds to the (string, string) overload, because null cannot convert to bool, so the
            // read goes ahead with a null orderBy and a null sqlText.
            return GetAll(null,null);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(  null,  null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll(bool isOrderBy,string context)
        {
            // isOrderBy decides which slot context fills: true sends it as orderBy and false as
            // sqlText. For example, (true, "X") calls GetAll("X", null, null).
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
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Uses the same slot choice as the two-argument version, but keeps the caller's
            // connection index.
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
        /// 查询数据
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll(string orderBy,string sqlText)
        {
            return GetAll( orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<TNurseaffairData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The index selects the connection through the base class. orderBy and sqlText reach
            // the DAO unchanged, nulls included.
            IDataAccess m_dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_dataAccess.Open();

            try
            {
                TNurseaffairDAO dao = new TNurseaffairDAO(m_dataAccess);
                // Returning inside the try still runs finally, so the connection closes after the
                // list has been built.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException
                    (ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }

        public EntityList<TNurseaffairData> Get(string whereClause)
 	    {
            // Binds to the four-argument string overload, because null cannot convert to bool, so
            // only whereClause is set.
            return Get(whereClause, null, null,null);
 	    }

        public EntityList<TNurseaffairData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<TNurseaffairData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll, the flag routes context: Get("w", false, "t") becomes Get("w", null,
            // "t", null).
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }
        public EntityList<TNurseaffairData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<TNurseaffairData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText,null);
        }

        public EntityList<TNurseaffairData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess m_dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_dataAccess.Open();

            try
            {
                TNurseaffairDAO dao = new TNurseaffairDAO(m_dataAccess);
                // All three text arguments go straight to dao.Get. Nothing in this layer checks or
                // changes them.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException
                    (ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid)
        {
            // Resolves to the three-argument overload with a null sqlText and a null index.
            return GetByPrimaryKey(nurseaffairid, null,null);
        }

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(nurseaffairid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText)
        {
            return GetByPrimaryKey(nurseaffairid, sqlText, null);
        }

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="nurseaffairid"></param>
        /// <returns></returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess m_dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_dataAccess.Open();

            try
            {
                TNurseaffairDAO dao = new TNurseaffairDAO(m_dataAccess);
                // The key and the optional sqlText go straight to the DAO, and its result is
                // returned as is.
                return dao.GetByPrimaryKey(nurseaffairid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException
                    (ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }


        /// <summary>
        /// 按照护理人员姓名，来查询此护理人员的全部信息
        /// </summary>
        /// <param name="nurseaffairName"></param>
        /// <returns></returns>
        public TNurseaffairData GetByNurseaffairName(string nurseaffairName)
        {
            // Has no index overload and always passes null, so the read uses whatever connection a
            // null index selects, outside any transaction.
            IDataAccess m_dataAccess = GetDataAccessByConnectionStringIndex(null);
            m_dataAccess.Open();
            try
            {
                TNurseaffairDAO dao = new TNurseaffairDAO(m_dataAccess);

                return dao.GetByNurseaffairName(nurseaffairName);
            }
            catch (Exception ex)
            {
                throw new LogonException
                    (ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }

		#endregion
	}



   

}
