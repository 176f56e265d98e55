/*
 * Exposes IBalanceOutinfoData records to callers through insert, update, delete, save and query
 * calls, each handed straight to the IBalanceOutinfoRules business-rules layer. Every public
 * method follows one pattern: build a fresh rules object, forward its arguments unchanged, and
 * return whatever the rules call returns. Any exception raised along the way is rethrown as
 * LogonException, with the original kept as the inner exception. Most operations come in pairs,
 * one plain and one taking a nullable otherConnectionStringIndex that is passed on untouched. The
 * facade declares no fields, so nothing is shared between calls and they need no particular order.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;
using BusinessRules.His.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Declares no fields of its own, so every result comes from the single rules call made inside
    /// each method.
    /// </summary>
    public class IBalanceOutinfoFacade :BusinessFacadeBase
    {
         		#region 方法

		/// <summary>
		/// 保存
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Insert(EntityData.His.Medicare.IBalanceOutinfoData entity)
		{
			// The try block also covers the rules constructor, so a failure while building the
			// rules object is wrapped the same way as a failure inside Insert.
			try
			{
				// A new rules instance is made on every call and dropped afterwards. The local is
				// typed as the IIBalanceOutinfoRules interface, so only members declared there can
				// be reached from here.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Insert(entity);
			}
			catch (Exception e)
			{
				// Callers only ever see LogonException, whatever actually failed. Code that needs
				// the real cause, such as a database error, must look at InnerException; the
				// Message is copied from the original so it reads the same.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Insert(EntityData.His.Medicare.IBalanceOutinfoData entity, int? otherConnectionStringIndex)
		{
			// Same as the plain Insert, except the index is forwarded as is; a null here is not
			// replaced with any default by the facade.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				// The facade does not interpret otherConnectionStringIndex; which connection it
				// selects, and what null means, is decided inside the rules layer.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Insert(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list)
		{
			// Insert(null) with no second argument will not compile, because a null literal fits
			// both this list overload and the single-entity overload; cast the null to pick one.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				// Returns void, so unlike the single-entity Insert, no affected-row count reaches
				// the caller for a list.
				rules.Insert(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Insert(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				// One rules instance handles the whole list in a single call; the facade does not
				// loop over the items itself.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Update(EntityData.His.Medicare.IBalanceOutinfoData entity)
		{
			// Wraps the rules Update the same way as Insert: the count from rules.Update is passed
			// back unchanged, and any exception becomes LogonException.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Update(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Update(EntityData.His.Medicare.IBalanceOutinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				// Example: Update(entity, 2) forwards 2, while Update(entity, null) forwards null
				// rather than calling the one-argument overload.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Update(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list)
		{
			try
			{
				// List overloads of Update return nothing, so a caller cannot tell from this call
				// how many rows changed.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Update(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Update(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				// The list and the index go to the rules layer in one call, exactly as the Insert
				// list overload does.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// 返回：影响的行数
		/// </summary>
		/// <param name="icode">icode</param>
		public int Delete(string icode)
		{
			// Deletes by key string instead of by entity. Delete(null) is ambiguous between the
			// string, entity and list overloads and needs a cast.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				// The icode value is passed on unchanged; the facade does no empty or null check
				// on it.
				return rules.Delete(icode);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// 返回：影响的行数
		/// </summary>
		/// <param name="icode">icode</param>
		public int Delete(string icode, int? otherConnectionStringIndex)
		{
			try
			{
				// Delete("k", null) resolves to the (string, int?) overload, because the first
				// argument is a string and not an entity.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Delete(icode, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Delete(EntityData.His.Medicare.IBalanceOutinfoData entity)
		{
			try
			{
				// Deletes using a whole entity object; which fields the rules layer matches on is
				// decided there, not here.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Delete(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// 返回：影响的行数
		/// </summary>
		/// <param name="entity">数据对象</param>
		public int Delete(EntityData.His.Medicare.IBalanceOutinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				// Same forwarding as Delete(entity), with the index added and nothing else
				// changed.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Delete(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list)
		{
			try
			{
				// Removes a whole list through one rules call; returns void like the other list
				// overloads.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Delete(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Delete(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				// Forwards both the list and the index in one call.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">数据对象</param>
		public void Save(EntityData.His.Medicare.IBalanceOutinfoData entity)
		{
			// Save returns void even for a single entity, so unlike Insert and Update it gives the
			// caller no affected-row count.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Save(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">数据对象</param>
		public void Save(EntityData.His.Medicare.IBalanceOutinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				// Like the other single-entity pairs, passing null for the index forwards null
				// instead of falling back to the one-argument Save.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Save(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list)
		{
			try
			{
				// Forwards the list to rules.Save in one call, with no per-item work in the
				// facade.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Save(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="list">数据实体集</param>
		public void Save(EntityList<EntityData.His.Medicare.IBalanceOutinfoData> list, int? otherConnectionStringIndex)
		{
			try
			{
				// Same as Save(list) with the index added.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll()
		{
			// Returns whatever collection rules.GetAll builds; the facade adds no filtering or
			// sorting of its own.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll();
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				// GetAll(null) resolves here, since this is the only one-argument GetAll.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		/// <param name="isOrderBy">是否按前台传过来的OrderBy来进行排序</param>
		/// <param name="context">XPage.Context</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				// Chosen when the first argument is a bool, e.g. GetAll(true, ctx); the context
				// string goes to the rules layer unchanged.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		/// <param name="isOrderBy">是否按前台传过来的OrderBy来进行排序</param>
		/// <param name="context">XPage.Context</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				// Adds the index to the (bool, string) form and forwards all three values.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll(string orderBy, string sqlText)
		{
			// Chosen when both arguments are strings, e.g. GetAll("name", sql). A null literal
			// first argument also lands here, because null cannot convert to bool.
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取所有
		/// </summary>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				// Forwards the orderBy text, the SQL text and the index in that order.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause)
		{
			try
			{
				// whereClause is handed on as a string; any check or escaping of it is left to the
				// rules layer.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				// Get(where, null) resolves here, since this is the only two-argument Get.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		/// <param name="isOrderBy">是否按前台传过来的OrderBy来进行排序</param>
		/// <param name="context">XPage.Context</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				// Picked when the second argument is a bool; compare the overload below, which
				// takes an orderBy string in the same position.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		/// <param name="isOrderBy">是否按前台传过来的OrderBy来进行排序</param>
		/// <param name="context">XPage.Context</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				// Forwards all four values unchanged to the matching rules overload.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				// Picked when the second argument is a string, e.g. Get(where, "name", sql); a
				// null second argument also lands here rather than in the bool form.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="whereClause">逻辑表达式</param>
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				// Adds the index to the three-string form.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="Operator">操作人</param>
		/// <param name="strBusinessCode">操作模块,填权限</param>	
		public EntityList<EntityData.His.Medicare.IBalanceOutinfoData> GetByOperator(string Operator, string strBusinessCode)
		{
			try
			{
				// Has no otherConnectionStringIndex overload, so this query always uses whatever
				// connection the rules layer chooses by default. Both strings are forwarded
				// unchanged.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetByOperator(Operator, strBusinessCode);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 按icode获取数据
		/// </summary>
		/// <param name="icode">icode</param>
		public EntityData.His.Medicare.IBalanceOutinfoData GetByPrimaryKey(string icode)
		{
			try
			{
				// Returns the single object from rules.GetByPrimaryKey as is; what comes back when
				// nothing matches is decided by the rules layer.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetByPrimaryKey(icode);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 按icode获取数据
		/// </summary>
		/// <param name="icode">icode</param>
		public EntityData.His.Medicare.IBalanceOutinfoData GetByPrimaryKey(string icode, int? otherConnectionStringIndex)
		{
			try
			{
				// GetByPrimaryKey(key, null) will not compile, because a null literal fits both
				// int? here and string in the sqlText overload; write (int?)null or (string)null.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetByPrimaryKey(icode, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 按icode获取数据
		/// </summary>
		/// <param name="icode">icode</param>
		public EntityData.His.Medicare.IBalanceOutinfoData GetByPrimaryKey(string icode, string sqlText)
		{
			try
			{
				// Chosen when the second argument is a string variable or literal; the sqlText is
				// forwarded to the rules layer with the key.
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				return rules.GetByPrimaryKey(icode, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 按icode获取数据
		/// </summary>
		/// <param name="icode">icode</param>
		public EntityData.His.Medicare.IBalanceOutinfoData GetByPrimaryKey(string icode, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IIBalanceOutinfoRules rules = new IBalanceOutinfoRules();
				// Forwards the key, the SQL text and the index together; this is the only
				// single-record lookup that takes all three.
				return rules.GetByPrimaryKey(icode, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		#endregion
    }
}
