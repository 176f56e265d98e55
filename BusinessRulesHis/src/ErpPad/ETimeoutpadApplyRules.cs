/*
 * Business rules for timeout pad application records: they open a database connection, create an
 * ETimeoutpadApplyDAO on it, run the DAO call, and always close the connection. Every write
 * (insert, update, delete, save, single or list) goes through Common, which wraps the DAO calls in
 * one SingleTransaction and rolls back on any exception. Reads and the audit queries open a
 * connection without a transaction. All failures are rethrown as LogonException carrying the
 * original message and inner exception. Each overload without otherConnectionStringIndex forwards
 * null to its indexed twin.
 */
using System;
using System.Data;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using EntityData.His;
using EntityDAO.His;
using EntityDAO.His.Common;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ErpPad
{
public class ETimeoutpadApplyRules : BusinessRulesBase , IETimeoutpadApplyRules
{
    /// <summary>
    /// Shared write wrapper: opens the connection, begins a transaction, hands the connection and a
    /// fresh DAO to func, and commits only if func returns normally. The func result is passed back
    /// unchanged. On any exception the transaction is rolled back and a LogonException is thrown
    /// instead. The finally block closes the connection on both paths, after the commit or
    /// rollback.
    /// </summary>
    private int Common(int? otherConnectionStringIndex, Func<IDataAccess,ETimeoutpadApplyDAO,int> func)
    {
        IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        SingleTransaction tran = new SingleTransaction(data);
        tran.Begin();
        try
        {
            ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
            // Everything func does with dao runs inside this one transaction, so a list operation
            // that fails partway rolls back the entities already written.
            int result=func(data,dao);
            tran.Commit();
            return result;
        }
        catch (Exception exception)
        {
            tran.Rollback();
            throw new LogonException(exception.Message,exception);
        }
        finally
        {
            data.Close();
        }
    }
	/// <summary>
	/// Assigns a key before inserting. The serial lookup uses its own connection from
	/// DataAccessFactory, outside the insert's transaction, and that connection is closed before
	/// the insert starts.
	/// </summary>
	public int Insert(ETimeoutpadApplyData entity)
	{
 		IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
 		data.Open();
        try
        {
            // Only an Appid equal to this exact literal is replaced by a generated serial number
            // for the E_TIMEOUTPAD_APPLY table. Any other value, null included, is inserted as
            // given.
            if (entity.Appid == "新增")
            {
             entity.Appid = MaxSerialNo.GetMaxSerialNo(data, "E_TIMEOUTPAD_APPLY");
            }
        }
        finally
        {
            data.Close();
        }
        // Always forwards a null connection index, so this overload cannot target another
        // connection for the insert itself.
        return this.Insert(entity, null);
    }

	public int Insert(ETimeoutpadApplyData entity,int? otherConnectionStringIndex)
	{
        return Common(otherConnectionStringIndex,(data,dao)=>
        {
    	    int result=dao.Insert(entity);
    	    // AcceptChange runs only after dao.Insert returns without throwing, yet before Common
    	    // commits. A failed commit therefore leaves the entity marked accepted.
    	    entity.AcceptChange();
    	    return result;
        });
    }
    
	public void Insert(EntityList<ETimeoutpadApplyData> list)
	{
        this.Insert(list,null);
    }

	public void Insert(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex)
	{
        // Every entity is inserted in one transaction. The return value is a fixed 1, not a row
        // count, and is discarded by this void method.
        Common(otherConnectionStringIndex,(data,dao)=>
        {
            foreach (ETimeoutpadApplyData entity in list)
            {
		    	dao.Insert(entity);
            }
    	    list.AcceptChange();
    	    return 1;
        });
    }
    
	public int Update(ETimeoutpadApplyData entity)
	{
		return this.Update(entity,null);
	}

	public int Update(ETimeoutpadApplyData entity,int? otherConnectionStringIndex)
	{
        return Common(otherConnectionStringIndex,(data,dao)=>
        {
    	    int result=dao.Update(entity);
    	    entity.AcceptChange();
    	    return result;
        });
    }

	public void Update(EntityList<ETimeoutpadApplyData> list)
	{
        this.Update(list,null);
	}

	public void Update(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex)
	{
        Common(otherConnectionStringIndex,(data,dao)=>
        {
            foreach (ETimeoutpadApplyData entity in list)
            {
    			dao.Update(entity);
            }
    	    list.AcceptChange();
    	    return 1;
        });
    }

	public int Delete(string appid)
	{
		return this.Delete(appid,null);
	}

	public int Delete(string appid,int? otherConnectionStringIndex)
	{
        return Common(otherConnectionStringIndex,(data,dao)=>{ return dao.Delete(appid); });
    }
    
    
	/// <summary>
	/// Only the Appid of the entity is used. This overload passes no connection index, so the
	/// delete runs with a null index.
	/// </summary>
	public int Delete(ETimeoutpadApplyData entity)
	{
		return this.Delete(entity.Appid);
	}

	public int Delete(ETimeoutpadApplyData entity,int? otherConnectionStringIndex)
	{
		int result=this.Delete(entity.Appid,otherConnectionStringIndex);
	    return result;
    }
	public void Delete(EntityList<ETimeoutpadApplyData> list)
	{
		this.Delete(list,null);
	}

	/// <summary>
	/// Deletes each entity by Appid in one transaction. The list is not passed to AcceptChange
	/// here.
	/// </summary>
	public void Delete(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex)
	{
        Common(otherConnectionStringIndex,(data,dao)=>
        {
            foreach (ETimeoutpadApplyData entity in list)
            {
    			dao.Delete(entity.Appid);
    		}
    		return 1;
        });
    }

	public void Save(ETimeoutpadApplyData entity)
	{
 		this.Save(entity,null);
    }

	/// <summary>
	/// Chooses the DAO call from the entity's EditState and returns 1 in every case, so the caller
	/// cannot learn the affected row count.
	/// </summary>
	public void Save(ETimeoutpadApplyData entity,int? otherConnectionStringIndex)
	{
        Common(otherConnectionStringIndex,(data,dao)=>
        {
            switch (entity.EditState)
            {
                // UnChanged and any unlisted state return right away, so AcceptChange is skipped
                // and the transaction commits with no writes.
                case EntityState.UnChanged:
                    return 1;
                case EntityState.Modified:
                    dao.Update(entity);
                    break;
                case EntityState.Added:
                    dao.Insert(entity);
                    break;
                case EntityState.Deleted:
                    dao.Delete(entity.Appid);
                    break;
                default:
                    return 1;
            }
	    	// Reached only after an Update, Insert or Delete, which marks the entity as unchanged
	    	// for later saves.
	    	entity.AcceptChange();
    	    return 1;
        });
    }

	public void Save(EntityList<ETimeoutpadApplyData> list)
	{
 		this.Save(list,null);
    }

	/// <summary>
	/// Applies each entity's pending change, then deletes the entities held in DeleteList, all in
	/// one transaction. Both loops must finish before list.AcceptChange runs; if either throws, the
	/// whole save is rolled back.
	/// </summary>
	public void Save(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex)
	{
        Common(otherConnectionStringIndex,(data,dao)=>
        {
            foreach (ETimeoutpadApplyData entity in list)
            {
    			// No default branch here: entities in any other state are skipped silently, unlike
    			// the single-entity Save, which returns early.
    			switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        //do nothing
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Appid);
                        break;
                }
        	}
            //删除时使用的列表
            if (list.DeleteList != null)
            {
                // DeleteList holds entities kept apart from the main enumeration. Each one is cast
                // to ETimeoutpadApplyData, so an item of another type makes the cast throw and the
                // save roll back.
                for (int i = 0; i < list.DeleteList.Count; i++)
                {
                    ETimeoutpadApplyData entity = (ETimeoutpadApplyData)list.DeleteList[i];
                    dao.Delete(entity.Appid);
                }
            }
            // A single AcceptChange for the whole list, called only after both the edit loop and
            // the DeleteList loop have succeeded.
            list.AcceptChange();
    	    return 1;
        });
    }

	public EntityList<ETimeoutpadApplyData> GetAll()
	{
		return GetAll(null, null, null);
	}

	public EntityList<ETimeoutpadApplyData> GetAll(int? otherConnectionStringIndex)
	{
		return GetAll(null, null, otherConnectionStringIndex);
	}

	/// <summary>
	/// The flag decides how context is read. With true, context is used as orderBy (for example
	/// "APPID" becomes the order clause). With false, it is passed as sqlText.
	/// </summary>
	public EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context)
	{
		if (isOrderBy)
		{
			return GetAll(context, null, null);
		}
		else
		{
			return GetAll(null, context, null);
		}
	}

	public EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
	{
		if (isOrderBy)
		{
			return GetAll(context, null, otherConnectionStringIndex);
		}
		else
		{
			return GetAll(null, context, otherConnectionStringIndex);
		}
	}

	public EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText)
	{
		return GetAll(orderBy, sqlText, null);
	}

	/// <summary>
	/// A read-only query: the connection is opened with no transaction, and the DAO's list is
	/// returned once the finally block closes the connection.
	/// </summary>
	public EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
	{
		IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
		try
		{
			ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
			return dao.GetAll(orderBy, sqlText);
		}
		catch (Exception exception)
		{
			throw new LogonException(exception.Message, exception);
		}
		finally
		{
			data.Close();
		}
	}

	public EntityList<ETimeoutpadApplyData> Get(string whereClause)
	{
		return Get(whereClause, null, null,null);
	}

	public EntityList<ETimeoutpadApplyData> Get(string whereClause, int? otherConnectionStringIndex)
	{
		return Get(whereClause, null, null, otherConnectionStringIndex);
	}

	public EntityList<ETimeoutpadApplyData> Get(string whereClause, bool isOrderBy, string context)
	{
		if (isOrderBy)
		{
			return Get(whereClause, context, null,null);
		}
		else
		{
			return Get(whereClause, null, context,null);
		}
	}

	/// <summary>
	/// Same isOrderBy rule as GetAll. whereClause is passed through in both branches.
	/// </summary>
	public EntityList<ETimeoutpadApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
	{
		if (isOrderBy)
		{
			return Get(whereClause, context, null, otherConnectionStringIndex);
		}
		else
		{
			return Get(whereClause, null, context, otherConnectionStringIndex);
		}
	}

	public EntityList<ETimeoutpadApplyData> Get(string whereClause, string orderBy, string sqlText)
	{
		return Get(whereClause, orderBy, sqlText, null);
	}

	public EntityList<ETimeoutpadApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
	{
		IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
		try
		{
			ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
			return dao.Get(whereClause, orderBy, sqlText);
		}
		catch (Exception exception)
		{
			throw new LogonException(exception.Message, exception);
		}
		finally
		{
			data.Close();
		}
	}

	public ETimeoutpadApplyData GetByPrimaryKey(string appid)
	{
		return GetByPrimaryKey(appid, null, null);
	}

	public ETimeoutpadApplyData GetByPrimaryKey(string appid, int? otherConnectionStringIndex)
	{
		return GetByPrimaryKey(appid, null, otherConnectionStringIndex);
	}

	public ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText)
	{
		return GetByPrimaryKey(appid, sqlText, null);
	}

	/// <summary>
	/// The result of the DAO lookup is returned as-is. Whatever it gives for an Appid with no
	/// matching row reaches the caller unchanged.
	/// </summary>
	public ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText, int? otherConnectionStringIndex)
	{
		IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
		try
		{
			ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
			return dao.GetByPrimaryKey(appid, sqlText);
		}
		catch (Exception exception)
		{
			throw new LogonException(exception.Message, exception);
		}
		finally
		{
			data.Close();
		}
	}

    /// <summary>
    /// Goes straight to DataAccessFactory, with no connection index and no transaction. The four
    /// filters are handed to the DAO untouched, and its DataSet comes back to the caller.
    /// </summary>
    public DataSet GetTimeOutPadAppInfo(string inHosID, int inHosTimes,string padNameID, int auditState)
    {
 
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
            return dao.GetTimeOutPadAppInfo(inHosID, inHosTimes, padNameID, auditState);
        }
        catch (Exception exception)
        {
            throw new LogonException(exception.Message, exception);
        }
        finally
        {
            data.Close();
        }
        
    }

    /// <summary>
    /// Same pattern as GetTimeOutPadAppInfo. The action string is passed to the DAO unchanged.
    /// </summary>
    public DataSet GetTimeOutForAudit(string action)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
            return dao.GetTimeOutForAudit(action);
        }
        catch (Exception exception)
        {
            throw new LogonException(exception.Message, exception);
        }
        finally
        {
            data.Close();
        }
    
    }

    /// <summary>
    /// This write is not wrapped in Common, so no SingleTransaction is started here. Any rows the
    /// DAO changes before an exception are not rolled back by this method. The DAO's int result is
    /// returned as-is.
    /// </summary>
    public int UpdateAuditState(DataTable DrApp, string operatState)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            ETimeoutpadApplyDAO dao = new ETimeoutpadApplyDAO(data);
            return dao.UpdateAuditState(DrApp,operatState);
        }
        catch (Exception exception)
        {
            throw new LogonException(exception.Message, exception);
        }
        finally
        {
            data.Close();
        }
    }
}
}
