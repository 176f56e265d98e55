/*
 * Exposes create, update, delete, save and query operations for RSReportPacsData records by
 * forwarding each call to a freshly constructed RSReportPacsRules object and returning its result
 * unchanged. The class holds no fields, so no state survives between calls and calls may be made
 * in any order. Apart from GetRisResult, each operation comes in a pair whose second form also
 * takes an int? connection index that is handed through untouched. Every method places the rules
 * construction and the rules call in a try block that turns any exception into a LogonException
 * carrying the original message, with the original exception as its inner exception. GetRisResult
 * is the one call that returns a DataSet instead of entity data.
 */
using System;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// RSReportPacsFacade(ErpPad/商务层/业务外观)。 
	/// </summary>	
	public class RSReportPacsFacade : BusinessFacadeBase
	{		
		/// <summary>
		/// 保存一条记录。
		/// </summary>
		/// <param name="entity">保存的实体。</param>
		/// <returns>保存的记录数。</returns>
		public int Insert( EntityData.His.ErpPad.RSReportPacsData entity )
		{
			// The rules object is created inside the try, so a failure while constructing it
			// reaches the catch below and is rethrown as a LogonException, just like a failure
			// during the insert.
			try
			{
				// A new rules instance is made for this call alone and discarded afterwards;
				// nothing it holds carries over to the next facade call.
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The number of saved records comes straight from the rules layer; this facade
				// neither checks nor adjusts it, so a 0 reaches the caller as 0.
				return rules.Insert( entity );			
			}
			catch(Exception ex)
			{
				// Every exception is caught here, including one that is already a LogonException,
				// which then gets wrapped a second time. For example, a rules failure with message
				// m surfaces as a LogonException whose Message is m and whose InnerException is
				// the original exception.
				LogonException exception = new LogonException(ex.Message,ex);
				// Throwing the new object gives it a stack trace that starts in this method; the
				// trace from the rules layer survives only on the inner exception.
				throw exception;
			}
		}

		/// <summary>
		/// 保存一条记录。
		/// </summary>
		/// <param name="entity">保存的实体。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>保存的记录数。</returns>
		public int Insert( EntityData.His.ErpPad.RSReportPacsData entity,int? otherConnectionStringIndex)
		{
			// Runs the same steps as the overload above, with the connection index as the only
			// extra input.
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// A null index is passed on as null; this facade supplies no default and does no
				// range check, so a value such as 1 reaches the rules layer unchanged.
				return rules.Insert( entity , otherConnectionStringIndex);	
			}
			catch(Exception ex)
			{
				// Wrapping here keeps the caller-facing exception type the same whichever
				// connection index was used.
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存记录集合。
		/// </summary>
		/// <param name="list">保存的实体集合。</param>
		public void Insert( EntityList<EntityData.His.ErpPad.RSReportPacsData> list )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The list form returns nothing, so unlike the single-entity Insert, the caller
				// gets no record count back from this facade.
				rules.Insert( list );
			}
			catch(Exception ex)
			{
				LogonException exception =new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存记录集合。
		/// </summary>
		/// <param name="list">保存的实体集合。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		public void Insert( EntityList<EntityData.His.ErpPad.RSReportPacsData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The whole list and the index go to the rules object in one call; the facade
				// makes no per-item calls and does not look inside the list, so an empty or null
				// list is passed on as it is.
				rules.Insert( list , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 更新一条记录。
		/// </summary>
		/// <param name="entity">更新的实体。</param>
		/// <returns>更新记录的数目。</returns>
		public int Update ( EntityData.His.ErpPad.RSReportPacsData entity )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Returns the updated-record count from the rules layer unchanged; a caller that
				// treats 0 as not found must do that check itself.
				return rules.Update ( entity );			
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 更新一条记录。
		/// </summary>
		/// <param name="entity">更新的实体。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>更新记录的数目。</returns>
 		public int Update ( EntityData.His.ErpPad.RSReportPacsData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The index is again the last argument, in the same position it has in the
				// facade's own signature.
				return rules.Update ( entity , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 更新记录集合。
		/// </summary>
		/// <param name="list">更新的实体集合。</param>
		public void Update( EntityList<EntityData.His.ErpPad.RSReportPacsData> list )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Like the list Insert, this returns void, so per-record update counts are not
				// available through this facade.
				rules.Update( list );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 更新记录集合。
		/// </summary>
		/// <param name="list">更新的实体集合。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		public void Update( EntityList<EntityData.His.ErpPad.RSReportPacsData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// One rules call covers the whole list on the chosen connection index.
				rules.Update( list , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 通过主键删除一条记录
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <returns>删除记录的数目。</returns>
 		public int Delete( string diagnoseid,string appno )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Both key parts are strings, so the compiler cannot catch them being swapped;
				// diagnoseid must stay first and appno second, exactly as received.
				return rules.Delete( diagnoseid, appno  );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 通过主键删除一条记录
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>删除记录的数目。</returns>
 		public int Delete( string diagnoseid,string appno ,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Key parts and connection index are forwarded in the facade's own order, and the
				// deleted-record count is returned without change.
				return rules.Delete( diagnoseid , appno , otherConnectionStringIndex );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entity">删除的实体</param>
		public int Delete( EntityData.His.ErpPad.RSReportPacsData entity )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Deletes by passing the whole entity object; the facade takes no key values of
				// its own and reads none from the entity.
				return rules.Delete( entity );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entity">删除的实体</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传
		/// 1，代表使用配置文件中第二个连接对象。</param>
		public int Delete( EntityData.His.ErpPad.RSReportPacsData entity,int? otherConnectionStringIndex)
		
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Returns the rules layer's count as an int, unlike the list Delete below, which
				// returns nothing.
				return rules.Delete( entity ,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
	  
		/// <summary>
		/// 删除记录集合
		/// </summary>
		/// <param name="list">删除实体的集合</param>
		public void Delete( EntityList<EntityData.His.ErpPad.RSReportPacsData> list )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// A failure anywhere in the list operation surfaces as one LogonException for the
				// whole call; the facade reports no partial progress.
				rules.Delete( list );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 删除记录集合
		/// </summary>
		/// <param name="list">删除实体的集合</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，
		/// 代表使用配置文件中第二个连接对象。</param>
		public void Delete( EntityList<EntityData.His.ErpPad.RSReportPacsData> list,int? otherConnectionStringIndex)
		
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				rules.Delete( list , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存一条记录，注意可能根据实体的状态来判断是调用Insert还是Update
		/// </summary>
		/// <param name="entity">保存的实体</param>
		public void Save( EntityData.His.ErpPad.RSReportPacsData entity )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Save takes the single entity and returns void, so the caller cannot tell from
				// the result which path the rules layer took or how many rows changed.
				rules.Save( entity );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存一条记录，注意可能根据实体的状态来判断是调用Insert还是Update
		/// </summary>
		/// <param name="entity">保存的实体。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，
		/// 代表使用配置文件中第二个连接对象。</param>
		public void Save ( EntityData.His.ErpPad.RSReportPacsData entity,int? otherConnectionStringIndex)
		
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Forwarded with the connection index; any exception still comes back as a
				// LogonException.
				rules.Save ( entity , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存记录集合。
		/// </summary>
		/// <param name="list">保存的实体集合。</param>
		public void Save( EntityList<EntityData.His.ErpPad.RSReportPacsData> list )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The list is saved in one rules call with no return value.
				rules.Save( list );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 保存记录集合。
		/// </summary>
		/// <param name="list">保存的实体集合。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		public void Save( EntityList<EntityData.His.ErpPad.RSReportPacsData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The entity list and index are handed over together in one call.
				rules.Save( list , otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll()
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// No filter or ordering is supplied here; the list returned by the rules layer is
				// passed back as the same reference, with no copy and no null replacement.
				return  rules.GetAll();
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
       /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				return  rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="isOrderBy">是否需要排序。</param>
        /// <param name="context">需要排序的列的名称和顺序。</param>
        /// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// isOrderBy and context are forwarded as a pair; this facade does not check that
				// context holds column names when isOrderBy is true.
				return rules.GetAll(isOrderBy,context);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 根据条件取得所有记录集。
		/// </summary>
		/// <param name="isOrderBy">是否需要排序。</param>
		/// <param name="context">需要排序的列的名称和顺序。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Passes the same ordering pair, with the connection index as the third argument.
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		
		/// <summary>
		/// 根据条件取得所有记录集。
		/// </summary>
		/// <param name="orderBy">排序的列名称和顺序。</param>
		/// <param name="sqlText">查询语句。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The first parameter type picks the overload: GetAll(true, x) binds to the bool
				// form above, while GetAll("col", x) or a null first argument binds here, because
				// null cannot convert to bool.
				return rules.GetAll(orderBy,sqlText);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 根据条件取得所有记录集。
		/// </summary>
		/// <param name="orderBy">排序的列名称和顺序。</param>
		/// <param name="sqlText">查询语句。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// orderBy and sqlText are passed in that order, with the index last.
				return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		
		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The where clause text reaches the rules layer unaltered; the facade adds no
				// quoting or checks of its own.
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Get(x, null) binds here, since this is the only two-parameter Get.
				return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}

		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件。</param>
		/// <param name="isOrderBy">是否需要排序。</param>
		/// <param name="context">需要排序的列的名称和顺序。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// The filter, ordering flag and ordering text are forwarded together, in the order
				// received.
				return rules.Get(whereClause, isOrderBy,context);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件。</param>
		/// <param name="isOrderBy">是否需要排序。</param>
		/// <param name="context">需要排序的列的名称和顺序。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				return rules.Get(whereClause, isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}

		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件。</param>
		/// <param name="orderBy">排序的列名称和顺序。</param>
		/// <param name="sqlText">查询语句。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// A bool second argument binds to the isOrderBy overload; a string or null second
				// argument binds to this one.
				return rules.Get(whereClause, orderBy,sqlText);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
		
		/// <summary>
		/// 根据查询条件取得记录集。
		/// </summary>
		/// <param name="whereClause">过滤条件。</param>
		/// <param name="orderBy">排序的列名称和顺序。</param>
		/// <param name="sqlText">查询语句。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录集。</returns>
		public EntityList<EntityData.His.ErpPad.RSReportPacsData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// All three query strings and the index go through as one call, index last.
				return rules.Get(whereClause, orderBy,sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}
		}
  
		/// <summary>
		/// 根据主键属性取得一条记录。
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <returns>记录。</returns>
		public EntityData.His.ErpPad.RSReportPacsData GetByPrimaryKey ( string diagnoseid,string appno )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Returns whatever single entity the rules layer produces for the two key values,
				// including a null result, with no extra check here.
				return rules.GetByPrimaryKey ( diagnoseid, appno  );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}	
		}
		
		/// <summary>
		/// 根据主键属性取得一条记录。
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录。</returns>
 		public EntityData.His.ErpPad.RSReportPacsData GetByPrimaryKey ( string diagnoseid,string appno, int? otherConnectionStringIndex )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// A literal null third argument matches both this overload and the sqlText one
				// below, so the compiler rejects it as ambiguous; callers pass (int?)null or a
				// typed variable instead.
				return rules.GetByPrimaryKey ( diagnoseid, appno , otherConnectionStringIndex );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}	
		}
		
		
		/// <summary>
		/// 根据主键属性和查询语句取得记录。
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <param name="sqlText">查询语句。</param>
		/// <returns>记录。</returns>
		public EntityData.His.ErpPad.RSReportPacsData GetByPrimaryKey ( string diagnoseid,string appno, string sqlText )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				// Key values and query text are forwarded in the order received; this facade
				// builds no SQL of its own.
				return rules.GetByPrimaryKey (  diagnoseid ,  appno  , sqlText );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}	
		}
		
		/// <summary>
		/// 根据主键属性和查询语句取得记录。
		/// </summary>
		/// <param name="diagnoseid">诊断主索引标识</param>
		/// <param name="appno">申请单单号</param>
		/// <param name="sqlText">查询语句。</param>
		/// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
		/// <returns>记录。</returns>
		public EntityData.His.ErpPad.RSReportPacsData GetByPrimaryKey ( string diagnoseid, string appno , string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IRSReportPacsRules rules = new RSReportPacsRules();
				return rules.GetByPrimaryKey (  diagnoseid  ,  appno   , sqlText , otherConnectionStringIndex );
			}
			catch(Exception ex)
			{
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}	
		}
    
		/// <summary>
		/// Takes diagnoseId and hands back the rules object's DataSet as the same reference, with
		/// no conversion into RSReportPacsData entities and no check of its tables.
		/// </summary>
		public System.Data.DataSet GetRisResult(string diagnoseId)
		{
			try
			{				
				// The local is typed as the concrete RSReportPacsRules class, written with its
				// full namespace, rather than the IRSReportPacsRules interface used by every other
				// method here, and GetRisResult is called on that class.
				BusinessRules.His.ErpPad.RSReportPacsRules rules = new BusinessRules.His.ErpPad.RSReportPacsRules();
				return rules.GetRisResult(diagnoseId);
			}
			catch(Exception ex)
			{
				// Wrapped in the same way as every other method, so callers handle one exception
				// type across the facade.
				LogonException exception=new LogonException(ex.Message,ex);
				throw exception;
			}	
		}
	}
}
