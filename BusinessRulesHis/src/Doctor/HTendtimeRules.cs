/*
 * Wraps HTendtimeDAO calls for single HTendtimeData entities and EntityList collections, passing
 * an optional connection string index to GetDataAccessByConnectionStringIndex. Writes go through
 * Common, which opens the connection, runs one lambda inside a SingleTransaction, commits or rolls
 * back, and closes the connection. Reads open and close a connection without a transaction. Every
 * overload without an index forwards null. Any failure inside the guarded block is rethrown as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.Doctor;
using Sylatro.Data;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;

namespace BusinessRules.His.Doctor {
	/// <summary>
	/// HTendtimeRules
	/// </summary>
	public class HTendtimeRules : BusinessRulesBase, IHTendtimeRules {
		/// <summary>
		/// Runs func with a fresh DAO inside one transaction and returns its result. Callers put
		/// all their writes in func, so a throw anywhere rolls back the whole batch. Open and Begin
		/// run before the try, so an exception from them is not wrapped.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, HTendtimeDAO, int> func) {
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try {
				HTendtimeDAO dao = new HTendtimeDAO(data);
				// func receives both the open data access and the DAO, but every lambda in this
				// class uses only the DAO.
				int result = func(data, dao);
				// Commit follows func, so nothing is committed until every write in the batch has
				// succeeded. If Commit itself throws, the catch still calls Rollback.
				trans.Commit();
				return result;
			} catch (Exception ex) {
				trans.Rollback();
				// Rethrown with ex as the inner exception, so callers see a LogonException for any
				// failure in DAO construction, func or Commit.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			} finally {
				// Runs on both success and failure, after Commit or Rollback.
				data.Close();
			}
		}

		#region Insert
		public int Insert(HTendtimeData entity) {
			return Insert(entity, null);
		}

		public int Insert(HTendtimeData entity, int? otherConnectionStringIndex) {
			return this.Common(otherConnectionStringIndex, (data, dao) => {
				// Overwrites any Tendtimeid the caller set. PadLeft only adds zeros and never
				// truncates: "42" becomes "000042", while "1234567" stays seven characters.
				entity.Tendtimeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("H_TENDTIME").PadLeft(6, '0');
				int effectedRow = dao.Insert(entity);
				// AcceptChange is skipped when dao.Insert throws, but the new Tendtimeid stays
				// assigned on the entity after the rollback.
				entity.AcceptChange();
				return effectedRow;
			});
		}

		public void Insert(EntityList<HTendtimeData> list) {
			Insert(list, null);
		}

		public void Insert(EntityList<HTendtimeData> list, int? otherConnectionStringIndex) {
			this.Common(otherConnectionStringIndex, (data, dao) => {
				foreach (HTendtimeData entity in list) {
					// Each entity gets its own GetMaxNo call, in list order. If a later insert
					// throws, the whole batch rolls back, yet earlier entities keep the ids
					// assigned here.
					entity.Tendtimeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("H_TENDTIME").PadLeft(6, '0');
					dao.Insert(entity);
				}
				list.AcceptChange();
				// The row counts from dao.Insert are discarded. 1 only satisfies Common's int
				// result, and the void caller ignores it.
				return 1;
			});
		}
		#endregion

		#region Update
		public int Update(HTendtimeData entity) {
			return Update(entity, null);
		}

		public int Update(HTendtimeData entity, int? otherConnectionStringIndex) {
			return this.Common(otherConnectionStringIndex, (data, dao) => {
				// Uses the entity's current Tendtimeid as it stands. Unlike Insert, no id is
				// generated.
				int effectedRow = dao.Update(entity);
				entity.AcceptChange();
				return effectedRow;
			});
		}

		public void Update(EntityList<HTendtimeData> list) {
			Update(list, null);
		}

		public void Update(EntityList<HTendtimeData> list, int? otherConnectionStringIndex) {
			this.Common(otherConnectionStringIndex, (data, dao) => {
				foreach (HTendtimeData entity in list) {
					dao.Update(entity);
				}
				// AcceptChange on the whole list runs once, only after every update has succeeded.
				list.AcceptChange();
				return 1;
			});
		}
		#endregion

		#region Delete
		public int Delete(string tendtimeid)
		{
			return Delete(tendtimeid, null);
		}

		public int Delete(string tendtimeid, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) => {
				// Even this single delete runs in its own transaction through Common and returns
				// the DAO's result.
				return dao.Delete(tendtimeid);
			});
		}

		public int Delete(HTendtimeData entity)
		{
			// Reads entity.Tendtimeid before any connection opens, so a null entity throws a
			// NullReferenceException outside Common and is not wrapped.
			return Delete(entity.Tendtimeid);
		}

		public int Delete(HTendtimeData entity, int? otherConnectionStringIndex)
		{
			var result = Delete(entity.Tendtimeid, otherConnectionStringIndex);
			return result;
		}

		public void Delete(EntityList<HTendtimeData> list) {
			Delete(list, null);
		}

		public void Delete(EntityList<HTendtimeData> list, int? otherConnectionStringIndex) {
			// Deletes by each entity's Tendtimeid in list order within one transaction. Unlike
			// Insert, Update and Save, no AcceptChange is called on the list.
			this.Common(otherConnectionStringIndex, (data, dao) => {
				foreach (HTendtimeData entity in list) {
					dao.Delete(entity.Tendtimeid);
				}
				return 1;
			});
		}
		#endregion

		#region Save
		public void Save(HTendtimeData entity) {
			Save(entity, null);
		}

		public void Save(HTendtimeData entity, int? otherConnectionStringIndex) {
			this.Common(otherConnectionStringIndex, (data, dao) => {
				// Added entities get a new id and are inserted, Modified entities are updated, and
				// Deleted entities are deleted by key.
				switch (entity.EditState) {
					case EntityState.Added:
						entity.Tendtimeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("H_TENDTIME").PadLeft(6, '0');
						dao.Insert(entity);
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Tendtimeid);
						break;
					default:
						// Any other EditState writes nothing and returns before AcceptChange, so
						// the entity is left as it was.
						return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}

		public void Save(EntityList<HTendtimeData> list) {
			Save(list, null);
		}

		public void Save(EntityList<HTendtimeData> list, int? otherConnectionStringIndex) {
			this.Common(otherConnectionStringIndex, (data, dao) => {
				foreach (HTendtimeData entity in list) {
					// Entities in any other state fall through the switch without a write.
					switch (entity.EditState) {
						case EntityState.Added:
							entity.Tendtimeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("H_TENDTIME").PadLeft(6, '0');
							dao.Insert(entity);
							break;
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Tendtimeid);
							break;
					}
				}
				// Entities in DeleteList are also deleted by Tendtimeid after the main loop. A
				// null DeleteList is skipped.
				if (list.DeleteList != null) {
					foreach (HTendtimeData entity in list.DeleteList) {
						dao.Delete(entity.Tendtimeid);
					}
				}
				// Runs only once every insert, update and delete in both passes has succeeded.
				// Otherwise Common rolls back and AcceptChange is never reached.
				list.AcceptChange();
				return 1;
			});
		}
		#endregion

		#region Select
		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll() {
			return GetAll(null, null, null);
		}

		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll(int? otherConnectionStringIndex) {
			return GetAll(null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll(bool isOrderBy, string context) {
			// Routes context to orderBy when isOrderBy is true and to sqlText otherwise, so
			// GetAll(true, "X") becomes GetAll("X", null, null).
			if (isOrderBy) {
				return GetAll(context, null, null);
			} else {
				return GetAll(null, context, null);
			}
		}

		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex) {
			if (isOrderBy) {
				return GetAll(context, null, otherConnectionStringIndex);
			} else {
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}

		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll(string orderBy, string sqlText) {
			return GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// 获得当前表所有记录
		/// </summary>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex) {
			// Reads open a connection without a transaction. The finally closes it even when
			// dao.GetAll throws.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try {
				HTendtimeDAO dao = new HTendtimeDAO(data);
				return dao.GetAll(orderBy, sqlText);
			} catch (Exception ex) {
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			} finally {
				data.Close();
			}
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause) {
			return Get(whereClause, null, null, null);
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause, int? otherConnectionStringIndex) {
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause, bool isOrderBy, string context) {
			// Same routing as GetAll: Get(w, false, "S") becomes Get(w, null, "S", null).
			if (isOrderBy) {
				return Get(whereClause, context, null, null);
			} else {
				return Get(whereClause, null, context, null);
			}
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex) {
			if (isOrderBy) {
				return Get(whereClause, context, null, otherConnectionStringIndex);
			} else {
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause, string orderBy, string sqlText) {
			return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// 按指定条件查找记录
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<HTendtimeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex) {
			// whereClause, orderBy and sqlText are handed to dao.Get unchanged, with no checks
			// here.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try {
				HTendtimeDAO dao = new HTendtimeDAO(data);
				return dao.Get(whereClause, orderBy, sqlText);
			} catch (Exception ex) {
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			} finally {
				data.Close();
			}
		}

		/// <summary>
		/// 通过指定的键值检索一行数据
		/// </summary>
		/// <param name="tendtimeid"></param>
		/// <returns></returns>
		public HTendtimeData GetByPrimaryKey(string tendtimeid)
		{
			return GetByPrimaryKey(tendtimeid,null,null);
		}

		public HTendtimeData GetByPrimaryKey(string tendtimeid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(tendtimeid, null, otherConnectionStringIndex);
		}

		public HTendtimeData GetByPrimaryKey(string tendtimeid, string sqlText)
		{
			return GetByPrimaryKey(tendtimeid, sqlText, null);
		}

		public HTendtimeData GetByPrimaryKey(string tendtimeid, string sqlText, int? otherConnectionStringIndex)
		{
			// Same open, read, wrap and close pattern as GetAll and Get. The result is whatever
			// dao.GetByPrimaryKey returns for the key.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				HTendtimeDAO dao = new HTendtimeDAO(data);
				return dao.GetByPrimaryKey(tendtimeid, sqlText);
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
	}
}
