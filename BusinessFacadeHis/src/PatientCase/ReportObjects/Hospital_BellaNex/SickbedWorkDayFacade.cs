/*
 * Passes a date range and the isINHOSDOCTOR flag straight to
 * Report_BATJ_SickbedWorkDay.ReturnDataSet and returns its DataSet. There is no try/catch here, so
 * exceptions reach the caller as they were raised.
 */
using System;
using System.Data;

namespace BusinessFacade.His.PatientCase.ReportObjects.Hospital_BellaNex
{
	public class SickbedWorkDayFacade : MarshalByRefObject
	{
		public SickbedWorkDayFacade()
		{
		}
   
		public DataSet ReturnDataSet(DateTime StartDate , DateTime EndDate , bool isINHOSDOCTOR)
		{
			BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_SickbedWorkDay rules = new BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_BATJ_SickbedWorkDay();
			return rules.ReturnDataSet(StartDate , EndDate , isINHOSDOCTOR);
		}
	}
}
