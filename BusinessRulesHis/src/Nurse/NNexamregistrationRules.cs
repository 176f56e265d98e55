using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using EntityDAO.His.Nurse;
using EntityDAO.His.Common;
using IBusinessRules.His.Nurse;

namespace BusinessRules.His.Nurse
{
    /// <summary>
    /// This class has implemented the NNexamregistrationRules interface.
    /// It describes the service requirements of insert, update and delete on NNexamregistration in NNexamregistration.cs file.
    /// </summary>
    public class NNexamregistrationRules : SystemFramework.NewCommon.BusinessRulesBase, INNexamregistrationRules
    {
        #region Update
        /// <summary>
        /// Shared transaction wrapper for every write in this class. It opens the connection chosen
        /// by otherConnectionStringIndex, with null meaning the default, begins one transaction and
        /// runs func with a DAO bound to that connection, so all of func's DAO calls commit or roll
        /// back together. Any exception rolls back and is rethrown as LogonException, keeping the
        /// original as InnerException. The connection is closed on both paths.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, NNexamregistrationDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            // The transaction must begin before the DAO is built and used, otherwise its
            // statements would run outside the transaction and could not be rolled back.
            tx.Begin();

            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                int resultInt = func(data, dao);
                // Commit only after func returns. If func throws part way through a batch, none of
                // its earlier statements are kept.
                tx.Commit();

                return resultInt;
            }
            catch (Exception ex)
            {
                // The rollback runs before the rethrow so the connection is closed with no pending
                // transaction.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after Commit or Rollback, so a transaction is never left open on a
                // closed connection.
                data.Close();
            }
        }

        /// <summary>
        /// Insert a new NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>		
        public int Insert(NNexamregistrationData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Insert a new NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        /// <param name ="otherConnectionStringIndex"></param>
        public int Insert(NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result, as passed back through Common.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // A new id is always generated here and overwrites any id the caller set. The
                // serial value is left-padded with zeros to 10 characters, so "123" becomes
                // "0000000123". A value already 10 or more characters long is not changed.
                entity.Examregistrationid = new EntityDAO.His.Common.MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');

                // The operator timestamp is the application server's clock at insert time, not a
                // value supplied by the caller.
                entity.Operatordate = DateTime.Now;                
                int resultInt = dao.Insert(entity);

                // The entity is marked unchanged only after a successful DAO insert. If the
                // transaction later fails to commit, the entity still reads as unchanged even
                // though nothing was stored.
                entity.AcceptChange();
                return resultInt;
            });
        }

        /// <summary>
        /// Insert a batch of NNexamregistrations into database
        /// </summary>
        /// <param name="list">Instances of NNexamregistrationData.</param>
        public void Insert(EntityList<NNexamregistrationData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Insert a batch of NNexamregistrations into database
        /// </summary>
        /// <param name="list">Instances of NNexamregistrationData.</param>
        /// <param name="otherConnectionStringIndex">
        ///  0: question ConnectionStrings dbconn
        ///  1: his      ConnectionStrings dbconn4his
        ///  2: lis      ConnectionStrings dbconn4lis
        ///  3: emr      ConnectionStrings dbconn4emr
        ///  4: medidata ConnectionStrings dbconn4medidata
        /// </param>
        public void Insert(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction: one failure rolls back the whole
            // batch. An empty list commits nothing and still returns normally.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNexamregistrationData entity in list)
                {
                    // Each entity gets its own serial number, fetched in list order, so ids rise
                    // in the order the list is iterated. Rolling back the batch does not undo
                    // anything MaxSerialNo did outside this DAO.
                    entity.Examregistrationid = new EntityDAO.His.Common.MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');

                    entity.Operatordate = DateTime.Now;                    
                    dao.Insert(entity);
                }

                // The whole list is marked unchanged only after every insert succeeded. The return
                // value 1 is fixed and is not a row count.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Update a new NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        public int Update(NNexamregistrationData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Update a new NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        /// <param name ="otherConnectionStringIndex"></param>
        public int Update(NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            // Update stamps Operatordate but leaves Examregistrationid as it is. The DAO locates
            // the row by the entity's existing id.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Operatordate is overwritten on every update, so it records the last change, not
                // the creation.
                entity.Operatordate = DateTime.Now;                
                int resultInt = dao.Update(entity);

                entity.AcceptChange();
                return resultInt;
            });
        }

        /// <summary>
        /// Update a batch of NNexamregistrations into database
        /// </summary>
        /// <param name="list">Instance of NNexamregistrationData.</param>
        public void Update(EntityList<NNexamregistrationData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Update a batch of NNexamregistrations into database
        /// </summary>
        /// <param name="list">Instance of NNexamregistrationData.</param>
        /// <param name="otherConnectionStringIndex">
        ///  0: question ConnectionStrings dbconn
        ///  1: his      ConnectionStrings dbconn4his
        ///  2: lis      ConnectionStrings dbconn4lis
        ///  3: emr      ConnectionStrings dbconn4emr
        ///  4: medidata ConnectionStrings dbconn4medidata
        /// </param>
        public void Update(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            // Batch update in one transaction. The fixed result 1 does not reflect how many rows
            // matched.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    entity.Operatordate = DateTime.Now;                    
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Delete the NNexamregistrations defined by the primary keys. 
        /// </summary>
        /// <param name="examregistrationid">examregistrationid</param>
        public int Delete(string examregistrationid)
        {
            return Delete(examregistrationid, null);
        }

        /// <summary>
        /// Delete the NNexamregistrations defined by the primary keys. 
        /// </summary>
        /// <param name="examregistrationid">examregistrationid</param>
        /// <param name ="otherConnectionStringIndex"></param>
        public int Delete(string examregistrationid, int? otherConnectionStringIndex)
        {
            // Returns the DAO's delete result for this single id, run in its own transaction.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(examregistrationid);
            });
        }

        /// <summary>
        /// Delete the given NNexamregistration.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>	
        public int Delete(NNexamregistrationData entity)
        {
            // The entity's in-memory state is not changed after the delete. Only the id is used.
            return Delete(entity.Examregistrationid);
        }

        /// <summary>
        /// Delete the given NNexamregistration.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        /// <param name ="otherConnectionStringIndex"></param>
        public int Delete(NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            int resInt = Delete(entity.Examregistrationid, otherConnectionStringIndex);
            return resInt;
        }

        /// <summary>
        /// Delete the given batch of NNexamregistrations.
        /// </summary>
        /// <param name="list">Instances of NNexamregistrationData.</param>
        public void Delete(EntityList<NNexamregistrationData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Delete the given batch of NNexamregistrations.
        /// </summary>
        /// <param name="list">Instances of NNexamregistrationData.</param>
        /// <param name="otherConnectionStringIndex">
        ///  0: question ConnectionStrings dbconn
        ///  1: his      ConnectionStrings dbconn4his
        ///  2: lis      ConnectionStrings dbconn4lis
        ///  3: emr      ConnectionStrings dbconn4emr
        ///  4: medidata ConnectionStrings dbconn4medidata
        /// </param>
        public void Delete(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            // Every id is deleted inside one transaction. The list is not marked unchanged
            // afterwards, unlike Insert and Update.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Examregistrationid);
                }
                return 1;
            });
        }

        /// <summary>
        /// Save the NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        public void Save(NNexamregistrationData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Save the NNexamregistration into database after validation has passed.
        /// </summary>
        /// <param name="entity">Instance of NNexamregistrationData.</param>
        /// <param name ="otherConnectionStringIndex"></param>
        public void Save(NNexamregistrationData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState. Unlike Insert, a New entity here is inserted with whatever
            // Examregistrationid and Operatordate it already carries. No serial number is fetched
            // and no timestamp is set.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Deleted:
                        dao.Delete(entity.Examregistrationid);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    // For any other state nothing is written and AcceptChange is skipped, so the
                    // entity keeps its state.
                    default:
                        return 1;
                }

                // Reached only after a Deleted, New or Updated write succeeded inside the
                // transaction.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Save the list of NNexamregistrations into database after validation has passed.
        /// </summary>
        /// <param name="list">Instance of NNexamregistrationData.</param>
        public void Save(EntityList<NNexamregistrationData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Save the list of NNexamregistrations into database after validation has passed.
        /// </summary>
        /// <param name="list">Instance of NNexamregistrationData.</param>
        /// <param name="otherConnectionStringIndex">
        ///  0: question ConnectionStrings dbconn
        ///  1: his      ConnectionStrings dbconn4his
        ///  2: lis      ConnectionStrings dbconn4lis
        ///  3: emr      ConnectionStrings dbconn4emr
        ///  4: medidata ConnectionStrings dbconn4medidata
        /// </param>
        public void Save(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex)
        {
            // Saves the whole list in one transaction, using the same dispatch as the
            // single-entity Save. New entities keep their existing ids, and entities in any other
            // state are skipped.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNexamregistrationData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Deleted:
                            dao.Delete(entity.Examregistrationid);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                    }
                }

                // DeleteList is handled after the pass over the live entities, so rows removed
                // from the list are deleted in the same transaction. A null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (NNexamregistrationData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Examregistrationid);
                    }
                }

                // AcceptChange runs only after both passes succeed. A failure anywhere rolls back
                // every statement and leaves the list's states as they were.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion 

        #region GetData

        /// <summary>
        /// Read-only lookups from here on run without a transaction, on the default connection
        /// (null index). Failures are rethrown as plain Exception, not LogonException as in the
        /// write methods and in GetAll and Get.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                // The DataSet is returned before finally closes the connection, so the DAO must
                // return filled, disconnected data.
                return dao.GetDataFill(codeno);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetData()
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.GetData();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// officeid is typed object and is passed to the DAO unchanged.
        /// </summary>
        public DataSet FindNurse(object officeid)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.FindNurse(officeid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks nurses up by office name instead of id.
        /// </summary>
        public DataSet FindNurseMX(string officename)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.FindNurseMX(officename);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet GetID(string codeno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetUserID(string userid)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetFill(string SysID)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.GetFill(SysID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region Get方法
        /// <summary>
        /// Retrieve all NNexamregistrations.
        /// </summary>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll()
        {
            // Null orderBy, sqlText and connection index are passed through, leaving the defaults
            // to the DAO.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// Retrieve all NNexamregistrations.
        /// </summary>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Retrieve all NNexamregistrations which can be sorted by the column specified in the orderBy.
        /// </summary>
        /// <param name="isOrderBy">If isOrderBy is true then the context is the name of orderBy or context.</param>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll(bool isOrderBy, string context)
        {
            // context is used either as the order-by column or as the sqlText, never as both.
            // isOrderBy picks which one.
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);

        }

        /// <summary>
        /// Retrieve all NNexamregistrations which can be sorted by the column specified in the orderBy.
        /// </summary>
        /// <param name="isOrderBy">If isOrderBy is true then the context is the name of orderBy or context.</param>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);

        }

        /// <summary>
        /// Retrieve all NNexamregistrations which can be sorted by the column specified in the orderBy.
        /// </summary>
        /// <param name="orderBy">The column in the table to be sorted by.</param>
        /// <param name="sqlText">Sql text.</param>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Retrieve all NNexamregistrations which can be sorted by the column specified in the orderBy.
        /// </summary>
        /// <param name="orderBy">The column in the table to be sorted by.</param>
        /// <param name="sqlText">Sql text.</param>
        /// <returns>Data of NNexamregistrations.</returns>
        public EntityList<NNexamregistrationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Unlike the GetData lookups, this honours otherConnectionStringIndex and wraps
            // failures in LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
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
            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by the column name with value.
            /// </summary>
            /// <param name="whereClause">The column name to be queried.</param>
            /// <returns>Data of NNexamregistrations.</returns>
            public EntityList<NNexamregistrationData> Get(string whereClause)
            {
                return Get(whereClause, null, null, null);
            }

            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by array of column names with values.
            /// </summary>
            /// <param name="whereClause">The column name to be queried.</param>
            /// <returns>Data of NNexamregistrations.</returns>
            public EntityList<NNexamregistrationData> Get(string whereClause, int? otherConnectionStringIndex)
            {
                return Get(whereClause, null, null, otherConnectionStringIndex);
            }

            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by the column name with value. Sorted in ascending order only by the column specified in the orderBy parameter.
            /// </summary>
            /// <param name="isOrderBy">If isOrderBy is true then the context is the name of orderBy or context.</param>
			/// <returns>Data of NNexamregistrations.</returns>
            public EntityList<NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context)
            {
                // As in GetAll, isOrderBy decides whether context becomes orderBy or sqlText.
                // whereClause is always passed through.
                if (isOrderBy)
                    return Get(whereClause, context, null, null);
                else
                    return Get(whereClause, null, context, null);

            }

            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by the column name with value. Sorted in ascending order only by the column specified in the orderBy parameter.
            /// </summary>
            /// <param name="isOrderBy">If isOrderBy is true then the context is the name of orderBy or context.</param>
			/// <returns>Data of NNexamregistrations.</returns>
            public EntityList<NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
            {
                if (isOrderBy)
                    return Get(whereClause, context, null, otherConnectionStringIndex);
                else
                    return Get(whereClause, null, context, otherConnectionStringIndex);

            }

            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by the column name with value. Sorted in ascending order only by the column specified in the orderBy parameter.
            /// </summary>
            /// <param name="whereClause">The column name to be queried.</param>
            /// <param name="orderBy">The column in the table to be sorted by.</param>
            /// <param name="sqlText">Sql text.</param>
			/// <returns>Data of NNexamregistrations.</returns>
			public EntityList<NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText)
			{
                return Get(whereClause, orderBy, sqlText, null);
            }

            /// <summary>
            /// Retrieve NNexamregistrations according to the query condition specified by the column name with value. Sorted in ascending order only by the column specified in the orderBy parameter.
            /// </summary>
            /// <param name="whereClause">The column name to be queried.</param>
            /// <param name="orderBy">The column in the table to be sorted by.</param>
            /// <param name="sqlText">Sql text.</param>
			/// <returns>Data of NNexamregistrations.</returns>
			public EntityList<NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
			{
	            // Read without a transaction. The connection is closed in finally whether or not
	            // the query throws.
	            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
	            data.Open();
				try
				{
					NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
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
        /// <summary>
        /// Delegates with no sqlText and the default connection.
        /// </summary>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid)
        {
            return GetByPrimaryKey(examregistrationid, null, null);
        }
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(examregistrationid, null, otherConnectionStringIndex);
        }
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText)
        {
            return GetByPrimaryKey(examregistrationid, sqlText, null);
        }
        /// <summary>
        /// What comes back when no row matches is decided by the DAO. This method passes its result
        /// through unchanged.
        /// </summary>
        public EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NNexamregistrationDAO dao = new NNexamregistrationDAO(data);
                return dao.GetByPrimaryKey(examregistrationid, sqlText);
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
    }
}
