/*
 * Exposes insert, update, delete, save and query operations on TDoctorGroupData records by passing
 * each call straight to a TDoctorGroupRules object and returning its result unchanged. Every
 * member builds a fresh rules object inside its try block, so no rules instance is shared between
 * calls and the class declares no fields of its own. Most operations come in pairs, one of which
 * takes an extra nullable connection-string index that is forwarded as is. Any exception from
 * building the rules object or from the call itself is rethrown as a LogonException with the same
 * message, and the original becomes its inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using BusinessRules.His.His.ErpPad;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ErpPad
{ 
	/// <summary>
	/// Callers that need the original exception type, such as a database error, must read
	/// InnerException. Every member replaces what it catches with a new LogonException, even when
	/// the caught exception is already a LogonException.
	/// </summary>
	public class TDoctorGroupFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region 更新方法
		/// <summary>
		/// 保存实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		/// <returns>操作是否成功</returns>
		public int Insert(TDoctorGroupData entity)
		{
			// The try also covers building the rules object, so a failure while creating it
			// reaches the caller wrapped in the same way as a failure inside Insert.
			try
			{
				// The local is typed as the interface, but the object created is always the
				// concrete TDoctorGroupRules. Using a different implementation therefore means
				// editing each member one by one.
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// The returned int is passed back unchanged; this facade neither checks nor
				// reinterprets it.
				return theBussinessRules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Throwing a new exception starts a fresh stack trace at this point. The original
				// trace survives only in the inner exception passed as the second argument.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		/// <returns>操作是否成功</returns>
		public int Insert(TDoctorGroupData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				// otherConnectionStringIndex goes through as given, null included; the facade does
				// nothing else with it.
				return theBussinessRules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体列表
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		public void Insert(EntityList<TDoctorGroupData> list)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// The whole list is handed over in one call and the facade does not loop, so the
				// rules layer decides how items are processed and what happens with an empty list.
				theBussinessRules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体列表
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public void Insert(EntityList<TDoctorGroupData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				theBussinessRules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		/// <returns>操作是否成功</returns>
		public int Update(TDoctorGroupData entity)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				return theBussinessRules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		/// <returns>操作是否成功</returns>
		public int Update(TDoctorGroupData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改实体列表
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		public void Update(EntityList<TDoctorGroupData> list)
		{
			try
			{
				// Update(list) returns nothing, so unlike Update(entity) the caller gets no int
				// back and learns of failure only through the LogonException.
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				theBussinessRules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改实体列表
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public void Update(EntityList<TDoctorGroupData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				theBussinessRules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <returns>操作是否成功</returns>
		public int Delete(String groupid)
		{
			// A literal null cannot be passed to Delete without a cast, because null converts
			// equally well to the string key and to the entity overload, and the compiler rejects
			// the call as ambiguous.
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// groupid is forwarded unchanged as the key; no trimming or empty check happens
				// here.
				return theBussinessRules.Delete(groupid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		/// <returns>操作是否成功</returns>
		public int Delete(String groupid, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Delete(groupid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <returns>操作是否成功</returns>
		public int Delete(TDoctorGroupData entity)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// This overload sends the whole entity rather than only its groupid, so the rules
				// layer receives every field the caller filled in.
				return theBussinessRules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		/// <returns>操作是否成功</returns>
		public int Delete(TDoctorGroupData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		public void Delete(EntityList<TDoctorGroupData> list)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				theBussinessRules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除数据记录操作
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public void Delete(EntityList<TDoctorGroupData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				theBussinessRules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		public void Save(TDoctorGroupData entity)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// Save returns nothing, unlike Insert and Update, so the only failure signal a
				// caller gets is the LogonException.
				theBussinessRules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体操作
		/// </summary>
		/// <param name="entity">EntityData实体</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public void Save(TDoctorGroupData entity, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				theBussinessRules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体列表，供提交特殊对象使用
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		public void Save(EntityList<TDoctorGroupData> list)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// The list goes over in a single call, like the list forms of Insert and Update.
				theBussinessRules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存实体列表，供提交特殊对象使用
		/// </summary>
		/// <param name="list">EntityData实体列表</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public void Save(EntityList<TDoctorGroupData> list, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				theBussinessRules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		#endregion

		#region 查询方法

		/// <summary>
		/// 获得所有的数据
		/// </summary>
		public EntityList<TDoctorGroupData> GetAll()
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// Each call queries through a new rules object, and nothing is cached between
				// calls in this facade.
				return theBussinessRules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得所有的数据
		/// </summary>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> GetAll(Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				// Runs the same query as GetAll() but passes the given connection index through.
				return theBussinessRules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得所有的数据
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">0:降序 1:升序</param>
		public EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context)
		{
			// The overload is chosen by argument type. GetAll(true, "1") binds here, while two
			// strings such as GetAll(orderText, sqlText) bind to the orderBy and sqlText overload
			// below.
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				return theBussinessRules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得所有的数据
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">0:降序 1:升序</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询文本和自定义的查询语句，返回查询数据列表
		/// </summary>
		/// <param name="orderBy">自定义的查询文本</param>
		/// <param name="sqlText">自定义的查询语句</param>
		public EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// orderBy and sqlText are passed as raw text with no checks in this facade, so
				// whatever the caller supplies reaches the rules layer verbatim.
				return theBussinessRules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询文本和自定义的查询语句，返回查询数据列表
		/// </summary>
		/// <param name="orderBy">自定义的查询文本</param>
		/// <param name="sqlText">自定义的查询语句</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得MaxID
		/// </summary>
		public string MaxID
		{
			// Reading this property calls the rules layer every time and creates a new rules
			// object on each read; no value is cached.
			get
			{
				try
				{
					// Unlike the other members, this one holds the object in a variable of the
					// concrete TDoctorGroupRules type rather than the interface, and calls
					// GetMaxID on that type.
					TDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
					return theBussinessRules.GetMaxID();
				}
				catch (Exception ex)
				{
					throw new LogonException(ex.Message,ex);
				}
			}
		}

		/// <summary>
		/// 根据查询条件返回查询列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		public EntityList<TDoctorGroupData> Get(string whereClause)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// whereClause is forwarded verbatim, with no validation in this facade.
				return theBussinessRules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询条件返回查询列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> Get(string whereClause, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据查询条件返回查询列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">0:降序 1:升序</param>
		public EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				// This overload binds when the second argument is a bool. Three string arguments
				// select the whereClause, orderBy, sqlText overload instead.
				return theBussinessRules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据查询条件返回查询列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">0:降序 1:升序</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询文本和自定义的查询语句，返回查询数据列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">自定义的查询文本</param>
		/// <param name="sqlText">自定义的查询语句</param>
		public EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				return theBussinessRules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询文本和自定义的查询语句，返回查询数据列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">自定义的查询文本</param>
		/// <param name="sqlText">自定义的查询语句</param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 工作组人员查询关键
		/// </summary>
		public DataSet GetGroupUserInfo(int Condition, string OperateID)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				// Condition and OperateID pass through untouched. Unlike the other queries in this
				// class, the result comes back as an untyped DataSet rather than an EntityList.
				return theBussinessRules.GetGroupUserInfo(Condition,OperateID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询
		/// </summary>
		public TDoctorGroupData GetByPrimaryKey(String groupid)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				return theBussinessRules.GetByPrimaryKey(groupid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public TDoctorGroupData GetByPrimaryKey(String groupid, Int32? otherConnectionStringIndex)
		{
			// A literal null as the second argument does not compile, because null converts to
			// both String sqlText and Int32? otherConnectionStringIndex. Write (Int32?)null or
			// (String)null to choose the overload.
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				return theBussinessRules.GetByPrimaryKey(groupid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="sqlText">构造规则：Select 表名+字段 from 表名 where 字段另名.字段(索引字段) = :索引值 </param>
		public TDoctorGroupData GetByPrimaryKey(String groupid, String sqlText)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules= new TDoctorGroupRules();
				return theBussinessRules.GetByPrimaryKey(groupid, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="sqlText">构造规则：Select 表名+字段 from 表名 where 字段另名.字段(索引字段) = :索引值 </param>
		/// <param name="otherConnectionStringIndex">其它连接串的索引</param>
		public TDoctorGroupData GetByPrimaryKey(String groupid, String sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ErpPad.ITDoctorGroupRules theBussinessRules = new TDoctorGroupRules();
				// groupid, sqlText and the connection index are forwarded in the same order they
				// arrive.
				return theBussinessRules.GetByPrimaryKey(groupid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
    }
}
