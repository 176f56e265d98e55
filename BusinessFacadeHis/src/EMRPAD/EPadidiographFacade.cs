/*
 * Offers the full set of table operations for EPad case-record images by delegating to
 * EPadidiographRules through the IEPadidiographRules interface. These are insert, update, delete
 * and save of single entities or EntityList batches, plus reads of all rows, by where-clause, by
 * caller-supplied SELECT text, by key and by user ID. All methods but GetByUserid come in pairs,
 * one without and one with an int? otherConnectionStringIndex, and the index is forwarded
 * untouched, so choosing the connection is left wholly to the rules layer. Each call creates its
 * own rules object and keeps nothing afterwards. Every failure is rethrown as LogonException
 * carrying the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// EPad病例对应图片服务类
	/// </summary>
	public class EPadidiographFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{

		#region “EPad病例对应图片”表操作方法
		/// <summary>
		/// 插入一个实体。
		/// </summary>
		/// <param name="entity">欲插入的实体</param>
		/// <returns>插入的记录数</returns>
		public int Insert(EPadidiographData entity)
		{
			try
			{
				// The variable is typed as the interface, so using another IEPadidiographRules
				// implementation means changing only the constructor call in each method.
				IEPadidiographRules rules = new EPadidiographRules();
				// The returned count is the rules layer's figure, passed back unchanged; the
				// facade does not check that it equals one.
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Rethrowing keeps the message but changes the type, so callers cannot catch
				// specific data-access exceptions directly and must inspect InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 插入一个实体。
		/// </summary>
		/// <param name="entity">欲插入的实体</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>插入的记录数</returns>
		public int Insert(EPadidiographData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The index is forwarded as given, null included; the facade picks no default, so
				// what a null or out-of-range index selects is settled entirely in the rules
				// layer.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量插入
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Insert(SystemFramework.NewCommon.EntityList<EPadidiographData> list)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Unlike the single-entity overload, batch insert returns no count. A failure
				// partway through surfaces only as the wrapped exception, and whether earlier rows
				// stay written depends on the rules layer.
				rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量插入
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		public void Insert(SystemFramework.NewCommon.EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the same batch insert, against the connection chosen by the index.
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新一个实体。
		/// </summary>
		/// <param name="entity">欲更新的实体</param>
		/// <returns>更新的记录数</returns>
		public int Update(EPadidiographData entity)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The affected-row count comes back unchanged; a count of zero is returned to the
				// caller rather than treated as an error here.
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新一个实体。
		/// </summary>
		/// <param name="entity">欲更新的实体</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>更新的记录数</returns>
		public int Update(EPadidiographData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the single-entity update, with the connection index passed through.
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Update(SystemFramework.NewCommon.EntityList<EPadidiographData> list)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Like batch insert, batch update reports no count back to the caller.
				rules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="list">实体列表</param> 
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		public void Update(SystemFramework.NewCommon.EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The list and index go to the rules layer in a single call; the facade does not
				// split the batch.
				rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 删除数据库对应的实体记录
		/// </summary>
		/// <param name="userid">实体主键</param>
		/// <returns>删除的记录数</returns>
		public int  Delete(string userid)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The string is passed as the primary-key value exactly as received; the facade
				// does not trim it or test it for empty.
				return rules.Delete(userid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除数据库对应的实体记录
		/// </summary>
		/// <param name="userid">实体主键</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>删除的记录数</returns>
		public int  Delete(string userid, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This deletes by key on the indexed connection, returning the rules layer's
				// count.
				return rules.Delete(userid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除数据库对应的实体记录
		/// </summary>
		/// <param name="entity">需要删除的实体对象</param>
		/// <returns>删除的记录数</returns>
		public int Delete(EPadidiographData entity)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This overload deletes by entity object rather than key string; the argument's
				// static type decides which Delete is bound.
				return rules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除数据库对应的实体记录
		/// </summary>
		/// <param name="entity">需要删除的实体对象</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>删除的记录数</returns>
		public int Delete(EPadidiographData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the entity-based delete with the connection index forwarded unchanged.
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Delete(SystemFramework.NewCommon.EntityList<EPadidiographData> list)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Batch delete returns nothing, so a caller that needs the number of removed rows
				// has to obtain it some other way.
				rules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		public void Delete(SystemFramework.NewCommon.EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The whole list is handed over in one call together with the index.
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存实体                                                                                                                                                
		/// </summary>
		/// <param name="entity">实体</param>
		public void Save(EPadidiographData entity)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Save takes one entity and returns nothing; whether it becomes an insert or an
				// update is decided by the rules layer, not here.
				rules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存实体                                                                                                                                                
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		public void Save(EPadidiographData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the single-entity save on the connection chosen by the index.
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量保存
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Save(SystemFramework.NewCommon.EntityList<EPadidiographData> list)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the batch save; the entire list goes to the rules layer in one call.
				rules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量保存
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		public void Save(SystemFramework.NewCommon.EntityList<EPadidiographData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The batch save forwards the list and the index together, unchanged.
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取全部实体集合
		/// </summary>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll()
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This reads every row with no filter, so the size of the returned list follows
				// the size of the table.
				return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取全部实体集合
		/// </summary>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the unfiltered read on the indexed connection.
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取全部实体集合
		/// </summary>
		/// <param name="isOrderBy">是否根据主键进行排序</param>
		/// <param name="context">排序的方式（"DESC"或者"ASC"）</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// isOrderBy and context go through unchanged; the facade does not check that
				// context is "DESC" or "ASC".
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取全部实体集合
		/// </summary>
		/// <param name="isOrderBy">是否根据主键进行排序</param>
		/// <param name="context">排序的方式（"DESC"或者"ASC"）</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The sorting flag, direction text and index are all forwarded as received.
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据一个SELECT语句获取数据
		/// </summary>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">SELECT语句（如select * from table 或者 select field1,field2... from table）</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// orderBy comes first and sqlText second. Because both are strings, swapped
				// arguments still compile and can only be caught by the rules layer or the
				// database.
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据一个SELECT语句获取数据
		/// </summary>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">SELECT语句（如select * from table 或者 select field1,field2... from table）</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Both text arguments and the index pass through without inspection.
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}



		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The where-clause is forwarded as raw text; the facade neither escapes nor checks
				// it.
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the where-clause query on the connection chosen by the index.
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <param name="isOrderBy">是否进行排序</param>
		/// <param name="context">排序的方式（"DESC"或者"ASC"）</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The type of the second argument picks the overload: Get(w, true, "DESC") binds
				// here, while Get(w, "x", "y") binds to the three-string custom-SELECT overload
				// below.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <param name="isOrderBy">是否进行排序</param>
		/// <param name="context">排序的方式（"DESC"或者"ASC"）</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The where-clause, sorting flag, direction and index all pass through unchanged.
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据一个SELECT语句获取数据
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">SELECT语句（如select * from table 或者 select field1,field2... from table）</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// There are three string parameters in the order whereClause, orderBy, sqlText, so
				// a mix-up compiles silently and reaches the rules layer as given.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据一个SELECT语句获取数据
		/// </summary>
		/// <param name="whereClause">条件从句</param>
		/// <param name="orderBy">排序语句</param>
		/// <param name="sqlText">SELECT语句（如select * from table 或者 select field1,field2... from table）</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体集合</returns>
		public SystemFramework.NewCommon.EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the custom-SELECT query with a where-clause, on the indexed connection.
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 根据键查询实体
		/// </summary>
		/// <param name="userid">实体主键值</param>
		/// <returns>EPadidiographData实体</returns>
		public EPadidiographData GetByPrimaryKey(string userid)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// A single entity is returned; what comes back when no row matches is decided by
				// the rules layer and passed through as is.
				return rules.GetByPrimaryKey(userid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据键查询实体
		/// </summary>
		/// <param name="userid">实体主键值</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体</returns>
		public EPadidiographData GetByPrimaryKey(string userid, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the key lookup on the connection chosen by the index.
				return rules.GetByPrimaryKey(userid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据SQL语句查询实体
		/// </summary>
		/// <param name="userid">实体主键值</param>
		/// <param name="sqlText">SELECT语句</param>
		/// <returns>EPadidiographData实体</returns>
		public EPadidiographData GetByPrimaryKey(string userid, string sqlText)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// Two string arguments always bind to this SQL-text variant, never to the index
				// overload, which takes int? as its second parameter.
				return rules.GetByPrimaryKey(userid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据SQL语句查询实体
		/// </summary>
		/// <param name="userid">实体主键值</param>
		/// <param name="sqlText">SELECT语句</param>
		/// <param name="otherConnectionStringIndex">使用的数据库连接索引</param>
		/// <returns>EPadidiographData实体</returns>
		public EPadidiographData GetByPrimaryKey(string userid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// The key, SELECT text and index are forwarded together without checks.
				return rules.GetByPrimaryKey(userid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		/// <summary>
		/// 根据医生编号查找数据
		/// </summary>
		/// <param name="userid">医生编号</param>
		/// <returns>数据集</returns>
		public System.Data.DataSet GetByUserid(string userid)
		{
			try
			{
				IEPadidiographRules rules = new EPadidiographRules();
				// This is the only method here without an index overload and the only one
				// returning a DataSet instead of entities, so callers read its result by table and
				// column.
				return rules.GetByUserid(userid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion
	}
}
