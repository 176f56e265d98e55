/*
 * Forwards system-initialisation queries, and the initialisation action itself, to a new
 * SysInitialRules object on each call. Their DataSet or string result is returned unchanged. The
 * class keeps no state. Every failure is rethrown as a LogonException carrying the original
 * message and inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Common;

using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
  /// <summary>
  /// Derives from MarshalByRefObject so a caller in another application domain works with the
  /// instance by reference.
  /// </summary>
  public class SysInitialFacade : MarshalByRefObject
  {

    public SysInitialFacade()
    {
    }

    /// <summary>
    /// 查询名字表
    /// </summary>
    /// <returns></returns>
    public DataSet FindCommonNameType()
    {
      try
      {
        SysInitialRules sirules = new SysInitialRules();
        return (sirules.FindCommonNameType());
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
    /// <summary>
    /// 查询系统表
    /// </summary>
    /// <returns></returns>
    public DataSet FindSystem()
    {
      try
      {
        SysInitialRules sirules = new SysInitialRules();
        return (sirules.FindSystem());
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
    /// <summary>
    /// 查询初始化字典表
    /// </summary>
    /// <returns></returns>
    public DataSet FindDicNameType()
    {
      try
      {
        SysInitialRules sirules = new SysInitialRules();
        return (sirules.FindDicNameType());
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
    /// <summary>
    /// Forwards to SysInitialRules.FindDicNameCommonName in the same way as the documented queries
    /// around it.
    /// </summary>
    public DataSet FindDicNameCommonName()
    {
      try
      {
        SysInitialRules sirules = new SysInitialRules();
        return (sirules.FindDicNameCommonName());
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }

  /// <summary>
  /// 初始化
  /// </summary>
  /// <param name="v_vestsystem"></param>
  /// <param name="v_codetable"></param>
  /// <param name="ERR"></param>
  /// <returns></returns>
    public string DealSysInitial(string v_vestsystem,string v_codetable,int ERR)
    {
      try 
      {
        SysInitialRules sirules = new SysInitialRules();
        // All three arguments, including the int ERR, are passed through in their given order. The
        // returned string is whatever DealSysInitial produces; the facade does not inspect it.
        return(sirules.DealSysInitial(v_vestsystem,v_codetable,ERR) );
      }
      catch(Exception ex) 
      {
        throw new LogonException(ex.Message, ex);
      }
    }
  }
}
