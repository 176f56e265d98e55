/*
 * Forwards queries and saves to MedicalMatchRules for callers that reach the class by reference
 * through MarshalByRefObject. Each method makes a new MedicalMatchRules and forwards its
 * arguments. Where the rules return a DataSet, the method returns it. Any failure is rethrown as a
 * LogonException built from the caught exception's message and the exception itself. The class has
 * no fields, so nothing is shared between calls and they can come in any order. No constructor is
 * declared, so C# supplies a public parameterless one.
 */
using System;
using System.Data;
using BusinessRules.His.Medicare;
using SystemFramework;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
	/// <summary>
	///对照单维护
	/// </summary>
public class MedicalMatchFacade : MarshalByRefObject
{
  	public System.Data.DataSet FindAll()
	{
        try
        {
            // A fresh rules object on every call means no instance state carries over from one
            // request to the next.
            MedicalMatchRules rules = new MedicalMatchRules();
            return rules.FindAll();
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
	}
        /// <summary>
        /// 根据输入类型查找
        /// </summary>
        /// <param name="REBATETYPE"></param>
        /// <returns></returns>
    public System.Data.DataSet FindPersontype(string REBATETYPE)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            return rules.FindPersontype(REBATETYPE);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }


    /// <summary>
    /// 获得人员类别COUNTID
    /// </summary>
    /// <param name="PERSONTYPE"></param>
    /// <returns></returns>
    public System.Data.DataSet getMedicareCountID(string PERSONTYPE)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // This forwards to the rules method getMedicalCountID, while the facade exposes it as
            // getMedicareCountID. A search for one name will not find the other.
            return rules.getMedicalCountID(PERSONTYPE);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
        /// <summary>
        /// 按人员类别和病人号，住院次数查找要显示的数据
        /// </summary>
        /// <param name="PERSONTYPE"></param>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
    public System.Data.DataSet FindShowData(string PERSONTYPE,string INHOSID,int INHOSTIMES)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // The arguments are passed in the order the rules method takes them: person type, then
            // patient number, then the admission count as an int.
            return rules.FindShowData(PERSONTYPE, INHOSID,INHOSTIMES);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }

        /// <summary>
        /// 获得待遇类别
        /// </summary>
        /// <returns></returns>
    public System.Data.DataSet Findrabatetype()
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            return rules.Findrabatetype();
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
        /// <summary>
        /// 根据待遇名字查人员类别
        /// </summary>
        /// <param name="REBATENAME"></param>
        /// <returns></returns>
    public System.Data.DataSet FindPersonkind(string REBATENAME)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // Unlike FindPersontype, which is given a type value, this is given a treatment name
            // string.
            return rules.FindPersonkind(REBATENAME);
        }
        catch(Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }

        /// <summary>
        /// 插入对照库数据执行的工作
        /// </summary>
        /// <param name="entityData"></param>
    public void insertEntity(DataSet entityData)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            rules.insertEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
        /// <summary>
        /// 修改对照工作
        /// </summary>
        /// <param name="entityData"></param>
    public void updataEntity(DataSet entityData)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // The rules class is called by the same spelling, updataEntity, so renaming either
            // side breaks the call.
            rules.updataEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
        /// <summary>
        /// 查找对照信息
        /// </summary>
        /// <returns></returns>
    public System.Data.DataSet SelectEntity()
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // This SelectEntity overload takes no filter; the string overload below narrows the
            // result by person type.
            return rules.SelectEntity();
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }
        /// <summary>
        /// 根据人员类别查询该人员要对照的项目
        /// </summary>
        /// <param name="PERSONTYPE"></param>
        /// <returns></returns>
    public System.Data.DataSet SelectEntity(string PERSONTYPE)
    {
        try
        {
            MedicalMatchRules rules = new MedicalMatchRules();
            // Passing PERSONTYPE selects the rules overload that filters by that type instead of
            // the parameterless one.
            return rules.SelectEntity(PERSONTYPE);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        } 
    }


}
}
