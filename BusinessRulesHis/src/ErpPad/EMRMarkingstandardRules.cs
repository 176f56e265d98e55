/*
 * Business-rule layer over EMRMarkingstandardDAO for records keyed by the string pair standardid
 * and stencilid. Each write, and Max, goes through Common, which opens the connection chosen by an
 * optional connection-string index, runs the DAO work inside one transaction, then commits or
 * rolls back, and closes the connection in a finally block. Reads open and close a connection
 * without a transaction. Overloads without an index pass null. The bool/context overloads route
 * the context string to either the order-by or the SQL-text parameter. Any exception reaches
 * callers as a LogonException that wraps the original and keeps its message.
 */
using System;

using SystemFramework.NewCommon;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;

namespace BusinessRules.His.ErpPad
{
	public class EMRMarkingstandardRules : BusinessRulesBase, IEMRMarkingstandardRules
	{
	    /// <summary>
	    /// Runs func with a DAO bound to the same data access that owns the transaction, so every
	    /// DAO call in func joins that transaction. Commit sits inside the try, so a failure in
	    /// func or in Commit itself triggers Rollback. The finally block closes the connection
	    /// after either outcome. The value func returns is handed back only after a successful
	    /// commit.
	    /// </summary>
	    private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EMRMarkingstandardDAO, int> func)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();

			try
			{
				EMRMarkingstandardDAO dao = new EMRMarkingstandardDAO(data);
				int result = func(data, dao);
				transaction.Commit();
				return result;
			}
			catch (Exception exception)
			{
				transaction.Rollback();
				throw new LogonException(exception.Message, exception);
			}
			finally
			{
				data.Close();
			}
		}

		#region Insert

		public int Insert(EMRMarkingstandardData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		{
			// The DAO's return value is passed through unchanged. AcceptChange runs only if
			// dao.Insert did not throw.
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
		}

		public void Insert(EntityList<EMRMarkingstandardData> list)
		{
			Insert(list, null);
		}

		/// <summary>
		/// All items are inserted in one transaction, so a failure on any item rolls back the items
		/// already inserted from this list. The per-item DAO results are discarded, and the
		/// constant 1 only satisfies Common's int signature.
		/// </summary>
		public void Insert(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
                foreach (EMRMarkingstandardData item in list)
                {
                    dao.Insert(item);
                }
                list.AcceptChange();
                return 1;
            });
		}

		#endregion

		#region Update

		public int Update(EMRMarkingstandardData entity)
		{
			return Update(entity, null);
		}

		public int Update(EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
		}

		public void Update(EntityList<EMRMarkingstandardData> list)
		{
			Update(list, null);
		}

		/// <summary>
		/// Same all-or-nothing pattern as the list Insert: one failed update rolls back the whole
		/// batch before AcceptChange is reached.
		/// </summary>
		public void Update(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
                foreach (EMRMarkingstandardData item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
		}

		#endregion

		#region Delete

		public int Delete(System.String standardid, System.String stencilid)
		{
			return Delete(standardid, stencilid, null);
		}

		public int Delete(System.String standardid, System.String stencilid, int? otherConnectionStringIndex)
		{
			// Both key parts are passed to the DAO, which identifies the row by the pair rather
			// than by either part alone.
			return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(standardid, stencilid));
		}

		public int Delete(EMRMarkingstandardData entity)
		{
			// Uses only the entity's two key properties, and no connection index. The entity's
			// edit state is neither checked nor accepted.
			return Delete(entity.Standardid, entity.Stencilid);
		}

		public int Delete(EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		{
			int result = Delete(entity.Standardid, entity.Stencilid, otherConnectionStringIndex);
			return result;
		}

		public void Delete(EntityList<EMRMarkingstandardData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		{
			// Every delete shares one transaction. Unlike the list Insert and Update overloads,
			// this path never calls AcceptChange on the list.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
                foreach (EMRMarkingstandardData item in list)
                {
                    dao.Delete(item.Standardid, item.Stencilid);
                }
                return 1;
            });
		}

		#endregion

		#region Save

		public void Save(EMRMarkingstandardData entity)
		{
			Save(entity, null);
		}

		public void Save(EMRMarkingstandardData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
                // Picks the DAO call from the tracked edit state. Modified becomes an update,
                // Added an insert, and Deleted a delete by key. Any other state returns 1 at once,
                // with no DAO call and no AcceptChange, and Common still commits the empty
                // transaction.
                switch (entity.EditState)
                {
                    case SystemFramework.NewCommon.EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Deleted:
                        dao.Delete(entity.Standardid, entity.Stencilid);
                        break;
                    default:
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
		}

		public void Save(EntityList<EMRMarkingstandardData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
                // Each entity still in the list is written according to its own edit state.
                // Entities in any state other than Modified, Added or Deleted are skipped without
                // error.
                foreach (EMRMarkingstandardData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case SystemFramework.NewCommon.EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Deleted:
                            dao.Delete(entity.Standardid, entity.Stencilid);
                            break;
                    }
                }

                // DeleteList holds entities kept separately from the list's own items. Each one is
                // deleted by key in the same transaction. A null DeleteList is simply skipped.
                if (list.DeleteList != null)
                {
                    foreach (EMRMarkingstandardData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Standardid, entity.Stencilid);
                    }
                }

                // Runs only after every insert, update and delete above has succeeded. A failure
                // skips it, so the list keeps its pending state for a retry.
                list.AcceptChange();
                return 1;
            });
		}

		#endregion

		#region Get

		public EntityList<EMRMarkingstandardData> GetAll()
		{
			return GetAll(null, null, null);
		}

        public EntityList<EMRMarkingstandardData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

        public EntityList<EMRMarkingstandardData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides where context goes. For example, GetAll(true, "x") calls
			// GetAll("x", null, null), while GetAll(false, "x") calls GetAll(null, "x", null).
			if(isOrderBy)
			{
				return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}
		}

        public EntityList<EMRMarkingstandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}

        public EntityList<EMRMarkingstandardData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

        /// <summary>
        /// Read path with no transaction. The connection is closed in finally even when the DAO
        /// result is returned directly from the try block.
        /// </summary>
        public EntityList<EMRMarkingstandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				EMRMarkingstandardDAO dao = new EMRMarkingstandardDAO(dataAccess);
				return dao.GetAll(orderBy, sqlText);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        public EntityList<EMRMarkingstandardData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}
        public EntityList<EMRMarkingstandardData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

        public EntityList<EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same routing as the GetAll bool overloads, with whereClause passed through
			// unchanged. For example, Get(w, false, "s") becomes Get(w, null, "s", null).
			if(isOrderBy)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null, context, null);
			}
		}

        public EntityList<EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}

        public EntityList<EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

        /// <summary>
        /// Passes the where clause, ordering and SQL text to the DAO as given. The list the DAO
        /// returns is the result, with no further filtering.
        /// </summary>
        public EntityList<EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				EMRMarkingstandardDAO dao = new EMRMarkingstandardDAO(dataAccess);
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        public EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid)
		{
			return GetByPrimaryKey(standardid, stencilid, null, null);
		}

        public EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(standardid, stencilid, null, otherConnectionStringIndex);
		}

        /// <summary>
        /// A literal null third argument matches both this String overload and the int? overload,
        /// so the call is ambiguous and must be cast to pick one.
        /// </summary>
        public EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, String sqlText)
		{
			return GetByPrimaryKey(standardid, stencilid, sqlText, null);
		}

        /// <summary>
        /// Same open, try, wrap and close pattern as the other reads. The optional sqlText goes to
        /// the DAO together with both key parts.
        /// </summary>
        public EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, String sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				EMRMarkingstandardDAO dao = new EMRMarkingstandardDAO(dataAccess);
				return dao.GetByPrimaryKey(standardid, stencilid, sqlText);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        public EntityList<EMRMarkingstandardData> GetQualityAndMarking()
        {
            return GetQualityAndMarking(null);
        }

        /// <summary>
        /// Takes no filter parameters. The only choice left to the caller is which connection the
        /// DAO query runs on.
        /// </summary>
        public EntityList<EMRMarkingstandardData> GetQualityAndMarking(int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                EMRMarkingstandardDAO dao = new EMRMarkingstandardDAO(dataAccess);
                return dao.GetQualityAndMarking();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

		#region 获取图章的最大版本
		public int Max(string StencilID)
		{
			return Max(StencilID,null);
		}

		/// <summary>
		/// Unlike the other reads, this query goes through Common, so it runs inside a transaction
		/// that is committed after the DAO returns its integer for the given StencilID.
		/// </summary>
		public int Max(string StencilID,int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex,(data,dao)=>dao.Max(StencilID));
		}
		#endregion
	}
}
