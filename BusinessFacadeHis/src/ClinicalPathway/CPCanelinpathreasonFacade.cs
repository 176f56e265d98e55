/*
 * Gives callers create, update, delete, save and query access to CPCanelinpathreasonData records
 * by passing each call to a new CPCanelinpathreasonRules object. Most operations come in pairs.
 * One form uses the default path, and the other adds a nullable otherConnectionStringIndex that is
 * forwarded as given. Single-entity writes and key deletes return the rules layer's integer
 * result. List writes return nothing. Queries return an EntityList, one entity or, for the report,
 * a DataSet. Every method catches any exception and rethrows it as a Sylatro LogonException
 * carrying the original message and exception, and no state is kept between calls.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// The class declares no fields. Each method builds its own rules object, so nothing is shared
    /// between calls.
    /// </summary>
    public class CPCanelinpathreasonFacade : BusinessFacadeBase
    {
/// <summary>
/// The integer from the rules layer is returned unchanged. The facade does not read or check it.
/// </summary>
public int Insert(CPCanelinpathreasonData entity)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Insert(entity);
    }
    catch (Exception ex)
    {
	// Rethrowing means callers see one exception type from this facade. The original exception is
	// passed as the second argument so its details travel with it.
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// Because otherConnectionStringIndex is int?, a caller may pass null. The facade forwards null or
/// a number as-is and leaves the choice of connection to the rules layer.
/// </summary>
public int Insert(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Insert(entity, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// The list overload returns void, so a caller learns of failure only from the thrown
/// LogonException, not from a count.
/// </summary>
public void Insert(EntityList<CPCanelinpathreasonData> list)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Insert(list);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This is the same list insert as above, with the connection index forwarded unchanged.
/// </summary>
public void Insert(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Insert(list, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}


/// <summary>
/// The entity goes to the rules layer unchanged, and its integer result is returned directly.
/// </summary>
public int Update(CPCanelinpathreasonData entity)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Update(entity);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This overload adds the nullable connection index to the single-entity update.
/// </summary>
public int Update(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Update(entity, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This is a list update with no return value, so errors surface only as a LogonException.
/// </summary>
public void Update(EntityList<CPCanelinpathreasonData> list)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Update(list);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This list update also forwards the connection index, which may be null.
/// </summary>
public void Update(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Update(list, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}



/// <summary>
/// This deletes by key string. Calling Delete(null) does not compile, because the string and entity
/// overloads both accept null and neither is more specific.
/// </summary>
public int Delete(String reasonid)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Delete(reasonid);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This is the key-based delete with an explicit connection index. The key is forwarded without any
/// check.
/// </summary>
public int Delete(String reasonid, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Delete(reasonid, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This is the entity-based delete. A variable typed CPCanelinpathreasonData selects this overload
/// even when it holds null.
/// </summary>
public int Delete(CPCanelinpathreasonData entity)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Delete(entity);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This entity delete also forwards the nullable connection index.
/// </summary>
public int Delete(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Delete(entity, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This list delete returns nothing, unlike the single-item deletes, which return the rules layer's
/// integer.
/// </summary>
public void Delete(EntityList<CPCanelinpathreasonData> list)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Delete(list);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This list delete adds the connection index, passed through as given.
/// </summary>
public void Delete(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Delete(list, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}


        
/// <summary>
/// Save returns void for a single entity too, so unlike Insert and Update there is no integer
/// result to inspect.
/// </summary>
public void Save(CPCanelinpathreasonData entity)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Save(entity);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This is the single-entity save with the connection index forwarded unchanged.
/// </summary>
public void Save(CPCanelinpathreasonData entity, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Save(entity, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}


/// <summary>
/// This saves a whole list in one rules call. Success is shown only by the absence of an exception.
/// </summary>
public void Save(EntityList<CPCanelinpathreasonData> list)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Save(list);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This list save also takes the nullable connection index.
/// </summary>
public void Save(EntityList<CPCanelinpathreasonData> list, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	theCPCanelinpathreasonRules.Save(list, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}




/// <summary>
/// This returns the rules layer's EntityList unchanged, with no filtering or copying here.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll()
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll();
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// GetAll(null) resolves here, since this is the only one-argument GetAll. The null is forwarded to
/// the rules layer.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll(int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll(otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// Overload choice depends on the first argument's type. GetAll(true, "x") lands here, while
/// GetAll("x", "y") goes to the string-first version below.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll(bool isOrderBy, string context)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll(isOrderBy, context);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// This is the bool-first query with a connection index appended.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}
        
/// <summary>
/// A null first argument, as in GetAll(null, "y"), resolves here, because null cannot convert to
/// bool. Both strings are forwarded unchanged.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll(string orderBy, String sqlText)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll(orderBy, sqlText);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This is the string-first query with the nullable connection index.
/// </summary>
public EntityList<CPCanelinpathreasonData> GetAll(string orderBy, String sqlText, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}



/// <summary>
/// The where clause text is passed unchanged to the rules layer. This facade does not inspect or
/// alter it.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This overload adds the connection index to the filtered query.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This is a filtered query. The second argument's type separates it from the three-string
/// overload: Get("a", true, "c") comes here.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause, bool isOrderBy, string context)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause, isOrderBy, context);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This overload adds the connection index to the bool-ordered filtered query.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// Get("a", null, "c") resolves here, since null cannot convert to bool.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause, String orderBy, String sqlText)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause, orderBy, sqlText);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This is the three-string filtered query with the connection index forwarded as given.
/// </summary>
public EntityList<CPCanelinpathreasonData> Get(string whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}


/// <summary>
/// This returns a single entity exactly as the rules layer produces it. Any result for a missing
/// key is whatever that layer returns.
/// </summary>
public CPCanelinpathreasonData GetByPrimaryKey(String reasonid)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetByPrimaryKey(reasonid);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// GetByPrimaryKey(id, null) does not compile, because this int? overload and the string overload
/// below both accept null and neither is more specific.
/// </summary>
public CPCanelinpathreasonData GetByPrimaryKey(String reasonid, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetByPrimaryKey(reasonid, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// The second argument's compile-time type decides the overload. A string variable, even one
/// holding null, selects this version.
/// </summary>
public CPCanelinpathreasonData GetByPrimaryKey(String reasonid, string sqlText)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetByPrimaryKey(reasonid, sqlText);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// This combines the sqlText form with the nullable connection index, all forwarded unchanged.
/// </summary>
public CPCanelinpathreasonData GetByPrimaryKey(String reasonid, string sqlText, int? otherConnectionStringIndex)
{
    try
    {
        CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

	return theCPCanelinpathreasonRules.GetByPrimaryKey(reasonid, sqlText, otherConnectionStringIndex);
    }
    catch (Exception ex)
    {
	throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
    }
}

/// <summary>
/// The nullable start and end times, the icdcode and the officeid are forwarded unchanged, so this
/// facade does not check a missing bound or a start after the end.
/// </summary>
public System.Data.DataSet GetReportData(DateTime? startTime, DateTime? endTime, string icdcode, string officeid)
        {
            try
            {
                CPCanelinpathreasonRules theCPCanelinpathreasonRules = new CPCanelinpathreasonRules();

                return theCPCanelinpathreasonRules.GetReportData(startTime, endTime, icdcode, officeid);
            }
            catch (Exception ex)
            {
                // This catch follows the same pattern as every other method, giving report callers
                // a LogonException that keeps the original as its inner cause.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
