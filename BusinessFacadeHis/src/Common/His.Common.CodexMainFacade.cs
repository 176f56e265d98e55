/*
 * Exposes order-charge and medicine catalogue lookups and edits to callers, possibly in another
 * application domain through MarshalByRefObject, by forwarding each call to a new CodexMainRules
 * instance and returning its result unchanged. Every exception from those calls comes back as a
 * LogonException wrapping the original exception. The class also implements IDisposable
 * explicitly, but disposal and UseLimitedResource only write a line to the console, and no fields
 * exist, so no state links one call to the next.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    public class CodexMainFacade : MarshalByRefObject, IDisposable
    {
        public CodexMainFacade()
        { }

    /// <summary>
    /// 定义一个函数，模拟使用有限制性的资源
    /// </summary>
        public void UseLimitedResource()
        {
            // Only writes to standard output; it touches no rules object or data.
            Console.WriteLine("Using limited resource...");
        }
        /// <summary>
        /// 实现IDisposable中的Dispose方法,释放共享资源
        /// </summary>
        void IDisposable.Dispose()
        {
            // Because Dispose is implemented explicitly, it is reachable only through an
            // IDisposable reference, such as a using statement or a cast, not as facade.Dispose();
            // its sole effect is this console line, so disposing does not change how later calls
            // on the same instance behave.
            Console.WriteLine("Disposing limited resource.");
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Each data method creates its own CodexMainRules and drops it at the end of the
                // call; nothing is cached between methods.
                CodexMainRules rules = new CodexMainRules();
                rules.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public  void updateEntity(DataSet entityData)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                rules.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Deletion by DataSet; deleteEntity(string) below removes by the LEECHDOMNO key. A
                // literal null matches both overloads and will not compile without a cast.
                CodexMainRules rules = new CodexMainRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // With the object and ArrayList overloads, an ArrayList or a bare null binds to
                // the ArrayList version as the more specific type; only other arguments arrive
                // here.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        
        /// <summary>
        /// 根据单位属性查询
        /// </summary>
        public DataSet FindAllByType(string strOffice)
        {
            try
            {
                // FindAllByType with one string and FindALLByType with two differ in letter case
                // as well as arity; C# treats them as separate methods, so the spelling decides
                // which rules method runs.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindAllByType(strOffice);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public decimal PackConvertToUnit(string itemid)
        {
            try
            {
                // Returns the decimal from the rules object unchanged; the facade does no rounding
                // or unit math of its own, and a failed conversion surfaces as a LogonException
                // rather than a default value.
                CodexMainRules rules = new CodexMainRules();
                return rules.PackConvertToUnit(itemid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="LEECHDOMNO"></param>
        public void deleteEntity(string LEECHDOMNO)
        {
            try
            {
                // The key string is forwarded as given, without trimming or null checks.
                CodexMainRules rules = new CodexMainRules();
                rules.deleteEntity(LEECHDOMNO);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询所有医嘱收费项目
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                // Unfiltered query; the methods below narrow by key, type or office.
                return rules.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        public DataSet FindAllByLeechdomNo(string LeechdomNo)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                // Filter by LeechdomNo; FindAllMed(string) below takes a parameter of the same
                // name but calls a different rules method.
                return rules.FindAllByLeechdomNo(LeechdomNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 描述：在 医嘱收费项目 界面中将药品和卫材过滤掉
        /// </summary>
        /// <param name="codeno"></param>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public DataSet FindALLByType(string codeno,string officeType)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                // codeno and officeType are forwarded in that order; swapping them would still
                // compile since both are strings.
                return rules.FindALLByType(codeno, officeType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 描述：用于医嘱收费关联项目 选择项目取药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMed()
        {
            try
            {
                // Parameterless FindAllMed; a string argument selects the overload below instead.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindAllMed();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// findallmed by leechdomno
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMed(string LeechdomNo)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                return rules.FindAllMed(LeechdomNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 描述：获取用户的团体优惠项目
        /// 参数：住院号
        /// 返回值：返回一张团体优惠记录集
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <returns></returns>
        public DataSet FindRebateID(string INHOSID)
        {
            try
            {
                // The inpatient ID goes through unchanged; the returned DataSet comes straight
                // from the rules object.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindRebateID(INHOSID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 描述：用于医嘱项目收费录入
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodeCost()
        {
            try
            {
                // FindCodeCost has an empty and a one-string overload; argument count alone picks
                // which rules query runs.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindCodeCost();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 描述：用于查询相关联项目
        /// </summary>
        public DataSet FindCodeCost(string rebateid)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                // rebateid is forwarded unchanged, as in FindCodeMedord below.
                return rules.FindCodeCost(rebateid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 第一种分类关联查询
        /// </summary>
        /// <param name="rebateid"></param>
        /// <returns></returns>
        public DataSet FindCodeMedord(string rebateid)
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                return rules.FindCodeMedord(rebateid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 查询项目分类
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllCostType()
        {
            try
            {
                CodexMainRules rules = new CodexMainRules();
                return rules.FindAllCostType();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询最新处方编号
        /// </summary>
        /// <returns></returns>
        public DataSet FindTSNoheTpe()
        {
            try
            {
                // Returns the DataSet from the rules object unchanged; no value is cached between
                // calls, so each call queries anew.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindTSNoheTpe();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet FindAllMedCodex()
        {
            try
            {
                // Like the other queries, it gives the rules result back without inspection and
                // wraps any failure in a LogonException.
                CodexMainRules rules = new CodexMainRules();
                return rules.FindAllMedCodex();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }


}
