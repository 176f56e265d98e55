/*
 * Forwards department inventory detail record operations to the rules layer: insert, update,
 * delete, save and several kinds of lookup. Nearly every operation comes in two forms, one without
 * and one with a nullable otherConnectionStringIndex, and the facade passes that index through
 * without checking it. Each method creates a new DeptInventoryDetaillRules, holds it only through
 * the IDeptInventoryDetaillRules interface, calls one member and returns its result as is. No
 * state is shared between calls. Any exception is caught and thrown again as a LogonException with
 * the original message and inner exception. A single record is addressed by four key parts: batch
 * serial, id, inventory date and inventory department.
 */
using System;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using System.Data.Common;
using EntityData.His.Storeroom;
using IBusinessRules.His.Storeroom;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// 功能说明: DeptInventoryDetaill
	/// </summary>
	public class DeptInventoryDetaillFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entity">业务实体</param>
		/// <returns>int</returns>
		public int Insert(DeptInventoryDetaillData entity)
		{
			try
			{
				// The variable is typed as the interface, so only that interface's members are
				// called here, even though the concrete class is fixed by this constructor call.
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// The int returned is whatever the rules' Insert reports. The facade neither
				// checks nor changes it.
				return rules.Insert(entity);
			}
			catch(Exception exc)
			{ 
				// The catch covers every exception type, so callers see a LogonException and must
				// read InnerException to learn the underlying cause.
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 新增到其他数据库
		/// </summary>
		/// <param name="entity">业务实体</param>
		/// <param name="otherConnectionStringIndex">连接字符串索引</param>
		public int Insert(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The index is forwarded exactly as given, including null. How a null or unknown
				// index is treated is decided by the rules layer, not here.
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据集合新增
		/// </summary>
		/// <param name="list">业务实体集合</param>
		public void Insert(EntityList<DeptInventoryDetaillData> list)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// The whole list goes to the rules in one call. If that call throws partway
				// through, this facade does nothing to undo items already handled.
				rules.Insert(list);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据集合新增到其他数据库
		/// </summary>
		public void Insert(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				rules.Insert(list,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="entity">业务实体</param>
		public int Update(DeptInventoryDetaillData entity)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// Like Insert, this returns the rules' int without looking at it. A zero or
				// negative value passes straight through to the caller.
				return rules.Update(entity);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 修改到其他数据库
		/// </summary>
		/// <param name="entity">业务实体</param>
		/// <param name="otherConnectionStringIndex">连接字符串索引</param>
		public int Update(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Update(entity,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="list">业务实体集合</param>
		public void Update(EntityList<DeptInventoryDetaillData> list)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// The list form of Update returns nothing, so success is known only by the absence
				// of a LogonException.
				rules.Update(list);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 修改到其他数据库
		/// </summary>
		public void Update(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				rules.Update(list,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据主键删除
		/// </summary>
		/// <param name="batchserial">批次流水号</param>
		/// <param name="id">条码编号</param>
		/// <param name="inventorydate">盘点日期</param>
		/// <param name="inventorydeptid">盘点科室ID</param>
		public int Delete(string batchserial, string id, System.DateTime inventorydate, string inventorydeptid)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// All four key parts must be given to address one row. The date is a DateTime, so
				// its time portion is passed along with it.
				return rules.Delete(batchserial, id, inventorydate, inventorydeptid);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据主键删除到其他数据库
		/// </summary>
		public int Delete(string batchserial, string id, System.DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Delete(batchserial, id, inventorydate, inventorydeptid,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entity">业务实体</param>
		public int Delete(DeptInventoryDetaillData entity)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// The whole entity is handed over. The int result is the rules' value, passed back
				// without change, just as in the key-based Delete.
				return rules.Delete(entity);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 删除到其他数据库
		/// </summary>
		public int Delete(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Delete(entity,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据集合删除
		/// </summary>
		/// <param name="list">业务实体集合</param>
		public void Delete(EntityList<DeptInventoryDetaillData> list)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The list delete returns no count, unlike the single-record forms, so callers
				// cannot tell from this method how many rows were affected.
				rules.Delete(list);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据集合删除到其他数据库
		/// </summary>
		public void Delete(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="entity">业务实体</param>
		public void Save(DeptInventoryDetaillData entity)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// Save returns nothing. Whether a given entity ends up inserted or updated is left
				// to the rules' Save.
				rules.Save(entity);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 保存到其他数据库
		/// </summary>
		public void Save(DeptInventoryDetaillData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				rules.Save(entity,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="list">业务实体集合</param>
		public void Save(EntityList<DeptInventoryDetaillData> list)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The list form of Save forwards the collection in one call. A failure partway
				// through surfaces as one LogonException for the whole list.
				rules.Save(list);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 保存到其他数据库
		/// </summary>
		public void Save(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 获取全部信息
		/// </summary>
		public EntityList<DeptInventoryDetaillData> GetAll()
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The result list comes back from the rules unchanged. The facade adds no row
				// limit or sorting of its own.
				return rules.GetAll();
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 获取全部信息
		/// </summary>
		public EntityList<DeptInventoryDetaillData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 排序用存储过程获取符合条件的全部记录
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">查询字段及表别名</param>
		public EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// isOrderBy and context are forwarded as given. The caller must build the context
				// text, which names fields and table aliases.
				return rules.GetAll(isOrderBy,context);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 排序用存储过程获取符合条件的全部记录
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">查询字段及表别名</param>
		public EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.GetAll(isOrderBy, context,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用SQL语句获取符合条件的全部记录
		/// </summary>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">自定义的SQL查询语句</param>
		public EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// orderBy and sqlText are plain strings passed on unchanged. The facade adds no
				// checks, so the text given is the text the rules receive.
				return rules.GetAll( orderBy, sqlText);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用SQL语句获取符合条件的全部记录
		/// </summary>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">自定义的SQL查询语句</param>
		public EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.GetAll(orderBy, sqlText,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用传入的条件获取符合条件的前MaxRecords条数据的信息
		/// </summary>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// Only the where clause is given. Any cap on the number of rows returned comes
				// from the rules layer, not from this method.
				return rules.Get(whereClause);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用传入的条件获取符合条件的前MaxRecords条数据的信息
		/// </summary>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 用传入的条件获取符合条件的全部记录,不受MaxRecords限制
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">查询字段及表别名</param>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The bool in the second position separates this overload from Get(whereClause,
				// orderBy, sqlText). A null second argument therefore binds to the string version.
				return rules.Get(whereClause,isOrderBy,context);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用传入的条件获取符合条件的全部记录,不受MaxRecords限制
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">查询字段及表别名</param>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Get(whereClause, isOrderBy, context,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用传入的条件获取符合条件的全部记录,不受MaxRecords限制
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">自定义的SQL查询语句</param>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// All three strings are forwarded unchanged. A null orderBy or sqlText reaches the
				// rules as null.
				return rules.Get(whereClause, orderBy,sqlText);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 用传入的条件获取符合条件的全部记录,不受MaxRecords限制
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">自定义的SQL查询语句</param>
		public EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				return rules.Get(whereClause, orderBy, sqlText,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据主键获取对象
		/// </summary>
		public DeptInventoryDetaillData GetByPrimaryKey( string batchserial, string id, System.DateTime inventorydate, string inventorydeptid)
		{
			try
			{
				IDeptInventoryDetaillRules rules=new DeptInventoryDetaillRules();
				// The four key parts are passed in the same order as in Delete. The entity or null
				// that comes back is the rules' result, returned as is.
				return rules.GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据主键从其他数据库获取对象
		/// </summary>
		public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, System.DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// A literal null as the fifth argument matches both this int? overload and the
				// string sqlText overload, so the call is ambiguous and needs a cast to pick one.
				return rules.GetByPrimaryKey(batchserial,id,inventorydate,inventorydeptid, otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 根据主键获取对象
		/// </summary>
		public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, System.DateTime inventorydate, string inventorydeptid, string sqlText)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// The fifth parameter here is custom SQL text, not a connection index. A caller
				// passing null must cast it to string to reach this overload.
				return rules.GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, sqlText);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 根据主键从其他数据库获取对象
		/// </summary>
		public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, System.DateTime inventorydate, string inventorydeptid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IDeptInventoryDetaillRules rules = new DeptInventoryDetaillRules();
				// Both sqlText and the connection index are forwarded untouched. Wrapping in the
				// catch below hides the original exception type from callers.
				return rules.GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, sqlText,otherConnectionStringIndex);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

	}
}
