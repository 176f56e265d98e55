/*
 * Gives callers create, update, delete, save and query access to MTendRecordData entities, one at
 * a time or as EntityList batches, by forwarding every call to MTendRecordRules. Most operations
 * have a twin that adds an int? otherConnectionStringIndex. The facade passes that value through
 * unchanged and never reads or defaults it. Each call creates its own rules object and the class
 * holds no fields, so calls share no state and need no order. The generic methods go through the
 * IMTendRecordRules interface; the DataSet queries at the end use the concrete class. Every
 * exception is rethrown as a LogonException keeping the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;
using BusinessRules.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
namespace BusinessFacade.His.MobileDoctor
{
	/// <summary>
	/// The class declares no fields or constructor, so each method works only from its own
	/// arguments.
	/// </summary>
	public class MTendRecordFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region 添加、修改、删除方法

		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData插入数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <returns>1表示插入成功，0表示插入失败</returns>
		public int Insert(EntityData.His.MobileDoctor.MTendRecordData entity)
		{
			try
			{
				// The local is typed as IMTendRecordRules, so only interface members can be
				// reached through it. The int from the rules layer is returned without being
				// checked, so a failed insert arrives as a value, not an exception.
				IMTendRecordRules rules = new MTendRecordRules();
				return rules.Insert(entity);
			}
			catch ( Exception ex)
			{
				// The thrown LogonException copies ex.Message and keeps ex as InnerException.
				// Callers see one exception type, but the original type and stack trace are still
				// reachable through InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData插入数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>1表示插入成功，0表示插入失败</returns>
		public int Insert(EntityData.His.MobileDoctor.MTendRecordData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The index is nullable, so null is a legal argument. The facade forwards it as is
				// and leaves its meaning to the rules layer.
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量插入
		/// </summary>
		/// <param name="list">EntityList&lt;EntityData.His.MobileDoctor.MTendRecordData&gt;</param>
		public void Insert(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // The static type of the first argument chooses between this and the
				 // single-entity Insert. The batch form returns nothing, so failure shows only as
				 // the wrapped exception, with no per-item result.
				 rules.Insert(list);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量插入
		/// </summary>
		/// <param name="list">EntityList&lt;EntityData.His.MobileDoctor.MTendRecordData&gt;</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public void Insert(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Same as the batch insert above, but the connection index is forwarded
				 // unchanged.
				 rules.Insert(list,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData更新数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <returns>1表示更新成功，0表示更新失败</returns>
		public int Update(EntityData.His.MobileDoctor.MTendRecordData entity)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The rules result is returned directly. As with Insert, the facade does not turn
				// a 0 into an error.
				return rules.Update(entity);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData更新数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>1表示更新成功，0表示更新失败</returns>
		public int Update(EntityData.His.MobileDoctor.MTendRecordData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Same as Update(entity), with the nullable index passed through untouched.
				return rules.Update(entity,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 批量更新
		/// </summary>
		public void Update(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Returns nothing. A caller learns about a failed batch update only by catching
				 // the LogonException.
				 rules.Update(list);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量更新
		/// </summary>
		public void Update(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Batch update with the connection index forwarded. It has no return value, like
				 // the other batch methods.
				 rules.Update(list,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 依据INHOSID,TENDTIME删除数据
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <returns>1表示删除成功，0表示删除失败</returns>
		public int Delete(string inhosid, DateTime tendtime)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The row is identified by the pair inhosid and tendtime, the same pair
				// GetByPrimaryKey uses. The DateTime is forwarded with its full time part; the
				// facade does not truncate or round it.
				return rules.Delete(inhosid, tendtime);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 依据INHOSID,TENDTIME删除数据
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>1表示删除成功，0表示删除失败</returns>
		public int Delete(string inhosid, DateTime tendtime,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Adding the index as a third argument keeps this overload apart from
				// Delete(entity, index), which takes an entity first.
				return rules.Delete(inhosid, tendtime,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData删除数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <returns>1表示删除成功，0表示删除失败</returns>
		public int Delete(EntityData.His.MobileDoctor.MTendRecordData entity)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// This deletes by entity rather than by key pair. Which entity fields identify the
				// row is decided in MTendRecordRules.
				return rules.Delete(entity);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData删除数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>1表示删除成功，0表示删除失败</returns>
		public int Delete(EntityData.His.MobileDoctor.MTendRecordData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Entity-based delete with the nullable index forwarded as given.
				return rules.Delete(entity,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 批量删除
		/// </summary>
		public void Delete(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // The batch delete returns nothing. Unlike the single deletes, it gives the
				 // caller no count to check.
				 rules.Delete(list);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public void Delete(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Batch delete against the connection chosen by the index, which the facade
				 // passes through unchanged.
				 rules.Delete(list,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		#endregion
		
		#region 依据entity重载方法
	
		#region 保存EntityData.His.MobileDoctor.MTendRecordData数据，根据entity进行判断
		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData更新或创建添加数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		public void Save(EntityData.His.MobileDoctor.MTendRecordData entity)
		{
			try
			{
				IMTendRecordRules rules = new  MTendRecordRules();
				// MTendRecordRules.Save decides whether an entity is inserted or updated. The
				// facade only forwards the call and wraps errors, and it returns no int to tell
				// which happened.
				rules.Save(entity);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 依据EntityData.His.MobileDoctor.MTendRecordData更新或创建添加数据
		/// </summary>
		/// <param name="entity">EntityData.His.MobileDoctor.MTendRecordData</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public void Save(EntityData.His.MobileDoctor.MTendRecordData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new  MTendRecordRules();
				// Save with the nullable index passed through.
				rules.Save(entity,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量更新或创建添加
		/// </summary>
		public void Save(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Batch save. Whether each list item is inserted or updated is decided per call
				 // inside the rules layer, not here.
				 rules.Save(list);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 批量更新或创建添加
		/// </summary>
        ///<param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public void Save(EntityList<EntityData.His.MobileDoctor.MTendRecordData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				 // Batch save with the index forwarded. Failures surface only as the
				 // LogonException.
				 rules.Save(list,otherConnectionStringIndex);
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion		
		#region 获得全部数据列表

		/// <summary>
		/// 从MTendRecord表获取全部数据
		/// </summary>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll()
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The EntityList from the rules layer is returned directly; the facade adds no
				// filtering or paging.
				return rules.GetAll(); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 从MTendRecord表获取全部数据
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// With one argument, an int? value selects this overload. GetAll() with no
				// arguments goes to the overload above.
				return rules.GetAll(otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 从MTendRecord表获取有序的全部数据
		/// </summary>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll(bool isOrderBy,String context)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The type of the first argument picks the overload. GetAll(true, "x") binds here
				// because true is bool. GetAll(null, "x") cannot bind here, since bool is not
				// nullable, so it goes to GetAll(String, String).
				return rules.GetAll(isOrderBy, context); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 从MTendRecord表获取有序的全部数据
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll(bool isOrderBy,String context,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Ordered GetAll with the connection index forwarded. The bool and context are
				// passed on without interpretation.
				return rules.GetAll(isOrderBy, context,otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 从MTendRecord表获取有序的全部数据
		/// </summary>
		/// <param name="orderBy">排序方式</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll(String orderBy,String sqlText)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Both strings go to the rules layer verbatim. The facade does not check whether
				// sqlText holds a statement or a procedure name.
				return rules.GetAll(orderBy,sqlText); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 从MTendRecord表获取有序的全部数据
		/// </summary>
		/// <param name="orderBy">排序方式</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
        /// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> GetAll(String orderBy,String sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Same as GetAll(orderBy, sqlText), with the nullable index passed along.
				return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region 根据whereClause获得数据列表

		/// <summary>
		/// 查询MTendRecord表数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The clause text is forwarded exactly as given. The facade adds nothing to it and
				// does not check it for null or empty.
				return rules.Get(whereClause); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 查询MTendRecord表数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The index is passed through, so the same whereClause can be run against another
				// configured connection.
				return rules.Get(whereClause, otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 查询MTendRecord表有序的数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause,bool isOrderBy,String context)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// With three arguments, the second one decides the overload: a bool picks this
				// one, a string picks Get(whereClause, orderBy, sqlText). A null literal there can
				// only convert to string, so it also picks the latter.
				return rules.Get(whereClause, isOrderBy, context); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 查询MTendRecord表有序的数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause,bool isOrderBy,String context,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// Ordered Get with the connection index forwarded. The same second-argument rule
				// separates it from the string-based four-argument overload.
				return rules.Get(whereClause, isOrderBy, context,otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 查询MTendRecord表有序的数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <param name="orderBy">排序方式</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause,String orderBy,String sqlText)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// whereClause, orderBy and sqlText all go to the rules layer unchanged, in that
				// order.
				return rules.Get(whereClause, orderBy, sqlText); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 查询MTendRecord表有序的数据
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <param name="orderBy">排序方式</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
        /// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		public EntityList<EntityData.His.MobileDoctor.MTendRecordData> Get(string whereClause,String orderBy,String sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The four-argument string overload. The index is forwarded without any default
				// applied here.
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	
		#endregion		

		#region ByPrimaryKey方法
	
		/// <summary>
		/// 依据INHOSID,TENDTIME得到EntityData.His.MobileDoctor.MTendRecordData
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <returns>EntityData.His.MobileDoctor.MTendRecordData</returns>
		public EntityData.His.MobileDoctor.MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// A single entity comes straight from the rules layer. What is returned when no
				// row matches is decided by MTendRecordRules.
				return rules.GetByPrimaryKey(inhosid, tendtime); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 依据INHOSID,TENDTIME得到EntityData.His.MobileDoctor.MTendRecordData
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>EntityData.His.MobileDoctor.MTendRecordData</returns>
		public EntityData.His.MobileDoctor.MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// This overload and the sqlText one below both take a third argument that accepts
				// null. GetByPrimaryKey(id, time, null) is therefore ambiguous and does not
				// compile; write (int?)null or (string)null to choose one.
				return rules.GetByPrimaryKey(inhosid, tendtime, otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 依据INHOSID,TENDTIME得到EntityData.His.MobileDoctor.MTendRecordData
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
		/// <returns>EntityData.His.MobileDoctor.MTendRecordData</returns>
		public EntityData.His.MobileDoctor.MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime,String sqlText)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// sqlText is forwarded verbatim alongside the key pair. The facade does not check
				// whether it names a statement or a procedure.
				return rules.GetByPrimaryKey(inhosid, tendtime, sqlText); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 依据INHOSID,TENDTIME得到EntityData.His.MobileDoctor.MTendRecordData
		/// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
		/// <param name="sqlText">SQL查询语句|存储过程名称</param>
        /// <param name="otherConnectionStringIndex">其他连接数据库的索引</param>
		/// <returns>EntityData.His.MobileDoctor.MTendRecordData</returns>
		public EntityData.His.MobileDoctor.MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime,String sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IMTendRecordRules rules = new MTendRecordRules();
				// The key pair, sqlText and index all go through unchanged in a single rules call.
				return rules.GetByPrimaryKey(inhosid, tendtime, sqlText, otherConnectionStringIndex); 
			}
			catch ( Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#endregion
	
		#region 其他方法
		/// <summary>
		/// From here on, the local is the concrete MTendRecordRules, so these calls bind to that
		/// class's own members instead of going through IMTendRecordRules. Results come back as a
		/// DataSet rather than an EntityList.
		/// </summary>
		public DataSet GetDataSet(string INHOSID,int INHOSTIMES,DateTime TENDTIME,int TENDTYPE)
		{
			try
			{
				MTendRecordRules  mtendrecordrules= new MTendRecordRules();
				return mtendrecordrules.GetDataSet(INHOSID,INHOSTIMES,TENDTIME,TENDTYPE);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Like the overload above but without TENDTIME. The two are told apart by argument count,
        /// since both take INHOSID, INHOSTIMES and TENDTYPE.
        /// </summary>
        public DataSet GetDataSet(string INHOSID, int INHOSTIMES, int TENDTYPE)
        {
            try
            {
                MTendRecordRules mtendrecordrules = new MTendRecordRules();
                return mtendrecordrules.GetDataSet(INHOSID, INHOSTIMES, TENDTYPE);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The key is only INHOSID and INHOSTIMES. Like the other DataSet queries, it returns the
        /// rules DataSet as is and wraps any failure in a LogonException.
        /// </summary>
        public DataSet GetDataSetYCTW(string INHOSID, int INHOSTIMES)
        {
            try
            {
                MTendRecordRules mtendrecordrules = new MTendRecordRules();
                return mtendrecordrules.GetDataSetYCTW(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

		#endregion
	}
}
