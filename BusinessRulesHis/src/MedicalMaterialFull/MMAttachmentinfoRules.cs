/*
 * Gives callers create, update, delete, save and query operations on attachment records
 * (M_ATTACHMENTINFO) through MMAttachmentinfoDAO. Writes funnel through Common, which opens the
 * data access chosen by an optional connection-string index, runs the given delegate inside one
 * SingleTransaction, and commits or rolls back. Reads open and close a connection without a
 * transaction. Overloads without an index pass null to their indexed twin, and bool-flagged
 * queries map their context string to either an order-by column or custom SQL before reaching the
 * one method that calls the DAO. Insert, Update and most Save paths call AcceptChange after their
 * DAO work; Delete does not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.MedicalMaterialFull;
using Sylatro.LoggingService;
using SystemFramework.NewCommon;
namespace BusinessRules.His.MedicalMaterialFull
{ 	/// <summary>
	/// M_ATTACHMENTINFO
	/// </summary>
	public class MMAttachmentinfoRules:BusinessRulesBase,IMMAttachmentinfoRules
	{
        /// <summary>公共方法，用于执行事物</summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, MMAttachmentinfoDAO, int> func)
        {
            // A null index is passed by every overload that takes none; which connection that
            // selects is decided by GetDataAccessByConnectionStringIndex in BusinessRulesBase.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            // Any exception from the DAO or the delegate rolls the whole transaction back and is
            // rethrown as LogonException with the original as inner exception; finally closes the
            // connection on both paths.
            try
            {
                MMAttachmentinfoDAO dao = new MMAttachmentinfoDAO(data);
                // The delegate gets both the open data access and a DAO bound to it, so everything
                // it does shares this transaction; its return value reaches the caller only after
                // Commit succeeds.
                var r = func(data, dao);
                st.Commit();
                return r;

            }
            catch (Exception ex) { st.Rollback(); throw new LogonException(ex.Message, ex); }
            finally { data.Close(); }
        }

        /// <summary>添加一条数据库记录</summary>
        /// <param name="entity">MMAttachmentinfoData类的实体参数</param>
        public int Insert(MMAttachmentinfoData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>添加一条数据库记录</summary>
        /// <param name="entity">MMAttachmentinfoData类的实体参数</param>
        public int Insert(MMAttachmentinfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value is passed back unchanged; AcceptChange runs only if the
                // insert did not throw.
                var r = dao.Insert(entity);
                entity.AcceptChange();
                return r;
            });
        }

		/// <summary>添加一组数据库记录</summary>
		/// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
		public void Insert(EntityList<MMAttachmentinfoData> list)
		{
            Insert(list, null);
		}

		/// <summary>添加一组数据库记录</summary>
        /// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
        public void Insert(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All items are inserted in one transaction: if item three of five fails, the
                // first two inserts are rolled back too and list.AcceptChange is never reached.
                foreach (var item in list)
                {
                    dao.Insert(item);
                }
                list.AcceptChange();
                // The list overloads return void, so this constant only satisfies Common's int
                // signature.
                return 1;
            });
		}

		/// <summary>修改数据库记录</summary>
		/// <param name="entity">MMAttachmentinfoData类的实体参数</param>
		public int Update(MMAttachmentinfoData entity)
		{
            return Update(entity, null);
		}

		/// <summary>修改数据库记录</summary>
		/// <param name="entity">MMAttachmentinfoData类的实体参数</param>
		public int Update(MMAttachmentinfoData entity, int? otherConnectionStringIndex)
		{
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // As with Insert, the DAO's result comes back as is, and the entity is marked
                // accepted only after the update succeeds.
                var r = dao.Update(entity);
                entity.AcceptChange();
                return r;
            });
		}

        /// <summary>修改数据库记录</summary>
        /// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
		public void Update(EntityList<MMAttachmentinfoData> list)
        {
            Update(list, null);
		}

		/// <summary>修改数据库记录</summary>
        /// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
        public void Update(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data,dao) =>
            {
                // Updates share one transaction, so one failing item undoes all of them.
                foreach (var item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
		}

		/// <summary>删除数据库记录</summary>
		/// <param name="attachmentid">主键</param>
        public int Delete(string attachmentid)
		{
            return Delete(attachmentid, null);
		}
		public int Delete(string attachmentid, int? otherConnectionStringIndex)
		{
            // Deleting by key alone touches no entity object, so there is no AcceptChange here.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(attachmentid));
		}

        public int Delete(MMAttachmentinfoData entity)
        {
            // Calls the key-only Delete, which in turn passes a null connection index.
            return Delete(entity.Attachmentid);
        }
        public int Delete(MMAttachmentinfoData entity,int? otherConnectionStringIndex)
        {
            var r = Delete(entity.Attachmentid, otherConnectionStringIndex);
            return r;
        }

        /// <summary>删除数据库记录</summary>
        /// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
        public void Delete(EntityList<MMAttachmentinfoData> list)
        {
            Delete(list, null);
        }

		/// <summary>删除数据库记录</summary>
        /// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
        public void Delete(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            // Only Attachmentid of each item is used; edit states are ignored and the list's
            // AcceptChange is not called.
            Common(otherConnectionStringIndex, (data,dao) =>
            {
                foreach (var item in list)
                {
                    dao.Delete(item.Attachmentid);
                }
                return 1;
            });
		}

		/// <summary>保存数据库记录</summary>
		/// <param name="entity">MMAttachmentinfoData类的实体参数</param>
		public void Save(MMAttachmentinfoData entity)
        {
            Save(entity, null);
		}
		/// <summary>保存数据库记录</summary>
		/// <param name="entity">MMAttachmentinfoData类的实体参数</param>
		public void Save(MMAttachmentinfoData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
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
						dao.Delete(entity.Attachmentid);
						break;
					// Any other state returns at once, so AcceptChange runs only when a DAO call
					// was made.
					default:
						return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}

		/// <summary>保存数据库记录</summary>
		/// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
		public void Save(EntityList<MMAttachmentinfoData> list)
        {
            Save(list, null);
		}
		/// <summary>保存数据库记录</summary>
		/// <param name="list">MMAttachmentinfoData类的实体参数的列表</param>
		public void Save(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex)
		{
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities are processed in list order inside one transaction; a failure on any of
                // them rolls back all earlier writes and skips DeleteList and AcceptChange.
                foreach (var entity in list)
                {
                    var key = entity.Attachmentid;
                    // The stored row is fetched for every entity whatever its state, though only
                    // the Added branch uses it.
                    var old = dao.GetByPrimaryKey(key);
                    // States other than Modified, Added and Deleted fall through with no DAO call.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            // A record already stored under this key is not inserted again.
                            if (old == null)
                                dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Attachmentid);
                            break;
                    }
                }
                // DeleteList is checked for null before use; its items are removed by key after
                // the main list has been handled, within the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (var item in list.DeleteList)
                    {
                        var entity = item;
                        dao.Delete(entity.Attachmentid);
                    }
                }
                // AcceptChange on the whole list runs only once every insert, update and delete
                // above has succeeded.
                list.AcceptChange();
                return 1;
            });
		}


          /// <summary>
        /// 获取表中所有记录
        /// </summary>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> GetAll()
        {
            // null cannot convert to bool, so this call binds to the string orderBy/sqlText
            // overload, not the isOrderBy one.
            return GetAll(null, null, null);
        }

        public EntityList<MMAttachmentinfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取表中所有记录
        /// </summary>
        /// <param name="isOrderBy">是否要排序，如果要排序，context作为排序列，否则作为自定义SQL查询语句</param>
        /// <param name="context">排序列或自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> GetAll(bool isOrderBy, string context)
        {
            // Example: GetAll(true, "NAME") becomes GetAll("NAME", null, null), while
            // GetAll(false, text) sends text as sqlText with no order column.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        public EntityList<MMAttachmentinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 获取表中所有记录
        /// </summary>
        /// <param name="orderBy">排序列</param>
        /// <param name="sqlText">自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取表中所有记录
        /// </summary>
        /// <param name="orderBy">排序列</param>
        /// <param name="sqlText">自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Queries run without a transaction; the connection is closed in finally after the DAO
            // has built the EntityList, and errors are wrapped in LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                MMAttachmentinfoDAO dao = new MMAttachmentinfoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally { data.Close(); }
        }


        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="whereClause">where条件</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> Get(string whereClause)
        {
            // As with GetAll, the nulls bind to the string overload because null is not a bool.
            return Get(whereClause, null, null, null);
        }

        public EntityList<MMAttachmentinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }



        /// <summary>
        /// 按条件、是否排序查询
        /// </summary>
        /// <param name="whereClause">where条件</param>
        /// <param name="isOrderBy">是否要排序，如果要排序，context作为排序列，否则作为自定义SQL查询语句</param>
        /// <param name="context">排序列名或自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Example: Get(w, true, c) calls Get(w, c, null, null), and Get(w, false, c) calls
            // Get(w, null, c, null).
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 按条件、排序查询
        /// </summary>
        /// <param name="whereClause">where条件</param>
        /// <param name="orderBy">排序列名</param>
        /// <param name="sqlText">自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }



        /// <summary>
        /// 按条件、排序查询
        /// </summary>
        /// <param name="whereClause">where条件</param>
        /// <param name="orderBy">排序列名</param>
        /// <param name="sqlText">自定义SQL查询语句</param>
        /// <returns>EntityList of MMAttachmentinfoData</returns>
        public EntityList<MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                MMAttachmentinfoDAO dao = new MMAttachmentinfoDAO(data);
                // whereClause, orderBy and sqlText reach the DAO as given; how they combine into
                // SQL is decided there.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally { data.Close(); }
        }
       
		 /// <summary>基于主键查询，返回一个实体的实体名和实体参数</summary>
        /// <param name="attachmentid">ATTACHMENTID</param>
		/// <returns>记录的实体名和实体参数</returns>
		 public MMAttachmentinfoData GetByPrimaryKey(string attachmentid)
		{
			// Three arguments are needed here, because a two-argument call with null would match
			// both the sqlText overload and the index overload.
			return GetByPrimaryKey(attachmentid, null, null);
		}
		public MMAttachmentinfoData GetByPrimaryKey(string attachmentid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(attachmentid, null, otherConnectionStringIndex);
		}
        /// <summary>基于主键查询，返回一个实体的实体名和实体参数</summary>
        /// <param name="attachmentid">ATTACHMENTID</param>
		/// <returns>记录的实体名和实体参数</returns>
		public MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText)
		{
			return GetByPrimaryKey(attachmentid, sqlText, null);
		}
		public MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText, int? otherConnectionStringIndex)
		{
			// As in the other reads, the connection opens without a transaction and is closed in
			// finally even when the lookup throws.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MMAttachmentinfoDAO dao = new MMAttachmentinfoDAO(data);
                // The lookup result is returned as the DAO gives it; nothing here checks for a
                // missing record.
                return dao.GetByPrimaryKey(attachmentid, sqlText);
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally {  data.Close(); }
		}

		  /// <summary>基于主键查询返回实体M_ATTACHMENTINFO的数据流</summary>
        /// <param name="attachmentid">ATTACHMENTID</param>
		/// <returns>实体的数据流</returns>
		 public byte[] GetFiledByPrimaryKey(string attachmentid)
		{
			return GetFiledByPrimaryKey(attachmentid, null);
		}
		 public byte[] GetFiledByPrimaryKey(string attachmentid, int? otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				MMAttachmentinfoDAO dao = new MMAttachmentinfoDAO(data);
                // Returns the byte array the DAO reads for this key, on its own connection
                // separate from any GetByPrimaryKey call.
                return dao.GetFiledByPrimaryKey(attachmentid);
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally {  data.Close(); }
		}

	}
}
