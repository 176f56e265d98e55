/*
 * Serves diagnosis (sickness) records by handing each call to a freshly created SicknessRules
 * object and returning its result unchanged. The class has no fields, so calls share no state here
 * and may come in any order. Because it derives from MarshalByRefObject, a caller in another
 * application domain can use an instance by reference. Errors are rethrown in two ways. Most
 * methods wrap the original in a LogonException that keeps its message and inner exception.
 * FindSicknessName, FindAllBySicknessName and the two national-code helpers throw a plain
 * Exception that carries only the message.
 */
using System;
using System.Data;
using BusinessRules.His.Common;

using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
  public class SicknessFacade:MarshalByRefObject
  {

    public SicknessFacade()
    {
    }

    /// <summary>
    /// Hands the whole DataSet to SicknessRules.insertEntity. The facade does no validation of its
    /// own, so the tables and rows it needs are decided by the rules layer.
    /// </summary>
    public void insertEntity(DataSet entityData)
    {
      try
      {
        SicknessRules sicknessRules=new SicknessRules();
        sicknessRules.insertEntity(entityData);
      }
      catch(Exception ex)
      { throw new LogonException(ex.Message,ex); }
    }



    /// <summary>
    /// Same pass-through for updates. A failure reaches the caller as a LogonException with the
    /// original message and inner exception.
    /// </summary>
    public void updateEntity(DataSet entityData)
    {
      try
      {
        SicknessRules sicknessRules=new SicknessRules();
        sicknessRules.updateEntity(entityData);
      }
      catch(Exception ex)
      { throw new LogonException(ex.Message,ex); }
    }




    /// <summary>
    /// Deletes whatever SicknessRules.deleteEntity takes from the DataSet. No rows are filtered
    /// here first.
    /// </summary>
    public void deleteEntity(DataSet entityData)
    {
      try
      {
        SicknessRules sicknessRules=new SicknessRules();
        sicknessRules.deleteEntity(entityData);
      }
      catch(Exception ex)
      { throw new LogonException(ex.Message,ex); }
    }




    /// <summary>
    /// The key stays typed as object and is passed on as is, so the types it accepts are set by
    /// SicknessRules.FindByPrimerKey.
    /// </summary>
    public DataSet FindByPrimerKey(object strKeyValue)
    {
      try
      {
        SicknessRules sicknessRules=new SicknessRules();
        return(sicknessRules.FindByPrimerKey(strKeyValue));
      }
      catch(Exception ex)
      { throw new LogonException(ex.Message,ex); }
    }

    /// <summary>
    /// String-typed lookup that calls the rules method named FindByPrimerKey, the same name the
    /// object overload uses.
    /// </summary>
    public DataSet FindByPrimaryKey(string sicknessID)
    {
        try
        {
            SicknessRules sicknessRules = new SicknessRules();
            return (sicknessRules.FindByPrimerKey(sicknessID));
        }
        catch (Exception ex)
        { throw new LogonException(ex.Message, ex); }
    }

    /// <summary>
    /// 根据名称取Like模糊匹配记录
    /// </summary>
    /// <param name="condition">名称(注：condition必须以%作为后缀）</param>
    /// <returns></returns>
    public DataSet FindByLikeCustom(string condition)
    {
        try
        {
            // The condition goes to the rules layer exactly as given. No trailing % is appended
            // here, so the caller must supply it, for example "Flu%".
            SicknessRules sicknessRules = new SicknessRules();
            return (sicknessRules.FindByLikeCustom(condition));
        }
        catch (Exception ex)
        { throw new LogonException(ex.Message, ex); }
    }

    /// <summary>
    /// 取诊断表所有记录
    /// </summary>
    /// <returns></returns>
    public DataSet FindAll()
    {
      try
      {
        SicknessRules sicknessRules=new SicknessRules();
        return(sicknessRules.FindAll());
      }
      catch(Exception ex)
      { throw new LogonException(ex.Message,ex); }
    }

    /// <summary>
    /// 获得无字母开头的诊断信息
    /// </summary>
    /// <returns></returns>
    public DataSet FindNoheAll()
    {
      try
      {
        SicknessRules sicknessRules = new SicknessRules();
        return (sicknessRules.FindNoheAll());
      }
      catch (Exception ex)
      { throw new LogonException(ex.Message, ex); }
    }

    /// <summary>
    /// 取诊断编号在前M00000到M99999及P00000到P99999范围之外的所有记录
    /// </summary>
    /// <returns></returns>
    public DataSet FindSome()
    {
        try
        {
            SicknessRules sicknessRules = new SicknessRules();
            return (sicknessRules.FindSome());
        }
        catch (Exception ex)
        { throw new LogonException(ex.Message, ex); }
    }

        /// <summary>
        /// 描述:按父ID抽取相应的记录
        /// </summary>
        /// <param name="strKeyValue">父ID</param>
        /// <returns></returns>
        public DataSet FindByParentID(object strKeyValue)
    {
      try
      {
        // The parent ID is typed as object and forwarded untouched.
        SicknessRules occRule=new SicknessRules();
        return occRule.FindByParentID(strKeyValue);
      }
      catch(Exception exp)
      {
        throw new LogonException(exp.Message,exp);
      }
    }


    public bool FindChildValueIsNull(string strID) 
    {
      try
      {
        // The bool comes straight from SicknessRules; the facade adds no meaning of its own to
        // true or false.
        SicknessRules occRule=new SicknessRules();
        return occRule.FindChildValueIsNull(strID);
      }
      catch(Exception exp)
      {
        throw new LogonException(exp.Message,exp);
      }
    }
    /// <summary>
    /// 根据诊断名称和父ID模糊查询相应的记录
    /// </summary>
    /// <param name="sickName">病名</param>
    /// <param name="parentID">父ID</param>
    /// <returns></returns>
    public DataSet FindAllBySicknessNameAndParentID(string sickName,string parentID)
    {
      try
      {
        SicknessRules occRule=new SicknessRules();
        // Both filters are forwarded in the order sickName, then parentID.
        return occRule.FindAllBySicknessNameAndParentID(sickName,parentID);
      }
      catch(Exception exp)
      {
        throw new LogonException(exp.Message,exp);
      }
    }
    /// <summary>
    /// 根据诊断编号模糊查询M00000-M99999及P00000-P99999范围内的所有记录
    /// </summary>
    /// <returns></returns>
    public DataSet FindSomeIcdCaseAll()
    {
        try
        {
            SicknessRules occRule = new SicknessRules();
            return occRule.FindSomeIcdCaseAll();
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    #region 解析
    /// <summary>
    /// 根据病种名称查询是否存在
    /// </summary>
    /// <param name="sickName"></param>
    /// <returns></returns>
    public bool FindSicknessName(string sickName)
    {
        try
        {
            SicknessRules usersRules = new SicknessRules();
            return (usersRules.FindSicknessName(sickName));
        }
        catch (Exception ex)
        {
            // Builds a new Exception from the message alone, so the original exception type and
            // stack trace are not attached. A caller that catches only LogonException will not
            // catch this one.
            throw new Exception(ex.Message);
        }
    }

    /// <summary>
    /// 根据病种名称查询
    /// </summary>
    /// <param name="sickName"></param>
    /// <returns></returns>
    public DataSet FindAllBySicknessName(string sickName)
    {
        try
        {
            SicknessRules usersRules = new SicknessRules();
            return (usersRules.FindAllBySicknessName(sickName));
        }
        catch (Exception ex)
        {
            // Rethrows the same way as FindSicknessName: a plain Exception with only the message.
            throw new Exception(ex.Message);
        }
    }

    /// <summary>
    /// 查询诊断名称
    /// </summary>
    /// <returns></returns>
    public DataSet FindAllNameByDistinct()
    {
        try
        {
            SicknessRules sickrule = new SicknessRules();
            return (sickrule.FindAllNameByDistinct());
        }
        catch (Exception ex)
        {
            // Unlike the other two methods in this region, this one wraps errors in LogonException
            // and keeps the inner exception.
            throw new LogonException(ex.Message, ex);
        }
    }
    #endregion

    #region 辅助
    /// <summary>
    /// 检查国标码表中是否存在'GB'
    /// </summary>
    /// <param name="strTableName">表名</param>
    /// <returns></returns>
    public bool CheckChinaSickCodeIsExists(string strTableName)
    {
        try
        {
            SicknessRules sickRule = new SicknessRules();
            // The table name goes to the rules layer as given, with no check here.
            return sickRule.CheckChinaSickCodeIsExists(strTableName);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
    }

    /// <summary>
    /// 获取国标诊断码表内容
    /// </summary>
    /// <returns></returns>
    public DataSet GetChinaSickCodeInfo()
    {
        try
        {
            SicknessRules sickRule = new SicknessRules();
            return sickRule.GetChinaSickCodeInfo();
        }
        catch (Exception ex)
        {
            // A failure surfaces as a plain Exception carrying only the message text.
            throw new Exception(ex.Message);
        }
    }
    #endregion
  }
}
