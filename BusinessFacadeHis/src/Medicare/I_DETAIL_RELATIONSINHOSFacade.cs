/*
 * Exposes insert, update, delete and lookup calls for one record type to callers that may sit in
 * another application domain, since the class derives from MarshalByRefObject and is reached by
 * reference. Every method builds a new I_DETAIL_RELATIONSINHOSRules, passes its arguments through
 * unchanged and returns whatever the rules return. The facade therefore holds no state, and calls
 * need no particular order. Any exception is caught and rethrown as a LogonException.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Medicare;
using SystemFramework;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
public class I_DETAIL_RELATIONSINHOSFacade : MarshalByRefObject
{
	/// <summary>
	/// Nothing is set up here, because each call creates its own rules object; one instance can
	/// serve any number of calls.
	/// </summary>
	public I_DETAIL_RELATIONSINHOSFacade()
	{
        
	}
	/// <summary>
    /// 添加方法
	/// </summary>
    /// <param name="entityData"></param>
	public void insertEntity(System.Data.DataSet entityData)
	{
		try
		{
            // The DataSet is handed on as is, so which rows it must hold and how they are written
            // is decided in the rules class.
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            Rules.insertEntity(entityData);
		}
		catch(Exception ex)
		{
            // The caught exception is passed in beside its message, so the original failure
            // travels with the LogonException the caller receives.
            throw new LogonException(ex.Message, ex);
		}
	}

    /// <summary>
    /// 更新方法
    /// </summary>
    /// <param name="entityData"></param>
    public void updateEntity(System.Data.DataSet entityData)
    {
        try
        {
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            Rules.updateEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// 删除方法
    /// </summary>
    /// <param name="entityData"></param>
    public void deleteEntity(System.Data.DataSet entityData)
    {
        try
        {
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            Rules.deleteEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
        
    }

    #region 按主键字段查找
    /// <summary>
    /// 根据查询主键字段定条件查找
    /// </summary>
    /// <param name="strKeyValue">查询条件</param>
    /// <returns></returns>
    public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
    {
        try
        {
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            // This overload takes a single key object. Passing an ArrayList of key values instead
            // selects the overload below.
            return Rules.FindByPrimaryKey(strKeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    /// <summary>
    /// 获取方法，根据查询主键名联合查询
    /// </summary>
    /// <param name="KeyValue">查询条件主键数组</param>
    /// <returns></returns>
    
    public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
    {
        try
        {

            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            return Rules.FindByPrimaryKey(KeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    #endregion

    #region FindAll
    /// <summary>
    /// 查询全部表字段名，返回数据集
    /// </summary>
    /// <returns></returns>
    public System.Data.DataSet FindAll()
    {
        try
        {
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            return Rules.FindAll();
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }

    #endregion

    #region 删除方法,根据主键字段删除

    /// <summary>
    /// 根据查询主键字段定条件删除
    /// </summary>
    /// <param name="strKeyValue">查询条件</param>
    /// <returns></returns>
    public void DeleteByPrimaryKey(Object strKeyValue)
    {
        try
        {
            I_DETAIL_RELATIONSINHOSRules Rules = new I_DETAIL_RELATIONSINHOSRules();
            // Unlike deleteEntity, which takes a DataSet, this removes by key value alone and
            // returns nothing, so the caller gets no count of deleted rows.
            Rules.DeleteByPrimaryKey(strKeyValue);
        }
        catch(Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    #endregion
}
}
