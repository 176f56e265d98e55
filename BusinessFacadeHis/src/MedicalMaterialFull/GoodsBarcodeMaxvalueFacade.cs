/*
 * Exposes create, update, delete, save and query operations for GoodsBarcodeMaxvalueData entities
 * by forwarding each call to GoodsBarcodeMaxvalueRules through the IGoodsBarcodeMaxvalueRules
 * interface. Nearly every operation comes in two overloads: one without and one with a nullable
 * otherConnectionStringIndex, which is passed through untouched. Each call creates a new rules
 * object inside a try block and rethrows any failure as the aliased Error type, with the original
 * exception kept as the inner one. Single-entity writes return the int from the rules layer, while
 * list writes return nothing. The facade holds no fields of its own, so calls are independent of
 * one another.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using Error = Sylatro.ExceptionManagement.LogonException;

namespace BusinessFacade.His.MedicalMaterialFull
{	
	/// <summary>
	/// DB操作类，是应用系统操作数据库的唯一入口点。
	/// </summary>
	public class GoodsBarcodeMaxvalueFacade : BusinessFacadeBase
	{


		#region 数据更新操作方法

		/// <summary>
		/// 添加一个实体。
		/// </summary>
		public int Insert(GoodsBarcodeMaxvalueData entity)
		{
			// The rules object is created inside the try, so a constructor failure is wrapped into
			// Error just as a failure of the Insert call is.
			try
			{
				// The local is typed as the interface, so only interface members are called here;
				// switching the concrete class touches only this constructor call.
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The int comes straight from the rules layer and is not checked or adjusted here.
				return rules.Insert(entity);
			}
			catch(Exception e)
			{
				// Rethrows with the same message and the caught exception as InnerException, so
				// the original type and stack trace survive the wrap.
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 添加一个实体。
		/// </summary>
		public int Insert(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// otherConnectionStringIndex is forwarded as is, including null; choosing a
				// connection from it is left to the rules layer, and the facade applies no
				// default.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 添加一批新实体。
		/// </summary>
		public void Insert(EntityList<GoodsBarcodeMaxvalueData> list)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Unlike single-entity Insert, the list form returns nothing, so a caller learns
				// of failure only through the thrown Error; whether part of the list stays written
				// is decided by the rules layer.
				rules.Insert(list);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 添加一批新实体。
		/// </summary>
		public void Insert(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Both list and index go through in one call; the facade does not split the list
				// or check it for null or emptiness.
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		/// <summary>
		/// 修改一个实体的信息。
		/// </summary>
		public int Update(GoodsBarcodeMaxvalueData entity)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Returns the rules layer's int unchanged; the facade draws no meaning from its
				// value and does not treat 0 as an error.
				return rules.Update(entity);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 修改一个实体的信息。
		/// </summary>
		public int Update(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 修改一批实体。
		/// </summary>
		public void Update(EntityList<GoodsBarcodeMaxvalueData> list)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// List update mirrors list insert: void result, so callers get no count back and
				// must rely on the absence of an exception.
				rules.Update(list);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 修改一批实体。
		/// </summary>
		public void Update(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		/// <summary>
		/// 根据主键删除一个实体。
		/// </summary>
		public int Delete(string goodsnogoodsno)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// A string argument selects this key-based delete; the entity overload below sends
				// the whole object, and the rules layer decides which of its values identify the
				// row.
				return rules.Delete(goodsnogoodsno);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键删除一个实体。
		/// </summary>
		public int Delete(string goodsnogoodsno, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Key and connection index are forwarded in the same positions as in the rules
				// call; the int result is passed back unchanged.
				return rules.Delete(goodsnogoodsno, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一个实体。
		/// </summary>
		public int Delete(GoodsBarcodeMaxvalueData entity)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The entity is passed whole, so which of its values pick the row to delete is
				// decided by the rules layer.
				return rules.Delete(entity);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一个实体。
		/// </summary>
		public int Delete(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一批实体。
		/// </summary>
		public void Delete(EntityList<GoodsBarcodeMaxvalueData> list)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The list is passed as one unit; the facade makes no per-item calls and catches
				// nothing per item, so a failure surfaces as a single Error for the whole list.
				rules.Delete(list);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一批实体。
		/// </summary>
		public void Delete(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 保存一个实体（如果存在相同主键的记录则调用Update修改，否则调用Insert添加新记录）。
		/// </summary>
		public void Save(GoodsBarcodeMaxvalueData entity)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Save returns nothing, so a caller cannot tell from the result whether the row
				// was inserted or updated.
				rules.Save(entity);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 保存一个实体（如果存在相同主键的记录则调用Update修改，否则调用Insert添加新记录）。
		/// </summary>
		public void Save(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 保存一批实体（如果存在相同主键的记录则调用Update修改，否则调用Insert添加新记录）。
		/// </summary>
		public void Save(EntityList<GoodsBarcodeMaxvalueData> list)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// List Save is a single rules call; the facade does not call Insert or Update
				// itself, so any per-item choice between them is made in the rules layer.
				rules.Save(list);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 保存一批实体（如果存在相同主键的记录则调用Update修改，否则调用Insert添加新记录）。
		/// </summary>
		public void Save(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}
	
		#endregion


		#region EntityList<GoodsBarcodeMaxvalueData> 类数据查询方法

		#region GetAll
		
		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll()
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The list is returned as the rules layer builds it; the facade neither copies nor
				// filters it.
				return rules.GetAll();
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// isOrderBy and context are forwarded as given; the facade gives context no
				// meaning of its own, and the same pair recurs on the Get overloads.
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// A string first argument binds this overload over the bool one; both parameters
				// are strings, so swapping orderBy and sqlText at a call site would compile yet
				// send each value into the other's slot.
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 查询整个表的记录并返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		
		#endregion

		#region Get

		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// whereClause is forwarded verbatim with no checking or escaping here, so its text
				// reaches the rules layer exactly as the caller wrote it.
				return rules.Get(whereClause);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}


		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Same filtering as Get(whereClause) with the isOrderBy and context pair from
				// GetAll added in the same trailing positions.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Three positional strings; order must be whereClause, orderBy, sqlText, and
				// nothing here checks that they were supplied in that order.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据查询条件，返回实体列表 EntityList<GoodsBarcodeMaxvalueData>。
		/// 有参数：where 子句，不包括 where 本身。
		/// </summary>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}
		#endregion

		#region GetByPrimaryKey


		/// <summary>
		/// 根据主键值查询对应的一条记录，返回一个GoodsBarcodeMaxvalueData实体。
		/// </summary>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The entity is returned unchanged; the facade adds no not-found check, so what
				// comes back when no row matches depends on the rules layer.
				return rules.GetByPrimaryKey(goodsnogoodsno);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键值查询对应的一条记录，返回一个GoodsBarcodeMaxvalueData实体。
		/// </summary>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				return rules.GetByPrimaryKey(goodsnogoodsno, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键值查询对应的一条记录，返回一个GoodsBarcodeMaxvalueData实体。
		/// </summary>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// Key and sqlText are both strings and matched only by position: the key must come
				// first and sqlText second.
				return rules.GetByPrimaryKey(goodsnogoodsno, sqlText);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键值查询对应的一条记录，返回一个GoodsBarcodeMaxvalueData实体。
		/// </summary>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeMaxvalueRules rules = new GoodsBarcodeMaxvalueRules();
				// The fullest form combines key, sqlText and connection index; each shorter
				// GetByPrimaryKey overload calls its own rules method rather than this one.
				return rules.GetByPrimaryKey(goodsnogoodsno, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new Error(e.Message, e);
			}
		}
		#endregion

		#endregion

	}
}
