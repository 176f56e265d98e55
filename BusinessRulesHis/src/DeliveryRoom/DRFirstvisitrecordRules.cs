/*
 * Wraps DRFirstvisitrecordDAO calls for first-visit records, creating a new DAO over a connection
 * opened for each call. Every write goes through Common, which opens the connection chosen by an
 * optional index, runs the DAO work inside one transaction, and then commits or rolls back. Reads
 * open and close a connection without a transaction. Every overload that takes no index passes
 * null, and both paths rethrow any failure as LogonException with the original as inner exception.
 * Deletes and key lookups use only Birthregistration, and successful writes call AcceptChange on
 * the entity or list before Common commits.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.DeliveryRoom;
using EntityDAO.His.DeliveryRoom;
using IBusinessRules.His.DeliveryRoom;

namespace BusinessRules.His.DeliveryRoom
{
	/// <summary>
	/// Keeps no fields of its own, so each call builds its connection, transaction and DAO from
	/// scratch and nothing is shared between calls.
	/// </summary>
	public class DRFirstvisitrecordRules : BusinessRulesBase, IDRFirstvisitrecordRules
	{
		#region Common operator methods
        /// <summary>
        /// Runs func against a fresh DAO inside one transaction and passes func's result back
        /// unchanged. The connection is opened before the transaction starts and closed in every
        /// outcome.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DRFirstvisitrecordDAO, int> func)
        {
            // The index is forwarded unchanged, and null is what every index-less overload sends.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            // The transaction is created on the already opened connection, so Open must come
            // first.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                DRFirstvisitrecordDAO dao = new DRFirstvisitrecordDAO(dataAccess);

                // All DAO calls made by func share this transaction. For the list methods, a
                // failure on the third item therefore also undoes the first two.
                int rst = func(dataAccess, dao);

                // Commit runs only after func has returned, so any AcceptChange done inside func
                // has already happened by this point.
                transaction.Commit();

                return rst;
            }
            catch (Exception ex)
            {
                // Rollback happens before the wrap, so the exception reaches the caller only after
                // the database work is undone. Only the message is copied, and the original
                // exception becomes the inner exception.
                transaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after a commit, after a rollback, and also when the rethrow propagates, so
                // the connection is never left open by this method.
                dataAccess.Close();
            }
        }
		#endregion

		#region Insert methods

			#region Insert(DRFirstvisitrecordData entity)
			/// <summary>
			/// 添加首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Insert(DRFirstvisitrecordData entity)
			{
				// A null index sends the insert through Common with the same connection choice as
				// every other index-less overload.
				return this.Insert(entity, null);
			}
			
			/// <summary>
			/// 添加首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Insert(DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
			{
                // The returned value is whatever dao.Insert returned, passed through Common.
                return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int rst = dao.Insert(entity);

                    // Reached only if dao.Insert did not throw, so a failed insert leaves the
                    // entity's edit state untouched.
                    entity.AcceptChange();

                    return rst;
                });
			}
			#endregion

			#region Insert(EntityList<DRFirstvisitrecordData> list)
			/// <summary>
			/// 添加首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Insert(EntityList<DRFirstvisitrecordData> list)
			{
				// Forwards with a null index, so all items go over one connection in one
				// transaction.
				this.Insert(list, null);
			}
			
			/// <summary>
			/// 添加首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Insert(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
			{
                // Common's result is discarded here, so the caller learns of failure only through
                // a LogonException.
                this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // An empty list makes no DAO calls, but the transaction is still opened and
                    // committed and AcceptChange still runs.
                    foreach (DRFirstvisitrecordData entity in list)
                    {
                        dao.Insert(entity);
                    }

                    // Called once for the whole list, only after every item has been inserted.
                    list.AcceptChange();

                    return 1;
                });
			}
			#endregion
	
		#endregion
		
		#region Update methods

			#region Update(DRFirstvisitrecordData entity)
			/// <summary>
			/// 更新首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Update(DRFirstvisitrecordData entity)
			{
				// Forwards with a null index, so the update runs in its own transaction via
				// Common.
				return this.Update(entity, null);
			}
			
			/// <summary>
			/// 更新首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Update(DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
			{
                // Passes dao.Update's return value back to the caller.
                return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int rst = dao.Update(entity);

                    // Skipped if dao.Update throws, so the entity keeps its pending state for a
                    // retry.
                    entity.AcceptChange();

                    return rst;
                });
			}
			#endregion

			#region Update(EntityList<DRFirstvisitrecordData> list)
			/// <summary>
			/// 更新首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Update(EntityList<DRFirstvisitrecordData> list)
			{
				// Forwards with a null index, so all items are updated in a single transaction.
				this.Update(list, null);
			}
			
			/// <summary>
			/// 更新首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Update(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
			{
                // The constant 1 from the delegate is dropped, so the caller gets no count of
                // updated rows.
                this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (DRFirstvisitrecordData entity in list)
                    {
                        // Each item's DAO result is ignored, and only an exception stops the loop
                        // and rolls everything back.
                        dao.Update(entity);
                    }

                    // Runs once for the list after all updates succeed, inside the still-open
                    // transaction.
                    list.AcceptChange();

                    return 1;
                });
			}
			#endregion
	
		#endregion
	
		#region Delete methods
			
			#region Delete(string birthregistration)
			/// <summary>
			/// 删除首诊记录
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration删除</param>
			public int Delete(string birthregistration)
			{
				// Forwards with a null index, so the delete goes through Common like every other
				// write.
				return this.Delete(birthregistration, null);
			}
			
			/// <summary>
			/// 删除首诊记录
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration删除</param>
			public int Delete(string birthregistration, int? otherConnectionStringIndex)
			{
                return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Only the key is sent, so there is no entity here to call AcceptChange on.
                    return dao.Delete(birthregistration);
                });
			}
			#endregion
		
			#region Delete(DRFirstvisitrecordData entity)
			/// <summary>
			/// 删除首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Delete(DRFirstvisitrecordData entity)
			{
			    // Only Birthregistration is read from the entity, and a null entity throws
			    // NullReferenceException before any connection is opened.
			    return this.Delete(entity.Birthregistration);
			}
			
			/// <summary>
			/// 删除首诊记录
			/// </summary>
			/// <param name="entity">首诊记录数据对象</param>
			public int Delete(DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
			{
			    // Routes through the string overload, so the delete still runs in its own
			    // transaction.
			    var ret = Delete(entity.Birthregistration, otherConnectionStringIndex);

                return ret;
			}
			#endregion

			#region Delete(EntityList<DRFirstvisitrecordData> list)
			/// <summary>
			/// 删除首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Delete(EntityList<DRFirstvisitrecordData> list)
			{
				// Forwards with a null index, so all deletes share one transaction.
				this.Delete(list, null);
			}
			
			/// <summary>
			/// 删除首诊记录
			/// </summary>
			/// <param name="list">首诊记录数据对象集合</param>
			public void Delete(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
			{
                // Unlike the list insert and update, this delete path calls AcceptChange neither
                // on the list nor on its items.
                this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (DRFirstvisitrecordData entity in list)
                    {
                        dao.Delete(entity.Birthregistration);
                    }

                    // Constant result, discarded by the caller of Common.
                    return 1;
                });
			}
			#endregion
	
		#endregion
		
		#region Save methods
		/// <summary>
		/// 保存首诊记录
		/// </summary>
		/// <param name="entity">首诊记录数据对象</param>
		public void Save(DRFirstvisitrecordData entity)
		{
			// Forwards with a null index, so the whole save runs through Common.
			this.Save(entity, null);
		}

		/// <summary>
		/// 保存首诊记录
		/// </summary>
		/// <param name="entity">首诊记录数据对象</param>
		public void Save(DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
		{
            // Chooses the single DAO call from the entity's EditState. For example, an Added
            // entity is inserted and then accepted, and a Deleted one is removed by its
            // Birthregistration.
            this.Common(otherConnectionStringIndex, (data, dao) =>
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
                        dao.Delete(entity.Birthregistration);
                        break;
                    default:
                        // Any other state makes no DAO call and also skips AcceptChange. Common
                        // still commits the empty transaction.
                        return 1;
                }

                // Reached only for the three handled states, after their DAO call succeeded.
                entity.AcceptChange();

                return 1;
            });
		}

		/// <summary>
		/// 保存首诊记录
		/// </summary>
		/// <param name="list">首诊记录数据对象集合</param>
		public void Save(EntityList<DRFirstvisitrecordData> list)
		{
			// Forwards with a null index, so the whole list is saved in one transaction.
			this.Save(list, null);
		}
		
		/// <summary>
		/// 保存首诊记录
		/// </summary>
		/// <param name="list">首诊记录数据对象集合</param>
		public void Save(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
		{
		    // Writes in two passes inside one transaction: first each entity by its EditState,
		    // then every entity in DeleteList.
		    this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DRFirstvisitrecordData entity in list)
                {
                    // States other than Modified, Added and Deleted make no DAO call and are
                    // skipped silently.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Birthregistration);
                            break;
                    }
                }

                // DeleteList may be null, and then only the first pass runs. Its deletes come
                // after all inserts and updates from the first pass.
                if (list.DeleteList != null)
                {
                    foreach (DRFirstvisitrecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Birthregistration);
                    }
                }

                // Called once, after both passes succeed and before Common commits.
                list.AcceptChange();

                return 1;
            });
		}
		#endregion

		#region Get methods

			#region Get All
			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll()
			{
				// A null first argument cannot bind to bool, so this call reaches the (orderBy,
				// sqlText, index) overload with every part null.
				return this.GetAll(null, (string)null, null);
			}

			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll(int? otherConnectionStringIndex)
			{
				return this.GetAll(null, (string)null, otherConnectionStringIndex);
			}
	
			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <param name="isOrderBy">如果为true时context参数为排序列，为false时context参数为sql语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll(bool isOrderBy, string context)
			{
				// Routes context by the flag. For example, GetAll(true, "x") sends "x" as orderBy
				// with a null sqlText, while GetAll(false, "x") sends null orderBy with "x" as
				// sqlText.
				if(isOrderBy)
				{
					return this.GetAll(context, (string)null, null);
				}
				else
				{
					return this.GetAll(null, context, null);
				}
			}

			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <param name="isOrderBy">如果为true时context参数为排序列，为false时context参数为sql语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
			{
				if(isOrderBy)
				{
					// Same routing as the flag-only overload, with the connection index carried
					// through.
					return this.GetAll(context, (string)null, otherConnectionStringIndex);
				}
				else
				{
					return this.GetAll(null, context, otherConnectionStringIndex);
				}
			}
	
			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <param name="orderBy">排序列</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll(string orderBy, string sqlText)
			{
				// Forwards with a null index.
				return this.GetAll(orderBy, sqlText, null);
			}

			/// <summary>
			/// 取首诊记录全部数据
			/// </summary>
			/// <param name="orderBy">排序列</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
			{
				// Reads use no transaction, only an open connection for the length of the DAO
				// call.
				IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                dataAccess.Open();
                
                try
				{
					DRFirstvisitrecordDAO dao = new DRFirstvisitrecordDAO(dataAccess);
					// The DAO result is returned from inside try, so the finally block closes the
					// connection after GetAll has returned its list.
					return dao.GetAll(orderBy, sqlText);

				}
				catch (Exception ex)
				{
					// Read failures are wrapped the same way as write failures in Common, without
					// a rollback because no transaction exists.
					throw new LogonException(ex.Message, ex);
				}
				finally
				{
					dataAccess.Close();
				}
			}
			#endregion
			
			#region Get( string whereClause )
			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause)
			{
				// Null orderBy and sqlText leave whereClause as the only input passed to the DAO.
				return this.Get(whereClause, null, (string)null, null);
			}

			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause, int? otherConnectionStringIndex)
			{
				return this.Get(whereClause, null, (string)null, otherConnectionStringIndex);
			}
	        
			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <param name="isOrderBy">如果为true时context参数为排序列，为false时context参数为sql语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context)
			{
				// A true flag makes context the sort column, and a false flag makes it the
				// sqlText. For example, Get(w, false, "s") calls Get(w, null, "s", null).
				if(isOrderBy)
				{
					return this.Get(whereClause, context, (string)null, null);
				}
				else
				{
					return this.Get(whereClause, null, context, null);
				}
			}

			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <param name="isOrderBy">如果为true时context参数为排序列，为false时context参数为sql语句</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
			{
				// Same routing as the overload above, with the connection index kept.
				if(isOrderBy)
				{
					return this.Get(whereClause, context, (string)null, otherConnectionStringIndex);
				}
				else
				{
					return this.Get(whereClause, null, context, otherConnectionStringIndex);
				}
			}
	        
			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <param name="orderBy">排序列</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText)
			{
				// Forwards with a null index.
				return this.Get(whereClause, orderBy, sqlText, null);
			}

			/// <summary>
			/// 根据条件取首诊记录数据
			/// </summary>
	        /// <param name="whereClause">where条件语句</param>
			/// <param name="orderBy">排序列</param>
			/// <returns>返回DRFirstvisitrecordData实体对象集合</returns>
			public EntityList<DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
			{
				// Like GetAll, this opens a connection without a transaction for a single DAO
				// read.
				IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                dataAccess.Open();
                
                try
				{
					DRFirstvisitrecordDAO dao = new DRFirstvisitrecordDAO(dataAccess);
					// All three strings are handed to the DAO exactly as the caller passed them.
					return dao.Get(whereClause,orderBy,sqlText);
				}
				catch (Exception ex)
				{
					// Any failure, including one from Open's successor calls, surfaces as
					// LogonException with the original inside.
					throw new LogonException(ex.Message, ex);
				}
				finally
				{
					dataAccess.Close();
				}
			}
			#endregion

			#region GetByPrimaryKey
			/// <summary>
			/// 根据主键取首诊记录数据
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration取得数据</param>
			/// <returns>返回DRFirstvisitrecordData实体对象</returns>
			public DRFirstvisitrecordData GetByPrimaryKey(string birthregistration)
			{
				// Supplies a null sqlText and index, so only the key reaches the DAO.
				return this.GetByPrimaryKey(birthregistration, (string)null, null);
			}

			/// <summary>
			/// 根据主键取首诊记录数据
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration取得数据</param>
			/// <returns>返回DRFirstvisitrecordData实体对象</returns>
			public DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex)
			{
				// The cast selects the string sqlText slot; the index is carried separately.
				return this.GetByPrimaryKey(birthregistration, (string)null, otherConnectionStringIndex);
			}
	        
			/// <summary>
			/// 根据主键取首诊记录数据
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration取得数据</param>
			/// <returns>返回DRFirstvisitrecordData实体对象</returns>
			public DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText)
			{
				// Because this overload and the int? one both take a string second argument
				// position that accepts null, a caller passing a bare null second argument gets an
				// ambiguous call and must cast it.
				return this.GetByPrimaryKey(birthregistration, sqlText, null);
			}

			/// <summary>
			/// 根据主键取首诊记录数据
			/// </summary>
		    /// <param name="birthregistration">根据Birthregistration取得数据</param>
			/// <returns>返回DRFirstvisitrecordData实体对象</returns>
			public DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex)
			{
				// Opens a connection per lookup, so repeated lookups each open and close their own
				// connection.
				IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                dataAccess.Open();
                
                try
				{
					DRFirstvisitrecordDAO dao = new DRFirstvisitrecordDAO(dataAccess);
					// Returns whatever the DAO yields for this key; this method adds no check on
					// the result.
					return dao.GetByPrimaryKey(birthregistration, sqlText);
				}
				catch (Exception ex)
				{
					// Wrapped like the other reads, with the connection still closed by the
					// finally block.
					throw new LogonException(ex.Message, ex);
				}
				finally
				{
					dataAccess.Close();
				}
			}
			#endregion

		#endregion
	}
}
