/*
 * TUsersRules gives create, read, update, delete and save operations for TUsersData entities, and
 * each one hands the database work to a TUsersDAO built over an IDataAccess. That IDataAccess is
 * picked by an optional connection index, and null leaves the choice to
 * GetDataAccessByConnectionStringIndex. Every write goes through the private Common helper, which
 * runs the work in one transaction, commits or rolls back, and always closes the connection. Reads
 * open and close their own connection without a transaction. Any failure reaches the caller as a
 * LogonException that wraps the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{	
	/// <summary>
	/// 系统用户表 业务规则层类
	/// 任务紧急度等级：5级
	/// </summary>
	public class TUsersRules : BusinessRulesBase,ITUsersRules
	{
        /// <summary>
        /// Runs func against a new connection inside one transaction and returns whatever func
        /// returns. The DAO passed to func is built on the same IDataAccess as the transaction, so
        /// all of its statements share that transaction. If func or Commit throws, the work is
        /// rolled back and rethrown as a LogonException. The connection is closed in every case.
        /// The first delegate argument is the raw IDataAccess, and no lambda in this class uses it.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess,TUsersDAO,int> func)
        {
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
            // The transaction starts only after Open, on the same IDataAccess that the DAO below
            // receives.
            SingleTransaction tran = new SingleTransaction(m_DataAccess); //开始事务
            tran.Begin();

            try
            {
                TUsersDAO dao = new TUsersDAO(m_DataAccess);                
                // func runs before Commit, so anything func does is committed only if it returns
                // without throwing.
                int ret = func(m_DataAccess, dao);
                tran.Commit();
                return ret;
            }
            catch (Exception ex)
            {
                // The rollback comes before the wrap, so the caller never sees half-applied work.
                // If Rollback itself throws, that exception propagates in place of the
                // LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after a successful return as well as after a thrown exception, so no
                // path leaves the connection open.
                m_DataAccess.Close();
            }            
        }

        #region 单表操作
        #region Insert
        /// <summary>
        ///　增加 系统用户表
        /// <param name="entity">entity</param>
        /// <returns>int</returns>
        /// </summary>		
		public int Insert(TUsersData entity)
        {
            // Passing null leaves the choice of connection to
            // GetDataAccessByConnectionStringIndex, and every short overload in this class
            // forwards null the same way.
            return Insert(entity, null);
        }

        /// <summary>
        ///　增加 系统用户表
        /// <param name="entity">entity</param>
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// <returns>int</returns>
        /// </summary>		
		public int Insert(TUsersData entity,int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The return value is the DAO's result, passed through unchanged.
                int ret = dao.Insert(entity);
                // AcceptChange runs inside the delegate, after the insert succeeds and before
                // Commit is reached in Common.
                entity.AcceptChange();
                return ret;
            });
        }
        
        /// <summary>
        /// 插入列表数据	
        /// <param name="list">EntityList</param>
        /// </summary>		
		public void Insert(SystemFramework.NewCommon.EntityList<TUsersData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 插入列表数据	
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// </summary>		
		public void Insert(SystemFramework.NewCommon.EntityList<TUsersData> list ,int? otherConnectionStringIndex)
        {
            // All inserts share one transaction, so if any insert throws, none of them are
            // committed and the list is not accepted. An empty list performs no inserts, still
            // calls AcceptChange and commits. The constant 1 is discarded because this overload
            // returns void.
            Common(otherConnectionStringIndex,(data,dao)=>
                {
                    foreach (TUsersData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    // The whole list is accepted once, only after every insert in the loop has
                    // returned.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion        

        #region Update
        /// <summary>
        ///　修改 系统用户表
        /// <param name="entity">entity</param>        
        /// <returns>int</returns>
        /// </summary>
		public int Update(TUsersData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        ///　修改 系统用户表
        /// <param name="entity">entity</param>        
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// <returns>int</returns>
        /// </summary>
		public int Update(TUsersData entity ,int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity is accepted only if the DAO update returns without throwing.
                int ret = dao.Update(entity);
                entity.AcceptChange();
                return ret;
            });
        }

        /// <summary>
        /// 修改列表 系统用户表
        /// <param name="list">EntityList</param>        
        /// </summary>		
		public void Update(SystemFramework.NewCommon.EntityList<TUsersData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改列表 系统用户表
        /// <param name="list">EntityList</param>        
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// </summary>		
		public void Update(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex)
        {
            // Every update in the list runs in one transaction, and the list is accepted only
            // after the loop finishes. An empty list simply commits with no statements.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TUsersData entity in list)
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
        ///　删除 系统用户表
        /// <param name="userid">userid</param>        
        /// <returns>int</returns>
        /// </summary>
		public int Delete(string userid)
        {
            return Delete(userid, null);
        }

        /// <summary>
        ///　删除 系统用户表
        /// <param name="userid">userid</param>        
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// <returns>int</returns>
        /// </summary>
		public int Delete(string userid,int? otherConnectionStringIndex)
        {
            // Only the key is sent, and no entity exists here to accept. The DAO's return value
            // becomes the result.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(userid);
            });
        }

        /// <summary>
        ///　删除 系统用户表
        /// <param name="entity">entity</param>        
        /// <returns>int</returns>
        /// </summary>
        public int Delete(TUsersData entity)
        {
            // Only Userid is used, and the entity's edit state is left untouched. A null entity
            // throws NullReferenceException here, before any connection is opened, so it is not
            // wrapped in LogonException.
            return Delete(entity.Userid);
        }

        /// <summary>
        ///　删除 系统用户表
        /// <param name="entity">entity</param>        
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// <returns>int</returns>
        /// </summary>
        public int Delete(TUsersData entity,int? otherConnectionStringIndex)
        {
            // This forwards the entity's key with the given index. The entity is not accepted
            // after the delete.
            int ret = Delete(entity.Userid, otherConnectionStringIndex);
            return ret;
        }

        /// <summary>
        ///列表删除 系统用户表
        /// <param name="list">EntityList</param>        
        /// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<TUsersData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        ///列表删除 系统用户表
        /// <param name="list">EntityList</param>        
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its Userid inside one transaction. Unlike the list Insert
            // and Update, this neither calls AcceptChange on the list nor reads list.DeleteList.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (TUsersData entity in list)
                {
                    dao.Delete(entity.Userid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        /// <summary>
        /// 保存 系统用户表
        /// <param name="entity">entity</param>                
        /// </summary>
		public void Save(TUsersData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存 系统用户表
        /// <param name="entity">entity</param>                
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>                
        /// </summary>
		public void Save(TUsersData entity,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // EditState picks the DAO call. For example, an entity in the Added state is
                    // inserted, and one in the Deleted state is removed by its Userid.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Userid);
                            break;
                        // Any other state writes nothing and skips AcceptChange. Common still
                        // opens a connection and commits an empty transaction.
                        default:
                            return 1;
                    }
                    // This is reached only after one of the three writes has succeeded.
                    entity.AcceptChange();
                    return 1;
                });
        }

        /// <summary>
        /// 保存 系统用户表
        /// <param name="list">EntityList</param>                
        /// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<TUsersData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存 系统用户表
        /// <param name="list">EntityList</param>                
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>                
        /// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex)
        {
            // The entities in the list are applied one by one according to their EditState, and
            // entities in any other state are skipped. The entries in DeleteList are then deleted
            // too. All of this happens in one transaction, so a failure anywhere rolls back every
            // change in the list.
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (TUsersData entity in list)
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
                                dao.Delete(entity.Userid);
                                break;
                        }
                    }

                    // DeleteList is optional. When it is null, only the entities in the list
                    // itself are applied.
                    if (list.DeleteList != null)
                    {
                        foreach (TUsersData entity in list.DeleteList)
                        {
                            // These deletes run after the list's own updates, inserts and deletes,
                            // inside the same transaction.
                            dao.Delete(entity.Userid);
                        }
                    }

                    // The list is accepted once, only after both loops have completed.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion
        #endregion

        #region GetAll
        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> GetAll()
        {
            return GetAll(null, null,null);
        }

        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// <returns>EntityList</returns>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<TUsersData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <param name="isOrderBy">isOrderBy</param>
        ///  <param name="context">context</param>
        /// <returns>EntityList</returns>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<TUsersData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. For example, GetAll(true, "x") becomes
            // GetAll("x", null, null) and treats it as orderBy, while GetAll(false, "x") becomes
            // GetAll(null, "x", null) and treats it as sqlText.
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }

        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <param name="isOrderBy">isOrderBy</param>
        ///  <param name="context">context</param>
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// <returns>EntityList</returns>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<TUsersData> GetAll(
            bool isOrderBy, 
            string context, 
            int? otherConnectionStringIndex)
        {
            // This uses the same routing as the two-argument version and passes the connection
            // index through.
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <param name="orderBy">orderBy</param>
        ///  <param name="sqlText">sqlText</param>
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> GetAll(string orderBy,string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到所有记录
        ///  默认排序
        ///  <param name="orderBy">orderBy</param>
        ///  <param name="sqlText">sqlText</param>
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex) 
        {
            // This is a read, so it uses no transaction and needs only Open and Close around the
            // DAO call.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

            try
            {
                TUsersDAO paraDAO = new TUsersDAO(m_DataAccess);
			    // The DAO's list is returned from inside try, and the finally closes the
			    // connection after the result has been produced.
			    return paraDAO.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                // No rollback is needed here because no transaction was started. The failure is
                // only wrapped.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        #endregion

        #region Get
        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        ///  <returns>EntityList</returns>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <param name="isOrderBy">isOrderBy</param>
        ///  <param name="context">context</param>
        ///  <returns>EntityList</returns>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is always passed through, and context becomes either orderBy or sqlText
            // depending on isOrderBy, as in GetAll.
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }

        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <param name="isOrderBy">isOrderBy</param>
        ///  <param name="context">context</param>
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <param name="orderBy">orderBy</param>
        ///  <param name="sqlText">sqlText</param> 
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause,string orderBy,string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        ///　根据条件语句查找信息
        ///  <param name="whereClause">whereClause</param>
        ///  <param name="orderBy">orderBy</param>
        ///  <param name="sqlText">sqlText</param>
        ///  <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        ///  <returns>EntityList</returns>
        /// </summary>
		public SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex)
        {
            // The read pattern is the same as in GetAll: no transaction, failures are wrapped in
            // LogonException, and the connection is closed in finally.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

            try
            {
                TUsersDAO paraDAO = new TUsersDAO(m_DataAccess);				
				// whereClause, orderBy and sqlText reach the DAO unchanged, and this layer does
				// not check them.
				return paraDAO.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion


        #region GetByPrimaryKey
        /// <summary>
        /// 根据指定主键返回数据实体
        /// <param name="userid">userid</param>
        /// <returns>TUsersData</returns>
        /// </summary>
		public TUsersData GetByPrimaryKey(string userid)
        {
            return GetByPrimaryKey(userid, null, null);
        }

        /// <summary>
        /// 根据指定主键返回数据实体
        /// <param name="userid">userid</param>
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// <returns>TUsersData</returns>
        /// </summary>
        public TUsersData GetByPrimaryKey(string userid, int? otherConnectionStringIndex)
        {
            // A literal null as the second argument matches both this overload and the string
            // sqlText one, so the call is ambiguous to the compiler. Callers must pass a typed
            // value.
            return GetByPrimaryKey(userid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据指定主键返回数据实体
        /// <param name="userid">userid</param>
        /// <param name="sqlText">sqlText</param>        
        /// <returns>TUsersData</returns>
        /// </summary>
		public TUsersData GetByPrimaryKey(string userid, string sqlText)
        {
            return GetByPrimaryKey(userid, sqlText, null);
        }

        /// <summary>
        /// 根据指定主键返回数据实体
        /// <param name="userid">userid</param>
        /// <param name="sqlText">sqlText</param>           
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>        
        /// <returns>TUsersData</returns>
        /// </summary>
        public TUsersData GetByPrimaryKey(string userid, string sqlText, int? otherConnectionStringIndex)
        {
            // The record is looked up by userid on a connection without a transaction. Any failure
            // becomes a LogonException.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

            try
            {
                TUsersDAO paraDAO = new TUsersDAO(m_DataAccess);
				// The DAO's result is returned as is, and this method adds no check of its own for
				// a missing row.
				return paraDAO.GetByPrimaryKey(userid,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 非固定方法
        /// <summary>
        /// 获取主治医生数据列表
        /// </summary>
        /// <param name="sqlText">sql语句</param>     
        /// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
        /// <returns>EntityList</returns>
        public EntityList<TUsersData> GetMainDoctor(string sqlText, int? otherConnectionStringIndex)
        {
            // This follows the same read pattern as the other queries in this class.
            IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            m_DataAccess.Open();

            try
            {
                TUsersDAO dao = new TUsersDAO(m_DataAccess);
                // sqlText is forwarded to the DAO unchanged, and the result list comes straight
                // from the DAO.
                return dao.GetMainDoctor(sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion
    }
}
