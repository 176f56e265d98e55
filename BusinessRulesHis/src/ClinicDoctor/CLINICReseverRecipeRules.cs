/*
 * Business-rule layer for records keyed by a clinic recipe id and a reserve id, sitting between
 * callers and CLINICReseverRecipeDAO. Write methods route through Common, which opens the data
 * access chosen by an optional connection string index and runs the DAO work inside one
 * SingleTransaction. Common commits on success and rolls back and rethrows as LogonException on
 * failure, closing the connection in a finally block. Overloads without an index pass null for it,
 * and the bool-based query overloads forward to the string-based ones. Read methods open and close
 * a connection without a transaction, and MyDelete takes its data access straight from
 * DataAccessFactory.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ClinicDoctor;
using IBusinessRules;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using EntityDAO.His.ClinicDoctor;

namespace BusinessRules.His.ClinicDoctor
{
	/// <summary>
	/// 业务操作实现
	/// </summary>
	public class CLINICReseverRecipeRules : BusinessRulesBase,ICLINICReseverRecipeRules
	{
        /// <summary>
        /// Open and Begin run before the try block, so if either throws, the exception escapes
        /// unwrapped, with no Rollback and no Close. The callback gets the opened IDataAccess and a
        /// DAO built on it, and its int result is returned only after Commit succeeds.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, CLINICReseverRecipeDAO, int> func)
        {
            var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                CLINICReseverRecipeDAO dao = new CLINICReseverRecipeDAO(data);
                // Every DAO call made inside func shares this one transaction, so a batch either
                // commits completely or is rolled back together when any single call throws.
                var result = func(data, dao);
                transaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // Only the message is copied onto the LogonException; the original exception is
                // kept as the inner exception for callers that need the details.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after either Commit or Rollback, because it sits in the finally of
                // the same try block.
                data.Close();
            }
        }
		#region ICLINICReseverRecipeRules 成员

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>null或新增的记录Id</returns>
		public int Insert(CLINICReseverRecipeData entity)
		{
            return Insert(entity, null);
		}
        /// <summary>
        /// This is the real single-entity insert; the DAO's int result becomes the return value,
        /// and AcceptChange on the entity runs before Common commits.
        /// </summary>
        public int Insert(CLINICReseverRecipeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }
		/// <summary>
		/// 批量新增
		/// </summary>
		/// <param name="list">要操作的List</param>
		public void Insert(EntityList<CLINICReseverRecipeData> list)
		{
            Insert(list, null);
		}
        /// <summary>
        /// Entities are inserted one at a time on the shared transaction, and an empty list commits
        /// with no DAO calls. Common's return value is discarded here, so the 1 carries no row
        /// count.
        /// </summary>
        public void Insert(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLINICReseverRecipeData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is called once on the whole list, after every insert in the loop
                // has returned.
                list.AcceptChange();
                return 1;
            });
        }

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>受影响的行数</returns>
		public int Update(CLINICReseverRecipeData entity)
		{
            return Update(entity, null);
		}
        /// <summary>
        /// Returns the DAO's update result for one entity and calls AcceptChange on it inside the
        /// same transaction.
        /// </summary>
        public int Update(CLINICReseverRecipeData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="list">要操作的List</param>
		public void Update(EntityList<CLINICReseverRecipeData> list)
		{
            Update(list, null);
        }
        /// <summary>
        /// Each entity gets its own dao.Update call; the per-entity results are not summed, and
        /// list.AcceptChange runs once after the loop.
        /// </summary>
        public void Update(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLINICReseverRecipeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="clinicrecipeid">主键</param>
		/// <param name="reserveid">主键</param>
		/// <returns>受影响的行数</returns>
		public int Delete(string clinicrecipeid, string reserveid)
		{
            return Delete(clinicrecipeid, reserveid, null);
		}
        /// <summary>
        /// Deletes by the two-part key and returns the DAO's result. An empty or null key is passed
        /// through unchanged to the DAO.
        /// </summary>
        public int Delete(string clinicrecipeid, string reserveid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(clinicrecipeid, reserveid);
            });
        }

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>受影响的行数</returns>
		public int Delete(CLINICReseverRecipeData entity)
		{
			// Only the two key properties are read from the entity; its EditState is not checked
			// and AcceptChange is not called on it.
			return Delete(entity.Clinicrecipeid, entity.Reserveid);
		}
        public int Delete(CLINICReseverRecipeData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Clinicrecipeid, entity.Reserveid, otherConnectionStringIndex);
            return result;
        }

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">要操作的List</param>
		public void Delete(EntityList<CLINICReseverRecipeData> list)
		{
            Delete(list, null);
        }

        /// <summary>
        /// Each entity is deleted by its two keys on one transaction. Unlike the batch insert and
        /// update, this method does not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLINICReseverRecipeData entity in list)
                {
                    dao.Delete(entity.Clinicrecipeid, entity.Reserveid);
                }
                return 1;
            });
        }

        public void Save(CLINICReseverRecipeData entity)
        {
            Save(entity, null);
        }
        public void Save(CLINICReseverRecipeData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO call is chosen by EditState: Added inserts, Modified updates and Deleted
                // deletes by key. For example, a Modified entity gets dao.Update and then
                // AcceptChange.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Clinicrecipeid, entity.Reserveid);
                        break;
                    default:
                        // Any other state returns before AcceptChange, so such an entity causes no
                        // DAO call and its state is left as it was.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        public void Save(EntityList<CLINICReseverRecipeData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLINICReseverRecipeData entity in list)
                {
                    // Unlike the single-entity Save, this switch has no default branch; entities
                    // in other states are skipped and the loop moves on.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Clinicrecipeid, entity.Reserveid);
                            break;

                    }
                }

                // DeleteList holds entities tracked apart from the enumerated items. They are
                // deleted by key after the main pass and in the same transaction, and a null
                // DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (CLINICReseverRecipeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Clinicrecipeid, entity.Reserveid);
                    }
                }

                // AcceptChange runs once, after both the per-item pass and the DeleteList pass
                // have succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <returns></returns>
        public EntityList<CLINICReseverRecipeData> GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList<CLINICReseverRecipeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot context fills: GetAll(true, "x") becomes GetAll("x", null,
        /// null), while GetAll(false, "x") becomes GetAll(null, "x", null) and is treated as SQL
        /// text.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(bool isOrderBy, string context)
        {
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }
        public EntityList<CLINICReseverRecipeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="orderBy">排序。当orderBy为null或为"",sqlText为null或为"", 执行默认SQL;orderBy不为null并不为"",sqlText为null或为"", 则执行orderBy的排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns></returns>
        public EntityList<CLINICReseverRecipeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Reads use no transaction. Open is called before the try, so an Open failure is neither
        /// wrapped in LogonException nor followed by Close.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CLINICReseverRecipeDAO dao = new CLINICReseverRecipeDAO(data);
                // The DAO's list is returned as is, and the finally block closes the connection
                // only after dao.GetAll has completed.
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
        /// 获取实体集合
        /// </summary>
        /// <param name="whereClause">条件语句，无须where</param>
        /// <returns></returns>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same routing as the bool-based GetAll: with isOrderBy true, context becomes orderBy;
        /// with it false, context becomes sqlText. whereClause always goes in the first slot.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, bool isOrderBy, string context)
        {
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="whereClause">条件语句，无须where</param>
        /// <param name="orderBy">排序。当orderBy为null或为"",sqlText为null或为"", 执行默认SQL;orderBy不为null并不为"",sqlText为null或为"", 则执行orderBy的排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns></returns>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// Opens and closes its own connection around one dao.Get call; as in GetAll, an Open
        /// failure escapes before the try block.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CLINICReseverRecipeDAO dao = new CLINICReseverRecipeDAO(data);
                return dao.Get(whereClause, orderBy, sqlText); ;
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
        /// 获取实体
        /// </summary>
        /// <param name="clinicrecipeid">主键</param>
        /// <param name="reserveid">主键</param>
        /// <returns></returns>
        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid)
        {
            return GetByPrimaryKey(clinicrecipeid, reserveid, null, null);
        }
        /// <summary>
        /// The two-key overloads pass a null sqlText, so the lookup relies on the key values alone.
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(clinicrecipeid, reserveid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="clinicrecipeid">主键</param>
        /// <param name="reserveid">主键</param>
        /// <param name="sqlText">当表没有主键时，这个参数才有意义，表示要执行的查询语句</param>
        /// <returns></returns>
        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, string sqlText)
        {
            return GetByPrimaryKey(clinicrecipeid, reserveid, sqlText, null);
        }
        /// <summary>
        /// Both key parts and the optional sqlText are forwarded to the DAO unchanged, and its
        /// result is returned without any further checks.
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CLINICReseverRecipeDAO dao = new CLINICReseverRecipeDAO(data);
                return dao.GetByPrimaryKey(clinicrecipeid, reserveid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException( ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

		#endregion

		#region 实体类自己添加的方法

        /// <summary>
        /// Deletes by reserveid alone through the DAO's own MyDelete and returns its result. There
        /// is no transaction, and the connection comes from the factory default, not from a
        /// connection string index.
        /// </summary>
        public int MyDelete(string reserveid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Unlike the other methods, Open sits inside the try here, so an Open failure is
                // wrapped in LogonException and Close still runs in the finally.
                dataAccess.Open();
                CLINICReseverRecipeDAO dao = new CLINICReseverRecipeDAO(dataAccess);
                int result = dao.MyDelete(reserveid);
                return result;
            }
            catch (Exception exx)
            {
                throw new LogonException(exx.Message, exx);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		#endregion

	}
}
