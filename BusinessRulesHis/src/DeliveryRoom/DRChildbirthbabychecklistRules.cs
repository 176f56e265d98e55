/*
 * Provides the write and read operations for childbirth baby checklist records, keyed by Checkid,
 * through DRChildbirthbabychecklistDAO. Each overload without an index passes null, and
 * GetDataAccessByConnectionStringIndex uses that value to choose the data access. Every write goes
 * through Common, which wraps the DAO calls in one SingleTransaction and closes the connection
 * afterwards. Reads open and close a connection without a transaction. Every method except
 * GetDataTable rethrows any exception as a LogonException that carries the original message and
 * the original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;
using EntityDAO.His.DeliveryRoom;

namespace BusinessRules.His.DeliveryRoom
{
	public class DRChildbirthbabychecklistRules : BusinessRulesBase,IBusinessRules.His.DeliveryRoom.IDRChildbirthbabychecklistRules
	{
		/// <summary>
		/// Opens the connection, begins a transaction and passes a new DAO on that connection to
		/// func. It commits only if func returns normally. Any exception from func or from Commit
		/// rolls back and is rethrown wrapped. The finally block closes the connection in every
		/// case. The int returned is whatever func returns.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DRChildbirthbabychecklistDAO, int> func)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
				DRChildbirthbabychecklistDAO dao = new DRChildbirthbabychecklistDAO(data);

				int ret = func(data, dao);

				tran.Commit();

				return ret;
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		#region Insert

		public int Insert(DRChildbirthbabychecklistData entity)
		{
			return this.Insert(entity, null);
		}
		public int Insert(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				int ret = dao.Insert(entity);
				// AcceptChange is reached only after dao.Insert returns and runs before Common
				// commits. If the insert throws, the entity keeps its current edit state.
				entity.AcceptChange();
				return ret;
			});
		}
		public void Insert(EntityList<DRChildbirthbabychecklistData> list)
		{
			this.Insert(list, null);
		}
		public void Insert(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
		{
			// All rows in the list share one transaction, so a failure on the third of five
			// entities also rolls back the first two. The result 1 does not depend on how many
			// rows were inserted, and an empty list still returns 1.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (DRChildbirthbabychecklistData entity in list)
				{
					dao.Insert(entity);
				}
				list.AcceptChange();
				return 1;
			});
		}

		#endregion
		#region Update

		public int Update(DRChildbirthbabychecklistData entity)
		{
			return this.Update(entity, null);
		}
		public int Update(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				int ret = dao.Update(entity);
				entity.AcceptChange();

				return ret;
			});
		}
		public void Update(EntityList<DRChildbirthbabychecklistData> list)
		{
			this.Update(list, null);
		}
		/// <summary>
		/// Uses the same single-transaction pattern as the list insert, with AcceptChange called on
		/// the whole list only after every update has succeeded.
		/// </summary>
		public void Update(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (DRChildbirthbabychecklistData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();

				return 1;
			});
		}

		#endregion
		#region Delete

		public int Delete(string checkid)
		{
			return this.Delete(checkid, null);
		}
		/// <summary>
		/// Returns the DAO's result for the key unchanged. Neither the key nor that result is
		/// checked here.
		/// </summary>
		public int Delete(string checkid, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				return dao.Delete(checkid);
			});
		}

		/// <summary>
		/// Passes null as the index, so the entity overload always deletes through the default
		/// connection.
		/// </summary>
		public int Delete(DRChildbirthbabychecklistData entity)
		{
			return this.Delete(entity.Checkid);
		}
		public int Delete(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
		{
			int ret = this.Delete(entity.Checkid, otherConnectionStringIndex);
			return ret;
		}
		public void Delete(EntityList<DRChildbirthbabychecklistData> list)
		{
			this.Delete(list, null);
		}
		/// <summary>
		/// Unlike the list insert and list update, this loop never calls AcceptChange on the list.
		/// </summary>
		public void Delete(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (DRChildbirthbabychecklistData entity in list)
				{
					dao.Delete(entity.Checkid);
				}
				return 1;
			});
		}

		#endregion
		#region Save

		public void Save(DRChildbirthbabychecklistData entity)
		{
			this.Save(entity, null);
		}
		public void Save(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// The entity's EditState decides which DAO call runs. For example, Added leads to
				// Insert and Deleted leads to Delete by Checkid. UnChanged, or any state not
				// listed, returns 1 at once without touching the database or calling AcceptChange.
				switch (entity.EditState)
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
						dao.Delete(entity.Checkid);
						break;
					default:
						return 1;
				}
				entity.AcceptChange();

				return 1;
			});
		}
		public void Save(EntityList<DRChildbirthbabychecklistData> list)
		{
			this.Save(list, null);
		}
		public void Save(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (DRChildbirthbabychecklistData entity in list)
				{
					// States not handled by a case are skipped, so the entity is not written.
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
							dao.Delete(entity.Checkid);
							break;
					}
				}

				// DeleteList is processed after the main loop and may be null. Each entry in it is
				// deleted by Checkid in the same transaction, so a failed delete also undoes the
				// inserts and updates made above.
				if (list.DeleteList != null)
				{
					foreach (DRChildbirthbabychecklistData entity in list.DeleteList)
					{
						dao.Delete(entity.Checkid);
					}
				}

				list.AcceptChange();

				return 1;
			});
		}

		#endregion

		#region Fill

		public EntityList<DRChildbirthbabychecklistData> GetAll()
		{
			return GetAll((string)null, null, null);
		}
		public EntityList<DRChildbirthbabychecklistData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll((string)null, null, otherConnectionStringIndex);
		}
		/// <summary>
		/// isOrderBy decides where context goes. GetAll(true, "x") passes "x" as orderBy, while
		/// GetAll(false, "x") passes it as sqlText, and the other argument is null in both cases.
		/// </summary>
		public EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
				return GetAll(context, null, null);
			else
				return GetAll((string)null, context, null);
		}
		public EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return GetAll(context, null, otherConnectionStringIndex);
			else
				return GetAll((string)null, context, otherConnectionStringIndex);
		}
		public EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}
		/// <summary>
		/// Reads run without a transaction. The DAO's list is returned as is, and the connection is
		/// closed in finally even when the call throws.
		/// </summary>
		public EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				DRChildbirthbabychecklistDAO dao = new DRChildbirthbabychecklistDAO(data);
				return dao.GetAll(orderBy, sqlText);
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
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}
		/// <summary>
		/// Uses the same rule as GetAll: isOrderBy true puts context in orderBy, and false puts it
		/// in sqlText. whereClause is passed through unchanged.
		/// </summary>
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
				return Get(whereClause, context, null, null);
			else
				return Get(whereClause, (string)null, context, null);
		}
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return Get(whereClause, context, null, otherConnectionStringIndex);
			else
				return Get(whereClause, (string)null, context, otherConnectionStringIndex);
		}
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}
		/// <summary>
		/// whereClause, orderBy and sqlText go to dao.Get exactly as given, so any filtering or
		/// sorting is decided there.
		/// </summary>
		public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				DRChildbirthbabychecklistDAO dao = new DRChildbirthbabychecklistDAO(data);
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

		public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid)
		{
			return this.GetByPrimaryKey(checkid, null, null);
		}
		public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, int? otherConnectionStringIndex)
		{
			return this.GetByPrimaryKey(checkid, null, otherConnectionStringIndex);
		}
		public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText)
		{
			return this.GetByPrimaryKey(checkid, sqlText, null);
		}

		/// <summary>
		/// The result is whatever dao.GetByPrimaryKey returns for checkid. This method adds no
		/// handling of its own for a missing row.
		/// </summary>
		public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				DRChildbirthbabychecklistDAO dao = new DRChildbirthbabychecklistDAO(data);
				return dao.GetByPrimaryKey(checkid, sqlText);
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
		#region GetDataTable

		public DataTable GetDataTable(string where)
		{
			// Unlike the other methods, this one works through the inherited dataAccess member,
			// which CreateDataAccessByConnectionStringIndex(null) sets up beforehand. That means
			// it always uses the default connection and takes no index parameter.
			this.CreateDataAccessByConnectionStringIndex(null);

			this.dataAccess.Open();
			try
			{
				DRChildbirthbabychecklistDAO dao = new DRChildbirthbabychecklistDAO(this.dataAccess);
				return dao.GetDataTable(where);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				this.dataAccess.Close();
			}
		}

		#endregion
	}
}
