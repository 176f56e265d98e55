/*
 * Saves and reads doctor-patient link records through a CPPatientsdoctorDAO, with an optional
 * connection string index chosen per call. Every write overload funnels into Common, which opens
 * the connection, starts a transaction, runs the DAO work, then commits or rolls back and always
 * closes. After a successful DAO call, the write paths mark entities or lists as accepted, so
 * their edit state is cleared. Reads open a connection with no transaction, return the DAO result
 * and close in finally. Any failure in either path surfaces as a LogonException that wraps the
 * original exception.
 */
using System;
using System.Data;

using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
	/// 类名：CPPatientsdoctorRules
	/// 描述：医生关联患者表
    /// </summary>
    public class CPPatientsdoctorRules : SystemFramework.NewCommon.BusinessRulesBase, ICPPatientsdoctorRules
    {
		#region 
		/// <summary>
		/// Runs func inside one transaction on a freshly opened connection and returns whatever
		/// func returns. Every DAO statement issued by func commits together or rolls back
		/// together.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPatientsdoctorDAO, int> func) 
		{
			// A null index is what every overload without an index argument passes down here.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
				CPPatientsdoctorDAO dao = new CPPatientsdoctorDAO(data);
                // func receives the open IDataAccess and a DAO built on it, so all statements
                // share this connection and transaction.
                int result = func(data, dao);

                // Commit is reached only when func returns normally. An exception thrown inside
                // func skips it and goes to Rollback.
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
				// The caller always sees a LogonException carrying the original message, with the
				// original exception kept as the inner exception.
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the success path and the failure path, so the connection is closed
                // even after a rollback.
                data.Close();
            }
		}
		#endregion

		#region Insert
		/// <summary>
		/// 增加记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Insert(CPPatientsdoctorData entity)
		{
			return Insert(entity, null);
		}

		/// <summary>
		/// 增加记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Insert(CPPatientsdoctorData entity, int? otherConnectionStringIndex)
		{
			// AcceptChange runs only after dao.Insert returns. If the insert throws, the entity
			// keeps its edit state and the transaction is rolled back.
			return Common(otherConnectionStringIndex, (data, dao) => {
				int result = dao.Insert(entity);
				entity.AcceptChange();
				return result;
			});
			
		}

		/// <summary>
		/// 增加记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Insert(EntityList<CPPatientsdoctorData> list)
		{
			Insert(list, null);
		}

		/// <summary>
		/// 增加记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Insert(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex)
		{
			// Every entity is inserted in the same transaction, so one failing row rolls back the
			// rows inserted before it. The per-row DAO results are ignored and the constant 1 is
			// returned.
			Common(otherConnectionStringIndex, (data, dao) => {
				list.ForEach(entity => dao.Insert(entity));
				// Reached only after every insert succeeded, so the whole list is accepted at
				// once.
				list.AcceptChange();
				return 1;
			});
			
		}

		#endregion

		#region Update
		/// <summary>
		/// 根据指定实体更新记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Update(CPPatientsdoctorData entity)
		{
			return Update(entity, null);
		}

		/// <summary>
		/// 根据指定实体更新记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Update(CPPatientsdoctorData entity, int? otherConnectionStringIndex)
		{
			// Follows the same pattern as the single Insert: the update and then AcceptChange,
			// both inside one transaction.
			return Common(otherConnectionStringIndex, (data, dao) => {
				int result = dao.Update(entity);
				entity.AcceptChange();
				return result;
			});
		}

		/// <summary>
		/// 根据指定实体更新记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Update(EntityList<CPPatientsdoctorData> list)
		{
			Update(list, null);
		}

		/// <summary>
		/// 根据指定实体更新记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Update(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex)
		{
			// The batch update is all-or-nothing, the same as the batch insert.
			Common(otherConnectionStringIndex, (data, dao) => {
				list.ForEach(entity => dao.Update(entity));
				list.AcceptChange();
				return 1;
			});
		}

		#endregion

		#region Delete
		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Delete(string patientsdoctorid)
		{
			return Delete(patientsdoctorid, null);
		}

		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Delete(string patientsdoctorid, int? otherConnectionStringIndex)
		{
			// Deletes by key string alone and returns the DAO's result unchanged.
			return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(patientsdoctorid));
		}

		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Delete(CPPatientsdoctorData entity)
		{
			// Only Patientsdoctorid is read from the entity; no other field affects which row is
			// deleted.
			return Delete(entity.Patientsdoctorid);
		}

		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public int Delete(CPPatientsdoctorData entity, int? otherConnectionStringIndex)
		{
			return Delete(entity.Patientsdoctorid, otherConnectionStringIndex);
		}

		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Delete(EntityList<CPPatientsdoctorData> list)
		{
			Delete(list, null);
		}

		/// <summary>
		/// 根据指定实体删除记录
		/// </summary>
		/// <param name="entity">数据实体</param>
		public void Delete(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex)
		{
			// All deletes share one transaction. list.AcceptChange is not called here, so the
			// entries keep their edit state after the commit.
			Common(otherConnectionStringIndex, (data, dao) => {
				list.ForEach(entity => dao.Delete(entity.Patientsdoctorid));
				return 1;
			});
		}

		#endregion

		#region Save
		/// <summary>
		/// 提交修改
		/// </summary>
		/// <param name="entity">实体经修改后的状态,分以下几种EntityState.Unchanged,EntityState.Modified,EntityState.Added,EntityState.Deleted</param>
		public void Save(CPPatientsdoctorData entity)
		{
			Save(entity, null);
		}

		/// <summary>
		/// 提交修改
		/// </summary>
		/// <param name="entity">实体经修改后的状态,分以下几种EntityState.Unchanged,EntityState.Modified,EntityState.Added,EntityState.Deleted</param>
		public void Save(CPPatientsdoctorData entity, int? otherConnectionStringIndex)
		{
			// Picks the DAO statement from entity.EditState. For example, an entity in the Added
			// state becomes an Insert and an entity in the Deleted state becomes a Delete by key.
			Common(otherConnectionStringIndex,(data, dao) => {
				switch(entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Patientsdoctorid); 
						break;
					case EntityState.UnChanged:
					default:
						// UnChanged and any unlisted state return before touching the database,
						// which also skips the AcceptChange call below.
						return 1;
				}

				// Reached only after a Modified, Added or Deleted statement has run.
				entity.AcceptChange();

				return 1;
			});
		}

		/// <summary>
		/// 提交修改
		/// </summary>
		/// <param name="entity">实体经修改后的状态,分以下几种EntityState.Unchanged,EntityState.Modified,EntityState.Added,EntityState.Deleted</param>
		public void Save(EntityList<CPPatientsdoctorData> list)
		{
			Save(list, null);
		}

		/// <summary>
		/// 提交修改
		/// </summary>
		/// <param name="entity">实体经修改后的状态,分以下几种EntityState.Unchanged,EntityState.Modified,EntityState.Added,EntityState.Deleted</param>
		public void Save(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex)
		{
			// Applies every pending change in the list as one transaction: removed items first,
			// then each remaining item by its own state.
			Common(otherConnectionStringIndex, (data, dao) =>{
				// DeleteList may be null when nothing was removed from the list, so the null check
				// guards the loop.
				if (list.DeleteList != null)
				{
					foreach (CPPatientsdoctorData entity in list.DeleteList)
					{
						dao.Delete(entity.Patientsdoctorid);
					}
				}

				// An item that is still in the list but marked Deleted is also deleted by key
				// here. UnChanged items issue no statement.
				foreach (CPPatientsdoctorData entity in list)
				{
					switch(entity.EditState)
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
							dao.Delete(entity.Patientsdoctorid); 
							break;
					}
				}

				// The whole list is accepted only after every statement has succeeded.
				list.AcceptChange();

				return 1;
			});
		}
		#endregion

		#region GetAll
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> GetAll()
        {
            // The two nulls bind to GetAll(string orderBy, string sqlText) because null cannot
            // convert to bool, so both the ordering and the SQL text stay null.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides where context goes: true passes it on as orderBy, false passes it
            // on as sqlText.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 获取所有数据
        /// </summary>
        public EntityList<CPPatientsdoctorData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public EntityList<CPPatientsdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction; the connection is only opened, and it is closed in
            // finally.
            IDataAccess data =this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
				CPPatientsdoctorDAO dao = new CPPatientsdoctorDAO(data);
                // The DAO's list is returned as is; this class does no filtering or reordering.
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
		#endregion

		#region Get
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context the same way as GetAll: true makes it the ordering, false makes it
            // the SQL text.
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
        /// 获取一条记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The where clause, ordering and SQL text are passed straight to the DAO unchanged.
            IDataAccess data =this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
				CPPatientsdoctorDAO dao = new CPPatientsdoctorDAO(data);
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

		#endregion

		#region GetByPrimaryKey
        /// <summary>
        /// 根据主键获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid)
        {
            // Both nulls bind to the (string, string, int?) overload, so the lookup uses no extra
            // SQL text and the default index argument.
            return GetByPrimaryKey(patientsdoctorid, null, null);
        }

        /// <summary>
        /// 根据主键获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(patientsdoctorid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText)
        {
            return GetByPrimaryKey(patientsdoctorid, sqlText, null);
        }

        /// <summary>
        /// 根据主键获取一条记录
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns></returns>
        public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText, int? otherConnectionStringIndex)
        {
            // A single-record read on its own connection, with no transaction.
            IDataAccess data =this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
				CPPatientsdoctorDAO dao = new CPPatientsdoctorDAO(data);
                return dao.GetByPrimaryKey(patientsdoctorid, sqlText);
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
