/*
 * Business rules for comprehensive-assessment records, sitting between callers and
 * NComprehensiveassessmentDAO. Every write (insert, update, delete, save) goes through Common,
 * which opens a connection, runs the work inside one SingleTransaction, commits or rolls back, and
 * always closes the connection. Each public overload without a connection index forwards null to
 * its indexed twin, so there is one real implementation per operation. The query methods open a
 * connection without a transaction, call the matching DAO method and close it. GetAll, Get and
 * GetByPrimaryKey accept a connection index and wrap failures in LogonException; the custom
 * DataSet lookups always use the null index and rethrow a plain Exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Nurse;
using EntityData.His.Nurse;
using EntityDAO.His.Nurse;
using EntityDAO.His.Common;



namespace BusinessRules.His.Nurse
{
    /// <summary>
    /// Gets GetDataAccessByConnectionStringIndex from BusinessRulesBase. Every method creates its
    /// own IDataAccess and DAO, so the class holds no state between calls.
    /// </summary>
    public class NComprehensiveassessmentRules : BusinessRulesBase, INComprehensiveassessmentRules
    {
		#region 插入

		/// <summary>
		/// Shared transactional wrapper for all writes. func receives the open connection and a DAO
		/// bound to it. Whatever func returns is handed back only after a successful commit. For
		/// list overloads this means every row in the list is written together or none is.
		/// </summary>
		int Common(int? otherConnectionStringIndex, Func<IDataAccess, NComprehensiveassessmentDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			// The transaction is created on the connection that was just opened, so it must come
			// after data.Open().
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			try
			{
				NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);

				// All DAO writes made inside func join this transaction; a throw anywhere in func
				// skips Commit and lands in the catch.
				int result = func(data, dao);
				st.Commit();

				return result;
			}
			catch (Exception ex)
			{
				// Rolling back here undoes rows already written earlier in the same call, such as
				// the first entities of a list before a later one failed.
				st.Rollback();
				// Callers always see LogonException for write failures, with the original
				// exception kept as InnerException and its message copied.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Runs after commit, after rollback, and when the rethrow is in flight, so the
				// connection is closed on every path.
				data.Close();
			}
		}

        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(NComprehensiveassessmentData entity)
        {
			// Forwards with a null connection index; all the work happens in the two-argument
			// overload.
			return Insert(entity, null);
        }

		/// <summary>
		/// 插入一条新记录, 使用其他连接字符串
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns></returns>
		public int Insert(NComprehensiveassessmentData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Any id already on the entity is overwritten. The serial string is left-padded
				// with '0' to ten characters, e.g. "123" becomes "0000000123"; a value already ten
				// or more characters long is kept unchanged.
				entity.Comprehensiveassessmentid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');
				// The operator date is the local clock of the machine running this code, replacing
				// whatever the caller set.
				entity.Operatordate = System.DateTime.Now;
				int result = dao.Insert(entity);
				// Runs only after dao.Insert returns. If the insert throws, the change state is
				// left as it was, but the id and date assigned above stay on the entity.
				entity.AcceptChange();
				return result;
			});
		}



		/// <summary>
		/// 插入一个实体集合
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public void Insert(EntityList<NComprehensiveassessmentData> list)
		{
			Insert(list, null);
		}

		/// <summary>
		/// 插入一个实体集合, 使用其他连接字符串
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns></returns>
		public void Insert(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (NComprehensiveassessmentData entity in list)
				{
					// A new MaxSerialNo is created and asked for a number for each entity, so each
					// entity in the list gets its own ten-character id.
					entity.Comprehensiveassessmentid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');
					entity.Operatordate = System.DateTime.Now;
					dao.Insert(entity);
				}
				// Change tracking is reset for the whole list only after every insert has
				// succeeded, and before the commit in Common.
				list.AcceptChange();
				// The constant 1 is not a row count; this void overload discards it anyway.
				return 1;
			});
		}

		#endregion

		#region 更新

        /// <summary>
        /// 更新一个实体对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(NComprehensiveassessmentData entity)
        {
			return Update(entity, null);
        }

        /// <summary>
        /// 更新一个实体对象, 使用其他连接字符串
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
        /// <returns></returns>
        public int Update(NComprehensiveassessmentData entity, int? otherConnectionStringIndex)
        {
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Update keeps the entity's existing id and only refreshes the operator date
				// before writing.
				entity.Operatordate = System.DateTime.Now;
				int result = dao.Update(entity);
				entity.AcceptChange();
				return result;
			});
		}


        /// <summary>
        /// 更新一个实体集合
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<NComprehensiveassessmentData> list)
		{
			Update(list, null);
		}

		/// <summary>
		/// 更新一个实体集合, 使用其他连接字符串
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		public void Update(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (NComprehensiveassessmentData entity in list)
				{
					entity.Operatordate = System.DateTime.Now;
					// Row counts from the individual updates are ignored, so an entity that
					// matched no row does not stop the loop.
					dao.Update(entity);
				}
				list.AcceptChange();
				return 1;
			});
		}

		#endregion

		#region 删除

		/// <summary>
		/// 删除一条新记录
		/// </summary>
		/// <param name="comprehensiveassessmentid"></param>
		/// <returns></returns>
		public int Delete(string comprehensiveassessmentid)
		{
			return Delete(comprehensiveassessmentid, null);
		}

		/// <summary>
		/// 删除一条新记录, 使用其他连接字符串
		/// </summary>
		/// <param name="comprehensiveassessmentid"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns></returns>
		public int Delete(string comprehensiveassessmentid, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Returns whatever count the DAO reports for the delete, committed by Common.
				return dao.Delete(comprehensiveassessmentid);
			});
		}

		/// <summary>
		/// 删除一个实体对象
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Delete(NComprehensiveassessmentData entity)
		{
			// Only the id is read from the entity. A null entity throws NullReferenceException
			// here, before any connection is opened.
			return Delete(entity.Comprehensiveassessmentid);
		}

		/// <summary>
		/// 删除一个实体对象, 使用其他连接字符串
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns></returns>
		public int Delete(NComprehensiveassessmentData entity, int? otherConnectionStringIndex)
		{
			// Same as the single-argument overload but on the chosen connection; the result is the
			// DAO's count from the string-id overload.
			int result = Delete(entity.Comprehensiveassessmentid, otherConnectionStringIndex);
			return result;
		}

		/// <summary>
		/// 删除一个实体集合
		/// </summary>
		/// <param name="list"></param>
		public void Delete(EntityList<NComprehensiveassessmentData> list)
		{
			Delete(list, null);
		}

		/// <summary>
		/// 删除一个实体集合, 使用其他连接字符串
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		public void Delete(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (NComprehensiveassessmentData entity in list)
				{
					// Deletes by id one at a time in list order. Unlike the list insert and
					// update, no AcceptChange is called on the list afterwards.
					dao.Delete(entity.Comprehensiveassessmentid);
				}
				return 1;
			});
		}

		#endregion

		/// <summary>
        /// 综合保存一个实体对象,功能是根据实体类的EditState属性执行insert、Delete、update操作,结束后调用AcceptChange函数。
        /// </summary>
        /// <param name="entity"></param>
        public void Save(NComprehensiveassessmentData entity)
        {
			Save(entity, null);
		}

        /// <summary>
        /// 综合保存一个实体对象,功能是根据实体类的EditState属性执行insert、Delete、update操作,结束后调用AcceptChange函数。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
        public void Save(NComprehensiveassessmentData entity, int? otherConnectionStringIndex)
        {
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				// EditState chooses the DAO call. The Added branch does not assign an id or
				// operator date the way Insert does, so the entity's own values are written as
				// they stand.
				switch (entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Comprehensiveassessmentid);
						break;
					default:
						// Any other state (for example unchanged) writes nothing and returns
						// before AcceptChange, leaving the entity's state as it was; the empty
						// transaction still commits.
						return 1;
				}
				// Reached only after the chosen DAO call returns without throwing.
				entity.AcceptChange();
				return 1;
			});
		}

		/// <summary>
		/// 综合保存一个实体对象集合
		/// </summary>
		/// <param name="list"></param>
		public void Save(EntityList<NComprehensiveassessmentData> list)
		{
			Save(list, null);
		}

		/// <summary>
		/// 综合保存一个实体对象集合, 使用其他连接字符串
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		public void Save(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (NComprehensiveassessmentData entity in list)
				{
					// No default branch: entities in any other state are skipped and the loop
					// continues.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Comprehensiveassessmentid);
							break;
					}
				}
				// DeleteList holds entities taken out of the list, which the loop above never
				// visits. A null DeleteList simply means no removed entities need deleting.
				if (list.DeleteList != null)
				{
					foreach (NComprehensiveassessmentData entity in list.DeleteList)
					{
						dao.Delete(entity.Comprehensiveassessmentid);
					}
				}
				// Called once, after both the state pass and the DeleteList pass, so a failure in
				// either leaves all change state untouched.
				list.AcceptChange();
				return 1;
			});
		}


		#region 自定义方法
		/// <summary>
		///  通过数据集填充实体集合的自定义方法
		/// </summary>
		public DataSet GetDataFill(string codeno)
        {
			// Custom lookups always use the null connection index and run without a transaction,
			// since they only read.
			IDataAccess data = GetDataAccessByConnectionStringIndex(null);            data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
				return dao.GetDataFill(codeno);
            }
            catch (Exception ex)
            {
                // Unlike the indexed queries, failures here surface as a plain Exception carrying
                // the original message and inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
            
        }
        /// <summary>
        /// Takes no filter; the DataSet's content is whatever the DAO's GetData returns.
        /// </summary>
        public DataSet GetData()
        {
			IDataAccess data = GetDataAccessByConnectionStringIndex(null);            data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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
        /// officeid is passed through to the DAO untyped; no conversion or null check happens here.
        /// </summary>
        public DataSet FindNurse(object officeid)
        { 
              IDataAccess data = GetDataAccessByConnectionStringIndex(null);              data.Open();

              try
              {
                  NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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
        /// Same connection handling as FindNurse, keyed by an office name string instead of an id.
        /// </summary>
        public DataSet FindNurseMX(string officename)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);              data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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

        /// <summary>
        /// codeno goes to the DAO unchanged; the returned DataSet comes straight from it.
        /// </summary>
        public DataSet GetID(string codeno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);              data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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

        /// <summary>
        /// userid is forwarded unchanged; an empty result is whatever the DAO returns, not an error
        /// here.
        /// </summary>
        public DataSet GetUserID(string userid)
        {
			IDataAccess data = GetDataAccessByConnectionStringIndex(null);            data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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

        /// <summary>
        /// SysID is forwarded unchanged to the DAO's GetFill on the null-index connection.
        /// </summary>
        public DataSet GetFill(string SysID)
        {
			IDataAccess data = GetDataAccessByConnectionStringIndex(null);            data.Open();

            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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

		#region 查询

		/// <summary>
		/// 查询全部nComprehensiveassessment
		/// </summary>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> GetAll()
        {
			// All three arguments null: no ordering, no custom SQL, null connection index.
			return GetAll(null, null, null);
        }

		/// <summary>
		/// 查询全部nComprehensiveassessment, 使用其他连接字符串
		/// </summary>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 查询全部nComprehensiveassessment
		/// </summary>
		/// <param name="isOrderBy">是否进行排序, 如果是true, context为OrderByClause, 否则为SqlText, 如果此参数为true, 则下列重载与此方法等价</param>
		/// <param name="context">OrderByClause 或 SqlText</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy, string context)
        {
			// The flag decides which slot context fills; the other is null. For example
			// GetAll(true, "x") becomes GetAll("x", null, null), while GetAll(false, "x") becomes
			// GetAll(null, "x", null).
			if(isOrderBy) {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }

		/// <summary>
		/// 查询全部nComprehensiveassessment, 使用其他连接字符串
		/// </summary>
		/// <param name="isOrderBy">是否进行排序, 如果是true, context为OrderByClause, 否则为SqlText, 如果此参数为true, 则下列重载与此方法等价</param>
		/// <param name="context">OrderByClause 或 SqlText</param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same routing as the two-argument version, but the connection index is carried
			// through.
			if (isOrderBy) {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
		/// 查询(SqlText可选)
		/// </summary>
		/// <param name="orderBy">OrderByClause</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>数据实体集</returns>
        public EntityList<NComprehensiveassessmentData> GetAll(string orderBy, string sqlText)
        {
			// Forwards orderBy and sqlText unchanged with a null connection index.
			return GetAll(orderBy, sqlText, null);
        }

		/// <summary>
		/// 查询(SqlText可选), 使用其他连接字符串
		/// </summary>
		/// <param name="orderBy">OrderByClause</param>
		/// <param name="sqlText">sqlText</param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
			// Reads run without a transaction; failures are wrapped in LogonException the same way
			// as writes.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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
		/// nComprehensiveassessment查询
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <returns>数据实体集</returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause)
        {
			// Only the where clause is given; orderBy, sqlText and the connection index are all
			// null.
			return Get(whereClause, null, null, null);
        }

		/// <summary>
		/// nComprehensiveassessment查询, 使用其他连接字符串
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
        /// <returns>数据实体集</returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// nComprehensiveassessment查询
		/// </summary>
		/// <param name="whereClause">条件</param>
		/// <param name="isOrderBy">是否排序, 如果是true, context为OrderByClause, 否则为SqlText, 如果此参数为true, 则下列重载与此方法等价</param>
		/// <param name="context">OrderByClause 或 (SqlText, 需以{whereClause}为筛选条件)</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> Get(string whereClause, bool isOrderBy, string context)
        {
			// As in GetAll, the flag sends context either to orderBy or to sqlText. For example
			// Get("w", false, "s") becomes Get("w", null, "s", null).
			if(isOrderBy) {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }

		/// <summary>
		/// nComprehensiveassessment查询, 使用其他连接字符串
		/// </summary>
		/// <param name="whereClause">条件</param>
		/// <param name="isOrderBy">是否排序, 如果是true, context为OrderByClause, 否则为SqlText, 如果此参数为true, 则下列重载与此方法等价</param>
		/// <param name="context">OrderByClause 或 (SqlText, 需以{whereClause}为筛选条件)</param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy) {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            // When the flag is false, context is passed as sqlText with orderBy left null.
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
		/// 查询(orderBy, sqlText可选)
		/// </summary>
		/// <param name="whereClause">条件</param>
		/// <param name="orderBy">OrderByClause</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>数据实体集</returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause, string orderBy, string sqlText)
        {
			// Forwards the three query parts unchanged with a null connection index.
			return Get(whereClause, orderBy, sqlText, null);
        }

		/// <summary>
		/// 查询(orderBy, sqlText可选), 使用其他连接字符串
		/// </summary>
		/// <param name="whereClause">条件</param>
		/// <param name="orderBy">OrderByClause</param>
		/// <param name="sqlText">sqlText</param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据实体集</returns>
		public EntityList<NComprehensiveassessmentData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
			// The where clause, ordering and SQL text reach the DAO exactly as given; nothing here
			// checks or combines them.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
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
        /// 根据主键返回一个nComprehensiveassessment数据对象实体
        /// </summary>
        /// <param name="comprehensiveassessmentid"></param>
        /// <returns>数据对象实体</returns>
        public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid)
        {
			// Looks up by id with no custom SQL on the null-index connection.
			return GetByPrimaryKey(comprehensiveassessmentid, null, null);
        }

		/// <summary>
		/// 根据主键返回一个nComprehensiveassessment数据对象实体, 使用其他连接字符串
		/// </summary>
		/// <param name="comprehensiveassessmentid"></param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据对象实体</returns>
		public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, int? otherConnectionStringIndex)
        {
			return GetByPrimaryKey(comprehensiveassessmentid, null, otherConnectionStringIndex);
        }

		/// <summary>
		/// 根据主键返回一个nComprehensiveassessment数据对象实体(sqlText可选)
		/// </summary>
		/// <param name="comprehensiveassessmentid"></param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>数据对象实体</returns>
		public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, string sqlText)
        {
			// Keeps the custom SQL text and uses the null connection index.
			return GetByPrimaryKey(comprehensiveassessmentid, sqlText, null);
        }

		/// <summary>
		/// 根据主键返回一个nComprehensiveassessment数据对象实体(sqlText可选), 使用其他连接字符串
		/// </summary>
		/// <param name="comprehensiveassessmentid"></param>
		/// <param name="sqlText">sqlText</param>
		/// <param name="otherConnectionStringIndex">连接字符串信息: 1代表使用外挂数据库, null或0代表当前院区</param>
		/// <returns>数据对象实体</returns>
		public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, string sqlText, int? otherConnectionStringIndex)
        {
			// Same pattern as Get. The result, including what comes back when no row matches, is
			// whatever the DAO returns.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
            try
            {
                NComprehensiveassessmentDAO dao = new NComprehensiveassessmentDAO(data);
                return dao.GetByPrimaryKey(comprehensiveassessmentid, sqlText);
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
