/*
 * Works out a reimbursement amount for one hospital admission and records it. GetResult opens a
 * single connection and reads the scheme rates, cap, year-to-date total, charge lines and start
 * amount through several DAOs. It then picks a formula by the scheme code from
 * MedicalMartchDAO.SelectEntity and by person type, and limits the result against the cap. Finally
 * it writes a pipe-joined breakdown through AccountBalanceDAO, returns the amount and also leaves
 * it in the public reimbursemoney field. The other methods each open their own connection to
 * return one InhosMedicalAlgorithm query.
 */
using EntityData.His.Inpatient;
using EntityData.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Its one field is reimbursemoney. The three DataSet getters are independent pass-throughs,
    /// while GetResult does the calculation and saves its outcome.
    /// </summary>
    public class InhosMedicalAlgorithmRules
    {
        /// <summary>
        /// Public and kept between calls. Each GetResult call resets it to 0 before computing, so
        /// it is 0 when no branch assigns it.
        /// </summary>
        public decimal reimbursemoney=0;

        /// <summary>
        /// Computes the amount for the admission identified by inhosID and INHOSTIMES under the
        /// PERSONTYPE scheme, saves the breakdown and returns the amount. There is no catch block.
        /// Any exception, including a missing row at a Rows[0] lookup, propagates unwrapped after
        /// the finally closes the connection.
        /// </summary>
        public decimal  GetResult(string inhosID,string PERSONTYPE,int INHOSTIMES)
        {
            reimbursemoney = 0;
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.InhosMedicalAlgorithm imim = new EntityDAO.His.Medicare.InhosMedicalAlgorithm(im_DataAccess);
                EntityDAO.His.Medicare.MedicareInOutAuditingDAO mimim = new EntityDAO.His.Medicare.MedicareInOutAuditingDAO(im_DataAccess);

                // medicaredata is only read in the "特殊病" branch further down, where its first row
                // replaces the running total and the cap.
                DataSet medicaredata = mimim.FindLImitedMoneyByInhosID(inhosID,INHOSTIMES);
                DataSet medicareratedata = imim.getmedicarescal(PERSONTYPE);
                // A person type without a scheme row has nothing reimbursed.
                if (medicareratedata.Tables[0].Rows.Count == 0)
                    return reimbursemoney;

                DataSet invoicedata = imim.GetInvoiceData(inhosID, INHOSTIMES);

                // An admission with no PersonInfo row counts a year-to-date total of 0.
                decimal totalmoney = invoicedata.Tables["PersonInfo"].Rows.Count > 0 ? Convert.ToDecimal(invoicedata.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) : 0;

                EntityDAO.His.Medicare.INHOSAUDITINGDAO iai = new EntityDAO.His.Medicare.INHOSAUDITINGDAO(im_DataAccess);

                EntityDAO.His.Inpatient.AccountBalanceDAO abdm = new EntityDAO.His.Inpatient.AccountBalanceDAO(im_DataAccess);

                decimal fifthmoney = 0;
                decimal bignummedicinemoney1 = 0;
                decimal bignummedicinemoney2 = 0;
                decimal payoffmoney = 0;
                decimal privilegemoney2 = 0;
                decimal privilegemoney1 = 0;
                int currentinhos = 0;



                // Two of this result's tables are used: Chargeinfo when it has rows, otherwise
                // Medicineinfo.
                DataSet ChargeOrMedicineinfo = imim.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);

                DataSet privilegenames = imim.Getprivilegename2();

                // Read from the first row with no row check, so an admission without a
                // Getstartemoney row throws here. The value is subtracted in the patient share and
                // recorded in the saved breakdown.
                decimal currentstartemoney = Convert.ToDecimal(imim.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);

                decimal  publicstartmoney= Convert.ToDecimal(medicareratedata.Tables[0].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
                // Chargeinfo takes precedence over Medicineinfo. With neither, payoffmoney is 0
                // and currentinhos stays 0, and that 0 is what gets passed to UpdateMedicareInfo.
                if (ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows.Count > 0)
                {
                    payoffmoney = Convert.ToDecimal(ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
                    currentinhos = Convert.ToInt32(ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[0]["CURRENTINHOSMARK"]);
                    // This kind test reads the first row of the first table, not each charge row.
                    // Only when that value contains "农合" is the privilege amount summed.
                    if (ChargeOrMedicineinfo.Tables[0].Rows[0]["CHARGEKIND"].ToString().Contains("农合"))
                    {
                        for (int i = 0; i < ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows.Count; i++)
                        {
                            // Reset for each charge row so a row with no match adds nothing. The
                            // inner loop assigns rather than adds, so when several privilege rows
                            // match one charge only the last match counts. Example: MONEY 60 with
                            // PRIVILEGEITEMSCAL 0.1 adds 6 to privilegemoney1, while a UNITPRICE
                            // of 100 or more adds nothing.
                            privilegemoney2 = 0;
                            for (int h = 0; h < privilegenames.Tables["T_PRIVILEGE_SET"].Rows.Count; h++)
                            {
                                if (ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == privilegenames.Tables["T_PRIVILEGE_SET"].Rows[h]["PRIVILEGEITEM"].ToString() && Convert.ToDecimal(ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[i]["UNITPRICE"])<100 && ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                                {
                                    privilegemoney2 =Convert.ToDecimal(ChargeOrMedicineinfo.Tables["Chargeinfo"].Rows[i]["MONEY"])* Convert.ToDecimal(privilegenames.Tables["T_PRIVILEGE_SET"].Rows[h]["PRIVILEGEITEMSCAL"]);
                                }
                            }
                            privilegemoney1 += privilegemoney2;
                        }
                    }



                }
                else if (ChargeOrMedicineinfo.Tables["Medicineinfo"].Rows.Count > 0)
                {
                    payoffmoney = Convert.ToDecimal(ChargeOrMedicineinfo.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
                    currentinhos = Convert.ToInt32(ChargeOrMedicineinfo.Tables["Medicineinfo"].Rows[0]["CURRENTINHOSMARK"]);
                }
                else
                {
                    payoffmoney = 0;

                }

                decimal reimbursementrate1 = Convert.ToDecimal(medicareratedata.Tables[0].Rows[0]["CIVISERVANTSCAL1"]);

                decimal  reimbursementrate2 = Convert.ToDecimal(medicareratedata.Tables[0].Rows[0]["CIVISERVANTSCAL2"]);

                //定义算法
                EntityDAO.His.Medicare.MedicalMartchDAO mmm = new EntityDAO.His.Medicare.MedicalMartchDAO(im_DataAccess);

                // The cap comes from the T_MEDICAL_MATCH table of a second getmedicarescal call,
                // and is replaced just below for "特殊病" admissions.
                decimal  limitedmoney2 = Convert.ToDecimal(imim.getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["CAPMONEY"]);

                // For a "特殊病" fee type, both the year-to-date total and the cap switch to this
                // admission's single-visit figures from medicaredata.
                if (imim.GetFeetype(inhosID, INHOSTIMES).Tables[0].Rows[0]["CHARGEKIND"].ToString().Contains("特殊病"))
                {
                    totalmoney = Convert.ToDecimal(medicaredata.Tables[0].Rows[0]["SINGLEREMINDMONEY"]);
                    limitedmoney2 = Convert.ToDecimal(medicaredata.Tables[0].Rows[0]["SINGLELIMITMONEY"]);

                }


                // fifthmoney is computed up front for "公式5" so the branches below and the saved
                // breakdown can use it. For every other scheme it stays 0.
                if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式5")
                {
                    fifthmoney = imim.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES);
                }

                // This gate compares the MEDICARETOTAL from INHOSAUDITINGDAO, not totalmoney, so a
                // "特殊病" override above does not change which branch runs. Inside, the scheme tests
                // run in sequence and each match overwrites reimbursemoney, so later ones win; the
                // two person-type checks near the end override any formula result.
                if (Convert.ToDecimal(iai.GetPersontype(inhosID).Tables[0].Rows[0]["MEDICARETOTAL"]) < limitedmoney2)
                {
                    if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式3")
                    {
                        // Scheme "公式3" takes the larger of the two method results.
                        if (imim.thirdmetod(inhosID, PERSONTYPE, INHOSTIMES) >= imim.specialthirdmetod(inhosID, PERSONTYPE, INHOSTIMES))
                        {
                            reimbursemoney = imim.thirdmetod(inhosID, PERSONTYPE,INHOSTIMES);
                        }
                        else
                        {

                            reimbursemoney = imim.specialthirdmetod(inhosID, PERSONTYPE, INHOSTIMES);
                        }
                    }
                    if (imim.CYcomparemetod(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                    {
                        if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式4")
                        {
                            reimbursemoney = imim.sixthmetod(inhosID, PERSONTYPE, INHOSTIMES);
                        }
                    }
                    if (imim.basemetod(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                    {
                        if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式1")
                        {
                            reimbursemoney = imim.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                        }
                        else if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式5")
                        {
                            // Applies the "公式5" rule, with s = publicstartmoney, r1 and r2 the two
                            // rates and c = checkfifthmetod1. Since s + s/(1-r1)*r1 equals
                            // s/(1-r1), that is the value of c at which c*(1-r1) reaches s. Above
                            // it, the excess is paid at r2 plus the fixed s/(1-r1)*r1 plus
                            // firstmetod. Example: s 800, r1 0.2, r2 0.5 and c 3000 give
                            // (3000-1000)*0.5 + 200 + firstmetod, which is 1200 + firstmetod. A
                            // positive c under the threshold takes fifthmoney; otherwise
                            // firstmetod alone applies.
                            if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) * (1 - reimbursementrate1) > publicstartmoney)
                            {
                                    reimbursemoney = (Convert.ToDecimal(imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - (publicstartmoney + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1)) * reimbursementrate2 + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1 + imim.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                            }
                            else if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                            {
                                    reimbursemoney = fifthmoney;
                            }
                            else
                            {   
                                    reimbursemoney = imim.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                            }
                        }
                    }
                    if (imim.basemetod2(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                    {
                        if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式2")
                        {
                            reimbursemoney = imim.secondmetod(inhosID, PERSONTYPE, INHOSTIMES);
                        }
                    }
                    // This person-type rule applies only when NHcomparemetod is below the start
                    // amount read from INHOSAUDITINGDAO.SelectEntity for this admission.
                    if (PERSONTYPE == "屯昌农合" && imim.NHcomparemetod(inhosID, PERSONTYPE, INHOSTIMES) < Convert.ToDecimal(iai.SelectEntity(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]))
                    {
                        reimbursemoney = imim.tunchangmetod(inhosID, PERSONTYPE, INHOSTIMES);
                    }

                    if (PERSONTYPE == "临高农合")
                    {
                        reimbursemoney = imim.lingaometod(inhosID, PERSONTYPE, INHOSTIMES);
                    }
                    //最高额
                    if (reimbursemoney + totalmoney > limitedmoney2)
                    {
                        // Limits the result so the year total does not pass the cap. Example: cap
                        // 50000, totalmoney 45000 and reimbursemoney 8000 give 5000.
                        reimbursemoney = limitedmoney2 - totalmoney;
                    }


                    // Runs after the cap limit and can replace it. When firstmetod alone would
                    // pass the cap, "公式5" pays the room left under the cap plus the
                    // above-threshold part, so the result may exceed limitedmoney2 - totalmoney.
                    if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式5")
                    {
                        if (totalmoney + imim.firstmetod(inhosID, PERSONTYPE, INHOSTIMES) > limitedmoney2)
                        {
                            if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) * (1 - reimbursementrate1) > publicstartmoney)
                            {
                                reimbursemoney = limitedmoney2 - totalmoney + (Convert.ToDecimal(imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - (publicstartmoney + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1))* reimbursementrate2 + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1;
                            }
                            else if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                            {
                                reimbursemoney = limitedmoney2 - totalmoney + fifthmoney;
                            }
                            else
                            {
                                reimbursemoney = limitedmoney2 - totalmoney;
                            }
                        }
                    }

                    // With no prior total the cap limit above already holds the result to the cap,
                    // so this only takes effect when the "公式5" step raised it again.
                    if (totalmoney==0 && reimbursemoney > limitedmoney2)
                    {
                        reimbursemoney = limitedmoney2;
                    }
                }
                else if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式5")
                {
                    // Reached when the stored total has reached the cap. Only "公式5" admissions can
                    // get an amount here, using the same threshold rule with no cap limit. Any
                    // other scheme, or a c that is not above 0, leaves reimbursemoney at 0.
                    if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) * (1 - reimbursementrate1) > publicstartmoney)
                    {
                        reimbursemoney = (Convert.ToDecimal(imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - (publicstartmoney + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1)) * reimbursementrate2 + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1 + imim.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                    }
                    else if (imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                    {
                        reimbursemoney = imim.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES);
                    }

                }
                decimal fifthstart = 0;
                decimal fifthreimbursemoney = 0;
                if (mmm.SelectEntity(PERSONTYPE).Tables[0].Rows[0]["REIMBURSECOUNID"].ToString() == "公式5")
                {

                    // Breakdown parts for "公式5" only: the fixed part s/(1-r1)*r1 and the excess at
                    // r2. Both are computed whether or not c passed the threshold, so
                    // fifthreimbursemoney is negative when c is below s/(1-r1). r1 must be below
                    // 1, or the decimal division throws. With the example above the two parts are
                    // 200 and 1000.
                    fifthstart = publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1;
                    fifthreimbursemoney = (Convert.ToDecimal(imim.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - (publicstartmoney + publicstartmoney / (1 - reimbursementrate1) * reimbursementrate1)) * reimbursementrate2;
                }

                // Patient share is total spent minus the reimbursement and the start amount.
                // Example: 10000 spent, 6000 reimbursed and an 800 start amount give 3200.
                decimal partym= payoffmoney - reimbursemoney - currentstartemoney;

                // The breakdown is saved as one pipe-separated string in a fixed order:
                // reimbursement, patient share, fifthmoney, fifthreimbursemoney, fifthstart, start
                // amount, then privilege total. The early return for a person type without a
                // scheme row skips this save.
                abdm.UpdateMedicareInfo(inhosID, currentinhos, reimbursemoney.ToString() + "|" + partym.ToString() + "|" + fifthmoney.ToString() + "|" + fifthreimbursemoney.ToString() + "|" + fifthstart.ToString() + "|" + currentstartemoney.ToString() + "|" + privilegemoney1.ToString(), "海南医保");

                return reimbursemoney;
            }
            finally
            {
                im_DataAccess.Close();
            }
        }

        /// <summary>
        /// Opens its own connection, makes one InhosMedicalAlgorithm call, wraps any failure in
        /// LogonException and closes the connection. GetResult, by contrast, lets exceptions pass
        /// unwrapped.
        /// </summary>
        public DataSet GetInvoiceData(string inhosID,int INHOSTIMES)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.InhosMedicalAlgorithm imim = new EntityDAO.His.Medicare.InhosMedicalAlgorithm(im_DataAccess);
                return imim.GetInvoiceData(inhosID, INHOSTIMES);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }

        /// <summary>
        /// Same single-call pattern; the DataSet holds the Chargeinfo and Medicineinfo tables that
        /// GetResult reads.
        /// </summary>
        public DataSet GetFeeChargeAudutinginfo(string INHOSID,int INHOSTIMES)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.InhosMedicalAlgorithm im_medAlg = new EntityDAO.His.Medicare.InhosMedicalAlgorithm(im_DataAccess);
                return im_medAlg.GetFeeChargeAudutinginfo(INHOSID, INHOSTIMES);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }

        /// <summary>
        /// Same single-call pattern for the scheme rows of one person type. An unknown type yields
        /// an empty first table rather than an error, judging by GetResult's row-count check.
        /// </summary>
        public DataSet getmedicarescal(string PERSONTYPE)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.InhosMedicalAlgorithm im_medAlg = new EntityDAO.His.Medicare.InhosMedicalAlgorithm(im_DataAccess);
                return im_medAlg.getmedicarescal(PERSONTYPE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }
    }
}
