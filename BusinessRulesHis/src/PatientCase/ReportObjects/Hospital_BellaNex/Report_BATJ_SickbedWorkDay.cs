/*
 * Builds the sickbed work-day report for a date range: a connection from
 * DataAccessFactory.instance is opened, SickbedWorkDayDAO fills the DataSet, and the connection is
 * closed afterward, with DAO failures rethrown as LogonException.
 */
using System;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase;
using Sylatro.Data;
using EntityDAO.His.PatientCase.ReportObjects.Hospital_BellaNex;

namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    public class Report_BATJ_SickbedWorkDay
    {
        public Report_BATJ_SickbedWorkDay()
        { }
        public System.Data.DataSet ReturnDataSet(DateTime StartDate, DateTime EndDate,Boolean isINHOSDOCTOR)
        {
            System.Data.DataSet set = new System.Data.DataSet();
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();

            conn.Open();
            try
            {

                SickbedWorkDayDAO dao = new SickbedWorkDayDAO(conn);
                // The empty DataSet created above is replaced by the DAO's result; on an exception
                // nothing is returned.
                set = dao.SelectRecordByOfficeIdDAO(StartDate, EndDate, isINHOSDOCTOR);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
            return set;
        }

    }
}
