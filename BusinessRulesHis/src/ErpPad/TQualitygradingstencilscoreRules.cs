/*
 * Wraps data access for quality grading stencil score records: each write overload sends its work
 * through Common, which opens a connection picked by an optional connection-string index, runs the
 * DAO calls in one SingleTransaction and commits. Read overloads open a connection without a
 * transaction, call a single DAO query and close the connection in a finally block. The short
 * overloads pass null for every argument they omit and hand off to the fullest overload, so
 * connection, transaction and error handling live in only a few places. Any failure is rethrown as
 * a LogonException that carries the original exception as its inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using System.Data;

namespace BusinessRules.His.ErpPad
{
	public class TQualitygradingstencilscoreRules : BusinessRulesBase, IBusinessRules.His.ErpPad.ITQualitygradingstencilscoreRules
	{
		#region internal call functions
		/// <summary>
		/// Opens the connection, begins a transaction and builds a DAO bound to that same
		/// connection, then passes both to func so every DAO call it makes shares the transaction.
		/// On success it commits and returns func's value. On any exception it rolls back and
		/// rethrows as LogonException. The finally block closes the connection in both cases, so
		/// callers must not open or close it themselves.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, TQualitygradingstencilscoreDAO, int> func)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open(); 
			SingleTransaction tr = new SingleTransaction(data); 
			tr.Begin(); 
			try
			{ 
				TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
				// Whatever func returns is handed back unchanged after the commit, so each caller
				// decides what its result means.
				int resut = func(data, dao);
				tr.Commit();
				return resut;
			} 
			catch (Exception e)
			{ 
				tr.Rollback(); 
				throw new LogonException(e.Message, e); 
			} 
			finally
			{ 
				data.Close(); 
			} 
		}
		#endregion


		#region Insert & Update & Delete & Save

		public int Insert(TQualitygradingstencilscoreData entity)
		{
            return Insert(entity, null);
		}
		
		public int Insert(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex)
		{ 			
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int resut = dao.Insert(entity);
				// AcceptChange runs only when dao.Insert returned without throwing, and it runs
				// before Common commits the transaction.
				entity.AcceptChange();
				return resut;
			});
		}

		public void Insert(EntityList<TQualitygradingstencilscoreData> list)
		{
			Insert(list, null);
		}
		
		public void Insert(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex)
		{
			// Every insert in the loop shares one transaction, so a failure on any entity rolls
			// back the ones already inserted. The constant 1 returned below is discarded by this
			// void method.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (TQualitygradingstencilscoreData entity in list)
				{
					dao.Insert(entity);
				}
				// AcceptChange is called once on the whole list, after all inserts have succeeded.
				list.AcceptChange();
				
				return 1;
			});
		}
		
		public int Update(TQualitygradingstencilscoreData entity)
		{
            return Update(entity, null);
		}
		
		public int Update(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				int resut = dao.Update(entity);
				entity.AcceptChange();
				return resut;
			});
		}
		
		public void Update(EntityList<TQualitygradingstencilscoreData> list)
		{
			Update(list, null);
		}
		
		public void Update(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex)
		{
			// Same all-or-nothing pattern as the list insert: every update shares one transaction,
			// and the list is accepted only after the last update.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (TQualitygradingstencilscoreData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();
				
				return 1;
			});
		}
		
		public int Delete(string stencilid)
		{ 
            return Delete(stencilid, null);
		}
		
		public int Delete(string stencilid, int? otherConnectionStringIndex)
		{
			// Deletes by the stencilid key alone, and returns the DAO's result as the result of
			// the call.
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				return dao.Delete(stencilid);
			});
		}

		
		/// <summary>
		/// Only Stencilid is read from the entity. The delete runs in its own transaction through
		/// Delete(string), which passes null as the connection index.
		/// </summary>
		public int Delete(TQualitygradingstencilscoreData entity)
		{
			return Delete(entity.Stencilid);
		}
		
		public int Delete(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex)
		{
			int resut = Delete(entity.Stencilid, otherConnectionStringIndex);
			
			return resut;
		}
		
		public void Delete(EntityList<TQualitygradingstencilscoreData> list)
		{
			Delete(list, null);
		}
		
		public void Delete(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex)
		{
			// Each entity is deleted by its Stencilid in one shared transaction. Unlike the list
			// insert and update, this path never calls list.AcceptChange.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (TQualitygradingstencilscoreData entity in list)
				{
					dao.Delete(entity.Stencilid);
				}
				return 1;
			});
		}
		
		
		public void Save(TQualitygradingstencilscoreData entity)
		{
		    Save(entity, null);
		}
		
		public void Save(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex)
		{
			// Chooses the DAO call from EditState: Added inserts, Modified updates, and Deleted
			// deletes by Stencilid.
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				switch (entity.EditState)
				{
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Stencilid);
						break;
					default:
						// Any other state makes no DAO call and skips AcceptChange. The empty
						// transaction is still committed.
						return 1;
				}
		
				entity.AcceptChange();
				
				return 1;
			});
		}
		
		public void Save(EntityList<TQualitygradingstencilscoreData> list)
		{
			Save(list, null);
		}
		
		public void Save(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Entities still in the list are written according to their own EditState. For
				// example, a list holding one Added and one Modified entity, with one entry in
				// DeleteList, gives one insert, one update and then one delete, all in a single
				// transaction.
				foreach (TQualitygradingstencilscoreData entity in list)
				{
					switch (entity.EditState)
					{
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Stencilid);
							break;
						default:
							break;
					}
				}
		
		
				// DeleteList can be null, and that case skips the extra deletes. Its entries are
				// deleted by Stencilid whatever their EditState.
				if (list.DeleteList != null)
				{
					foreach (TQualitygradingstencilscoreData entity in list.DeleteList)
					{
						dao.Delete(entity.Stencilid);
					}
				}
		
				// The list is accepted only after both the main loop and the DeleteList loop have
				// finished without error.
				list.AcceptChange();
				
				return 1;
			});
		}
		
		#endregion


		#region GetAll

		public EntityList<TQualitygradingstencilscoreData> GetAll()
		{
			return GetAll(null, null, null);
		}
		
		public EntityList<TQualitygradingstencilscoreData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}
			
		public EntityList<TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context)
		{
            // The flag chooses the slot that context fills. For example, GetAll(true, "x") calls
            // GetAll("x", null, null), so "x" becomes orderBy, while GetAll(false, "x") calls
            // GetAll(null, "x", null), so "x" becomes sqlText.
            if (isOrderBy == true)
			{
				return GetAll(context, null, null);
			}
			else
			{
                return GetAll(null, context, null);
			}
		}
			
		public EntityList<TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
            if (isOrderBy == true)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
                return GetAll(null, context, otherConnectionStringIndex);
			}
		}
			
		public EntityList<TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}
			
		public EntityList<TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Reads open the connection without a transaction. The DAO result is returned from
			// inside try, and the finally block still closes the connection afterwards.
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			
			try
				{
			    TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
				return dao.GetAll(orderBy, sqlText);
				}
			catch (Exception e)
				{
			    throw new LogonException(e.Message, e);
				}
			
			finally
				{
			    data.Close();
				}
		}
		#endregion
		

		#region Get

		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}
		
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}
			
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context)
		{
            // Same routing as the flagged GetAll overloads, with whereClause always passed through
            // as given: true places context in orderBy, false places it in sqlText.
            if (isOrderBy == true)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
                return Get(whereClause, null, context, null);
			}
		}
			
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
            if (isOrderBy == true)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
                return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}
			
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}
			
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			
			try
				{
			    TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
				// whereClause, orderBy and sqlText go to the DAO unchanged, and any of them may be
				// null when a shorter overload was used.
				return dao.Get(whereClause, orderBy, sqlText);
				}
			catch (Exception e)
				{
			    throw new LogonException(e.Message, e);
				}
			
			finally
				{
			    data.Close();
				}
		}
		#endregion

		#region GetByPrimaryKey
		
        public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid)
		{ 
			return GetByPrimaryKey(stencilid, null, null);
		}
		
        public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex)
		{ 
			return GetByPrimaryKey(stencilid, null, otherConnectionStringIndex);
		}

		
        public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText)
		{ 
			return GetByPrimaryKey(stencilid, sqlText, null);
		}
		
        public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex)
		{ 
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			
			try
				{
			    TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
			    // sqlText is null unless a caller supplied it. The DAO's result for the key is
			    // returned as it is.
			    return dao.GetByPrimaryKey(stencilid, sqlText);
				}
			catch (Exception e)
				{
			    throw new LogonException(e.Message, e);
				}
			
			finally
				{
			    data.Close();
				}
		}

		#endregion

		#region public methods

        /// <summary>
        /// 根据项目名查询评分模板实体
        /// </summary>
        /// <param name="projectName">项目名</param>
        /// <returns>评分模板实体</returns>
        public TQualitygradingstencilscoreData GetByProjectName(string projectName)
        {
            return GetByProjectName(projectName, null);
        }

        /// <summary>
        /// 根据项目名查询评分模板实体
        /// </summary>
        /// <param name="projectName">项目名</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public TQualitygradingstencilscoreData GetByProjectName(string projectName,int? otherConnectionStringIndex)
        {
            // Follows the same read pattern: no transaction, the DAO lookup by project name, and
            // the connection closed in finally.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
                return dao.GetByProjectName(projectName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

            finally
            {
                data.Close();
            }
        }

        /// <summary>
        ///根据住院ID查询结果集
        /// </summary>
        /// <param name="inHosID">住院ID</param>
        /// <returns></returns>
        public EntityList<TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID)
        {
            return GetScoreInfoByInHosID(inHosID, null);
        }

        /// <summary>
        ///根据住院ID查询结果集
        /// </summary>
        /// <param name="inHosID">住院ID</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID, int? otherConnectionStringIndex)
        {
            // Returns the DAO's list for the given inpatient id, using the same open, query,
            // wrap-on-error and close steps as the other reads.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TQualitygradingstencilscoreDAO dao = new TQualitygradingstencilscoreDAO(data);
                return dao.GetScoreInfoByInHosID(inHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

            finally
            {
                data.Close();
            }
        }
		#endregion
	}
}
