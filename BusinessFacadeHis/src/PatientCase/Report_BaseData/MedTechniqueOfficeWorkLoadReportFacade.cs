/*
 * Wraps the business-rules layer for MedTechniqueOfficeWorkLoadReport records behind a
 * MarshalByRefObject, so under .NET remoting a client can hold a proxy while each call runs where
 * the object lives. Every method builds a fresh rules object and forwards its arguments unchanged,
 * so no state is kept between calls and no call order is needed. The five entity methods turn any
 * failure into a LogonException, while the date lookups and report methods let exceptions pass
 * through unwrapped.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData;


namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	public class  MedTechniqueOfficeWorkLoadReportFacade : MarshalByRefObject
	{
		public MedTechniqueOfficeWorkLoadReportFacade()
		{			
		}

		public  void  insertEntity(DataSet entityData)
		{
			// Any exception from the rules layer is rethrown as LogonException carrying the
			// original message, with the original as its inner exception, so callers that catch
			// only LogonException can still reach the cause.
			try
			{
				MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
				_rule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  updateEntity(DataSet entityData)
		{
			try
			{
                MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
				_rule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  deleteEntity(DataSet entityData)
		{
			try
			{
                MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
                _rule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
                MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
				return _rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

    
		/// <summary>
		/// The compiler picks this overload when the argument is typed ArrayList, so several key
		/// values can travel together as one list that goes to the rules class unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
				return _rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
        #region 通用门诊统表
        /// <summary>
        /// FindRecordExistByDateTimeFacade
        /// </summary>
        public DataSet FindRecordExistByDateTimeFacade(DateTime Date)
        {
            // There is no try/catch here, so a failure reaches the caller as its original
            // exception type rather than as a LogonException.
            MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
            return _rule.FindRecordExistByDateTimeRules(Date);
        }
        /// <summary>
        /// FindRecordIsExistByDateTimeFacade
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(DateTime Date)
        {
            // Returns the rules layer's true/false answer for the given date directly, and like
            // the method above it does not wrap exceptions.
            MedTechniqueOfficeWorkLoadReportRules _rule = new MedTechniqueOfficeWorkLoadReportRules();
            return _rule.FindRecordIsExistByDateTimeRules(Date);
        }
        /// <summary>
        /// 药剂科工作量报表
        /// </summary>
        public DataSet ReturnDataSet(DateTime StartDate, DateTime EndDate)
        {
            // The report data comes from Report_BATJ_yyyjksgzlbb, not from
            // MedTechniqueOfficeWorkLoadReportRules, and the start and end dates are passed on
            // without any check of their order.
            BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_yyyjksgzlbb rule =
                new BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_yyyjksgzlbb();
            return rule.ReturnDataSet(StartDate, EndDate);
        }
        /// <summary>
        /// 药剂科工作量报表
        /// </summary>
        public DataSet ReturnDataSet(DateTime StartDate, DateTime EndDate, int iReportType)
        {
            BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_yyyjksgzlbb rule =
                new BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_yyyjksgzlbb();
            // iReportType is forwarded untouched, and its effect is decided entirely by the report
            // class.
            return rule.ReturnDataSet(StartDate, EndDate, iReportType);
        }
        #endregion
	}
}
