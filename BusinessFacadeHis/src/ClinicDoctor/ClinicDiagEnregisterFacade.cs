/*
 * Gives remote callers DataSet-based create, update and delete, key lookup and two summary queries
 * over diagnosis records. Each method creates a new ClinicDiagEnregisterRules and applies or
 * returns its result unchanged. As a MarshalByRefObject, an instance is used across application
 * domain boundaries through a proxy rather than copied. No fields are kept, so the methods share
 * no state and can be called in any order. Every method turns a failure into a LogonException that
 * keeps the original exception as InnerException.
 */
using System;
using System.Data;
using System.Collections;
using IBusinessRules.His.ClinicDoctor;
using BusinessRules.His.ClinicDoctor;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.ClinicDoctor
{
    public class ClinicDiagEnregisterFacade : MarshalByRefObject
    {
        public ClinicDiagEnregisterFacade()
        { }

        #region 获取诊断记录信息

        /// <summary>
        /// A new rules object is made on each call, so nothing from an earlier call carries over
        /// into this one.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                rules.insertEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                rules.updateEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Handles the single-key case; an ArrayList argument binds at compile time to the
        /// ArrayList overload below, because that parameter type is more specific.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            DataSet ds;
            try
            {

                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                ds = rules.FindByPrimaryKey(strKeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            DataSet ds;
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                ds = rules.FindByPrimaryKey(KeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        #region "摘要信息"
        /// <summary>
        ///  根据诊断纪录ID取摘要信息
        /// </summary>
        /// <param name="diagnoseId">诊断纪录ID</param>
        /// <returns></returns>
        public DataSet FindClinicDiagInfoByDiagnoseId(string diagnoseId)
        {
            // The two summary lookups differ only in which identifier the rules layer filters on.
            // Both return the DataSet it builds without inspecting it.
            DataSet ds;
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                ds = rules.FindClinicDiagInfoByDiagnoseId(diagnoseId);
                return ds;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, so its stack trace survives
                // the wrap.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据登记ID取摘要信息
        /// </summary>
        /// <param name="registerId">登记ID</param>
        /// <returns></returns>
        public DataSet FindClinicDiagInfoByRegisterId(string registerId)
        {
            DataSet ds;
            try
            {
                ClinicDiagEnregisterRules rules = new ClinicDiagEnregisterRules();
                // registerId is forwarded as given; a null or empty value is not rejected here, so
                // how it is handled depends on the rules layer.
                ds = rules.FindClinicDiagInfoByRegisterId(registerId);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion



    }
}
