/*
 * Provides insert, update, delete, save and query operations for TOfficeData entities. Each
 * operation can target another connection string, chosen by a nullable index that is passed to
 * GetDataAccessByConnectionStringIndex from the base class. The short overloads forward to one
 * full overload per operation, passing null for each missing argument. Every write goes through
 * Common, which runs a callback in a single transaction on a fresh connection, so a list operation
 * commits or rolls back as a whole. Queries open a connection without a transaction and close it
 * in finally. Failures inside the try blocks surface as LogonException wrapping the original
 * exception.
 */
namespace BusinessRules.His.EMRPAD
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using Sylatro.Data;
	using SystemFramework.NewCommon;
	using EntityDAO.His.EMRPAD;
	using EntityData.His.EMRPAD;
	using IBusinessRules.His.EMRPAD;
	
	public class TOfficeRules : BusinessRulesBase, ITOfficeRules
	{
		/// <summary>
		/// Opens the chosen connection, begins a SingleTransaction, gives the callback a new
		/// TOfficeDAO on that connection, commits, and returns the callback's result. On an
		/// exception it rolls back and rethrows as LogonException, and it closes the connection in
		/// finally. Callbacks that have no count to report return 1.
		/// </summary>
		private int Common(Nullable<int> otherConnectionStringIndex, Func<IDataAccess, TOfficeDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			
			SingleTransaction tran = new Sylatro.Data.SingleTransaction(data);
			tran.Begin();
			
			try
			{
				TOfficeDAO dao = new TOfficeDAO(data);
				int ret = func(data, dao);
				tran.Commit();
				return ret;
			}
			catch(System.Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		
		public int Insert(TOfficeData entity)
		{
			return Insert(entity, null);
		}
		
		public int Insert(TOfficeData entity, Nullable<int> otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int res = dao.Insert(entity);
				// AcceptChange runs only if the DAO insert returned without throwing, and it runs
				// before Common commits.
				entity.AcceptChange();
				return res;
			});
		}
		
		public void Insert(EntityList<TOfficeData> list)
		{
			Insert(list, null);
		}
		
		public void Insert(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(TOfficeData entity in list)
				{
					dao.Insert(entity);
				}
				// All entities are inserted in one transaction. If any insert throws, the earlier
				// inserts are rolled back and AcceptChange is not reached.
				list.AcceptChange();
				return 1;
			});
		}
		
		public int Update(TOfficeData entity)
		{
			return Update(entity, null);
		}
		
		public int Update(TOfficeData entity, Nullable<int> otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int res = dao.Update(entity);
				entity.AcceptChange();
				return res;
			});
		}
		
		public void Update(EntityList<TOfficeData> list)
		{
			Update(list, null);
		}
		
		public void Update(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(TOfficeData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();
				return 1;
			});
		}
		
		public int Delete(string officeid)
		{
			return Delete(officeid, null);
		}
		
		public int Delete(string officeid, Nullable<int> otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				return dao.Delete(officeid);
			});
		}
		
		public int Delete(TOfficeData entity)
		{
			return Delete(entity.Officeid);
		}
		
		public int Delete(TOfficeData entity, Nullable<int> otherConnectionStringIndex)
		{
			int res = Delete(entity.Officeid, otherConnectionStringIndex);
			
			return res;
		}
		
		public void Delete(EntityList<TOfficeData> list)
		{
			Delete(list, null);
		}
		
		public void Delete(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Entities are deleted by Officeid alone. Unlike the Insert and Update batches,
				// this batch does not call AcceptChange on the list.
				foreach(TOfficeData entity in list)
				{
					dao.Delete(entity.Officeid);
				}
				return 1;
			});
		}

		public void Save(TOfficeData entity)
		{
			Save(entity, null);
		}
		
		public void Save(TOfficeData entity, Nullable<int> otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Unchanged entities, and any state not listed, return at once without touching
				// the database or calling AcceptChange. The other three states map to update,
				// insert, and delete by Officeid.
				switch(entity.EditState)
				{
					case EntityState.UnChanged:
						return 1;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Officeid);
						break;
					default:
						return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}
		
		public void Save(EntityList<TOfficeData> list)
		{
			Save(list, null);
		}
		
		public void Save(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(TOfficeData entity in list)
				{
					switch(entity.EditState)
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
							dao.Delete(entity.Officeid);
							break;
					}
				}
				
				// Entities in DeleteList are deleted after the main list is processed, and a null
				// DeleteList is skipped. AcceptChange then runs on the whole list once every DAO
				// call has succeeded.
				if(list.DeleteList != null)
				{
					foreach(TOfficeData entity in list.DeleteList)
					{
						dao.Delete(entity.Officeid);
					}
				}
				
				list.AcceptChange();
				return 1;
			});
		}
		
		public EntityList<TOfficeData> GetAll()
		{
			// The null arguments cannot bind to the bool overload, so this call resolves to the
			// overload that takes orderBy and sqlText strings.
			return GetAll(null, null, null);
		}
		
		public EntityList<TOfficeData> GetAll(Nullable<int> otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}
		
		/// <summary>
		/// The flag decides where context goes: true sends it as orderBy and false as sqlText. For
		/// example, GetAll(true, x) becomes GetAll(x, null, null).
		/// </summary>
		public EntityList<TOfficeData> GetAll(bool isOrderBy, string context)
		{
			if(isOrderBy)
				return GetAll(context, null, null);
			else
				return GetAll(null, context, null);
		}
		
		public EntityList<TOfficeData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			if(isOrderBy)
				return GetAll(context, null, otherConnectionStringIndex);
			else
				return GetAll(null, context, otherConnectionStringIndex);
		}
		
		public EntityList<TOfficeData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}
		
		public EntityList<TOfficeData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TOfficeDAO dao = new TOfficeDAO(data);
				return dao.GetAll(orderBy, sqlText);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		
		public EntityList<TOfficeData> Get(string whereClause)
		{
			// Four nulls resolve to the overload taking orderBy and sqlText strings, because null
			// cannot convert to bool.
			return Get(whereClause, null, null, null);
		}
		
		public EntityList<TOfficeData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}
		
		public EntityList<TOfficeData> Get(string whereClause, bool isOrderBy, string context)
		{
			// As with GetAll, a true flag passes context as the sort order and a false flag passes
			// it as the SQL text.
			if(isOrderBy)
				return Get(whereClause, context, null, null);
			else
				return Get(whereClause, null, context, null);
		}
		
		public EntityList<TOfficeData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			if(isOrderBy)
				return Get(whereClause, context, null, otherConnectionStringIndex);
			else
				return Get(whereClause, null, context, otherConnectionStringIndex);
		}
		
		public EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}
		
		public EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TOfficeDAO dao = new TOfficeDAO(data);
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		
		public TOfficeData GetByPrimaryKey(string officeid)
		{
			return GetByPrimaryKey(officeid, null, null);
		}
		
		/// <summary>
		/// A call written as GetByPrimaryKey(id, null) matches both this overload and the sqlText
		/// overload, so the compiler rejects it. The null must be given a type.
		/// </summary>
		public TOfficeData GetByPrimaryKey(string officeid, Nullable<int> otherConnectionStringIndex)
		{
			return GetByPrimaryKey(officeid, null, otherConnectionStringIndex);
		}
		
		public TOfficeData GetByPrimaryKey(string officeid, string sqlText)
		{
			return GetByPrimaryKey(officeid, sqlText, null);
		}
		
		public TOfficeData GetByPrimaryKey(string officeid, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TOfficeDAO dao = new TOfficeDAO(data);
				return dao.GetByPrimaryKey(officeid, sqlText);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		
		/// <summary>
		/// Unlike the other queries, this one has no short overloads, so callers must pass the
		/// connection index themselves, or null.
		/// </summary>
		public EntityList<TOfficeData> GetClinicalOffice(string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TOfficeDAO dao = new TOfficeDAO(data);
				return dao.GetClinicalOffice(sqlText);
			}
			catch(System.Exception ex)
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
