/*
 * Runs read-only report queries on clinic income per doctor. Three lookups return distinct values:
 * report items and summaries from D_SUMMARY_INFO, and the doctor, doctor office and executing
 * office combinations from D_ClinicDoctorIncomeStatic. The eight aggregate methods differ along
 * three choices: grouping by ReportItem or by Summary, summing SelfMoney or Money, and whether
 * rows are limited to one SickType. All eight filter OperateDate by the given range and total
 * BillFee and WorkCount per group. No method catches exceptions, so database errors reach the
 * caller unwrapped, unlike in the DAOs that rethrow as LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// EntityDAO 的摘要说明
    /// </summary>
    public class ClinicIncomeByDoctorStaticDAO
    {

        #region 构造函数
        /// <summary>
        /// Used by every query and assigned only by the constructor taking an IDataAccess. An
        /// instance built with the parameterless constructor throws NullReferenceException on any
        /// query.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        public ClinicIncomeByDoctorStaticDAO()
        {
        }

        public ClinicIncomeByDoctorStaticDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        /// <summary>
        /// Returns one row per distinct REPORTITEM. There is no ORDER BY, so the rows come back in
        /// whatever order the database returns them.
        /// </summary>
        public System.Data.DataSet FindReportItem()
        {
            DataSet DS = new DataSet();
            string strSQL = "";

            strSQL = "SELECT DISTINCT REPORTITEM FROM D_SUMMARY_INFO";
            this.data.ExecuteDataset(strSQL, DS);

            return DS;
        }

        public System.Data.DataSet FindSummary()
        {
            string strSQL = "select distinct Summary from D_SUMMARY_INFO";
            DataSet DS = new DataSet();
            data.ExecuteDataset(strSQL, DS);

            return DS;
        }

        /// <summary>
        /// A GROUP BY with no aggregates yields the distinct doctor, doctor office and executing
        /// office combinations over all dates. It can therefore list doctors who have no income in
        /// a range chosen for the other queries.
        /// </summary>
        public System.Data.DataSet FindDataForClinicIncomeStatic()
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE from D_ClinicDoctorIncomeStatic  group by DoctorName,DoctorOffice,EXECOFFICE";
            DataSet DS = new DataSet();
            data.ExecuteDataset(strSQL, DS);

            return DS;
        }

        /// <summary>
        /// BETWEEN includes both ends, so rows stamped exactly at StartTime or EndTime are counted.
        /// If EndTime is the midnight that starts a day, rows later that day fall outside. Each
        /// result row is one doctor, doctor office, executing office and report item, with
        /// SelfMoney, BillFee and WorkCount summed over the range.
        /// </summary>
        public System.Data.DataSet FindDataByReportAndSelfMoney(System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = @" select DoctorName,DoctorOffice,EXECOFFICE,ReportItem,sum(SelfMoney) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                                @"from D_ClinicDoctorIncomeStatic" +
                                @" where OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,reportItem";

            DataSet DS = new DataSet();

            QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }

        /// <summary>
        /// Uses the same grouping as the SelfMoney variant above, but sums Money and returns that
        /// total in a column named Money.
        /// </summary>
        public System.Data.DataSet FindDataByReportAndMoney(System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,ReportItem,sum(Money) Money,sum(BillFee) BillFee,sum(WorkCount) WorkCount" +
                                @" from D_ClinicDoctorIncomeStatic" +
                                @" where OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,reportItem";

            DataSet DS = new DataSet();

            QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }

        /// <summary>
        /// Groups by Summary instead of ReportItem and sums SelfMoney, so each row is one doctor,
        /// doctor office, executing office and summary.
        /// </summary>
        public System.Data.DataSet FindDataBySummaryAndSelfMoney(System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,Summary,sum(SelfMoney) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,Summary";

            DataSet DS = new DataSet();

            QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }

        /// <summary>
        /// Sums Money but names the result column SelfMoney. A caller therefore reads the total
        /// from a SelfMoney column whichever amount was summed.
        /// </summary>
        public System.Data.DataSet FindDataBySummaryAndMoney(System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,Summary,sum(Money) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,Summary";

            DataSet DS = new DataSet();

            QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }


        /// <summary>
        /// Adds a SickType equality test bound from p_PatientType to the ReportItem and SelfMoney
        /// grouping. Unlike the inpatient report, no value here stands for all types, so every call
        /// filters on the given SickType.
        /// </summary>
        public System.Data.DataSet FindDataByPatientTypeAndReportAndSelfMoney(string p_PatientType, System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,ReportItem,sum(SelfMoney) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where SickType = :p_PatientType and OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,reportItem";

            DataSet DS = new DataSet();

             QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":p_PatientType", p_PatientType);
            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }

        /// <summary>
        /// Sums Money but, like FindDataBySummaryAndMoney, returns the total under the column name
        /// SelfMoney.
        /// </summary>
        public System.Data.DataSet FindDataByPatientTypeAndReportAndMoney(string p_PatientType, System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,ReportItem,sum(Money) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where SickType = :p_PatientType and OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,reportItem";

            DataSet DS = new DataSet();

             QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":p_PatientType", p_PatientType);
            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }

        /// <summary>
        /// Combines the SickType filter with grouping by Summary and summing SelfMoney.
        /// </summary>
        public System.Data.DataSet FindDataByPatientTypeAndSummaryAndSelfMoney(string p_PatientType, System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,Summary,sum(SelfMoney) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where SickType = :p_PatientType and OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,Summary";

            DataSet DS = new DataSet();

             QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":p_PatientType", p_PatientType);
            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }


        /// <summary>
        /// Same as the method above except that Money is summed, again under the alias SelfMoney.
        /// </summary>
        public System.Data.DataSet FindDataByPatientTypeAndSummaryAndMoney(string p_PatientType, System.DateTime StartTime, System.DateTime EndTime)
        {
            string strSQL = "select DoctorName,DoctorOffice,EXECOFFICE,Summary,sum(Money) SelfMoney,sum(BillFee) BillFee,sum(WorkCount) WorkCount " +
                            @"from D_ClinicDoctorIncomeStatic" +
                                @" where SickType = :p_PatientType and OperateDate between :StartTime and :EndTime" +
                                    @" group by DoctorName,DoctorOffice,EXECOFFICE,Summary";

            DataSet DS = new DataSet();

             QueryParameterCollection paramCollection = new QueryParameterCollection();

            paramCollection.Add(":p_PatientType", p_PatientType);
            paramCollection.Add(":StartTime", StartTime);
            paramCollection.Add(":EndTime", EndTime);

            this.data.ExecuteDataset(strSQL, paramCollection, DS);
            return DS;
        }
    }
}
