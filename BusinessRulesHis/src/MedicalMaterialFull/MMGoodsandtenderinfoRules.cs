/*
 * Provides transactional insert, update, delete, save and query operations for
 * MMGoodsandtenderinfoData entities, each on a connection chosen by an optional connection-string
 * index through GetDataAccessByConnectionStringIndex. Every write except the three-entity save
 * goes through the private Common helper, which opens the connection, begins a SingleTransaction,
 * runs a lambda against a fresh MMGoodsandtenderinfoDAO, commits and closes, rolling back and
 * rethrowing as LogonException on failure. Overloads without an index forward null for it, and
 * Save dispatches on each entity's EditState to an update, insert or delete. Reads open a
 * connection without a transaction and return the DAO's entity or EntityList.
 */
using System;

using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules;
using SystemFramework;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
	public class MMGoodsandtenderinfoRules : BusinessRulesBase, IMMGoodsandtenderinfoRules
	{
		/// <summary>
		/// The lambda receives both the open connection and a DAO built on it, and its int result
		/// is returned only after Commit succeeds.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MMGoodsandtenderinfoDAO, int> func)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
				MMGoodsandtenderinfoDAO dao = new MMGoodsandtenderinfoDAO(data);
				int funcResult = func(data, dao);
				tran.Commit();
				return funcResult;
			}
			catch (Exception ex)
			{
				tran.Rollback();
				// Rollback precedes the rethrow so a failed batch leaves none of its writes; the
				// original exception is kept as the inner exception.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		public int Insert(MMGoodsandtenderinfoData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int r = dao.Insert(entity);
				// AcceptChange is reached only if dao.Insert did not throw; r, the DAO's return
				// value, goes back unchanged through Common.
				entity.AcceptChange();
				return r;
			});
		}

		public void Insert(EntityList<MMGoodsandtenderinfoData> list)
		{
			Insert(list, null);
		}

		public void Insert(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// All entities share one transaction, so if any Insert throws, the entities
				// written before it are rolled back and list.AcceptChange is not reached.
				foreach (MMGoodsandtenderinfoData entity in list)
				{
					dao.Insert(entity);
				}
				list.AcceptChange();
				// The constant 1 only satisfies Common's int signature; this void overload
				// discards it.
				return 1;
			});
		}

		public int Update(MMGoodsandtenderinfoData entity)
		{
			return Update(entity, null);
		}

		public int Update(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int r = dao.Update(entity);
				entity.AcceptChange();
				return r;
			});
		}

		public void Update(EntityList<MMGoodsandtenderinfoData> list)
		{
			Update(list, null);
		}

		public void Update(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// As with the list Insert, every Update shares one DAO and one transaction, and
				// list.AcceptChange runs only after all of them succeed.
				foreach (MMGoodsandtenderinfoData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();
				return 1;
			});
		}

		public int Delete(string goodsid)
		{
			return Delete(goodsid, null);
		}

		public int Delete(string goodsid, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				return dao.Delete(goodsid);
			});
		}

		/// <summary>
		/// Forwards only the Goodsid with a null connection index; the entity itself is not passed
		/// to AcceptChange.
		/// </summary>
		public int Delete(MMGoodsandtenderinfoData entity)
		{
			return Delete(entity.Goodsid);
		}

		public int Delete(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
		{
			int r = Delete(entity.Goodsid, otherConnectionStringIndex);
			return r;
		}

		public void Delete(EntityList<MMGoodsandtenderinfoData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
		{
			// Deletes by each entity's Goodsid in one transaction; unlike the list Insert and
			// Update, no AcceptChange is called on the list.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (MMGoodsandtenderinfoData entity in list)
				{
					dao.Delete(entity.Goodsid);
				}
				return 1;
			});
		}

		public void Save(MMGoodsandtenderinfoData entity)
		{
			Save(entity, null);
		}

		public void Save(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Example: an entity in state Added is inserted and then passed to AcceptChange;
				// UnChanged and any other state return 1 at once, skipping both the DAO and
				// AcceptChange.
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
						// A Deleted entity is removed by its Goodsid alone, so only the key field
						// matters for this case.
						dao.Delete(entity.Goodsid);
						break;
					default:
						return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}

		public void Save(EntityList<MMGoodsandtenderinfoData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
		{
			// Entities are written in list order, then every entity in DeleteList is deleted by
			// Goodsid, all inside one transaction; list.AcceptChange follows only if every write
			// succeeded.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (MMGoodsandtenderinfoData entity in list)
				{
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
							dao.Delete(entity.Goodsid);
							break;
					}
				}
				// DeleteList may be null, in which case only the edit states of the entities in
				// the list drive the writes.
				if (list.DeleteList != null)
				{
					foreach (MMGoodsandtenderinfoData entity in list.DeleteList)
					{
						dao.Delete(entity.Goodsid);
					}
				}
				list.AcceptChange();
				return 1;
			});
		}
		
		/// <summary>
		/// Passes a null connection index to the four-argument save below.
		/// </summary>
		public void save(EntityData.His.MedicalMaterialFull.MMGoodsandtenderinfoData gatData
			,EntityData.His.MedicalMaterialFull.MMManufacturerData manData
            , EntityData.His.MedicalMaterialFull.MMSupplierData suppData)
        {
            save(gatData, manData, suppData, null);
        }

        /// <summary>
        /// This saves a tender record and updates its manufacturer and supplier. All three writes
        /// run in one transaction on the connection for the optional index, so a failure in any
        /// of them rolls back every write.
        /// </summary>
        public void save(EntityData.His.MedicalMaterialFull.MMGoodsandtenderinfoData gatData
			, EntityData.His.MedicalMaterialFull.MMManufacturerData manData
			, EntityData.His.MedicalMaterialFull.MMSupplierData suppData
			, int? otherConnectionStringIndex)
        {
			IDataAccess dataBase = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataBase.Open();
			SingleTransaction sTrans = new SingleTransaction(dataBase);

			sTrans.Begin();

			try
			{

				MMGoodsandtenderinfoDAO dao = new MMGoodsandtenderinfoDAO(dataBase);
				// gatWritten is cleared only in the default case, so a tender record whose state
				// matched none of the three write cases is not passed to AcceptChange.
				bool gatWritten = true;
				switch (gatData.EditState)
				{
					case EntityState.Modified:
						dao.Update(gatData);
						break;
					case EntityState.Added:
						dao.Insert(gatData);
						break;
					case EntityState.Deleted:
						dao.Delete(gatData.Goodsid);
						break;
					default:
						gatWritten = false;
						break;
				}

				MMManufacturerDAO mfacturerDao = new MMManufacturerDAO(dataBase);
				// The manufacturer and supplier are updated whatever their edit state, after the
				// tender record's write and on the same connection and transaction.
				mfacturerDao.Update(manData);

				MMSupplierDAO supplierDao = new MMSupplierDAO(dataBase);
				supplierDao.Update(suppData);

				// The AcceptChange calls come after Commit, so if any write or the commit throws,
				// none of the three entities is passed to AcceptChange.
				sTrans.Commit();
				if (gatWritten)
				{
					gatData.AcceptChange();
				}
				manData.AcceptChange();
				suppData.AcceptChange();
			}
			catch (Exception ex)
			{
				sTrans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataBase.Close();
			}
		}

		public EntityList<MMGoodsandtenderinfoData> GetAll()
		{
			return GetAll((string)null, (string)null, null);
		}

		public EntityList<MMGoodsandtenderinfoData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll((string)null, (string)null, otherConnectionStringIndex);
		}

		/// <summary>
		/// isOrderBy chooses the slot context fills: GetAll(true, "x") calls GetAll("x", null,
		/// null) with context as orderBy, while GetAll(false, "x") calls GetAll(null, "x", null)
		/// with it as sqlText.
		/// </summary>
		public EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return GetAll(context, (string)null, (int?)null);
			}
			return GetAll((string)null, context, (int?)null);
		}

		public EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(context, (string)null, otherConnectionStringIndex);
			}
			return GetAll((string)null, context, otherConnectionStringIndex);
		}

		public EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// orderBy and sqlText go to dao.GetAll unchanged; how null values for them are handled is
		/// decided by the DAO.
		/// </summary>
		public EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MMGoodsandtenderinfoDAO dao = new MMGoodsandtenderinfoDAO(data);
				return dao.GetAll(orderBy,sqlText);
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

		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause)
		{
			return Get(whereClause, (string)null, (string)null, (int?)null);
		}

		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
		}

		/// <summary>
		/// Same slot choice as GetAll: with isOrderBy true, context becomes orderBy, otherwise
		/// sqlText; whereClause is passed through in both cases.
		/// </summary>
		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, (string)null, (int?)null);
			}
			return Get(whereClause, (string)null, context, (int?)null);
		}

		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, (string)null, otherConnectionStringIndex);
			}
			return Get(whereClause, (string)null, context, otherConnectionStringIndex);
		}

		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// whereClause, orderBy and sqlText are forwarded as given, without checks here, and the
		/// query runs without a transaction.
		/// </summary>
		public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MMGoodsandtenderinfoDAO dao = new MMGoodsandtenderinfoDAO(data);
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
		
		public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid)
		{
			return GetByPrimaryKey(goodsid, null, null);
		}

		public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(goodsid, null, otherConnectionStringIndex);
		}

		public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText)
		{
			return GetByPrimaryKey(goodsid, sqlText, null);
		}

		/// <summary>
		/// sqlText is null when reached through the shorter overloads; the entity returned by the
		/// DAO is handed back as is.
		/// </summary>
		public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MMGoodsandtenderinfoDAO dao = new MMGoodsandtenderinfoDAO(data);
				return dao.GetByPrimaryKey(goodsid,sqlText);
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
	}
}
