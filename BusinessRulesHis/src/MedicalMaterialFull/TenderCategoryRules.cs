/*
 * Wraps TenderCategoryDAO so callers can read and write tender category rows without handling
 * connections themselves. Each operation gets an IDataAccess from an optional connection string
 * index, opens it, builds a DAO on it and closes it again in a finally block. Writes go through
 * Common, which puts all of one call's DAO work in a single transaction that is committed on
 * success and rolled back on any exception. Reads open a connection without a transaction.
 * Overloads without an index forward null for it, and caught exceptions are rethrown as
 * LogonException with the original as the inner exception.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.MedicalMaterialFull;
using System.Transactions;

namespace BusinessRules.His.MedicalMaterialFull 
{
	public class TenderCategoryRules : BusinessRulesBase, ITenderCategoryRules
	{
		/// <summary>
		/// Runs func inside one transaction on a freshly opened connection and returns whatever
		/// func returns. The DAO is built on the same data object, so its statements join the
		/// transaction. On any exception the transaction is rolled back before the LogonException
		/// is thrown, and finally closes the connection after either the commit or the rollback.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TenderCategoryDAO,int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
				TenderCategoryDAO dao = new TenderCategoryDAO(data);
				int rowAffected = func(data,dao);
                st.Commit();
                return rowAffected;
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
				data.Close();
            }
		} 
		
		public int Insert(TenderCategoryData entity)
		{
			return this.Insert(entity,null);
		}
		
		public int Insert(TenderCategoryData entity,int? otherConnectionStringIndex)
        {
			return this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				int rowAffected = dao.Insert(entity);
				// AcceptChange runs only after dao.Insert returns, so a failed insert leaves the
				// entity's edit state as it was.
				entity.AcceptChange();
                return rowAffected;
			});
        }
		
		public void Insert(EntityList<TenderCategoryData> list)
		{
			this.Insert(list,null);
		}

		public void Insert(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				// Every item is inserted in the one transaction, so a failure on the third item
				// also undoes the first two.
				foreach(TenderCategoryData item in list)
				{
					dao.Insert(item);
				}
				list.AcceptChange();
				// The constant 1 only satisfies Common's int return; the public method is void and
				// reports no row count.
				return 1;
			});
		}
		
		public int Update(TenderCategoryData entity)
		{
			return this.Update(entity,null);
		}
		
		public int Update(TenderCategoryData entity,int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				int rowAffected = dao.Update(entity);
				entity.AcceptChange();
				return rowAffected;
			});
		}
		
		public void Update(EntityList<TenderCategoryData> list)
		{
			this.Update(list,null);
		}

		public void Update(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex)
		{
			// As with the list insert, all updates commit together or none do, and AcceptChange on
			// the list runs only after every update succeeded.
			this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				foreach(TenderCategoryData item in list)
				{
					dao.Update(item);
				}
				list.AcceptChange();
				return 1;
			});
		}
		
		public int Delete(string tendercategoryno)
		{
			return this.Delete(tendercategoryno,null);
		}
		
		/// <summary>
		/// Only the key is sent to the DAO, so there is no entity whose state would need accepting.
		/// </summary>
		public int Delete(string tendercategoryno,int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				int rowAffected = dao.Delete(tendercategoryno);
				return rowAffected;
			});
		}
		
		public int Delete(TenderCategoryData entity)
		{
			// Reads Tendercategoryno before any connection is opened, so a null entity throws
			// NullReferenceException here rather than a LogonException.
			return this.Delete(entity.Tendercategoryno);
        }

		public int Delete(TenderCategoryData entity,int? otherConnectionStringIndex)
		{
			int rowAffected = this.Delete(entity.Tendercategoryno,otherConnectionStringIndex);
			return rowAffected;
		}

		public void Delete(EntityList<TenderCategoryData> list)
		{
			this.Delete(list,null);
		}

		public void Delete(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				foreach(TenderCategoryData item in list)
				{
					// Unlike the list insert and update, no AcceptChange is called on the list
					// after these deletes.
					dao.Delete(item.Tendercategoryno);
				}
				return 1;
			});
		}
		
		public void Save(TenderCategoryData entity)
		{
			this.Save(entity,null);
		}
		
		public void Save(TenderCategoryData entity,int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex,(data,dao)=>
			{
				// The edit state picks the DAO call, for example an Added entity is inserted and a
				// Deleted one is deleted by key. Any other state takes the default branch, which
				// returns with no DAO call and no AcceptChange, so Common commits an empty
				// transaction.
				switch (entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Tendercategoryno);
						break;
					default:
						return 1;
				}
				entity.AcceptChange();
				return 1;
			});
		}
		public void Save(EntityList<TenderCategoryData> list)
		{
			this.Save(list,null);
		}

		public void Save(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex,(data,dao)=>
			{		
				foreach(TenderCategoryData entity in list)
				{
					// Entities in states other than these three are skipped silently, and all
					// changes share one transaction.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Tendercategoryno);
							break;
					}
				}
				// Entries in DeleteList are deleted by key after the inserts and updates above,
				// still inside the same transaction. A null DeleteList is simply skipped.
				if (list.DeleteList != null)
				{
					foreach(TenderCategoryData entity in list.DeleteList)
			 		{
                   		dao.Delete(entity.Tendercategoryno);
			 		}
				}
				list.AcceptChange();
				return 1;
			});
		}
		
		public EntityList<TenderCategoryData> GetAll()
		{
			return this.GetAll(null,null, null);
		}

		public EntityList<TenderCategoryData> GetAll(int? otherConnectionStringIndex)
		{
			return this.GetAll(null,null, otherConnectionStringIndex);
		}
			
		public EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides which parameter receives context. For example, GetAll(true, "x")
			// becomes GetAll("x", null, null), while GetAll(false, "x") becomes GetAll(null, "x",
			// null).
			return isOrderBy? this.GetAll(context,null, null): this.GetAll(null,context, null);
		}

		public EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			return isOrderBy? this.GetAll(context,null, otherConnectionStringIndex): this.GetAll(null,context, otherConnectionStringIndex);
		}

		public EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText)
		{
			return this.GetAll(orderBy,sqlText, null);
		}

		public EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
		
			try
			{
				TenderCategoryDAO dao = new TenderCategoryDAO(data);
				// The DAO's list is returned before finally closes the connection, so the data is
				// already loaded when the caller gets it.
				return dao.GetAll(orderBy,sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}
		public EntityList<TenderCategoryData> Get(string whereClause)
		{
			return this.Get(whereClause,null,null, null);
		}

		public EntityList<TenderCategoryData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return this.Get(whereClause,null,null, otherConnectionStringIndex);
		}
		
		public EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context)
		{
			// The same switch as GetAll: with isOrderBy true, context goes to orderBy; otherwise
			// it goes to sqlText. whereClause is passed through unchanged either way.
			return isOrderBy? this.Get(whereClause,context,null): this.Get(whereClause,null,context);
		}

		public EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			return isOrderBy? this.Get(whereClause,context,null, otherConnectionStringIndex): this.Get(whereClause,null,context, otherConnectionStringIndex);
		}

		public EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText)
		{
			return this.Get(whereClause,orderBy,sqlText, null);
		}

		public EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();

			try
			{
				TenderCategoryDAO dao = new TenderCategoryDAO(data);
				// Reads run without a transaction, so nothing needs rolling back if the query
				// fails.
				return dao.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}
		public TenderCategoryData GetByPrimaryKey(string tendercategoryno)
		{
			return this.GetByPrimaryKey(tendercategoryno,null,null);
		}

		public TenderCategoryData GetByPrimaryKey(string tendercategoryno, int? otherConnectionStringIndex)
		{
			return this.GetByPrimaryKey(tendercategoryno,null, otherConnectionStringIndex);
		}

		public TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText)
		{
			return this.GetByPrimaryKey(tendercategoryno,sqlText,null);
		}

		public TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			
			try
			{
				TenderCategoryDAO dao = new TenderCategoryDAO(data);
				// The key and optional sqlText go straight to the DAO; what comes back for a
				// missing key is up to the DAO.
				return dao.GetByPrimaryKey(tendercategoryno,sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}
		public DataSet FindAll()
        {
            DataSet result = new DataSet();
			// Uses the factory's default data access and ignores any connection string index,
			// unlike every other method here.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try
			{
				TenderCategoryDAO dao = new TenderCategoryDAO(data);
				// The empty DataSet created above is replaced by the DAO's result and is never
				// filled itself.
				result = dao.FindAll();
				return result;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
        }
	}
}
