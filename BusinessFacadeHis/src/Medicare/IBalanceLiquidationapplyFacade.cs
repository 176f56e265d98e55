/*
 * Exposes insert, update, delete, save and query operations for IBalanceLiquidationapplyData
 * entities by forwarding each call to a BusinessRules IBalanceLiquidationapplyRules object, used
 * through the IIBalanceLiquidationapplyRules interface. Every public method builds a fresh rules
 * object, makes one call on it and returns that call's result unchanged. The facade therefore
 * keeps no state between calls and needs no particular call order. Almost every operation comes as
 * a pair, one overload without and one with an int? otherConnectionStringIndex, which is handed
 * through untouched for the rules layer to interpret. Any exception from the rules layer reaches
 * the caller as a LogonException that carries the original message and holds the original
 * exception as InnerException.
 */
using System;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using BusinessFacade.His;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// IBalanceLiquidationapplyFacade 的摘要说明。
	/// </summary>
	public class IBalanceLiquidationapplyFacade : BusinessFacadeBase
	{
		/// <summary>
		/// 添加一个实体
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>返回影响行数(＝0:更新失败，>0:成功)</returns>
        public int Insert(EntityData.His.Medicare.IBalanceLiquidationapplyData entity)
		{
			// The try also covers creating the rules object, so a failure in its constructor is
			// reported the same way as a failure in Insert itself.
			try
			{
				// The variable is typed as the interface, so only members declared on
				// IIBalanceLiquidationapplyRules can be called through it, even though the
				// concrete class is named here.
				IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule=new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				return IBalanceLiquidationapplyRule.Insert(entity);
			}
			catch (Exception rulesException)
			{
				// The original exception is kept as InnerException. For example, a rules failure
				// with message M arrives as a LogonException whose Message is M and whose
				// InnerException is that failure. A LogonException raised below is caught too and
				// gets wrapped a second time.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 添加一个实体
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>返回影响行数(＝0:更新失败，>0:成功)</returns>
        public int Insert(EntityData.His.Medicare.IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule=new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// otherConnectionStringIndex is forwarded exactly as given, null included; what a
				// null or a given number selects is decided by the rules layer, not here.
				return IBalanceLiquidationapplyRule.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				// The wrapping is the same as in the single-argument overload, so a caller's catch
				// for LogonException covers both variants.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 添加一些实体信息
		/// </summary>
		/// <param name="list"></param>
		/// <returns>成功:1,失败:0</returns>
        public int Insert(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list)
		{
			// The list overloads are chosen by the argument's static type: an EntityList goes here
			// and a single entity goes to Insert(entity).
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The whole list is passed in a single call and the rules layer's result is
				// returned unchanged, so this class adds no per-item count or per-item error.
				return IBalanceLiquidationapplyRule.Insert(list);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 添加一些实体信息
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>成功:1,失败:0</returns>
        public int Insert(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // This is the same whole-list pass-through as the overload above, with the
                // connection index forwarded alongside the list.
                return IBalanceLiquidationapplyRule.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				// A failure anywhere in the list surfaces as one LogonException; this class does
				// not report which item failed.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 更新一个实体信息
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>返回影响行数(＝0:更新失败，>0:成功)</returns>
        public int Update(EntityData.His.Medicare.IBalanceLiquidationapplyData entity)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// An affected-row count of 0 comes back as an ordinary return value, not as an
				// exception, so callers must check the number themselves.
				return IBalanceLiquidationapplyRule.Update(entity);
			}
			catch (Exception rulesException)
			{
				// Only exceptions are translated here; a returned 0 passes through untouched.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 更新一个实体信息
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>返回影响行数(＝0:更新失败，>0:成功)</returns>
        public int Update(EntityData.His.Medicare.IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // The entity and the connection index go on unchanged; the int result is returned
                // as the rules layer produced it.
                return IBalanceLiquidationapplyRule.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 更新一些实体信息
		/// </summary>
		/// <param name="list"></param>
        public void Update(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list)
		{
			// This overload is void, so a caller learns of success only by the absence of an
			// exception.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// Nothing is returned from this call; any result the rules layer produces for the
				// list is not passed back to the caller.
				IBalanceLiquidationapplyRule.Update(list);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 更新一些实体信息
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
        public void Update(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // As in Update(list), nothing is returned; the index is forwarded alongside the
                // list.
                IBalanceLiquidationapplyRule.Update(list, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}


		/// <summary>
		/// 删除一个实体(按主键)。
		/// </summary>
		/// <param name="icode"></param>
		/// <returns>返回影响行数(＝0:删除失败，>0:成功)</returns>
		public int Delete(string icode)
		{
			// An icode argument of static type string binds to this overload, while an entity
			// argument binds to Delete(entity).
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// icode is forwarded as the key value; matching rows by it is done by the rules
				// layer.
				return IBalanceLiquidationapplyRule.Delete(icode);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 删除一个实体(按主键)。
		/// </summary>
		/// <param name="icode"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>返回影响行数(＝0:删除失败，>0:成功)</returns>
		public int Delete( string icode, int? otherConnectionStringIndex )
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // The key and the connection index are passed on in the same order the caller gave
                // them.
                return IBalanceLiquidationapplyRule.Delete(icode, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				// As in every method here, only the exception type changes; the message text is
				// copied from the rules exception.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 删除一个实体。
		/// </summary>
		/// <param name="entity">实体</param>
		/// <returns>返回影响行数(＝0:删除失败，>0:成功)</returns>
        public int Delete(EntityData.His.Medicare.IBalanceLiquidationapplyData entity)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The whole entity is handed over, and the rules layer decides which of its values
				// identify the row to remove.
				return IBalanceLiquidationapplyRule.Delete(entity);
			}
			catch (Exception rulesException)
			{
				// A 0 result for "nothing deleted" is returned normally and is not turned into an
				// exception.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 删除一个实体。
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>返回影响行数(＝0:删除失败，>0:成功)</returns>
        public int Delete(EntityData.His.Medicare.IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // This overload combines the entity form with the connection index; the result is
                // returned as received.
                return IBalanceLiquidationapplyRule.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 删除一批实体
		/// </summary>
		/// <param name="list"></param>
        public void Delete(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// This overload is void like Update(list), so the number of rows removed is not
				// visible to the caller.
				IBalanceLiquidationapplyRule.Delete(list);
			}
			catch (Exception rulesException)
			{
				// A failure anywhere in the batch is reported as a single LogonException.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 删除一批实体
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
        public void Delete(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The list and the index are forwarded together; nothing is returned.
				IBalanceLiquidationapplyRule.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}


		
		/// <summary>
		/// 保存实体信息(更新或删除或添加)
		/// </summary>
		/// <param name="entity"></param>
        public void Save(EntityData.His.Medicare.IBalanceLiquidationapplyData entity)
		{
			// Save leaves the choice between insert, update and delete entirely to the rules
			// layer's Save, and this class only forwards the call.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// No result is returned, so a caller that needs the outcome has to read the entity
				// back, for example with GetByPrimaryKey.
				IBalanceLiquidationapplyRule.Save(entity);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 保存实体信息(更新或删除或添加)
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
        public void Save(EntityData.His.Medicare.IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The entity and the connection index are forwarded unchanged to the rules layer's
				// Save.
				IBalanceLiquidationapplyRule.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 保存实体信息(更新或删除或添加)
		/// </summary>
		/// <param name="list"></param>
        public void Save(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The list is saved in one call to the rules layer, so each item's insert, update
				// or delete is decided there.
				IBalanceLiquidationapplyRule.Save(list);
			}
			catch (Exception rulesException)
			{
				// Any failure during a list save arrives as one LogonException, with the rules
				// exception as InnerException.
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 保存实体信息(更新或删除或添加)
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
        public void Save(EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// This is the list save with the connection index forwarded alongside.
				IBalanceLiquidationapplyRule.Save(list, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 获取所有实体
		/// </summary>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll()
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The EntityList is built by the rules layer and returned as is; what an empty
				// table yields is decided there.
				return IBalanceLiquidationapplyRule.GetAll();
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
        /// 获取所有实体
		/// </summary>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // GetAll(null) binds to this overload, because int? is the only single-parameter
                // GetAll that accepts null.
                return IBalanceLiquidationapplyRule.GetAll(otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}


		/// <summary>
		/// 获取所有实体
		/// </summary>
		/// <param name="isOrderBy">是否排序（false为不排序，true为排序）</param>
		/// <param name="context">如果排序，则orderBy为字段名称，否则是为where条件</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context)
		{
			// A bool first argument binds to this overload, while a string first argument binds to
			// GetAll(orderBy, sqlText). For example, GetAll(true, "XH") and GetAll("ORDER BY XH",
			// sql) reach different rules methods.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// isOrderBy and context reach the rules layer unchanged; how context is read for
				// each value of isOrderBy is decided there.
				return IBalanceLiquidationapplyRule.GetAll(isOrderBy, context);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 获取所有实体
		/// </summary>
		/// <param name="isOrderBy">是否排序（false为不排序，true为排序）</param>
		/// <param name="context">如果排序，则orderBy为字段名称，否则是为where条件</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // The three arguments go on in their original order; only a thrown exception is
                // changed, into LogonException.
                return IBalanceLiquidationapplyRule.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}


		
		/// <summary>
		/// 获取所有实体
		/// </summary>
        /// <param name="orderBy">排序条件语句(含排序关键字ORDER BY. 如：ORDER BY XH DESC)</param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText)
		{
			// GetAll(null, null) binds here rather than to GetAll(bool, string), because null
			// cannot convert to bool.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// This class neither alters nor validates orderBy or sqlText; both reach the rules
				// layer exactly as the caller wrote them.
				return IBalanceLiquidationapplyRule.GetAll(orderBy, sqlText);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 获取所有实体
		/// </summary>
        /// <param name="orderBy">排序条件语句(含排序关键字ORDER BY. 如：ORDER BY XH DESC)</param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // The connection index is added after the two SQL fragments, and the result list
                // is returned untouched.
                return IBalanceLiquidationapplyRule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		
		
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// whereClause is passed unchanged; treating null or an empty string as "no
				// condition" happens in the rules layer, not here.
				return IBalanceLiquidationapplyRule.Get(whereClause);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // Get has only one two-parameter overload, so Get(w, null) binds here and forwards
                // a null index.
                return IBalanceLiquidationapplyRule.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <param name="isOrderBy">是否排序（false为不排序，true为排序）</param>
		/// <param name="context">如果排序，则orderBy为字段名称，否则是为where条件</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// A bool second argument binds to this overload, while a string second argument
				// binds to Get(whereClause, orderBy, sqlText).
				return IBalanceLiquidationapplyRule.Get(whereClause, isOrderBy, context);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <param name="isOrderBy">是否排序（false为不排序，true为排序）</param>
		/// <param name="context">如果排序，则orderBy为字段名称，否则是为where条件</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // All four arguments go through unchanged, in the order the caller gave them.
                return IBalanceLiquidationapplyRule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}


		
		
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <param name="orderBy">排序方式(不含ORDER BY). Example:XH DESC</param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText)
		{
			// Get(w, null, null) binds here rather than to Get(w, bool, string), because null
			// cannot convert to bool.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// Here orderBy is expected without the ORDER BY keyword, unlike the orderBy of
				// GetAll(orderBy, sqlText); the facade does not adjust either form.
				return IBalanceLiquidationapplyRule.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
		/// <param name="orderBy">排序方式(不含ORDER BY). Example:XH DESC</param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>EntityList</returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // whereClause, orderBy and sqlText are forwarded verbatim together with the
                // connection index.
                return IBalanceLiquidationapplyRule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

		

		/// <summary>
		/// 根据表的主键获取一个实体
		/// </summary>
		/// <param name="icode"></param>
		/// <returns>Entity</returns>
		/// <remarks>表的主键类型是string</remarks>
        public EntityData.His.Medicare.IBalanceLiquidationapplyData GetByPrimaryKey(string icode)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
				// The single entity comes straight from the rules layer; whether a missing key
				// gives null or an exception is decided there.
				return IBalanceLiquidationapplyRule.GetByPrimaryKey(icode);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 根据表的主键获取一个实体
		/// </summary>
		/// <param name="icode"></param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>Entity</returns>
		/// <remarks>表的主键类型是string</remarks>
        public EntityData.His.Medicare.IBalanceLiquidationapplyData GetByPrimaryKey(string icode, int? otherConnectionStringIndex)
		{
			// A literal null second argument matches both this overload and GetByPrimaryKey(icode,
			// sqlText), because null converts to both int? and string and neither type converts to
			// the other. Such a call does not compile without a cast such as (int?)null.
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // The key and the connection index are forwarded unchanged, and the entity is
                // returned as received.
                return IBalanceLiquidationapplyRule.GetByPrimaryKey(icode, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 根据表的主键获取一个实体
		/// </summary>
		/// <param name="icode"></param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <returns>Entity</returns>
		/// <remarks>表的主键类型是string</remarks>
        public EntityData.His.Medicare.IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // sqlText supplies the base query that the rules layer uses with icode; the facade
                // passes both as given.
                return IBalanceLiquidationapplyRule.GetByPrimaryKey(icode, sqlText);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
		
		/// <summary>
		/// 根据表的主键获取一个实体
		/// </summary>
		/// <param name="icode"></param>
		/// <param name="sqlText">实体基本的SQL语句(如SELECT * FROM XH1。或是带WHERE部分的)</param>
		/// <param name="otherConnectionStringIndex">连接数据库的索引</param>
		/// <returns>Entity</returns>
		/// <remarks>表的主键类型是string</remarks>
        public EntityData.His.Medicare.IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // This overload combines the custom base query with the connection index; all
                // three values are forwarded in order.
                return IBalanceLiquidationapplyRule.GetByPrimaryKey(icode, sqlText, otherConnectionStringIndex);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}

        #region 获取数据

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(不含WHERE).Example:XH=1.如果为string.Empty或是null则表示无条件</param>
        /// <param name="Sbbh">保险病号</param>
        /// <param name="dtStartDate"></param>
        /// <param name="dtEndDate"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.Medicare.IBalanceLiquidationapplyData> GetLiquidationRecord(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate)
        {
            // This query has no overload taking otherConnectionStringIndex, so it always runs with
            // whatever connection the rules layer uses by default.
            try
            {
                IBusinessRules.His.Medicare.IIBalanceLiquidationapplyRules IBalanceLiquidationapplyRule = new BusinessRules.His.Medicare.IBalanceLiquidationapplyRules();
                // All five arguments go unchanged to the rules method of the same name. The facade
                // does not check that dtStartDate comes before dtEndDate, and it does not treat an
                // empty Sbbh or QSType specially.
                return IBalanceLiquidationapplyRule.GetLiquidationRecord(whereClause, Sbbh, QSType, dtStartDate, dtEndDate);
            }
            catch (Exception rulesException)
            {
                // A failure in the liquidation-record query is reported the same way as the
                // generic queries, as a LogonException with the original exception inside.
                throw new LogonException(rulesException.Message, rulesException);
            }
        }

        #endregion

        /// <summary>
		/// 构造函数
		/// </summary>
		public IBalanceLiquidationapplyFacade()
		{
		}
	}
}
