/*
 * Computes the medical insurance reimbursement for one hospital stay under several alternative
 * formulas. It also computes the intermediate bases and the correction amounts used alongside
 * them. Each settlement method loads the stay's charge, medicine, daily bed-fee and patient tables
 * through GetFeeChargeAudutinginfo, the person type's rates through getmedicarescal and the
 * deductible through Getstartemoney. It then sorts detail rows into self-pay, special-item, class
 * B, herbal and material sums and combines them with the rates. Those sums and rates land in the
 * public fields, and checkfifthmetod1 and checkfifthmetod2 call firstmetod and fifthmetod and then
 * read what those calls left there. Every query runs through the IDataAccess given to the
 * constructor.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// Every public field holds the last intermediate value a settlement method produced. Each
    /// method overwrites them, and some methods call others, so the values are only meaningful
    /// straight after one call and one instance must not serve two calculations at once.
    /// </summary>
    public class HNCheckReportDAO
    {
        /// <summary>
        /// The database access every query method in this class goes through. Only the one-argument
        /// constructor sets it, and nothing reassigns it afterwards.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Total cost of the stay. It is read from TOTALCONSUMEMONEY on the first charge or
        /// medicine detail row, or from H_LEAVEHOS_RECORD directly in specialthirdmetod and
        /// lingaometod.
        /// </summary>
        public decimal tatolmoney;
        /// <summary>
        /// Deductible for the stay, taken from the first INHOSAUDITINGINFO row that Getstartemoney
        /// returns.
        /// </summary>
        public decimal currentstartmoney;

        /// <summary>
        /// Sum of chargeselfmoney and medicineselfmoney. The settlement formulas subtract it from
        /// the total before any ratio is applied.
        /// </summary>
        public decimal selfmoney;
        /// <summary>
        /// Sum of MONEY over charge rows whose check type is "自费", contains "超范围", or is empty.
        /// </summary>
        public decimal chargeselfmoney;
        /// <summary>
        /// Sum of MONEY over medicine rows whose MEDICARECLASS is empty or exactly "自费".
        /// </summary>
        public decimal medicineselfmoney;
        /// <summary>
        /// Sum of MONEY over medicine rows whose MEDICARECLASS contains "乙类".
        /// </summary>
        public decimal yileimoney;
        /// <summary>
        /// Covered share of class B drugs, read from YILEISCAL. The formulas either remove 1 minus
        /// this share or pay the amount at this share directly.
        /// </summary>
        public decimal yileiproportion;
        /// <summary>
        /// Sum of MONEY over charge rows that meet the special-item rule: one of the ten exam
        /// summaries at a unit price of 100 or more, or a check type containing "特".
        /// </summary>
        public decimal specialmoney;
        /// <summary>
        /// Covered share of special items, read from SPECIALSCAL.
        /// </summary>
        public decimal specialproportion;
        /// <summary>
        /// General reimbursement ratio, read from REIMBURSESCAL. checkfifthmetod1 and
        /// checkfifthmetod2 store an amount here instead of a ratio.
        /// </summary>
        public decimal reimburseproportion;
        /// <summary>
        /// Last reimbursement or base amount a settlement method computed. thirdmetod leaves the
        /// formula value here even when it returns the floor instead.
        /// </summary>
        public decimal reimbursemoney;
        /// <summary>
        /// Sum of MONEY over charge rows whose summary contains "高薪值材料". Only sixthmetod and
        /// CYcomparemetod fill it.
        /// </summary>
        public decimal materialmoney;
        /// <summary>
        /// Covered share of material lines, read from MATERIALSCAL.
        /// </summary>
        public decimal materialscal;
        /// <summary>
        /// Sum of MONEY over medicine rows whose LEECHDOMCLASS is exactly "中草药". Only thirdmetod
        /// and NHcomparemetod fill it.
        /// </summary>
        public decimal medicinemoney;
        /// <summary>
        /// Payment ratio for herbal medicine, read from MEDICINESCAL. thirdmetod applies it to
        /// medicinemoney.
        /// </summary>
        public decimal medicinescal;
        /// <summary>
        /// Bed fees above the daily allowance BEDMONEY, summed over the stay's days. The per-day
        /// comparison is in each settlement method's bed loop.
        /// </summary>
        public decimal cwf;

        private EntityData.His.Medicare.INHOSMEDICALAUDITINGHINFO inhosinfo = new EntityData.His.Medicare.INHOSMEDICALAUDITINGHINFO();
        private EntityData.His.Medicare.PrivilegeItemSetData PrivilegeData = new EntityData.His.Medicare.PrivilegeItemSetData();
        MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO();

        public HNCheckReportDAO(IDataAccess data)
        {
            // Every public method of this class queries through this object, so it must not be
            // null.
            this.data = data;
        }

        /// <summary>
        /// This constructor leaves data null. Every method of this class starts by querying, so
        /// each one throws a NullReferenceException on an instance built here.
        /// </summary>
        public HNCheckReportDAO()
        {
        }

        //一次性比例报销方法
        public decimal firstmetod(string inhosID,string PERSONTYPE,int INHOSTIMES)
        {
            // firstmetod subtracts the deductible, self-pay, excess bed fees and the uncovered
            // shares of class B and special amounts from the total, then applies the general ratio
            // once. ds holds the rate row for the person type. Both ds.Tables[0] and
            // ds.Tables["T_MEDICAL_MATCH"] are read from it, each at its first row.
            DataSet ds = getmedicarescal(PERSONTYPE);
            // The five fee tables are queried afresh on every call, and nothing is cached. Calling
            // several settlement methods for one stay therefore repeats all the queries each time.
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // TOTALCONSUMEMONEY comes from the joined leave record and repeats on every detail
            // row, so the first row of either table gives the stay total. With no charge and no
            // medicine rows the total is 0.
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                // TOTALCONSUMEMONEY belongs to the leave record. Convert.ToDecimal throws
                // InvalidCastException if that column is DBNull, and the calculation stops there.
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                // With no detail rows at all, the total is zero. The formula below then gives zero
                // less the deductible and any excess bed fee, multiplied by the ratio.
                tatolmoney = 0;
            }
            // This needs a row in INHOSAUDITINGINFO for the stay; Rows[0] throws when there is
            // none.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            // The sums live in fields that survive between calls. Without this reset, a second
            // call on the same instance would add this stay's rows onto the previous result.
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            // Each charge row is tested independently for self-pay and for special. Neither test
            // depends on the other, so one row can feed both sums.
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                // SUMMARY comes from D_SUMMARY_INFO through the left join on ITEMID. An item with
                // no summary row gives an empty string, which never matches the ten names, though
                // the row can still be special through its check type.
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                // A charge counts as self-pay when its check type is "自费", contains "超范围", or is
                // empty. An unmatched left join yields DBNull, whose ToString is empty, so charges
                // with no insurance mapping are treated as self-pay.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    // A DBNull MONEY on any self-pay row makes Convert.ToDecimal throw
                    // InvalidCastException and aborts the whole calculation.
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // A charge counts as special when its summary is one of these ten exam kinds and
                // its unit price is at least 100, or when its check type contains "特" whatever the
                // price. A row can be both self-pay and special, and both sums then include it.
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") && 
                    Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100)|| feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    // The UNITPRICE conversion in the condition above only runs when the summary
                    // is one of the ten names, because && stops early. A missing unit price
                    // therefore throws only on those rows.
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            // Medicine rows are classified on MEDICARECLASS alone. The ten-name special rule and
            // the check types apply only to charge rows.
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                // An empty medicare class, which also covers a missing YB_HNJSMED match, counts as
                // self-pay. A DataRow field is never null (a missing value is DBNull), so only the
                // "乙类" text decides the second test.
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    // Only an exact "自费" or an empty class counts here. A class text that merely
                    // contains "自费" does not count as self-pay.
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    // Neither "" nor "自费" contains "乙类", so a medicine row reaches at most one of
                    // medicineselfmoney and yileimoney.
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            // With no bed rows, cwf stays 0. The allowance is reread from the first rate row for
            // each day, so every day is compared against the same value.
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                // sql4 returns one row per OCCURDATE with that day's summed bed fee, so the
                // allowance BEDMONEY is compared per day. Example: days of 80 and 50 against an
                // allowance of 60 add 20 and 0, so cwf = 20. A day below the allowance never
                // lowers cwf.
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    // This adds the day's excess over the allowance. A day exactly at the
                    // allowance passes the test but adds 0.
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }

            // A charge row that is both self-pay and special sits in selfmoney and in
            // specialmoney. The formula below therefore subtracts it through both terms.
            selfmoney = chargeselfmoney + medicineselfmoney;
            // YILEISCAL, SPECIALSCAL and REIMBURSESCAL are covered shares. With a share of 1 the
            // formula removes nothing for that group; with 0 it removes the group entirely.
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Class B drugs and special items are reduced to their uncovered share before the
            // ratio is applied. Example: total 10000, deductible 800, self-pay 1000, cwf 200,
            // class B 2000 at 0.8, special 1000 at 0.7, ratio 0.75 gives (10000 - 800 - 1000 - 200
            // - 400 - 300) * 0.75 = 5475.
            reimbursemoney = (tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion)) * reimburseproportion;
            // The result has no lower bound. When the deductions exceed the total, the negative
            // value is both returned and left in reimbursemoney.
            return reimbursemoney;
        }

        // 第二种方式：先扣除乙类，特检特治（ 超过100元的入特检特治，甲字类属一般检治项目），保底金额  
        public decimal secondmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // secondmetod builds the same sums as firstmetod from the same queries, and only the
            // final formula differs. Every settlement method holds its own copy of the row rules,
            // so changing a rule means changing each copy.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // The total again comes from the first charge row, falling back to the first medicine
            // row, then to zero.
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            // The deductible query must return a row for the stay, or Rows[0] throws here.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            // The sums are reset for the same reason as in firstmetod: the fields keep the last
            // call's values.
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                // The self-pay test is the same three-way check as in firstmetod. Rows without an
                // insurance mapping are self-pay.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // The special test is the same as in firstmetod: the ten summaries at 100 or more,
                // or a check type containing "特".
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                     Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                // Medicine self-pay and class B are decided exactly as in firstmetod.
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                // The excess bed fee per day is computed the same way as in firstmetod.
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            // The self-pay total combines the charge and medicine sums before the ratios are read.
            selfmoney = chargeselfmoney + medicineselfmoney;
            // Here YILEISCAL and SPECIALSCAL pay the class B and special amounts directly, where
            // firstmetod used them to discount those amounts.
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // Class B and special amounts are taken out whole and paid at their own ratios, with
            // the rest paid at the general ratio. With the numbers from firstmetod: (10000 - 800 -
            // 1000 - 200 - 2000 - 1000) * 0.75 + 2000 * 0.8 + 1000 * 0.7 = 3750 + 1600 + 700 =
            // 6050.
            reimbursemoney = (tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney - specialmoney) * reimburseproportion + yileimoney * yileiproportion + specialmoney * specialproportion;
            // On the same data, secondmetod exceeds firstmetod by yileimoney * YILEISCAL * (1 -
            // REIMBURSESCAL) + specialmoney * SPECIALSCAL * (1 - REIMBURSESCAL). With the shared
            // example, 2000 * 0.8 * 0.25 + 1000 * 0.7 * 0.25 = 575, which is 6050 - 5475.
            return reimbursemoney;
        }

        //第三种方式：先扣除乙类，特检特治（超过100元的入特检特治），优惠项目，中草药费用，保底金额
        public decimal thirdmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // thirdmetod extends the sums of secondmetod with discount items from T_PRIVILEGE_SET
            // and with herbal medicine paid at MEDICINESCAL. It then raises the result to a floor
            // taken on the whole bill.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // This is the running discount total over all charge rows. It is local, so unlike the
            // other sums it starts at zero on each call without a reset.
            decimal privilegemoney = 0;
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            // medicinemoney is zeroed here because this method adds herbal rows to it below.
            medicinemoney = 0;
            chargeselfmoney = 0;
            specialmoney = 0;
            materialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            //取出所有优惠项目
            DataSet privilegeSet = Getprivilegename2();
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                // This is reset for every charge row so a discount from one row never carries over
                // to the next.
                decimal privilegemoney2 = 0;
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                     Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Work grows with charge rows times discount rows. The unit-price and check-type
                // tests repeat for every discount row, even though they depend only on the charge
                // row.
                for (int j=0 ; j < privilegeSet.Tables["T_PRIVILEGE_SET"].Rows.Count;j++ )//优惠
                {
                    // privilegemoney2 is assigned, not added to, so when several T_PRIVILEGE_SET
                    // rows match the same item only the last match counts. Only "一般" items with a
                    // unit price under 100 qualify, which keeps them apart from the special rule
                    // at 219 (100 and above).
                    if (feeSet.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEM"].ToString() &&
                        Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) <100 && feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                    {
                        // The discount is the line amount times PRIVILEGEITEMSCAL. Example: a 50
                        // line with a ratio of 0.2 gives 10, which the formula below subtracts
                        // before the general ratio, so the result drops by 10 * REIMBURSESCAL.
                        privilegemoney2 = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"])*Convert.ToDecimal(privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEMSCAL"]);                     
                    }
                }
                // The row's discount, possibly zero, is added to the stay total for discounts.
                privilegemoney = privilegemoney + privilegemoney2;
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                // Herbal medicine is summed whatever its medicare class, so it may also appear in
                // the self-pay or class B sums.
                if (feeSet.Tables["Medicineinfo"].Rows[i]["LEECHDOMCLASS"].ToString() == "中草药")
                {
                    // Example: 300 of herbal medicine at a MEDICINESCAL of 0.9 is removed from the
                    // general base and paid back as 270.
                    medicinemoney = medicinemoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            if (feeSet.Tables["bedmoneyinfo"].Rows.Count > 0)
            {
                for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
                {
                    // The excess bed fee per day is computed as in the other methods. The
                    // Rows.Count guard around this loop does not change the result, because an
                    // empty table skips the loop anyway.
                    if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                    {
                        cwf = cwf;
                    }
                    else
                    {
                        cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                    }
                }
            }
            selfmoney = chargeselfmoney + medicineselfmoney;
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            // MEDICINESCAL is only read by this method. It is the payment ratio for the herbal
            // total.
            medicinescal = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["MEDICINESCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // LEASTREIMBURSE is the floor ratio. specialthirdmetod and lingaometod use it as well.
            decimal bz = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
            // The floor is a fixed share of the whole bill, ignoring the deductible. Example:
            // total 10000 with LEASTREIMBURSE 0.3 gives 3000.
            decimal minmoney = tatolmoney * bz;
            // Class B is reduced to its uncovered share, while special items and herbal medicine
            // are removed whole and paid at their own ratios. Discounts and herbal money are taken
            // off before the general ratio.
            reimbursemoney = (tatolmoney - currentstartmoney - selfmoney - privilegemoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney - medicinemoney) * reimburseproportion + specialmoney * specialproportion + medicinemoney * medicinescal;
            // The result is never below the floor from 269.
            if (reimbursemoney < minmoney)
            {
                return minmoney;
            }
            else
            {
                return reimbursemoney;
            }
        }

        //第四种方式：先扣除 床位费，乙类金额，特检特治（超过100元入特检特治）， 超出部分按比例计入医保基金
        public decimal fifthmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // fifthmetod uses the firstmetod sums and adds a second tier on top of the
            // first-method reimbursement R, which is computed inline twice rather than by calling
            // firstmetod. checkfifthmetod2 calls this method and then reads the cwf and selfmoney
            // it leaves.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            // The deductible is needed because R, the first-method value, subtracts it.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            // The sums are reset so that repeated calls, such as the one from checkfifthmetod2,
            // start from zero.
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                // Charge self-pay uses the same rule as firstmetod, so the inline R matches
                // firstmetod's result for the same data.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") && 
                    Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            // The excess bed fee enters both tiers: inside R, and again in the remainder that the
            // second tier pays on.
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            // selfmoney is subtracted twice in the formula below, once inside R and once from the
            // second-tier remainder.
            selfmoney = chargeselfmoney + medicineselfmoney;
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // CIVISERVANTSTARTEMONEY1 is the threshold the second-tier remainder must exceed
            // before it adds anything. checkfifthmetod1 subtracts the same column.
            decimal more50money1 = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
            // CIVISERVANTSCAL1 is the share of the second-tier remainder that is added to R.
            decimal more50scal1 = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL1"]);
            // The second term is the firstmetod result R. The first term pays more50scal1 on what
            // is left of the total after R, self-pay, cwf and the threshold
            // CIVISERVANTSTARTEMONEY1. Example: total 10000, R 5475, self-pay 1000, cwf 200,
            // threshold 500, scale 0.5 gives (10000 - 5475 - 1000 - 200 - 500) * 0.5 + 5475 =
            // 1412.5 + 5475 = 6887.5. A negative remainder lowers the result.
            reimbursemoney = (tatolmoney - (tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion)) * reimburseproportion - selfmoney - cwf - more50money1) * more50scal1 + (tatolmoney - currentstartmoney - selfmoney - cwf  - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion)) * reimburseproportion;
            // reimbursemoney holds the two-tier result. R on its own is not stored in any field.
            return reimbursemoney;
        }

        //第五种方式：先扣除自费，床位费，材料费，乙类金额，特检特治， 其余金额按比例计入医保基金
        public decimal sixthmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // sixthmetod is firstmetod with one more deduction: material lines reduced to their
            // uncovered share by MATERIALSCAL. CYcomparemetod returns the same base without the
            // final ratio.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            // materialmoney is reset because this method adds material lines to it below.
            materialmoney = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用&材料费
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                // Self-pay and special are decided as in firstmetod. Material is a third,
                // independent test on the same row.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") && 
                    Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Material lines are matched by summary text containing "高薪值材料". Such a line can
                // also count as self-pay or special.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString().Contains("高薪值材料"))
                {
                    materialmoney = materialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用&材料费
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            // selfmoney is set before the bed loop. The two do not depend on each other, so the
            // order has no effect.
            selfmoney = chargeselfmoney + medicineselfmoney;
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费&材料费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }

            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // MATERIALSCAL is the covered share of material lines, read from the same first rate
            // row.
            materialscal = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["MATERIALSCAL"]);
            // Material lines are reduced to their uncovered share the same way class B and special
            // are. Example: material 1000 at 0.6 removes 400.
            reimbursemoney = (tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion) - materialmoney * (1 - materialscal)) * reimburseproportion;
            // Extending the firstmetod example with 1000 of material at 0.6: (10000 - 800 - 1000 -
            // 200 - 400 - 300 - 400) * 0.75 = 6900 * 0.75 = 5175.
            return reimbursemoney;
        }

        // 用于第五中方法的校正
        public decimal checkfifthmetod1(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // checkfifthmetod1 returns an amount, not a ratio: the total less a first-method
            // reimbursement limited by the room left under CAPMONEY, less CIVISERVANTSTARTEMONEY1,
            // cwf and selfmoney. It does not read the deductible itself. The firstmetod calls in
            // its test supply that.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            decimal fifthmoneycap = Convert.ToDecimal(ds.Tables[0].Rows[0]["CAPMONEY"]);
            // CIVISERVANTSTARTEMONEY1 is subtracted whole in both branches below.
            decimal current500money = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
            // This loop and the two after it add onto chargeselfmoney, medicineselfmoney and cwf
            // without zeroing them first. The firstmetod call in the test below then resets and
            // recomputes those fields.
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            // This selfmoney is overwritten by the firstmetod call in the test below before either
            // branch reads it.
            selfmoney = chargeselfmoney + medicineselfmoney;
            // This tests whether the earlier fund total plus this stay's first-method
            // reimbursement reaches CAPMONEY, with > 0 and == 0 together meaning >= 0. firstmetod
            // runs again for each side of the test and again at 477, and every run re-reads the
            // database.
            if (Convert.ToDecimal(feeSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) + firstmetod(inhosID, PERSONTYPE, INHOSTIMES)- Convert.ToDecimal(ds.Tables[0].Rows[0]["CAPMONEY"]) > 0
                || Convert.ToDecimal(feeSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) + firstmetod(inhosID, PERSONTYPE, INHOSTIMES) - Convert.ToDecimal(ds.Tables[0].Rows[0]["CAPMONEY"]) == 0)
            {
                // firstmetod is called in the condition above and reassigns selfmoney and cwf, so
                // the values subtracted here are the ones firstmetod left, not the sums built in
                // the loops of this method. Example: total 10000, cap 8000, MEDICARETOTAL 7000,
                // CIVISERVANTSTARTEMONEY1 500, cwf 200, selfmoney 1300 gives 10000 - 1000 - 500 -
                // 200 - 1300 = 7000.
                reimburseproportion = tatolmoney - (Convert.ToDecimal(ds.Tables[0].Rows[0]["CAPMONEY"]) - Convert.ToDecimal(feeSet.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"])) - current500money - cwf - selfmoney;
            }
            else
            {
                // When the cap is not reached, the whole first-method reimbursement is taken off
                // the total instead of the room left under the cap.
                reimburseproportion = tatolmoney - firstmetod(inhosID, PERSONTYPE, INHOSTIMES) - current500money - cwf- selfmoney;
            }
            // The result is also left in reimburseproportion, replacing the ratio firstmetod
            // stored there. Example for the uncapped branch: total 10000, firstmetod 5475,
            // threshold 500, cwf 200, selfmoney 1000 gives 10000 - 5475 - 500 - 200 - 1000 = 2825.
            return reimburseproportion;
        }

        // 用于5种办法的校正
        public decimal checkfifthmetod2(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // checkfifthmetod2 has the shape of the uncapped branch of checkfifthmetod1, but it
            // subtracts the fifthmetod result and the CIVISERVANTSTARTEMONEY2 threshold, and it
            // has no cap test.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }

            // CIVISERVANTSTARTEMONEY2 is read from the first rate row. No other method of this
            // class reads it.
            decimal current500money = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                // As in checkfifthmetod1, these sums are not zeroed beforehand. fifthmetod
                // recomputes cwf and selfmoney before the result reads them.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            selfmoney = chargeselfmoney + medicineselfmoney;
            // fifthmetod resets and recomputes cwf and selfmoney before they are read here, so the
            // loops above only decide what those fields held before that call.
            // CIVISERVANTSTARTEMONEY2 is used here, where checkfifthmetod1 uses
            // CIVISERVANTSTARTEMONEY1.
            reimburseproportion = tatolmoney - fifthmetod(inhosID, PERSONTYPE, INHOSTIMES) - current500money - cwf - selfmoney;
            // Example: total 10000, fifthmetod 6887.5, threshold 300, cwf 200, selfmoney 1000
            // gives 10000 - 6887.5 - 300 - 200 - 1000 = 1612.5. The value is also left in
            // reimburseproportion.
            return reimburseproportion;
        }

        //用于基本医疗办法的中间数
        public decimal basemetod(string inhosID,string PERSONTYPE,int INHOSTIMES)
        {
            // basemetod zeroes the sums before querying rather than after. Either order works,
            // because the queries do not read the fields.
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            // The deductible is part of the base, so a stay with no INHOSAUDITINGINFO row throws
            // here as in firstmetod.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                    Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            selfmoney = chargeselfmoney + medicineselfmoney;
            // The three ratios are read so that the base can discount class B and special amounts.
            // REIMBURSESCAL is stored but not applied to the result.
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // This is the firstmetod base before the general ratio, so firstmetod equals midmoney
            // * REIMBURSESCAL for the same data. The proportion fields are still set as a side
            // effect.
            decimal midmoney = tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion);
            // With the firstmetod example, the base is 10000 - 800 - 1000 - 200 - 400 - 300 =
            // 7300, and 7300 * 0.75 = 5475.
            return midmoney;
        }
        //用于基本医疗办法的中间数2
        public decimal basemetod2(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // basemetod2 runs the same classification as basemetod but returns the secondmetod
            // base: class B and special amounts are removed whole rather than reduced.
            chargeselfmoney = 0;
            specialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            // The deductible is subtracted from the base, as in secondmetod.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                     Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            // selfmoney combines charge and medicine self-pay before the base is formed.
            selfmoney = chargeselfmoney + medicineselfmoney;
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            reimburseproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"]);
            // This is the secondmetod base: class B and special amounts are removed whole and no
            // ratio is applied.
            decimal midmoney = tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney - specialmoney;
            // secondmetod equals this base * REIMBURSESCAL + yileimoney * YILEISCAL + specialmoney
            // * SPECIALSCAL. With the shared example, the base is 5000, and 5000 * 0.75 + 1600 +
            // 700 = 6050.
            return midmoney;
        }
        
        //配置算法3
        public decimal NHcomparemetod(string inhosID,string PERSONTYPE,int INHOSTIMES)
        {
            // NHcomparemetod runs thirdmetod's classification, including discounts and herbal
            // sums, but returns a base with class B and special amounts reduced to their uncovered
            // shares, like firstmetod's base less the discounts.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            // This local discount total starts at zero on each call.
            decimal privilegemoney = 0;
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            chargeselfmoney = 0;
            specialmoney = 0;
            medicinemoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            //取出所有优惠项目
            DataSet privilegeSet = Getprivilegename2();
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                decimal privilegemoney2 = 0;
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                     Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                for (int j = 0; j < privilegeSet.Tables["T_PRIVILEGE_SET"].Rows.Count; j++)//优惠
                {
                    // This uses the same last-match-wins discount rule as thirdmetod: only "一般"
                    // items under 100, and the discount amount is replaced, not summed.
                    if (feeSet.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEM"].ToString() &&
                        Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) < 100 && feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                    {
                        privilegemoney2 = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]) * Convert.ToDecimal(privilegeSet.Tables["T_PRIVILEGE_SET"].Rows[j]["PRIVILEGEITEMSCAL"]);
                    }
                }
                // The row's single discount, or zero when nothing matched, is added to the total.
                privilegemoney = privilegemoney + privilegemoney2;
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                // Herbal rows fill the medicinemoney field. The value returned below does not
                // subtract it.
                if (feeSet.Tables["Medicineinfo"].Rows[i]["LEECHDOMCLASS"].ToString() == "中草药")
                {
                    medicinemoney = medicinemoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            // selfmoney is formed from the two self-pay sums before the ratios are read.
            selfmoney = chargeselfmoney + medicineselfmoney;
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            // This is the thirdmetod base without the herbal, special-ratio and floor parts;
            // REIMBURSESCAL is neither read nor applied.
            decimal privilegemoney3 = tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - privilegemoney - specialmoney * (1 - specialproportion);

            // With the firstmetod example plus 100 of discounts: 10000 - 800 - 1000 - 200 - 400 -
            // 100 - 300 = 7200. No ratio is applied and reimbursemoney is left untouched.
            return privilegemoney3;
        }

        public decimal CYcomparemetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // CYcomparemetod runs sixthmetod's classification, including material lines, and
            // returns the base before the general ratio.
            DataSet ds = getmedicarescal(PERSONTYPE);
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            if (feeSet.Tables["Chargeinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else if (feeSet.Tables["Medicineinfo"].Rows.Count > 0)
            {
                tatolmoney = Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[0]["TOTALCONSUMEMONEY"]);
            }
            else
            {
                tatolmoney = 0;
            }
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
            chargeselfmoney = 0;
            specialmoney = 0;
            // materialmoney is reset because material lines are summed below.
            materialmoney = 0;
            cwf = 0;
            medicineselfmoney = 0;
            yileimoney = 0;
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                string str = feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    chargeselfmoney = chargeselfmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") &&
                     Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100) || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // Material lines are matched by the same summary text as in sixthmetod. A row may
                // also be self-pay or special.
                if (feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString().Contains("高薪值材料"))
                {
                    materialmoney = materialmoney + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    medicineselfmoney = medicineselfmoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    yileimoney = yileimoney + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            for (int i = 0; i < feeSet.Tables["bedmoneyinfo"].Rows.Count; i++)//计算超出补偿的床位费
            {
                if (Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]) < 0)
                {
                    cwf = cwf;
                }
                else
                {
                    cwf = cwf + Convert.ToDecimal(feeSet.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["BEDMONEY"]);
                }
            }
            selfmoney = chargeselfmoney + medicineselfmoney;
            yileiproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
            specialproportion = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]);
            // MATERIALSCAL is the covered share of material lines, as in sixthmetod.
            materialscal = Convert.ToDecimal(ds.Tables["T_MEDICAL_MATCH"].Rows[0]["MATERIALSCAL"]);
            // This is the sixthmetod base before REIMBURSESCAL. It is stored in reimbursemoney
            // even though no ratio has been applied.
            reimbursemoney = tatolmoney - currentstartmoney - selfmoney - cwf - yileimoney * (1 - yileiproportion) - specialmoney * (1 - specialproportion) - materialmoney * (1 - materialscal);
            // With the sixthmetod example the value is 6900, and sixthmetod equals it times
            // REIMBURSESCAL, which gives 5175.
            return reimbursemoney;
        }

        //单病种报销算法3
        public decimal specialthirdmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // This reads the stay total straight from H_LEAVEHOS_RECORD instead of the detail
            // rows, and throws when the stay has no record.
            tatolmoney = Convert.ToDecimal(gettotalmoney(inhosID, INHOSTIMES).Tables["H_INHOS_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);//费用总额
            // Only LEASTREIMBURSE is used from the rate row. The person type must have a
            // T_MEDICAL_MATCH row, or Rows[0] throws.
            decimal leastreimbursescal = Convert.ToDecimal(getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);//低标准偿比例
            // This floor is taken on the whole bill, with no deductible. Example: 10000 at 0.3
            // gives 3000.
            reimbursemoney = tatolmoney * leastreimbursescal;//保底金额=费用总额*低标准偿比例

            // No deductible, self-pay or other detail sum enters this result, and no other field
            // except tatolmoney is changed.
            return reimbursemoney;
        }

        //单病种报销算法6
        public decimal tunchangmetod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // All five fee tables are loaded, but only Chargeinfo is read. A stay with no charge
            // rows gives zero.
            DataSet ds = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            // specialmoney is the only sum this method uses, so it is the only one reset.
            specialmoney = 0;
            for (int i = 0; i < ds.Tables["Chargeinfo"].Rows.Count; i++)//计算特检特治费用
            {
                string str = ds.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                if (((str == "检查费" || str == "B超费" || str == "CT费" || str == "MRI费" || str == "病理活检费" || str == "化验费" || str == "放射费" || str == "心脑电" || str == "理疗费" || str == "内窥费") && 
                    Convert.ToDecimal(ds.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) >= 100)|| ds.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    specialmoney = specialmoney + Convert.ToDecimal(ds.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }

            // The rate row is looked up by PERSONTYPE. inhosID and INHOSTIMES only select the
            // charge rows.
            specialproportion = Convert.ToDecimal(getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"]); ;//特检特治医保报销比例
            // Only special items are paid; everything else on the bill is left out. Example: 1000
            // in special items at 0.7 gives 700.
            reimbursemoney = specialmoney * specialproportion;

            // The result depends only on special charge rows and SPECIALSCAL. Self-pay, class B,
            // bed fees and the deductible play no part.
            return reimbursemoney;
        }

        //单病种报销算法7
        public decimal lingaometod(string inhosID, string PERSONTYPE, int INHOSTIMES)
        {
            // The total comes from H_LEAVEHOS_RECORD, as in specialthirdmetod, not from the detail
            // rows.
            tatolmoney = Convert.ToDecimal(gettotalmoney(inhosID, INHOSTIMES).Tables["H_INHOS_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);//费用总额
            // Both the leave record and the deductible row must exist, or Rows[0] throws.
            currentstartmoney = Convert.ToDecimal(Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);//医保起付线
            // The floor ratio is read from the same first rate row as in thirdmetod.
            decimal leastreimbursescal = Convert.ToDecimal(getmedicarescal(PERSONTYPE).Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);//低标准偿比例
            // The deductible comes off first. Example: (10000 - 800) at 0.3 gives 2760.
            reimbursemoney = (tatolmoney - currentstartmoney) * leastreimbursescal;//保底金额=费用总额*低标准偿比例

            // The result is negative when the deductible exceeds the total, and nothing bounds it.
            return reimbursemoney;
        }

        //得到费用结算信息

        public DataSet GetFeeChargeAudutinginfo(string INHOSID, int INHOSTIMES)
        {
            // Priced-only rows (accountstype "划价") are left out. Every other charge detail of the
            // stay is joined to its insurance classification in YB_HNJSCHARG and T_CHECK_TYPE.
            string sql = "select * from  H_LEAVEHOSCHARGE_DETAIL a left join H_LEAVEHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join YB_HNJSCHARG c on c.INHOSID= a.INHOSID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and c.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_CHECK_TYPE d on d.CHECKID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID left join T_PATIENT_INFO g on g.DIAGNOSEID=b.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价";
            // One DataSet collects all five result tables, each added under its own name by the
            // ExecuteDataset calls below.
            DataSet ds = new DataSet();
            // The "划价" text is passed as a parameter value, not written into the SQL. Under SQL
            // null comparison, a row whose accountstype is null also fails <> and is left out.
            QueryParameterCollection para = new QueryParameterCollection(3);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            para.Add("@划价", "划价");
            // The result tables are named Chargeinfo, Medicineinfo, Medicineinfo1, bedmoneyinfo
            // and PersonInfo, and the settlement methods look them up by these names.
            data.ExecuteDataset(sql, para, ds, "Chargeinfo");

            // Medicine rows pick up MEDICARECLASS through YB_HNJSMED and T_MEDICARE_CLASS. A drug
            // with no match keeps an empty class and is counted as self-pay.
            string sql2 = "select * from  H_LEAVEHOSLEECHDOM_RECORD a left join H_LEAVEHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CODEX_DETAIL f on a.LEECHDOMNO=f.LEECHDOMDETAILNO left join T_CODEX g on f.LEECHDOMNO=g.LEECHDOMNO  left join YB_HNJSMED c on c.LEECHDOMNO =a.LEECHDOMNO and c.FEETYPEID=b.FEETYPEID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            para = new QueryParameterCollection(2);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // The WHERE on b.INHOSID means only medicine rows with a matching leave record are
            // returned, although b is left-joined.
            data.ExecuteDataset(sql2, para, ds, "Medicineinfo");

            string sql3 = "select * from  H_LEAVEHOSLEECHDOM_RECORD a left join H_LEAVEHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_INHOSCHARGE_DETAIL f on a.INHOSID=f.INHOSID and a.CURRENTINHOSMARK=f.CURRENTINHOSMARK and a.DETAILACCOUNTID=f.DETAILACCOUNTID left join D_SUMMARY_INFO g on f.ITEMID=g.ITEMID  left join YB_HNJSMED c on c.LEECHDOMNO=a.LEECHDOMNO and c.DETAILACCOUNTID=a.DETAILACCOUNTID and c.FEETYPEID=b.FEETYPEID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            para = new QueryParameterCollection(2);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // This variant joins each medicine row to its charge detail and summary instead of the
            // drug catalogue, and stores the result as Medicineinfo1.
            data.ExecuteDataset(sql3, para, ds, "Medicineinfo1");

            // Only uncancelled "床位费" rows whose check type is exactly "一般检治" are summed, one row
            // per OCCURDATE, so a bed fee of another type never enters cwf.
            string sql4 = "select sum(MONEY) as bedmoney ,OCCURDATE  from ( Select a.money,a.OCCURDATE "
                        + "from H_LEAVEHOSCHARGE_DETAIL a,H_LEAVEHOS_RECORD b,D_SUMMARY_INFO c,YB_HNJSCHARG d,T_CHECK_TYPE e  "
                        + "where a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK and a.ITEMID=c.ITEMID and d.INHOSID= a.INHOSID and d.DETAILACCOUNTID=a.DETAILACCOUNTID and d.CURRENTINHOSMARK=b.CURRENTINHOSMARK and e.CHECKID = d.MEDICARETYPEID and " 
                        + " b.INHOSID=@INHOSID and b.INHOSTIMES=@INHOSTIMES and a.CANCELMARK=0 and c.SUMMARY=@床位费 and e.CHECKTYPE=@一般检治) as bedmoney group by  OCCURDATE";
            // The two literal parameters keep the bed query limited to "床位费" rows whose check type
            // is "一般检治".
            para = new QueryParameterCollection(3);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            para.Add("@床位费", "床位费");
            para.Add("@一般检治", "一般检治");
            // Because YB_HNJSCHARG and T_CHECK_TYPE are inner-joined here, a bed fee with no
            // insurance mapping is left out of the daily sums and so never counts toward cwf.
            data.ExecuteDataset(sql4, para, ds, "bedmoneyinfo");
            // Only the final balance row counts here (OPERATETYPE 1, MIDACCOUNTMARK 0).
            // checkfifthmetod1 reads MEDICARETOTAL from the first PersonInfo row, so that method
            // throws when no such row exists.
            string sql5 = "SELECT A.MEDICARESAFETYID,A.PATIENTNAME,A.SEX,A.AGE,A.TELEPHONE,A.UNITPOSTCODE,A.MEDICARESAFETYID,A.ADDRESS," +
                "A.IDENTITYCARD,A.WORKUNIT,B.INHOSTIMES,B.INHOSID,B.OFFICEBEDID,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.DIAGNOSEID,C.OFFICE," +
                "E.PERSONALMONEY,D.PERSONTYPE,E.INHOSDAYS,E.LEAVEHOSDATE,E.BALANCEID,F.MEDICARETOTAL,F.MEDICAREINHOSNUMBER,F.INHOSDIAGNOSE," +
                "F.DIAGNOSECARDID,F.OUTHOSDIAGNOSE,F.HEALCOMPLEXION,F.C_COMMUNITYNAME,F.C_COMMUNITYNUM,F.C_HOUSEHOLDCARDNUM,F.C_TIMEJOINMEDICARE," +
                "F.R_TREATMENT,F.R_RELATIVETEL,F.SINGLEDISEASEID " +
                "FROM T_PATIENT_INFO A,H_LEAVEHOS_RECORD B,T_OFFICE C,T_MEDIPERSON_TYPE D, H_BALANCE_RECORD E,T_MEDICARE_INOUTAUDITING F " +
                "WHERE F.PERSONTYPEID = D.PERSONTYPEID AND F.INHOSID = @INHOSID AND F.INHOSNUMBER = @INHOSTIMES " +
                "AND F.INHOSID = B.INHOSID AND F.INHOSNUMBER = B.CURRENTINHOSMARK AND F.DIAGNOSEID = A.DIAGNOSEID " +
                "AND B.INHOSOFFICEID = C.OFFICEID  AND E.INHOSID = B.INHOSID AND F.INHOSNUMBER = E.CURRENTINHOSMARK and E.OPERATETYPE = 1 and E.MIDACCOUNTMARK = 0 ";
            para = new QueryParameterCollection(2);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // PersonInfo inner-joins six tables, so a stay missing any one of them, including a
            // final balance record, yields no row.
            data.ExecuteDataset(sql5, para, ds, "PersonInfo");
            // The same DataSet is returned with all five tables filled. Callers look them up by
            // name.
            return ds;
        }
        

        //查询住院次数
        public DataSet FindInhosTimesByInhosID(string InhosID)
        {
            // Distinct admission numbers recorded for the patient in the audit table.
            string sql = "select distinct( INHOSNUMBER ) from T_MEDICARE_INOUTAUDITING where INHOSID=@INHOSID";
            // The result table is not named here, so callers reach it by index. Each row is one
            // INHOSNUMBER.
            DataSet ds = new DataSet();
            QueryParameterCollection para = new QueryParameterCollection(1);
            para.Add("@INHOSID", InhosID);
            // A patient with no audit records gives an empty table.
            data.ExecuteDataset(sql, para, ds);
            return ds;
        }

        //查询人员类别
        public DataSet FindPersonTypeByInhosID(string InhosID, int InhosTimes)
        {
            // Person type and REBATEID for one admission. The PERSONTYPE value is what
            // getmedicarescal expects.
            string sql = "select b.PERSONTYPE,a.REBATEID from T_MEDICARE_INOUTAUDITING a,T_MEDIPERSON_TYPE b where a.PERSONTYPEID=b.PERSONTYPEID and a.INHOSID=@INHOSID and a.INHOSNUMBER=@INHOSNUMBER";
            // A stay with several audit rows gives several rows here, and nothing picks one.
            DataSet ds = new DataSet();
            QueryParameterCollection para = new QueryParameterCollection(2);
            para.Add("@INHOSID", InhosID);
            para.Add("@INHOSNUMBER", InhosTimes);
            // The returned PERSONTYPE is the key the settlement methods pass to getmedicarescal.
            data.ExecuteDataset(sql, para, ds);
            return ds;
        }

        //查询费用类别
        public DataSet GetFeetype(string inhosID, int INHOSTIMES)
        {
            // The inner join drops any stay whose FEETYPEID has no S_CHARGE_KIND row.
            string sql = "select A.CHARGEKINDID,A.CHARGEKIND,B.FEETYPEID,B.CURRENTINHOSMARK,B.TOTALCONSUMEMONEY from S_CHARGE_KIND A,H_LEAVEHOS_RECORD B where A.CHARGEKINDID=B.FEETYPEID and B.INHOSID=@INHOSID and B.INHOSTIMES=@INHOSTIMES";
            DataSet ds = new DataSet();
            QueryParameterCollection para = new QueryParameterCollection(2);
            para.Add("@INHOSID", inhosID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // The result also carries TOTALCONSUMEMONEY, the same value gettotalmoney returns.
            data.ExecuteDataset(sql, para, ds);
            return ds;
        }

        //得到总费用
        public DataSet gettotalmoney(string inhosID, int INHOSTIMES)
        {
            // The table is named H_INHOS_RECORD, although the query reads H_LEAVEHOS_RECORD;
            // specialthirdmetod and lingaometod depend on that name.
            string sql = "select TOTALCONSUMEMONEY from  H_LEAVEHOS_RECORD where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            // One row is expected per stay. Callers read only the first.
            DataSet ds = new DataSet();
            var para = new QueryParameterCollection(2);
            para.Add("@INHOSID", inhosID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // A stay with no leave record gives an empty table, and both callers then throw at
            // Rows[0].
            data.ExecuteDataset(sql, para, ds, "H_INHOS_RECORD");
            return ds;
        }
        //得到不同医保类型下的报销比例及起付线
        public DataSet getmedicarescal(string PERSONTYPE)
        {
            // Rates, deductible, bed allowance, caps and floors for one person type. Callers read
            // only the first row and throw when the person type has no row.
            string sql = "select * from T_MEDICAL_MATCH where PERSONTYPE=@PERSONTYPE";
            // The rates are returned as a MedicalmatchData, with the rows in its T_MEDICAL_MATCH
            // table.
            EntityData.His.Medicare.MedicalmatchData medicalmatchdata = new MedicalmatchData();
            QueryParameterCollection para = new QueryParameterCollection(1);
            para.Add("@PERSONTYPE", PERSONTYPE);
            // The settlement methods read both Tables[0] and Tables["T_MEDICAL_MATCH"] from this
            // result.
            data.ExecuteDataset(sql, para, medicalmatchdata, "T_MEDICAL_MATCH");
            return medicalmatchdata;
        }

        //取出优惠项目
        public DataSet Getprivilegename2()
        {
            // All discount items with no filter. Each row pairs PRIVILEGEITEM, matched to
            // CHARGEITEM, with the ratio PRIVILEGEITEMSCAL.
            string sql = "select * from T_PRIVILEGE_SET";
            // The discount rows are returned as a PrivilegeItemSetData.
            EntityData.His.Medicare.PrivilegeItemSetData privilegeitemsetdata = new EntityData.His.Medicare.PrivilegeItemSetData();
            // The query has no parameters, so the collection stays empty.
            QueryParameterCollection para = new QueryParameterCollection(0);
            data.ExecuteDataset(sql, para, privilegeitemsetdata, "T_PRIVILEGE_SET");
            return privilegeitemsetdata;
        }

        //返回起付线
        public DataSet Getstartemoney(string INHOSID, int INHOSTIMES)
        {
            // Returns the deductible for this stay; callers read CURRENTSTARTEMONEY from the first
            // row.
            string sql = "select CURRENTSTARTEMONEY,HISTORYSTARTEMONEY from INHOSAUDITINGINFO where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            // The deductible row is loaded into an INHOSMEDICALAUDITINGHINFO under the
            // INHOSAUDITINGINFO table name.
            EntityData.His.Medicare.INHOSMEDICALAUDITINGHINFO inhosmedicalauditinghinfo = new EntityData.His.Medicare.INHOSMEDICALAUDITINGHINFO();
            QueryParameterCollection para = new QueryParameterCollection(2);
            para.Add("@INHOSID", INHOSID);
            para.Add("@INHOSTIMES", INHOSTIMES);
            // A stay with no audit row gives an empty table. Every settlement method that reads
            // CURRENTSTARTEMONEY then throws.
            data.ExecuteDataset(sql, para, inhosmedicalauditinghinfo, "INHOSAUDITINGINFO");
            return inhosmedicalauditinghinfo;

        }

        //返回5种类型的费用,0:收费自费 1:特检特治 2:药品自费 3:乙类药物 4:自费合计
        public decimal[] Getmoney(string inhosID, int INHOSTIMES)
        {
            // Getmoney works only on this local array and writes no field, so unlike the
            // settlement methods it leaves the instance's state as it was.
            decimal[] money = new decimal[5];
            money[0] = 0;
            money[1] = 0;
            money[2] = 0;
            money[3] = 0;
            money[4] = 0;
            // The five fee tables are loaded fresh, although this method reads only Chargeinfo and
            // Medicineinfo.
            DataSet feeSet = GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
            for (int i = 0; i < feeSet.Tables["Chargeinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "自费" || feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("超范围") ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString() == "")
                {
                    money[0] = money[0] + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
                // The special rule here is narrower than in the settlement methods: only "检查费" and
                // "化验费" qualify, and the price must be strictly over 100. A 100-unit exam counts
                // as special in firstmetod but not here.
                if ((feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString() == "检查费" && Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) > 100 ||
                    feeSet.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString() == "化验费" && Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) > 100)|| feeSet.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("特"))
                {
                    money[1] = money[1] + Convert.ToDecimal(feeSet.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                }
            }
            // Medicine self-pay and class B use the same rules as the settlement methods, so slots
            // 2 and 3 equal medicineselfmoney and yileimoney for the same data.
            for (int i = 0; i < feeSet.Tables["Medicineinfo"].Rows.Count; i++)//计算自费，乙类的费用
            {
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "" || feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString() == "自费")
                {
                    money[2] = money[2] + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
                if (feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"] != null && feeSet.Tables["Medicineinfo"].Rows[i]["MEDICARECLASS"].ToString().Contains("乙类"))
                {
                    money[3] = money[3] + Convert.ToDecimal(feeSet.Tables["Medicineinfo"].Rows[i]["MONEY"]);
                }
            }
            // Slot 4 is the charge self-pay plus the medicine self-pay, the same sum the
            // settlement methods store in selfmoney.
            money[4] = money[0] + money[2];
            // Example: charge self-pay 600 and medicine self-pay 400 give slot 4 = 1000. Slot 1
            // can be lower than the settlement methods' specialmoney because of the narrower rule
            // above.
            return money;
        }
    }
}
