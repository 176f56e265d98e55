/*
 * Forwards insert, update, delete, save and lookup calls for MMSupplierData records to the rules
 * layer, adding only a uniform exception translation. Every method builds a new MMSupplierRules,
 * holds it as IMMSupplierRules, makes one call and returns that call's result unchanged. No state
 * therefore lives in the facade between calls, and calls may come in any order. Each operation has
 * an overload without a connection index and one taking a nullable otherConnectionStringIndex,
 * which is passed through untouched. Any exception raised while building the rules object or
 * during the call is rethrown as LogonException, with the original message and the original
 * exception as InnerException.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;


namespace BusinessFacade.His.MedicalMaterialFull
{
	/// <summary>
	/// Holds no fields, and every method works only on locals, so nothing carries over from one
	/// call to the next.
	/// </summary>
	public class MMSupplierFacade : BusinessFacadeBase
	{
		#region Insert方法

		/// <summary>
		/// 插入信息。
		/// </summary>
		/// <param name="entity">插入实体。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Insert(MMSupplierData entity)
		{
			try
			{
				// Typing the local as IMMSupplierRules limits the facade to members the interface
				// declares. Swapping in another implementation only means changing this
				// constructor call, which is repeated in each method.
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Insert(entity);
			}
			catch (Exception ex)
			{
				// catch (Exception) also catches failures from the constructor above, so even a
				// rules object that cannot be built surfaces as LogonException. Callers that need
				// the specific cause must read InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 插入信息。
		/// </summary>
		/// <param name="entity">插入实体。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Insert(MMSupplierData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// A null otherConnectionStringIndex is forwarded as null rather than replaced by a
				// default. Choosing the connection in that case is left to the rules layer.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 插入列表信息。
		/// </summary>
		/// <param name="list">插入实体列表。</param>
		public void Insert(EntityList<MMSupplierData> list)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// This list overload returns nothing, so unlike the single-entity Insert there is
				// no status code. A failure reaches the caller only as the wrapped exception.
				rules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 插入列表信息。
		/// </summary>
		/// <param name="list">插入实体列表。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Insert(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Update方法

		/// <summary>
		/// 更新信息。
		/// </summary>
		/// <param name="entity">更新实体。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Update(MMSupplierData entity)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// The int result from the rules layer is returned unchanged, so the success and
				// failure values described above depend entirely on MMSupplierRules.
				return rules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新信息。
		/// </summary>
		/// <param name="entity">更新实体。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Update(MMSupplierData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新列表信息。
		/// </summary>
		/// <param name="list">更新实体列表。</param>
		public void Update(EntityList<MMSupplierData> list)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Whether the list is updated as one unit or item by item is decided in the rules
				// layer. This method adds no transaction of its own.
				rules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新列表信息。
		/// </summary>
		/// <param name="list">更新实体列表。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Update(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// The index and the list go over in a single call, so every entry in the list
				// reaches the rules layer with the same connection index.
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Delete方法

		/// <summary>
		/// 删除信息。
		/// </summary>
		/// <param name="supplierid">删除实体主键字段。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Delete(string supplierid)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// supplierid is the only key passed, so this overload deletes by key alone without
				// needing a loaded entity. Null or empty values go to the rules layer unchecked.
				return rules.Delete(supplierid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除信息。
		/// </summary>
		/// <param name="supplierid">删除实体主键字段。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Delete(string supplierid, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Delete(supplierid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除信息。
		/// </summary>
		/// <param name="entity">删除实体。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Delete(MMSupplierData entity)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Deletes using an entity rather than a bare key. Which fields of the entity the
				// rules layer reads to find the row is not decided here.
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除信息。
		/// </summary>
		/// <param name="entity">删除实体。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		/// <returns>0成功;<=-1不成功。</returns>
		public int Delete(MMSupplierData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除列表信息。
		/// </summary>
		/// <param name="list">删除实体列表。</param>
		public void Delete(EntityList<MMSupplierData> list)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				rules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除列表信息。
		/// </summary>
		/// <param name="list">删除实体列表。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Delete(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Save方法

		/// <summary>
		/// 保存信息。
		/// </summary>
		/// <param name="entity">保存实体。</param>
		public void Save(MMSupplierData entity)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Save returns no status code, so success is signalled only by the call completing
				// without a LogonException.
				rules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存信息。
		/// </summary>
		/// <param name="entity">保存实体。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Save(MMSupplierData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// The facade makes a single Save call and does not itself branch on the entity's
				// contents.
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存列表信息。
		/// </summary>
		/// <param name="list">保存实体列表。</param>
		public void Save(EntityList<MMSupplierData> list)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// The facade neither copies the list nor checks it for null, emptiness or
				// duplicate entries before the rules layer sees it.
				rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存列表信息。
		/// </summary>
		/// <param name="list">保存实体列表。</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public void Save(EntityList<MMSupplierData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region GetAll方法

		/// <summary>
		///  查询全部记录（列表）
		/// </summary>
		public EntityList<MMSupplierData> GetAll()
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Returns the EntityList built by the rules layer as is, so an empty result or a
				// null is passed back without change.
				return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  查询全部记录（列表）
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  查询全部记录（列表）
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">自定义排序</param>
		public EntityList<MMSupplierData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// isOrderBy and context are forwarded together. The facade does not check that
				// context is set when isOrderBy is true, or that it is ignored when isOrderBy is
				// false.
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  查询全部记录（列表）
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">自定义排序</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// All three arguments reach the rules layer in one call, in the order given.
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按排序和自定义sql脚本查询全部记录（列表）
		/// </summary>
		public EntityList<MMSupplierData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// orderBy and sqlText are plain strings passed through without inspection, so the
				// text reaching the rules layer is exactly what the caller supplied.
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按排序和自定义sql脚本查询全部记录（列表）
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get方法


		/// <summary>
		///  根据当前条件查询全部记录（列表）
		/// </summary>
		/// <param name="whereClause">条件(where字符串，不包容where关键字)</param>
		public EntityList<MMSupplierData> Get(string whereClause)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// The facade neither adds nor strips the WHERE keyword, so a clause that already
				// starts with it reaches the rules layer as written.
				return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  根据当前条件查询全部记录（列表）
		/// </summary>
		/// <param name="whereClause">条件(where字符串，不包容where关键字)</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Forwards the filter the same way as Get(string), with the connection index added
				// as the last argument.
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  根据当前条件查询全部记录（列表）
		/// </summary>
		/// <param name="whereClause">条件(where字符串，不包容where关键字)</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">自定义排序字符串</param>
		public EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Uses the same filter as Get(string) and adds ordering controls. All three
				// arguments pass through untouched.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  根据当前条件查询全部记录（列表）
		/// </summary>
		/// <param name="whereClause">条件(where字符串，不包容where关键字)</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">自定义排序字符串</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按条件、排序和自定义sql脚本查询记录（列表）
		/// </summary>
		public EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Three string parameters of the same type follow each other, so swapping
				// whereClause, orderBy or sqlText at a call site still compiles. Keep the order
				// whereClause, orderBy, sqlText.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按条件、排序和自定义sql脚本查询记录（列表）
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region GetByPrimarkey方法

		/// <summary>
		///  按主键查询记录（实体）
		/// </summary>
		public MMSupplierData GetByPrimaryKey(string supplierid)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Returns the single MMSupplierData from the rules layer. What comes back when no
				// row has that key is decided there, not here.
				return rules.GetByPrimaryKey(supplierid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  按主键查询记录（实体）
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public MMSupplierData GetByPrimaryKey(string supplierid, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Looks up by key with a connection index. The key is not trimmed or validated
				// before being passed on.
				return rules.GetByPrimaryKey(supplierid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  按主键查询记录（实体）
		/// </summary>
		/// <param name="sqlText">自定义sql脚本，参数需要按照主键顺序进行定义，并永参数化sql方式</param>
		public MMSupplierData GetByPrimaryKey(string supplierid, string sqlText)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Both parameters are strings, so the key must come first and sqlText second.
				// Reversing them still compiles.
				return rules.GetByPrimaryKey(supplierid, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  按主键查询记录（实体）
		/// </summary>
		/// <param name="sqlText">自定义sql脚本，参数需要按照主键顺序进行定义，并永参数化sql方式</param>
		/// <param name="otherConnectionStringIndex">数据库连接串索引。</param>
		public MMSupplierData GetByPrimaryKey(string supplierid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMMSupplierRules rules = new MMSupplierRules();

				// Combines custom sqlText with an explicit connection index. As elsewhere, a null
				// index is forwarded rather than given a default.
				return rules.GetByPrimaryKey(supplierid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				// Any failure, including one caused by the custom sqlText, comes back as
				// LogonException with the original exception inside.
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion
	}
}
