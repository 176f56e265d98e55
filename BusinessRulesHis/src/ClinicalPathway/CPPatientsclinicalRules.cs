/*
 * Provides insert, update, delete, save and query operations for CPPatientsclinicalData records,
 * handing the SQL work to CPPatientsclinicalDAO over an IDataAccess chosen by
 * GetDataAccessByConnectionStringIndex from an optional connection-string index. Every write goes
 * through the private Common helper, which opens the connection, runs the caller's lambda inside a
 * SingleTransaction, commits on success, rolls back on an exception and rethrows it as
 * LogonException, and finally closes the connection. The read methods open and close their own
 * connection without a transaction but wrap failures the same way. Overloads without an index
 * forward null, and the bool isOrderBy overloads route one context string into either the orderBy
 * or the sqlText slot.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using System.Data.SqlClient;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicalPathway
{
	public class CPPatientsclinicalRules : BusinessRulesBase,ICPPatientsclinicalRules
	{
        /// <summary>
        /// Runs func with both the open IDataAccess and a DAO bound to it, so the lambda can build
        /// further DAOs that join the same transaction, as the five-list Insert does. The int the
        /// lambda returns is passed back only after Commit succeeds. Open and Begin come before the
        /// try, so exceptions they raise are not converted to LogonException.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPatientsclinicalDAO, int> func)
        {
            IDataAccess ac = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            ac.Open();
            SingleTransaction st = new SingleTransaction(ac);
            st.Begin();
			try
			{
				CPPatientsclinicalDAO dao = new CPPatientsclinicalDAO(ac);
                // An exception from any step of func rolls back everything the lambda wrote, so a
                // batch is applied either entirely or not at all.
                int returnResult = func(ac, dao);
                st.Commit();
				return returnResult;
			}
			catch(Exception ex)
			{
                st.Rollback();
                // The original exception is kept as the inner exception, so callers see
                // LogonException whatever the cause and must unwrap it to find the database error.
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				ac.Close();
			}
        }

		
		public int Insert(CPPatientsclinicalData entity)
		{
            return Insert(entity, null);
		}

        public int Insert(CPPatientsclinicalData entity, int? otherConnectionStringIndex)
		{
				 
			return this.Common(otherConnectionStringIndex, (data, dao) => 
            { 
                int result = dao.Insert(entity); 
                // AcceptChange runs inside the lambda, before Common calls Commit, so the entity's
                // edit state is already reset when the commit happens.
                entity.AcceptChange(); 
                return result; 
            }); 
		}
		
		public void Insert(EntityList<CPPatientsclinicalData> list)
		{
            Insert(list, null);
		}

		
		public void Insert(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex)
		{
			// All rows go in one transaction, so a failure on the third row also undoes the first
			// two. The returned 1 is a constant, not a row count. An empty list commits a
			// transaction that wrote nothing.
			this.Common(otherConnectionStringIndex, (data, dao) => { foreach (CPPatientsclinicalData entity in list) { dao.Insert(entity); } list.AcceptChange(); return 1; }); 
		}
		

        /// <summary>
		/// 数据全部保存
		/// </summary>
		/// <param name="pcdata"></param>
		/// <param name="patientsdischargeList"></param>
		/// <param name="patientsformcontentsList"></param>
		/// <param name="patientsdoctorList"></param>
		/// <param name="patientscheduleList"></param>
		public void Insert(CPPatientsclinicalData pcdata, EntityList<CPPatientsdischargeData> patientsdischargeList, EntityList<CPPatientsformcontentsData> patientsformcontentsList, EntityList<CPPatientsdoctorData> patientsdoctorList, EntityList<CPPatientscheduleData> patientscheduleList)
		{
            // Always uses the null connection index. The parent row is written first, followed by
            // discharge, schedule, form-contents and doctor rows, which differs from the parameter
            // order. Only pcdata has AcceptChange called, not the child lists. A null list throws
            // inside the lambda, which rolls back the parent insert too.
            this.Common(null, (data, dao) => {
                int result = dao.Insert(pcdata);
                // Each child DAO is built on data, the same IDataAccess that Common opened, so its
                // inserts take part in the shared transaction.
                CPPatientsdischargeDAO dao1 = new CPPatientsdischargeDAO(data);
                foreach(var m in patientsdischargeList)
                {
                    dao1.Insert(m);
                }
                CPPatientscheduleDAO dao2 = new CPPatientscheduleDAO(data);
                foreach (var m in patientscheduleList)
                {
                    dao2.Insert(m);
                }
                CPPatientsformcontentsDAO dao3 = new CPPatientsformcontentsDAO(data);
                foreach (var m in patientsformcontentsList)
                {
                    dao3.Insert(m);
                }
                CPPatientsdoctorDAO dao4 = new CPPatientsdoctorDAO(data);
                foreach (var m in patientsdoctorList)
                {
                    dao4.Insert(m);
                }
                pcdata.AcceptChange();
                return result; 
            });
        }
		
		public int Update(CPPatientsclinicalData entity)
		{
            return Update(entity, null);
		}
		
		public int Update(CPPatientsclinicalData entity, int? otherConnectionStringIndex)
		{
				 
			return this.Common(otherConnectionStringIndex, (data, dao) => 
            { 
                int result = dao.Update(entity); 
                entity.AcceptChange(); 
                return result; 
            }); 
		}
		
		public void Update(EntityList<CPPatientsclinicalData> list)
		{
            Update(list,null);
		}
		
		public void Update(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) => { foreach (CPPatientsclinicalData entity in list) { dao.Update(entity); } list.AcceptChange(); return 1; }); 
		}
		
		public int Delete(string patientsclinicalid)
		{
            return Delete(patientsclinicalid, null);
		}
		
		public int Delete(string patientsclinicalid, int? otherConnectionStringIndex)
		{
			 // Returns whatever dao.Delete reports for this key, unchanged.
			 return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(patientsclinicalid)); 
		}
		
		public int Delete(CPPatientsclinicalData entity)
		{
            // Only Patientsclinicalid is used, and the other fields of the entity play no part in
            // the delete.
            return Delete(entity.Patientsclinicalid);
		}
		
		public int Delete(CPPatientsclinicalData entity, int? otherConnectionStringIndex)
		{
			int result = Delete(entity.Patientsclinicalid, otherConnectionStringIndex);
			return result;
		}

		public void Delete(EntityList<CPPatientsclinicalData> list)
		{
            Delete(list, null);
		}
		
		public void Delete(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex)
		{
			// Unlike the list Insert and Update, no AcceptChange is called on the list after the
			// deletes.
			this.Common(otherConnectionStringIndex, (data, dao) => { foreach (CPPatientsclinicalData entity in list) { dao.Delete(entity.Patientsclinicalid); } return 1; }); 
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity"></param>
		public void Save(CPPatientsclinicalData entity)
		{
            Save(entity, null);
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Save(CPPatientsclinicalData entity, int? otherConnectionStringIndex)
		{
            this.Common(otherConnectionStringIndex, (data, dao) => { 
                // Picks the SQL operation from EditState. For example, an entity in the Added
                // state is inserted and then accepted. Any other state takes the default branch,
                // which returns 1 without touching the database or calling AcceptChange, and
                // Common then commits an empty transaction.
                switch (entity.EditState) 
                { 
                    case  EntityState.Modified: 
                        dao.Update(entity); 
                        break; 
                    case  EntityState.Added: 
                        dao.Insert(entity); 
                        break; 
                    case  EntityState.Deleted: 
                        dao.Delete(entity.Patientsclinicalid); 
                        break; 
                    default:
                        return 1;
                } 
                entity.AcceptChange(); 
                return 1; 
            }); 
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list"></param>
		public void Save(EntityList<CPPatientsclinicalData> list)
		{
            Save(list, null);
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex"></param>
		public void Save(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) => {
                // Entries in DeleteList are deleted by key before the live items are handled, and
                // a null DeleteList simply skips this step.
                if (list.DeleteList != null)
                    foreach(CPPatientsclinicalData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Patientsclinicalid);
                    }
                foreach (CPPatientsclinicalData entity in list) 
                { 
                    // Items whose state is not Modified, Added or Deleted produce no SQL, yet the
                    // list-wide AcceptChange below still covers them.
                    switch (entity.EditState) 
                    { 
                        case  EntityState.Modified: 
                            dao.Update(entity); 
                            break; 
                        case  EntityState.Added: 
                            dao.Insert(entity); 
                            break; 
                        case  EntityState.Deleted: 
                            dao.Delete(entity.Patientsclinicalid); 
                            break; 
                    } 
                } list.AcceptChange(); 
                return 1; 
            }); 
		}

		public EntityList<CPPatientsclinicalData> GetAll()
		{
			 return this.GetAll(null, null, null); 
		}

		public EntityList<CPPatientsclinicalData> GetAll(int? otherConnectionStringIndex)
		{
			 return this.GetAll(null, null, otherConnectionStringIndex); 
		}

		public EntityList<CPPatientsclinicalData> GetAll(bool isOrderBy, string context)
		{
			// With isOrderBy true, GetAll(true, "x") becomes GetAll("x", null, null), so context
			// is used as orderBy. With false it becomes GetAll(null, "x", null), so context is
			// passed as sqlText.
			if (isOrderBy)
			{ return this.GetAll(context, null, null); 
			}
			else
			{ return this.GetAll(null, context, null); 
			}
		}

		public EntityList<CPPatientsclinicalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{ return this.GetAll(context, null, otherConnectionStringIndex); 
			}
			else
			{ return this.GetAll(null, context, otherConnectionStringIndex); 
			}
		}

		public EntityList<CPPatientsclinicalData> GetAll(string orderBy, string sqlText)
		{
			 return this.GetAll(orderBy, sqlText, null); 
		}

		public EntityList<CPPatientsclinicalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			 	 
			// Reads run without a transaction. The finally block closes the connection after
			// dao.GetAll has produced its result, so the list is returned with the connection
			// already closed.
			IDataAccess ac = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			ac.Open();
			try 
			{
				CPPatientsclinicalDAO dao = new CPPatientsclinicalDAO( ac );
				return dao.GetAll( orderBy, sqlText );
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally 
			{
				ac.Close();
			}
		}

		/// <summary>
		/// The where clause is forwarded to the DAO as given, with no ordering and no custom SQL.
		/// </summary>
		public EntityList<CPPatientsclinicalData> Get(string whereClause)
		{
			 return this.Get(whereClause,null,null,null); 
		}

		public EntityList<CPPatientsclinicalData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			 return this.Get(whereClause,null,null,otherConnectionStringIndex); 
		}

		public EntityList<CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same routing as the GetAll(bool, string) overload, with whereClause passed through
			// unchanged in the first slot.
			if (isOrderBy)
			{ return this.Get(whereClause,context,null,null); 
			}
			else
			{ return this.Get(whereClause,null,context,null); 
			}
		}

		public EntityList<CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{ return this.Get(whereClause,context,null,otherConnectionStringIndex); 
			}
			else
			{ return this.Get(whereClause,null,context,otherConnectionStringIndex); 
			}
		}

		public EntityList<CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText)
		{
			 return this.Get(whereClause, orderBy, sqlText,null); 
		}

		public EntityList<CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			
			IDataAccess ac = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			ac.Open();
			try 
			{
				CPPatientsclinicalDAO dao = new CPPatientsclinicalDAO( ac );
				// The three strings reach the DAO unchanged, and how they combine into SQL is
				// decided there.
				return dao.Get( whereClause, orderBy, sqlText );
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally 
			{
				ac.Close();
			}
		}

		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid)
		{
			 return this.GetByPrimaryKey(patientsclinicalid, null, null); 
		}

		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, int? otherConnectionStringIndex)
		{
			 return this.GetByPrimaryKey(patientsclinicalid, null, otherConnectionStringIndex); 
		}

		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText)
		{
			 return this.GetByPrimaryKey(patientsclinicalid, sqlText, null); 
		}

		/// <summary>
		/// sqlText travels to the DAO along with the key, and the connection is opened and closed
		/// around this single call.
		/// </summary>
		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText, int? otherConnectionStringIndex)
		{
			 	
			IDataAccess ac = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			ac.Open();
			try 
			{
				CPPatientsclinicalDAO dao = new CPPatientsclinicalDAO( ac );
				return dao.GetByPrimaryKey(patientsclinicalid, sqlText);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally 
			{
				ac.Close();
			}
		}
		#region 路径管理模块开发
		/// <summary>
		/// 查询出所有设定路径的患者
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentmark"></param>
		/// <returns></returns>
		public DataSet FindOutPathPatients(string inhosid, int currentmark)
		{
			// Always uses the null connection index and returns the DAO's raw DataSet rather than
			// an entity list. inhosid and currentmark are passed through unchanged.
			IDataAccess ac = GetDataAccessByConnectionStringIndex(null);
			ac.Open();
			try
			{
				CPPatientsclinicalDAO dao = new CPPatientsclinicalDAO(ac);
				return dao.FindOutPathPatients(inhosid,currentmark);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				ac.Close();
			}
		}
		#endregion
}
}
