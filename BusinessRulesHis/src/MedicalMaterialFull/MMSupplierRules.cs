/*
 * Supplier records are read and written through MMSupplierDAO, with each public call opening its
 * own connection from GetDataAccessByConnectionStringIndex and closing it before returning. Writes
 * go through Common, which runs a delegate with a fresh DAO inside one SingleTransaction, commits
 * on success and rolls back on any exception. Reads open a connection and call the DAO without a
 * transaction. Every overload without an index passes null for it, and errors from both paths are
 * rethrown as LogonException carrying the original message and the original exception as inner
 * exception.
 */
using System;



using IBusinessRules.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

using EntityDAO.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.MedicalMaterialFull
{
	/// <summary>
	/// Business rule object.
	/// </summary>
	public class MMSupplierRules : BusinessRulesBase, IMMSupplierRules
	{

		/// <summary>
		/// Shared write path: the delegate gets the opened data access object and a DAO built on
		/// it, and Common returns whatever the delegate returns, so single-entity callers get the
		/// DAO's result while list callers discard it.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MMSupplierDAO, int> func)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			// The connection is opened before SingleTransaction is built and begun on it.
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				// The DAO is built on the same data access object the transaction was begun on,
				// after Begin.
				MMSupplierDAO  dao = new MMSupplierDAO (data);

				var returnValue = func(data, dao);

				trans.Commit();

				return returnValue;
			}
			catch (Exception ex)
			{
				// Reached for any exception, including one thrown by Commit, so a failing Commit
				// is also rolled back before being rethrown as LogonException.
				trans.Rollback();
                throw new LogonException( ex.Message, ex );
			}
			finally
			{
				// Runs on both paths, after Commit or after Rollback and the rethrow.
				data.Close();
			}
		}

		#region MMSupplierData Insert
		public int Insert(MMSupplierData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(MMSupplierData entity, int? otherConnectionStringIndex)
		{
		    Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // AcceptChange is reached only if Insert did not throw, and it runs inside the
                // delegate, before Common commits.
                int returnValue = dao.Insert(entity);
				entity.AcceptChange();

				return returnValue;
            };

            return Common(otherConnectionStringIndex, func);
		}

		public void Insert(EntityList<MMSupplierData> list)
		{
			Insert(list, null);
		}

		public void Insert(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // All entities are inserted in one transaction, so an exception on any of them
                // rolls back the rows already inserted by this call.
                foreach (MMSupplierData entity in list)
				{
					dao.Insert(entity);
				}

				// Called once on the whole list after every insert has succeeded, not on each
				// entity.
				list.AcceptChange();

                // The constant only satisfies the delegate's int return type; this overload
                // ignores Common's result.
                return 1;
            };

            Common(otherConnectionStringIndex, func);
		}

		#endregion

		#region MMSupplierData Update
		public int Update(MMSupplierData entity)
		{
			return Update(entity, null);
		}

		public int Update(MMSupplierData entity, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // As with the single insert, AcceptChange follows a successful Update and comes
                // before the commit.
                int returnValue = dao.Update(entity);
				entity.AcceptChange();

				return returnValue;
            };

            return Common(otherConnectionStringIndex : otherConnectionStringIndex, func: func);
		}

		public void Update(EntityList<MMSupplierData> list)
		{
			Update(list, null);
		}

		public void Update(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // Updates share one transaction, so a failure on any entity rolls back the earlier
                // updates in this call.
                foreach (MMSupplierData entity in list)
				{
					dao.Update(entity);
				}

				list.AcceptChange();

                return 1;
            };

            Common(otherConnectionStringIndex: otherConnectionStringIndex, func: func);
		}
		#endregion

		#region MMSupplierData Delete
		public int Delete(string   supplierid)
		{
			return Delete(supplierid, null);
		}

		public int Delete(string   supplierid, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // No entity is involved, so nothing calls AcceptChange; the DAO's result is
                // returned through Common.
                return dao.Delete(supplierid);
            };

            return Common(otherConnectionStringIndex: otherConnectionStringIndex, func: func);
		}

		public int Delete(MMSupplierData entity)
		{
            // Only the key is used; this forwards to the string overload, which passes a null
            // index.
            return Delete(entity.Supplierid);
		}

		public int Delete(MMSupplierData entity, int? otherConnectionStringIndex)
		{
			int rtnValue = Delete(entity.Supplierid, otherConnectionStringIndex);

			return rtnValue;
		}

		public void Delete(EntityList<MMSupplierData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // Every entity is deleted by key regardless of its EditState, all in one
                // transaction, and AcceptChange is not called on the list.
                foreach (MMSupplierData entity in list)
				{
					dao.Delete(entity.Supplierid);
				}

                return 1;
            };

            Common(otherConnectionStringIndex: otherConnectionStringIndex, func: func);
		}



		#endregion



		#region MMSupplierData Save, SaveList
		public void Save(MMSupplierData entity)
		{
			Save(entity, null);
		}

		public void Save(MMSupplierData entity, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                // The entity's EditState picks the DAO call: Modified updates, Added inserts and
                // Deleted deletes by key, each followed by AcceptChange. Any other state returns 1
                // at once without touching the DAO or calling AcceptChange, and Common still
                // opens, begins and commits the transaction.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Supplierid);
                        break;
                    default:
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            };
            Common(otherConnectionStringIndex: otherConnectionStringIndex, func: func);
		}


		public void Save(EntityList<MMSupplierData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, MMSupplierDAO, int> func = (data, dao) =>
            {
                foreach (MMSupplierData entity in list)
                {
                    // Unlike the single-entity Save there is no default branch, so entities in
                    // other states are skipped and the loop continues.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Supplierid);
                            break;
                    }
                }

                //Delete
                if (list.DeleteList != null)
                {
                    foreach (MMSupplierData entity in list.DeleteList)
                    {

                        dao.Delete(entity.Supplierid);
                    }
                }


                // AcceptChange runs only after both loops have finished without an exception.
                list.AcceptChange();

                return 1;
            };

            Common(otherConnectionStringIndex: otherConnectionStringIndex, func: func);
		}

		#endregion


		#region MMSupplierData GetAll

		public EntityList<MMSupplierData> GetAll()
		{
			// Forwards with null orderBy, sqlText and index.
			return GetAll((string)null, (string)null, null);
		}

		public EntityList<MMSupplierData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll((string)null, (string)null, otherConnectionStringIndex);
		}

		/// <summary>
		/// isOrderBy decides how context is used: for example, GetAll(true, "Name") passes "Name"
		/// as orderBy with a null sqlText, while GetAll(false, text) passes text as sqlText with a
		/// null orderBy.
		/// </summary>
		public EntityList<MMSupplierData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return GetAll(orderBy: context, sqlText: (string)null, otherConnectionStringIndex: null);
			}
			else
			{
				return GetAll(orderBy: (string)null, sqlText: context, otherConnectionStringIndex: null);
			}
		}

		public EntityList<MMSupplierData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(orderBy: context, sqlText: (string)null, otherConnectionStringIndex: otherConnectionStringIndex);
			}
			else
			{
				return GetAll(orderBy: (string)null, sqlText: context, otherConnectionStringIndex: otherConnectionStringIndex);
			}
		}

		public EntityList<MMSupplierData> GetAll(string orderBy, string sqlText)
		{
			return GetAll( orderBy, sqlText, null);
		}

		/// <summary>
		/// Read path with no transaction; orderBy and sqlText go to dao.GetAll unchanged, and the
		/// connection is closed in finally on success or failure.
		/// </summary>
		public EntityList<MMSupplierData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();

			try
			{
				MMSupplierDAO  dao = new MMSupplierDAO (data);

              

				var returnValue = dao.GetAll(orderBy, sqlText);

				return returnValue;
			}
			catch (Exception ex)
			{
                // Unlike Common there is no transaction to roll back, so the exception is only
                // wrapped.
                throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

        #region Get
		public EntityList<MMSupplierData> Get(string whereClause)
        {
			// Forwards the where clause with null orderBy, sqlText and index.
			return Get(whereClause, null, null, null);
		}

		public EntityList<MMSupplierData> Get(string whereClause, int? otherConnectionStringIndex)
        {
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// The same isOrderBy rule as GetAll: context becomes either orderBy or sqlText, and the
		/// other is null.
		/// </summary>
		public EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause: whereClause, orderBy: context, sqlText: (string)null, otherConnectionStringIndex: null);
			}
			else
			{
				return Get(whereClause: whereClause, orderBy: (string)null, sqlText: context, otherConnectionStringIndex: null);
			}
		}

		public EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause: whereClause, orderBy: context, sqlText: (string)null, otherConnectionStringIndex: otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause: whereClause, orderBy: (string)null, sqlText: context, otherConnectionStringIndex: otherConnectionStringIndex);
			}
		}

		public EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText)
        {
			return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// Same open, call, wrap and close pattern as GetAll(string, string, int?), with
		/// whereClause also passed through to dao.Get.
		/// </summary>
		public EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				MMSupplierDAO dao = new MMSupplierDAO(data);

				var returnValue = dao.Get(whereClause, orderBy, sqlText);

				return returnValue;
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

		#region MMSupplierData GetByPrimaryKey
		public MMSupplierData GetByPrimaryKey(string   supplierid)
		{
			// Forwards with a null sqlText and a null index.
			return GetByPrimaryKey(supplierid, (string)null, (int?)null);
		}

		public MMSupplierData GetByPrimaryKey(string   supplierid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(supplierid, (string)null, otherConnectionStringIndex);
		}

		public MMSupplierData GetByPrimaryKey(string   supplierid, string sqlText)
		{
			return GetByPrimaryKey(supplierid, sqlText, null);
		}

		/// <summary>
		/// Returns whatever dao.GetByPrimaryKey returns for the key, read without a transaction;
		/// failures surface as LogonException.
		/// </summary>
		public MMSupplierData GetByPrimaryKey(string   supplierid, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex( otherConnectionStringIndex );
			data.Open();

			try
			{
				MMSupplierDAO  dao = new MMSupplierDAO (data);

				var returnValue = dao.GetByPrimaryKey(supplierid, sqlText);

				return returnValue;
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
			finally
			{
				data.Close();
			}
		}
		#endregion



	}
}
