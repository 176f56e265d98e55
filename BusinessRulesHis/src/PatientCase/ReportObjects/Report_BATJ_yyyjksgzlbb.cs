/*
 * Report strategy whose ReportCompute reads an office, an office ID and a start/end date range
 * from a positional parameter array. It then loads maintenance items and the office workload
 * record for the start date through DAOs built on the inherited DataAccess. Finally it passes the
 * original array to ProcessReportDate_BATJ_yyyjksgzlbb, whose value it returns.
 */
using System;
using System.Data;
using EntityData.His.PatientCase.Report_BaseData;
using EntityDAO.His.PatientCase.Report_BaseData;
using BusinessRules.His.PatientCase.ReportBase;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    public class Report_BATJ_yyyjksgzlbb : AbstractStrategy
    {
        private string _reportName;
        private string _ReportID;

        /// <summary>
        /// Leaves the report name null until ReportName is set; neither constructor sets ReportID.
        /// </summary>
        public Report_BATJ_yyyjksgzlbb()
        {
        }

        public Report_BATJ_yyyjksgzlbb(string reportName)
        {
            this._reportName = reportName;
        }

        public override string ReportID
        {
            get
            {
                return _ReportID;
            }

            set
            {
                _ReportID = value;
            }
        }

        public override string ReportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                _reportName = value;
            }
        }

        /// <summary>

        /// 报表计算

        /// </summary>

        public override DataSet ReportCompute(params object[] reportParams)
        {
            //获取报表参数
            string office = reportParams.GetValue(0).ToString();
            // Positions are fixed: entries 0 and 1 must be non-null because ToString is called on
            // them, and entries 2 and 3 must be boxed DateTime values or the cast throws; fewer
            // than four entries throws IndexOutOfRangeException.
            string OFFICEID = reportParams.GetValue(1).ToString();
            DateTime dateTimeStart = (DateTime)reportParams.GetValue(2);
            DateTime dateTimeEnd = (DateTime)reportParams.GetValue(3);
            MedTechniqueMaintenanceData medicineAntibioticsData = new MedTechniqueMaintenanceData();
            MedTechniqueOfficeWorkLoadReportData medOfficeLoadData = new MedTechniqueOfficeWorkLoadReportData();


            MedTechniqueMaintenanceDAO medicinemaintanceDAO = new MedTechniqueMaintenanceDAO(DataAccess);
            medicineAntibioticsData = (MedTechniqueMaintenanceData)medicinemaintanceDAO.FindAllItemsDAO();
            MedTechniqueOfficeWorkLoadReportDAO medTechOfficeDao = new MedTechniqueOfficeWorkLoadReportDAO(DataAccess);
            // The lookup takes only the start date; the end date is not passed here.
            medOfficeLoadData = (MedTechniqueOfficeWorkLoadReportData)medTechOfficeDao.FindRecordExistByDateTimeDAO(dateTimeStart);
            // The raw array is forwarded rather than the parsed values, so the callee reads the
            // same positional layout.
            return ProcessReportDate_BATJ_yyyjksgzlbb(reportParams);

        }

        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            return null;
        }

        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
        }

        public DataSet ProcessReportDate_BATJ_yyyjksgzlbb(params object[] reportParams)
        {
            return null;
        }
    }
}
