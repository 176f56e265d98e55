/*
 * Builds registration statistics per registering office, register class and doctor for a time
 * range. FindRegisterAmount supplies the base rows, and later queries are merged into them by
 * matching those three keys: bespeak counts first, then register fees. Case cost and bespeak money
 * are then collected per register id in a scratch table and appended as new rows. A final pass
 * totals the five money columns and fills office and doctor names from the office and user
 * lookups. All DAOs share one connection, closed in finally, and errors are rethrown as a plain
 * Exception, not LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;


namespace BusinessRules.His.ReportDesign
{
    public class StatDataByOfficeDoctorRules
    {
        /// <summary>
        /// 根据挂号科室医生类别统计执行开始时间和结束时间查询挂号科室医生类别统计信息
        /// </summary>
        /// <param name="startTime">执行开始时间</param>
        /// <param name="endTime">执行结束时间</param>
        /// <returns>挂号科室医生类别统计信息</returns>
        public DataSet FindStatDataByOfficeDoctor(DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                EntityDAO.His.ReportDesign.StatDataByOfficeDoctorDAO officeDoctorDao = new EntityDAO.His.ReportDesign.StatDataByOfficeDoctorDAO(dataAccess);
                DataSet ds = officeDoctorDao.FindRegisterAmount(startTime,endTime);
                DataSet dsBespeakAmount = officeDoctorDao.FindBespeakAmount(startTime, endTime);
                DataRow[] drs = null;
                DataRow dr ;
                foreach(DataRow drBespeakAmount in dsBespeakAmount.Tables[0].Rows)
                {
                    dr = (DataRow)drBespeakAmount;
                    // Matches on the three key columns. Bespeak rows with no base row are dropped,
                    // and only the first matching base row receives the count.
                    drs = ds.Tables["RegisterData"].Select("Registerofficeid = '" + dr["Registerofficeid"].ToString() + "' AND RegisterClass = '" + dr["RegisterClass"].ToString() + "' AND DoctorId = '" + dr["DoctorId"].ToString() + "'");
                    if(drs.Length>0)
                    {
                        // BespeakAmount takes the RegisterAmount column of the bespeak query.
                        drs[0]["BespeakAmount"] = dr["RegisterAmount"];
                    }
                }
                drs = null;
                DataSet dsRegister = officeDoctorDao.FindRegisterData(startTime, endTime);
                foreach (DataRow drRegister in dsRegister.Tables[0].Rows)
                {
                    // Uses the same three-key match as above, so fee rows without a base row are
                    // ignored.
                    drs = ds.Tables["RegisterData"].Select("Registerofficeid = '" + drRegister["Registerofficeid"].ToString() + "' AND RegisterClass = '" + drRegister["RegisterClass"].ToString() + "' AND DoctorId = '" + drRegister["DoctorId"].ToString() + "'");
                    if (drs.Length > 0)
                    {
                        drs[0]["RegisterFee"] = drRegister["RegisterFee"];
                        drs[0]["ExamineMoney"] = drRegister["ExamineMoney"];
                        drs[0]["CaseCost"] = drRegister["CaseCost"];
                        drs[0]["CheckFee"] = drRegister["CheckFee"];
                        drs[0]["BespeakMoney"] = drRegister["BespeakMoney"];
                    }
                }
                drs = null;
                DataRow drDetails = null;
                DataSet dsCaseCostBespeakMoney = null;
                // A scratch table of case cost and bespeak money per key, so both queries can be
                // merged before the amounts reach RegisterData.
                DataSet dsBkMoney = CreateNotBackMoneyData();

                DataSet dsCaseCost = officeDoctorDao.FindCaseCost(startTime, endTime);
                // Each register id is looked up on its own, and only the first row of the lookup
                // is read. Rows whose case cost is not positive are skipped. Each positive case
                // cost adds its own scratch row without checking for an existing key.
                foreach (DataRow o in dsCaseCost.Tables[0].Rows)
                {
                    dsCaseCostBespeakMoney = officeDoctorDao.FindCaseCostBespeakMoney(o["REGISTERID"].ToString());
                    if (Convert.ToDouble(dsCaseCostBespeakMoney.Tables[0].Rows[0]["CaseCost"]) > 0)
                    {
                        drDetails = dsBkMoney.Tables["NotBackMoneyData"].NewRow();
                        drDetails["Registerofficeid"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["Registerofficeid"];
                        drDetails["RegisterClass"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["RegisterClass"];
                        drDetails["DoctorId"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["DoctorId"];
                        drDetails["CaseCost"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["CaseCost"];
                        drDetails["BespeakMoney"] = 0;
                        dsBkMoney.Tables["NotBackMoneyData"].Rows.Add(drDetails);
                    }
                }
                DataSet dsBespeakMoney = officeDoctorDao.FindBespeakMoney(startTime, endTime);
                // Example: register ids A and B share a key. A has case cost 5 and bespeak money
                // 3, and B has case cost 0 and bespeak money 2. The case cost pass adds one row
                // (5, 0). A then raises the bespeak money to 3 and B raises it to 5, leaving one
                // row (5, 5).
                foreach (DataRow o in dsBespeakMoney.Tables[0].Rows)
                {
                    dr = (DataRow)o;
                    dsCaseCostBespeakMoney = officeDoctorDao.FindCaseCostBespeakMoney(dr["REGISTERID"].ToString());
                    if (Convert.ToDouble(dsCaseCostBespeakMoney.Tables[0].Rows[0]["BespeakMoney"]) > 0)
                    {
                        // Reuses the case cost row for the same key when there is one, otherwise
                        // adds a new row with zero case cost; a later register id with the same
                        // key adds its bespeak money to the earlier amount.
                        drs = dsBkMoney.Tables[0].Select("Registerofficeid = '" + dsCaseCostBespeakMoney.Tables[0].Rows[0]["Registerofficeid"].ToString() + "' AND RegisterClass = '" + dsCaseCostBespeakMoney.Tables[0].Rows[0]["RegisterClass"].ToString() + "' AND DoctorId = '" + dsCaseCostBespeakMoney.Tables[0].Rows[0]["DoctorId"].ToString() + "'");
                        if (drs.Length > 0)
                        {
                            drs[0]["BespeakMoney"] = Convert.ToDouble(drs[0]["BespeakMoney"]) + Convert.ToDouble(dsCaseCostBespeakMoney.Tables[0].Rows[0]["BespeakMoney"]);
                        }
                        else
                        {
                            drDetails = dsBkMoney.Tables["NotBackMoneyData"].NewRow();
                            drDetails["Registerofficeid"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["Registerofficeid"];
                            drDetails["RegisterClass"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["RegisterClass"];
                            drDetails["DoctorId"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["DoctorId"];
                            drDetails["CaseCost"] = 0;
                            drDetails["BespeakMoney"] = dsCaseCostBespeakMoney.Tables[0].Rows[0]["BespeakMoney"];
                            dsBkMoney.Tables["NotBackMoneyData"].Rows.Add(drDetails);
                        }
                    }
                }

                // Every scratch row becomes a new RegisterData row with zero count, fees and
                // examine money, whether or not RegisterData already has a row for that key.
                foreach (DataRow drrow in dsBkMoney.Tables[0].Rows)
                {
                    drDetails = ds.Tables["RegisterData"].NewRow();
                    drDetails["Registerofficeid"] = drrow["Registerofficeid"];
                    drDetails["RegisterClass"] = drrow["RegisterClass"];
                    drDetails["DoctorId"] = drrow["DoctorId"];
                    drDetails["RegisterAmount"] = 0;
                    drDetails["RegisterFee"] = 0;
                    drDetails["ExamineMoney"] = 0;
                    drDetails["CheckFee"] = 0;
                    drDetails["CaseCost"] = drrow["CaseCost"];
                    drDetails["BespeakMoney"] = drrow["BespeakMoney"];
                    ds.Tables["RegisterData"].Rows.Add(drDetails);
                }
                DataSet dsUser = null;
                DataSet dsOffice = null;
                EntityDAO.His.Common.UsersDAO userDao = new EntityDAO.His.Common.UsersDAO(dataAccess);//查询医生的科室信息
                EntityDAO.His.Common.OfficeDAO officceDao = new EntityDAO.His.Common.OfficeDAO(dataAccess);//查询挂号科室的科室名称
                // Iterates ds.Tables[0], while the merges above go through
                // ds.Tables["RegisterData"].
                foreach (DataRow rn in ds.Tables[0].Rows)
                {
                    rn["TotalMoney"] = Convert.ToDouble(rn["RegisterFee"]) + Convert.ToDouble(rn["ExamineMoney"]) + Convert.ToDouble(rn["CheckFee"]) + Convert.ToDouble(rn["CaseCost"]) + Convert.ToDouble(rn["BespeakMoney"]);
                    dsOffice = officceDao.FindOfficeInfo(rn["Registerofficeid"].ToString());
                    if (dsOffice.Tables[0].Rows.Count > 0)
                    {
                        // Holds the name of the registering office, and stays unset when the
                        // lookup finds nothing.
                        rn["office"] = dsOffice.Tables[0].Rows[0]["OFFICE"].ToString();
                    }
                    // A DoctorId of "-1" marks a row with no specific doctor.
                    if ("-1" != rn["DoctorId"].ToString())
                    {
                        dsUser = userDao.FindByUserInfo(rn["DoctorId"].ToString());
                        if (dsUser.Tables[0].Rows.Count > 0)
                        {
                            rn["officeid"] = dsUser.Tables[0].Rows[0]["officeid"].ToString();
                            rn["doctoroffice"] = dsUser.Tables[0].Rows[0]["office"].ToString();
                            rn["USERNAME"] = dsUser.Tables[0].Rows[0]["USERNAME"].ToString();
                            rn["CODENO"] = dsUser.Tables[0].Rows[0]["CODENO"].ToString();
                        }
                    }
                    else
                    {
                        rn["officeid"] = "";
                        // Without a doctor, the doctor office column takes the registering office
                        // name from the lookup above, and USERNAME gets a fixed label.
                        rn["doctoroffice"] = dsOffice.Tables[0].Rows[0]["OFFICE"].ToString();
                        rn["USERNAME"] = "全科";
                        rn["CODENO"] = "";
                    }
                }
                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// Five string columns keyed like RegisterData. Money values are held as text and converted
        /// when they are read.
        /// </summary>
        private DataSet CreateNotBackMoneyData()
        {
            DataSet ds = new DataSet();
            DataTable dtdetails = new DataTable("NotBackMoneyData");
            dtdetails.Columns.Add("Registerofficeid", typeof(string));
            dtdetails.Columns.Add("RegisterClass", typeof(string));
            dtdetails.Columns.Add("DoctorId", typeof(string));
            dtdetails.Columns.Add("CaseCost", typeof(string));
            dtdetails.Columns.Add("BespeakMoney", typeof(string));
            ds.Tables.Add(dtdetails);
            return ds;
        }
    }
}
