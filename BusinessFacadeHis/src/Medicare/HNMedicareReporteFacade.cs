/*
 * Runs two date-range report queries. Each method creates a new rules object for the call, passes
 * both times through unchanged and returns the rules' DataSet, so no state carries between calls.
 * Any exception is rethrown as LogonException, with the original kept as the inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
     public class HNMedicareReporteFacade : MarshalByRefObject
     {
         public DataSet GetMedicareReporte(DateTime startetime, DateTime endtime)
         {
             try
             {
                 BusinessRules.His.Medicare.HNMedicareReporteRules rules = new BusinessRules.His.Medicare.HNMedicareReporteRules();

                 return rules.GetMedicareReporte(startetime, endtime);
             }
             catch (Exception ex)
             {
                 // The message is copied, so callers see the same text under one exception type.
                 throw new LogonException(ex.Message, ex);
             }
         }

         public DataSet DeparteReporte(DateTime startetime, DateTime endtime)
         {
             try
             {
                 BusinessRules.His.Medicare.HNMedicareReporteRules rules = new BusinessRules.His.Medicare.HNMedicareReporteRules();

                 return rules.DeparteReporte(startetime, endtime);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
     }
}
