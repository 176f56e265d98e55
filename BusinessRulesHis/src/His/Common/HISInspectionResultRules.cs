/*
 * Implements the inspection-result business interface over HISInspectionResultDAO, with insert,
 * update, delete, save and query overloads for single entities and for EntityLists. Overloads that
 * take no connection index pass null for it, and every data access comes from the base class's
 * GetDataAccessByConnectionStringIndex. All writes go through Common, which opens the connection,
 * runs the supplied DAO work inside one SingleTransaction, and commits, rolls back and closes
 * around it. Reads open and close the connection without a transaction. Insert and Update call
 * AcceptChange after the DAO work succeeds; the Delete methods never do.
 */
using System;

using EntityData.His.Common;
using SystemFramework.NewCommon;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;

namespace BusinessRules.His.His.Common
{
	/// <summary>
	/// 生化检验结果业务逻辑类。
	/// </summary>
	public class HISInspectionResultRules : BusinessRulesBase, IBusinessRules.His.Common.IHISInspectionResultRules
	{
		/// <summary>
		/// Runs func with the opened data access and a new DAO inside one transaction, and returns
		/// its result after the commit. If func throws, the transaction is rolled back and the
		/// error is rethrown as LogonException; the connection is closed in every case. Each
		/// AcceptChange call sits inside func after the DAO work, so a failed write leaves the
		/// entity's edit state untouched.
		/// </summary>
		private Int32 Common(Int32? otherConnectionStringIndex, Func<IDataAccess, HISInspectionResultDAO, int> func)
		{
			// Every shorter overload passes a null index here; the base class decides which
			// connection that selects.
			var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			SingleTransaction _tran = new SingleTransaction(data);
			_tran.Begin();
			try
			{
				HISInspectionResultDAO dao = new HISInspectionResultDAO(data);
				var result = func.Invoke(data, dao);
				_tran.Commit();

				return result;
			}
			catch (Exception ex)
			{
				_tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		#region 增加...
		public System.Int32 Insert( HISInspectionResultData entity)
		{
			return this.Insert(entity, null);
		}
		
		public System.Int32 Insert( HISInspectionResultData entity, Int32? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					// AcceptChange runs only if dao.Insert returns without throwing, and it runs
					// before Common commits.
					var res = dao.Insert(entity);
					entity.AcceptChange();
					return res;
				});
		}

		public void Insert(EntityList<HISInspectionResultData> list)
		{
			this.Insert(list, null);
		}

		public void Insert( EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex )
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					// All entities share one transaction, so one failing insert rolls back the
					// inserts before it and list.AcceptChange is never reached. The constant 1 is
					// returned rather than a row count.
					foreach (HISInspectionResultData entity in list)
					{
						dao.Insert(entity);
					}
					list.AcceptChange();
					return 1;
				});
		}
		#endregion
		
		#region 修改...
		public System.Int32 Update( HISInspectionResultData entity)
		{
			return this.Update(entity, null);
		}

		public System.Int32 Update( HISInspectionResultData entity, Int32? otherConnectionStringIndex )
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					var res = dao.Update(entity);
					entity.AcceptChange();
					return res;
				});
		}

		public void Update(EntityList<HISInspectionResultData> list)
		{
			this.Update(list, null);
		}

		public void Update(EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (HISInspectionResultData entity in list)
					{
						dao.Update(entity);
					}
					list.AcceptChange();
					return 1;
				});
		}
		#endregion
		
		#region 删除...
		public Int32 Delete(String inspection_id, String test_item_id)
		{
			return this.Delete(inspection_id, test_item_id, null);
		}
		
		public Int32 Delete(String inspection_id, String test_item_id, Int32? otherConnectionStringIndex)
		{
			// Deletes by the composite key of inspection id and test item id and returns the DAO's
			// result; the entity's state is not touched.
			return this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					return dao.Delete(inspection_id, test_item_id);
				});
		}

		public Int32 Delete( HISInspectionResultData entity)
		{
			// Takes the two key parts from the entity; the entity is not marked with AcceptChange
			// afterwards.
			return this.Delete(entity.Inspection_id, entity.Test_item_id);
		}

		public Int32 Delete( HISInspectionResultData entity, Int32? otherConnectionStringIndex )
		{
			var result = this.Delete(entity.Inspection_id, entity.Test_item_id, otherConnectionStringIndex);

			return result;
		}

		public void Delete( EntityList<HISInspectionResultData> list)
		{
			this.Delete(list, null);
		}
		
		public void Delete( EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex )
		{
			// Deletes each entity in the list by its key inside one transaction; the list's change
			// state is left as it was.
			this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (HISInspectionResultData entity in list)
					{
						dao.Delete(entity.Inspection_id, entity.Test_item_id);
					}
					return 1;
				});
		}
		
		#endregion
		
		#region 保存...
		public void Save( HISInspectionResultData entity )
		{
			this.Save(entity, null);
		}
		
		public void Save( HISInspectionResultData entity, Int32? otherConnectionStringIndex )
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					// The entity's edit state chooses the DAO call. In any other state, such as
					// unchanged, the default branch returns 1 without touching the database or
					// calling AcceptChange.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Inspection_id, entity.Test_item_id);
							break;
						default:
							return 1;
					}
					entity.AcceptChange();
					return 1;
				});
		}
		
		public void Save( EntityList<HISInspectionResultData> list)
		{
			this.Save(list, null);
		}
		
		public void Save( EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex )
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					foreach (HISInspectionResultData entity in list)
					{
						// There is no default branch here, so entities in other states are skipped
						// and the loop moves on.
						switch (entity.EditState)
						{
							case EntityState.Modified:
								dao.Update(entity);
								break;
							case EntityState.Added:
								dao.Insert(entity);
								break;
							case EntityState.Deleted:
								dao.Delete(entity.Inspection_id, entity.Test_item_id);
								break;
						}
					}

					// Entries in DeleteList are deleted by key after the main loop, which only
					// sees the list's items. For example, one Added item, one Unchanged item and
					// one DeleteList entry give one insert and one delete, followed by
					// AcceptChange on the whole list.
					if (list.DeleteList != null)
					{
						foreach (HISInspectionResultData entity in list.DeleteList)
						{
							dao.Delete(entity.Inspection_id, entity.Test_item_id);
						}
					}

					list.AcceptChange();
					return 1;
				});
		}
		#endregion

		#region 获取数据...
		public EntityList<HISInspectionResultData> GetAll()
		{
			return this.GetAll(null, null, null);
		}
		
		public EntityList<HISInspectionResultData> GetAll(Int32? otherConnectionStringIndex)
		{
			return this.GetAll(null, null, otherConnectionStringIndex);
		}
		
		public EntityList<HISInspectionResultData> GetAll(bool isOrderBy, String context)
		{
			// When isOrderBy is true, context is passed as the orderBy argument; otherwise it is
			// passed as sqlText. For example, GetAll(true, "NAME") forwards orderBy "NAME" with
			// sqlText null.
			if (isOrderBy)
			{
				return this.GetAll(context, null, null);
			}
			else
			{
				return this.GetAll(null, context, null);
			}
		}

		public EntityList<HISInspectionResultData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return this.GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return this.GetAll(null, context, otherConnectionStringIndex);
			}
		}
		
		public EntityList<HISInspectionResultData> GetAll(String orderBy, String sqlText)
		{
			return this.GetAll(orderBy, sqlText, null);
		}
		
		public EntityList<HISInspectionResultData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex)
		{
			// Reads open and close the connection without a transaction; a failure is still
			// wrapped in LogonException.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				HISInspectionResultDAO dao = new HISInspectionResultDAO(data);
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

		public EntityList<HISInspectionResultData> Get(String whereClause)
		{
			return this.Get(whereClause, null, null, null);
		}

		public EntityList<HISInspectionResultData> Get(String whereClause, Int32? otherConnectionStringIndex)
		{
			return this.Get(whereClause, null, null, otherConnectionStringIndex);
		}

		public EntityList<HISInspectionResultData> Get(String whereClause, bool isOrderBy, String context)
		{
			// Same switch as in GetAll: context becomes either the orderBy or the sqlText
			// argument, and whereClause is passed through in both cases.
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null, null);
			}
			else
			{
				return this.Get(whereClause, null, context, null);
			}
		}
		
		public EntityList<HISInspectionResultData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return this.Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}

		public EntityList<HISInspectionResultData> Get(String whereClause, String orderBy, String sqlText)
		{
			return this.Get(whereClause, orderBy, sqlText, null);
		}

		public EntityList<HISInspectionResultData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				HISInspectionResultDAO dao = new HISInspectionResultDAO(data);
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

		public HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id)
		{
			return this.GetByPrimaryKey(inspection_id, test_item_id, null, null);
		}
		
		public HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, Int32? otherConnectionStringIndex)
		{
			return this.GetByPrimaryKey(inspection_id, test_item_id, null, otherConnectionStringIndex);
		}
		
		public HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, String sqlText)
		{
			return this.GetByPrimaryKey(inspection_id, test_item_id, sqlText, null);
		}
		
		public HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, String sqlText, Int32? otherConnectionStringIndex)
		{
			// Both key parts and the optional SQL text go to the DAO unchanged.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();
			try
			{
				HISInspectionResultDAO dao = new HISInspectionResultDAO(data);
				return dao.GetByPrimaryKey(inspection_id, test_item_id, sqlText);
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
		/// 查询历史检验数据
		/// </summary>
		public EntityList<HISInspectionResultData> GetLisData(string pid, int type)
		{
			// Has no connection-index overload and always uses the null index; pid and type are
			// passed to the DAO as given.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);

			data.Open();
			try
			{
				HISInspectionResultDAO dao = new HISInspectionResultDAO(data);
				return dao.GetLisData(pid, type);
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
