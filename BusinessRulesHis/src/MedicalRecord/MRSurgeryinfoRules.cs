/*
 * Exposes insert, update, delete, save and query operations on surgery-info records by wrapping
 * MRSurgeryinfoDAO calls in connection handling. Every overload without an index passes null as
 * the connection-string index, which is handed to GetDataAccessByConnectionStringIndex to pick the
 * connection. Write operations all go through Common, so each call runs in one transaction that
 * commits only if every DAO call inside it returns normally. Read operations open a plain
 * connection with no transaction. Both paths close the connection in a finally block and rethrow
 * any exception as LogonException with the original as the inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using Sylatro.Data;


using EntityDAO.His.MedicalRecord;
using EntityData.His.MedicalRecord;

namespace BusinessRules.His.MedicalRecord
{
  public  class MRSurgeryinfoRules:BusinessRulesBase 
  {
        /// <summary>
        /// Opens the connection, begins a transaction, builds a DAO on that same connection and
        /// runs func. func's return value is returned after Commit. If func or Commit throws, the
        /// transaction is rolled back and the error is wrapped in LogonException. The finally block
        /// closes the connection after either commit or rollback, so callers never receive an open
        /// connection.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MRSurgeryinfoDAO, int> func)
		{
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                MRSurgeryinfoDAO dao = new MRSurgeryinfoDAO(data);
                // func gets both the data access and the DAO. The lambdas in this class only use
                // the DAO.
                int res = func(data, dao);
                tran.Commit();
                return res;
            }
            catch (System.Exception ee)
            {
                tran.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }

        public  int Insert(MRSurgeryinfoData entity)
        {
            return Insert(entity, null);
        }
        
        /// <summary>
        /// Returns whatever dao.Insert returns. AcceptChange runs inside func, so it happens after
        /// the insert succeeds but before Common commits the transaction.
        /// </summary>
        public  int Insert(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                ((EntityBase)entity).AcceptChange();
                return result;
            });
        }
        
        public  void Insert(EntityList<MRSurgeryinfoData> list)
        {
            Insert(list, null);
        }
        
        /// <summary>
        /// All inserts share one transaction. If the third of five inserts throws, the first two
        /// are rolled back and list.AcceptChange is never reached. An empty list makes no DAO calls
        /// but still commits and calls AcceptChange. The constant 1 is discarded by this void
        /// method.
        /// </summary>
        public  void Insert(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSurgeryinfoData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public  int Update(MRSurgeryinfoData entity)
        {
            return Update(entity, null);
        }
        
        /// <summary>
        /// Same flow as the single Insert: the DAO update result is returned, and the entity is
        /// accepted only after the update returns without throwing.
        /// </summary>
        public  int Update(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                ((EntityBase)entity).AcceptChange();
                return result;
            });
        }
        
        public  void Update(EntityList<MRSurgeryinfoData> list)
        {
            Update(list, null);
        }
        
        /// <summary>
        /// Updates every item in one transaction, with the same all-or-nothing rollback and
        /// empty-list behaviour as the list Insert.
        /// </summary>
        public  void Update(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSurgeryinfoData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public  int Delete(string baseinfoid, int id)
        {
            return Delete(baseinfoid, id, null);
        }
        
        /// <summary>
        /// Records are addressed by the pair baseinfoid and id. The DAO's return value is passed
        /// straight back.
        /// </summary>
        public  int Delete(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(baseinfoid, id));
        }

        /// <summary>
        /// Reads the key from the entity and uses the default connection, because it forwards to
        /// the two-argument Delete. The entity's edit state is not changed.
        /// </summary>
        public  int Delete(MRSurgeryinfoData entity)
        {
            return Delete(entity.Baseinfoid, entity.Id);
        }
        
        public  int Delete(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            int res = Delete(entity.Baseinfoid,entity.Id,otherConnectionStringIndex);
            return res;
        }

        public  void Delete(EntityList<MRSurgeryinfoData> list)
        {
            Delete(list, null);
        }
        
        /// <summary>
        /// Deletes each item by its key in one transaction. Unlike the list Insert and Update, this
        /// never calls AcceptChange on the list.
        /// </summary>
        public  void Delete(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (MRSurgeryinfoData entity in list)
                {
                    dao.Delete(entity.Baseinfoid,entity.Id);
                }
                return 1;
            });
        }

        public  void Save(MRSurgeryinfoData entity)
        {
            Save(entity, null);
        }
        
        /// <summary>
        /// Chooses the DAO call from the entity's EditState. Any other state makes no DAO call and
        /// returns before AcceptChange, so the entity's state is left as it was, and Common commits
        /// an empty transaction.
        /// </summary>
        public  void Save(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        { 
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (((EntityBase)entity).EditState)
                {
                    case EntityState.Deleted: dao.Delete(entity.Baseinfoid,entity.Id); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    case EntityState.Modified: dao.Update(entity); break;
                    default: return 1;
                }
                ((EntityBase)entity).AcceptChange();
                return 1;
            });
        }
        
        public  void Save(EntityList<MRSurgeryinfoData> list)
        {
            Save(list, null);
        }
        
        public  void Save(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data, dao) =>
            {
                // Items in DeleteList are deleted before the loop over the live items, so a live
                // item re-added with the key of a removed row is inserted after that row's delete
                // and stays.
                if (list.DeleteList != null)
                {
                    // Entries in DeleteList are deleted by key whatever their EditState is.
                    foreach (MRSurgeryinfoData item in list.DeleteList)
                    {
                        dao.Delete(item.Baseinfoid, item.Id);
                    }
                }
                foreach (MRSurgeryinfoData item in list)
                {
                    // Items in states other than Deleted, Added or Modified are skipped.
                    // AcceptChange is then applied to the whole list once, only after every item
                    // has been handled.
                    switch (((EntityBase)item).EditState)
                    {
                        case EntityState.Deleted: dao.Delete(item.Baseinfoid, item.Id); break;
                        case EntityState.Added: dao.Insert(item); break;
                        case EntityState.Modified: dao.Update(item); break;
                    }
                }
                list.AcceptChange();
                return 1;
            });
        }

        public  EntityList<MRSurgeryinfoData> GetAll()
        {
            return GetAll(null, null, null);
        }
        
        public  EntityList<MRSurgeryinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        
        /// <summary>
        /// isOrderBy decides which parameter receives context. For example, GetAll(true, "Id")
        /// becomes GetAll("Id", null, null), while GetAll(false, text) becomes GetAll(null, text,
        /// null).
        /// </summary>
        public  EntityList<MRSurgeryinfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }
        
        public  EntityList<MRSurgeryinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null,  otherConnectionStringIndex);
            else
                return GetAll(null, context,  otherConnectionStringIndex);
        }
        
        public  EntityList<MRSurgeryinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        
        /// <summary>
        /// A read-only path with no transaction. How orderBy and sqlText shape the query is left to
        /// dao.GetAll. The connection is closed even when the error is wrapped and rethrown.
        /// </summary>
        public  EntityList<MRSurgeryinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
			try
			{
				MRSurgeryinfoDAO dao = new MRSurgeryinfoDAO(data);
					return dao.GetAll(orderBy,sqlText);
			}
			catch (System.Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
            finally
            {
                data.Close();
			}
		}

        public  EntityList<MRSurgeryinfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public  EntityList<MRSurgeryinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        
        /// <summary>
        /// Routes context the same way as GetAll(bool, string): it becomes orderBy when isOrderBy
        /// is true and sqlText otherwise. whereClause is passed through unchanged.
        /// </summary>
        public  EntityList<MRSurgeryinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }
        
        public  EntityList<MRSurgeryinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null,  otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }
        
        public  EntityList<MRSurgeryinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        
        /// <summary>
        /// Forwards all three strings to dao.Get in one call. Null orderBy or sqlText values from
        /// the shorter overloads reach the DAO as null.
        /// </summary>
        public  EntityList<MRSurgeryinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
			try
			{
				MRSurgeryinfoDAO dao = new MRSurgeryinfoDAO(data);
					return dao.Get(whereClause, orderBy,sqlText);
			}
			catch (System.Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
            finally
            {
                data.Close();
			}
		}
        /// <summary>
        /// Looks up one record by the composite key baseinfoid and id, with no sqlText and the
        /// default connection.
        /// </summary>
        public  MRSurgeryinfoData GetByPrimaryKey(string baseinfoid,int id)
        {
            return GetByPrimaryKey(baseinfoid,id,null, null);
        }

        public  MRSurgeryinfoData GetByPrimaryKey(string baseinfoid,int id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(baseinfoid,id,null, otherConnectionStringIndex);
        }
        
        public  MRSurgeryinfoData GetByPrimaryKey(string baseinfoid,int id,string sqlText)
        {
            return GetByPrimaryKey(baseinfoid,id,sqlText, null);
        }
        
        /// <summary>
        /// Returns whatever dao.GetByPrimaryKey gives back. The result when no row matches is
        /// decided by the DAO. DAO errors are wrapped in LogonException, as in the other reads.
        /// </summary>
        public  MRSurgeryinfoData GetByPrimaryKey(string baseinfoid,int id,string sqlText, int? otherConnectionStringIndex)
		{
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
			try
			{
				MRSurgeryinfoDAO dao = new MRSurgeryinfoDAO(data);
					return dao.GetByPrimaryKey(baseinfoid,id,sqlText);
			}
			catch (System.Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
            finally
            {
                data.Close();
			}
		}

     }
}
