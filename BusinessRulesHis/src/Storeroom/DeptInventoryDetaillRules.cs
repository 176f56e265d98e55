/*
 * Wraps a DAO for inventory detail records in per-call connection handling. Every write overload
 * routes through Common, which opens a connection for the optional connection-string index and
 * runs the DAO work inside one transaction. Common then commits, or rolls back and rethrows as
 * LogonException. Overloads without the index forward null to the ones that take it, and batch
 * methods write all their rows in one transaction. Insert, Update and Save mark the entity or list
 * accepted through AcceptChange. The read methods open a connection without a transaction, query
 * through the DAO and close it again.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// 盘点明细业务规则类
	/// </summary>
    public class DeptInventoryDetaillRules : BusinessRulesBase, IBusinessRules.His.Storeroom.IDeptInventoryDetaillRules
    {
        /// <summary>
        /// Runs func with a DAO bound to a newly obtained connection inside one transaction and
        /// returns func's result. The connection is opened and the transaction begun before the try
        /// block, and the connection is closed in finally whether func succeeds or throws.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DeptInventoryDetaillDAO, int> func)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction( dataAccess );
            transaction.Begin();
            try
            {
                DeptInventoryDetaillDAO dao = new DeptInventoryDetaillDAO( dataAccess );
                // func receives both the access object and the DAO; the callers here use only the
                // DAO.
                int results = func(dataAccess,dao);
                transaction.Commit();
                return results;
            }
            catch ( Exception e )            
            {
                // Undoes the DAO calls made inside func, so a batch that throws part way is rolled
                // back as a whole; the caller sees a LogonException wrapping the original.
                transaction.Rollback();
                throw new LogonException( e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		#region Insert
        public int Insert(DeptInventoryDetaillData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data,dao) =>
			{
           		int result = dao.Insert( entity );
           		// Marks the entity accepted once the DAO insert has returned; an exception from
           		// the insert skips this.
           		entity.AcceptChange();
				return result;
            });
        }

        /// <summary>
        /// 保存一组盘点明细实体
        /// </summary>
        /// <param name="list">盘点明细实体列表</param>
        public void Insert(EntityList<DeptInventoryDetaillData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 保存一组盘点明细实体
        /// </summary>
        /// <param name="list">盘点明细实体列表</param>
        public void Insert(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
        {
        	// All entities are inserted in one transaction; the per-entity DAO results are
        	// discarded, and the 1 returned to Common is only there because Func needs an int.
        	Common(otherConnectionStringIndex, (data,dao) =>
			{
	            foreach (DeptInventoryDetaillData entity in list )
	            {
	                dao.Insert( entity );
	            }
				// Accepts the whole list once, after every entity was inserted.
				list.AcceptChange();
				return 1;
            });
        }
		#endregion
		
		#region Update
        public int Update(DeptInventoryDetaillData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 修改盘点明细信息
        /// </summary>
        /// <param name="entity">盘点明细实体类</param>
        public int Update(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's update result; the entity is marked accepted only when the update
            // did not throw.
            return Common(otherConnectionStringIndex, (data,dao) =>
  			{
	            int result = dao.Update( entity );
	            entity.AcceptChange();
				return result;
			});
        }

        public void Update(EntityList<DeptInventoryDetaillData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 修改一组盘点明细实体
        /// </summary>
        /// <param name="list">盘点明细实体列表</param>
        public void Update(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
        {
		    // Updates every entity in the list in one transaction, whatever its EditState.
		    Common (otherConnectionStringIndex, (data,dao) =>
		    {
	            foreach ( DeptInventoryDetaillData entity in list )
	            {
	                dao.Update( entity );
	            }
				list.AcceptChange();
				return 1;
            });
        }
        #endregion
		
		#region Delete
        /// <summary>
        /// 删除盘点明细信息
        /// </summary>
        public int Delete(string batchserial, string id, DateTime inventorydate, string inventorydeptid)
        {
            return Delete(batchserial, id, inventorydate, inventorydeptid, null);
        }
        public int Delete(string batchserial, string id, DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data,dao) => 
			{
                // The four values together identify the record; the DAO result is returned
                // unchanged.
                return dao.Delete( batchserial,id,inventorydate,inventorydeptid );
			});
        }
		
		/// <summary>
        /// 删除盘点明细信息
        /// </summary>
        /// <param name="entity">盘点明细实体类</param>
        public int Delete( DeptInventoryDetaillData entity )
        {
            // Unpacks the entity's four key fields; no other field of the entity is used.
            return Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid);
        }

        public int Delete(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
        {
            int Delete_result = Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid, otherConnectionStringIndex);
            return Delete_result;
        }
 		
 		public void Delete(EntityList<DeptInventoryDetaillData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 删除一组盘点明细实体
        /// </summary>
        /// <param name="list">盘点明细实体列表</param>
        public void Delete(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
        {
		    // Deletes each entity by its key in one transaction; unlike the insert and update
		    // batches, the list is not accepted afterwards.
		    Common (otherConnectionStringIndex, (data,dao) =>
		    {
	            foreach ( DeptInventoryDetaillData entity in list )
	            {
                    dao.Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid);
	            }
				return 1;
            });
        }
        #endregion

		#region Save
		/// <summary>
		/// 保存一条盘点明细实体
		/// </summary>
		/// <param name="entity">盘点明细实体</param>
		public void Save( DeptInventoryDetaillData entity )
		{
            Save(entity, null);
		}
        public void Save(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Dispatches on the entity's edit state: modified entities are updated, added ones
                // inserted and deleted ones removed by key.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert( entity );
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid);
                        break;
                    // Any other state writes nothing and skips AcceptChange, leaving the entity's
                    // state as it was.
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
 
 		public void Save(EntityList<DeptInventoryDetaillData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 保存一组盘点明细实体
        /// </summary>
        /// <param name="list">盘点明细实体列表</param>
        public void Save(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
        {
            // Entities in states other than the three handled below are passed over without a
            // write.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DeptInventoryDetaillData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid);
                            break;
                    }
                }
 
                // Entities in DeleteList are deleted by key after the list itself is processed, in
                // the same transaction; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (DeptInventoryDetaillData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Batchserial, entity.Id, entity.Inventorydate, entity.Inventorydeptid);
                    }
                }
                // Reached only after every insert, update and delete returned without throwing,
                // and before Common commits.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region GetAll
        public EntityList<DeptInventoryDetaillData> GetAll()
        {
            return GetAll( null, null, null );
        }
		public EntityList<DeptInventoryDetaillData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// isOrderBy decides the role of context: true passes it as the order-by text, false as the
        /// SQL text.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context)
        {
            if ( isOrderBy )
                return GetAll(context, null,null);
            else
                return GetAll(null, context,null);
        }
        public EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }
        public EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Reads open a connection but no transaction; the DAO does the querying, and the
        /// connection is closed in finally.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                DeptInventoryDetaillDAO dao = new DeptInventoryDetaillDAO( dataAccess );
                return dao.GetAll( orderBy, sqlText );
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
        
        #region Get
        public EntityList<DeptInventoryDetaillData> Get(string whereClause)
        {
            return Get( whereClause, null, null, null );
        }
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// Same switch as in GetAll: context becomes the order-by text or the SQL text, and
        /// whereClause is passed through either way.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null,null);
            else
                return Get(whereClause, null,context, null);
        }
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context,  otherConnectionStringIndex);
        }
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// Like the GetAll read, but with a where clause handed to the DAO as well.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                DeptInventoryDetaillDAO dao = new DeptInventoryDetaillDAO( dataAccess );
                return dao.Get( whereClause, orderBy, sqlText );
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }        
        #endregion
 		
        #region GetByPrimaryKey
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid)
        {
            return GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, null,null);
        }
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, null, otherConnectionStringIndex);
        }
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, string sqlText)
        {
            return GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, sqlText ,null);
        }
        /// <summary>
        /// Looks up one record by its four-part key; sqlText is passed to the DAO along with the
        /// key.
        /// </summary>
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                DeptInventoryDetaillDAO dao = new DeptInventoryDetaillDAO( dataAccess );
                return dao.GetByPrimaryKey( batchserial,id,inventorydate,inventorydeptid, sqlText );
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }        
        #endregion
    }
}
