/*
 * Wraps the CP_PatientsDischarge data access object in business-rule methods that insert, update,
 * delete, save and read discharge records keyed by patientsclinicalid and pdnumber. Every write
 * goes through Common, which opens a connection chosen by an optional connection-string index,
 * runs the work inside one transaction and closes the connection afterwards. Read methods open and
 * close a connection without a transaction. Overloads without the index pass null. Overloads
 * taking isOrderBy route context to either the order-by or the SQL-text argument before reaching
 * the method that does the work.
 */
using Sylatro.Data;
using EntityDAO.His.ClinicalPathway;
using SystemFramework.NewCommon;
using IBusinessRules.His.ClinicalPathway;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    ///  表名：CP_PatientsDischarge
    /// </summary>
	public class CPPatientsdischargeRules : BusinessRulesBase , ICPPatientsdischargeRules
	{
        #region Common
        /// <summary>
        /// Shared transaction wrapper for every write. It opens the connection, begins a
        /// transaction, gives the callback a DAO bound to that same connection, commits, and
        /// returns whatever the callback returned.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, 
                                            System.Func<IDataAccess,CPPatientsdischargeDAO , int> func)
        {
            // A null index is handed unchanged to the base class lookup, which picks the
            // connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CPPatientsdischargeDAO dao = new CPPatientsdischargeDAO(data);
                // The DAO and the transaction share one data access object, so every statement the
                // callback issues is committed or rolled back together.
                int result = func(data,dao);
                trans.Commit();
                return result;
            }
            catch (System.Exception ex)
            {
                // Any failure in the callback, including one partway through a list, undoes all of
                // its statements. The error is then rethrown as LogonException with the original
                // message, and the original exception as inner.
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed after either
                // commit or rollback.
                data.Close();
            }
        }
        #endregion

        #region ICPPatientsdischargeRules 成员
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // Reached only if dao.Insert did not throw, so a failed insert leaves the entity's
                // edit state as it was.
                entity.AcceptChange();
                return result;
            });
        }
        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All rows are inserted in one transaction: if the third of five fails, the first
                // two are rolled back as well. Per-row counts are discarded, and 1 is returned
                // only to satisfy Common.
                foreach (EntityData.His.ClinicalPathway.CPPatientsdischargeData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            return Update(entity, null);
        }
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.ClinicalPathway.CPPatientsdischargeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// Removes the record matching both key parts, in its own transaction, and returns the
        /// DAO's result.
        /// </summary>
        public int Delete(string patientsclinicalid, int pdnumber)
        {
            return Delete(patientsclinicalid,pdnumber, null);
        }
        public int Delete(string patientsclinicalid, int pdnumber, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(patientsclinicalid, pdnumber));
        }
        /// <summary>
        /// Uses only the two key fields of the entity. Its other values and its edit state are
        /// ignored, and AcceptChange is not called.
        /// </summary>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            return Delete(entity.Patientsclinicalid, entity.Pdnumber);
        }
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Patientsclinicalid,entity.Pdnumber, otherConnectionStringIndex);
            return result;
        }
        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex)
        {
            // Deletes every listed row by key in one transaction. Unlike the list insert and
            // update, this does not accept the list's changes afterwards.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.ClinicalPathway.CPPatientsdischargeData entity in list)
                {
                    dao.Delete(entity.Patientsclinicalid, entity.Pdnumber);
                }
                return 1;
            });
        }
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            Save(entity, null);
        }
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's edit state selects the DAO call: Modified updates, Added inserts
                // and Deleted deletes by key. UnChanged and any other state return early without
                // touching the database or calling AcceptChange.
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
                        dao.Delete(entity.Patientsclinicalid, entity.Pdnumber);
                        break;
                    default:
                        return 1;
                }
                // Reached only for the three states that wrote to the database, including Deleted.
                entity.AcceptChange();
                return 1;
            });
        }
        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // DeleteList may be null. Its rows are deleted by key before any row of the list
                // itself is written, so a row re-added with the same key is inserted only after
                // the old one is gone.
                if(list.DeleteList!=null)
                {
                    foreach (EntityData.His.ClinicalPathway.CPPatientsdischargeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Patientsclinicalid, entity.Pdnumber);
                    }
                }
                // Each row is dispatched on its edit state as in the single-entity Save, and
                // UnChanged rows are skipped. Example: rows in states Added, UnChanged and
                // Modified produce one insert and one update.
                foreach (EntityData.His.ClinicalPathway.CPPatientsdischargeData entity in list)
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
                            dao.Delete(entity.Patientsclinicalid, entity.Pdnumber);
                            break;
                        default:
                            break;
                    }
                }
                // Accepts the list's changes only after every row has been written without error.
                list.AcceptChange();
                return 1;
            });
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll()
        {
            return GetAll(null,null, null);
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null,null, otherConnectionStringIndex);
        }
        /// <summary>
        /// context becomes the order-by text when isOrderBy is true, and the SQL text otherwise.
        /// For example, GetAll(true, "Pdnumber") calls GetAll("Pdnumber", null, null).
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy,string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
    	/// <summary>
    	/// Reads need no transaction. The connection is opened, the DAO's list is returned, and the
    	/// connection is closed in finally whether or not the query throws. Failures are rethrown
    	/// as LogonException with the original as inner exception.
    	/// </summary>
    	public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CPPatientsdischargeDAO dao = new CPPatientsdischargeDAO( dataAccess );
                EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> entityList =  dao.GetAll(orderBy, sqlText);
                return entityList;
            }
            catch(System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause)
		{
			return Get(whereClause,null,null, null);
		}
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Same routing as the GetAll overloads: context is passed as orderBy when isOrderBy is
        /// true and as sqlText otherwise, with whereClause unchanged.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause,orderBy,sqlText,null);
        }
		/// <summary>
		/// Passes whereClause, orderBy and sqlText unchanged to the DAO, which builds the query,
		/// and returns its list as is.
		/// </summary>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex)
		{
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CPPatientsdischargeDAO dao = new CPPatientsdischargeDAO( dataAccess );
                EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> entityList =  dao.Get(whereClause,orderBy,sqlText);
                return entityList;
            }
            catch(System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		/// <summary>
		/// Looks up one record by both key parts. What comes back when no row matches depends on
		/// dao.GetByPrimaryKey.
		/// </summary>
		public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber)
        {
            return GetByPrimaryKey(patientsclinicalid, pdnumber, null, null);
        }
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(patientsclinicalid, pdnumber, null, otherConnectionStringIndex);
        }
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText)
        {
            return GetByPrimaryKey(patientsclinicalid, pdnumber, sqlText, null);
        }
		/// <summary>
		/// sqlText is forwarded to the DAO together with the key. Overloads without it pass null.
		/// </summary>
		public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText, int? otherConnectionStringIndex)
		{
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CPPatientsdischargeDAO dao = new CPPatientsdischargeDAO( dataAccess );
                EntityData.His.ClinicalPathway.CPPatientsdischargeData entity = dao.GetByPrimaryKey(patientsclinicalid,pdnumber, sqlText);
                return entity;
            }
            catch(System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		#endregion 成员
	}
}
