/*
 * Forwards inserts, updates, deletes and key lookups to UploadFailureRecordsRules for callers that
 * reach the class by reference through MarshalByRefObject. It also forwards one search by hospital
 * number, admission count and treatment type. Each method creates a rules object, passes its
 * arguments through and rethrows failures as a LogonException carrying the original message and
 * exception. Nothing is shared between calls.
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
    /// 失败缓存记录
	/// </summary>

public class UploadFailureRecordsFacade : MarshalByRefObject
{

    /// <summary>
    /// 失败缓存记录
    /// </summary>
	public UploadFailureRecordsFacade()
	{
	}


    public void insertEntity(System.Data.DataSet entityData)
    {
        try
        {
            UploadFailureRecordsRules rules = new UploadFailureRecordsRules();
            rules.insertEntity(entityData);
        }
        catch (Exception ex)
        {
            // Every catch in this class rethrows, so a failure in the rules layer always reaches
            // the caller, now as a LogonException.
            throw new LogonException(ex.Message, ex);
        } 
    }
    public void updateEntity(System.Data.DataSet entityData)
    {
        try
        {
            UploadFailureRecordsRules rules = new UploadFailureRecordsRules();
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
            UploadFailureRecordsRules rules = new UploadFailureRecordsRules();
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
            UploadFailureRecordsRules Rules = new UploadFailureRecordsRules();
            return Rules.FindByPrimaryKey(strKeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Takes several key values in an ArrayList rather than one object; how they combine into a
    /// condition is decided by the rules class.
    /// </summary>
    public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
    {
        try
        {
            UploadFailureRecordsRules Rules = new UploadFailureRecordsRules();
            return Rules.FindByPrimaryKey(KeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    #region 方法
    /// <summary>
    /// 查找重传数据
    /// </summary>
    /// <param name="inHosID">住院号</param>
    /// <param name="currentInHosMark">住院次数</param>
    /// <param name="medicareType">待遇类型</param>
    /// <returns></returns>
    public DataSet FindUploadFailureDetail(string inHosID,int currentInHosMark,int medicareType)
    {
        try
        {
            UploadFailureRecordsRules rules = new UploadFailureRecordsRules();

            // The three values go to the rules layer in the order given. medicareType is an int
            // code whose meaning is settled there.
            return rules.FindUploadFailureDetail(inHosID,currentInHosMark,medicareType);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    #endregion
}
}
