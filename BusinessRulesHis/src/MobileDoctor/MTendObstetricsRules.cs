/*
 * Business rules for MTendObstetricsData entities. Every operation takes an IDataAccess from the
 * base class, chosen by an optional connection-string index where null selects the default. Each
 * one builds an MTendObstetricsDAO on that data access and closes it in a finally block. All
 * writes go through the private Common helper, which runs a lambda inside one SingleTransaction so
 * that a whole batch commits or rolls back together. Save picks insert, update or delete from each
 * entity's EditState. Insert, update and save call AcceptChange on the entity or list once their
 * writes succeed. Reads use no transaction, and every caught exception is rethrown as a
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;
using EntityDAO.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
namespace BusinessRules.His.MobileDoctor
{
	///<summary>
	///业务规则逻辑
	///</summary>
	public class MTendObstetricsRules : BusinessRulesBase, IMTendObstetricsRules
	{
		#region 公共事务处理
		/// <summary>
		/// 在事务中执行数据操作
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他数据库索引，若为空则调用默认</param>
		/// <param name="func">数据操作</param>
		/// <returns>数据操作的返回值</returns>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MTendObstetricsDAO, int> func)
		{
			// Every write overload that lacks an index passes null, and that null reaches this
			// base-class call unchanged.
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			// One transaction covers everything the lambda does, so all DAO calls in a batch share
			// it.
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
				MTendObstetricsDAO dao = new MTendObstetricsDAO(data);
				// The lambda receives the open data access and the DAO bound to it. Its return
				// value reaches the caller only after Commit succeeds.
				int retVal = func(data, dao);
				trans.Commit();
				return retVal;
			}
			catch (Exception ex)
			{
				// Failures from the lambda or from Commit both land here. They are rolled back and
				// rewrapped, so callers see LogonException and not the DAO's own exception type.
				trans.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				// Closing in finally covers the success, failure and return paths alike. Open and
				// Begin above sit outside the try.
				data.Close();
			}
		}
		#endregion

		#region 插入

		/// <summary>
		/// 密封类提供将单实体插入到数据库中的方法。
		/// </summary>
		/// <param name="entity">MTendObstetrics</param>
		/// <returns>数据库中受影响的行数</returns>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 增加单条记录
		public int Insert(MTendObstetricsData entity)
		{
			// Overloads without an index forward null to pick the default connection; the same
			// pattern repeats for every write and read below.
			return Insert(entity, null);
		}
		public int Insert(MTendObstetricsData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// The affected-row count from the DAO is what this overload returns.
				int retVal = dao.Insert(entity);
				// AcceptChange runs inside the lambda, before Common commits, and is skipped if
				// the DAO insert throws.
				entity.AcceptChange();
				return retVal;
			});
		}
		#endregion

		/// <summary>
		/// 密封将多个实体插入到实体所继承的数据表中的方法。
		/// </summary>
		/// <param name="list">EntityList</param>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 增加多条记录
		public void Insert(EntityList<MTendObstetricsData> list)
		{
			this.Insert(list, null);
		}

		public void Insert(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (var entity in list)
				{
					// All inserts share one transaction. If the third of five entities fails, the
					// first two are rolled back as well.
					dao.Insert(entity);
				}
				// The list is accepted once, only after every entity in it was inserted.
				list.AcceptChange();
				// The constant 1 is returned to Common, not a row count; this overload is void
				// anyway.
				return 1;
			});
		}
		#endregion

		#endregion

		#region 更新
		/// <summary>
		/// 密封类提供将单实体更新到数据库中的方法。
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>数据库中受影响的行数</returns>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 更新单条记录
		public int Update(MTendObstetricsData entity)
		{
			return Update(entity, null);
		}
		public int Update(MTendObstetricsData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Returns the DAO's row count for this one entity, and acceptance follows only if
				// the update did not throw.
				int retVal = dao.Update(entity);
				entity.AcceptChange();

				return retVal;
			});
		}
		#endregion

		/// <summary>
		/// 密封将多个实体更新到实体所继承的数据表中的方法。
		/// </summary>
		/// <param name="list"></param>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 更新多条记录
		public void Update(EntityList<MTendObstetricsData> list)
		{
			this.Update(list, null);
		}
		public void Update(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (var entity in list)
				{
					// Per-entity row counts are discarded; any throw rolls back every update in
					// the batch.
					dao.Update(entity);
				}
				list.AcceptChange();

				return 1;
			});
		}
		#endregion
		#endregion

		#region 删除

		#region 根据主键删除一条记录
		public int Delete(String tendid)
		{
			return Delete(tendid, null);
		}
		public int Delete(String tendid, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Deletes by key alone, so no entity object is involved and nothing is accepted.
				return dao.Delete(tendid);
			});
		}
		#endregion
		#region 根据实体简写删除数据库中的数据
		/// <summary>
		/// 密封类提供将单实体从数据库中删除的方法。
		/// </summary>
		/// <param name="entity">MTendObstetricsData</param>
		/// <returns>数据库中受影响的行数</returns>
		/// <exception cref="System.Exception">数据操作异常</exception>
		public int Delete(MTendObstetricsData entity)
		{
			// Only Tendid is used. A null entity throws NullReferenceException here, before any
			// connection is opened.
			return this.Delete(entity.Tendid);
		}
		public int Delete(MTendObstetricsData entity, int? otherConnectionStringIndex)
		{
			// Same as above, but with the caller's connection index passed through.
			return this.Delete(entity.Tendid, otherConnectionStringIndex);
		}

		#endregion
		#region 根据实体集合简写删除数据库中的数据
		/// <summary>
		/// 密封将多个实体删除到数据表中的方法实现类
		/// </summary>
		/// <param name="list"></param>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 删除多条记录
		public void Delete(EntityList<MTendObstetricsData> list)
		{
			this.Delete(list, null);
		}

		public void Delete(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (var entity in list)
				{
					// Each entity is deleted by its Tendid in one shared transaction. Unlike the
					// insert and update batches, no AcceptChange is called on the list here.
					dao.Delete(entity.Tendid);
				}
				// A constant result; the row counts of the individual deletes are not summed.
				return 1;
			});
		}
		#endregion
		#endregion



		#endregion

		#region 保存方法

		/// <summary>
		/// 密封类提供将单实体保存到数据库中的方法。
		/// </summary>
		/// <param name="entity"></param>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 保存单条记录
		public void Save(MTendObstetricsData entity)
		{
			Save(entity, null);
		}
		public void Save(MTendObstetricsData entity, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Modified goes to Update, Added to Insert, and Deleted to Delete by Tendid; the
				// DAO's row count is dropped.
				switch (entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Tendid);
						break;
					default:
						// Any other EditState returns at once: nothing is written, AcceptChange is
						// skipped, and Common still commits the empty transaction.
						return 1;
				}

				// Reached only after one of the three writes succeeded.
				entity.AcceptChange();

				return 1;
			});
		}
		#endregion

		/// <summary>
		/// 密封将多个实体保存到实体所继承的数据表中的方法。
		/// </summary>
		/// <param name="list">EntityList</param>
		/// <exception cref="System.Exception">数据操作异常</exception>
		#region 保存多条记录
		public void Save(EntityList<MTendObstetricsData> list)
		{
			Save(list, null);
		}
		public void Save(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{

				// Entities are written in list order, each according to its EditState. An entity
				// in any other state is skipped without error.
				foreach (MTendObstetricsData entity in list)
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
							dao.Delete(entity.Tendid);
							break;
					}
				}

				// DeleteList, when not null, supplies further entities to delete by Tendid after
				// the list's own entities, inside the same transaction.
				if (list.DeleteList != null)
				{
					foreach (MTendObstetricsData entity in list.DeleteList)
					{


						dao.Delete(entity.Tendid);

					}
				}

				// AcceptChange is reached only if both loops finish. A throw anywhere rolls back
				// every write and leaves the list unaccepted.
				list.AcceptChange();

				return 1;
			});
		}
		#endregion

		#endregion

		#region 获取数据
		#region 获取所有数据
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll()
		{
			// No order-by, no SQL text, default connection.
			return this.GetAll(null, null, null);
		}
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他数据库索引，若为空则调用默认</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll(int? otherConnectionStringIndex)
		{
			return this.GetAll(null, null, otherConnectionStringIndex);
		}
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <param name="isOrderBy">order by 是否在where条件后</param>
		/// <param name="context">order by 或者where条件后的查询</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll(Boolean isOrderBy, String context)
		{
			// The bool only routes context: true puts it in the order-by slot, false in the
			// SQL-text slot. GetAll(true, "X") becomes GetAll("X", null, null), and GetAll(false,
			// "X") becomes GetAll(null, "X", null).
			if (isOrderBy)
			{
				return this.GetAll(context, null, null);
			}
			else
			{
				return this.GetAll(null, context, null);
			}
		}
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <param name="isOrderBy">order by 是否在where条件后</param>
		/// <param name="context">order by 或者where条件后的查询</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			// Same routing as the two-argument form, with the connection index passed through.
			if (isOrderBy)
			{
				return this.GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return this.GetAll(null, context, otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <param name="orderBy">Order by略</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll(String orderBy, String sqlText)
		{
			return this.GetAll(orderBy, sqlText, null);
		}
		/// <summary>
		/// 密封类提供查询全部数据方法的实现。
		/// </summary>
		/// <param name="orderBy">Order by</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			// Reads open a connection without a transaction; orderBy and sqlText go to the DAO
			// unchanged.
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MTendObstetricsDAO dao = new MTendObstetricsDAO(data);
				// The list is returned from inside try, but the finally closes the connection
				// before the caller gets it.
				return dao.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

		#region 获取满足条件的数据
		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause)
		{
			// Null order-by, null SQL text and null index fill the four-argument form.
			return this.Get(whereClause, null, null, null);
		}
		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <param name="otherConnectionStringIndex">其他数据库索引，若为空则调用默认</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause, int? otherConnectionStringIndex)
		{
			return this.Get(whereClause, null, null, otherConnectionStringIndex);
		}
		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <param name="isOrderBy">order by 是否在where条件后</param>
		/// <param name="context">order by 或者where条件后的查询</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause, Boolean isOrderBy, String context)
		{
			// Same routing as GetAll: Get("A", true, "B") becomes Get("A", "B", null, null), and
			// Get("A", false, "B") becomes Get("A", null, "B", null).
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null, null);
			}
			else
			{
				return this.Get(whereClause, null, context, null);
			}
		}

		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <param name="isOrderBy">order by 是否在where条件后</param>
		/// <param name="context">order by 或者where条件后的查询</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return this.Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <param name="orderBy">Order by</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause, String orderBy, String sqlText)
		{
			return this.Get(whereClause, orderBy, sqlText, null);
		}
		/// <summary>
		/// 密封类提供查询符合条件数据方法的实现。
		/// </summary>
		/// <param name="whereClause">数据查询的where子句</param>
		/// <param name="orderBy">Order by</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns>EntityList</returns>
		/// <exception cref="System.Exception">Exception</exception>
		public EntityList<MTendObstetricsData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MTendObstetricsDAO dao = new MTendObstetricsDAO(data);
				// whereClause, orderBy and sqlText reach the DAO exactly as given.
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
		#region 主键获取数据
		/// <summary>
		/// 主键获取数据
		/// </summary>
		/// <param name="tendid"> 主键</param>
		/// <returns></returns>
		public MTendObstetricsData GetByPrimaryKey(String tendid)
		{
			// A caller who writes a literal null as the second argument must cast it, because both
			// the string overload and the int? overload accept null.
			return this.GetByPrimaryKey(tendid, null, null);
		}

		/// <summary>
		/// 主键获取数据
		/// </summary>
		/// <param name="tendid">主键</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns></returns>
		public MTendObstetricsData GetByPrimaryKey(String tendid, int? otherConnectionStringIndex)
		{
			return this.GetByPrimaryKey(tendid, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 主键获取数据
		/// </summary>
		/// <param name="tendid">主键</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <returns></returns>
		public MTendObstetricsData GetByPrimaryKey(String tendid, string sqlText)
		{
			return this.GetByPrimaryKey(tendid, sqlText, null);
		}

		/// <summary>
		/// 主键获取数据
		/// </summary>
		/// <param name="tendid">主键</param>
		/// <param name="sqlText">SQL语句替换标记的传入参数值</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex</param>
		/// <returns></returns>
		public MTendObstetricsData GetByPrimaryKey(String tendid, string sqlText, int? otherConnectionStringIndex)
		{

			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MTendObstetricsDAO dao = new MTendObstetricsDAO(data);
				// Whatever the DAO yields, including when no row matches, is returned as is.
				return dao.GetByPrimaryKey(tendid, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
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
