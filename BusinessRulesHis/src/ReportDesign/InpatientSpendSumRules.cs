/*
 * Builds spend summary report data either for one inpatient or for a whole inpatient office. The
 * choice depends on whether the office argument is the string "0". The patient path reads the
 * admission record, fee type, office and per-item totals through InpatientSpendSumDAO, then writes
 * one row per item, repeating the patient fields on every row. The office path copies the DAO's
 * rows by matching column names into the same table layout, which has an extra SumMoney column.
 * Each request opens one connection, shares it with every DAO call it makes, closes it in finally
 * and surfaces errors as LogonException.
 */
using System;
using System.Collections.Generic;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.ReportDesign;
using Sylatro.ExceptionManagement;
using System.Runtime.Remoting.Messaging;

namespace BusinessRules.His.ReportDesign
{
    public class InpatientSpendSumRules
    {
        /// <summary>
        /// 取得指定病人的一种费用
        /// </summary>
        /// <param name="inpatientID"></param>
        /// <returns></returns>
        public DataSet GetInpatientSpendSumReport(string inpatientID,string inHosOffice, DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                InpatientSpendSumDAO dao=new InpatientSpendSumDAO(dataAccess);
                // The exact string "0" selects the single-patient report, and any other value is
                // treated as an office identifier.
                if (inHosOffice == "0")
                {
                    return InPatientSpend(dao, inpatientID, startTime, endTime);
                }
                else
                {
                    return InHosOfficeSpend(dao, inHosOffice, startTime, endTime);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// If no admission row is found, the header fields keep their defaults: DateTime.MinValue,
        /// zeros and empty strings.
        /// </summary>
        private DataSet InPatientSpend(InpatientSpendSumDAO dao,string inpatientID, DateTime startTime, DateTime endTime)
        {
            DateTime inHosDate=DateTime.MinValue;
            string patientName=string.Empty;
            string bedID=string.Empty ;
            string inHosID=inpatientID;
            int inHosMark=0 ;
            string feeType = string.Empty;
            decimal advance=0;
            decimal totalMoney = 0;
            string inHosOffice = string.Empty;
            int inHosState=0;


            DataSet resultDs = CreateInpatientData();
            DataSet inHosDs=dao.GetInHosRecodeData(inpatientID);
            // Only the first admission row is used when the DAO returns several. A field that
            // TryParse cannot parse ends up as its type's default, the same value it started with.
            if (inHosDs.Tables[0].Rows.Count > 0)
            {
                DateTime.TryParse(inHosDs.Tables[0].Rows[0]["ENTERHOSDATE"].ToString(), out inHosDate);
                int.TryParse(inHosDs.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString(), out inHosMark);
                decimal.TryParse(inHosDs.Tables[0].Rows[0]["AdvanceMoney"].ToString(),out advance);
                decimal.TryParse(inHosDs.Tables[0].Rows[0]["TOTALCONSUMEMONEY"].ToString(), out totalMoney);
                bedID = inHosDs.Tables[0].Rows[0]["OFFICEBEDID"].ToString();
                patientName = inHosDs.Tables[0].Rows[0]["PATIENTNAME"].ToString();
                // Unlike the TryParse fields above, a non-numeric INHOSSTATE throws here, and the
                // public method turns that into LogonException.
                inHosState = Convert.ToInt32(inHosDs.Tables[0].Rows[0]["INHOSSTATE"].ToString());
            }
            feeType =dao.GetFreeType (inpatientID);
            inHosOffice = dao.GetInHosOffice(inpatientID);
            // inHosMark comes from the admission row, so it is 0 when no row was found.
            Dictionary<string, decimal> dicInHosOfDay = dao.GetInHosSum(inpatientID, inHosMark, startTime, endTime); 

            // Adds one output row per invoice item, with the patient header copied into each row.
            // An empty dictionary gives an empty table even when the patient exists.
            foreach (string key in dicInHosOfDay.Keys)
            {
                DataRow newRow = resultDs.Tables[0].NewRow();
                newRow["INVOICEITEM"] = key;
                newRow["Money"] = dicInHosOfDay[key];
                newRow["InHosDate"] = inHosDate;
                newRow["PatientName"] = patientName;
                newRow["InHosOffice"] = inHosOffice;
                newRow["BedID"] = bedID;
                newRow["InHosID"] = inHosID;
                newRow["CURRENTINHOSMARK"] = inHosMark;
                newRow["FeeType"] = feeType;
                newRow["TotalMoney"] = totalMoney;
                newRow["Advance"] = advance;
                newRow["INHOSSTATE"] = inHosState;
                resultDs.Tables[0].Rows.Add(newRow);
            }
            return resultDs;
        }

        private DataSet InHosOfficeSpend(InpatientSpendSumDAO dao, string inHosOffice, DateTime startTime, DateTime endTime)
        {
            DataSet resultDs=CreateInHosOfficeData();
            DataSet inHosDs= dao.GetInHosData(inHosOffice, startTime, endTime);
            DataSetFill(inHosDs, resultDs);
            // SumMoney is written on the first row only, using that row's InHosID. For example,
            // with three copied rows, rows 1 and 2 keep DBNull in SumMoney.
            if (resultDs.Tables[0].Rows.Count > 0)
            {
                resultDs.Tables[0].Rows[0]["SumMoney"] = dao.GetSumMoney(inHosOffice, resultDs.Tables[0].Rows[0]["InHosID"].ToString(), startTime, endTime);
            }
            return resultDs;
        }

        /// <summary>
        /// Copies every row of table 0 of the source into table 0 of the target, appending to rows
        /// already there. A null argument makes the method do nothing.
        /// </summary>
        private void DataSetFill(DataSet formDS,DataSet toDS)
        {
            if (formDS == null || toDS == null)
                return;
            formDS.CaseSensitive = false;
            toDS.CaseSensitive = false;
            DataColumnCollection fromColumn = formDS.Tables[0].Columns;
            DataColumnCollection toColumn = toDS.Tables[0].Columns;
            foreach (DataRow findRow in formDS.Tables[0].Rows)
            {
                DataRow newRow = toDS.Tables[0].NewRow();
                SetRow(findRow, fromColumn, newRow, toColumn);
                toDS.Tables[0].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Copies only the columns whose names exist in both tables. Target-only columns such as
        /// SumMoney keep their default, and a value that cannot convert to the target column's type
        /// throws on assignment.
        /// </summary>
        private void SetRow(DataRow fromRow, DataColumnCollection fromColumn, DataRow toRow, DataColumnCollection toColumn)
        {
            foreach (DataColumn dc in fromColumn)
            {
                if (toColumn.Contains(dc.ColumnName))
                {
                    toRow[dc.ColumnName] = fromRow[dc.ColumnName];
                }
            }
        }

        /// <summary>
        /// This schema is shared by both report paths, so its column names must match those the DAO
        /// returns for DataSetFill to copy values.
        /// </summary>
        private DataTable CreateInHosTable()
        {
            DataTable resultDT = new DataTable("InHosSumOfDay");
            resultDT.Columns.Add("InHosDate", typeof(DateTime));
            resultDT.Columns.Add("PatientName", typeof(string));
            resultDT.Columns.Add("InHosOffice", typeof(string));
            resultDT.Columns.Add("BedID", typeof(string));
            resultDT.Columns.Add("InHosID", typeof(string));
            resultDT.Columns.Add("CURRENTINHOSMARK", typeof(int));
            resultDT.Columns.Add("FeeType", typeof(string));
            resultDT.Columns.Add("Advance", typeof(decimal));
            resultDT.Columns.Add("TotalMoney", typeof(decimal));
            resultDT.Columns.Add("INVOICEITEM", typeof(string));
            resultDT.Columns.Add("Money", typeof(decimal));
            resultDT.Columns.Add("INHOSSTATE", typeof(int));
            return resultDT;
        }

        private DataSet CreateInpatientData()
        {
            DataSet resultDs = new DataSet();
            DataTable dt = CreateInHosTable();
            resultDs.Tables.Add(dt);
            return resultDs;
        }

        /// <summary>
        /// SumMoney is added only for the office report and filled afterwards by InHosOfficeSpend.
        /// </summary>
        private DataSet CreateInHosOfficeData()
        {
            DataSet resultDs = new DataSet();
            DataTable dt = CreateInHosTable();
            dt.Columns.Add("SumMoney", typeof(decimal)); 

            resultDs.Tables.Add(dt);
            return resultDs;
        }
    }
}
