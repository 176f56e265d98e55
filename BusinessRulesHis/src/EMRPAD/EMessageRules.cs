/*
 * Provides transactional create, update, delete and save operations, plus non-transactional reads,
 * for EMessageData entities, all delegated to an EMessageDAO built on a connection chosen by an
 * optional connection-string index. Every write overload runs through Common, which opens the
 * connection, runs the DAO work in one transaction, commits, and always closes the connection.
 * Read overloads open and close their own connection without a transaction. Any failure in either
 * path is rethrown as a LogonException carrying the original message and the inner exception.
 */
using System;
using System.Data;
using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
namespace BusinessRules.His.EMRPAD
{
	public class EMessageRules : BusinessRulesBase, IEMessageRules
	{
		/// <summary>
		/// Runs func inside one transaction on a fresh connection and returns its result. Commit
		/// happens only if func returns normally. Any exception from func or Commit triggers
		/// Rollback and is rethrown as LogonException. The finally block closes the connection on
		/// both paths, so callers must not keep the DAO or data access after Common returns.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess,EMessageDAO,int> func)
    	{
 	      IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EMessageDAO dao = new EMessageDAO(data);
               	// The DAO is created on the same data access object the transaction was begun on,
               	// so its statements take part in that transaction.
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
		
		//插入一个EMessageData实体
		public int Insert(EntityData.His.EMRPAD.EMessageData entity)
        {
            // Passing null as the connection index hands null through to
            // GetDataAccessByConnectionStringIndex, which chooses the connection.
            return Insert(entity, null);
        }
        public int Insert(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data, dao) => 
				{
				int result = dao.Insert(entity);
                // AcceptChange runs only after a successful DAO insert. If the insert throws, the
                // entity keeps its edit state, because control jumps to the rollback.
                entity.AcceptChange();			
				return result;
				}
			);
        }
		
		//插入一个EMessageData实体集合
        public void Insert(EntityList<EntityData.His.EMRPAD.EMessageData> list)
        {
            Insert(list, null);
        }
		public void Insert(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex)
        {
			// All inserts share one transaction, so if the third of five inserts fails, the first
			// two are rolled back too. The returned 1 is a placeholder for Common and is
			// discarded.
			Common(otherConnectionStringIndex, (data, dao) => 
				{
                foreach (EntityData.His.EMRPAD.EMessageData entity in list)
                {
                    dao.Insert(entity);
                }
                // The list is marked accepted only once every insert has succeeded.
                list.AcceptChange();
			     return 1;
				}
			);
        }
		
		//更新一个EMessageData实体
		public int Update(EntityData.His.EMRPAD.EMessageData entity)
        {
           return Update(entity, null);
        }
		public int Update(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data, dao) =>
				{
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
				}
			);
        }
        
        //更新一个EMessageData实体结合
        public void Update(EntityList<EntityData.His.EMRPAD.EMessageData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex)
        {
			// Runs every update in one transaction. The per-row counts from dao.Update are not
			// collected.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
                foreach (EntityData.His.EMRPAD.EMessageData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
				return 1;
				}
			);
        }
		
		//根据主键删除一个EMessageData实体
		public int Delete(string messageid)
        {
			return Delete(messageid, null);
        }
		public int Delete(string messageid, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data, dao) =>
				{
                // Deletes by key only. No entity is involved here, so no edit state is reset.
                int result = dao.Delete(messageid);
               	return result;
				}
			);
        }
        public int Delete(EntityData.His.EMRPAD.EMessageData entity)
        {
            // Only the entity's Messageid is used. Its other fields and its edit state play no
            // part in the delete.
            return Delete(entity.Messageid);
        }
        public int Delete(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Messageid, otherConnectionStringIndex);
        }
		
		//根据主键删除一个EMessageData实体集合
        public void Delete(EntityList<EntityData.His.EMRPAD.EMessageData> list)
        {
           Delete(list, null);
        }
		public void Delete(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex)
        {
			// Deletes each list item by its Messageid in one transaction. Unlike the insert and
			// update batches, this does not call list.AcceptChange.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
                foreach (EntityData.His.EMRPAD.EMessageData entity in list)
                {
                    dao.Delete(entity.Messageid);
                }
				return 1;
				}
			);
        }
		
		//保存一个EMessageData实体
		public void Save(EMessageData entity)
        {
            Save(entity, null);
        }
        public void Save(EMessageData entity, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex, (data, dao) =>
				{
                // The entity's EditState decides the DAO call. For example, Added leads to
                // dao.Insert, and Deleted leads to dao.Delete by Messageid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        {
                            dao.Update(entity);
                        }
                        break;
                    case EntityState.Added:
                        {
                            dao.Insert(entity);
                        }
                        break;
                    case EntityState.Deleted:
                        {
                            dao.Delete(entity.Messageid);
                        }
                        break;
                    // For any other state, the lambda returns before AcceptChange. Common still
                    // commits the empty transaction, and the entity's state is left unchanged.
                    default: return 1;
                }
                // Reached only after a Modified, Added or Deleted entity has been written, so its
                // state is reset only on success.
                entity.AcceptChange();
				return 1;
				}
			);
        }

        //保存一个EMessageData实体集合
        public void Save(EntityList<EMessageData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<EMessageData> list, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex, (data, dao) =>
				{
                foreach (EMessageData entity in list)
                {
                    // Each item's EditState picks update, insert or delete. Items in any other
                    // state are skipped without a database call.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                            }
                            break;
                        case EntityState.Added:
                            {
                                dao.Insert(entity);
                            }
                            break;
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Messageid);
                            }
                            break;
                        default: break;
                    }
                }
                // DeleteList holds entities removed from the list, which are no longer enumerated
                // by the foreach above. They are deleted by key after the in-list changes, inside
                // the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (EMessageData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Messageid);
                    }
                }
                // Called after both loops, so if any write throws, nothing in the list is marked
                // accepted and the whole batch is rolled back.
                list.AcceptChange();
				return 1;
			});
        }
		
		//返回EMessageData实体集合
		public EntityList<EMessageData> GetAll()
        {
            // With null orderBy and null sqlText, the choice of ordering and SQL is left to
            // dao.GetAll.
            return GetAll(null, null, null);
        }       
        public EntityList<EMessageData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        public EntityList<EMessageData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is routed by the flag. For example, GetAll(true, "x")
            // becomes orderBy "x" with sqlText null, while GetAll(false, "x") becomes orderBy null
            // with sqlText "x".
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<EMessageData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        public EntityList<EMessageData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy,sqlText,null);
        }
        /// <summary>
        /// Reads use no transaction. The connection is opened, the DAO result is returned, and
        /// finally closes the connection before the caller sees the list.
        /// </summary>
        public EntityList<EMessageData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMessageDAO dao = new EMessageDAO(data);
                EntityList<EMessageData> list = dao.GetAll(orderBy,sqlText);
                return list;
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
		
		//返回一个符合条件的EMessageData实体集合
		public EntityList<EMessageData> Get(string whereClause)
        {
            // The three nulls select the (string, string, string, int?) overload. A null literal
            // cannot convert to bool, so the bool overloads are never chosen here.
            return Get(whereClause, null, null, null);
        }
        public EntityList<EMessageData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// As in GetAll, isOrderBy decides whether context is passed as orderBy or as sqlText.
        /// whereClause is forwarded unchanged either way.
        /// </summary>
        public EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        public EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        public EntityList<EMessageData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        public EntityList<EMessageData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMessageDAO dao = new EMessageDAO(data);
                // whereClause, orderBy and sqlText reach the DAO as given, with no checking in
                // this class.
                EntityList<EMessageData> list = dao.Get(whereClause, orderBy, sqlText);
                return list;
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
		

		//返回一个EMessageData实体
		public EMessageData GetByPrimaryKey(string messageid)
        {
            return GetByPrimaryKey(messageid, null, null);
        }
        public EMessageData GetByPrimaryKey(string messageid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(messageid, null, otherConnectionStringIndex);
        }
        public EMessageData GetByPrimaryKey(string messageid, string sqlText)
        {
            return GetByPrimaryKey(messageid, sqlText, null);
        }
        /// <summary>
        /// Fetches one entity by Messageid on its own connection. The optional sqlText is passed to
        /// the DAO with the key. Any error, including one from opening the connection inside the
        /// try, surfaces as LogonException.
        /// </summary>
        public EMessageData GetByPrimaryKey(string messageid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMessageDAO dao = new EMessageDAO(data);
                EMessageData entity = dao.GetByPrimaryKey(messageid,sqlText);
                return entity;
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
