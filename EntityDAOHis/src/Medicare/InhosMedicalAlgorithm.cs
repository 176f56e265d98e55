/*
 * Works out inpatient medical-insurance amounts for one hospital stay, identified by inhosID and
 * INHOSTIMES, using the T_MEDICAL_MATCH rate row for a PERSONTYPE. Most calculation methods pull
 * the stay's charge, medicine and daily bed rows through GetFeeChargeAudutinginfo and the rate row
 * through getmedicarescal. They sort those rows into running sums (self-paid, special items, class
 * rows with "乙类", bed fee above the allowance, and in some methods material, herbal or privileged
 * money), then combine the sums with the rates by their own formula. Sums, rates and results live
 * in shared public fields, so each call overwrites them, and nested calls to firstmetod or
 * fifthmetod rewrite them mid-calculation.
 */
namespace EntityDAO.His.Medicare
{
    using EntityData.His.Medicare;
    using Sylatro.Data;
    using System;
    using System.Data;

    /// <summary>
    /// One instance holds the sums and rates of whichever calculation ran last, including any
    /// firstmetod or fifthmetod run nested inside it, so a caller reading the public fields after a
    /// call sees those values rather than a separate result object.
    /// </summary>
    public class InhosMedicalAlgorithm
    {
        /// <summary>
        /// Set only by the one-argument constructor; every query method calls ExecuteDataset on it,
        /// so an instance made with the parameterless constructor fails with a
        /// NullReferenceException on its first query.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Stay total: most methods take it from TOTALCONSUMEMONEY on the first charge row, else
        /// the first medicine row, else zero; lingaometod and specialthirdmetod read it from
        /// H_INHOS_RECORD through gettotalmoney instead.
        /// </summary>
        public decimal tatolmoney;
        /// <summary>
        /// Start amount for the stay, read from CURRENTSTARTEMONEY on the first INHOSAUDITINGINFO
        /// row and subtracted from the total, before any rate, in the formulas that use it.
        /// </summary>
        public decimal currentstartmoney;
        /// <summary>
        /// Sum of chargeselfmoney and medicineselfmoney, set after the row loops; every formula
        /// that uses it deducts it in full with no rate applied to it.
        /// </summary>
        public decimal selfmoney;
        public decimal chargeselfmoney;
        public decimal medicineselfmoney;
        private INHOSMEDICALAUDITINGHINFO inhosinfo = new INHOSMEDICALAUDITINGHINFO();
        /// <summary>
        /// Money of medicine rows whose MEDICARECLASS contains "乙类"; most formulas deduct
        /// yileimoney * (1 - yileiproportion), so a 2000 sum at a proportion of 0.9 removes 200
        /// from the base.
        /// </summary>
        public decimal yileimoney = 0M;
        public decimal yileiproportion = 0M;
        /// <summary>
        /// Money of charge rows picked by the special-item rule (a listed SUMMARY at unit price 100
        /// or more, or a CHECKTYPE containing "特"); in most methods that test is independent of the
        /// self-paid one, so a row can be in both sums.
        /// </summary>
        public decimal specialmoney = 0M;
        public decimal specialproportion = 0M;
        /// <summary>
        /// Loaded from REIMBURSESCAL by most calculations, but checkfifthmetod1 and
        /// checkfifthmetod2 store their money result here, so after those calls it holds an amount,
        /// not a rate.
        /// </summary>
        public decimal reimburseproportion = 0M;
        /// <summary>
        /// Result of the last method that assigns it; basemetod, basemetod2, NHcomparemetod and
        /// Getmoney return without writing it, while checkfifthmetod1 and checkfifthmetod2 leave in
        /// it whatever their nested firstmetod or fifthmetod call wrote.
        /// </summary>
        public decimal reimbursemoney = 0M;
        /// <summary>
        /// Money of charge rows whose SUMMARY contains "高薪值材料"; only CYcomparemetod and sixthmetod
        /// add to it, and both deduct materialmoney * (1 - materialscal).
        /// </summary>
        public decimal materialmoney = 0M;
        public decimal materialscal = 0M;
        /// <summary>
        /// Money of medicine rows whose LEECHDOMCLASS equals "中草药"; NHcomparemetod and thirdmetod
        /// fill it, and thirdmetod pays it at medicinescal apart from the main rate.
        /// </summary>
        public decimal medicinemoney = 0M;
        public decimal medicinescal = 0M;
        private PrivilegeItemSetData PrivilegeData = new PrivilegeItemSetData();
        private MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO();
        /// <summary>
        /// Bed fee above the allowance: for each day in bedmoneyinfo, the day's bed sum minus
        /// BEDMONEY from the rate set when that is not negative, else nothing. With an allowance of
        /// 40, days of 60 and 30 add 20 and 0, so cwf ends at 20.
        /// </summary>
        public decimal cwf = 0M;

        /// <summary>
        /// Keeps the data access that every query method uses; an instance built here is the only
        /// kind whose calculations can reach the database.
        /// </summary>
        public InhosMedicalAlgorithm(IDataAccess data)
        {
            this.data = data;
        }

        public InhosMedicalAlgorithm()
        {
        }

        /// <summary>
        /// Returns the reimbursable base before any overall rate: total minus start amount,
        /// self-paid money and excess bed fee, less the uncovered share of class-B medicine
        /// (yileimoney * (1 - yileiproportion)) and of special items (specialmoney * (1 -
        /// specialproportion)). It loads REIMBURSESCAL into reimburseproportion but does not
        /// multiply the result by it.
        /// </summary>
        public decimal basemetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // The loops below build these sums with +=, so they are zeroed first; without this a
            // second call on the same instance would add onto the previous call's totals.
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            // Both sets are fetched afresh on every call, so one call runs the rate query, the six
            // fee queries and the start-amount query.
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // TOTALCONSUMEMONEY comes from the joined H_INHOS_RECORD row and repeats on every
            // detail row of the stay, so the first row is enough; a stay with neither charges nor
            // medicines gets a total of zero.
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            // Needs an INHOSAUDITINGINFO row for the stay: with none, Rows[0] throws, and a null
            // CURRENTSTARTEMONEY makes Convert.ToDecimal throw.
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                // Self-paid charge rule: CHECKTYPE equal to "自费", containing "超范围", or empty. A
                // charge with no matching T_CHECK_TYPE row through the left joins has a null
                // CHECKTYPE, whose ToString is empty, so it counts as self-paid as well.
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Special-item rule: one of the ten listed SUMMARY values with UNITPRICE of 100 or
                // more, or any CHECKTYPE containing "特". Since && short-circuits, UNITPRICE is
                // converted only for listed summaries; a "CT费" row priced 100 counts, one at 99.99
                // does not unless its CHECKTYPE holds "特".
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                // Medicine rows whose MEDICARECLASS is empty, null or exactly "自费" are self-paid,
                // which includes rows with no match in T_MEDICARE_CLASS.
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                // A missing value comes back from DataRow as DBNull, not null, so the null test
                // passes for such rows and Contains on the empty string rejects them; any class
                // text holding "乙类" anywhere counts.
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            // bedmoneyinfo has one row per OCCURDATE, so the BEDMONEY allowance is applied day by
            // day and only the excess is kept; a day under the allowance adds zero and does not
            // offset another day's excess.
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Worked example: total 10000, start 800, selfmoney 1200, cwf 200, yileimoney 2000 at
            // 0.9 and specialmoney 1000 at 0.8 give 10000 - 800 - 1200 - 200 - 200 - 200 = 7400.
            // Nothing clamps the result, so it goes negative when deductions exceed the total.
            return (((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - (this.specialmoney * (new decimal(1) - this.specialproportion)));
        }

        /// <summary>
        /// Sorts rows and sets fields exactly as basemetod does, but deducts the class-B and
        /// special sums in full instead of their uncovered share, so the proportions loaded here do
        /// not change the result.
        /// </summary>
        public decimal basemetod2(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // With basemetod's figures (10000, 800, 1200, 200, 2000, 1000) this gives 10000 - 800
            // - 1200 - 200 - 2000 - 1000 = 4800; secondmetod builds on the same base.
            return (((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - this.yileimoney) - this.specialmoney);
        }

        /// <summary>
        /// Returns basemetod's base less the uncovered share of high-value material, materialmoney
        /// * (1 - MATERIALSCAL), stored in reimbursemoney without REIMBURSESCAL. The sums are
        /// zeroed after the total and start amount are read; those two are assigned rather than
        /// summed, so the order does not affect them.
        /// </summary>
        public decimal CYcomparemetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.materialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Tested apart from the two rules above, so a material row can also count as
                // self-paid or special and be deducted under each rule it meets.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString().Contains("高薪值材料"))
                {
                    this.materialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.materialscal = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["MATERIALSCAL"]);
            // Example: basemetod's 7400 with materialmoney 500 at MATERIALSCAL 0.6 deducts 500 *
            // 0.4 = 200, giving 7200.
            this.reimbursemoney = ((((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - (this.specialmoney * (new decimal(1) - this.specialproportion))) - (this.materialmoney * (new decimal(1) - this.materialscal)));
            return this.reimbursemoney;
        }

        /// <summary>
        /// Compares MEDICARETOTAL from PersonInfo plus firstmetod's reimbursement against the
        /// CAPMONEY cap, then takes from the total either the room left under the cap (at or over
        /// it) or firstmetod's amount (under it), along with CIVISERVANTSTARTEMONEY1, cwf and
        /// selfmoney. The result is stored in reimburseproportion and returned.
        /// </summary>
        public decimal checkfifthmetod1(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // Supplies PersonInfo, whose first row gives MEDICARETOTAL; with no matching person
            // row, Rows[0] throws.
            DataSet invoiceSet = this.GetInvoiceData(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            decimal capMoney = Convert.ToDecimal(scalSet.Tables[0].Rows[0]["CAPMONEY"]);
            // The set-1 civil-servant threshold, the same column fifthmetod uses for its second
            // tier.
            decimal servantStartMoney = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            // firstmetod runs here, again in the next test, and once more in the last branch when
            // reached, each time re-querying and rewriting tatolmoney, cwf, selfmoney and the
            // other shared fields, so the branch formulas read the values firstmetod leaves
            // behind.
            if (((Convert.ToDecimal(invoiceSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) + this.firstmetod(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["CAPMONEY"])) > new decimal(0))
            {
                // At or over the cap only the room left, CAPMONEY - MEDICARETOTAL, comes off the
                // total. Example: cap 50000, MEDICARETOTAL 46000 and firstmetod 5180 sum to 51180,
                // over the cap, so with total 10000, threshold 300, cwf 200 and selfmoney 1200:
                // 10000 - 4000 - 300 - 200 - 1200 = 4300.
                this.reimburseproportion = ((((this.tatolmoney - (Convert.ToDecimal(scalSet.Tables[0].Rows[0]["CAPMONEY"]) - Convert.ToDecimal(invoiceSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]))) - servantStartMoney) - this.cwf) - this.selfmoney);
            }
            else if (((Convert.ToDecimal(invoiceSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) + this.firstmetod(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["CAPMONEY"])) == new decimal(0))
            {
                // The exactly-at-cap case repeats the over-cap expression.
                this.reimburseproportion = ((((this.tatolmoney - (Convert.ToDecimal(scalSet.Tables[0].Rows[0]["CAPMONEY"]) - Convert.ToDecimal(invoiceSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]))) - servantStartMoney) - this.cwf) - this.selfmoney);
            }
            else
            {
                // Under the cap the whole firstmetod amount comes off: with MEDICARETOTAL 40000
                // the sum 45180 is below 50000, so 10000 - 5180 - 300 - 200 - 1200 = 3120.
                this.reimburseproportion = (((this.tatolmoney - this.firstmetod(inhosID, PERSONTYPE, INHOSTIMES)) - servantStartMoney) - this.cwf) - this.selfmoney;
            }
            return this.reimburseproportion;
        }

        /// <summary>
        /// Total less fifthmetod's amount, CIVISERVANTSTARTEMONEY2, cwf and selfmoney, stored in
        /// reimburseproportion and returned; there is no cap test here, unlike checkfifthmetod1.
        /// </summary>
        public decimal checkfifthmetod2(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            decimal servantStartMoney = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            // Operands are read left to right: tatolmoney is taken before fifthmetod runs, cwf and
            // selfmoney after it, so those two are the values fifthmetod recomputed from the same
            // rows.
            this.reimburseproportion = ((((this.tatolmoney - this.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES)) - servantStartMoney) - this.cwf) - this.selfmoney);
            return this.reimburseproportion;
        }

        /// <summary>
        /// Two-tier amount: P, the basemetod base times REIMBURSESCAL, is paid first; what remains
        /// of the total after P, self-paid money, excess bed fee and the CIVISERVANTSTARTEMONEY1
        /// threshold is then paid at CIVISERVANTSCAL1 and added to P. The result goes to
        /// reimbursemoney and feeds checkfifthmetod2 and specialfifthmetod.
        /// </summary>
        public decimal fifthmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Set-1 threshold and scale drive only the second tier; the set-2 columns are read by
            // checkfifthmetod2 and specialfifthmetod.
            decimal servantStartMoney = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
            decimal servantScal = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL1"]);
            // With P = 7400 * 0.7 = 5180 (basemetod's example), selfmoney 1200, cwf 200, threshold
            // 300 and scale 0.5: (10000 - 5180 - 1200 - 200 - 300) * 0.5 + 5180 = 1560 + 5180 =
            // 6740. The second tier is not clamped, so when negative it lowers the result below P.
            this.reimbursemoney = ((((this.tatolmoney - ((((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - (this.specialmoney * (new decimal(1) - this.specialproportion))) * this.reimburseproportion)) - this.selfmoney) - this.cwf) - servantStartMoney) * servantScal + (((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - (this.specialmoney * (new decimal(1) - this.specialproportion))) * this.reimburseproportion;
            return this.reimbursemoney;
        }

        /// <summary>
        /// Basic reimbursement: the basemetod base multiplied by REIMBURSESCAL and stored in
        /// reimbursemoney; checkfifthmetod1 calls it up to three times in its cap comparison.
        /// </summary>
        public decimal firstmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Grouping the two uncovered shares before subtracting gives the same number as
            // basemetod's order, so basemetod's example yields 7400 * 0.7 = 5180.
            this.reimbursemoney = (((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - ((this.yileimoney * (new decimal(1) - this.yileiproportion)) + (this.specialmoney * (new decimal(1) - this.specialproportion)))) * this.reimburseproportion);
            return this.reimbursemoney;
        }

        /// <summary>
        /// Runs six queries into one DataSet, each filtered by INHOSID and INHOSTIMES on
        /// H_INHOS_RECORD: charge details as Chargeinfo1 and Chargeinfo, medicine records as
        /// Medicineinfo, Medicineinfo1 and Medicineinfo2, and daily bed sums as bedmoneyinfo. The
        /// calculations read Chargeinfo, Medicineinfo and bedmoneyinfo by name, so those table
        /// names must stay as they are.
        /// </summary>
        public DataSet GetFeeChargeAudutinginfo(string INHOSID, int INHOSTIMES)
        {
            // Classifies each charge through its T_CHARGEITEM_MAINTENANCE entry for the stay's fee
            // type and then T_CHECK_TYPE; rows whose accountstype equals the value bound to @划价
            // are left out.
            string cmdText = "select * from  H_INHOSCHARGE_DETAIL a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CHARGEITEM_MAINTENANCE c on c.CHARGEITEMID=a.ITEMID and c.CHARGETYPEID=b.FEETYPEID left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_CHECK_TYPE d on d.CHECKID = c.CHARGEITEMTYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.CHARGETYPEID left join T_PATIENT_INFO g on g.DIAGNOSEID=b.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(3);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            parameters.Add("@划价", "划价");
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "Chargeinfo1");
            // Chargeinfo takes CHECKTYPE through YB_HNJSCHARG matched on stay, detail account and
            // mark, so a charge missing from that table gets null classification columns and the
            // calculations treat it as self-paid.
            cmdText = "select * from  H_INHOSCHARGE_DETAIL a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join YB_HNJSCHARG c on c.INHOSID= a.INHOSID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and c.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_CHECK_TYPE d on d.CHECKID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID left join T_PATIENT_INFO g on g.DIAGNOSEID=b.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价";
            parameters = new QueryParameterCollection(3);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            parameters.Add("@划价", "划价");
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "Chargeinfo");
            // Medicineinfo classifies each medicine row through YB_HNJSMED, matched on medicine,
            // fee type, detail account and mark, then T_MEDICARE_CLASS; unlike the charge queries
            // it has no accountstype filter.
            cmdText = "select * from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CODEX_DETAIL f on a.LEECHDOMNO=f.LEECHDOMDETAILNO left join T_CODEX g on f.LEECHDOMNO=g.LEECHDOMNO  left join YB_HNJSMED c on c.LEECHDOMNO =a.LEECHDOMNO and c.FEETYPEID=b.FEETYPEID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "Medicineinfo");
            // Medicineinfo1 links each medicine row to its charge detail and summary row and takes
            // the class from YB_HNJSMED, without the T_CODEX joins.
            cmdText = "select * from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_INHOSCHARGE_DETAIL f on a.INHOSID=f.INHOSID and a.CURRENTINHOSMARK=f.CURRENTINHOSMARK and a.DETAILACCOUNTID=f.DETAILACCOUNTID left join D_SUMMARY_INFO g on f.ITEMID=g.ITEMID  left join YB_HNJSMED c on c.LEECHDOMNO=a.LEECHDOMNO and c.DETAILACCOUNTID=a.DETAILACCOUNTID and c.FEETYPEID=b.FEETYPEID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "Medicineinfo1");
            // Medicineinfo2 takes the class from T_MEDICINE_MAINTENANCE by medicine and fee type
            // instead of from YB_HNJSMED.
            cmdText = "select * from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CODEX_DETAIL f on a.LEECHDOMNO=f.LEECHDOMDETAILNO left join T_CODEX g on f.LEECHDOMNO=g.LEECHDOMNO  left join T_MEDICINE_MAINTENANCE c on c.MEDICINEID=a.LEECHDOMNO and c.CHARGETYPEID=b.FEETYPEID left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICINETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.CHARGETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "Medicineinfo2");
            // Sums MONEY per OCCURDATE over charges with CANCELMARK 0 whose SUMMARY equals the
            // @床位费 value and whose CHECKTYPE, via YB_HNJSCHARG, equals the @一般检治 value. These are
            // inner joins, so a charge missing from any joined table is dropped; the per-day
            // grouping lets the calculations apply the bed allowance day by day.
            cmdText = "select sum(MONEY) as bedmoney ,OCCURDATE  from ( Select a.money,a.OCCURDATE from H_INHOSCHARGE_DETAIL a,H_INHOS_RECORD b,D_SUMMARY_INFO c,YB_HNJSCHARG d,T_CHECK_TYPE e  where a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK and a.ITEMID=c.ITEMID and d.INHOSID= a.INHOSID and d.DETAILACCOUNTID=a.DETAILACCOUNTID and d.CURRENTINHOSMARK=b.CURRENTINHOSMARK and e.CHECKID = d.MEDICARETYPEID and  b.INHOSID=@INHOSID and b.INHOSTIMES=@INHOSTIMES and a.CANCELMARK=0 and c.SUMMARY=@床位费 and e.CHECKTYPE=@一般检治) as bedmoney group by  OCCURDATE";
            parameters = new QueryParameterCollection(3);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            parameters.Add("@床位费", "床位费");
            parameters.Add("@一般检治", "一般检治");
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "bedmoneyinfo");
            return dataSet;
        }

        /// <summary>
        /// Reads the stay total straight from H_INHOS_RECORD; lingaometod and specialthirdmetod use
        /// it instead of fee rows, so they need only the record row, not any detail rows.
        /// </summary>
        public DataSet gettotalmoney(string inhosID, int INHOSTIMES)
        {
            string cmdText = "select TOTALCONSUMEMONEY from  H_INHOS_RECORD where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "H_INHOS_RECORD");
            return dataSet;
        }

        /// <summary>
        /// Loads the rate rows for a person type into the typed MedicalmatchData set as
        /// T_MEDICAL_MATCH. The calculations read only the first row, so with duplicate rows for a
        /// PERSONTYPE the first returned is used, and with none Rows[0] throws.
        /// </summary>
        public DataSet getmedicarescal(string PERSONTYPE)
        {
            string cmdText = "select * from T_MEDICAL_MATCH where PERSONTYPE=@PERSONTYPE";
            MedicalmatchData dataTable = new MedicalmatchData();
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@PERSONTYPE", PERSONTYPE);
            this.data.ExecuteDataset(cmdText, parameters, dataTable, "T_MEDICAL_MATCH");
            return dataTable;
        }

        /// <summary>
        /// Fills three tables: H_Balance_Detail for the stay, with a subquery turning INHOSTIMES
        /// into CURRENTINHOSMARK that has to yield a single value; all of T_INHOSINVOICEITEM; and
        /// PersonInfo, read by checkfifthmetod1 for MEDICARETOTAL.
        /// </summary>
        public DataSet GetInvoiceData(string inhosID, int INHOSTIMES)
        {
            string cmdText = "select * from H_Balance_Detail where INHOSID=@INHOSID and CURRENTINHOSMARK=(select CURRENTINHOSMARK from H_INHOS_RECORD where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES)";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "H_Balance_Detail");
            cmdText = "select * from T_INHOSINVOICEITEM";
            parameters = new QueryParameterCollection(0);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "T_INHOSINVOICEITEM");
            // PersonInfo needs a matching row in each of the six joined tables; the audit row's
            // INHOSNUMBER is matched both to the passed INHOSTIMES and to the record's
            // CURRENTINHOSMARK, and only balance records with OPERATETYPE 1 and MIDACCOUNTMARK 0
            // take part.
            cmdText = "SELECT A.MEDICARESAFETYID,A.PATIENTNAME,A.SEX,A.AGE,A.TELEPHONE,A.UNITPOSTCODE,A.MEDICARESAFETYID,A.ADDRESS,A.IDENTITYCARD,A.WORKUNIT,B.INHOSTIMES,B.INHOSID,B.OFFICEBEDID,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.DIAGNOSEID,C.OFFICE,E.PERSONALMONEY,D.PERSONTYPE,E.INHOSDAYS,E.LEAVEHOSDATE,E.BALANCEID,F.MEDICARETOTAL,F.MEDICAREINHOSNUMBER,F.INHOSDIAGNOSE,F.DIAGNOSECARDID,F.OUTHOSDIAGNOSE,F.HEALCOMPLEXION,F.C_COMMUNITYNAME,F.C_COMMUNITYNUM,F.C_HOUSEHOLDCARDNUM,F.C_TIMEJOINMEDICARE,F.R_TREATMENT,F.R_RELATIVETEL,F.SINGLEDISEASEID FROM T_PATIENT_INFO A,H_INHOS_RECORD B,T_OFFICE C,T_MEDIPERSON_TYPE D, H_BALANCE_RECORD E,T_MEDICARE_INOUTAUDITING F WHERE F.PERSONTYPEID = D.PERSONTYPEID AND F.INHOSID = @INHOSID AND F.INHOSNUMBER = @INHOSTIMES AND F.INHOSID = B.INHOSID AND F.INHOSNUMBER = B.CURRENTINHOSMARK AND F.DIAGNOSEID = A.DIAGNOSEID AND B.INHOSOFFICEID = C.OFFICEID  AND E.INHOSID = B.INHOSID AND F.INHOSNUMBER = E.CURRENTINHOSMARK and E.OPERATETYPE = 1 and E.MIDACCOUNTMARK = 0 ";
            parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet, "PersonInfo");
            return dataSet;
        }

        /// <summary>
        /// Lists item name and money for every charge detail of the stay; no table name is passed,
        /// so callers cannot look the result up by a name of their own.
        /// </summary>
        public DataSet Getprivilegename1(string inhosID, int INHOSTIMES)
        {
            string cmdText = "select A.CHARGEITEM,B.MONEY FROM D_SUMMARY_INFO A, H_INHOSCHARGE_DETAIL B WHERE A.ITEMID=B.ITEMID and B.INHOSID=@INHOSID and B.CURRENTINHOSMARK=(select CURRENTINHOSMARK from H_INHOS_RECORD where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES)";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Loads the whole privilege list; NHcomparemetod and thirdmetod match charge rows against
        /// its PRIVILEGEITEM and use PRIVILEGEITEMSCAL as the rate.
        /// </summary>
        public DataSet Getprivilegename2()
        {
            string cmdText = "select * from T_PRIVILEGE_SET";
            PrivilegeItemSetData dataTable = new PrivilegeItemSetData();
            QueryParameterCollection parameters = new QueryParameterCollection(0);
            this.data.ExecuteDataset(cmdText, parameters, dataTable, "T_PRIVILEGE_SET");
            return dataTable;
        }

        /// <summary>
        /// Returns CURRENTSTARTEMONEY and HISTORYSTARTEMONEY for the stay; the calculations read
        /// only the current value, from Tables[0].Rows[0].
        /// </summary>
        public DataSet Getstartemoney(string INHOSID, int INHOSTIMES)
        {
            string cmdText = "select CURRENTSTARTEMONEY,HISTORYSTARTEMONEY from INHOSAUDITINGINFO where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            INHOSMEDICALAUDITINGHINFO dataTable = new INHOSMEDICALAUDITINGHINFO();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataTable, "INHOSAUDITINGINFO");
            return dataTable;
        }

        /// <summary>
        /// Pairs the stay's fee type with its S_CHARGE_KIND name and also returns the stay's mark
        /// and total; it is an inner join, so a fee type with no kind row yields no rows.
        /// </summary>
        public DataSet GetFeetype(string inhosID, int INHOSTIMES)
        {
            string cmdText = "select A.CHARGEKINDID,A.CHARGEKIND,B.FEETYPEID,B.CURRENTINHOSMARK,B.TOTALCONSUMEMONEY from S_CHARGE_KIND A,H_INHOS_RECORD B where A.CHARGEKINDID=B.FEETYPEID and B.INHOSID=@INHOSID and B.INHOSTIMES=@INHOSTIMES";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Looks up CHECKTYPE for a charge item under a charge type; the join ties B.CHECKID to the
        /// item id itself.
        /// </summary>
        public DataSet GetMedicareType(string MEDICAREID, string CHARGETYPEID)
        {
            string cmdText = "SELECT B.CHECKTYPE FROM T_CHARGEITEM_MAINTENANCE A,T_CHECK_TYPE B WHERE A.CHARGEITEMID=@MEDICAREID and A.CHARGETYPEID=@CHARGETYPEID and B.CHECKID=A.CHARGEITEMID";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@MEDICAREID", MEDICAREID);
            parameters.Add("@CHARGETYPEID", CHARGETYPEID);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Looks up MEDICARECLASS for a medicine; CHARGETYPEID is compared with MEDICINETYPEID, the
        /// same column that joins the class table.
        /// </summary>
        public DataSet GetLeechdomType(string MEDICAREID, string CHARGETYPEID)
        {
            string cmdText = "select B.MEDICARECLASS FROM T_MEDICINE_MAINTENANCE A,T_MEDICARE_CLASS B WHERE B.MEDICAREID=A.MEDICINETYPEID AND A.MEDICINEID=@MEDICAREID AND A.MEDICINETYPEID=@CHARGETYPEID";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@MEDICAREID", MEDICAREID);
            parameters.Add("@CHARGETYPEID", CHARGETYPEID);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Totals charge money per ITEMID for one stay mark; the sum column has no alias.
        /// </summary>
        public DataSet GetMedicareIDEnntity(string inhosID, string CURRENTINHOSMARK)
        {
            string cmdText = "select ITEMID,sum(MONEY) from H_INHOSCHARGE_DETAIL where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK group by ITEMID";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Totals medicine money per LEECHDOMNO for one stay mark; the sum column has no alias.
        /// </summary>
        public DataSet GetLeechdomIDEnntity(string inhosID, string CURRENTINHOSMARK)
        {
            string cmdText = "select LEECHDOMNO, sum(MONEY) from H_INHOSLEECHDOM_RECORD where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK group by LEECHDOMNO";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", inhosID);
            parameters.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        public DataSet GetMedicareName(string MEDICAREID)
        {
            string cmdText = "select SUMMARY from D_SUMMARY_INFO where ITEMID=@ITEMID";
            DataSet dataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@ITEMID", MEDICAREID);
            this.data.ExecuteDataset(cmdText, parameters, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Distinct REPORTITEM values across all summary rows, fetched through the overload that
        /// takes no parameters.
        /// </summary>
        public DataSet GetReportItem()
        {
            string cmdText = "select distinct(REPORTITEM) from D_SUMMARY_INFO ";
            DataSet dataSet = new DataSet();
            this.data.ExecuteDataset(cmdText, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Returns five sums and leaves the shared fields alone: [0] self-paid charges, [1] special
        /// charges, [2] self-paid medicines, [3] medicines whose class contains "乙类", [4] = [0] +
        /// [2]. No rate set is fetched, so an empty stay just yields five zeros.
        /// </summary>
        public decimal[] Getmoney(string inhosID, int INHOSTIMES)
        {
            decimal[] sums = new decimal[5] { new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(0) };
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    sums[0] += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Narrower than the calculations' special rule: only "检查费" and "化验费" count by
                // price, and the price must be strictly above 100, so a "检查费" row at exactly 100
                // is in basemetod's specialmoney but not in sums[1]; a CHECKTYPE containing "特"
                // counts in both.
                if ((((feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString() == "检查费") && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) > new decimal(100))) || ((feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString() == "化验费") && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) > new decimal(100)))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    sums[1] += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    sums[2] += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    sums[3] += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            sums[4] = sums[0] + sums[2];
            return sums;
        }

        /// <summary>
        /// (record total - start amount) * LEASTREIMBURSE, stored in reimbursemoney; for example
        /// 10000 and 800 at 0.3 give 9200 * 0.3 = 2760. No rows are sorted, so the sum fields keep
        /// whatever an earlier call left.
        /// </summary>
        public decimal lingaometod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            this.tatolmoney = Convert.ToDecimal(this.gettotalmoney(inhosID, INHOSTIMES).Tables["H_INHOS_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            decimal leastReimburse = Convert.ToDecimal(this.getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
            this.reimbursemoney = (this.tatolmoney - this.currentstartmoney) * leastReimburse;
            return this.reimbursemoney;
        }

        /// <summary>
        /// basemetod's base with one more deduction, privilegeMoney: the privileged share of cheap ordinary
        /// charges. The result is not multiplied by REIMBURSESCAL.
        /// </summary>
        public decimal NHcomparemetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            // Kept local, so unlike the other sums the privileged amount cannot be read after the
            // call.
            decimal privilegeMoney = new decimal(0);
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.medicinemoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            // Fetched once before the loop and scanned in full for each charge row, so the work
            // grows with charge rows times privilege entries.
            DataSet privilegeSet = this.Getprivilegename2();
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                decimal rowPrivilegeMoney = new decimal(0);
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                for (int j = 0; j < privilegeSet.Tables["T_PRIVILEGE_SET"].Rows.Count; j++)
                {
                    // A match needs equal item names, UNITPRICE below 100 and a CHECKTYPE
                    // containing "一般"; if several entries match, the last one's rate wins, since
                    // the row amount is assigned, not added. Example: MONEY 50 at
                    // PRIVILEGEITEMSCAL 0.2 gives 10.
                    if ((feeSet.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEM"].ToString()) && ((Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) < new decimal(100)) && feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般")))
                    {
                        rowPrivilegeMoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]) * Convert.ToDecimal(privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEMSCAL"]);
                    }
                }
                privilegeMoney += rowPrivilegeMoney;
            }
            for (int k = 0; k < feeSet.Tables["Medicineinfo"].Rows.Count; k++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
                // Herbal rows are summed whatever their class, so one row can also be in
                // medicineselfmoney or yileimoney.
                if (feeSet.Tables["Medicineinfo"].Rows[k]["LEECHDOMCLASS"].ToString() == "中草药")
                {
                    this.medicinemoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
            }
            for (int m = 0; m < feeSet.Tables["bedmoneyinfo"].Rows.Count; m++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[m]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[m]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            // With basemetod's example and privilegeMoney 100 the result is 7400 - 100 = 7300.
            return ((((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - privilegeMoney) - (this.specialmoney * (new decimal(1) - this.specialproportion)));
        }

        /// <summary>
        /// Pays three parts at their own rates: the basemetod2 base (class-B and special removed in
        /// full) at REIMBURSESCAL, class-B medicines at YILEISCAL and special items at SPECIALSCAL,
        /// summed into reimbursemoney.
        /// </summary>
        public decimal secondmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Example: 4800 * 0.7 = 3360, plus 2000 * 0.9 = 1800 and 1000 * 0.8 = 800, gives 5960.
            this.reimbursemoney = ((((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - this.yileimoney) - this.specialmoney) * this.reimburseproportion) + (this.yileimoney * this.yileiproportion) + (this.specialmoney * this.specialproportion);
            return this.reimbursemoney;
        }

        /// <summary>
        /// CYcomparemetod's base, with the material share removed, multiplied by REIMBURSESCAL and
        /// kept in reimbursemoney.
        /// </summary>
        public decimal sixthmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.materialmoney = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString().Contains("高薪值材料"))
                {
                    this.materialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            this.materialscal = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["MATERIALSCAL"]);
            this.reimbursemoney = (((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - (this.specialmoney * (new decimal(1) - this.specialproportion))) - (this.materialmoney * (new decimal(1) - this.materialscal));
            // The rate is applied after the material deduction, so CYcomparemetod's example gives
            // 7200 * 0.7 = 5040.
            this.reimbursemoney = this.reimbursemoney * this.reimburseproportion;
            return this.reimbursemoney;
        }

        /// <summary>
        /// Adds a second tier on top of fifthmetod: (total - fifthmetod - selfmoney - cwf -
        /// CIVISERVANTSTARTEMONEY2) * CIVISERVANTSCAL2, then adds fifthmetod's amount back.
        /// fifthmetod runs twice, and each run re-queries and rewrites the shared fields.
        /// </summary>
        public decimal specialfifthmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                    // Here the special test sits inside the self-paid branch, so only a self-paid
                    // charge adds to specialmoney; the fifthmetod calls below then recount
                    // specialmoney by the usual rule, and that is the value left in the field.
                    if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                    {
                        this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                    }
                }
            }
            for (int j = 0; j < feeSet.Tables["Medicineinfo"].Rows.Count; j++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[j]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[j]["MONEY"]);
                }
            }
            for (int k = 0; k < feeSet.Tables["bedmoneyinfo"].Rows.Count; k++)
            {
                if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                {
                    this.cwf += new decimal(0);
                }
                else
                {
                    this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            decimal servantStartMoney = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
            decimal servantScal = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL2"]);
            // Example: fifthmetod 6740, total 10000, selfmoney 1200, cwf 200, threshold 300 and
            // scale 0.4 give (10000 - 6740 - 1200 - 200 - 300) * 0.4 = 624. tatolmoney is read
            // before fifthmetod runs; selfmoney and cwf after it, from its recount.
            this.reimbursemoney = ((((this.tatolmoney - this.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES)) - this.selfmoney) - this.cwf) - servantStartMoney) * servantScal;
            // The += reads the field before fifthmetod runs and overwrites it, so the result is
            // the tier just computed plus fifthmetod's amount: 624 + 6740 = 7364.
            this.reimbursemoney += this.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES);
            return this.reimbursemoney;
        }

        /// <summary>
        /// LEASTREIMBURSE applied to the whole record total with no start amount deducted, so 10000
        /// at 0.3 gives 3000.
        /// </summary>
        public decimal specialthirdmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            this.tatolmoney = Convert.ToDecimal(this.gettotalmoney(inhosID, INHOSTIMES).Tables["H_INHOS_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);
            decimal leastReimburse = Convert.ToDecimal(this.getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
            this.reimbursemoney = this.tatolmoney * leastReimburse;
            return this.reimbursemoney;
        }

        /// <summary>
        /// Pays a base (total less start amount, self-paid money, excess bed fee, class-B uncovered
        /// share, privileged money, and the full special and herbal sums) at REIMBURSESCAL, adds
        /// special items at SPECIALSCAL and herbal medicine at MEDICINESCAL, then raises the result
        /// to the floor tatolmoney * LEASTREIMBURSE if it falls below.
        /// </summary>
        public decimal thirdmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet scalSet = this.getmedicarescal(PERSONTYPE);
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            decimal privilegeMoney = new decimal(0);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                this.tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                this.tatolmoney = new decimal(0);
            }
            this.currentstartmoney = Convert.ToDecimal(this.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            this.chargeselfmoney = new decimal(0);
            this.specialmoney = new decimal(0);
            this.materialmoney = new decimal(0);
            this.cwf = new decimal(0);
            this.medicineselfmoney = new decimal(0);
            this.yileimoney = new decimal(0);
            this.medicinemoney = new decimal(0);
            DataSet privilegeSet = this.Getprivilegename2();
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                // Reset for each row, just as in NHcomparemetod, so only a charge that matches a
                // privilege item adds to privilegeMoney.
                decimal rowPrivilegeMoney = new decimal(0);
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费") || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围")) || (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == ""))
                {
                    this.chargeselfmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Same match rule as NHcomparemetod: equal item name, UNITPRICE under 100,
                // CHECKTYPE containing "一般"; the last matching entry sets the row amount.
                for (int j = 0; j < privilegeSet.Tables["T_PRIVILEGE_SET"].Rows.Count; j++)
                {
                    if ((feeSet.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEM"].ToString()) && ((Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) < new decimal(100)) && feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般")))
                    {
                        rowPrivilegeMoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]) * Convert.ToDecimal(privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEMSCAL"]);
                    }
                }
                privilegeMoney += rowPrivilegeMoney;
            }
            for (int k = 0; k < feeSet.Tables["Medicineinfo"].Rows.Count; k++)
            {
                if ((feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString() == "") || (feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString() == "自费"))
                {
                    this.medicineselfmoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
                if ((feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"] != null) && feeSet.Tables["Medicineinfo"].Rows[k]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    this.yileimoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[k]["LEECHDOMCLASS"].ToString() == "中草药")
                {
                    this.medicinemoney += Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[k]["MONEY"]);
                }
            }
            if (feeSet.Tables["bedmoneyinfo"].Rows.Count > 0)
            {
                for (int m = 0; m < feeSet.Tables["bedmoneyinfo"].Rows.Count; m++)
                {
                    if ((Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[m]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"])) < new decimal(0))
                    {
                        this.cwf += new decimal(0);
                    }
                    else
                    {
                        this.cwf += Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[m]["bedmoney"]) - Convert.ToDecimal(scalSet.Tables[0].Rows[0]["BEDMONEY"]);
                    }
                }
            }
            this.selfmoney = this.chargeselfmoney + this.medicineselfmoney;
            this.yileiproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            this.specialproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            // Rate for the herbal sum; this method is the only one that reads MEDICINESCAL.
            this.medicinescal = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["MEDICINESCAL"]);
            this.reimburseproportion = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            decimal leastReimburse = Convert.ToDecimal(scalSet.Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
            // The floor uses the total taken from the fee rows, not the gettotalmoney figure that
            // specialthirdmetod uses.
            decimal leastMoney = this.tatolmoney * leastReimburse;
            // Example: 10000 - 800 - 1200 - 200 - 200 (class-B share) - 100 (privilege) - 1000
            // (special) - 400 (herbal) = 6100, times 0.7 is 4270; adding 1000 * 0.8 and 400 * 0.5
            // gives 5270.
            this.reimbursemoney = (((((((this.tatolmoney - this.currentstartmoney) - this.selfmoney) - this.cwf) - (this.yileimoney * (new decimal(1) - this.yileiproportion))) - privilegeMoney) - this.specialmoney) - this.medicinemoney) * this.reimburseproportion;
            this.reimbursemoney += (this.specialmoney * this.specialproportion) + (this.medicinemoney * this.medicinescal);
            // With LEASTREIMBURSE 0.3 the floor is 3000, so 5270 is returned; when the computed
            // value is lower, leastMoney is returned but reimbursemoney keeps the lower computed
            // value.
            if (this.reimbursemoney < leastMoney)
            {
                return leastMoney;
            }
            return this.reimbursemoney;
        }

        /// <summary>
        /// Only the special-item share: specialmoney, zeroed first, times SPECIALSCAL, stored in
        /// reimbursemoney; 1000 at 0.8 gives 800. The rate set is fetched after the loop, so a
        /// missing rate row only fails at the end.
        /// </summary>
        public decimal tunchangmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            DataSet feeSet = this.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            this.specialmoney = new decimal(0);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)
            {
                string summary = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if ((((((summary == "检查费") || (summary == "B超费")) || (((summary == "CT费") || (summary == "MRI费")) || (summary == "病理活检费"))) || ((((summary == "化验费") || (summary == "放射费")) || ((summary == "心脑电") || (summary == "理疗费"))) || (summary == "内窥费"))) && (Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= new decimal(100))) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    this.specialmoney += Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            this.specialproportion = Convert.ToDecimal(this.getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            this.reimbursemoney = this.specialmoney * this.specialproportion;
            return this.reimbursemoney;
        }
    }
}
