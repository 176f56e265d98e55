/*
 * Exposes insert, update, delete, save and query operations for the T_SCHARGE_CONNECT_DOCTYPE
 * table, keyed by chargekindid and doctype, on top of SChargeConnectDoctypeDAO. Each operation has
 * an overload without otherConnectionStringIndex that forwards null, and one that picks the
 * database through the inherited GetDataAccessByConnectionStringIndex. Writes go through Common,
 * which opens the connection, runs a delegate against a new DAO inside a SingleTransaction, and
 * commits or rolls back. Queries open and close their own connection without a transaction. Any
 * failure surfaces as LogonException wrapping the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Table(T_SCHARGE_CONNECT_DOCTYPE)
	/// </summary>
	public class SChargeConnectDoctypeRules : BusinessRulesBase ,ISChargeConnectDoctypeRules 
	{
		#region Insert
		
		/// <summary>
		/// 连接的数据库通过参数otherConnectionStringIndex送入
		/// </summary>
		private int Common(int? otherConnectionStringIndex
			,Func<IDataAccess,SChargeConnectDoctypeDAO,int> func)//通过函数传递方法方便动态调用
		{
			// The index chooses the connection; every overload without an index passes null here.
			IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();
			SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
            // The transaction covers everything the delegate does, so a batch operation commits
            // all its rows or none of them.
            m_SingleTran.Begin();

			try
			{     
				SChargeConnectDoctypeDAO m_SChargeConnectDoctypeDAO = new SChargeConnectDoctypeDAO(m_DataAccess);
                // The delegate's result becomes the return value. Batch delegates return 1, and
                // their void callers discard it.
                int ret = func(m_DataAccess, m_SChargeConnectDoctypeDAO);
				m_SingleTran.Commit();

				return ret;
			}
			catch (Exception ex)
			{
				// Rollback undoes the DAO calls the delegate made on this connection before the
				// failure.
				m_SingleTran.Rollback();

				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 新增单条记录
		/// </summary>
		public int Insert(SChargeConnectDoctypeData entity)
		{
			// Null selects the default connection through Common.
			return Insert(entity,null);
		}
		/// <summary>
		/// 新增单条记录
		/// </summary>
		public int Insert(SChargeConnectDoctypeData entity
			,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex
                , (data,dao) =>
                {
                    // The DAO's result is returned, and AcceptChange runs only if the insert did
                    // not throw.
                    int ret = dao.Insert(entity);
                    entity.AcceptChange();
                    return ret;
                });
		}
		/// <summary>
		/// 新增多条记录
		/// </summary>
		public void Insert(EntityList<SChargeConnectDoctypeData> list)
		{
			Insert(list,null);
		}
		/// <summary>
		/// 新增多条记录
		/// </summary>
		public void Insert(EntityList<SChargeConnectDoctypeData> list
			,int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    // Entities are inserted in list order on one connection, and their individual
                    // results are ignored.
                    foreach (var m_SChargeConnectDoctypeData in list)
					{
						dao.Insert(m_SChargeConnectDoctypeData);
					}
                    
					// Changes are accepted once, for the whole list, after every insert has
					// returned.
					list.AcceptChange();
                    return 1;
                });
		}
		#endregion
		
		#region Update
		
		/// <summary>
		/// 修改单条记录
		/// </summary>
		public int Update(SChargeConnectDoctypeData entity)
		{
			return Update(entity,null);
		}
		/// <summary>
		/// 修改单条记录
		/// </summary>
		public int Update(SChargeConnectDoctypeData entity
			,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    // The DAO's result is returned, and AcceptChange runs only after the update
                    // returns.
                    int ret = dao.Update(entity);
                    entity.AcceptChange();
                    return ret;
                });
		}
		/// <summary>
		/// 修改多条记录
		/// </summary>
		public void Update(EntityList<SChargeConnectDoctypeData> list)
		{
			Update(list,null);
		}
		/// <summary>
		/// 修改多条记录
		/// </summary>
		public void Update(EntityList<SChargeConnectDoctypeData> list
			,int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    // Each entity is updated in list order, and per-entity results are ignored.
                    foreach (var m_SChargeConnectDoctypeData in list)
					{
						dao.Update(m_SChargeConnectDoctypeData);
					}
                    
					// Changes are accepted once for the list, after all updates have returned.
					list.AcceptChange();
                    return 1;
                });
		}
		#endregion
		
		#region Delete
		
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public int Delete(string chargekindid, string doctype)
		{
			return Delete(chargekindid, doctype, null);
		}
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public int Delete(string chargekindid, string doctype
		                  ,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    // Returns the DAO's result for the key pair; there is no entity here to accept
                    // changes on.
                    return dao.Delete(chargekindid,doctype);
                });
        }
        /// <summary>
        /// 删除单条记录
        /// </summary>
        public int Delete(SChargeConnectDoctypeData entity)
        {
            // Only the entity's two key properties are used; its other values and its edit state
            // are ignored, and the default connection is chosen.
            return Delete(entity.Chargekindid, entity.Doctype);
        }
        /// <summary>
        /// 删除单条记录
        /// </summary>
        public int Delete(SChargeConnectDoctypeData entity
            , int? otherConnectionStringIndex)
        {
            // Same as above, but on the connection chosen by the index.
            int ret = Delete(entity.Chargekindid, entity.Doctype, otherConnectionStringIndex);
            return ret;
        }
		/// <summary>
		/// 删除多条记录
		/// </summary>
		public void Delete(EntityList<SChargeConnectDoctypeData> list)
		{
			Delete(list,null);
		}
		/// <summary>
		/// 删除多条记录
		/// </summary>
		public void Delete(EntityList<SChargeConnectDoctypeData> list
			,int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    foreach (var m_SChargeConnectDoctypeData in list)
					{
						// Each entity is deleted by its key pair. Unlike the insert and update
						// batches, list.AcceptChange is not called after these deletes.
						dao.Delete(m_SChargeConnectDoctypeData.Chargekindid, m_SChargeConnectDoctypeData.Doctype);
					}
                    return 1;
                });
		}
		#endregion
		
		#region Save
		
		/// <summary>
		/// 保存单条记录
		/// </summary>
		public void Save(SChargeConnectDoctypeData entity)
		{
			Save(entity,null);
		}
		/// <summary>
		/// 保存单条记录
		/// </summary>
		public void Save(SChargeConnectDoctypeData entity
			,int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    // The edit state picks the DAO call: Modified updates, Added inserts, Deleted
                    // deletes by key.
                    switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Chargekindid, entity.Doctype);
							break;
						default:
							// Any other state makes no DAO call and returns before AcceptChange,
							// so the entity's state is left as it was.
							return 1;
					}
					// Reached only after one of the three DAO calls has returned.
					entity.AcceptChange();
                    return 1;
                });
		}
		/// <summary>
		/// 保存多条记录
		/// </summary>
		public void Save(EntityList<SChargeConnectDoctypeData> list)
		{
			Save(list,null);
		}
		/// <summary>
		/// 保存多条记录
		/// </summary>
		public void Save(EntityList<SChargeConnectDoctypeData> list
			,int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex
                , (data, dao) =>
                {
                    foreach (var entity in list)
					{
						// Entities in any other state are skipped without a DAO call.
						switch (entity.EditState)
						{
							case EntityState.Modified:
								dao.Update(entity);
								break;
							case EntityState.Added:
								dao.Insert(entity);
								break;
							case EntityState.Deleted:
								dao.Delete(entity.Chargekindid, entity.Doctype);
								break;
						}
					}

					// Entities in DeleteList are deleted by key after the main loop, and a null
					// DeleteList is skipped.
					if ( list.DeleteList != null )
						foreach (var entity in list.DeleteList)
						{
							dao.Delete(entity.Chargekindid, entity.Doctype);
						}
					// One AcceptChange for the whole list, after every update, insert and delete
					// has returned.
					list.AcceptChange();
                    return 1;
                });
		}
		#endregion
		
		#region Get
		
		/// <summary>
		/// 获取所有记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll()
		{
			// The two nulls resolve to the string overload, since null cannot be a bool, so no
			// order and no SQL text are passed.
			return GetAll(null,null);
		}
		/// <summary>
		/// 获取所有记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null,null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 获取所有记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides where context goes: true passes it as orderBy, false passes it as
			// sqlText. GetAll(true, "X") ends in GetAll("X", null, null).
			if (isOrderBy)
			{
				return GetAll(context,null);
			}
			else
			{
				return GetAll(null,context);
			}
		}
		/// <summary>
		/// 获取所有记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(context,null,otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null,context,otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 获取所有记录(指定排序条件)
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll(string orderBy,string sqlText)
		{
			return GetAll(orderBy,sqlText,null);
		}
		/// <summary>
		/// 获取所有记录(指定排序条件)
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			// Reads open no transaction; the connection is closed in finally after the DAO
			// returns.
			IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

			try
			{
				SChargeConnectDoctypeDAO m_SChargeConnectDoctypeDAO = new SChargeConnectDoctypeDAO(m_DataAccess);
				// orderBy and sqlText reach the DAO as given, and this layer builds no SQL from
				// them.
				return m_SChargeConnectDoctypeDAO.GetAll(orderBy,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{			
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 获取符合条件的记录
		/// </summary>
		/// <param name="whereClause">(不需要包含WHERE关键字;子查询必须为e.XXX形式, e.XXX 表示主表的XXX字段)</param>
		/// <returns></returns>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause)
		{
			// The null arguments resolve to the string overload with no order and no SQL text,
			// since null cannot be a bool.
			return Get(whereClause,null,null);
		}
		/// <summary>
		/// 获取符合条件的记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause,null,null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 获取符合条件的记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same routing as GetAll: true sends context as orderBy, false sends it as sqlText,
			// and whereClause is kept in either case.
			if (isOrderBy)
			{
				return Get(whereClause,context,null);
			}
			else
			{
				return Get(whereClause,null,context);
			}
		}
		/// <summary>
		/// 获取符合条件的记录
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause,context,null,otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause,null,context,otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 获取符合条件的记录(指定排序条件)
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause,string orderBy,string sqlText)
		{
			return Get(whereClause,orderBy,sqlText,null);
		}
		/// <summary>
		/// 获取符合条件的记录(指定排序条件)
		/// </summary>
		public EntityList<SChargeConnectDoctypeData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex)
		{
			// Reads run without a transaction on the chosen connection.
			IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

			try
			{
				SChargeConnectDoctypeDAO m_SChargeConnectDoctypeDAO = new SChargeConnectDoctypeDAO(m_DataAccess);
				// whereClause, orderBy and sqlText are handed to the DAO as given.
				return m_SChargeConnectDoctypeDAO.Get(whereClause,orderBy,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{			
				m_DataAccess.Close();
			}
		}

		
		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype)
		{
			// Both nulls select the four-argument overload, with no SQL text and the default
			// connection.
			return GetByPrimaryKey(chargekindid, doctype,null,null);
		}
		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype
			, int? otherConnectionStringIndex)
		{
			// A null sqlText with the caller's connection index.
			return GetByPrimaryKey(chargekindid, doctype,null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype
			, string sqlText)
		{
			return GetByPrimaryKey(chargekindid, doctype,sqlText,null);
		}
		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		/// <param name="sqlText">SQL代码</param>
		public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype
			, string sqlText, int? otherConnectionStringIndex)
		{
			// The lookup opens no transaction, and the connection is closed in finally.
			IDataAccess m_DataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            m_DataAccess.Open();

			try
			{
				SChargeConnectDoctypeDAO m_SChargeConnectDoctypeDAO = new SChargeConnectDoctypeDAO(m_DataAccess);
				// Both key parts and the optional SQL text are passed to the DAO, which builds the
				// result.
				return m_SChargeConnectDoctypeDAO.GetByPrimaryKey(chargekindid, doctype,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{			
				m_DataAccess.Close();
			}
		}
		#endregion	
    }
}
