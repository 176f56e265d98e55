/*
 * Exposes the operation-request (手术申请单) data operations as a MarshalByRefObject facade, so callers
 * in another AppDomain or over remoting work on this object through a proxy instead of a copy.
 * Each public method creates a fresh BusinessRules.His.Operation.OPerationRegisterRules instance,
 * passes its arguments through unchanged and returns the rules' DataSet or string as is. The class
 * has no fields, so calls share no state here and the facade imposes no call order. Failures are
 * rethrown as Sylatro.ExceptionManagement.LogonException carrying the original message and the
 * original exception, except in DeleteOperationcheckno and UpdateOperationSate, which throw a
 * plain Exception with the message only.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Operation
{

    /// <summary>
    /// 手术申请单的基本类.  原文件名:OperationRegisterFacade.cs，建立时间:2006/02/18 11:37:38
    /// </summary>

    public class OPerationRegisterFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor: the facade keeps no state, so one instance can serve any number of
        /// calls, each building its own rules object.
        /// </summary>
        public OPerationRegisterFacade()
        {
        }

        #region  手术申请单的新增、修改和删除函数
        /// <summary>
        /// 手术申请单新增
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            { 
                // A new rules object per call; nothing is cached between calls, so the insert sees
                // only the DataSet passed in.
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // The DataSet is handed over untouched; which tables and rows it must hold is
                // decided by the rules class.
                rules.insertEntity(entityData);
               
            }
            catch (Exception ex)
            {
                // Every exception type is caught and replaced by LogonException, but ex is kept as
                // the inner exception, so the rules-layer cause and its stack trace stay reachable
                // to whoever catches it.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 手术申请单修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Same pass-through as insertEntity; the facade neither checks nor alters the
                // DataSet before the update.
                rules.updateEntity(entityData);
               
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            
        }


        /// <summary>
        /// 手术申请单删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Deletion is driven by the DataSet contents, not by a key value; the rules class
                // decides which rows it removes.
                rules.deleteEntity(entityData);
            
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region  手术申请单对象的查询操作函数集
        //根据主键查出手术申请单对象. 支持单主键和复合主键两种方式.

        /// <summary>
        ///  手术申请单 单主键键查询函数
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // C# picks this overload for any argument whose static type is not ArrayList, so
                // an ArrayList held in an object variable lands here rather than in the
                // composite-key overload below.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
 }
        /// <summary>
        ///手术申请单 复合主键查询函数
        /// </summary>
        /// <param name="KeyValue">主键值组成的ArrayList</param>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // The list goes through unchanged; how its items map to the key columns is decided
                // by the matching rules overload.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }


        }

        /// <summary>
        /// 查找所有手术申请单函数
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same wrap-and-forward pattern as FindAll; it differs only in which rules query it calls.
        /// </summary>
        public System.Data.DataSet FindAllone()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAllone();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards to the rules FindAlltwo query with no arguments and no filtering added here.
        /// </summary>
        public System.Data.DataSet FindAlltwo()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAlltwo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The operation number goes to the rules layer as given; an empty or null string is not
        /// checked here.
        /// </summary>
        public System.Data.DataSet FindOneByOperationNO(string OperationNO)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindOneByOperationNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The office string is forwarded without checks; filtering by office happens in the rules
        /// query.
        /// </summary>
        public System.Data.DataSet FindAllByOffice(string strOffice)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAllByOffice(strOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Second office-based query; it takes the same string argument as FindAllByOffice but
        /// calls a different rules method.
        /// </summary>
        public System.Data.DataSet FindAllByOfficetwo(string strOffice)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAllByOfficetwo(strOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Parameterless lookup forwarded to the rules FindNurse query.
        /// </summary>
        public System.Data.DataSet FindNurse()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindNurse();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike FindOneByOperationNO, this calls the rules FindAllByOperationNO query with the
        /// same argument.
        /// </summary>
        public System.Data.DataSet FindAllByOperationNO(string OperationNO)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindAllByOperationNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Third lookup keyed on the operation number, forwarded to the rules
        /// FindOnenoteByOperationNO.
        /// </summary>
        public System.Data.DataSet FindOnenoteByOperationNO(string OperationNO)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindOnenoteByOperationNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the rules layer's string result directly; the facade does not parse, format or
        /// increment it.
        /// </summary>
        public string FindMaxOperationCheckNO()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindMaxOperationCheckNO();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as FindMaxOperationCheckNO but for the operation number; the string comes back
        /// exactly as the rules class produces it.
        /// </summary>
        public string FindMaxOperationNO()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindMaxOperationNO();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless list query forwarded as is.
        /// </summary>
        public System.Data.DataSet GetOPerationList()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.GetOPerationList();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查询当前科室是否有手术
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public System.Data.DataSet FindOperationByTime(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Both times stay strings here; any parsing or format rule belongs to the rules
                // method.
                return rules.FindOperationByTime( startTime,  endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindOperationByTimetwo(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // The facade method ends in "two" while the rules method ends in "TwoTwo"-style
                // casing "Two"; the names differ only in case, so a rename on either side must
                // keep this call in step.
                return rules.FindOperationByTimeTwo(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The office is typed object and forwarded unchanged, so any value the rules overload
        /// accepts can be passed.
        /// </summary>
        public System.Data.DataSet FindInpatientByOfficeExamState(object strOffice)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindInpatientByOfficeExamState(strOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindOfficeInOperationInform()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Parameterless query; the returned DataSet comes straight from the rules layer.
                return rules.FindOfficeInOperationInform();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于手术通知指导
        /// 查询Nnexamregistration中的手术通知单
        /// </summary>
        public System.Data.DataSet FindOfficeInOperationInformExamState()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                return rules.FindOfficeInOperationInformExamState();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于手术登记指导
        /// 查询Nnexamregistration中的手术登记单
        /// </summary>
        public System.Data.DataSet FindOfficeInOperationRegister()
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Forwards to the rules query for the registration list described above; no
                // arguments or filtering are added here.
                return rules.FindOfficeInOperationRegister();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindInpatientByOffice(object strOffice)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // Same object-typed office argument as FindInpatientByOfficeExamState, sent to a
                // different rules query.
                return rules.FindInpatientByOffice(strOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于手术登记指导
        /// 根据Operationcheckno来刪除手术申请单以及排除重复的通知单
        /// </summary>
        /// <param name="Operationcheckno"></param>
        public void DeleteOperationcheckno(string Operationcheckno)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // The check number is forwarded as a string with no checks in the facade.
                rules.DeleteOperationcheckno(Operationcheckno);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this throws a plain Exception holding only the
                // message: the original type and stack trace are not carried, and callers catching
                // LogonException will not catch it.
                throw new Exception(ex.Message);
            }
 
        }

        /// <summary>
        /// 保存手术状态 用于手术登记指导
        /// </summary>
        /// <param name="Operationno"></param>
        public void UpdateOperationSate(string Operationno)
        {
            try
            {
                BusinessRules.His.Operation.OPerationRegisterRules rules = new BusinessRules.His.Operation.OPerationRegisterRules();
                // The operation number goes to the rules update method unchanged; nothing is
                // returned to the caller.
                rules.UpdateOperationSate(Operationno);
            }
            catch (Exception ex)
            {
                // Same plain-Exception rethrow as DeleteOperationcheckno: only the message
                // survives.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    
    }
}
