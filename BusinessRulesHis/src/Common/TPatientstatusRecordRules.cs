/*
 * Wraps the TPatientstatusRecordDAO with per-call connection and transaction handling for status
 * records. Every write goes through Common, which opens a connection, starts one transaction,
 * hands the connection and a fresh DAO to a lambda, and commits or rolls back the whole lambda as
 * one unit. Reads open a connection without a transaction and close it when done. Each public
 * method has a shorter overload that passes null as the connection index. Any exception reaches
 * the caller wrapped in a LogonException whose message is the original one.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

using EntityData.His.Common;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// BusinessRules:状态记录.
	/// </summary>
	public class TPatientstatusRecordRules:BusinessRulesBase,ITPatientstatusRecordRules
	{
		/// <summary>
		/// Runs func inside one connection and transaction and returns whatever func returns. On
		/// any exception it rolls back and rethrows, and the connection is closed on every path.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TPatientstatusRecordDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			// The transaction starts before the DAO is built, so every DAO call made inside func
			// runs on this connection and transaction.
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();

			try
			{
				TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
				int v = func(data, dao);
				// Commit sits inside the try block, so a failing commit also leads to Rollback and
				// the wrapped exception.
				tran.Commit();
				return v;
			}
			catch (Exception e)
			{
				tran.Rollback();
				// The original exception is kept as the inner exception, so its type and stack
				// stay available to callers.
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		public int Insert(TPatientstatusRecordData entity)
		{
			return Insert(entity, null);
		}

		public int Insert(TPatientstatusRecordData entity, int? otherConnectionStringIndex)
		{
			// Gives the entity a new Statusid, inserts it, and clears its change state, all in one
			// transaction.
			return Common(otherConnectionStringIndex, ((data,dao)=>
				{
					string newno = MaxSerialNo.GetMaxSerialNo(data, "T_PATIENTSTATUS_INFO");
					// Left-pads with zeros to at least four characters, so "7" becomes "0007" and
					// "12345" stays as it is.
					newno = newno.PadLeft(4, '0');
					
					entity.Statusid = newno;
					int v = dao.Insert(entity);
					entity.AcceptChange();
                    return v;
				}));	
		}

		public void Insert(EntityList<TPatientstatusRecordData> list)
		{
			Insert(list, null);
		}

		public void Insert(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, ((data,dao)=>
				{
					// Entities are inserted with the Statusid they already carry. If one insert
					// fails, the whole batch is rolled back.
					foreach(TPatientstatusRecordData entity in list)
					{
						dao.Insert(entity);
					}
										
                    list.AcceptChange();
                    // The constant return only satisfies Common's signature, and the void wrapper
                    // discards it.
                    return 1;
				}));	
		}

		public int Update(TPatientstatusRecordData entity)
		{
			return Update(entity, null);
		}

		public int Update(TPatientstatusRecordData entity, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex, ((data,dao)=>
				{
					string newno = MaxSerialNo.GetMaxSerialNo(data, "T_PATIENTSTATUS_RECORD");
					newno = newno.PadLeft(4, '0');
					
                    entity.Statusid = newno;
					int v = dao.Update(entity);
					entity.AcceptChange();
					return v;
				}));	
		}

		public void Update(EntityList<TPatientstatusRecordData> list)
		{
			Update(list, null);
		}

		public void Update(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex)
		{
			// Every entity is updated inside one transaction, so a failure in any one of them
			// undoes all the earlier updates.
			Common(otherConnectionStringIndex, ((data,dao)=>
				{
					foreach(TPatientstatusRecordData entity in list)
					{
						dao.Update(entity);
					}
										
                    list.AcceptChange();
                    return 1;
				}));	
		}

		/// <summary>
		/// 删除TPatientstatusRecordData类/表TPatientstatusRecord的一条数据
		/// </summary>
		/// <param name="statusid">状态id</param>
		/// <returns></returns>
		public int Delete(string statusid)
		{
			return Delete(statusid, null);
		}

		public int Delete(string statusid, int? otherConnectionStringIndex)
		{
			// Returns the DAO's result for deleting the row with this statusid.
			return Common(otherConnectionStringIndex, ((data,dao)=>
				{
					return dao.Delete(statusid);
				}));	
		}

		/// <summary>
		/// 删除TPatientstatusRecordData类/表TPatientstatusRecord的一条数据
		/// </summary>
		/// <param name="entity">TPatientstatusRecordData类的一条数据.</param>
		/// <returns></returns>
		public int Delete(TPatientstatusRecordData entity)
		{
			// Only the Statusid is read. A null entity throws NullReferenceException before any
			// connection opens.
			return Delete(entity.Statusid);
		}

		public int Delete(TPatientstatusRecordData entity, int? otherConnectionStringIndex)
		{
			int v = Delete(entity.Statusid, otherConnectionStringIndex);
			return v;
		}

		public void Delete(EntityList<TPatientstatusRecordData> list)
		{
			Delete(list, null);
		}

		public void Delete(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, ((data,dao)=>
				{
					// Deletes by key only, and the list's change state is left untouched.
					foreach (TPatientstatusRecordData entity in list)
					{
						dao.Delete(entity.Statusid);
					}
					
					return 1;
				}));	
		}

		public void Save(TPatientstatusRecordData entity)
		{
			Save(entity, null);
		}

		public void Save(TPatientstatusRecordData entity, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, ((data,dao)=>
				{
					// Modified, Added and Deleted map to update, insert and delete in that order.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Statusid);
							break;
						default:
							// Any other state returns at once, so nothing is written and
							// AcceptChange is skipped.
							return 1;
					}
					
					entity.AcceptChange();
					return 1;
				}));	
		}

		public void Save(EntityList<TPatientstatusRecordData> list)
		{
			Save(list, null);
		}

		public void Save(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex, ((data,dao)=>
				{
					// Each entity is dispatched on its own EditState. States other than the three
					// listed are passed over without a write.
					foreach (TPatientstatusRecordData entity in list)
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
								dao.Delete(entity.Statusid);
								break;
						}
					}

					// The list's DeleteList is deleted after the pass over the list's items, still
					// inside the same transaction.
					if (list.DeleteList != null)
					{
						foreach (TPatientstatusRecordData entity in list.DeleteList)
						{
							dao.Delete(entity.Statusid);
						}
					}
					
					// Change state is cleared only after every write has run without throwing.
					list.AcceptChange();
					return 1;
				}));	
		}

		/// <summary>
		/// 获取TPatientstatusRecord所有数据
		/// </summary>
		/// <returns></returns>
		public EntityList<TPatientstatusRecordData> GetAll()
		{
			return GetAll(null, null, null);
		}

		public EntityList<TPatientstatusRecordData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}

		public EntityList<TPatientstatusRecordData> GetAll(bool isOrderBy, string context)
		{
			// With isOrderBy true, context is passed as orderBy. Otherwise it is passed as
			// sqlText, so ("x", true) gives orderBy "x" and sqlText null.
			if (isOrderBy)
			{
				return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}
		}

		public EntityList<TPatientstatusRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Routes context the same way as the overload above, but on the chosen connection.
			if (isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}

		public EntityList<TPatientstatusRecordData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}

		public EntityList<TPatientstatusRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// The read path opens no transaction. The connection is closed in finally whether the
			// read succeeds or throws.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
				EntityList<TPatientstatusRecordData> list= dao.GetAll(orderBy, sqlText);
				return list;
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

		/// <summary>
		/// 根据条件获取TPatientstatusRecord数据
		/// </summary>
		/// <param name="whereClause"></param>
		/// <returns></returns>
		public EntityList<TPatientstatusRecordData> Get(string whereClause)
		{
			return Get(whereClause, null, null, null);
		}

		public EntityList<TPatientstatusRecordData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}

		public EntityList<TPatientstatusRecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null, context, null);
			}
		}

		public EntityList<TPatientstatusRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Picks orderBy or sqlText from context the same way GetAll does, while whereClause
			// always goes through unchanged.
			if (isOrderBy)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}

		public EntityList<TPatientstatusRecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}

		public EntityList<TPatientstatusRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// whereClause, orderBy and sqlText are handed to the DAO unchanged, and its list is
			// returned as is.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
				EntityList<TPatientstatusRecordData> list = dao.Get(whereClause, orderBy, sqlText);
				return list;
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

		
		/// <summary>
		/// 获取TPatientstatusRecordData类/表TPatientstatusRecord的一条数据
		/// </summary>
		/// <param name="statusid">状态id</param>
		/// <returns></returns>
		public TPatientstatusRecordData GetByPrimaryKey(string statusid)
		{
			// The statusid is passed on with a null sqlText and a null connection index.
			return GetByPrimaryKey(statusid, null, null);
		}

		/// <summary>
		/// The statusid is passed on as the key argument of the overload below, with a null
		/// sqlText.
		/// </summary>
		public TPatientstatusRecordData GetByPrimaryKey(string statusid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(statusid, null, otherConnectionStringIndex);
		}
		
		/// <summary>
		/// 获取TPatientstatusRecordData类/表TPatientstatusRecord的一条数据
		/// </summary>
		/// <returns></returns>
		public TPatientstatusRecordData GetByPrimaryKey(string INHOSID, string sqlText)
		{
			return GetByPrimaryKey(INHOSID, sqlText, null);
		}

		public TPatientstatusRecordData GetByPrimaryKey(string INHOSID, string sqlText, int? otherConnectionStringIndex)
		{
			// Returns whatever entity the DAO's GetByPrimaryKey gives for the key and sqlText,
			// opening no transaction.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
				TPatientstatusRecordData entity = dao.GetByPrimaryKey(INHOSID, sqlText);
				return entity;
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
		
		/// <summary>
		/// 根据住院号、次数获取状态记录信息
		/// </summary>
		/// <returns></returns>
		public EntityList<TPatientstatusRecordData> GetListByPrimaryKey(string INHOSID
			                                                           ,string INHOSTIMES
			                                                           ,int? otherConnectionStringIndex)
		{
			// There is no overload without the index, so callers pass null themselves, as the
			// shorter overloads in this class do for the default connection.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
				// INHOSID and INHOSTIMES are passed as strings in that order, and the DAO's list
				// is returned unchanged.
				EntityList<TPatientstatusRecordData> entity = dao.GetListByPrimaryKey(INHOSID
				                                                                     ,INHOSTIMES);
				return entity;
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

        /// <summary>
        /// 根据住院号、状态内容、状态操作时间获取T_PATIENTSTATUS_RECORD住院患者状态记录表信息
        /// </summary>
        /// <returns></returns>
        public TPatientstatusRecordData GetByPrimaryKeySTATUSCONTENT(string INHOSID
                                                                   , string STATUSCONTENT
                                                                   , string OPERATORTIME
                                                                   , int? otherConnectionStringIndex)
        {
            // OPERATORTIME is passed to the DAO as the string the caller supplies, with no parsing
            // here.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TPatientstatusRecordDAO dao = new TPatientstatusRecordDAO(data);
                TPatientstatusRecordData entity = dao.GetByPrimaryKeySTATUSCONTENT(INHOSID
                                                                                 ,STATUSCONTENT
                                                                                 ,OPERATORTIME);
                return entity;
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
        
	}
}
