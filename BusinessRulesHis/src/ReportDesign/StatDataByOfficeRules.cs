/*
 * Builds a report for a time range with one row per office and registration class, holding money
 * totals and head counts. GetReportForStatDataByOffice opens its own connection and calls
 * BuildDataForTT to create an empty TT table in the shared dsTT field. It then calls AddDataForTT
 * to fill that table, so the two calls must run in that order. AddDataForTT takes its rows from
 * one base query and joins six other query results onto them by registerclass and
 * registerofficeid, then sums the money columns. Office names are then looked up, and the rows can
 * be narrowed to a single office name.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;
namespace BusinessRules.His.ReportDesign
{
    public class StatDataByOfficeRules
    {

        /// <summary>
        /// Shared by all three methods: BuildDataForTT replaces it, AddDataForTT appends to it and
        /// GetReportForStatDataByOffice returns it, so two reports run at the same time on one
        /// instance would share this table.
        /// </summary>
        DataSet dsTT ;
        
        private DataSet BuildDataForTT()
        {
            dsTT = new  DataSet();
            
            
            // The office column stays empty here and in AddDataForTT; only
            // GetReportForStatDataByOffice fills it.
            DataTable newTable = new DataTable("TT");
            
            newTable.Columns.Add("office", typeof(string));
            newTable.Columns.Add("REGISTERID", typeof(string));
            newTable.Columns.Add("Registerofficeid", typeof(string));
            newTable.Columns.Add("RegisterClass", typeof(string));
            newTable.Columns.Add("RegisterFee", typeof(decimal));
            newTable.Columns.Add("ExamineMoney", typeof(decimal));
            newTable.Columns.Add("BackRegisterFee", typeof(decimal));
            newTable.Columns.Add("BackExamineMoney", typeof(decimal));
            newTable.Columns.Add("CaseCost", typeof(decimal));
            newTable.Columns.Add("BackCaseCost", typeof(decimal));
            newTable.Columns.Add("BespeakMoney", typeof(decimal));
            newTable.Columns.Add("BackBespeakMoney", typeof(decimal));
            newTable.Columns.Add("CHECKFEE", typeof(decimal));
            newTable.Columns.Add("BackCHECKFEE", typeof(decimal));
            newTable.Columns.Add("TotalMoney", typeof(decimal));
            newTable.Columns.Add("PersonAmount", typeof(int));
            newTable.Columns.Add("BespeakAmount", typeof(int));
            
            dsTT.Tables.Add(newTable);
                    return dsTT;


        }


        /// <summary>
        /// Needs BuildDataForTT to have run first, because rows are created from and added to
        /// dsTT.Tables[0]. Each row of the FindDataByTime result becomes one report row, and rows
        /// in the other results whose key matches no base row are ignored.
        /// </summary>
        private DataSet AddDataForTT(IDataAccess data,DateTime StartTime,DateTime EndTime)
        {
            DataSet tb = new DataSet();
            
            DataSet tb1 = new DataSet();
        
            DataSet tb2 = new DataSet();
            
            
            DataSet tb4 = new DataSet();
            
            
            DataSet tb5 = new DataSet();
         
            
            DataSet tb6 = new DataSet();
            
            
          
            DataSet tb7 = new DataSet();

            // Each query gets its own DAO on the same open connection; only Tables[0] of each
            // result is read.
            tb= new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataByTime( StartTime, EndTime);

            tb1 = new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataOne(StartTime,EndTime);
           
            tb2 = new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataBackOne(StartTime,EndTime);
             
            tb4 =new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataForBespeakMoney(StartTime,EndTime);
            
            tb5 =new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataForBackBespeakMoney(StartTime,EndTime);
             
            tb6 =new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataForPersonAmount(StartTime,EndTime);
           
            tb7 =new EntityDAO.His.ReportDesign.StatDataByOfficeDAO(data).FindDataForBespeakAmount(StartTime,EndTime);
        
            for (int i = 0; i < tb.Tables[0].Rows.Count; i++)
            {
                DataRow dr = dsTT.Tables[0].NewRow();

                dr["Registerofficeid"] = tb.Tables[0].Rows[i]["REGISTEROFFICEID"];

                dr["RegisterClass"] = tb.Tables[0].Rows[i]["REGISTERCLASS"];

                // Money columns start at 0 so that TotalMoney can be summed even when no detail
                // row matches. Column names are looked up without regard to case, so CheckFee and
                // BackCheckFee write to the CHECKFEE and BackCHECKFEE columns.
                dr["RegisterFee"] = 0;
                dr["ExamineMoney"] = 0;
                dr["CaseCost"] = 0;
                dr["CheckFee"] = 0;
                dr["BackRegisterFee"] = 0;
                dr["BackExamineMoney"] = 0;
                dr["BackCaseCost"] = 0;
                dr["BackCheckFee"] = 0;

                // No break here, so if several rows match, the last one wins; with no match these
                // four columns keep 0.
                for (int j = 0; j < tb1.Tables[0].Rows.Count; j++)
                {
                    if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb1.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb1.Tables[0].Rows[j]["registerofficeid"].ToString())
                    {
                        dr["RegisterFee"] = tb1.Tables[0].Rows[j]["RegisterFee"];

                        dr["ExamineMoney"] = tb1.Tables[0].Rows[j]["ExamineMoney"];

                        dr["CaseCost"] = tb1.Tables[0].Rows[j]["CaseCost"];
                       
                         dr["CheckFee"] = tb1.Tables[0].Rows[j]["CHECKFEE"];
                     }
                 
                }

                // The first matching row fills the refund columns and break keeps its values; with
                // no match (or an empty tb2) they keep 0.
                for (int j = 0; j < tb2.Tables[0].Rows.Count; j++)
                {
                    if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb2.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb2.Tables[0].Rows[j]["registerofficeid"].ToString())
                    {
                        dr["BackRegisterFee"] = tb2.Tables[0].Rows[j]["BackRegisterFee"];

                        dr["BackExamineMoney"] = tb2.Tables[0].Rows[j]["BackExamineMoney"];

                        dr["BackCaseCost"] = tb2.Tables[0].Rows[j]["BackCaseCost"];

                        dr["BackCheckFee"] = tb2.Tables[0].Rows[j]["BackCheckFee"];

                        break;
                    }


                }
                // An empty result sets 0 directly. Otherwise the else branch writes 0 for each row
                // that does not match until break stops at the first match, so the first match
                // wins and no match leaves 0.
                if (tb4.Tables[0].Rows.Count == 0)
                    dr["BespeakMoney"] = 0;
                
                else
                {
                    
                    for (int j = 0; j < tb4.Tables[0].Rows.Count; j++)
                    {
                        if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb4.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb4.Tables[0].Rows[j]["registerofficeid"].ToString())
                        {
                            dr["BespeakMoney"] = tb4.Tables[0].Rows[j]["BespeakMoney"];
                            break;
                        }
                        else dr["BespeakMoney"] = 0;
                    
                    }
                }
                if (tb5.Tables[0].Rows.Count == 0)
                    dr["BackBespeakMoney"] = 0;

                else
                {

                    for (int j = 0; j < tb5.Tables[0].Rows.Count; j++)
                    {
                        if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb5.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb5.Tables[0].Rows[j]["registerofficeid"].ToString())
                        {
                            dr["BackBespeakMoney"] = tb5.Tables[0].Rows[j]["BackBespeakMoney"];
                            break;
                        }
                        else dr["BackBespeakMoney"] = 0;

                    }
                }

                // Follows the same first-match rule, but has no branch for an empty result: if tb6
                // has no rows the loop body never runs and PersonAmount is not assigned.
                for (int j = 0; j < tb6.Tables[0].Rows.Count; j++)
                {
                    if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb6.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb6.Tables[0].Rows[j]["registerofficeid"].ToString())
                    {
                        dr["PersonAmount"] = tb6.Tables[0].Rows[j]["PersonAmount"];
                        break;
                     }
                    else dr["PersonAmount"] = 0;
                }
                if(tb7.Tables[0].Rows.Count==0)
                    dr["BespeakAmount"] = 0;
                
                else
                {
                    for (int j = 0; j < tb7.Tables[0].Rows.Count; j++)
                    {
                        if (tb.Tables[0].Rows[i]["registerclass"].ToString() == tb7.Tables[0].Rows[j]["registerclass"].ToString() && tb.Tables[0].Rows[i]["registerofficeid"].ToString() == tb7.Tables[0].Rows[j]["registerofficeid"].ToString())
                        {
                            dr["BespeakAmount"] = tb7.Tables[0].Rows[j]["BespeakAmount"];
                            break;
                        }
                        else dr["BespeakAmount"] = 0;
                    }
                }
                // All ten money columns, refund columns included, are added as stored. For
                // example, RegisterFee 5, ExamineMoney 20 and CaseCost 3 with every other column 0
                // give TotalMoney 28. A DBNull copied from a matched row would make
                // Convert.ToDecimal throw.
                dr["TotalMoney"] = Convert.ToDecimal(dr["RegisterFee"]) + Convert.ToDecimal(dr["ExamineMoney"]) + Convert.ToDecimal(dr["BackRegisterFee"]) + Convert.ToDecimal(dr["BackExamineMoney"])+Convert.ToDecimal(dr["CaseCost"])+Convert.ToDecimal(dr["BackCaseCost"])+Convert.ToDecimal(dr["BespeakMoney"])+Convert.ToDecimal(dr["BackBespeakMoney"])+Convert.ToDecimal(dr["CheckFee"])+Convert.ToDecimal(dr["BackCheckFee"]);
                dsTT.Tables[0].Rows.Add(dr);
            }
            return dsTT;
        }

        /// <summary>
        /// 得到科室数据统计
        /// </summary>
        public DataSet GetReportForStatDataByOffice( string OfficeType, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // The returned DataSets are ignored because both methods also leave their result in
            // dsTT.
            BuildDataForTT();
            AddDataForTT(data,StartTime, EndTime);
            DataSet DATAStatDataByOffice=new DataSet();
            
            DataSet DATAStatOfficeDoctor = new DataSet();
           
            try
            {
                StatDataByOfficeDAO StatDataByOfficeDao = new StatDataByOfficeDAO(data);
                
                DATAStatOfficeDoctor = StatDataByOfficeDao.FindDataFromTOffice();//数据来自T_OFFICE
                
                // Assigns the same DataSet object, so the name lookup and deletions below change
                // dsTT itself.
                DATAStatDataByOffice=dsTT;
                
                for (int i = 0; i < DATAStatDataByOffice.Tables[0].Rows.Count; i++)
                {
                    for (int j = 0; j < DATAStatOfficeDoctor.Tables[0].Rows.Count; j++)
                    {
                        // Office ids are compared as strings with no break, so if several T_OFFICE
                        // rows share an id the last name wins. With no match, office stays null
                        // and reads as an empty string.
                        if (DATAStatOfficeDoctor.Tables[0].Rows[j]["officeid"].ToString() == DATAStatDataByOffice.Tables[0].Rows[i]["Registerofficeid"].ToString())
                        {
                            DATAStatDataByOffice.Tables[0].Rows[i]["office"] = DATAStatOfficeDoctor.Tables[0].Rows[j]["office"].ToString();
                        }
                    }
                }

                // An empty OfficeType returns every row. Otherwise only rows whose looked-up
                // office name equals OfficeType survive, so rows that found no name are removed as
                // well.
                if (OfficeType == "")
                {
                    return  DATAStatDataByOffice;
                }
                else
                {
                    // Counting down from the last row means a removed row cannot shift the rows
                    // still to be checked. For example, with three rows for offices A, B and A and
                    // OfficeType A, only index 1 is deleted.
                    for(int num=DATAStatDataByOffice.Tables[0].Rows.Count;num>0;num--)
                    {
                        if (DATAStatDataByOffice.Tables[0].Rows[num-1]["office"].ToString() != OfficeType)
                        {
                            DATAStatDataByOffice.Tables[0].Rows[num - 1].Delete();
                         }
                    
                    }

                    return DATAStatDataByOffice;
                }


              
            }
            finally
            {
                data.Close();
            }
        }
      

        

    }
}
