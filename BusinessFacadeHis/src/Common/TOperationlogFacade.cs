/*
 * Moves TOperationlogData records between callers and the rules layer. Each public method builds a
 * new TOperationlogRules, calls the matching method on it with the same arguments, and returns its
 * result unchanged. Most operations come in two overloads: a plain one, and one that also takes an
 * otherConnectionStringIndex and forwards it as given. The class keeps no fields, so calls share
 * no state and can be made in any order. Any exception thrown while building the rules object or
 * running the call is rethrown as a LogonException that carries the original message and keeps the
 * original exception as its inner exception. Two methods at the end do the same for login log
 * records through TOperatorloginlogRules.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Summary description for TOperationlogFacade
	/// </summary>
	public class TOperationlogFacade : BusinessFacadeBase
	{
			#region Insert methods
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Insert( TOperationlogData entity )
		{
			// The try block also covers the rules constructor, so a failure while building it
			// reaches the caller as a LogonException, the same as a failure in the insert itself.
			try
			{
				// A new rules object is made on every call and used only through the
				// ITOperationlogRules interface. Nothing is cached between calls.
				ITOperationlogRules BLL=new TOperationlogRules();
				// The int comes straight from the rules layer. This method neither checks nor
				// changes it, so its meaning is whatever TOperationlogRules.Insert returns.
				return BLL.Insert( entity );
			}
			catch( Exception exception )
			{
				// Every exception type is caught and replaced by a LogonException. The message is
				// copied and the original is kept as InnerException, so callers who need the real
				// cause or its stack trace must look there.
				throw new LogonException( exception.Message, exception );
				
			}
		}
			
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Insert( TOperationlogData entity ,Nullable<int> otherConnectionStringIndex)
		{
			// The wrapping is the same as in the plain overload. Only the extra argument differs.
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// otherConnectionStringIndex is forwarded untouched, null included. Choosing a
				// connection from it, or a default when it is null, is left to the rules layer.
				return BLL.Insert( entity ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Insert( EntityList<TOperationlogData> list)
		{
			// The list overloads return nothing, so callers get no count of rows written. A
			// failure is reported only through the wrapped exception.
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The list is handed over as it is. This method does not check for an empty or
				// null list.
				BLL.Insert( list);
			}
			catch( Exception exception )
			{
				// Whatever the rules layer threw while handling the list, the caller sees only a
				// LogonException here.
				throw new LogonException( exception.Message, exception );
			}
		}
		
		
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Insert( EntityList<TOperationlogData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The list and the connection index go to the rules layer together in a single
				// call.
				BLL.Insert( list ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion

		#region Update methods

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Update( TOperationlogData entity )
		{
			// The same try and catch pattern is used as for inserts, so update failures look like
			// logon failures to callers.
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The rules layer's int for the update is returned without change.
				return BLL.Update( entity );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Update( TOperationlogData entity,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The entity and the connection index are passed on in the order the rules
				// interface expects.
				return BLL.Update( entity, otherConnectionStringIndex );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Update( EntityList<TOperationlogData> list)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The whole list goes to the rules layer in one call. There is no per-item loop
				// here, so any per-row handling belongs to the rules layer.
				BLL.Update( list );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Update( EntityList<TOperationlogData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// This is the list update with the connection index forwarded as given.
				BLL.Update( list ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		#endregion

		#region Delete methods

		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public int Delete( string operatorid, DateTime operatortime )
		{
			// A record is keyed by the pair operatorid and operatortime, and both are forwarded
			// together. No null or empty id is rejected here.
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The rules layer's int for the delete is returned without change.
				return BLL.Delete( operatorid, operatortime );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public int Delete( string operatorid, DateTime operatortime ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// Both key parts and the connection index go through in one call.
				return BLL.Delete( operatorid, operatortime ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Delete( TOperationlogData entity )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// This overload deletes by entity rather than by key values. The rules layer
				// decides which fields of the entity pick the row.
				return BLL.Delete( entity );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public int Delete( TOperationlogData entity,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The entity-based delete is routed through the optional connection index.
				return BLL.Delete( entity ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Delete( EntityList<TOperationlogData> list )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The batch delete forwards the whole list at once and returns nothing.
				BLL.Delete( list );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Delete( EntityList<TOperationlogData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// This is the batch delete with the connection index passed through untouched.
				BLL.Delete( list ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion

		#region Save methods

		/// <summary>
		/// 保存实体
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public void Save( TOperationlogData entity )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// Save returns nothing, unlike Insert and Update. Whether a save inserts or
				// updates is decided by TOperationlogRules.Save.
				BLL.Save( entity );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 保存实体
		/// </summary>
		/// <param name="entity">TOperationlogData对象</param>
		public void Save( TOperationlogData entity,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The entity and the connection index are forwarded to the rules layer's save.
				BLL.Save( entity ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		
		/// <summary>
		/// 批量保存
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Save( EntityList<TOperationlogData> list )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The batch save hands over the whole list in one call.
				BLL.Save( list );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 批量保存
		/// </summary>
		/// <param name="list">存放TOperationlogData实体的列表</param>
		public void Save( EntityList<TOperationlogData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// This is the batch save with the connection index forwarded as given.
				BLL.Save( list ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion

		#region GetAll methods

		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll()
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The list from the rules layer is returned as it is, with no copying or filtering
				// here.
				return BLL.GetAll();
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll( Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The connection index is the only argument, and it is forwarded unchanged.
				return BLL.GetAll(otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll( bool isOrderBy, String context)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// isOrderBy and context are forwarded as a pair. This method gives neither of them
				// any meaning of its own.
				return BLL.GetAll(isOrderBy,context);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll( bool isOrderBy, String context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The ordering pair and the connection index all pass straight through.
				return BLL.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll( String orderBy, String sqlText )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The orderBy and sqlText strings reach the rules layer exactly as the caller
				// wrote them. Nothing here checks or escapes them.
				return BLL.GetAll( orderBy, sqlText );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 返回实体的所有属性与数据表对应的所有字段
		/// </summary>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> GetAll( String orderBy, String sqlText ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The raw strings are forwarded along with the connection index.
				return BLL.GetAll( orderBy, sqlText ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		} 

		#endregion

		#region Get methods

		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// whereClause is forwarded as raw text with no checks, so its content is the
				// caller's responsibility.
				return BLL.Get( whereClause );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The filter text and the connection index are passed on together.
				return BLL.Get( whereClause ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause, bool isOrderBy, String context)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// The filter is combined with the isOrderBy and context pair only inside the rules
				// layer.
				return BLL.Get( whereClause,isOrderBy,context);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause, bool isOrderBy, String context,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// All four arguments are forwarded in their original order.
				return BLL.Get( whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"，sqlText为查询的sql</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause, String orderBy, String sqlText )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// whereClause, orderBy and sqlText are passed on unchanged. How they are joined
				// into a query is up to the rules layer.
				return BLL.Get( whereClause, orderBy, sqlText );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 按查询条件得到实体的指定属性与数据表对应的指定字段
		/// </summary>
		/// <param name="whereClause">查询条件，如:"Id=1001"，sqlText为查询的sql</param>
		/// <returns>存放TOperationlogData实体的列表</returns>
		public EntityList<TOperationlogData> Get( String whereClause, String orderBy, String sqlText,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITOperationlogRules BLL=new TOperationlogRules();
				// This is the same three-string lookup, with the connection index added at the
				// end.
				return BLL.Get( whereClause, orderBy, sqlText,otherConnectionStringIndex );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion

		#region GetByPrimaryKey methods

		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public TOperationlogData GetByPrimaryKey( string operatorid, DateTime operatortime )
		{
			try
			{
				ITOperationlogRules BLL = new TOperationlogRules();
				// One record is looked up by the two-part key. Whatever the rules layer returns
				// when no row matches is passed back to the caller unchanged.
				return BLL.GetByPrimaryKey(operatorid, operatortime);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public TOperationlogData GetByPrimaryKey( string operatorid, DateTime operatortime,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITOperationlogRules BLL = new TOperationlogRules();
				// The key lookup is routed with the optional connection index.
				return BLL.GetByPrimaryKey(operatorid, operatortime,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public TOperationlogData GetByPrimaryKey( string operatorid, DateTime operatortime, string sqlText )
		{
			try
			{
				ITOperationlogRules BLL = new TOperationlogRules();
				// sqlText travels to the rules layer together with both key parts, unchanged.
				return BLL.GetByPrimaryKey(operatorid, operatortime, sqlText);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="operatorid">主键</param>
		/// <param name="operatortime">主键</param>
		public TOperationlogData GetByPrimaryKey( string operatorid, DateTime operatortime, string sqlText ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITOperationlogRules BLL = new TOperationlogRules();
				// The key parts, sqlText and the connection index are forwarded in one call.
				return BLL.GetByPrimaryKey(operatorid, operatortime, sqlText ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion

		#region 登录日志记录
        /// <summary>
        /// 保存登录日志
        /// </summary>
        /// <param name="entity">登录日志信息</param>
        public void SaveLoginLog(TOperatorloginlogData entity)
        {
            // Login log records go through TOperatorloginlogRules, a rules class separate from the
            // one used by every method above.
            try
            {
                // The variable is declared with the concrete class rather than an interface, and
                // no overload takes a connection index.
                TOperatorloginlogRules BLL = new TOperatorloginlogRules();
                // Save returns nothing, so callers cannot tell from here whether a row was added
                // or changed.
                BLL.Save(entity);
            }
            catch (Exception exception)
            {
                // Failures here are wrapped the same way as in the operation log methods.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据操作员编码得到登录日志
        /// </summary>
        /// <param name="operatorcode">操作员编码</param>
        public TOperatorloginlogData GetByPrimaryKeyLoginLog(string operatorcode)
        {
            try
            {
                TOperatorloginlogRules BLL = new TOperatorloginlogRules();
                // The login log lookup uses a single operatorcode as its key, unlike the two-part
                // key of the operation log records.
                return BLL.GetByPrimaryKey(operatorcode);
            }
            catch (Exception exception)
            {
                // A failed lookup reaches the caller only as a LogonException with the original
                // exception inside.
                throw new LogonException(exception.Message, exception);
            }
        }
		#endregion

	}
}
