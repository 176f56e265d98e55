/*
 * Provides the business rules for inspection category entities on top of TInspectioncategoryDAO,
 * using typed TInspectioncategoryData objects and EntityList collections. Each public operation
 * has an overload without a connection index that forwards null to the one that takes it. The
 * private Common helper runs every write inside a single transaction and connection. Inserts and
 * saves of Added entities take a new key from the serial-number table, pad it to four characters,
 * and write it into the entity before the DAO insert. Reads open a connection without a
 * transaction. GetAllByExam and FindAll return DataSets and always use the factory's default data
 * access.
 */
namespace BusinessRules.His.Common
{
    using IBusinessRules.His.Common;
    using EntityData.His.Common;
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.Common;
    using System;
    using System.Data;

	/// <summary>
	/// 检查大类数据操作逻辑实现类
	/// </summary>
	public class TInspectioncategoryRules : BusinessRulesBase,ITInspectioncategoryRules
	{
		#region Private Method
		/// <summary>
		/// Runs one unit of write work. It opens the connection chosen by the index, begins a
		/// transaction, gives the delegate that connection and a DAO bound to it, commits, and
		/// returns the delegate's value. On any exception it rolls back and rethrows a
		/// LogonException, and it always closes the connection in finally.
		/// </summary>
		private int Common(int? otherConnectionStringIndex,System.Func<IDataAccess, TInspectioncategoryDAO, int> func)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				TInspectioncategoryDAO dao = new TInspectioncategoryDAO(dataAccess);
				// The delegate gets the raw IDataAccess as well as the DAO so that serial-number
				// lookups run on the same connection and transaction as the writes.
				int result = func(dataAccess,dao);
				// Commit runs only after the delegate has returned, so an early return of 1 from
				// the delegate still commits whatever was already written.
				transaction.Commit();
				return result;
			}
			catch (System.Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		#region AddNew
		/// <summary>
		///新增
		/// </summary>
		public int Insert(TInspectioncategoryData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			// The key is generated on every call, so any Inspectionid the caller set is
			// overwritten.
			return Common(otherConnectionStringIndex, (data, dao) =>
				{
                    String strPk = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_INSPECTIONCATEGORY");
                    // Pads to four characters, so a serial of "7" becomes "0007"; a serial of four
                    // or more characters is left unchanged.
                    strPk = strPk.PadLeft(4, '0');
                    string Inspectionid = strPk;
                    entity.Inspectionid = Inspectionid;
					int result = dao.Insert(entity);
					// AcceptChange is reached only after a successful insert. If the insert
					// throws, the entity keeps its generated Inspectionid even though the
					// transaction is rolled back.
					entity.AcceptChange();
					return result;
				});
		}


		/// <summary>
		/// 新增
		/// </summary>
		public void Insert(EntityList<TInspectioncategoryData> list)
		{
			Insert(list, null);
		}

		public void Insert(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			// All entities are inserted in one transaction, so a failure on any entity rolls back
			// the earlier ones. The return value is always 1, not a row count.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (TInspectioncategoryData entity in list)
					{
                        // One serial lookup is made for each entity, in list order, within the
                        // same transaction.
                        String strPk = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_INSPECTIONCATEGORY");
                        strPk = strPk.PadLeft(4, '0');
                        string Inspectionid = strPk;
                        entity.Inspectionid = Inspectionid;
						dao.Insert(entity);
					}
					// The change state of the whole list is reset once, after every insert has
					// succeeded.
					list.AcceptChange();
					return 1;
				});
		}
		#endregion


		#region Modify
		/// <summary>
		///修改
		/// </summary>
		public int Update(TInspectioncategoryData entity)
		{
			return Update(entity, null);
		}

		public int Update(TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			// Returns the DAO's update result. The entity's change state is reset only when the
			// update does not throw.
			return Common(otherConnectionStringIndex, (data, dao) =>
				{
					int result = dao.Update(entity);
					entity.AcceptChange();
					return result;
				});
		}


		/// <summary>
		///修改
		/// </summary>
		public void Update(EntityList<TInspectioncategoryData> list)
		{
			Update(list, null);
		}

		public void Update(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			// Updates every entity in the list regardless of its EditState, all in one
			// transaction, and resets the list only after all of them succeed.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (TInspectioncategoryData entity in list)
					{
						dao.Update(entity);
					}
					list.AcceptChange();
					return 1;
				});
		}
		#endregion

		#region Delete
		public int Delete(string inspectionid)
		{
			return Delete(inspectionid, null);
		}

		public int Delete(string inspectionid, int? otherConnectionStringIndex)
		{
			// Returns the DAO's result for deleting by key, inside its own transaction.
			return Common(otherConnectionStringIndex, (data, dao) =>
				{
					return dao.Delete(inspectionid);
				});
		}


		/// <summary>
		///删除
		/// </summary>
		public int Delete(TInspectioncategoryData entity)
		{
			// Forwards the entity's current Inspectionid with no connection index, so the entity
			// must already carry its key.
			return Delete(entity.Inspectionid);
		}

		public int Delete(TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			int result = Delete(entity.Inspectionid, otherConnectionStringIndex);
			return result;
		}


		/// <summary>
		///删除
		/// </summary>
		public void Delete(EntityList<TInspectioncategoryData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			// Deletes each entity by its Inspectionid in one transaction and returns 1. The list's
			// change state is left as it was.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (TInspectioncategoryData entity in list)
					{
						dao.Delete(entity.Inspectionid);
					}
					return 1;
				});
		}
		#endregion

		/// <summary>
		/// 自动保存
		/// </summary>
		public void Save(TInspectioncategoryData entity)
		{
			Save(entity, null);
		}

		/// <summary>
		/// Chooses the DAO call from the entity's EditState. Modified updates, Added generates a
		/// padded key and inserts, and Deleted deletes by the current key.
		/// </summary>
		public void Save(TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					switch (entity.EditState)
					{
						case EntityState.UnChanged:
							// UnChanged returns before AcceptChange, and Common still commits the
							// empty transaction.
							return 1;
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
                            String strPk = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_INSPECTIONCATEGORY");
                            strPk = strPk.PadLeft(4, '0');
                            string Inspectionid = strPk;
                            entity.Inspectionid = Inspectionid;
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Inspectionid);
							break;
					}
					// Resets the entity's state after any write branch, so calling Save again on
					// the same entity does nothing.
					entity.AcceptChange();
					return 1;
				});
		}

		/// <summary>
		/// 列表保存
		/// </summary>
		public void Save(EntityList<TInspectioncategoryData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			// Applies each entity's pending change by its EditState, then deletes the entities
			// held in the list's DeleteList, all in one transaction. Any failure rolls back the
			// whole batch.
			Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (TInspectioncategoryData entity in list)
					{
						switch (entity.EditState)
						{
							case EntityState.UnChanged:
								// Unlike the single-entity Save, UnChanged only skips this entity,
								// and the loop goes on to the next one.
								break;
							case EntityState.Modified:
								dao.Update(entity);
								break;
							case EntityState.Added:
                                String strPk = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_INSPECTIONCATEGORY");
                                strPk = strPk.PadLeft(4, '0');
                                string Inspectionid = strPk;
                                entity.Inspectionid = Inspectionid;
								dao.Insert(entity);
								break;
							case EntityState.Deleted:
								dao.Delete(entity.Inspectionid);
								break;
						}
					}
					// DeleteList holds entities kept apart from the main items. A null DeleteList
					// is skipped, and each of its entries is deleted only by its Inspectionid.
					if (list.DeleteList != null)
					{
						foreach (TInspectioncategoryData entity in list.DeleteList)
						{
							dao.Delete(entity.Inspectionid);
						}
					}
					// The list's state is reset only after both the main items and the DeleteList
					// have been processed without error.
					list.AcceptChange();
					return 1;
				});
		}
		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> GetAll()
		{
			return GetAll(null, null, null);
		}

		public EntityList<TInspectioncategoryData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides where context goes: true makes it the ORDER BY text, and false
			// passes it as sqlText. For example, GetAll(true, "NAME") becomes GetAll("NAME", null,
			// null).
			return isOrderBy==true?GetAll(context, null, null):GetAll(null, context, null);

		}

		public EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			return isOrderBy == true ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);

		}

		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// Reads without a transaction on the connection chosen by the index, and returns the DAO's
		/// list before finally closes the connection.
		/// </summary>
		public EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			try
			{
				TInspectioncategoryDAO dao = new TInspectioncategoryDAO(dataAccess);
				return dao.GetAll(orderBy, sqlText);
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}

		public EntityList<TInspectioncategoryData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context)
		{
			// The same flag routing as GetAll: true sends context as orderBy, and false sends it
			// as sqlText. The whereClause is passed through unchanged either way.
			return isOrderBy==true?Get(whereClause, context, null, null):Get(whereClause, null, context, null);

		}

		public EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			return isOrderBy == true ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);

		}

		/// <summary>
		/// 查询列表
		/// </summary>
		public EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// Passes the where, order and sqlText strings to the DAO as given and closes the
		/// connection after the list is returned.
		/// </summary>
		public EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			try
			{
				TInspectioncategoryDAO dao = new TInspectioncategoryDAO(dataAccess);
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		#region GetByPrimaryKey
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid)
		{
			return GetByPrimaryKey(inspectionid, null, null);
		}

		/// <summary>
		/// With a literal null second argument, the compiler cannot choose between this overload
		/// and the string one, because neither string nor int? converts to the other. A typed
		/// variable is needed to pick one.
		/// </summary>
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(inspectionid, null, otherConnectionStringIndex);
		}

		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText)
		{
			return GetByPrimaryKey(inspectionid, sqlText, null);
		}

		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			try
			{
				TInspectioncategoryDAO dao = new TInspectioncategoryDAO(dataAccess);
				// The optional sqlText is passed to the DAO together with the key; null is passed
				// through unchanged.
				return dao.GetByPrimaryKey(inspectionid, sqlText);
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion
        /// <summary>
        /// 根据检查大类查询
        /// </summary>
        public DataSet GetAllByExam()
        {
            // Uses the factory's default data access directly, not the connection-index lookup,
            // and returns a DataSet rather than an EntityList.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                TInspectioncategoryDAO dao = new TInspectioncategoryDAO(data);
                return dao.GetAllByExam();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查找所有的数据
        /// </summary>
        /// <returns>所有数据</returns>
        public DataSet FindAll()
        {
            // Like GetAllByExam, this ignores any connection index and returns the DAO's DataSet,
            // read without a transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TInspectioncategoryDAO dao = new TInspectioncategoryDAO(data);
                return dao.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
	}
}
