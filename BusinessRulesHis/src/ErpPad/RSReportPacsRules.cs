/*
 * Wraps each operation on report records in connection handling: it opens an IDataAccess, builds
 * an RSReportPacsDAO on it, lets the DAO run the SQL and closes the connection afterwards. Every
 * insert, update, delete and save goes through Common, so each call runs in one transaction that
 * commits or rolls back as a whole. Reads open and close a connection without a transaction. Most
 * public methods are overloads that fill the missing arguments with null and forward to the
 * overload taking otherConnectionStringIndex, which passes that value unchanged to
 * GetDataAccessByConnectionStringIndex.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.ErpPad
{
	public class RSReportPacsRules : BusinessRulesBase, IBusinessRules.His.ErpPad.IRSReportPacsRules
	{
		#region Lib

		/// <summary>
		/// Runs func with a DAO bound to the open connection inside a single transaction and
		/// returns func's result once the commit succeeds. Any exception from func or from Commit
		/// triggers a rollback and is rethrown as a LogonException that keeps the original message
		/// and the original exception as inner exception. The finally block closes the connection
		/// after either a commit or a rollback.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, RSReportPacsDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();

			try
			{
				RSReportPacsDAO dao = new RSReportPacsDAO(data);
				int result = func(data, dao);
				tran.Commit();
				return result;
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
		#endregion Lib

		#region Insert
		public int Insert(RSReportPacsData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(RSReportPacsData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int result = dao.Insert(entity);
				// The entity is marked as accepted only after dao.Insert returns without error,
				// and this happens inside the transaction before Common commits.
				entity.AcceptChange();
				return result;
			});
		}

		public void Insert(EntityList<RSReportPacsData> list)
		{
			Insert(list, null);
		}

		public void Insert(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// All rows are inserted in the one transaction, so a failure on the third entity
				// also rolls back the first two.
				foreach (RSReportPacsData entity in list)
				{
					dao.Insert(entity);
				}

				list.AcceptChange();
				// The 1 only satisfies Common's Func<..., int> signature, and this void overload
				// discards it.
				return 1;
			});
		}
		#endregion Insert

		#region Update
		public int Update(RSReportPacsData entity)
		{
			return Update(entity, null);
		}

		public int Update(RSReportPacsData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int result = dao.Update(entity);
				entity.AcceptChange();
				return result;
			});
		}

		public void Update(EntityList<RSReportPacsData> list)
		{
			Update(list, null);
		}

		public void Update(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (RSReportPacsData entity in list)
				{
					// As with the list insert, every update shares one transaction and
					// AcceptChange is applied to the whole list only after every row has been
					// updated.
					dao.Update(entity);
				}

				list.AcceptChange();
				return 1;
			});
		}
		#endregion Update

		#region Delete
		public int Delete(string diagnoseid, string appno)
		{
			return Delete(diagnoseid, appno, null);
		}

		public int Delete(string diagnoseid, string appno, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(diagnoseid, appno));
		}

		public int Delete(EntityData.His.ErpPad.RSReportPacsData entity)
		{
			// The entity supplies the key pair Diagnoseid and Appno, and the call then goes
			// through the same transactional key delete as a direct key call.
			return Delete(entity.Diagnoseid, entity.Appno);
		}

		public int Delete(EntityData.His.ErpPad.RSReportPacsData entity, int? otherConnectionStringIndex)
		{
			int result = Delete(entity.Diagnoseid, entity.Appno, otherConnectionStringIndex);
			return result;
		}

		public void Delete(EntityList<EntityData.His.ErpPad.RSReportPacsData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<EntityData.His.ErpPad.RSReportPacsData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (RSReportPacsData entity in list)
				{
					// Every delete runs in one transaction by key only. Unlike the list insert and
					// update overloads, this overload does not call list.AcceptChange.
					dao.Delete(entity.Diagnoseid, entity.Appno);
				}

				return 1;
			});
		}
		#endregion Delete

		#region Save
		public void Save(RSReportPacsData entity)
		{
			Save(entity, null);
		}

		public void Save(RSReportPacsData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// EditState chooses the SQL: Modified runs an update, Added an insert and Deleted
				// a delete by key. Any other state returns 1 before AcceptChange, so that entity
				// issues no SQL and keeps its state.
				switch (entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Diagnoseid, entity.Appno);
						break;
					default:
						return 1;
				}

				entity.AcceptChange();
				return 1;
			});
		}

		public void Save(EntityList<RSReportPacsData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (RSReportPacsData entity in list)
				{
					// Each entity is routed by its EditState as in the single-entity Save, and any
					// entity in another state is skipped.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Diagnoseid, entity.Appno);
							break;
						default:
							break;
					}
				}

				// Entities in DeleteList are deleted by key in the same transaction after the pass
				// over the list itself; a null DeleteList skips this step.
				if (list.DeleteList != null)
				{
					foreach (RSReportPacsData entity in list.DeleteList)
					{
						dao.Delete(entity.Diagnoseid, entity.Appno);
					}
				}

				// AcceptChange runs once for the whole list, only after every insert, update and
				// delete has succeeded.
				list.AcceptChange();
				return 1;
			});
		}
		#endregion Save

		#region GetAll
		public EntityList<RSReportPacsData> GetAll()
		{
			return GetAll(null, null, null);
		}

		public EntityList<RSReportPacsData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

		public EntityList<RSReportPacsData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides which slot context fills: GetAll(true, "x") becomes GetAll("x",
			// null, null) as orderBy, and GetAll(false, "x") becomes GetAll(null, "x", null) as
			// sqlText.
			if (isOrderBy)
			{
				return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}
		}

		public EntityList<RSReportPacsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}

		public EntityList<RSReportPacsData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

		public EntityList<RSReportPacsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Reads use no transaction. The result is returned from inside try, and the finally
			// block still closes the connection once dao.GetAll has produced it.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				RSReportPacsDAO dao = new RSReportPacsDAO(data);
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
		#endregion GetAll

		#region Get
		public EntityList<RSReportPacsData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}

		public EntityList<RSReportPacsData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		public EntityList<RSReportPacsData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Uses the same routing as the GetAll overloads, with whereClause passed on unchanged
			// in both branches.
			if (isOrderBy)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null, context, null);
			}
		}

		public EntityList<RSReportPacsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}

		public EntityList<RSReportPacsData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

		public EntityList<RSReportPacsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Runs a filtered read without a transaction, wraps any failure in a LogonException
			// and always closes the connection.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				RSReportPacsDAO dao = new RSReportPacsDAO(data);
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
		#endregion Get

		#region GetByPrimaryKey
		public RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno)
		{
			return GetByPrimaryKey(diagnoseid, appno, null, null);
		}

		public RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(diagnoseid, appno, null, otherConnectionStringIndex);
		}

		public RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, string sqlText)
		{
			return GetByPrimaryKey(diagnoseid, appno, sqlText, null);
		}

		public RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, string sqlText, int? otherConnectionStringIndex)
		{
			// The lookup uses the composite key diagnoseid plus appno, and sqlText is passed
			// through to the DAO, which does the lookup and shapes the result.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				RSReportPacsDAO dao = new RSReportPacsDAO(data);
				return dao.GetByPrimaryKey(diagnoseid, appno, sqlText);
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

		#endregion GetByPrimaryKey

        
        public System.Data.DataSet GetRisResult(string diagnoseId)
        {
            System.Data.DataSet ds = null;
            // This method gets its connection straight from
            // DataAccessFactory.instance.CreateDataAccess instead of
            // GetDataAccessByConnectionStringIndex, so it takes no connection index. Like the
            // other reads, it runs without a transaction and wraps errors in a LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
            data.Open();
            try
            {
                RSReportPacsDAO dao = new RSReportPacsDAO(data);
                ds = dao.GetRisResult(diagnoseId);
                return ds;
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
