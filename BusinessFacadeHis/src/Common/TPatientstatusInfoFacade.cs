/*
 * Moves TPatientstatusInfoData records between callers and the rules layer. Each public method
 * creates a fresh TPatientstatusInfoRules, calls the method of the same name with the same
 * arguments, and returns what it gets back. Most operations have a plain overload and one that
 * also forwards an otherConnectionStringIndex without looking at it. Records are keyed by a single
 * statusid string. There are no fields, so nothing is carried from one call to the next. Every
 * exception raised inside a method is rethrown as a LogonException that copies the message and
 * keeps the original as its inner exception.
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
	/// Summary description for TPatientstatusInfoFacade
	/// </summary>
	public class TPatientstatusInfoFacade : BusinessFacadeBase
	{
			#region Insert methods
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Insert( TPatientstatusInfoData entity )
		{
			// The try block starts before the rules object is created, so constructor failures are
			// wrapped as well.
			try
			{
				// A new rules instance is created per call and reached only through the
				// ITPatientstatusInfoRules interface.
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The rules layer's int is passed back as is. This facade gives it no meaning of
				// its own.
				return BLL.Insert( entity );
			}
			catch( Exception exception )
			{
				// Any exception, whatever its type, leaves as a LogonException. The original stays
				// available as InnerException for diagnosis.
				throw new LogonException( exception.Message, exception );
				
			}
		}
			
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Insert( TPatientstatusInfoData entity ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// otherConnectionStringIndex is forwarded exactly as received, null included. This
				// method picks no default.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Insert( EntityList<TPatientstatusInfoData> list)
		{
			// The list overloads are void, so no row count reaches the caller.
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The list is handed over without any null or empty check in this method.
				BLL.Insert( list);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Insert( EntityList<TPatientstatusInfoData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The list and the connection index go to the rules layer in one call.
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
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Update( TPatientstatusInfoData entity )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The update count, or whatever int the rules layer returns, comes back unchanged.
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
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Update( TPatientstatusInfoData entity,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The entity and the connection index are forwarded to the rules layer's update.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Update( EntityList<TPatientstatusInfoData> list)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The whole list is passed at once. Per-item handling, if any, belongs to the
				// rules layer.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Update( EntityList<TPatientstatusInfoData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// This is the batch update, with the connection index forwarded untouched.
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
		/// <param name="statusid">主键</param>
		public int Delete( string statusid )
		{
			// Deletion by key needs only statusid. No null or empty value is rejected here.
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The rules layer's int for the delete is returned without change.
				return BLL.Delete( statusid );
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="statusid">主键</param>
		public int Delete( string statusid ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The key and the connection index pass through together.
				return BLL.Delete( statusid ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		
		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Delete( TPatientstatusInfoData entity )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// This overload deletes by entity rather than by key. The rules layer decides
				// which fields of the entity select the row.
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
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public int Delete( TPatientstatusInfoData entity,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The entity-based delete is forwarded with the optional connection index.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Delete( EntityList<TPatientstatusInfoData> list )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The batch delete returns nothing, and any failure appears only as the wrapped
				// exception.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Delete( EntityList<TPatientstatusInfoData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// This is the batch delete with the connection index passed through as given.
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
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public void Save( TPatientstatusInfoData entity )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// Save is void, unlike Insert and Update. Whether it inserts or updates is left to
				// TPatientstatusInfoRules.Save.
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
		/// <param name="entity">TPatientstatusInfoData对象</param>
		public void Save( TPatientstatusInfoData entity,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Save( EntityList<TPatientstatusInfoData> list )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The whole list goes to the rules layer's batch save in one call.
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
		/// <param name="list">存放TPatientstatusInfoData实体的列表</param>
		public void Save( EntityList<TPatientstatusInfoData> list,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// This is the batch save, with the connection index forwarded unchanged.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll()
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The list from the rules layer is returned directly, with no copy or filter here.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll( Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The connection index is the only argument, and it is passed straight through.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll( bool isOrderBy, String context)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// isOrderBy and context are forwarded as a pair. Their meaning is defined by the
				// rules layer, not here.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll( bool isOrderBy, String context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The ordering pair and the connection index are forwarded in their original
				// order.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll( String orderBy, String sqlText )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// orderBy and sqlText reach the rules layer as the caller wrote them, without
				// validation or escaping in this method.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> GetAll( String orderBy, String sqlText ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The raw strings are forwarded together with the connection index.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// whereClause is passed on as raw text, so the caller is responsible for what it
				// contains.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The filter text and the connection index are forwarded together.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause, bool isOrderBy, String context)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause, bool isOrderBy, String context,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// All four arguments go through unchanged and in order.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause, String orderBy, String sqlText )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// The three strings are forwarded untouched. How they are combined into a query is
				// up to the rules layer.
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
		/// <returns>存放TPatientstatusInfoData实体的列表</returns>
		public EntityList<TPatientstatusInfoData> Get( String whereClause, String orderBy, String sqlText,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITPatientstatusInfoRules BLL=new TPatientstatusInfoRules();
				// This is the same three-string lookup, with the connection index added.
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
		/// <param name="statusid">主键</param>
		public TPatientstatusInfoData GetByPrimaryKey( string statusid )
		{
			try
			{
				ITPatientstatusInfoRules BLL = new TPatientstatusInfoRules();
				// One record is fetched by statusid. Whatever the rules layer returns for a
				// missing key is handed back as it is.
				return BLL.GetByPrimaryKey(statusid);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}

		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="statusid">主键</param>
		public TPatientstatusInfoData GetByPrimaryKey( string statusid,Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITPatientstatusInfoRules BLL = new TPatientstatusInfoRules();
				// The key lookup is routed with the optional connection index.
				return BLL.GetByPrimaryKey(statusid,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="statusid">主键</param>
		public TPatientstatusInfoData GetByPrimaryKey( string statusid, string sqlText )
		{
			try
			{
				ITPatientstatusInfoRules BLL = new TPatientstatusInfoRules();
				// sqlText goes to the rules layer alongside the key, unchanged.
				return BLL.GetByPrimaryKey(statusid, sqlText);
			}
			catch( Exception exception )
			{
				throw new LogonException( exception.Message, exception );
			}
		}
		
		/// <summary>
		/// 根据实体的主键得到实体信息
		/// </summary>
		/// <param name="statusid">主键</param>
		public TPatientstatusInfoData GetByPrimaryKey( string statusid, string sqlText ,Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPatientstatusInfoRules BLL = new TPatientstatusInfoRules();
				// The key, sqlText and the connection index are forwarded in one call.
				return BLL.GetByPrimaryKey(statusid, sqlText ,otherConnectionStringIndex);
			}
			catch( Exception exception )
			{
				// As everywhere in this class, the caller sees a LogonException that wraps the
				// original failure.
				throw new LogonException( exception.Message, exception );
			}
		}

		#endregion
	}
}
