/*
 * Forwards record changes and lookups to MedicareCancelRules for callers that reach the class by
 * reference through MarshalByRefObject. Every method creates a new rules object, passes its
 * arguments straight through and turns any exception into a LogonException holding the original
 * message and exception. No state is kept between calls.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Medicare;
using SystemFramework;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Summary description for MedicareCancelFacade.
	/// </summary>
public class MedicareCancelFacade : MarshalByRefObject
{
    /// <summary>
    /// Summary description for MedicareCancelFacade.
    /// </summary>
	public MedicareCancelFacade()
	{
	}

    public void insertEntity(System.Data.DataSet entityData)
    {
        try
        {
            MedicareCancelRules rules = new MedicareCancelRules();
            // The DataSet is handed on untouched. The insert, update and delete methods share this
            // pattern and differ only in the rules method they call.
            rules.insertEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
    public void updateEntity(System.Data.DataSet entityData)
    {
        try
        {
            MedicareCancelRules rules = new MedicareCancelRules();
            rules.updateEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
    public void deleteEntity(System.Data.DataSet entityData)
    {
        try
        {
            MedicareCancelRules rules = new MedicareCancelRules();
            rules.deleteEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
        
    }
    public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
    {
        try
        {
            MedicareCancelRules Rules = new MedicareCancelRules();
            return Rules.FindByPrimaryKey(strKeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Type is sent to the rules layer together with the key list; which keys are expected and how
    /// Type shapes the query are decided there.
    /// </summary>
    public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue,int Type)
    {
        try
        {
            MedicareCancelRules Rules = new MedicareCancelRules();
            return Rules.FindByPrimaryKey(KeyValue,Type);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    /// <summary>
    /// Looks up by the inhosid string alone and returns the DataSet the rules layer builds for that
    /// id.
    /// </summary>
    public System.Data.DataSet GetPatientInfoByInhosId(string inhosid)
    {
        try
        {
            MedicareCancelRules rules = new MedicareCancelRules();
            return rules.GetPatientInfoByInhosId(inhosid);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
}
}
