/*
 * Forwards insert, update, delete and lookup requests on DataSets to a TempAttMedOrdExecRules
 * object that each method builds fresh, so the facade keeps no state between calls and its methods
 * can be called in any order. Every method wraps the whole call, including construction of the
 * rules object, in a try block. Any failure is rethrown as a LogonException that keeps the
 * original message and carries the original exception as its inner exception. Deriving from
 * MarshalByRefObject lets callers in another application domain use the facade through a proxy
 * rather than a copy.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// TempAttMedOrdExec 的摘要说明。
    /// 执行数据库相关操作，包括添加，保存，更新，
    /// </summary>
    public class TempAttMedOrdExecFacade : System.MarshalByRefObject
    {
        public TempAttMedOrdExecFacade()
        {
        }

        /// <summary>
        /// inHosRecoed and inHosChargeDetail are passed by ref straight through, so any object the
        /// rules method assigns to them replaces the caller's references when the call returns.
        /// ExecuteDate and the two operator IDs are forwarded unchanged, and no value is checked
        /// here.
        /// </summary>
        public void insertEntity(DataSet entityData, DateTime ExecuteDate, string OperatorID, string OperatorOfficeID, ref EntityData.His.Inpatient.InHosRecordData inHosRecoed, ref EntityData.His.Inpatient.InHosChargeDetailData inHosChargeDetail)
        {
            try
            {
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
                rules.insertEntity(entityData, ExecuteDate, OperatorID, OperatorOfficeID, ref inHosRecoed, ref inHosChargeDetail);
            }
            catch (Exception e)
            {
                // The catch takes Exception, so a LogonException raised by the rules layer is
                // wrapped a second time rather than passed through. Callers reach the root cause
                // through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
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
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The overload is chosen at compile time from the argument's static type. An ArrayList
        /// held in an ArrayList variable goes to the next overload, while the same list held in an
        /// object variable comes here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }   

        /// <summary>
        /// 根据关键字查询执行信息
        /// </summary>
        /// <returns></returns>        
        public DataSet FindAttExecInfoForInvalid(string InHosID,int currentInHosMark,int parentno,int attachno)
        {
            // InHosID and the three integers are handed over as given, with no range or null check
            // in this facade. The DataSet reference produced by the rules layer is returned as is.
            try
            {
                BusinessRules.His.Doctor.TempAttMedOrdExecRules rules = new BusinessRules.His.Doctor.TempAttMedOrdExecRules();
                return rules.FindAttExecInfoForInvalid(InHosID,currentInHosMark,parentno,attachno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }          
    }
}
