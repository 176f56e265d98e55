/*
 * Saves and loads patient-info rows through the patient-info DAO, on a database chosen by an
 * optional connection string index. Every write goes through Common, which opens the connection,
 * runs the DAO calls inside one transaction and commits. On failure Common rolls back, rethrows
 * the error wrapped in a LogonException and closes the connection. Reads open a connection without
 * a transaction, make one DAO query and close it. Each operation also has shorter overloads that
 * pass null for the index and for unused query parts.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;
namespace BusinessRules.His.MedicalRecord
{
    using EntityData = EntityData.His;
    using EntityDAO = EntityDAO.His;
    using BusinessRules = BusinessRules.His;

    public class TPatientInfoRules : BusinessRulesBase
    {
        /// <summary>
        /// Runs func with a fresh DAO inside one transaction and returns whatever func returns. The
        /// connection is closed in finally on success and failure alike, so callers never manage
        /// it.
        /// </summary>
        int
        Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.MedicalRecord.TPatientInfoDAO, int> func)
        {
            // A null index is passed straight through, and the base class decides which connection
            // that means.
            var dataAccess=this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            // The transaction is begun only after Open, because SingleTransaction is built on the
            // already opened data access object.
            var singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();

            try
            {
                var tPatientInfoDAO = new EntityDAO.MedicalRecord.TPatientInfoDAO(dataAccess);
                // All DAO calls made by func share this transaction, so a batch is committed or
                // rolled back as a whole.
                int method_result=func(dataAccess, tPatientInfoDAO);
                singleTransaction.Commit();

                return method_result;
            }
            catch (Exception ex)
            {
                // Rolling back before rethrowing undoes every DAO call already made by func,
                // including earlier items of a list.
                singleTransaction.Rollback();

                // The original exception is kept as the inner exception and its message is copied,
                // so callers see the cause through the wrapper.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public int Insert(EntityData.MedicalRecord.TPatientInfoData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(EntityData.MedicalRecord.TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
            (data, dao)=>
            {
                // AcceptChange runs only if the DAO insert returned without throwing, so a failed
                // insert leaves the entity's edit state untouched.
                int iResult=dao.Insert(entity);

                entity.AcceptChange();

                return iResult;
            });
        }

        public void Insert(EntityList<EntityData.MedicalRecord.TPatientInfoData> list)
        {
            this.Insert(list, null);
        }

        public void Insert(EntityList<EntityData.MedicalRecord.TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                    (data, dao)=>
                    {
                        // If any item throws, control leaves the loop, Common rolls back the
                        // earlier inserts and list.AcceptChange is not reached.
                        foreach (var item in list)
			            {
				            dao.Insert(item);
			            }

                        list.AcceptChange();

                        // The list overloads return void, so this fixed 1 only satisfies Common's
                        // int signature.
                        return 1;
                    });
        }		

        public int Update(EntityData.MedicalRecord.TPatientInfoData entity)
        {
            return this.Update(entity, null);
        }

        public int Update(EntityData.MedicalRecord.TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The count from dao.Update is returned to the caller unchanged, after
                    // AcceptChange has run on the entity.
                    int iResult = dao.Update(entity);

                    entity.AcceptChange();

                    return iResult;
                });
        }

        public void Update(EntityList<EntityData.MedicalRecord.TPatientInfoData> list)
        {
            this.Update(list, null);
        }

        public void Update(EntityList<EntityData.MedicalRecord.TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                    (data, dao) =>
                    {
                        // Items are updated in list order within one transaction, and an empty
                        // list commits without any DAO call.
                        foreach (var item in list)
			            {
				            dao.Update(item);
			            }
                        
                        list.AcceptChange();

                        return 1;
                    });
        }

        public int Delete(string diagnoseid)
        {
            return this.Delete(diagnoseid, null);
        }

        public int Delete(string diagnoseid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // No AcceptChange happens here because only a key is given, with no entity to
                    // mark.
                    return dao.Delete(diagnoseid);
                });
        }

        public int Delete(EntityData.MedicalRecord.TPatientInfoData entity)
        {
            // This overload passes only the key, so the delete runs on the default connection,
            // with a null index.
            return this.Delete(entity.Diagnoseid);
        }

        public int Delete(EntityData.MedicalRecord.TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            // Delegates by key, and the entity itself is neither changed nor accepted.
            int returnInt = this.Delete(entity.Diagnoseid, otherConnectionStringIndex);
            return returnInt;
        }

        public void Delete(EntityList<EntityData.MedicalRecord.TPatientInfoData> list)
        {
            this.Delete(list, null);
        }

        public void Delete(EntityList<EntityData.MedicalRecord.TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Every item is deleted by its Diagnoseid whatever its EditState, and no
                    // AcceptChange is called on the list.
                    foreach (var item in list)
			        {
				        dao.Delete(item.Diagnoseid);
			        }
                    
                    return 1;
                });
        }
		
        public void Save(EntityData.MedicalRecord.TPatientInfoData entity)
        {
            this.Save(entity, null);
        }

        public void Save(EntityData.MedicalRecord.TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // EditState picks the DAO call: Modified becomes Update, Added becomes Insert
                    // and Deleted becomes Delete by key.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Diagnoseid);
                            break;
                        default:
                            // Any other state makes no DAO call and returns before AcceptChange,
                            // so the commit is empty and the entity is left as it was.
                            return 1;
                    }
                    
                    entity.AcceptChange();
                    
                    return 1;
                });
        }

        public void Save(EntityList<EntityData.MedicalRecord.TPatientInfoData> list)
        {
            this.Save(list, null);
        }

        public void Save(EntityList<EntityData.MedicalRecord.TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (var item in list)
			        {
				        // Items in states other than Modified, Added or Deleted are skipped. For
				        // example, a list with one Added, one Modified and one unchanged item
				        // makes one Insert and one Update.
				        switch (item.EditState)
				        {
					        case EntityState.Modified:
						        dao.Update(item);
						        break;
					        case EntityState.Added:
						        dao.Insert(item);
						        break;
					        case EntityState.Deleted:
						        dao.Delete(item.Diagnoseid);
						        break;
				        }

			        }
			
			        // DeleteList may be null. When it is set, each of its items is deleted by key
			        // in the same transaction, after the pass over the main list.
			        if (list.DeleteList != null) {
				        foreach (var item in list.DeleteList)
				        {
					        dao.Delete(item.Diagnoseid);
				        }
			        }
			        // AcceptChange runs once for the whole list, only after every insert, update
			        // and delete has succeeded.
			        list.AcceptChange();

                    return 1;
                });
		}

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll()
        {
            // Both nulls bind to the string overload, because null cannot convert to bool.
            return this.GetAll(null, null, null);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll(bool isOrderBy, string context)
        {
            return this.GetAll(isOrderBy, context, null);
        }
        
        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The flag decides where context goes. For example, GetAll(true, "Name") sends "Name"
            // as orderBy with a null sqlText, while false sends it as sqlText with a null orderBy.
            if (isOrderBy)
            {
		        return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
		        return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try 
            {
                EntityDAO.MedicalRecord.TPatientInfoDAO tPatientInfoDAO = new EntityDAO.MedicalRecord.TPatientInfoDAO(dataAccess);
                // The list is returned from inside try, and finally still closes the connection
                // before the caller receives it.
                return tPatientInfoDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            return this.Get(whereClause, isOrderBy, context, null);
        }
        
        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // As in GetAll, the flag routes context into either the orderBy or the sqlText slot,
            // and whereClause is passed through unchanged.
            if (isOrderBy)
            {
		        return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
		        return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<EntityData.MedicalRecord.TPatientInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                EntityDAO.MedicalRecord.TPatientInfoDAO tPatientInfoDAO = new EntityDAO.MedicalRecord.TPatientInfoDAO(dataAccess);
		        // No transaction is used for reads. A query error is wrapped in a LogonException
		        // the same way writes are.
		        return tPatientInfoDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public EntityData.MedicalRecord.TPatientInfoData GetByPrimaryKey(string diagnoseid)
        {
            return this.GetByPrimaryKey(diagnoseid, null, null);
        }

        public EntityData.MedicalRecord.TPatientInfoData GetByPrimaryKey(string diagnoseid, int? otherConnectionStringIndex)
        {
	        // Passes a null sqlText, so the lookup uses only the key.
	        return this.GetByPrimaryKey(diagnoseid, null, otherConnectionStringIndex);
        }

        public EntityData.MedicalRecord.TPatientInfoData GetByPrimaryKey(string diagnoseid, string sqlText)
        {
	        return this.GetByPrimaryKey(diagnoseid, sqlText, null);
        }

        public EntityData.MedicalRecord.TPatientInfoData GetByPrimaryKey(string diagnoseid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();

            try
            {
                EntityDAO.MedicalRecord.TPatientInfoDAO tPatientInfoDAO = new EntityDAO.MedicalRecord.TPatientInfoDAO(dataAccess);
		        // The result is returned exactly as the DAO gives it for this key and optional
		        // sqlText.
		        return tPatientInfoDAO.GetByPrimaryKey(diagnoseid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
