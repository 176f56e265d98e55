/*
 * Provides create, update, delete, save and query operations for CPPatientsvariationData records.
 * Each call is forwarded to a new CPPatientsvariationRules object, reached through the
 * ICPPatientsvariationRules interface. Every public method has the same shape: it builds a rules
 * object, passes its arguments through unchanged, and returns whatever the rules layer returns.
 * The facade keeps no state between calls, so methods can be called in any order and each call
 * uses its own rules instance. Any exception raised while a call runs is rethrown as
 * Sylatro.ExceptionManagement.LogonException, with the original message and the original exception
 * kept as the inner exception.
 */
using System;
using EntityData.His;
using EntityData.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using SystemFramework.NewCommon;
namespace BusinessFacade.His.ClinicalPathway
{
	/// <summary>
	/// The class declares no fields. Every operation comes as a pair: a plain form and a form
	/// taking a nullable otherConnectionStringIndex. The index is handed to the rules layer as is,
	/// and what a null or a given index selects is decided there, not here.
	/// </summary>
	public class CPPatientsvariationFacade : BusinessFacadeBase 
	{
		#region Insert

		/// <summary>
		/// 新增一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <returns>返回受影响记录行数</returns>
		public int Insert(CPPatientsvariationData entity)
		{
			try
			{
				// The local is typed as the interface, so only members declared on
				// ICPPatientsvariationRules can be reached. Because each call creates a new
				// instance, two calls never share a rules object.
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The returned count is whatever the rules layer reports. The facade neither
				// checks nor changes it, so zero or any other value reaches the caller as is.
				return rule.Insert(entity);
			}
			catch (Exception ex)
			{
				// Every exception type is caught here and replaced by a LogonException, including
				// errors about arguments or the database. ex.Message becomes the new message and
				// ex becomes the inner exception, so a caller that needs the original type must
				// read InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 新增一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>返回受影响记录行数</returns>
		public int Insert(CPPatientsvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// This works like the single-argument Insert, except that the connection index
				// travels with the entity. Passing null here hands null to the rules layer; it
				// does not fall back to the overload above.
				return rule.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				// The wrapping is the same as elsewhere, so a failure on another connection looks
				// to callers like any other failure: a LogonException whose inner exception holds
				// the details.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量新增实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		public void Insert(EntityList<CPPatientsvariationData> list)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Nothing is returned, so a caller learns of success only because no exception was
				// thrown. How many rows were written is left to the rules layer.
				rule.Insert(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量新增实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		public void Insert(EntityList<CPPatientsvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The list and the index are forwarded together. An empty or null list reaches the
				// rules layer untouched, because the facade makes no check of its own.
				rule.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Update

		/// <summary>
		/// 更新一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <returns>返回受影响记录行数</returns>
		public int Update(CPPatientsvariationData entity)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The affected-row count comes from the rules layer. A count of zero is passed
				// back, not turned into an error, so callers that need a matching row must test
				// the result themselves.
				return rule.Update(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>返回受影响记录行数</returns>
		public int Update(CPPatientsvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Same as the overload above, plus the connection index. Both the entity and the
				// index are forwarded without any check.
				return rule.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量更新实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		public void Update(EntityList<CPPatientsvariationData> list)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Batch update works like batch insert: there is no return value, so only an
				// exception signals failure.
				rule.Update(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量更新实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		public void Update(EntityList<CPPatientsvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				rule.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Delete
		/// <summary>
		/// 删除数据记录
		/// </summary>
		/// <param name="patientsvariationid">patientsvariationid</param>
		/// <returns>返回受影响记录行数</returns>
		public int Delete(string patientsvariationid)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The key string is passed to the rules layer as given, with no trimming and no
				// empty or null check. A bare null argument matches both this overload and the
				// entity overload of Delete, so it must be cast to choose one.
				return rule.Delete(patientsvariationid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除数据记录
		/// </summary>
		/// <param name="patientsvariationid">patientsvariationid</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>返回受影响记录行数</returns>
		public int Delete(string patientsvariationid, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Key-based delete on a chosen connection. The returned count passes through
				// unchanged, as it does in the other Delete overloads.
				return rule.Delete(patientsvariationid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <returns>返回受影响记录行数</returns>
		public int Delete(CPPatientsvariationData entity)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Which properties of the entity identify the row to delete is decided by the
				// rules layer, not by the facade.
				return rule.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>返回受影响记录行数</returns>
		public int Delete(CPPatientsvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				return rule.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量删除实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		public void Delete(EntityList<CPPatientsvariationData> list)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Batch delete has no return value. A failure on any item comes back as the single
				// wrapped exception thrown by the rules call.
				rule.Delete(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量删除实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		public void Delete(EntityList<CPPatientsvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				rule.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// 保存一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		public void Save(CPPatientsvariationData entity)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Unlike Insert and Update, Save returns void, so this path gives the caller no
				// affected-row count.
				rule.Save(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保存一个实体类对象
		/// </summary>
		/// <param name="entity">CPPatientsvariationData对象</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		public void Save(CPPatientsvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				rule.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量保存实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		public void Save(EntityList<CPPatientsvariationData> list)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Batch save forwards the list unchanged. As with every other batch method here,
				// only an exception signals failure.
				rule.Save(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 批量保存实体类对象集合
		/// </summary>
		/// <param name="list">CPPatientsvariationData对象集合</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		public void Save(EntityList<CPPatientsvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				rule.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get

		/// <summary>
		/// 根据缺省条件，获取表中所有数据
		/// </summary>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll()
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The rules layer's list object is returned directly and the facade makes no copy.
				// The caller gets exactly what the rules layer produced, including null if that is
				// what it returns.
				return rule.GetAll();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据缺省条件，获取表中所有数据
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Same query as the parameterless GetAll, with the connection index passed
				// through.
				return rule.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据缺省条件，获取表中所有数据
		/// </summary>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">用于排序的字段名(如：柜组代码的排序字段ShelfClassId)</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// isOrderBy and context are forwarded as a pair. The facade does not check that
				// context names a field, or that it is set when isOrderBy is true.
				return rule.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据缺省条件，获取表中所有数据
		/// </summary>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">用于排序的字段名(如：柜组代码的排序字段ShelfClassId)</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据语句排序，获取表中所有数据
		/// </summary>
		/// <param name="orderBy">排序字符串(如：order by 柜组代码排序字段)</param>
		/// <param name="sqlText">表名字符串</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// orderBy and sqlText go to the rules layer as raw strings. The facade adds
				// nothing to them and validates nothing between the caller and the rules call.
				return rule.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据语句排序，获取表中所有数据
		/// </summary>
		/// <param name="orderBy">排序字符串(如：order by 柜组代码排序字段)</param>
		/// <param name="sqlText">表名字符串</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据条件获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// whereClause is passed on word for word. An empty or null clause gets no special
				// handling here, so its meaning depends entirely on the rules layer.
				return rule.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				return rule.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">用于排序的字段名(如：柜组代码的排序字段ShelfClassId)</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The argument order matches the rules method exactly. whereClause and context are
				// both strings, so swapping them would still compile but would change what is
				// queried.
				return rule.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">用于排序的字段名(如：柜组代码的排序字段ShelfClassId)</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件语句排序获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="orderBy">排序字符串(如：order by 柜组代码排序字段)</param>
		/// <param name="sqlText">表名字符串</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// The three string parameters (whereClause, orderBy, sqlText) share one type, so
				// the compiler cannot catch a mixed-up order. Their sequence here must stay in
				// line with the rules method's signature.
				return rule.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件语句排序获取若干实体类对象集合
		/// </summary>
		/// <param name="whereClause">where条件</param>
		/// <param name="orderBy">排序字符串(如：order by 柜组代码排序字段)</param>
		/// <param name="sqlText">表名字符串</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData对象集合</returns>
		public EntityList<CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Same forwarding as the overload above, with the connection index added as the
				// fourth argument.
				return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键字段获取数据记录
		/// </summary>
		/// <returns>CPPatientsvariationData实体类</returns>
		public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Looks up one record by key through the rules layer. Whether a missing key gives
				// null or an exception is decided there; either outcome passes through, an
				// exception as a LogonException.
				return rule.GetByPrimaryKey(patientsvariationid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键字段获取数据记录
		/// </summary>
		/// <param name="patientsvariationid">patientsvariationid</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData实体类</returns>
		public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// A bare null second argument matches both this overload (int?) and the sqlText
				// overload (string), so the call is ambiguous unless the null is cast.
				return rule.GetByPrimaryKey(patientsvariationid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键字段获取数据记录
		/// </summary>
		/// <param name="patientsvariationid">patientsvariationid</param>
		/// <param name="sqlText">表名字符串</param>
		/// <returns>CPPatientsvariationData实体类</returns>
		public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// Here the second string is sqlText, not a connection index. For example,
				// GetByPrimaryKey(id, "x") binds to this overload, while GetByPrimaryKey(id, 1)
				// binds to the one above.
				return rule.GetByPrimaryKey(patientsvariationid, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键字段获取数据记录
		/// </summary>
		/// <param name="patientsvariationid">patientsvariationid</param>
		/// <param name="sqlText">表名字符串</param>
		/// <param name="otherConnectionStringIndex">其他数据库连接位置</param>
		/// <returns>CPPatientsvariationData实体类</returns>
		public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPPatientsvariationRules rule = new CPPatientsvariationRules();
				// This is the fullest lookup form: key, sqlText and connection index are all
				// forwarded in the rules method's order. A failure is wrapped like every other
				// call in this class.
				return rule.GetByPrimaryKey(patientsvariationid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
