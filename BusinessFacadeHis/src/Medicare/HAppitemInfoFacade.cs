/*
 * Exposes create, update, delete, save and query operations for HAppitemInfoData records by
 * forwarding every call to a BusinessRules.His.Medicare.HAppitemInfoRules object. Each method
 * builds a new rules instance, passes its arguments through unchanged, and returns whatever the
 * rules object returns, so the facade holds no state between calls and needs no call order. Most
 * operations come in pairs, one with and one without a nullable otherConnectionStringIndex, which
 * is handed on as given to pick the connection. Any exception raised during a call is rethrown as
 * a LogonException that keeps the original message and carries the original exception as its inner
 * exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
using  BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Adds no fields of its own, so one facade instance can serve any number of calls; all
    /// behaviour comes from the rules object created inside each method.
    /// </summary>
    public class HAppitemInfoFacade : BusinessFacadeBase
	{
		///<summary>
		///执行对象的insert方法，把对象的数据插入到数据库
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要插入的对象</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Insert(HAppitemInfoData entity)
		{
			try
			{
				// A new rules object is created on every call and dropped when the method returns,
				// so nothing the rules object keeps can carry over from one facade call to the
				// next.
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The int returned by the rules layer is handed back unchanged; the facade does
				// not check or adjust it.
				return rules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Every exception, including one that is already a LogonException, is wrapped
				// again, so callers find the first failure by following InnerException and can
				// read its stack trace there, while Message stays the same.
				throw new LogonException(ex.Message, ex);
			}
		}

	
		///<summary>
		///执行对象的insert方法，把对象的数据插入到数据库
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要插入的对象</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Insert(HAppitemInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The index is forwarded exactly as received, including null; which connection a
				// null or an index outside the documented values selects is decided by the rules
				// layer.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	

		///<summary>
		///调用数据存取方法，把对象集合里的数据插入到数据库，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要插入的对象集合</param>
		public void Insert(EntityList<HAppitemInfoData> list)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The list is passed as one object, so any transaction that groups its rows is
				// opened by the rules layer; the facade does nothing to roll back earlier rows if
				// a later one fails.
				rules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///调用数据存取方法，把对象集合里的数据插入到数据库，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要插入的对象集合</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		public void Insert(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Same list insert as above but on the chosen connection; on failure the caller
				// gets a LogonException and no count, since this overload returns nothing.
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///执行对象的update方法，更新数据库，把对象的数据保存到数据库
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要更新的对象</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Update(HAppitemInfoData entity)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Returns the rules layer's int for the single-entity update unchanged, as the
				// insert overloads do.
				return rules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

	
		///<summary>
		///执行对象的update方法，更新数据库，把对象的数据保存到数据库
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要更新的对象</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Update(HAppitemInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	

		///<summary>
		///调用数据存取方法，把对象集合里的数据更新到数据库，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要更新的对象集合</param>
		public void Update(EntityList<HAppitemInfoData> list)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Any grouping of the updated rows into one transaction happens inside the rules
				// layer; this method only forwards the list and wraps failures.
				rules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///调用数据存取方法，把对象集合里的数据更新到数据库，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要更新的对象集合</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		public void Update(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///执行对象的delete方法，按主键删除数据
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The four key values are passed in the same order as the parameters, so callers
				// must keep currentinhosmark, detailaccountid, inhosid and itemid in this order.
				return rules.Delete(currentinhosmark, detailaccountid, inhosid, itemid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///执行对象的delete方法，按主键删除数据
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Identical to the four-key delete except that the connection index is appended as
				// the fifth argument.
				return rules.Delete(currentinhosmark, detailaccountid, inhosid, itemid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		///<summary>
		///执行对象的delete方法，物理删除
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要删除的对象</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Delete(HAppitemInfoData entity)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Deletes by the given entity rather than by separate key values; which of its
				// fields select the row is decided by the rules layer.
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///执行对象的delete方法，把对象的数据删除
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要删除的对象</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>实际保存到数据库里的对象数据</returns>
		public int Delete(HAppitemInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///调用数据存取方法，把对象集合里的数据从数据库删除，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要删除的对象集合</param>
		public void Delete(EntityList<HAppitemInfoData> list)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The void list delete surfaces no count of deleted rows; a failure shows up only
				// as a LogonException.
				rules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///调用数据存取方法，把对象集合里的数据从数据库删除，必须使用实务方式执行
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要删除的对象集合</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		public void Delete(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///新增保存对象的方法，先执行Exist方法判定数据是否已存在
		///当Exist为0时执行Insert方法，否则执行Update方法
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要保存的对象</param>
		public void Save(HAppitemInfoData entity)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The facade makes a single Save call and does not run the existence check itself,
				// so the check and the following insert or update both happen inside the rules
				// layer.
				rules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///新增保存对象的方法，先执行Exist方法判定数据是否已存在
		///当Exist为0时执行Insert方法，否则执行Update方法
		///Create Date：2010-10-31
		///</summary>
		///<param name="entity">要保存的对象</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		public void Save(HAppitemInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///新增保存对象数组的方法，先执行Exist方法判定数据是否已存在
		///当Exist为0时执行Insert方法，否则执行Update方法
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要保存的对象</param>
		public void Save(EntityList<HAppitemInfoData> list)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Each item in the list is handled by the rules layer's list Save; the facade adds
				// no per-item handling and no grouping of its own.
				rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///新增保存对象数组的方法，先执行Exist方法判定数据是否已存在
		///当Exist为0时执行Insert方法，否则执行Update方法
		///Create Date：2010-10-31
		///</summary>
		///<param name="list">要保存的对象</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		public void Save(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll()
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Returns the rules layer's collection as it is, with no filtering or copying in
				// the facade.
				return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// isOrderBy and context are forwarded unchanged; how they shape the query is set
				// in the rules layer.
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<param name="orderBy">order by子句</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Both strings are handed on verbatim, so any SQL text reaching this method goes
				// to the rules layer exactly as the caller built it.
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用大于、等于、小于的逻辑表达式查找数据库，返回默认数据视图
		///Create Date：2010-10-31
		///</summary>
		///<param name="orderBy">order by子句</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The where clause is passed through untouched; the facade does no parsing,
				// escaping or checking of it.
				return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Combines the where clause with the same isOrderBy and context pair taken by
				// GetAll, forwarded in the same order.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<param name="orderBy">order by子句</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// This overload and Get(string, bool, string) share their first and last parameter
				// types, so the second argument's type, string or bool, decides which one the
				// compiler calls.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///根据表达式查询数据库,满足表达式查询条件的
		///Create Date：2010-10-31
		///</summary>
		///<param name="whereClause">where子句</param>
		///<param name="orderBy">order by子句</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的对象集合</returns>
		public EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The caller's where clause, ordering and SQL text go on together with the
				// connection index, all unchanged.
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///用主键来查询数据库，并返回相应的数据对象
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<returns>查询得到的数据集对象</returns>
		public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// The entity returned by the rules layer is passed back as is; the facade does not
				// test it for null when no row matches.
				return rules.GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		///<summary>
		///用主键来查询数据库，并返回相应的数据对象
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的数据集对象</returns>
		public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// Same primary-key lookup with the connection index added as the last argument.
				return rules.GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用主键来查询数据库，并返回相应的数据对象
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<returns>查询得到的数据集对象</returns>
		public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText)
		{
			// This overload and the one taking int? as its fifth parameter differ only in that
			// parameter's type, so a literal null passed there matches both and will not compile
			// unless it is cast to string or int?.
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				// sqlText is forwarded as the fifth argument in place of a connection index,
				// leaving the choice of connection to the rules layer.
				return rules.GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		///<summary>
		///用主键来查询数据库，并返回相应的数据对象
		///Create Date：2010-10-31
		///</summary>
		///<param name="currentinhosmark">现货标志</param>
		///<param name="detailaccountid">记账明细号</param>
		///<param name="inhosid">住院号</param>
		///<param name="itemid">个人项目编码</param>
		///<param name="sqlText">用户输入完整的sql语句</param>
		///<param name="otherConnectionStringIndex">数据库连接路径的索引，0:记账主机; 1:记帐明细;</param>
		///<returns>查询得到的数据集对象</returns>
		public HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IHAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
				return rules.GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Unlike the methods above, this one returns a DataSet instead of entity objects, and
        /// InHosID, PYM and WBM are passed on unchanged.
        /// </summary>
        public DataSet FindByInHosID(string InHosID, string PYM, string WBM)
        {
            try
            {
                // The variable is typed as the concrete HAppitemInfoRules class rather than
                // IHAppitemInfoRules, so the call is made through the class's own member.
                HAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
                return rules.FindByInHosID(InHosID, PYM, WBM);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both lists go to the rules layer in a single call, so the order of adds and updates and
        /// any shared transaction are decided there, not here.
        /// </summary>
        public void InsertAndUpdate(EntityList<HAppitemInfoData> hAppitemInfoDataList_Add, EntityList<HAppitemInfoData> hAppitemInfoDataList_Update)
        {
            try
            {
                HAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
                // Called through the concrete class type, as in FindByInHosID; a failure in either
                // list comes back as one LogonException.
                rules.InsertAndUpdate(hAppitemInfoDataList_Add, hAppitemInfoDataList_Update);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes only the InHosID, forwards it to the rules layer and returns the resulting DataSet
        /// unchanged.
        /// </summary>
        public DataSet FindPatientInfoByInHosID(string InHosID)
        {
            try
            {
                HAppitemInfoRules rules = new BusinessRules.His.Medicare.HAppitemInfoRules();
                return rules.FindPatientInfoByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
}
}
