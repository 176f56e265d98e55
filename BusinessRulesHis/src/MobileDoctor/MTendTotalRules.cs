/*
 * Business rules for MTendTotalData records. Each public method opens a data access, hands the
 * work to an MTendTotalDAO built on it and closes the connection in a finally block. Any exception
 * is rewrapped as a LogonException that keeps the original as its inner exception. Insert, Update,
 * Delete and Save all go through Common, which runs the work inside one SingleTransaction, so a
 * whole list commits or rolls back as one unit. Reads run without a transaction. The GetDataSet
 * and GetTENDTIME queries take their connection from DataAccessFactory.instance instead of from a
 * connection index.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.MobileDoctor;
using EntityData.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;

namespace BusinessRules.His.MobileDoctor
{
	/// <summary>
	/// MTendTotalRules 业务逻辑。
	/// </summary>
	public class MTendTotalRules:BusinessRulesBase, IMTendTotalRules
	{
		#region 通用函数 ...

		/// <summary>
		/// Runs func inside a transaction on the access returned for otherConnectionStringIndex and
		/// returns whatever func returns. The order is open, begin, run, commit; on any exception
		/// it rolls back before wrapping, so partial list writes are undone. Close runs on every
		/// path, including after a rollback. func receives the same data the DAO is built on, so
		/// any extra work done through it joins this transaction.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MTendTotalDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();

			SingleTransaction txn = new SingleTransaction( data ) ;
			txn.Begin();

			try
			{
				MTendTotalDAO dao = new MTendTotalDAO(data);
				int result = func(data, dao);
				txn.Commit();

				return result;
			}
			catch(Exception ee)
			{
				txn.Rollback();

				//在这里进行异常包装。统一异常类型。
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion

		#region Insert ...

		public int Insert(MTendTotalData entity)
		{
			return Insert( entity, null );
		}

		public int Insert(MTendTotalData entity, int? otherConnectionStringIndex)
		{
			//通过调用通用函数
			return (int) Common(otherConnectionStringIndex,  (data, dao) =>
			{
				
				int result = dao.Insert(entity);
				// The entity is marked unchanged only after dao.Insert has returned; if Insert
				// throws, the state stays as it was and no AcceptChange happens.
				entity.AcceptChange();

				return result;

			} );
		}

		  
		public void Insert(EntityList<MTendTotalData> list)
		{
			Insert( list, null );
		}

		public void Insert(EntityList<MTendTotalData> list, int? otherConnectionStringIndex )
		{
			Common(otherConnectionStringIndex,  (data, dao) =>
			{
				// Every row is inserted in one transaction. One failure rolls back the rows
				// already inserted and skips list.AcceptChange, so the list keeps its pending
				// states. An empty list commits nothing.
				foreach (MTendTotalData entity in list)
				{
					dao.Insert(entity);
				}

				list.AcceptChange();

				// The 1 only satisfies Common's Func signature; this void overload discards it.
				return 1;

			} );
		}

		#endregion

		#region Update ...

		public int Update(MTendTotalData entity)
		{
			return Update( entity, null );
		}

		public int Update(MTendTotalData entity, int? otherConnectionStringIndex)
		{
			//通过调用通用函数
			return (int) Common(otherConnectionStringIndex,  (data, dao) =>
			{
			
				int result = dao.Update(entity);
				entity.AcceptChange();

				return result;

			} );
		}

		  
		public void Update(EntityList<MTendTotalData> list)
		{
			Update( list, null );
		}

		public void Update(EntityList<MTendTotalData> list, int? otherConnectionStringIndex )
		{
			Common(otherConnectionStringIndex,  (data, dao) =>
			{
				// This uses the same all-or-nothing pattern as the list Insert: one failed update
				// rolls back the earlier ones and leaves the list's states untouched.
				foreach (MTendTotalData entity in list)
				{
					dao.Update(entity);
				}

				list.AcceptChange();

				return 1;

			} );
		}

		#endregion

		#region Delete ...

		public int Delete(string  tenddetailid)
		{
			return Delete( tenddetailid, null );
		}
		
		public int Delete(string  tenddetailid, int? otherConnectionStringIndex)
		{
			//通过调用通用函数
			return (int) Common(otherConnectionStringIndex,  (data, dao) =>
			{
				

				return dao.Delete(tenddetailid);

			} );
		}

		public int Delete(MTendTotalData entity)
		{
			// Only the entity's Tenddetailid key is used. A null entity throws
			// NullReferenceException here, before any connection is opened.
			return Delete( entity.Tenddetailid );
		}

		public int Delete(MTendTotalData entity, int? otherConnectionStringIndex)
		{
			int result = Delete( entity.Tenddetailid, otherConnectionStringIndex );

			return result;
		}
		  
		public void Delete(EntityList<MTendTotalData> list)
		{
			Delete( list, null );
		}

		public void Delete(EntityList<MTendTotalData> list, int? otherConnectionStringIndex )
		{
			Common(otherConnectionStringIndex,  (data, dao) =>
			{
				// Each entity is deleted by key in one transaction. list.AcceptChange is not
				// called, so the entities keep their edit states after the commit.
				foreach (MTendTotalData entity in list)
				{
					dao.Delete(entity.Tenddetailid);
				}

				return 1;

			} );
		}

		#endregion

		#region Save ...

		/// <summary>
		/// 自动判断节点的状态，并调用相应的动作。<br/>
		/// Unchanged		不做任何动作。<br/>
		/// Modified		调用 Update 函数。	<br/>
		/// New				调用 Insert 函数。 <br/>
		/// Deleted			调用 Delete 函数。 <br/>
		/// </summary>
		public void Save(MTendTotalData entity)
		{
			Save( entity, null );
		}

		public void Save(MTendTotalData entity, int? otherConnectionStringIndex)
		{
			//通过调用通用函数
			Common(otherConnectionStringIndex,  (data, dao) =>
			{
				
				// The DAO call is chosen from EditState. For example, an entity in state Added is
				// inserted and then AcceptChange resets its state. A state matching none of these
				// cases makes no DAO call but still reaches AcceptChange.
				switch( entity.EditState )
				{
					case EntityState.UnChanged:
						// Returning early means an unchanged entity gets no DAO call and no
						// AcceptChange, and the transaction commits with nothing in it.
						return 1;
				
					case EntityState.Modified:
						
						dao.Update( entity );
						break;
				
					case EntityState.Added:

						dao.Insert( entity );
						break;
					
					case EntityState.Deleted:
						
						dao.Delete( entity.Tenddetailid );
						break;
				}

				entity.AcceptChange();

				return 1;

			} );
		}


		/// <summary>
		/// 整个list内的数据做一次性的保存
		/// </summary>
		/// <param name="list"></param>
		public void Save(EntityList<MTendTotalData> list)
		{
			Save( list, null );
		}

		public void Save(EntityList<MTendTotalData> list, int? otherConnectionStringIndex)
		{
			//通过调用通用函数
			Common(otherConnectionStringIndex,  (data, dao) =>
			{

				//处理list中数据的保存			
				foreach (MTendTotalData entity in list)
				{

					// Unlike the single-entity Save, UnChanged only breaks out of the switch, so
					// the loop goes on to the next entity.
					switch( entity.EditState )
					{
						case EntityState.UnChanged:
							break;
				
						case EntityState.Modified:
						
							dao.Update( entity );
							break;
				
						case EntityState.Added:

							dao.Insert( entity );
							break;
					
						case EntityState.Deleted:
						
							dao.Delete( entity.Tenddetailid );
							break;
					}
				}



				//不管什么情况，只要做了Save动作，则一律都要处理delete列表。
				if(list.DeleteList != null )
				{
					// Entities in DeleteList are deleted by key in the same transaction, after
					// every entry of the list itself has been handled. A null DeleteList is
					// skipped.
					foreach (MTendTotalData entity in list.DeleteList)
					{
						//根据主键删除实体
						dao.Delete( entity.Tenddetailid);
					}
				}


				// This is reached only after every insert, update and delete above has succeeded.
				// On failure the exception skips it, so the list's states stay as they were and
				// the Save can be repeated.
				list.AcceptChange();

				return 1;

			} );
		}

		#endregion

		#region GetAll ...

		public EntityList<MTendTotalData> GetAll()
		{
			return GetAll( null, null, null);
		}

		public EntityList<MTendTotalData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll( null, null, otherConnectionStringIndex);
		}


		/// <param name="isOrderBy">
		/// isOrderBy为true，则context为使用的orderby.
		/// isOrderBy为false，则context内容为使用的sql语句，将忽略orderby.
		/// </param>
		public EntityList<MTendTotalData> GetAll(bool isOrderBy, string context)
		{
			// Routes context into exactly one slot. GetAll(true, "X") becomes GetAll("X", null,
			// null), with "X" as orderBy; GetAll(false, "X") becomes GetAll(null, "X", null), with
			// "X" as sqlText.
			if(isOrderBy)
			{
				return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}
		}

		public EntityList<MTendTotalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}

		
		public EntityList<MTendTotalData> GetAll(string orderBy, string sqlText)
		{
			return GetAll( orderBy, sqlText, null);
		}


		public EntityList<MTendTotalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Reads take no transaction. The connection is opened, queried once and closed in
			// finally, even when the DAO throws.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();

			try
			{
				MTendTotalDAO dao = new MTendTotalDAO(data);
				return dao.GetAll(orderBy, sqlText);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
	
		}

		#endregion

		#region Get ...

		public EntityList<MTendTotalData> Get(string  whereClause)
		{
			return Get( whereClause, null, null, null );
		}

		public EntityList<MTendTotalData> Get(string  whereClause, int? otherConnectionStringIndex)
		{
			return Get( whereClause, null, null, otherConnectionStringIndex);
		}


		
		/// <param name="isOrderBy">
		/// isOrderBy为true，则context为使用的orderby.
		/// isOrderBy为false，则context内容为使用的sql语句，将忽略orderby.
		/// </param>
		public EntityList<MTendTotalData> Get(string  whereClause, bool isOrderBy, string context)
		{
			// This follows the same routing as GetAll(bool, string). whereClause always passes
			// through, and context fills orderBy when isOrderBy is true and sqlText otherwise.
			if(isOrderBy)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null , context, null);
			}
		}

		public EntityList<MTendTotalData> Get(string  whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if(isOrderBy)
			{
				return Get(whereClause, context, null , otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null , context, otherConnectionStringIndex);
			}
		}

		
		public EntityList<MTendTotalData> Get(string  whereClause, string orderBy, string sqlText)
		{
			return Get( whereClause, orderBy, sqlText, null );
		}


		public EntityList<MTendTotalData> Get(string  whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();

			try
			{
				MTendTotalDAO dao = new MTendTotalDAO(data);
				return dao.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
	
		}

		#endregion
	
		#region GetByPrimaryKey ...

		public MTendTotalData GetByPrimaryKey(string tenddetailid)
		{
			return GetByPrimaryKey( tenddetailid, null, null );
		}

		public MTendTotalData GetByPrimaryKey(string tenddetailid, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey( tenddetailid, null, otherConnectionStringIndex );
		}

		public MTendTotalData GetByPrimaryKey(string tenddetailid, string sqlText)
		{
			return GetByPrimaryKey( tenddetailid, sqlText, null );
		}


		public MTendTotalData GetByPrimaryKey(string tenddetailid, string sqlText, int? otherConnectionStringIndex)
		{
			// Looks up by the Tenddetailid key, the same key the Delete overloads use; sqlText
			// reaches the DAO unchanged.
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

			data.Open();

			try
			{
				MTendTotalDAO dao = new MTendTotalDAO(data);
				return dao.GetByPrimaryKey(tenddetailid, sqlText);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
	
		}

		#endregion

        #region GetDataSet ...

        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, string TENDTYPE)
        {
            // These DataSet queries ignore any connection index and always use the access created
            // by DataAccessFactory.instance. No overload takes otherConnectionStringIndex.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                MTendTotalDAO dao = new MTendTotalDAO(data);
                return dao.GetDataSet(INHOSID,CURRENTINHOSMARK,TENDTYPE);
            }
            catch (Exception ee)
            {
                //在这里进行异常包装。统一异常类型。
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }

        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, DateTime TENDTIME, string TENDTYPE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                MTendTotalDAO dao = new MTendTotalDAO(data);
                return dao.GetDataSet(INHOSID, CURRENTINHOSMARK,TENDTIME,TENDTYPE);
            }
            catch (Exception ee)
            {
                //在这里进行异常包装。统一异常类型。
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }

        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, DateTime STATIME,DateTime ENDTIME, bool iscy,string TENDTYPE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                MTendTotalDAO dao = new MTendTotalDAO(data);
                // STATIME, ENDTIME, iscy and TENDTYPE are passed to the DAO as given; no check
                // between the two times is made here.
                return dao.GetDataSet(INHOSID,CURRENTINHOSMARK,STATIME,ENDTIME,iscy,TENDTYPE);
            }
            catch (Exception ee)
            {
                //在这里进行异常包装。统一异常类型。
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }
        public DataSet GetTENDTIME()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                MTendTotalDAO dao = new MTendTotalDAO(data);
                // This takes no filter and follows the same open, query, close and wrap pattern as
                // the GetDataSet overloads.
                return dao.GetTENDTIME();
            }
            catch (Exception ee)
            {
                //在这里进行异常包装。统一异常类型。
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }
        #endregion
	}
}
