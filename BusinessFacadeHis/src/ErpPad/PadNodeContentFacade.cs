/*
 * Passes pad node content template DataSets and lookups straight through to PadNodeContentRules,
 * creating a new rules instance in each call, so the facade itself holds no state between calls.
 * Every method catches any exception and rethrows it as a LogonException that keeps the original
 * message and carries the caught exception as its inner cause. Deriving from MarshalByRefObject
 * lets callers in another application domain use the facade through a proxy instead of a copy.
 */
using System;
using System.Collections;
using System.Data;

using BusinessRules.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
 public class PadNodeContentFacade : MarshalByRefObject
 {
  public PadNodeContentFacade()
  {

  }
  #region 保存、刪除電子病歷瘦客戶端端的模板

  /// <summary>
  /// The DataSet is handed over unchanged; which tables and rows it must contain is decided by
  /// PadNodeContentRules, not checked here.
  /// </summary>
  public void insertEntity(DataSet entityData)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    rules.insertEntity(entityData);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void updateEntity(DataSet entityData)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    rules.updateEntity(entityData);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void deleteEntity(DataSet entityData)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    rules.deleteEntity(entityData);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// Takes any object as the key. An argument whose static type is ArrayList binds to the more
  /// specific FindByPrimaryKey(ArrayList) overload below instead, while a string or number binds
  /// here.
  /// </summary>
  public DataSet FindByPrimaryKey(object strKeyValue)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    return rules.FindByPrimaryKey(strKeyValue);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }

  }
  #endregion

  #region FindByPrimaryKey(ArrayList)
  /// <summary>
  /// 查询病员的护理记录单表单类型（Nodecategory）
  /// </summary>
  /// <param name="KeyValue">KeyValue(inhospid,NodeCategory)</param>
  /// <returns></returns>
  public DataSet FindByPrimaryKey(ArrayList KeyValue)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    return rules.FindByPrimaryKey(KeyValue);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }

  }

  #endregion

  #region 根据patient的inhosid获得模板

  /// <summary>
  /// The inhospital id string is forwarded as given; whatever the rules layer does with an empty or
  /// unmatched id is passed back, or rewrapped if it throws.
  /// </summary>
  public DataSet GetEpadNode(string inhosID)
  {
   try
   {
    PadNodeContentRules rules = new PadNodeContentRules();
    return rules.GetEpadNode(inhosID);
   }
   catch (Exception e)
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion
 }
}
