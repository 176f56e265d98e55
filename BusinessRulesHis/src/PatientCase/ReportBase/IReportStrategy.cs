/*
 * Declares what a report strategy must provide: a name and id, read-only field and fixed-data
 * lists, a settable data-access handle, and methods that compute, load and save report DataSets,
 * taking their arguments by position through params object arrays.
 */
using System.Data;
using System.Collections;
using Sylatro.Data;

namespace BusinessRules.His.PatientCase.ReportBase
{
    public interface IReportStrategy
    {
        string ReportName
        {
            get;
            set;
        }

        string ReportID
        {
            get;
            set;
        }

        ArrayList FieldList { get;}
        ArrayList FixDataList { get;}
        /// <summary>
        /// Settable, so a caller can hand the strategy a connection; the interface says nothing
        /// about who opens or closes it.
        /// </summary>
        IDataAccess DataAccess
        {
            get;
            set;
        }

        DataSet ReportDataSet(string reportName, string flag);

        DataSet ReportCompute(params object[] reportParams);
        void ReportComputeFromFirstPage(params object[] reportParams);
        DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams);
        void SavaReportData(DataSet DetailData,string operater);
        void SavaReportData(DataSet DetailData);

        void SavaReportData_Improve(DataSet DetailData);

        DataSet LoadReportDataSet(params object[] reportParams);

        DataSet LoadReportDataSet_Improve(params object[] reportParams);

        DataSet LoadReportDataSet_Improve_WT5B(params object[] reportParams);

        DataSet LoadReportDataSet_YJ(params object[] reportParams);
    }
}
