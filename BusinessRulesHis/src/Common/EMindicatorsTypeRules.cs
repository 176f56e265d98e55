/*
 * Business rules for indicator type entities, built on BusinessRulesBase and implementing
 * IEMindicatorsTypeRules. Every write overload goes through the private Common helper. Common
 * picks a data access object by an optional connection string index, opens it, starts a
 * SingleTransaction, runs the supplied lambda against a new EMindicatorsTypeDAO, and then commits
 * or rolls back. The read overloads (GetAll, Get, GetByPrimaryKey) skip the transaction and just
 * open, query and close. Overloads without an index pass null, and the overloads that take a bool
 * and a context string send that string either to orderBy or to sqlText. Insert, Update and Save
 * call AcceptChange on the entity or list after their DAO calls succeed.
 */
using System;
using System.Data;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;


namespace BusinessRules.His.Common
{
	public class EMindicatorsTypeRules: BusinessRulesBase, IEMindicatorsTypeRules
	{
		/// <summary>
		/// 通用执行方法，在事务中执行传入的操作
		/// </summary>
		/// <param name="otherConnectionStringIndex">连接字符串索引号</param>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EMindicatorsTypeDAO, int> func)
		{
			// A null index is passed straight to the base class, which decides the connection.
			// Open and Begin come before the try, so a failure there is not wrapped, rolled back
			// or closed.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
				data.Open();
				SingleTransaction tran = new SingleTransaction(data);
				tran.Begin();
				try
				{
					EMindicatorsTypeDAO dao = new EMindicatorsTypeDAO(data);
					//执行
					int ret = func(data, dao);

					// Commit happens only after the lambda returns. The lambda's int becomes
					// Common's result, so the list lambdas that return 1 signal nothing beyond
					// completion.
					tran.Commit();
					return ret;
				}
				catch (Exception ex)
				{
					// An exception from anywhere in the lambda, including from AcceptChange, rolls
					// back the DAO calls made through this transaction before being rewrapped as
					// LogonException.
					tran.Rollback();
					throw new LogonException(ex.Message, ex);
				}
				finally
				{
					// Closes the connection after Commit or Rollback alike.
					data.Close();
				}
		}

		#region Insert

		/// <summary>
		/// 新增
		/// </summary>
		public int Insert(EMindicatorsTypeData entity)
		{
			// Passes null as the connection string index.
			return Insert(entity, null);
		}

		/// <summary>
		/// 新增
		/// </summary>
		public int Insert(EMindicatorsTypeData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao)=> 
			{
				//默认插入
				int i = dao.Insert(entity);
				// AcceptChange runs inside the transaction after the insert, so if it throws, the
				// insert is rolled back as well.
				entity.AcceptChange();
				return i;
			});
		}

		/// <summary>
		/// 新增
		/// </summary>
		public void Insert(EntityList<EMindicatorsTypeData> list)
		{
			Insert(list, null);
		}

		/// <summary>
		/// 新增
		/// </summary>
		public void Insert(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex)
		{
			// Entities are inserted one at a time in one transaction. If the third insert fails,
			// the first two are rolled back too. An empty list inserts nothing but still commits.
			Common(otherConnectionStringIndex, (data, dao)=> 
			{
				//默认插入
				foreach (EMindicatorsTypeData entity in list)
				{
					dao.Insert(entity);
				}
				// AcceptChange is called once on the list, after every insert has succeeded.
				list.AcceptChange();
				return 1;
			});
		}

		#endregion

		#region Update

		/// <summary>
		/// 修改
		/// </summary>
		public int Update(EMindicatorsTypeData entity)
		{
			return Update(entity, null);
		}

		/// <summary>
		/// 修改
		/// </summary>
		public int Update(EMindicatorsTypeData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao)=> 
			{
				//默认修改
				int i = dao.Update(entity);
				// Runs after the update and inside the transaction, so a failure here also undoes
				// the update.
				entity.AcceptChange();
				return i;
			});
		}

		/// <summary>
		/// 修改
		/// </summary>
		public void Update(EntityList<EMindicatorsTypeData> list)
		{
			Update(list, null);
		}

		/// <summary>
		/// 修改
		/// </summary>
		public void Update(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex)
		{
			// All updates share one transaction, so a failure on any entity rolls back the earlier
			// ones.
			Common(otherConnectionStringIndex, (data, dao)=> 
			{
				foreach (EMindicatorsTypeData entity in list)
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
		/// <param name="id">主键</param>
		public int Delete(string id)
		{
			// Passes null as the connection string index.
			return Delete(id, null);
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">主键</param>
		public int Delete(string id, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao)=> 
			{
				return dao.Delete(id);
			});
		}

		/// <summary>
		/// 删除
		/// </summary>
		public int Delete(EMindicatorsTypeData entity)
		{
			// Only IndicatorsTypeId is used, and this overload always goes through the null
			// connection index.
			return Delete(entity.IndicatorsTypeId);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public int Delete(EMindicatorsTypeData entity, int? otherConnectionStringIndex)	
		{
			// Same as above, but it forwards the caller's connection string index.
			int i = Delete(entity.IndicatorsTypeId, otherConnectionStringIndex);
			return i;
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(EntityList<EMindicatorsTypeData> list)		
		{
			Delete(list, null);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex)	
		{
			// Each entity is deleted by IndicatorsTypeId within one transaction. Unlike Insert and
			// Update, this path never calls AcceptChange on the list.
			Common(otherConnectionStringIndex, (data, dao)=> 
			{
				foreach (EMindicatorsTypeData entity in list)
				{
					dao.Delete(entity.IndicatorsTypeId);
				}
				return 1;
			});
		}

		#endregion

		#region Save

		/// <summary>
		/// 保存
		/// </summary>
		public void Save(EMindicatorsTypeData entity)
		{
			Save(entity, null);
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Save(EMindicatorsTypeData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao)=> 
			{
				// EditState selects the DAO call: Modified leads to Update, Added to Insert, and
				// Deleted to Delete by key.
				switch (entity.EditState)
				{
					case EntityState.Modified: 
							dao.Update(entity);
							break;
					case EntityState.Added:
							dao.Insert(entity);
							break;
					case EntityState.Deleted:
							dao.Delete(entity.IndicatorsTypeId);
							break;
					// Any other state returns at once: nothing is written, AcceptChange is
					// skipped, and the empty transaction still commits.
					default: return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Save(EntityList<EMindicatorsTypeData> list)
		{
			Save(list, null);
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Save(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao)=> 
			{
				foreach (EMindicatorsTypeData entity in list)
				{
					// Each entity is dispatched on its own EditState, and all the calls share the
					// one transaction.
					switch (entity.EditState)
					{
						case EntityState.Modified: 
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.IndicatorsTypeId);
							break;
						// Other states skip to the next entity; AcceptChange is still called on
						// the whole list at the end.
						default: continue;
					}
				}
				//处理实体列表中已经删除的数据项，并执行相应的数据库删除命令
				if (list.DeleteList != null)
					foreach (EMindicatorsTypeData entity in list.DeleteList)
					{
						// Entities held in DeleteList are deleted by key after the main pass, and
						// a null DeleteList skips this step. An entity that is also in the main
						// list in the Deleted state gets a second delete call.
						dao.Delete(entity.IndicatorsTypeId);
					}
				// Reached only after the main pass and the DeleteList pass both finish without an
				// exception.
				list.AcceptChange();
				return 1;
			});
		}

		#endregion

		#region GetAll

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll()
		{
			// Passes all nulls: no order, no custom SQL text, and the null connection index.
			return GetAll(null, null, null);
		}

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(bool isOrderBy, string context)
		{
			// When isOrderBy is true, context becomes orderBy; otherwise it becomes sqlText. For
			// example, (true, "X") calls GetAll("X", null, null), and (false, "X") calls
			// GetAll(null, "X", null).
			if (isOrderBy)
				return GetAll(context, null, null);
			else
				return GetAll(null, context, null);
		}

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return GetAll(context, null, otherConnectionStringIndex);
			else
				return GetAll(null, context, otherConnectionStringIndex);
		}

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// 获取所有数据
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Reads skip the transaction; the connection is opened, queried once and closed in
			// finally.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
				data.Open();
				try
				{
					EMindicatorsTypeDAO dao = new EMindicatorsTypeDAO(data);
					// orderBy and sqlText reach the DAO untouched; how they shape the query is
					// decided there.
					return dao.GetAll(orderBy, sqlText);
				}
				catch (Exception ex)
				{
					throw new LogonException(ex.Message,ex);
				}
				finally
				{
					data.Close(); 
				}
		}

		#endregion

		#region Get
		
		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause)
		{
			// whereClause is always passed through; orderBy, sqlText and the index are null.
			return Get(whereClause, null, null, null);
		}

		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same routing as GetAll: with isOrderBy true, context is the ordering; otherwise it
			// is the SQL text. whereClause is kept in both cases.
			if (isOrderBy)
				return Get(whereClause, context, null, null);
			else
				return Get(whereClause, null, context, null);
		}

		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return Get(whereClause, context, null, otherConnectionStringIndex);
			else
				return Get(whereClause, null, context, otherConnectionStringIndex);
		}

		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// 获取满足条件的记录
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// The same no-transaction read pattern as GetAll, with whereClause also passed
			// unchanged to the DAO.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
				data.Open();
				try
				{
					EMindicatorsTypeDAO dao = new EMindicatorsTypeDAO(data);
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
		/// 通过主键获取数据
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id)
		{
			// Passes a null sqlText and a null connection index.
			return GetByPrimaryKey(id, null, null);
		}

		/// <summary>
		/// 通过主键获取数据
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(id, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 通过主键获取数据
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id, string sqlText)
		{
			return GetByPrimaryKey(id, sqlText, null);
		}

		/// <summary>
		/// 通过主键获取数据
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
		{
			// Single-entity read; an exception from the DAO comes back wrapped as LogonException,
			// and the connection is closed either way.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
				data.Open();
				try
				{
					EMindicatorsTypeDAO dao = new EMindicatorsTypeDAO(data);
					// The id and the optional sqlText go to the DAO unchanged; what comes back
					// when no row matches is decided by the DAO.
					return dao.GetByPrimaryKey(id, sqlText);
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
	}
}
