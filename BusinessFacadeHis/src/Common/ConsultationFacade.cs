/*
 * Exposes consultation records to callers: DataSet inserts, updates and deletes, key lookups,
 * doctor and patient queries, and the StopConsultation, CloseConsult and DeleteDoctor operations.
 * Every method creates a new ConsultationRules inside a try block, forwards its arguments
 * unchanged and returns the result as is, so the facade holds no state of its own. Any exception,
 * including one from the rules constructor, is rethrown as a LogonException built from the
 * original message and exception. Deriving from MarshalByRefObject lets remoting clients in
 * another application domain call it through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;	
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Consultation 实体 facade
	/// </summary>
	public class ConsultationFacade:MarshalByRefObject
	{
		public ConsultationFacade()
		{
        }		
        #region 插入操作
        /// <summary>
        /// The DataSet passes through unchanged. Its table names and columns must match what
        /// ConsultationRules.insertEntity reads, and nothing here validates them.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
				rules.insertEntity(entityData);
            }
			catch (Exception objEx)
			{
				// After wrapping, the caller sees a LogonException. The original type can only be
				// reached through the exception object passed in as the second argument.
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 更新操作
        public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
				rules.updateEntity(entityData);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }

        #endregion

        #region 删除操作
        public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
				rules.deleteEntity(entityData);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 主键查询
        /// <summary>
        /// 查询(单表)实体(SingleTableData)，根据主键值返回记录
        /// </summary>
        /// <param name="strKeyValue">主键值:其实类型为:System.Object.ToString()</param>
        /// <returns>DataSet(表名=查询类型名+Data)</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                // Overload choice happens at compile time. An ArrayList argument goes to the
                // ArrayList overload below, while a string, a number or any other object comes
                // here.
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
				return rules.FindByPrimaryKey(strKeyValue);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }

        /// <summary>
        /// 查询(单表)实体(SingleTableData)，根据主键值返回记录
        /// </summary>
        /// <param name="KeyValue">System.Collections.ArrayList,第一个元素为主键key，第二个为value</param>
        /// <returns>DataSet(表名=查询类型名+Data)</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                // The ArrayList is handed over as given, and its length and element order are not
                // checked here.
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
				return rules.FindByPrimaryKey(KeyValue);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 自定义查询方法

        public DataSet FindByDoctorID(string doctorID)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                // Returns whatever DataSet ConsultationRules builds for the doctor. An empty or
                // null doctorID is passed on without a check.
                return rules.FindByDoctorID(doctorID);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }


        /// <summary>
        /// This form passes no IsChargeDoctor value at all. A caller who needs that flag must use
        /// the two-argument overload further down.
        /// </summary>
        public DataSet FindConsultationPatientInfo(string doctorID)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                return rules.FindConsultationPatientInfo(doctorID);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }

        /// <summary>
        /// Both ids are strings, so writing inhosid first compiles but hands the rules layer the
        /// values reversed. There is no return value, so success shows only as the absence of an
        /// exception.
        /// </summary>
        public void StopConsultation(string doctorid, string inhosid)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                rules.StopConsultation(doctorid, inhosid);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }

        public DataSet FindConsultationPatientInfo(string doctorID, bool IsChargeDoctor)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                // A literal true or false as the second argument is what selects this overload
                // over the one-argument form.
                return rules.FindConsultationPatientInfo(doctorID, IsChargeDoctor);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }

        /// <summary>
        /// Looks up doctors by inhosid through the rules layer and returns the DataSet exactly as
        /// built there.
        /// </summary>
        public DataSet FindConsultDoctors(string inhosid)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                return rules.FindConsultDoctors(inhosid);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }
        #endregion

        /// <summary>
        /// Forwards three string keys in the order doctorid, inhosid, padrecordno and returns
        /// nothing, so a caller learns of failure only through a LogonException.
        /// </summary>
        public void DeleteDoctor(string doctorid, string inhosid, string padrecordno)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                rules.DeleteDoctor(doctorid, inhosid, padrecordno);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }

        /// <summary>
        /// Takes only inhosid, unlike StopConsultation and DeleteDoctor, which also take a doctor
        /// id.
        /// </summary>
        public void CloseConsult(string inhosid)
        {
            try
            {
                BusinessRules.His.Common.ConsultationRules rules = new BusinessRules.His.Common.ConsultationRules();
                rules.CloseConsult(inhosid);
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }

        }
    }
}
