/*
 * Business rules for MMUseData records, each sent to an MMUseDAO over a connection chosen by an
 * optional connection-string index. Every overload without an index passes null for it. All writes
 * go through Common, which opens the connection and begins a SingleTransaction. It then runs the
 * given lambda with the connection and a new DAO and commits. On any exception it rolls back and
 * rethrows as LogonException, and it always closes the connection. Reads open a connection without
 * a transaction. List operations run every item inside one transaction, so a failure anywhere in
 * the batch undoes the whole batch.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
	public class MMUseRules:BusinessRulesBase,IBusinessRules.His.MedicalMaterialFull.IMMUseRules
	{
		#region 公共调用

		/// <summary>
		/// Returns whatever the lambda returns, but only after the commit succeeds. If Commit
		/// itself throws, the catch rolls back and wraps that exception as well.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess,MMUseDAO,int> func)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			try
			{
				MMUseDAO dao = new MMUseDAO(data);
				int result = func(data, dao);
				st.Commit();
				return result;
			}
			catch(Exception e)
			{
				// Rollback comes before the rethrow so that no part of a failed batch stays in the
				// database. The original exception becomes the inner exception of the
				// LogonException.
				st.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion

		#region IMMUseRules interface

		public int Insert(MMUseData entity)
		{
			return this.Insert(entity, null);
		}

		public int Insert(MMUseData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				int result = dao.Insert(entity);
				
				// AcceptChange is reached only when the DAO call returned without throwing, so a
				// failed insert leaves the entity's edit state as it was.
				entity.AcceptChange();
				
				return result;
			});
		}
		
		public void Insert(EntityList<MMUseData> list)
		{
			this.Insert(list, null);
		}

		public void Insert(EntityList<MMUseData> list, int? otherConnectionStringIndex)
		{
			// Every entity is inserted in the same transaction. For example, if the third of five
			// inserts throws, the first two are rolled back and list.AcceptChange is never
			// reached.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(MMUseData entity in list)
				{
					dao.Insert(entity);
					
				}
				list.AcceptChange();
				
				// This constant only satisfies the Func's int return type; the void overload
				// discards it.
				return 1;
			});
		}

		public int Update(MMUseData entity)
		{
			return this.Update(entity, null);
		}

		public int Update(MMUseData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				int result = dao.Update(entity);
				
				entity.AcceptChange();
				
				return result;
			});
		}


		public void Update(EntityList<MMUseData> list)
		{
			this.Update(list, null);
		}

		public void Update(EntityList<MMUseData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(MMUseData entity in list)
				{
					dao.Update(entity);
					
				}
				list.AcceptChange();
				
				return 1;
			});
		}

		public int Delete(string useid)
		{
			return this.Delete(useid, null);
		}

		public int Delete(string useid, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				return dao.Delete(useid);


			});
		}

		public int Delete(MMUseData entity)
		{
			// Delegates through Delete(string), so only Useid is used. A null entity throws when
			// Useid is read, before any connection is opened.
			return this.Delete(entity.Useid);
		}

		public int Delete(MMUseData entity, int? otherConnectionStringIndex)
		{
			int result = this.Delete(entity.Useid, otherConnectionStringIndex);
			
			
			return result;
		}

		public void Delete(EntityList<MMUseData> list)
		{
			this.Delete(list, null);
		}

		public void Delete(EntityList<MMUseData> list, int? otherConnectionStringIndex)
		{
			// Unlike the insert and update list paths, this path calls no AcceptChange on the
			// list.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach(MMUseData entity in list)
				{
					dao.Delete(entity.Useid);
				}
				return 1;
			});
		}

		public void Save(MMUseData entity)
		{
			this.Save(entity, null);
		}

		public void Save(MMUseData entity, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Added maps to Insert, Deleted to Delete by Useid, and Modified to Update. Any
				// other state returns 1 at once, with no database write and no AcceptChange, and
				// the empty transaction still commits.
				switch (entity.EditState)
				{
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Useid);
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					default:
						return 1;
				}

				entity.AcceptChange();

				return 1;
			});
		}
		

		public void Save(EntityList<MMUseData> list)
		{
			this.Save(list, null);
		}

		public void Save(EntityList<MMUseData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (MMUseData entity in list)
				{
					// Entities in any state other than these three are skipped silently and stay
					// in the batch without a write.
					switch (entity.EditState)
					{
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Useid);
							break;
						case EntityState.Modified:
							dao.Update(entity);
							break;
					}
				}

				// Entities removed from the list are deleted here, after the loop and inside the
				// same transaction. A null DeleteList is skipped.
				if (list.DeleteList != null)
				{
					foreach (MMUseData entity in list.DeleteList)
					{
						dao.Delete(entity.Useid);
					}
				}

				list.AcceptChange();

				return 1;
			});
		}
		

		

		#endregion

		#region IPagerContent interface

		public EntityList<MMUseData> GetAll()
		{
			return this.GetAll(null, null, null);
		}

		public EntityList<MMUseData> GetAll(int? otherConnectionStringIndex)
		{
			return this.GetAll(null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// The flag decides how context is used. For example, GetAll(true, "x") calls GetAll("x",
		/// null, null), so context becomes the orderBy. GetAll(false, "x") calls GetAll(null, "x",
		/// null), so context becomes the sqlText.
		/// </summary>
		public EntityList<MMUseData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return this.GetAll(context, null, null);
			}
			else
			{
				return this.GetAll(null, context, null);
			}
		}

		public EntityList<MMUseData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

		public EntityList<MMUseData> GetAll(string orderBy, string sqlText)
		{
			return this.GetAll(orderBy, sqlText, null);
		}

		/// <summary>
		/// Every GetAll overload ends here. It is a single read with no transaction, and the
		/// connection is closed in finally.
		/// </summary>
		public EntityList<MMUseData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				MMUseDAO dao = new MMUseDAO(data);

				return dao.GetAll(orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion

		#region IEntityRules interface

		public EntityList<MMUseData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null, null);
		}

		public EntityList<MMUseData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return this.Get(whereClause, null, null, otherConnectionStringIndex);
		}

		/// <summary>
		/// This uses the same routing as GetAll(bool, string): true sends context as orderBy, and
		/// false sends it as sqlText, while whereClause is passed through unchanged.
		/// </summary>
		public EntityList<MMUseData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null, null);
			}
			else
			{
				return this.Get(whereClause, null, context, null);
			}
		}

		public EntityList<MMUseData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

		public EntityList<MMUseData> Get(string whereClause, string orderBy, string sqlText)
		{
			return this.Get(whereClause, orderBy, sqlText, null);
		}

		/// <summary>
		/// Every Get overload ends here. orderBy and sqlText may be null, as the shorter overloads
		/// pass them, and the three strings go to the DAO as they are.
		/// </summary>
		public EntityList<MMUseData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				MMUseDAO dao = new MMUseDAO(data);

				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		public MMUseData GetByPrimaryKey(string useid)
		{
			return this.GetByPrimaryKey(useid, null, null);
		}

		public MMUseData GetByPrimaryKey(string useid, int? otherConnectionStringIndex)
		{
			return this.GetByPrimaryKey(useid, null, otherConnectionStringIndex);
		}

		public MMUseData GetByPrimaryKey(string useid, string sqlText)
		{
			return this.GetByPrimaryKey(useid, sqlText, null);
		}

		/// <summary>
		/// Every GetByPrimaryKey overload ends here, with sqlText null unless the caller gives one.
		/// </summary>
		public MMUseData GetByPrimaryKey(string useid, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				MMUseDAO dao = new MMUseDAO(data);

				return dao.GetByPrimaryKey(useid, sqlText);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion
	}
}
