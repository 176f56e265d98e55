/*
 * Provides insert, update, delete, save and query operations for CPConditionvariationData
 * entities. Each operation comes in an overload with an index that chooses another connection
 * string and one without it, which passes null. All writes go through Common, which opens a
 * connection from GetDataAccessByConnectionStringIndex and runs the supplied delegate against a
 * new CPConditionvariationDAO inside one SingleTransaction. Common then commits, or rolls back and
 * rethrows as LogonException, so a list operation is all-or-nothing. The insert, update and save
 * paths call AcceptChange on the entity or list once their DAO calls have returned. Queries open a
 * connection without a transaction and return what the DAO returns.
 */
namespace BusinessRules.His.ClinicalPathway
{
	#region using
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using Sylatro.Data;
	using SystemFramework.NewCommon;
	using EntityDAO.His.ClinicalPathway;
	using EntityData.His.ClinicalPathway;
	using IBusinessRules.His.ClinicalPathway;
    #endregion

	/// <summary>
	/// ClinicalPathwayVariation 信息业务规则层 - 主要负责EntityData的增删改查
	/// </summary>
	public class CPConditionvariationRules : BusinessRulesBase, ICPConditionvariationRules
	{
        #region public 方法
        #region Insert
		/// <summary>
		/// This is the shared transaction wrapper: the delegate receives both the open connection
		/// and a DAO bound to it, and its return value becomes Common's result. The delegate runs
		/// before Commit, so anything it throws, including from AcceptChange, triggers Rollback.
		/// The connection is closed in finally on either path, and a null index leaves the choice
		/// of connection to GetDataAccessByConnectionStringIndex.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPConditionvariationDAO, int> func)
		{
            var da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            var st = new SingleTransaction(da);
            st.Begin();
            try
            {
                var dao = new CPConditionvariationDAO(da);
                var result = func(da, dao);
                st.Commit();
                return result;
            }
            catch (Exception ex)
            {

                // Rollback happens before the rethrow, so a batch delegate that failed halfway
                // leaves none of its earlier rows written.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 增加
		/// </summary>
		///<param name="entity">临床路径信息</param>
		/// <returns>成功为1, 失败为0.</returns>
		public int Insert(CPConditionvariationData entity)
		{
            return Insert(entity,null);
		}
        public int Insert(CPConditionvariationData entity,int? otherConnectionStringIndex)
        {
            // The lambda captures entity, and the DAO's insert result becomes this method's return
            // value through Common.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // AcceptChange runs only after dao.Insert returned without throwing, and still
                // before Commit.
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<CPConditionvariationData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (da, dao) =>
                {
                    // Each entity is inserted in list order within the same transaction; an empty
                    // list commits an empty transaction and still calls AcceptChange.
                    foreach (CPConditionvariationData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    // This point is reached only if every insert in the loop succeeded.
                    list.AcceptChange();
                    // Common's return value is discarded here; the 1 only satisfies the Func
                    // signature.
                    return 1;
                });
        }
		#endregion

        #region Update
        /// <summary>
        /// 更新
        /// </summary>
        ///<param name="entity">临床路径信息</param>
        /// <returns>成功为1, 失败为0.</returns>
        public int Update(CPConditionvariationData entity)
        {
            return Update(entity, null);
        }
        public int Update(CPConditionvariationData entity,int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<CPConditionvariationData> list)
        {
            Update(list,null);
        }
        public void Update(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex)
        {
            // This follows the same batch pattern as the list Insert: all updates share one
            // transaction, and a failing entity rolls back the ones already updated.
            this.Common(otherConnectionStringIndex, (da, dao) =>
                {
                    foreach (CPConditionvariationData entity in list)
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
		/// 删除
		/// </summary>
		/// <param name="conditionvariation">临床路径信息</param>
		/// <returns>成功为1, 失败为0.</returns>
		public int Delete(double  conditionvariation)
		{
            return Delete(conditionvariation, null);
		}
        public int Delete(double conditionvariation,int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // This deletes by the numeric key only; no AcceptChange is called, because no
                // entity object is involved.
                return dao.Delete(conditionvariation);
            });
        }
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
		public int Delete(CPConditionvariationData entity)
		{
			// It takes the key from the entity and calls the null-index overload, so only
			// Conditionvariation is read from the entity.
			return Delete(entity.Conditionvariation);
		}
        public int Delete(CPConditionvariationData entity,int? otherConnectionStringIndex)
        {
            var result = Delete(entity.Conditionvariation,otherConnectionStringIndex);
            return result;
        }
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<CPConditionvariationData> list)
		{
            Delete(list, null); 
        }
        public void Delete(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPConditionvariationData entity in list)
                {
                    // Each entity is deleted by its Conditionvariation key, and all deletes share
                    // one transaction.
                    dao.Delete(entity.Conditionvariation);
                }
                return 1;
            });
        }
		#endregion    


        #region Save
        /// <summary>
        /// Save
        /// 操作条件:EntityState为Added,Modified,Deleted
        /// Added:执行Insert
        /// Modified:执行Update
        /// Deleted:执行Delete
        /// </summary>
        /// <param name="entity"></param>
        public void Save(CPConditionvariationData entity)
        {
            Save(entity, null); 
        }
        public void Save(CPConditionvariationData entity,int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (da, dao) =>
            {
                // Dispatch is on the entity's edit state; for example, an entity in the Added
                // state is inserted and then AcceptChange runs.
                switch (entity.EditState)
                {
                    // UnChanged and any unlisted state return early, skipping AcceptChange, while
                    // Common still commits the empty transaction.
                    case EntityState.UnChanged:
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // Deleted entities are removed by key, the same call that Delete(double)
                        // makes.
                        dao.Delete(entity.Conditionvariation);
                        break;
                    default:
                        return 1;
                }
                // This is reached only after a Modified, Added or Deleted entity was written.
                entity.AcceptChange();
                return 1;
            });
        }
		#endregion

        #region Save
        /// <summary>
        /// Save
        /// 操作条件:EntityState为Added,Modified,Deleted
        /// Added:执行Insert
        /// Modified:执行Update
        /// Deleted:执行Delete
        /// list中被删除的记录要放入EntityList的DeleteList中
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<CPConditionvariationData> list)
        {
            Save(list, null);
		}
        public void Save(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (da, dao) =>
                {
                    // DeleteList is processed before the main list, so within the transaction a
                    // key that was removed and then added again is deleted before it is inserted;
                    // a null DeleteList skips this step.
                    if (list.DeleteList != null)
                    {
                        foreach (CPConditionvariationData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Conditionvariation);
                        }
                    }
                    foreach (CPConditionvariationData entity in list)
                    {
                        // Entities still in the list are written according to their own state:
                        // UnChanged and unknown states are skipped, and Deleted ones still in the
                        // list are also deleted by key.
                        switch (entity.EditState)
                        {
                            case EntityState.UnChanged:
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Conditionvariation);
                                break;
                            default:
                                break;
                        }
                    }
                    // A single AcceptChange covers the whole list and is reached only when every
                    // delete, update and insert succeeded.
                    list.AcceptChange();
                    return 1;
                });
        }
		#endregion

        #region All-GetAll
        /// <summary>
        /// GetAll
        /// </summary>
        /// <returns></returns>
		public EntityList<CPConditionvariationData> GetAll()
		{
			return GetAll(null, null, null);
		}
        public EntityList<CPConditionvariationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy decides how context is used: GetAll(true, s) becomes GetAll(s, null, null)
        /// with s as the order-by text, and GetAll(false, s) becomes GetAll(null, s, null) with s
        /// as the SQL text.
        /// </summary>
        public EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }
        public EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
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
        public EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads use no transaction: the connection is opened, the DAO's EntityList is returned,
        /// and the connection is closed in finally, with failures rewrapped as LogonException.
        /// </summary>
        public EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                CPConditionvariationDAO dao = new CPConditionvariationDAO(da);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region Get
        public EntityList<CPConditionvariationData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<CPConditionvariationData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// This uses the same isOrderBy mapping as GetAll, with whereClause always passed through:
        /// Get(w, true, s) calls Get(w, s, null, null), and Get(w, false, s) calls Get(w, null, s,
        /// null).
        /// </summary>
        public EntityList<CPConditionvariationData> Get(string whereClause,bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }
        public EntityList<CPConditionvariationData> Get(string whereClause,bool isOrderBy, string context,int? otherConnectionStringIndex)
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
        public EntityList<CPConditionvariationData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// whereClause, orderBy and sqlText go to the DAO unchanged, and the shorter overloads pass
        /// null for the parts they omit.
        /// </summary>
        public EntityList<CPConditionvariationData> Get(string whereClause, string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            var da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                CPConditionvariationDAO dao = new CPConditionvariationDAO(da);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

		#region Tables[Table].PrimaryKey
		/// <summary>
        /// GetByPrimaryKey
        /// </summary>
        /// <param name="conditionvariation"></param>
        /// <returns></returns>
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation)
		{
            return GetByPrimaryKey(conditionvariation, null, null);  
		}
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation,int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(conditionvariation, null, otherConnectionStringIndex);
        }
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation, string sqlText)
        {
            return GetByPrimaryKey(conditionvariation, sqlText, null);
        }
        /// <summary>
        /// It looks up one entity by its double key, optionally with sqlText, and passes back
        /// whatever the DAO returns without changing it.
        /// </summary>
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation, string sqlText,int? otherConnectionStringIndex)
        {
            var da = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                CPConditionvariationDAO dao = new CPConditionvariationDAO(da);
                return dao.GetByPrimaryKey(conditionvariation, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

		#endregion
        #endregion        
	}
}
