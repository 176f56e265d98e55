/*
 * Exposes insert, update, delete, save and query operations for EMRQualitygradingstencilData
 * entities by handing each call to a new EMRQualitygradingstencilRules object used through the
 * IEMRQualitygradingstencilRules interface. Every public method takes the same path: it constructs
 * the rules object, passes its arguments through unchanged, and returns the result if there is
 * one. Any exception raised on that path is caught and rethrown as a LogonException that carries
 * the original message, with the original exception as its inner exception. The facade keeps no
 * state between calls, so its methods need no particular calling order. Each overload has a twin
 * that also takes an int? otherConnectionStringIndex and forwards it as given.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;
using Sylatro.ExceptionManagement;
using SystemFramework;
using BusinessFacade;
namespace BusinessFacade.His.ErpPad 
{
	/// <summary>
	/// Declares no fields, so no instance state is shared between calls. Concurrent callers each
	/// get their own rules object.
	/// </summary>
	public class EMRQualitygradingstencilFacade : BusinessFacadeBase
	{
/// <summary> 
/// 新增一行
/// </summary> 
public int Insert(EMRQualitygradingstencilData entity)
{
	// The try block covers both the constructor and the forwarded call. A failure while building
	// the rules object is therefore wrapped the same way as a failure inside the operation.
	try
	{
		// A new rules instance is created on every call and is never cached. Holding it as the
		// interface type keeps the rest of the method tied only to the
		// IEMRQualitygradingstencilRules contract.
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The row count returned by the rules layer is passed back untouched. This facade neither
		// checks it nor changes it.
		return rules.Insert(entity);
	}
	catch(Exception ex)
	{
		// Every exception type is caught here, including a LogonException thrown by the rules
		// layer, which ends up wrapped a second time. The original exception stays reachable
		// through InnerException, so its type and stack trace are not lost.
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 新增一行
/// </summary> 
public int Insert(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The nullable index is forwarded exactly as received, including null. Which connection a
		// given value, or null, selects is decided inside the rules layer, not here.
		return rules.Insert(entity, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 新增一组数据
/// </summary> 
public void Insert(EntityList<EMRQualitygradingstencilData> list)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The list overloads return void, so callers get no per-item count. A failure shows up
		// only as the wrapped LogonException.
		rules.Insert(list);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 新增一组数据
/// </summary> 
public void Insert(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The list and the connection index are forwarded in the same argument order the rules
		// method expects.
		rules.Insert(list, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 更新一行
/// </summary> 
public int Update(EMRQualitygradingstencilData entity)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Returns the rules layer's int result unchanged. Any meaning for zero, such as no
		// matching row, comes from that layer.
		return rules.Update(entity);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 更新一行
/// </summary> 
public int Update(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Update(entity, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 更新一组数据
/// </summary> 
public void Update(EntityList<EMRQualitygradingstencilData> list)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The whole list goes to the rules layer in a single call. Any per-item looping or
		// grouping happens there.
		rules.Update(list);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 更新一组数据
/// </summary> 
public void Update(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		rules.Update(list, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一行（通过主键）
/// </summary> 
public int Delete(string stencilid)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The key string is forwarded without any check here. Handling of a null, empty or unknown
		// stencilid is left entirely to the rules layer.
		return rules.Delete(stencilid);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一行（通过主键）
/// </summary> 
public int Delete(string stencilid, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Delete(stencilid, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一行（通过所给实体对象）
/// </summary> 
public int Delete(EMRQualitygradingstencilData entity)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Deletes by entity rather than by key. The rules layer decides which of the entity's
		// values identify the row.
		return rules.Delete(entity);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一行（通过所给实体对象）
/// </summary> 
public int Delete(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Delete(entity, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一组数据
/// </summary> 
public void Delete(EntityList<EMRQualitygradingstencilData> list)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Empty or null lists reach the rules layer unchanged, because this method performs no
		// validation of its own.
		rules.Delete(list);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 删除一组数据
/// </summary> 
public void Delete(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		rules.Delete(list, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 保存单个实体的变化（新增、修改、删除）
/// </summary> 
public void Save(EMRQualitygradingstencilData entity)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The choice among insert, update and delete for this entity is made in the rules layer.
		// The facade only relays the call and wraps any error.
		rules.Save(entity);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 保存单个实体的变化（新增、修改、删除）
/// </summary> 
public void Save(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		rules.Save(entity, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 保存一组实体的变化，即新增数据列表、修改数据列表、删除数据列表
/// </summary> 
public void Save(EntityList<EMRQualitygradingstencilData> list)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Saving a list forwards it in one call. Any ordering of the inserts, updates and deletes
		// it contains is determined by the rules layer.
		rules.Save(list);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 保存一组实体的变化，即新增数据列表、修改数据列表、删除数据列表
/// </summary> 
public void Save(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		rules.Save(list, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll()
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Returns whatever list object the rules layer builds. No filtering or sorting is applied
		// here.
		return rules.GetAll();
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll(int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetAll(otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The isOrderBy flag and the context string are passed through in this order. How they
		// shape the query is defined by the matching rules overload.
		return rules.GetAll(isOrderBy, context);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The orderBy and sqlText strings are forwarded verbatim. This facade never parses, trims
		// or checks them.
		return rules.GetAll(orderBy, sqlText);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 取得整个表的数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The whereClause text goes to the rules layer without any change or check here.
		return rules.Get(whereClause);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Get(whereClause, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// This overload combines the where clause with the isOrderBy and context arguments. All
		// three are forwarded in the same order they were received.
		return rules.Get(whereClause, isOrderBy, context);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The whereClause, orderBy and sqlText strings are all relayed unchanged to the
		// three-string rules overload.
		return rules.Get(whereClause, orderBy, sqlText);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到某表的某些数据（立即取数据）
/// </summary> 
public EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到一行数据实体（立即取数据）
/// </summary> 
public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Returns the single entity produced by the rules layer for this key. What comes back when
		// no row matches is decided there.
		return rules.GetByPrimaryKey(stencilid);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到一行数据实体（立即取数据）
/// </summary> 
public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetByPrimaryKey(stencilid, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到一行数据实体（立即取数据）
/// </summary> 
public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The two-string overload is resolved by parameter types. The second argument goes to the
		// rules method that takes an sqlText string.
		return rules.GetByPrimaryKey(stencilid, sqlText);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到一行数据实体（立即取数据）
/// </summary> 
public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetByPrimaryKey(stencilid, sqlText, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到主键的最大值
/// </summary> 
public int Max()
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The int result is returned as produced by the rules layer. Its value for an empty table
		// is defined there.
		return rules.Max();
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 得到主键的最大值
/// </summary> 
public int Max(int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.Max(otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 按照项目名称取数据
/// </summary> 
public EMRQualitygradingstencilData GetByProjectName(string projectName)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Returns one entity, not a list. How the rules layer selects a result when several rows
		// share a project name is not visible here.
		return rules.GetByProjectName(projectName);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 按照项目名称取数据
/// </summary> 
public EMRQualitygradingstencilData GetByProjectName(string projectName, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetByProjectName(projectName, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 按照项目名称得到行数
/// </summary> 
public int GetCountByProjectName(string projectName)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The count comes straight from the rules layer. Callers can use it, for example, to see
		// whether a project name already exists before calling Insert.
		return rules.GetCountByProjectName(projectName);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 按照项目名称得到行数
/// </summary> 
public int GetCountByProjectName(string projectName, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		return rules.GetCountByProjectName(projectName, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}
/// <summary> 
/// 获取历次病历分
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetCaseScore(string where)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// The where string is forwarded unchanged to GetCaseScore. The entity list it returns is
		// passed back as is.
		return rules.GetCaseScore(where);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary> 
/// 获取历次病历分
/// </summary> 
public EntityList<EMRQualitygradingstencilData> GetCaseScore(string where, int? otherConnectionStringIndex)
{
	try
	{
		IEMRQualitygradingstencilRules rules = new EMRQualitygradingstencilRules();
		// Same path as the single-argument overload, with the connection index passed along as the
		// last argument.
		return rules.GetCaseScore(where, otherConnectionStringIndex);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}


  	}
}
