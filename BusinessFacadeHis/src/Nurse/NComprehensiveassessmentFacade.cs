/*
 * Exposes insert, update, delete, save and query operations on NComprehensiveassessmentData
 * records by forwarding each call to a new NComprehensiveassessmentRules instance. Nothing is kept
 * between calls, because every method builds its own rules object, so the methods can be called in
 * any order and from any instance. Most operations come in pairs, where the second overload adds a
 * nullable otherConnectionStringIndex and hands it through unchanged. Failures from the typed
 * operations are rethrown as LogonException, the DataSet lookups rethrow a plain Exception, and
 * FindNurse and FindNurseMX let exceptions pass untouched.
 */
using System;
using System.Data;

using EntityData.His.Nurse;
using SystemFramework.NewCommon;
using BusinessFacade.His ;

using ExceptionManagement=Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Nurse
{
/// <summary>
/// Holds no fields of its own, so one instance can be reused for any number of calls; all work,
/// including connection choice, is decided inside the rules layer.
/// </summary>
public class NComprehensiveassessmentFacade: BusinessFacadeBase
{
		
	/// <summary>
	/// Creates the rules object through the interface type and returns its int result unchanged;
	/// the facade adds no checks on the entity, so a null or incomplete entity reaches the rules
	/// layer as given.
	/// </summary>
	public int Insert(NComprehensiveassessmentData entity)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Insert(entity);
		}
		catch(Exception ex)
		{
			// Whatever type the rules layer threw, the caller sees a LogonException carrying the
			// same message, with the original kept as InnerException so its type and stack trace
			// can still be read.
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
		
    /// <summary>
    /// Same as the single-entity Insert, but the nullable index is forwarded exactly as received,
    /// null included; what a given index or null selects is decided by the rules layer, not here.
    /// </summary>
    public int Insert(NComprehensiveassessmentData entity,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Insert(entity,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
		
	/// <summary>
	/// Inserts every entity in the list through one rules call and returns nothing, so a caller
	/// learns of failure only through the wrapped exception.
	/// </summary>
	public void Insert(EntityList<NComprehensiveassessmentData> list)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Insert(list);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
    
		
    /// <summary>
    /// List insert with the connection index forwarded unchanged; an empty or null list is passed
    /// on as is, and its handling is left to the rules layer.
    /// </summary>
    public void Insert(EntityList<NComprehensiveassessmentData> list,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Insert(list,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
	
	
	/// <summary>
	/// Returns the rules layer's int result for the update without reading or changing it.
	/// </summary>
	public int Update(NComprehensiveassessmentData entity)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Update(entity);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
	
    /// <summary>
    /// Update of one entity on the connection chosen by the forwarded nullable index.
    /// </summary>
    public int Update(NComprehensiveassessmentData entity,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Update(entity,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
	
		
	/// <summary>
	/// Updates all entities in the list through a single rules call; no per-item result comes back
	/// to the caller.
	/// </summary>
	public void Update(EntityList<NComprehensiveassessmentData> list)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Update(list);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
    
		
    /// <summary>
    /// List update that also forwards the connection index, following the same wrapping rule as the
    /// other list operations.
    /// </summary>
    public void Update(EntityList<NComprehensiveassessmentData> list,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Update(list,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
	
	
	/// <summary>
	/// Deletes by the string key alone; the key is not trimmed or checked here, so an empty or null
	/// id goes straight to the rules layer.
	/// </summary>
	public int Delete(string comprehensiveassessmentid)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Delete(comprehensiveassessmentid);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
    /// <summary>
    /// Key-based delete on the connection picked by the forwarded index, returning the rules
    /// layer's int unchanged.
    /// </summary>
    public int Delete(string comprehensiveassessmentid,int? otherConnectionStringIndex)
   	{
   		try
   		{
   			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
   			return rules.Delete(comprehensiveassessmentid,otherConnectionStringIndex);
   		}
   		catch(Exception ex)
   		{
   			throw new ExceptionManagement.LogonException(ex.Message,ex);
   		}
   	}
	
	/// <summary>
	/// Deletes using a whole entity instead of a key; which fields of the entity identify the row
	/// is decided by the rules layer.
	/// </summary>
	public int Delete(NComprehensiveassessmentData entity)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Delete(entity);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
    /// <summary>
    /// Entity-based delete with the connection index passed through.
    /// </summary>
    public int Delete(NComprehensiveassessmentData entity,int? otherConnectionStringIndex)
   	{
   		try
   		{
   			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
   			return rules.Delete(entity,otherConnectionStringIndex);
   		}
   		catch(Exception ex)
   		{
   			throw new ExceptionManagement.LogonException(ex.Message,ex);
   		}
   	}
	
		
	/// <summary>
	/// Deletes every entity in the list in one rules call and returns nothing.
	/// </summary>
	public void Delete(EntityList<NComprehensiveassessmentData> list)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Delete(list);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
    
		
    /// <summary>
    /// List delete with the connection index forwarded, wrapped in LogonException like the other
    /// write operations.
    /// </summary>
    public void Delete(EntityList<NComprehensiveassessmentData> list,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			rules.Delete(list,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
            throw new ExceptionManagement.LogonException(ex.Message, ex);
		}
	}
	
	
    /// <summary>
    /// Save returns nothing, unlike Insert and Update, so a caller cannot tell from the return
    /// value what the rules layer did with the entity.
    /// </summary>
    public void Save(NComprehensiveassessmentData entity)
    {
        try
        {
            IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            rules.Save(entity);
        }
        catch (Exception ex)
        {
            throw new ExceptionManagement.LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Save of one entity on the connection chosen by the forwarded index.
    /// </summary>
    public void Save(NComprehensiveassessmentData entity,int? otherConnectionStringIndex)
    {
        try
        {
            IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            rules.Save(entity,otherConnectionStringIndex);
        }
        catch (Exception ex)
        {
            throw new ExceptionManagement.LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Saves all entities in the list through one rules call.
    /// </summary>
    public void Save(EntityList<NComprehensiveassessmentData> list)
    {
        try
        {
            IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            rules.Save(list);
        }
        catch (Exception ex)
        {
            throw new ExceptionManagement.LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// List save with the connection index passed through unchanged.
    /// </summary>
    public void Save(EntityList<NComprehensiveassessmentData> list,int? otherConnectionStringIndex)
    {
        try
        {
            IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            rules.Save(list,otherConnectionStringIndex);
        }
        catch (Exception ex)
        {
            throw new ExceptionManagement.LogonException(ex.Message, ex);
        }
    }
    /// <summary>
    /// This lookup and the next four reach their rules methods through the concrete class type
    /// rather than the interface, and they take no connection index, so they always use whatever
    /// connection the rules layer uses by default.
    /// </summary>
    public DataSet GetDataFill(string codeno)
    {
        try
        {
            BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            return rules.GetDataFill(codeno);
        }
        catch (System.Exception ex)
        {
            // Unlike the write operations, failures here are rethrown as a plain Exception with
            // the original as InnerException, so callers that catch LogonException will not catch
            // errors from these DataSet lookups.
            throw new System.Exception(ex.Message, ex);
        }
    }
    public DataSet GetID(string codeno)
    {
        try
        {
            BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            return rules.GetID(codeno);
        }
        catch (System.Exception ex)
        {
            throw new System.Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// Passes the user id string through unchanged and returns the rules layer's DataSet without
    /// reading it.
    /// </summary>
    public DataSet GetUserID(string userid)
    {
        try
        {
            BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            return rules.GetUserID(userid);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }
    /// <summary>
    /// Takes an identifier named SysID and returns the DataSet from the rules layer unchanged.
    /// </summary>
    public DataSet GetFill(string SysID)
    {
        try
        {
            BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            return rules.GetFill(SysID);
        }
        catch (System.Exception ex)
        {
            throw new System.Exception(ex.Message, ex);
        }
    }
    
    /// <summary>
    /// Takes no filter; whatever rows the rules layer selects come back as one DataSet.
    /// </summary>
    public DataSet GetData()
    {
        try
        {
            BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
            return rules.GetData();
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }
    /// <summary>
    /// Has no try/catch, so any exception from the rules layer reaches the caller with its own type
    /// instead of being rewrapped; officeid is typed object and forwarded without conversion.
    /// </summary>
    public DataSet FindNurse(object officeid)
    {
        BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
        return rules.FindNurse(officeid);
    }

    /// <summary>
    /// Also unwrapped, like FindNurse, but filters by an office name string instead of an id.
    /// </summary>
    public DataSet FindNurseMX(string officename)
   {
       BusinessRules.His.Nurse.NComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
       return rules.FindNurseMX(officename);
   }

	/// <summary>
	/// Returns the rules layer's full entity list typed as EntityList, with failures wrapped as
	/// LogonException.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> GetAll()
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll();
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Full list read on the connection chosen by the forwarded index.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> GetAll(int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll(otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Forwards the ordering flag and context string unchanged; what the context string means for
	/// ordering is defined in the rules layer.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy,string context)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll(isOrderBy,context);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	public EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Passes an order-by string and a SQL text to the rules layer as given; the facade neither
	/// inspects nor combines them.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> GetAll(string orderBy,string sqlText)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll(orderBy,sqlText);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	public EntityList<NComprehensiveassessmentData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// The where clause string is forwarded verbatim with no checks in this method, so its contents
	/// are interpreted entirely by the rules layer.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> Get(string whereClause)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Filtered read on the connection picked by the forwarded nullable index.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> Get(string whereClause,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Combines the where clause with the ordering flag and context, all forwarded unchanged.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> Get(string whereClause,bool isOrderBy,string context)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause,isOrderBy,context);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	public EntityList<NComprehensiveassessmentData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Most general filtered read, forwarding where clause, order-by and SQL text together to the
	/// rules layer.
	/// </summary>
	public EntityList<NComprehensiveassessmentData> Get(string whereClause,string orderBy,string sqlText)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause,orderBy,sqlText);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	public EntityList<NComprehensiveassessmentData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Looks up one record by its string key; what comes back when no row matches is whatever the
	/// rules layer returns, since the facade does not check the result.
	/// </summary>
	public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetByPrimaryKey(comprehensiveassessmentid);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Key lookup with the connection index forwarded unchanged.
	/// </summary>
	public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetByPrimaryKey(comprehensiveassessmentid,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}
    
	/// <summary>
	/// Key lookup that also forwards a SQL text string for the rules layer to use.
	/// </summary>
	public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid,string sqlText)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetByPrimaryKey(comprehensiveassessmentid,sqlText);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
	}

	/// <summary>
	/// Key lookup with both SQL text and connection index forwarded, wrapped in LogonException on
	/// failure like the other typed reads.
	/// </summary>
	public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid,string sqlText,int? otherConnectionStringIndex)
	{
		try
		{
			IBusinessRules.His.Nurse.INComprehensiveassessmentRules rules = new BusinessRules.His.Nurse.NComprehensiveassessmentRules();
			return rules.GetByPrimaryKey(comprehensiveassessmentid,sqlText,otherConnectionStringIndex);
		}
		catch(Exception ex)
		{
			throw new ExceptionManagement.LogonException(ex.Message,ex);
		}
    }
}
}
