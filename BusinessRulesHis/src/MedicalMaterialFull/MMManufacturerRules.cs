/*
 * Provides insert, update, delete, save and query operations for manufacturer records, each
 * delegating the SQL work to an MMManufacturerDAO built over an IDataAccess. Every write goes
 * through Common, which opens the connection, runs the DAO calls inside one transaction, commits
 * or rolls back, and closes the connection. Reads open and close a connection without a
 * transaction. Each operation has a short overload that passes null for the connection index, a
 * nullable parameter the index-taking overloads accept. Any failure reaches the caller as a
 * LogonException with the original exception kept as its inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;

using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.MedicalMaterialFull
{
	/// <summary>
	/// MMManufacturerRules（）。
	/// 
	/// </summary>
	public class MMManufacturerRules : BusinessRulesBase, IBusinessRules.His.MedicalMaterialFull.IMMManufacturerRules
	{
		#region 转调函数，自动转换数据库连接

		/// <summary>
		/// Runs func against a fresh DAO inside a single transaction and returns whatever func
		/// returns. The index, null when a short overload is used, selects the IDataAccess through
		/// the base class. Batch callers put all their DAO calls in one func, so a whole list
		/// commits or rolls back as a unit.
		/// </summary>
		private int Common(int? otherConnectionStringIndex,  Func<IDataAccess, EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO, int> func)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			// The connection is opened before the transaction is created because SingleTransaction
			// is built on the open data access; if Open throws, the exception leaves here
			// unwrapped and neither Rollback nor Close runs.
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO dao = new EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO(data);
				// The lambdas in this class use only dao; data is passed as well, so a func could
				// issue other commands on the same connection and transaction.
				int result = func(data, dao);
				// Commit is reached only if func returned without throwing, so a failure on any
				// item of a batch discards the work done for the earlier items as well.
				trans.Commit();
				return result;
			}
			catch(Exception ex)
			{
				// Rollback covers exceptions thrown by func and by Commit itself.
				trans.Rollback();
				// Callers see a LogonException whatever the original exception type was, with the
				// original message and the original exception kept as the inner exception.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Runs after both Commit and Rollback, so the connection is released on every path
				// that got past Open.
				data.Close();
			}
		}

		#endregion 转调函数，自动转换数据库连接
		/// <summary>
		/// MMManufacturerRules（）。
		/// </summary>
		public MMManufacturerRules()
		{
		}

		/// <summary>
		/// 增加一条数据。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <returns>增加成功为1，失败为-1。</returns>
		public int Insert(EntityData.His.MedicalMaterialFull.MMManufacturerData entity)
		{
		    // Passing null for the index sends the call to the overload below, which resolves the
		    // connection through GetDataAccessByConnectionStringIndex.
		    return Insert(entity, null);
        }

		/// <summary>
		/// 增加一条数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>增加成功为1，失败为-1。</returns>
		public int Insert(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex)
		{
		    return Common(otherConnectionStringIndex, (data, dao) =>
		    {
		        // The DAO's return value is passed back unchanged as this method's result.
		        int result = dao.Insert(entity);
                // AcceptChange runs only when dao.Insert did not throw. Common's Commit has not
                // run yet at this point.
                entity.AcceptChange();
                return result;
		    });
		}

		/// <summary>
		/// 增加一组数据,需要扩编。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		public void Insert(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list)
		{
			Insert(list, null);
		}

		/// <summary>
		/// 增加一组数据,需要扩编,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Insert(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex)
		{
			// All items are inserted on one connection and in one transaction. The DAO result for
			// each item is discarded, and the constant 1 returned to Common is also discarded
			// because this overload is void.
			Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.MedicalMaterialFull.MMManufacturerData i in list)
                {
                    dao.Insert(i);
                }
                // Called once for the whole list, and only after every insert has succeeded. For
                // an empty list no DAO call is made, yet AcceptChange still runs and an empty
                // transaction is committed.
                list.AcceptChange();

                return 1;
            });
		}

		/// <summary>
		/// 修改一条数据。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <returns>更新成功为1，失败为-1。</returns>
		public int Update(EntityData.His.MedicalMaterialFull.MMManufacturerData entity)
		{
		    // Null index, forwarded to the overload below.
		    return Update(entity, null);
        }

		/// <summary>
		/// 修改一条数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>更新成功为1，失败为-1。</returns>
		public int Update(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex)
		{
		    return Common(otherConnectionStringIndex, (data, dao) =>
		    {
		        // The DAO result is returned unchanged; AcceptChange below is reached only if the
		        // update did not throw.
		        int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
		    });
		}

		/// <summary>
		/// 修改一组数据。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		public void Update(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list)
		{
			Update(list, null);
		}

		/// <summary>
		/// 修改一组数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Update(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex)
		{
			// Same single-transaction pattern as the batch insert, but each item goes to
			// dao.Update. The per-item results are ignored.
			Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.MedicalMaterialFull.MMManufacturerData i in list)
                {
                    dao.Update(i);
                }
                // Reached only after every update has succeeded; an exception on any item skips it
                // and rolls the batch back.
                list.AcceptChange();

                return 1;
            });
		}

		/// <summary>
		/// 按主键删除数据。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <returns>删除成功为1，失败为-1。</returns>
		public int Delete(string manufacturerid)
		{
		    // Null index, forwarded to the overload below.
		    return Delete(manufacturerid, null);
        }

		/// <summary>
		/// 按主键删除数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>删除成功为1，失败为-1。</returns>
		public int Delete(string manufacturerid, int? otherConnectionStringIndex)
		{
		    return Common(otherConnectionStringIndex, (data, dao) =>
		    {
		        // Deletes by key alone and returns the DAO result directly. No entity is involved
		        // here, so there is nothing to call AcceptChange on.
		        return dao.Delete(manufacturerid);
		    });
		}

		/// <summary>
		/// 按主键删除数据。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <returns>删除成功为1，失败为-1。</returns>
		public int Delete(EntityData.His.MedicalMaterialFull.MMManufacturerData entity)
		{
		    // Only the key is taken from the entity. A null entity throws NullReferenceException
		    // here, before any connection is opened.
		    return Delete(entity.Manufacturerid);
		}

		/// <summary>
		/// 按主键删除数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>删除成功为1，失败为-1。</returns>
		public int Delete(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex)
		{
		    // Reduces to the key-based delete with the given index.
		    return Delete(entity.Manufacturerid, otherConnectionStringIndex);
		}

		/// <summary>
		/// 按主键删除一组数据。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		public void Delete(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list)
		{
			Delete(list, null);
		}

		/// <summary>
		/// 按主键删除一组数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Delete(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex)
		{
			// Each item is deleted by its Manufacturerid inside one transaction. Unlike the batch
			// insert and update, this lambda does not call list.AcceptChange.
			Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.MedicalMaterialFull.MMManufacturerData i in list)
                {
                    dao.Delete(i.Manufacturerid);
                }

                return 1;
            });
		}

		/// <summary>
		/// 保存数据。根据EditState状态,新增或修改或删除数据库。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		public void Save(EntityData.His.MedicalMaterialFull.MMManufacturerData entity)
		{
		    // Null index, forwarded to the overload below.
		    Save(entity, null);
		}

		/// <summary>
		/// 保存数据。根据EditState状态,新增或修改或删除数据库,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="entity">实体对象。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Save(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex)
		{
		    Common(otherConnectionStringIndex, (data, dao) =>
		    {
		        // The entity's EditState picks the DAO call. For example, Added leads to
		        // dao.Insert and then AcceptChange, while Deleted leads to dao.Delete by key.
		        switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Manufacturerid);
                        break;
                    // Any other state touches no rows, skips AcceptChange and returns 1, after
                    // which Common still commits an empty transaction.
                    default:
                        return 1;
                }
                // Reached only after one of the three DAO calls has succeeded.
                entity.AcceptChange();

                return 1;
		    });
		}

		/// <summary>
		/// 保存一组数据。根据各实体EditState状态,新增或修改或删除数据库。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		public void Save(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list)
		{
		    Save(list, null);
		}

		/// <summary>
		/// 保存一组数据。根据各实体EditState状态,新增或修改或删除数据库,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="list">实体对象集。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Save(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex)
		{
		    Common(otherConnectionStringIndex, (data, dao) =>
		    {
                // Each item is handled by its own EditState. States other than Modified, Added and
                // Deleted have no case, so those items are skipped silently.
                foreach (EntityData.His.MedicalMaterialFull.MMManufacturerData i in list)
                {
                    switch (i.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(i);
                            break;
                        case EntityState.Added:
                            dao.Insert(i);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(i.Manufacturerid);
                            break;
                    }
                }

		        // 按主外键关系模型，删除和主实体有关记录
                if (list.DeleteList != null)
                    foreach (EntityData.His.MedicalMaterialFull.MMManufacturerData i in list.DeleteList)
                    {
                        // Every entry in DeleteList is deleted by key whatever its EditState is. A
                        // null DeleteList is skipped by the check above.
                        dao.Delete(i.Manufacturerid);
                    }

                // Runs once, after both the main loop and the DeleteList loop have finished
                // without error, so a failure anywhere leaves the list's state untouched.
                list.AcceptChange();

                return 1;
		    });
		}
		/// <summary>
		/// 返回全部记录集。
		/// </summary>
		/// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll()
		{
		   // Null orderBy, null sqlText and null index: no ordering and no extra SQL text on the
		   // default connection.
		   return GetAll(null, null, null);
		}

        /// <summary>
		/// 返回全部记录集,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(int? otherConnectionStringIndex)
		{
		    // Same as above, but on the connection chosen by the given index.
		    return GetAll(null, null, otherConnectionStringIndex);
		}

   		/// <summary>
        /// 按指定条件和指定排序条件、返回指定记录集。
        /// </summary>
        /// <param name="isOrderBy">条件为真时，context传入的条件为OrderBy条件。假，context传入的条件为SqlText条件。</param>
        /// <param name="context">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
        /// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides which slot context fills, and the other slot stays null. For
			// example, GetAll(true, "a desc") becomes GetAll("a desc", null, null), while
			// GetAll(false, s) becomes GetAll(null, s, null).
			if(isOrderBy)
			{
		        return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}	
		}

        /// <summary>
		/// 按指定条件和指定排序条件、返回指定记录集。
		/// </summary>
		/// <param name="isOrderBy">条件为真时，context传入的条件为OrderBy条件。假，context传入的条件为SqlText条件。</param>
		/// <param name="context">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same routing of context as above, with the connection index passed through.
			if(isOrderBy)
			{
		        return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}	
		}
		/// <summary>
		/// 按指定条件和指定排序条件、返回指定记录集。
		/// </summary>
		/// <param name="orderBy">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(string orderBy, string sqlText)
		{
		    // Null index, forwarded to the overload below.
		    return GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// 按指定条件和指定排序条件、返回指定记录集,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="orderBy">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// The read path creates no transaction; it only opens and closes the connection around
			// a single DAO call.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
            
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO dao = new EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO(data);
				// orderBy and sqlText go to the DAO unchanged, nulls included, and the list is
				// returned once the finally block has closed the connection.
				return dao.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				// Read failures are wrapped the same way as write failures, so callers can handle
				// a single exception type for both.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Closes the connection on both the success path and the failure path.
				data.Close();
			}
		}
		/// <summary>
		/// 按指定条件、指定排序条件、返回数据记录集。
		/// </summary>
		/// <param name="whereClause">查询安全表达式。</param>
		/// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause)
		{
		   // The where clause is passed with null ordering, null SQL text and the default
		   // connection.
		   return Get(whereClause, null, null, null);
		}

        /// <summary>
		/// 按指定条件、指定排序条件、返回数据记录集,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="whereClause">查询安全表达式。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, int? otherConnectionStringIndex)
		{
		    // Same as above, but on the connection chosen by the given index.
		    return Get(whereClause, null, null, otherConnectionStringIndex);
		}

   		/// <summary>
        /// 按指定条件、指定排序条件、返回数据记录集。
        /// </summary>
        /// <param name="whereClause">查询安全表达式。</param>
        /// <param name="isOrderBy">条件为真时，context传入的条件为OrderBy条件。假，context传入的条件为SqlText条件。</param>
        /// <param name="context">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
        /// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, bool isOrderBy, string context)
		{
			// context fills the orderBy slot when isOrderBy is true and the sqlText slot
			// otherwise, and whereClause is passed through unchanged in both cases.
			if(isOrderBy)
			{
		        return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null, context, null);
			}	
		}

        /// <summary>
		/// 按指定条件、指定排序条件、返回数据记录集。
		/// </summary>
		/// <param name="whereClause">查询安全表达式。</param>
		/// <param name="isOrderBy">条件为真时，context传入的条件为OrderBy条件。假，context传入的条件为SqlText条件。</param>
		/// <param name="context">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same routing as the overload above, with the connection index also passed through.
			if(isOrderBy)
			{
		        return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}	
		}
		/// <summary>
		/// 按指定条件、指定排序条件、返回数据记录集。
		/// </summary>
		/// <param name="whereClause">查询安全表达式。</param>
		/// <param name="orderBy">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, string orderBy, string sqlText)
		{
		    // Null index, forwarded to the overload below.
		    return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// 按指定条件、指定排序条件、返回数据记录集,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="whereClause">查询安全表达式。</param>
		/// <param name="orderBy">排序条件。（范例：按年龄降序排列，年龄相同按体重升序排列为：年龄 desc , 体重 asc 。）</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>符合条件的实体对象集。</returns>
		public EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Same connection handling as GetAll: no transaction is used, and the connection is
			// opened before the try block.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
            
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO dao = new EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO(data);
				// whereClause, orderBy and sqlText are forwarded to the DAO unchanged, and the DAO
				// builds the query from them.
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 按照主键返回一行数据。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <returns>返回符合条件的一行数据对象。</returns>
		public EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid)
		{
		    // Null sqlText and null index, forwarded to the three-argument overload.
		    return GetByPrimaryKey(manufacturerid, null, null);
		}

		/// <summary>
		/// 按照主键返回一行数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>返回符合条件的一行数据对象。</returns>
		public EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, int? otherConnectionStringIndex)
		{
		    // Null sqlText with the given connection index.
		    return GetByPrimaryKey(manufacturerid, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 按照主键返回一行数据。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <returns>返回符合条件的一行数据对象。</returns>
		public EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText)
		{
		    // The given sqlText on the default connection.
		    return GetByPrimaryKey(manufacturerid, sqlText, null);
		}

		/// <summary>
		/// 按照主键返回一行数据,使用系统中除默认数据库连接串外的另外一个数据库连接串进行数据操作。
		/// </summary>
		/// <param name="manufacturerid">详见<see cref="BaseData.Manufacturerid">实体属性</see>。</param>
		/// <param name="sqlText">SQL语句。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>返回符合条件的一行数据对象。</returns>
		public EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText, int? otherConnectionStringIndex)
		{
			// Lookups use the same open, query and close pattern as the other reads, without a
			// transaction.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
            
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO dao = new EntityDAO.His.MedicalMaterialFull.MMManufacturerDAO(data);
				// The key and the optional sqlText are passed to the DAO as given, and the row it
				// returns is handed back unchanged.
				return dao.GetByPrimaryKey(manufacturerid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// The connection is closed whether the lookup returns or throws.
				data.Close();
			}
		}
	}
}
