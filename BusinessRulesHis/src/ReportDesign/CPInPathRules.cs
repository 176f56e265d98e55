/*
 * Builds the clinical-pathway in-path report by fetching rows from CPInPathDAO, adding four
 * computed columns and filling them row by row. STATUS comes from the discharge-standard
 * dictionary entry whose Dicvalue matches ISNORMAL; when no entry matches, it comes from comparing
 * the entry and exit times. INPATHDAYS counts whole days spent in the path. SUMMONEY and
 * INPATHMONEY are the source amounts rounded to two decimal places.
 */
using System;
using System.Linq;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.ReportDesign;
using EntityData.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;

namespace BusinessRules.His.ReportDesign
{
    public class CPInPathRules
    {
        public DataSet GetInPathDataSet(DateTime? startTime,DateTime? endTime,string officeID,string pathid)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Open sits inside try, so a failed open is also wrapped and finally still calls
                // Close.
                Dal.Open();
                CPInPathDAO CPInPathdao = new CPInPathDAO(Dal);
                DataSet OperationData = CPInPathdao.GetInpathMoney1(startTime, endTime, officeID, pathid);
                // An empty result returns early without the four added columns, so callers cannot
                // rely on those columns when there are no rows.
                if (OperationData.Tables[0].Rows.Count == 0)
                    return OperationData;
                OperationData.Tables[0].Columns.Add("SUMMONEY", typeof(decimal));
                OperationData.Tables[0].Columns.Add("INPATHMONEY", typeof(decimal));
                OperationData.Tables[0].Columns.Add("STATUS", typeof(string));
                OperationData.Tables[0].Columns.Add("INPATHDAYS", typeof(int));

                // The discharge-standard dictionary is loaded once before the loop and then
                // searched in memory for each row.
                EntityList<CPPathdicData> listcppathdic = new CPPathdicRules().Get("DICTYPE = '出院标准类别'", true, "Dicvalue");
                String ipid;
                String pid;
                String currentstatus;
                DateTime outpath;
                DateTime inpath;
                foreach (DataRow row in OperationData.Tables[0].Rows)
                {
                    ipid = row["INHOSID"].ToString();
                    pid = row["PATIENTSCLINICALID"].ToString();
                    currentstatus = row["CURRENTINHOSMARK"].ToString();
                    // Empty text makes Parse throw, which fails the whole report; an exit that has
                    // not been recorded is recognised below only as DateTime.MinValue.
                    outpath = DateTime.Parse(row["OUTPATHTIME"].ToString());
                    inpath = DateTime.Parse(row["INTOPATHTIME"].ToString());

                    // A dictionary entry whose Dicvalue equals ISNORMAL supplies the status name;
                    // when there is none, the status falls back to comparing the entry and exit
                    // times.
                    CPPathdicData cppd = listcppathdic.Where(o => o.Dicvalue == row["ISNORMAL"].ToString()).FirstOrDefault();
                    if (cppd != null)
                    {
                        row["STATUS"] = cppd.Dicname;
                    }
                    else
                    {
                        // An entry time later than the exit time counts as still in the path, and
                        // this includes an exit of DateTime.MinValue.
                        if (inpath > outpath)
                        {
                            row["STATUS"] = "在径";
                        }
                        else
                        {
                            row["STATUS"] = "非正常出径";
                        }
                    }
                    #region 出径日与入径日差
                    if(outpath==DateTime.MinValue)
                    {
                         // With no exit, days are counted up to now; Days truncates, so 2 days and
                         // 23 hours gives 2.
                         row["INPATHDAYS"] = DateTime.Now.Subtract(inpath).Days;
                    }
                    else
                    {
                        row["INPATHDAYS"] = outpath.Subtract(inpath).Days;
                    }
                     #endregion 
                    decimal summoney = 0;
                    // A value that fails to parse leaves the amount at 0 instead of throwing.
                    decimal.TryParse(row["TOTALCONSUMEMONEY"].ToString(), out summoney);
                    // AwayFromZero rounds 2.345 to 2.35, where the default banker's rounding would
                    // give 2.34.
                    row["SUMMONEY"] = Math.Round(summoney, 2, MidpointRounding.AwayFromZero);
                    decimal inpathmoney = 0;
                    decimal.TryParse(row["MONEY"].ToString(), out inpathmoney);
                    row["INPATHMONEY"] = Math.Round(inpathmoney, 2, MidpointRounding.AwayFromZero);

                }

                return OperationData;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
    }
}
