/*
 * Provides insert, update, delete, save and query operations for YBMTApplymedDetailData entities
 * through YBMTApplymedDetailDAO. Every operation has an overload taking an optional
 * connection-string index, which is passed to GetDataAccessByConnectionStringIndex, and the
 * shorter overloads pass null for it. All writes go through Common, which opens the connection,
 * runs the given lambda inside one SingleTransaction, commits, rolls back on error, and always
 * closes the connection. AcceptChange is called on the entity or list inside the lambda, so it
 * happens after the DAO calls succeed but before Commit. Reads open a connection with no
 * transaction and return the DAO result directly.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.Medicare;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
	public class YBMTApplymedDetailRules : BusinessRulesBase, IYBMTApplymedDetailRules
	{
		/// <summary>
		/// Runs func inside a single transaction and returns its result after Commit. The dao is
		/// built on the same data object, so every DAO call made inside func joins that
		/// transaction. Exceptions from func are rolled back and rethrown as LogonException with
		/// the original as the inner exception.
		/// </summary>
		int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTApplymedDetailDAO, int> func)
		{
			var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                YBMTApplymedDetailDAO dao = new YBMTApplymedDetailDAO(data);
                var ret = func(data, dao);
                transaction.Commit();
                return ret;
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
           }
			finally
			{
                data.Close();
            }
		}

		#region Insert
		/// <summary>
		/// 插入单条记录，返回当前添加的记录数
		/// </summary>
		public int Insert(YBMTApplymedDetailData entity)
		{
            return Insert(entity, null);
		}

		/// <summary>
		/// 插入单条记录，返回当前添加的记录数
		/// </summary>
		public int Insert(YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) => 
			{
				// ret is the DAO's insert count, and AcceptChange runs only if the insert did not
				// throw.
				int ret =dao.Insert(entity);
				entity.AcceptChange();
				return ret;
			});
		}

		/// <summary>
		/// 插入多条记录
		/// </summary>
		public void Insert(EntityList<YBMTApplymedDetailData> list)
		{
            Insert(list, null);
		}

		/// <summary>
		/// 插入多条记录
		/// </summary>
		public void Insert(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
		{
			// All entities are inserted in one transaction, so if any insert throws, Common rolls
			// back the earlier ones and list.AcceptChange is never reached. An empty list still
			// calls AcceptChange and commits an empty transaction. The returned 1 is discarded
			// because this overload returns void.
			Common(otherConnectionStringIndex, (data, dao) => 
			{
				foreach(YBMTApplymedDetailData entity in list)
		        {
					dao.Insert(entity);
		        }
				list.AcceptChange();
				return 1;
			});
		}
		#endregion

		#region Update
		/// <summary>
		/// 更新单条记录，返回当前更新的记录数
		/// </summary>
		public int Update(YBMTApplymedDetailData entity)
		{
            return Update(entity, null);
		}

		/// <summary>
		/// 更新单条记录，返回当前更新的记录数
		/// </summary>
		public int Update(YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) => 
			{
				// Mirrors Insert: the DAO's update count is returned, and the entity's change
				// state is accepted before Commit.
				int ret = dao.Update(entity);
				entity.AcceptChange();
				return ret;
			});
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		public void Update(EntityList<YBMTApplymedDetailData> list)
		{
            Update(list, null);
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		public void Update(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
		{
			// All updates share one transaction, and the returned 1 is discarded because this
			// overload returns void.
			Common(otherConnectionStringIndex, (data, dao) => 
			{
				foreach(YBMTApplymedDetailData entity in list)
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
		/// 根据主键删除记录
		/// </summary>
		public int Delete(string mtapplymeddetailno)
		{
            return Delete(mtapplymeddetailno, null);
		}

		/// <summary>
		/// 根据主键删除记录
		/// </summary>
		public int Delete(string mtapplymeddetailno, int? otherConnectionStringIndex)
		{
			// Returns the DAO's delete result unchanged, and no AcceptChange is called.
			return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(mtapplymeddetailno));
		}

		/// <summary>
		/// 根据对象删除记录
		/// </summary>
		public int Delete(YBMTApplymedDetailData entity)
		{
			// Only the key Mtapplymeddetailno is used, and the null connection index is applied
			// through the string overload.
			return Delete(entity.Mtapplymeddetailno);
		}

		/// <summary>
		/// 根据对象删除记录
		/// </summary>
		public int Delete(YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
		{
			int result = Delete(entity.Mtapplymeddetailno, otherConnectionStringIndex);
			return result;
		}

		/// <summary>
		/// 根据对象删除记录
		/// </summary>
		public void Delete(EntityList<YBMTApplymedDetailData> list)
		{
            Delete(list, null);
		}

		/// <summary>
		/// 根据对象删除记录
		/// </summary>
		public void Delete(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
		{
			// Deletes by each entity's key in one transaction. Unlike the list Insert and Update,
			// this method does not call AcceptChange on the list.
			Common(otherConnectionStringIndex, (data, dao) => 
			{
				foreach(YBMTApplymedDetailData entity in list)
		        {
					dao.Delete(entity.Mtapplymeddetailno);
		        }
				return 1;
			});
		}
		#endregion

		#region Save
		/// <summary>
		/// 保存单条记录
		/// </summary>
		public void Save(YBMTApplymedDetailData entity)
		{
            Save(entity, null);
		}

		/// <summary>
		/// 保存单条记录
		/// </summary>
		public void Save(YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) => 
			{
				// Dispatches on EditState: Added inserts, Modified updates, and Deleted deletes by
				// key. Any other state returns 1 at once with no DAO call and no AcceptChange, and
				// Common then commits an empty transaction.
				switch (entity.EditState)
				{
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Mtapplymeddetailno);
						break;
					default:
						return 1;
		        }
				//保存后调用AcceptChange
				entity.AcceptChange();
				return 1;
			});
		}

		/// <summary>
		/// 保存多条记录
		/// </summary>
		public void Save(EntityList<YBMTApplymedDetailData> list)
		{
            Save(list, null);
		}

		/// <summary>
		/// 保存多条记录
		/// </summary>
		public void Save(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) => 
			{
				// Each entity is dispatched by its EditState. Entities in any state other than
				// Added, Modified or Deleted are skipped, because this switch has no default
				// branch.
				foreach(YBMTApplymedDetailData entity in list)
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
							dao.Delete(entity.Mtapplymeddetailno);
							break;
		            }
		        }
				//处理单独删除的记录
				if (list.DeleteList != null)
	            {
	                foreach(YBMTApplymedDetailData entity in list.DeleteList)
				    {
						dao.Delete(entity.Mtapplymeddetailno);
				    }
	            }
				//保存后调用AcceptChange
				list.AcceptChange();
				return 1;
			});
		}
		#endregion


		#region GetAll
		public EntityList<YBMTApplymedDetailData> GetAll()
		{
            // The shorter GetAll overloads all end at the three-argument form, with null standing
            // for an unspecified argument.
            return GetAll(null, null, null);
		}

        public EntityList<YBMTApplymedDetailData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// isOrderBy chooses which slot context fills: true passes it as orderBy and false passes
		/// it as sqlText. For example, GetAll(true, "x") calls GetAll("x", null, null), while
		/// GetAll(false, "x") calls GetAll(null, "x", null).
		/// </summary>
		public EntityList<YBMTApplymedDetailData> GetAll(bool isOrderBy, string context)
		{
			return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
		}

        public EntityList<YBMTApplymedDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

		public EntityList<YBMTApplymedDetailData> GetAll(string orderBy, string sqlText)
		{
            return GetAll(orderBy, sqlText, null);
		}

        public EntityList<YBMTApplymedDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path with no transaction: orderBy and sqlText go to dao.GetAll unchanged, and
            // the finally closes the connection after the result is produced.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplymedDetailDAO dao = new YBMTApplymedDetailDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }				
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
			finally
			{
                data.Close();
            }
        }
		#endregion

		#region Get
		public EntityList<YBMTApplymedDetailData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}

        public EntityList<YBMTApplymedDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// Routes context the same way as GetAll(bool, string), with whereClause passed along in
		/// every case.
		/// </summary>
		public EntityList<YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context)
		{
			return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
		}

        public EntityList<YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }

		public EntityList<YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText)
		{
            return Get(whereClause, orderBy, sqlText, null);
		}

        public EntityList<YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText are all passed to dao.Get unchanged, under a
            // connection opened without a transaction.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplymedDetailDAO dao = new YBMTApplymedDetailDAO(data);
			    return dao.Get(whereClause, orderBy, sqlText);
            }				
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
			finally
			{
                data.Close();
            }
        }
		#endregion

		#region GetByPrimaryKey
		public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno)
		{
            return GetByPrimaryKey(mtapplymeddetailno, null, null);
		}

        public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtapplymeddetailno, null, otherConnectionStringIndex);
        }

		public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText)
		{
            return GetByPrimaryKey(mtapplymeddetailno, sqlText, null);
		}

        public YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText, int? otherConnectionStringIndex)
        {
            // sqlText is forwarded with the key, and the DAO decides what is returned when no row
            // matches.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplymedDetailDAO dao = new YBMTApplymedDetailDAO(data);
			    return dao.GetByPrimaryKey(mtapplymeddetailno,sqlText);
            }				
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
			finally
			{
                data.Close();
            }
        }
		#endregion
  		
	}
}
