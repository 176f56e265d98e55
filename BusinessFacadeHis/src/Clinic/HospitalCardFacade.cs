/*
 * Forwards hospital-card inserts, updates and a lookup by diagnosis ID to a new HospitalCardRules
 * object per call, rethrowing any failure as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Clinic;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// Declares no constructor, so the compiler supplies the public parameterless one; like the
    /// other facades it is used by reference across application domains.
    /// </summary>
    public class HospitalCardFacade : MarshalByRefObject
    {
        /// <summary>
        /// 新医院就诊卡增加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                HospitalCardRules rules = new HospitalCardRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新挂号诊断单（教授挂号）信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                HospitalCardRules rules = new HospitalCardRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据挂号诊断单（教授挂号）查询患者信息
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindInfoByDiag(string DiagnoseID)
        {
            try
            {
                // DiagnoseID goes to the rules layer unchanged; a null or empty ID is not rejected
                // here.
                HospitalCardRules rules = new HospitalCardRules();
                return rules.FindInfoByDiag(DiagnoseID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
