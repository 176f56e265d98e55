/*
 * Serves examination records to callers. It offers insert, update, delete and key lookups, plus
 * queries by department, by department code and for all records, a duplicate-name check and a
 * per-user lookup. Each method builds its own ExamineRules object inside a try block, forwards the
 * arguments unchanged and returns whatever the rules layer returns. The facade therefore holds no
 * state and needs no call order. As a MarshalByRefObject subclass it can serve callers in other
 * application domains through a proxy. Every failure, including one while constructing the rules
 * object, is rethrown as Sylatro.ExceptionManagement.LogonException with the original as the inner
 * exception.
 */
using System.Runtime;
using System.Collections;
using System.Data;
using System;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class ExamineFacade : MarshalByRefObject
    {
        /// <summary>
        /// The DataSet passes through untouched. If the rules layer rejects it, the caller sees
        /// only the wrapped exception.
        /// </summary>
        public void insertEntity(DataSet entityData)     //新增
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)   //修改
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)   //删除
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)  //根据主键查找
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Overload choice happens at compile time. An ArrayList typed as object goes to the
        /// single-key version above, while a literal null lands here.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)  //根据主键链表查找
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// FindExamByOfficeID 通过所属科室，查找科室下的所有检查
        /// </summary>
        /// <param name="OfficeID"> 科室编码 </param>
        public DataSet FindExamByOfficeID(string OfficeID)
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                return rules.FindExamByOfficeID(OfficeID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  IsReapeatData 检查名称重复验证
        /// </summary>
        public int IsReapeatData(string officeid, string examinename)
        {
            try
            {
                // The integer comes straight from ExamineRules.IsReapeatData. The facade does not
                // interpret it, so its meaning is set by the rules layer.
                ExamineRules rules = new ExamineRules();
                return rules.IsReapeatData(officeid, examinename);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找所有的检查记录
        /// </summary>
        public DataSet FindAllExamine()
        {
            try
            {
                ExamineRules rules = new ExamineRules();
                return rules.FindAllExamine();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// FindExambyUserID 取得医生可检查的检查科别
        /// </summary>
        public string FindExambyUserID(string userid)
        {
            try
            {
                // The string result is returned as the rules layer produces it, with no parsing or
                // null handling here.
                ExamineRules rules = new ExamineRules();
                return rules.FindExambyUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// FindExamByOffice 通过科室号代码，查找科室下的所有检查
        /// </summary>
        /// <param name="Office">科室号代码 </param>
        public DataSet FindExamByOffice(string Office)
        {
            try
            {
                // Both this method and FindExamByOfficeID forward one string unchanged to separate
                // rules methods, so any difference in how they match lies in the rules layer.
                ExamineRules rules = new ExamineRules();
                return rules.FindExamByOffice(Office);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
