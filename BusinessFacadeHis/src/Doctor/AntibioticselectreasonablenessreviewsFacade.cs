/*
 * Gives typed-entity access to antibiotic reasonableness review records by creating a new
 * AntibioticselectreasonablenessreviewsRules object for each call, holding it through its
 * interface, and returning the result unchanged. The methods come in pairs, one without and one
 * with an int? otherConnectionStringIndex, which is forwarded as given, null included. Records are
 * addressed by entity, by entity list, by the five key parts, or by caller-supplied where clauses
 * and SQL text. No fields are kept, and every method rethrows any failure as LogonException with
 * the original as inner exception.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

using EntityData.His.Doctor;

using IBusinessRules.His.Doctor;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{    
	/// <summary>
	/// 抗生素合理性判断记录表
	/// </summary>
	public class AntibioticselectreasonablenessreviewsFacade : BusinessFacadeBase
	{
		#region 公共方法
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entity">实体对象</param>
		public int Insert(AntibioticselectreasonablenessreviewsData entity)
		{
			// Construction of the rules object sits inside the try, so a failure there is reported
			// as LogonException, the same as a failed insert.
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The int from the rules Insert is passed back unchanged; the facade gives it no
				// meaning of its own.
				return rules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Only the message and inner exception carry over. Callers catch LogonException
				// rather than the rules layer's type.
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entity">实体对象</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public int Insert(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The nullable index goes through as given. Passing null hands the rules overload
				// that same null; it does not fall back to the single-argument overload.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量插入记录
		/// </summary>
		/// <param name="list">Entity 集合</param>
		public void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The whole list goes to the rules layer in one call; the facade neither loops
				// over it nor checks for an empty list.
				rules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量插入记录
		/// </summary>
		/// <param name="list">Entity 集合</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Batch insert with a chosen connection. Unlike the single-entity Insert it
				// returns nothing, so no count is available here.
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="entity">实体对象</param>
		public int Update(AntibioticselectreasonablenessreviewsData entity)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Update mirrors Insert: one entity goes in, and the rules layer's int comes back
				// out untouched.
				return rules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="entity">实体对象</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public int Update(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Same as the single-entity Update, but the connection index is forwarded to the
				// rules overload that takes it.
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量修改记录
		/// </summary>
		/// <param name="list">Entity 集合</param>
		public void Update(EntityList<AntibioticselectreasonablenessreviewsData> list)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Batch update is void, so success shows only as the absence of an exception.
				rules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量修改记录
		/// </summary>
		/// <param name="list">Entity 集合</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public void Update(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// List and index are forwarded together; a null index is passed on, not replaced
				// with a default.
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		
		/// <summary>
		/// 根据条件删除一条或多条记录
		/// </summary>
		public int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The five key parts are forwarded in the order childno, currentinhosmark,
				// inhosid, operationno, parentno. Swapping any of the three int arguments still
				// compiles, so the order must be kept by hand.
				return rules.Delete(childno, currentinhosmark, inhosid, operationno, parentno);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据条件删除一条或多条记录
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Key-based delete on a chosen connection; the int from the rules layer comes back
				// unchanged.
				return rules.Delete(childno, currentinhosmark, inhosid, operationno, parentno, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据 AntibioticselectreasonablenessreviewsData 的主键值删除记录
		/// </summary>
		public int Delete(AntibioticselectreasonablenessreviewsData entity)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Deletes through the entity object instead of separate key values; the entity
				// itself goes through untouched.
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据 AntibioticselectreasonablenessreviewsData 的主键值删除记录
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public int Delete(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Entity-based delete with the connection index, both forwarded as given.
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据 AntibioticselectreasonablenessreviewsData 的主键值删除数据，此方法用于二层应用
		/// </summary>
		public void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// List delete is void like the other batch methods, so errors surface only as
				// LogonException.
				rules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据 AntibioticselectreasonablenessreviewsData 的主键值删除数据，此方法用于二层应用
		/// </summary>
		public void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// List and connection index are forwarded in one call; the facade itself deletes
				// nothing.
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据实体类的状态标记自动判断增删改
		/// </summary>
		public void Save(AntibioticselectreasonablenessreviewsData entity)
		{
			// Each Save builds its own rules instance, so two Save calls in a row share nothing
			// through the facade.
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Save hands the entity over whole. The choice between insert, update and delete
				// is not made in the facade.
				rules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据实体类的状态标记自动判断增删改
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public void Save(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Save with a connection index. It returns nothing, unlike Insert, Update and
				// Delete on a single entity.
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据实体类的状态标记自动判断增删改
		/// </summary>
		public void Save(EntityList<AntibioticselectreasonablenessreviewsData> list)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// List save is one rules call; the facade adds no loop or transaction of its own.
				rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据实体类的状态标记自动判断增删改
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public void Save(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// List save with a connection index; the list and index are forwarded unchanged.
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll()
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Returns the rules layer's EntityList as is; the facade does not filter or sort
				// it.
				return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Whole-table read. The index chooses the connection, and null is forwarded
				// unchanged.
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		/// <param name="isOrderBy">是否启用默认排序</param>
		/// <param name="context">sql上下文</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context)
		{
			// Each GetAll overload creates its own rules object, so calling two of them back to
			// back shares nothing through the facade.
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// isOrderBy and context are handed on untouched; the facade itself builds no SQL.
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		/// <param name="isOrderBy">是否启用默认排序</param>
		/// <param name="context">sql上下文</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The three arguments pass through in the order received, with the index last.
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		/// <param name="orderBy">order by后面拼接的字符串，例：order by id</param>
		/// <param name="sqlText">SQL语句</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// orderBy and sqlText are both plain strings, so swapping them still compiles;
				// they must stay in this order.
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  获取全部实体对象 
		/// </summary>
		/// <param name="orderBy">order by后面拼接的字符串，例：order by id</param>
		/// <param name="sqlText">SQL语句</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Two-string GetAll with a connection index appended; the list comes back
				// unchanged.
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause)
		{
			// Get differs from GetAll by taking a where clause first. The facade treats both the
			// same way and passes the text through.
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The where clause is forwarded as the same string the caller passed.
				return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Filtered read on a chosen connection; the EntityList result is returned
				// unchanged.
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		/// <param name="isOrderBy">是否启用默认排序</param>
		/// <param name="context">sql上下文</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Combines a where clause with the default-order flag and the context string, all
				// forwarded unchanged.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		/// <param name="isOrderBy">是否启用默认排序</param>
		/// <param name="context">sql上下文</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// This is the most general filtered read of this kind: where clause, order flag,
				// context and connection index, forwarded in that order.
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		/// <param name="orderBy">order by后面拼接的字符串，例：order by id</param>
		/// <param name="sqlText">SQL语句</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The three string arguments share one type, so the order whereClause, orderBy,
				// sqlText is kept only by position.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据查询条件返回实体对象集合 
		/// </summary>
		/// <param name="whereClause">where查询条件</param>
		/// <param name="orderBy">order by后面拼接的字符串，例：order by id</param>
		/// <param name="sqlText">SQL语句</param>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Filtered read with caller SQL text on a chosen connection; all four values are
				// forwarded as given.
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		
		/// <summary>
		///  根据主键获取实体对象 
		/// </summary>
		public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
		{
			// GetByPrimaryKey returns a single entity, not an EntityList, so callers handle one
			// object per call.
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Single-record lookup by the five key parts. Whatever the rules layer yields,
				// including when nothing matches, is passed back as is.
				return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		///  根据主键获取实体对象 
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Same key lookup with the connection index added at the end.
				return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  根据主键获取实体对象 
		/// </summary>
		public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// Key lookup with caller-supplied SQL text after the key parts; the string is
				// forwarded unchanged.
				return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		///  根据主键获取实体对象 
		/// </summary>
		/// <param name="otherConnectionStringIndex">选择连接</param>
		public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IAntibioticselectreasonablenessreviewsRules rules = new AntibioticselectreasonablenessreviewsRules();
				// The most specific overload takes the key parts, SQL text and connection index,
				// in that order.
				return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				// An exception during the lookup surfaces as LogonException rather than as a null
				// result.
				throw new LogonException(ex.Message, ex);
			}
		}
		

		#endregion
	}
}
