/*
 * Business rules for MMGoodssort records, each call running its own database round trip. Every
 * public method gets a data access for the default connection string (null index) or an indexed
 * one, builds an MMGoodssortDAO over it and delegates to it. Writes go through Common, which wraps
 * the DAO work in one transaction: it commits on success, rolls back and rethrows as
 * LogonException on failure, and closes the connection in every case. Reads open and close the
 * connection the same way but use no transaction. Overloads without an index pass null, and the
 * bool-plus-context overloads send the context string to either orderBy or sqlText.
 */
using System;
namespace BusinessRules.His.MedicalMaterialFull
{
	/// <summary>
	/// Summary description for MMGoodssortRules.
	/// </summary>
	public class MMGoodssortRules : SystemFramework.NewCommon.BusinessRulesBase
		,IBusinessRules.His.MedicalMaterialFull.IMMGoodssortRules
	{
		/// <summary>
		/// 插入数据模板
		/// </summary>
		/// <param name="otherConnectionStringIndex">null为默认链接字符串,其他需要使用SystemFramework.NewCommon.BusinessRulesBase中的property作为传参数</param>
		/// <param name="func">处理程序</param>
		/// <returns>指定的处理结果</returns>
		private int Common(
			Nullable<int> otherConnectionStringIndex
			,Func<Sylatro.Data.IDataAccess,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO,int> func)
		{
			#region

			
			// Each call gets and opens its own connection, so no transaction or connection is
			// shared between separate public calls; a null index selects the default connection
			// string.
			Sylatro.Data.IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			// The transaction starts before the DAO is built, so every statement the delegate
			// issues through dao runs inside it.
			Sylatro.Data.SingleTransaction st=new Sylatro.Data.SingleTransaction (data);
			st.Begin();
			
			#endregion
			
			try
			{
				
				EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao = new EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO(data);
				
				// The delegate's return value becomes Common's result; Commit runs only if the
				// delegate returned without throwing.
				int returnValue=func(data,dao);	
				
				st.Commit();

				return returnValue;
			}
			catch(Exception x) 
			{
				
				// Commit sits inside the try, so a failing Commit also reaches this Rollback. The
				// original exception is kept as the inner exception and its message is copied to
				// the LogonException.
				st.Rollback();

				throw new Sylatro.ExceptionManagement.LogonException(x.Message,x);
			}
			finally
			{
				// The connection is closed after commit or rollback, including when the exception
				// is rethrown.
				data.Close();
			}
		}

		public int Insert(EntityData.His.MedicalMaterialFull.MMGoodssortData entity)
		{
			return Insert(entity,null);
		}

		public int Insert(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex)
		{
			// AcceptChange runs only after dao.Insert returns, so an insert that throws leaves the
			// entity's edit state untouched and the transaction rolled back; the DAO's result is
			// returned.
			return Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao){int result=dao.Insert(entity);entity.AcceptChange();return result;});
			
		}

		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list)
		{
			Insert(list,null);
		}

		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex)
		{
			// All rows share one transaction, so a failure on any row rolls back the rows inserted
			// before it. An empty list issues no inserts but still opens, commits and closes. The
			// constant 1 is discarded because this overload returns void.
			Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao)
					{
						foreach(EntityData.His.MedicalMaterialFull.MMGoodssortData entity in list)
						{
							dao.Insert(entity);
						}
						// The list is accepted only after every row succeeded.
						list.AcceptChange();
						return 1;
					});
		}

		
		public int Update(EntityData.His.MedicalMaterialFull.MMGoodssortData entity)
		{
			return Update(entity,null);
		}
		
		public int Update(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex)
		{
			// Same flow as the single insert: the DAO's update result is returned and the entity
			// is accepted only after the update returns.
			return Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao){int result=dao.Update(entity);entity.AcceptChange();return result;});
			
		}

		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list)
		{
			Update(list,null);
		}

		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex)
		{
			// Updates every entity in the list regardless of its EditState, all in one transaction
			// that rolls back entirely if one update throws.
			Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao)
					{
						foreach(EntityData.His.MedicalMaterialFull.MMGoodssortData entity in list)
						{
							dao.Update(entity);
						}
						list.AcceptChange();
						return 1;
					});
		}
				
		public int Delete(string gsid)
		{
			return Delete(gsid,null);
		}
		
		public int Delete(string gsid, Nullable<int> otherConnectionStringIndex)
		{
			// Deletes by key alone and returns the DAO's result unchanged.
			return Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao){return dao.Delete(gsid);});
		}

		public int Delete(EntityData.His.MedicalMaterialFull.MMGoodssortData entity)
		{
			// Only Gsid is used, and the entity's edit state is not accepted afterwards. A null
			// entity throws before any connection is opened.
			return Delete(entity.Gsid);
		}

		public int Delete(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex)
		{
			int result=Delete(entity.Gsid,otherConnectionStringIndex);
			return result;
		}

		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list)
		{
			Delete(list,null);
		}

		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex)
		{
			// Deletes every entity in the list by Gsid whatever its EditState. DeleteList is not
			// read here, and the list is not accepted afterwards.
			Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao)
					{
						foreach(EntityData.His.MedicalMaterialFull.MMGoodssortData entity in list)
						{
							dao.Delete(entity.Gsid);
						}
						return 1;
					});
		}

		public void Save(EntityData.His.MedicalMaterialFull.MMGoodssortData entity)
		{
			Save(entity,null);
		}

		public void Save(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex)
		{
			Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao)
					{
						#region
						// UnChanged and any unlisted state return 1 at once without calling
						// AcceptChange; the empty transaction is still committed.
						switch(entity.EditState)
						{
							case SystemFramework.NewCommon.EntityState.UnChanged: return 1;
							case SystemFramework.NewCommon.EntityState.Modified:	dao.Update(entity);break; 
							case SystemFramework.NewCommon.EntityState.Added:		dao.Insert(entity); break; 
							case SystemFramework.NewCommon.EntityState.Deleted:		dao.Delete(entity.Gsid);break; 
							default:return 1;
						}
						// Reached only through the Modified, Added or Deleted cases, after their
						// DAO call returned.
						entity.AcceptChange();
						#endregion
						return 1;
					});
		}

		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list)
		{
			Save(list,null);
		}

		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex)
		{
			Common(
				otherConnectionStringIndex
				,delegate(Sylatro.Data.IDataAccess data,EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao)
					{
						#region
						// First pass: each entity still in the list is routed by its own
						// EditState, so one Save can mix inserts, updates and deletes in a single
						// transaction.
						foreach(EntityData.His.MedicalMaterialFull.MMGoodssortData entity in list)
						{
							switch(entity.EditState)
							{
								case SystemFramework.NewCommon.EntityState.UnChanged: break;
								case SystemFramework.NewCommon.EntityState.Modified:dao.Update(entity);break; 
								case SystemFramework.NewCommon.EntityState.Added:	dao.Insert(entity); break; 
								case SystemFramework.NewCommon.EntityState.Deleted:dao.Delete(entity.Gsid);	break; 
								default:break;
							}
						}
						// DeleteList holds entities outside the main list; it may be null, in
						// which case this second pass is skipped. Its entities are deleted by Gsid
						// without checking their state.
						if(list.DeleteList!=null)
						{
							foreach(EntityData.His.MedicalMaterialFull.MMGoodssortData entity in list.DeleteList)
							{
								dao.Delete(entity.Gsid);
							}
						}
						// Accepting after both passes means a failure in either pass leaves the
						// list's states as they were for a retry.
						list.AcceptChange();
						#endregion
						return 1;
					});
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll()
		{
			return GetAll(null,null,null);
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(Nullable<int> otherConnectionStringIndex)
		{
			return GetAll(null,null,otherConnectionStringIndex);
		}

		/// <summary>
		/// The bool picks which slot context fills: for example (true, "name") calls GetAll("name",
		/// null, null), while (false, "name") calls GetAll(null, "name", null).
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(bool isOrderBy, string context)
		{
			if(isOrderBy)
			{
				return GetAll(context,null,null);
			}
			else
			{
				return GetAll(null,context,null);
			}
		}

		/// <summary>
		/// Same routing as the overload above, with the connection index passed through.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return GetAll(context,null,otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null,context,otherConnectionStringIndex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy,sqlText,null);
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(string orderBy,string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			// Reads use no transaction. The DAO result is computed before finally closes the
			// connection, and any exception is wrapped in LogonException.
			Sylatro.Data.IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao = new EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO(data);
				return  dao.GetAll(orderBy,sqlText);
			}
			catch(Exception x) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(x.Message,x);
			}
			finally
			{
				data.Close();
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause)
		{
			return Get(whereClause,null,null,null);
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
		{
			return Get(whereClause,null,null,otherConnectionStringIndex);
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, bool isOrderBy, string context)
		{
			// As with GetAll, isOrderBy true makes context the orderBy argument, and false makes
			// it the sqlText argument; whereClause always passes through unchanged.
			if(isOrderBy)
			{
				return Get(whereClause,context,null,null);
			}
			else
			{
				return Get(whereClause,null,context,null);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return Get(whereClause,context,null,otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause,null,context,otherConnectionStringIndex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause,orderBy,sqlText,null);
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause,string orderBy, string sqlText,Nullable<int> otherConnectionStringIndex)
		{
			// Same read pattern as GetAll, with whereClause, orderBy and sqlText handed to the
			// DAO's Get as given.
			Sylatro.Data.IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao = new EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO(data);
				return  dao.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception x) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(x.Message,x);
			}
			finally
			{
				data.Close();
			}
		}

		public EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid)
		{
			// Every GetByPrimaryKey overload funnels into the four-argument form, filling sqlText
			// and the connection index with null when they are omitted.
			return GetByPrimaryKey(gsid,null,null);
		}

		public EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, Nullable<int> otherConnectionStringIndex)
		{
			return GetByPrimaryKey(gsid,null,otherConnectionStringIndex);
		}
		
		public EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, string sqlText)
		{
			return GetByPrimaryKey(gsid,sqlText,null);
		}

		public EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, string sqlText,Nullable<int> otherConnectionStringIndex)
		{
			Sylatro.Data.IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO dao = new EntityDAO.His.MedicalMaterialFull.MMGoodssortDAO(data);
				// What this returns when no row matches gsid is decided by the DAO's
				// GetByPrimaryKey, not here.
				return  dao.GetByPrimaryKey(gsid,sqlText);
			}
			catch(Exception x) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(x.Message,x);
			}
			finally
			{
				data.Close();
			}
		}

		
	}
}
