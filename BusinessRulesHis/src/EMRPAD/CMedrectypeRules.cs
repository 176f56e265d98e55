using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.EMRPAD
{
	/// <summary>
	/// Business Rules for CMedrecTypeEntity, please add your business logic here.
	/// </summary>
	public class CMedrectypeRules : BusinessRulesBase,IBusinessRules.His.EMRPAD.ICMedrectypeRules
	{
		#region BaseMethod

        /// <summary>
        /// run a DAO operation inside a transaction
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CMedrectypeDAO, int> func)
        {
            // A null index selects the default connection; every write overload below funnels
            // through here so one connection and one transaction cover the whole call.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            // The transaction is opened before the DAO is built so every statement the delegate
            // issues runs inside it.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);
                // The delegate's return value is passed back unchanged; list overloads return 1 as
                // a fixed marker, not a row count.
                int result = func(dataAccess, dao);
                // Commit happens only after the delegate returns, so a failure on the third of
                // five list items rolls back the first two as well.
                transaction.Commit();
                return result;
            }
            catch (Exception e)
            {
                // Rollback runs before the wrap so the caller never sees a half-applied change;
                // the original exception is kept as the inner exception.
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed on every path, including after a commit or a rethrow.
                dataAccess.Close();
            }
        }

		/// <summary>
		/// insert an entity to database
		/// </summary>
		public int Insert(CMedrectypeData entity)
		{
		    return Insert(entity, null); 
		}

        /// <summary>
        /// insert an entity to database by other connectionstring
        /// </summary>
        public int Insert(CMedrectypeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // DAO operations
                int result = dao.Insert(entity);
                // Change tracking is reset only after the insert succeeded inside the delegate; if
                // the DAO throws, the entity keeps its pending state and can be saved again.
                entity.AcceptChange();
                return result;
            });
        }

		/// <summary>
		/// Insert the <see cref="CMedrectypeData"/> to database
		/// </summary>
		public void Insert(EntityList<CMedrectypeData> list)
		{
            Insert(list, null); 
		}

        /// <summary>
        /// Insert the <see cref="CMedrectypeData"/> to database by other connectionstring
        /// </summary>
        public void Insert(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // DAO operations
                foreach (CMedrectypeData entity in list)
                {
                    // Individual row counts are discarded, so the caller cannot tell how many rows
                    // each insert touched.
                    dao.Insert(entity);
                }
                // The whole list is accepted at once, after every insert has run; a failure part
                // way leaves all entities in their unsaved state.
                list.AcceptChange();
                return 1;
            });
        }

		/// <summary>
		/// update an entity to database
		/// </summary>
		public int Update(CMedrectypeData entity)
		{
			return Update( entity, null);			
		}

        /// <summary>
        /// update an entity to database by other connectionstring
        /// </summary>
        public int Update(CMedrectypeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // DAO operations
                int result = dao.Update(entity);
                // As with insert, the entity is marked unchanged only when the update did not
                // throw.
                entity.AcceptChange();
                return result;
            });
        }

		/// <summary>
		/// Update the <see cref="CMedrectypeData"/> to database
		/// </summary>
		public void Update( EntityList<CMedrectypeData> list )
		{
			Update(list, null);
		}

        /// <summary>
        /// Update the <see cref="CMedrectypeData"/> to database by other connectionstring
        /// </summary>
        public void Update(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // DAO operations
                foreach (CMedrectypeData entity in list)
                {
                    dao.Update(entity);
                }
                // Accepted only after all updates ran, matching the single transaction around the
                // loop.
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// delete an entity to database
        /// </summary>
        public int Delete(string medrecid)
        {
            return Delete(medrecid, null); 
        }
        /// <summary>
        /// delete an entity to database by other connectionstring
        /// </summary>
        public int Delete(string medrecid, int? otherConnectionStringIndex)
        {
            // Deletion is by key alone; the entity's tracking state is not touched here.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(medrecid));
        }
        /// <summary>
        /// delete an entity to database
        /// </summary>
        public int Delete(CMedrectypeData entity)
        {
            // Only the key is read from the entity, so a null entity throws before any connection
            // is opened.
            return Delete(entity.Medrecid);
        }
        /// <summary>
        /// delete an entity to database by other connectionstring
        /// </summary>
        public int Delete(CMedrectypeData entity, int? otherConnectionStringIndex)
        {
            var r = Delete(entity.Medrecid, otherConnectionStringIndex);
            return r;
        }

        /// <summary>
        /// delete a list of entity from database
        /// </summary>
        public void Delete(EntityList<CMedrectypeData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// delete a list of entity from database by other connectionstring
        /// </summary>
        public void Delete(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CMedrectypeData entity in list)
                {
                    // An empty list still opens a connection and commits an empty transaction.
                    dao.Delete(entity.Medrecid);
                }
                return 1;
            });
        }


		/// <summary>
		/// Update the changes of the <see cref="CMedrectypeData"/> to database
		/// </summary>
		public void Save(CMedrectypeData entity)
		{
			Save( entity, null);
		}

        /// <summary>
        /// Update the changes of the <see cref="CMedrectypeData"/> to database by other connectionstring
        /// </summary>
        public void Save(CMedrectypeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //begin---here to update the data to the data base by the dao
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Medrecid);
                            break;
                        default:
                            // Unchanged or other states return early without AcceptChange, so
                            // nothing is written and the state is left as it was.
                            return 1;
                    }
                    //end---------------------------------------------
                    entity.AcceptChange();
                    return 1;
                }
            );
        }

		/// <summary>
		/// Update the changes of the <see cref="CMedrectypeData"/> list to database
		/// </summary>
		public void Save(EntityList<CMedrectypeData> list)
		{
            Save(list, null);
		}

        /// <summary>
        /// Update the changes of the <see cref="CMedrectypeData"/> list to database by other connectionstring
        /// </summary>
        public void Save(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //begin---here to update the data to the data base by the dao
                    foreach (CMedrectypeData entity in list)
                    {
                        // States other than the three handled fall through without a statement,
                        // but the entity is still accepted with the list below.
                        switch (entity.EditState)
                        {
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Medrecid);
                                break;
                        }
                    }
                    // Entities removed from the list are kept in DeleteList; they must be deleted
                    // here because the loop above never sees them.
                    if (list.DeleteList != null)
                    {
                        foreach (CMedrectypeData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Medrecid);
                        }
                    }
                    //end---------------------------------------------
                    list.AcceptChange();
                    return 1;
                }
            );
        }

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll()
        {
            return GetAll(null, null, null);
        }

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(Boolean isOrderBy,string context)
        {
            // A true flag sends the text as the ORDER BY part; false sends it as the full SQL text
            // instead.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(Boolean isOrderBy, string context, int? otherConnectionStringIndex)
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

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Get all entities 
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection but no transaction; the connection is closed in finally even
            // when the DAO throws.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);
                EntityList<CMedrectypeData> result = dao.GetAll(orderBy, sqlText);
                return result;
            }
            catch (Exception e)
            {
                // Read failures are wrapped the same way as write failures, so callers catch one
                // exception type.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, Boolean isOrderBy, string context)
        {
            // The same flag rule as GetAll: true means the text is an ORDER BY, false means it
            // replaces the SQL text.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, Boolean isOrderBy, string context, int? otherConnectionStringIndex)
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

        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }


        /// <summary>
        /// Retrieve the collection of CMedrectypeEntity objects by an SQL "WHERE" clause
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);

                // The where clause is handed to the DAO as given; callers supply it as SQL text.
                EntityList<CMedrectypeData> result = dao.Get(whereClause, orderBy, sqlText);

                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


		/// <summary>
		/// Get the entity
		/// </summary>
		/// <returns>the entity, if it does not exist, return null</returns>
		public CMedrectypeData GetByPrimaryKey(string medrecid)
		{
	    	return GetByPrimaryKey(medrecid, null, null);
		}

        /// <summary>
        /// Get the entity
        /// </summary>
        /// <returns>the entity, if it does not exist, return null</returns>
        public CMedrectypeData GetByPrimaryKey(string medrecid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(medrecid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Retrieve the <see cref="CMedrectypeData"/> by specific sql.
        /// </summary>
        /// <param name="sqlText">You can specify all the text of the SQL sentence</param>
        public CMedrectypeData GetByPrimaryKey(string medrecid, string sqlText)
        {
            return GetByPrimaryKey(medrecid, sqlText, null);
        }

        /// <summary>
        /// Retrieve the <see cref="CMedrectypeData"/> by specific sql.
        /// </summary>
        public CMedrectypeData GetByPrimaryKey(string medrecid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);
                // The DAO result is returned as is; per the summary it is null when no row has the
                // key.
                CMedrectypeData result = dao.GetByPrimaryKey(medrecid, sqlText);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		#endregion

        #region Extended Method
        /// <summary>
        /// 新增。
        /// </summary>
        public EntityList<CMedrectypeData> GetAllByUseType(string usetype, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);

                // The use type is passed unchanged to the DAO; no filtering or checks happen at
                // this layer.
                EntityList<CMedrectypeData> result = dao.GetAllByUseType(usetype);

                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 新增。
        /// </summary>
        public EntityList<CMedrectypeData> GetByGradeId(string gradeId, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                CMedrectypeDAO dao = new CMedrectypeDAO(dataAccess);

                // The grade id is passed unchanged to the DAO, and any failure comes back wrapped
                // like the other reads.
                EntityList<CMedrectypeData> result = dao.GetByGradeId(gradeId);

                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
