/*
 * Provides insert, update, delete, save and query operations for manufacturer photo records, each
 * carried out by a ManufacturerPhotoDAO built over a data access object chosen by an optional
 * connection string index. Every write path runs through Common, which opens the connection, runs
 * the supplied work inside one transaction, commits on success, rolls back and rethrows as
 * LogonException on failure, and always closes the connection. Read paths open and close their own
 * connection without a transaction but wrap failures the same way. Overloads without an index pass
 * null, and the boolean overloads decide whether the context string becomes the order-by or the
 * sql text argument.
 */
namespace BusinessRules.His.MedicalMaterialFull
{
    using EntityData.His.MedicalMaterialFull;
    using EntityDAO.His.MedicalMaterialFull;
    using IBusinessRules.His.MedicalMaterialFull;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class ManufacturerPhotoRules : BusinessRulesBase , IManufacturerPhotoRules
	{
        /// <summary>
        /// Returns whatever func returns, after commit, and hands func both the open data access
        /// and a DAO bound to it so that all its calls share one connection and transaction.
        /// </summary>
        private int Common(Int32? otherConnectionStringIndex, Func<IDataAccess, ManufacturerPhotoDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // The transaction begins only after the connection is open and spans every DAO call
            // made by func, so a batch commits as a whole or not at all.
            tran.Begin();
            try
            {
                var dao = new ManufacturerPhotoDAO(data);
                var result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rolls back before wrapping; the original exception is kept as the inner
                // exception and its message is copied, so callers see only LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after either commit or rollback, so the connection is released on both
                // paths.
                data.Close();
            }
        }
        #region Insert Method
        public int Insert(ManufacturerPhotoData entity)
		{
			return Insert(entity, null);
		}
		public int Insert(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    var result = dao.Insert(entity);
                    // Runs only if the DAO insert returned without throwing; if it throws, the
                    // entity keeps its pending state.
                    entity.AcceptChange();
                    return result;
                });
		}

		public void Insert(EntityList<ManufacturerPhotoData> list)
		{
			Insert(list, null);
		}
		public void Insert(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Each entity is inserted in the same transaction, so a failure on any one
                    // also undoes the earlier ones and skips list.AcceptChange; the returned 1 is
                    // discarded by this void method.
                    foreach (var entity in list)
                        dao.Insert(entity);
                    list.AcceptChange();
                    return 1;
                });
		}
		#endregion

		#region Update Method
		public int Update(ManufacturerPhotoData entity)
		{
			return Update(entity, null);
		}
		public int Update(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
		}

		public void Update(EntityList<ManufacturerPhotoData> list)
		{
			Update(list, null);
		}
		public void Update(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex)
		{
            // Same batch rule as the list insert: all updates share one transaction and the list's
            // state is accepted only after every update returns.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                    dao.Update(entity);
                list.AcceptChange();
                return 1;
            });
		}
		#endregion

		#region Delete Method
        public int Delete(String manuphotono)
		{
			return Delete(manuphotono, null);
		}
        public int Delete(String manuphotono, Int32? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // Takes only the key, so the call needs no entity and no AcceptChange is made.
                    return dao.Delete(manuphotono);
                });
		}

		public int Delete(ManufacturerPhotoData entity)
		{
			// Forwards just the key; a null entity throws NullReferenceException here, before any
			// connection is opened.
			return Delete(entity.Manuphotono);
		}
		public int Delete(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex)
		{
			var result = Delete(entity.Manuphotono, otherConnectionStringIndex);
			return result;
		}

		public void Delete(EntityList<ManufacturerPhotoData> list)
		{
            Delete(list, null);
		}
        public void Delete(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex)
		{
            // Unlike the list insert and update, this path does not call AcceptChange on the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                    dao.Delete(entity.Manuphotono);
                return 1;
            });
		}
		#endregion

		#region Save Method
		public void Save(ManufacturerPhotoData entity)
		{
			Save(entity, null);
		}
		public void Save(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // The entity's edit state picks the DAO call; any other state hits the default
                    // branch, which returns early without AcceptChange, and Common still commits
                    // an empty transaction.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                        dao.Update(entity);
                        break;
                        case EntityState.Added:
                        dao.Insert(entity);
                        break;
                        case EntityState.Deleted:
                        dao.Delete(entity.Manuphotono);
                        break;
                        default:
                        return 1;
                    }
                    entity.AcceptChange();
				
                    return 1;
                });
		}

		public void Save(EntityList<ManufacturerPhotoData> list)
		{
			Save(list, null);
		}
		public void Save(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					// Entities whose state is neither Modified, Added nor Deleted are skipped
					// without error.
					foreach (var entity in list)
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
		                        dao.Delete(entity.Manuphotono);
		                        break;
		                }
		            }
		
		            // DeleteList holds entities removed from the list; they are deleted after the
		            // loop in the same transaction. For example, two Added, one Modified and one
		            // DeleteList entry give two inserts, one update and one delete, all committed
		            // together.
		            if (list.DeleteList != null)
		            {
		                foreach (var entity in list.DeleteList)
		                {
		                    dao.Delete(entity.Manuphotono);
		                }
		            }
		            // Accepts changes for the whole list only after every DAO call succeeded.
		            list.AcceptChange();
		            return 1;
				});
		}
		#endregion

		#region GetAll Method
        public EntityList<ManufacturerPhotoData> GetAll()
		{
			return GetAll(null, null, null);
		}
        public EntityList<ManufacturerPhotoData> GetAll(Int32? otherConnectionStringIndex)
        {
			return GetAll(null, null, otherConnectionStringIndex);
        }


		/// <summary>
		/// When isOrderBy is true, context becomes the order-by and sqlText is null; when false,
		/// context is passed as sqlText. So GetAll(true, "x") calls GetAll("x", null).
		/// </summary>
		public EntityList<ManufacturerPhotoData> GetAll(bool isOrderBy, String context)
		{
			if (isOrderBy)
				return GetAll(context, null);
			return GetAll(null, context);
		}

        /// <summary>
        /// Same mapping of context as the two-argument form, with the connection index passed
        /// through.
        /// </summary>
        public EntityList<ManufacturerPhotoData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return GetAll(context, null, otherConnectionStringIndex);
			return GetAll(null, context, otherConnectionStringIndex);
		}

        public EntityList<ManufacturerPhotoData> GetAll(String orderBy, String sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

        public EntityList<ManufacturerPhotoData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex)
		{
			// Reads use no transaction; the finally block closes the connection after the DAO
			// result is returned or an exception is wrapped.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ManufacturerPhotoDAO dao = new ManufacturerPhotoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
			finally
            {
                data.Close();
            }
		}
		#endregion

		#region Get Method
        /// <summary>
        /// The where clause reaches the DAO unchanged, with null order-by and sql text.
        /// </summary>
        public EntityList<ManufacturerPhotoData> Get(String whereClause)
		{
			return Get(whereClause, null, null, null);
		}
        public EntityList<ManufacturerPhotoData> Get(String whereClause, Int32? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

        public EntityList<ManufacturerPhotoData> Get(String whereClause, bool isOrderBy, String context)
		{
			// Same mapping as GetAll: true puts context in orderBy, false puts it in sqlText, with
			// the where clause kept as given.
			if (isOrderBy)
				return Get(whereClause, context, null);
			return Get(whereClause, null, context);
		}

        public EntityList<ManufacturerPhotoData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex)
		{
			if (isOrderBy)
				return Get(whereClause, context, null, otherConnectionStringIndex);
			return Get(whereClause, null, context, otherConnectionStringIndex);
		}

        public EntityList<ManufacturerPhotoData> Get(String whereClause, String orderBy, String sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

        public EntityList<ManufacturerPhotoData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex)
		{
			// Follows the same open, query, wrap and close pattern as GetAll.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ManufacturerPhotoDAO dao = new ManufacturerPhotoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
			finally
            {
                data.Close();
            }
		}
		#endregion

		#region GetByPrimaryKey Method
		public ManufacturerPhotoData GetByPrimaryKey(String manuphotono)
		{
            // Passes a null sql text and the default connection index.
            return GetByPrimaryKey(manuphotono, null, null);
		}
		public ManufacturerPhotoData GetByPrimaryKey(String manuphotono, Int32? otherConnectionStringIndex)
		{
            return GetByPrimaryKey(manuphotono, null, otherConnectionStringIndex);
		}

		public ManufacturerPhotoData GetByPrimaryKey(String manuphotono, String sqlText)
		{
            return GetByPrimaryKey(manuphotono, sqlText, null);
		}
        public ManufacturerPhotoData GetByPrimaryKey(String manuphotono, String sqlText, Int32? otherConnectionStringIndex)
		{
			// Same open, query, wrap and close pattern as GetAll, with the key and sql text handed
			// unchanged to the DAO.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                ManufacturerPhotoDAO dao = new ManufacturerPhotoDAO(data);
                return dao.GetByPrimaryKey(manuphotono, sqlText);
            }
            catch (System.Exception ex)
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
