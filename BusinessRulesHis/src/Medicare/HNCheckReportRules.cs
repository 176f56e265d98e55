/*
 * Builds a one-row inpatient insurance settlement sheet for a single hospital stay, and offers
 * three lookups for the same stay. Each public method opens its own connection from
 * DataAccessFactory, passes it to the DAO objects, closes it in finally and rethrows any failure
 * as LogonException. BuildInvoice reads the fee-audit DataSet once and defines its columns: fixed
 * patient, threshold and total columns, plus four columns for each report item. It then fills the
 * row in stages: patient details, work unit code, thresholds and scheme figures, civil-servant
 * tiers, cap figures, the bed split, the per-item split and the sheet-level class totals. Later
 * stages read values back from the row that earlier stages wrote, so the order of the assignments
 * matters.
 */
using System;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityDAO.His.Common;
namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// The class has no fields. Every method creates and closes its own connection, so one instance
    /// can serve any number of calls, in any order, without carrying state between them.
    /// </summary>
    public class HNCheckReportRules
    {
        /// <summary>
        /// Returns the fee-audit data for one stay. The same DataSet is read by BuildInvoice from
        /// the PersonInfo, Chargeinfo, Medicineinfo, Medicineinfo1 and bedmoneyinfo tables.
        /// </summary>
        public DataSet GetFeeChargeAudutinginfo(string INHOSID, int INHOSTIMES)
        {
            // Open is called before the try. An exception from Open itself therefore reaches the
            // caller unwrapped, and the finally block's Close does not run for it.
            DataAccessFactory factory = DataAccessFactory.instance;//创建工厂类  
            IDataAccess dataAccess = factory.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // The DAO works through the connection opened above. Its DataSet keeps its rows in
                // memory, so the caller can still read the result after finally has closed the
                // connection.
                HNCheckReportDAO oHNCheckReportDAO = new HNCheckReportDAO(dataAccess);
                return oHNCheckReportDAO.GetFeeChargeAudutinginfo(INHOSID, INHOSTIMES);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as LogonException with the original as inner exception,
                // so callers see one exception type. The finally block still closes the
                // connection.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Close runs on success and on failure alike. On success, the DataSet from the try
                // block is handed back after Close completes.
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Looks up the person type for one stay; the connection lives only for this call.
        /// </summary>
        public DataSet FindPersonTypeByInhosID(string InhosID,int InhosTimes)
        {
            // Same pattern as the fee-audit lookup: one factory connection per call, opened
            // outside the try and released in finally.
            DataAccessFactory factory = DataAccessFactory.instance;//创建工厂类  
            IDataAccess dataAccess = factory.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HNCheckReportDAO oHNCheckReportDAO = new HNCheckReportDAO(dataAccess);
                return oHNCheckReportDAO.FindPersonTypeByInhosID(InhosID,InhosTimes);
            }
            catch (Exception e)
            {
                // The DAO's own exception stays available as InnerException, while the message is
                // copied to the outer LogonException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Lists the stay numbers recorded for one inpatient ID; the connection lives only for this
        /// call.
        /// </summary>
        public DataSet FindInhosTimesByInhosID(string InhosID)
        {
            // Like the other lookups, this call opens a connection for itself and closes it, so it
            // can be called between BuildInvoice calls without sharing any connection.
            DataAccessFactory factory = DataAccessFactory.instance;//创建工厂类  
            IDataAccess dataAccess = factory.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HNCheckReportDAO oHNCheckReportDAO = new HNCheckReportDAO(dataAccess);
                return oHNCheckReportDAO.FindInhosTimesByInhosID(InhosID);
            }
            catch (Exception e)
            {
                // Failures from the DAO come back as LogonException carrying the original
                // exception, the same shape as the other two lookups.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Builds a one-row settlement table for one stay (inhosID, INHOSTIMES) under the scheme of
        /// PERSONTYPE. It fills patient data, thresholds, ratios, civil-servant tiers and cap
        /// figures, then splits each report item into reimbursable and self-paid parts. The
        /// connection opened here is shared by every DAO below and is closed in finally.
        /// </summary>
        public DataSet BuildInvoice(string inhosID, int INHOSTIMES, string PERSONTYPE)
        {
            // Running total of each report item's 报销金额, read back from the row once that item is
            // processed. It becomes the item part of 列入报销费用.
            decimal 报销药品费合计 = 0;
            // Running total of each report item's 不可报销金额, read back in the same way. It becomes
            // the item part of 不可报销费用.
            decimal 报销费用总和病人自首款 = 0;
            // Over-standard bed money from the bed loop. It is added to 不可报销费用 and also shown on
            // its own as 超标准床位费.
            decimal 超标床位费 = 0;
            decimal 自费药品费 = 0;
            // Standard bed money from the bed loop. It is added to 列入报销费用 and, at the end,
            // overwrites whatever the scheme fallback wrote to 标准床位费.
            decimal 标准床位费 = 0;
            decimal stanbedmoney = 0;
            // These class totals are filled by the sheet-level pass over Chargeinfo and the
            // Medicineinfo loop in whichever branch runs. Each starts at 0, so an empty source
            // table leaves its column at 0, not DBNull.
            decimal 乙类药品费 = 0;
            decimal 特殊检查费 = 0;
            decimal 特殊治疗费 = 0;
            decimal 自费检查费 = 0;
            decimal 自费治疗费 = 0;
            decimal 甲类药品费 = 0;
            decimal 甲类检查费 = 0;
            decimal 甲类治疗费 = 0;
            // Only the non-"1" branch uses this. There it gathers each charge's privilege discount
            // so that 优惠金额 ends as the sum.
            decimal 优惠药品费 = 0;
            string CHECKTYPES;
            DataAccessFactory factory = DataAccessFactory.instance;//创建工厂类  
            IDataAccess dataAccess = factory.CreateDataAccess();
            // Every DAO and algorithm object below that takes a connection receives this single
            // open one, so their queries run in sequence on it until finally closes it.
            dataAccess.Open();
            try
            {
                // This object is built without the connection. Its GetResult call later supplies
                // 报销金额, which feeds 自付金额 and both cap-remainder columns.
                InhosMedicalAlgorithmRules oInhosMedicalAlgorithmRules = new InhosMedicalAlgorithmRules();
                // Supplies the report item list, both thresholds, the scheme row and one of the
                // two firstmetod values through the shared connection.
                InhosMedicalAlgorithm oInhosMedicalAlgorithm = new InhosMedicalAlgorithm(dataAccess);
                HNCheckReportDAO oHNCheckReportDAO = new HNCheckReportDAO(dataAccess);
                // Fetched once here and read by later stages. PersonInfo gives patient data and
                // the year total, bedmoneyinfo the bed charges, Chargeinfo the charges, and
                // Medicineinfo1 and Medicineinfo the drug rows.
                DataSet dsFeeChargeAuditing = oHNCheckReportDAO.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
                MedicalMartchDAO oMedcarematchDao = new MedicalMartchDAO(dataAccess);
                WorkDeparteDAO otWorkDeparteDAO = new WorkDeparteDAO(dataAccess);
                // Reads CHARGEKIND from the first row of GetFeetype's first table. If that query
                // returns no row, Rows[0] throws and the catch turns it into LogonException.
                CHECKTYPES = oHNCheckReportDAO.GetFeetype(inhosID, INHOSTIMES).Tables[0].Rows[0]["CHARGEKIND"].ToString();
                /*******创建统筹表*********/
                DataTable dtBuildInvoice = new DataTable("BuildInvoice");
                // The fixed columns are declared before the row is created. Assigning
                // drBuildInvoice by a name that has no column throws, so any new output figure
                // needs its column here first.
                DataColumn TOTALCONSUMEMONEY = new DataColumn(); //住院医疗总费用
                TOTALCONSUMEMONEY.DataType = Type.GetType("System.Decimal");
                TOTALCONSUMEMONEY.ColumnName = "住院医疗费用总额";
                dtBuildInvoice.Columns.Add(TOTALCONSUMEMONEY);

                // Filled with CURRENTSTARTEMONEY from the first Getstartemoney row.
                DataColumn CURRENTSTARTEMONEY = new DataColumn();   //起付线

                CURRENTSTARTEMONEY.DataType = Type.GetType("System.Decimal");
                CURRENTSTARTEMONEY.ColumnName = "起付线";
                dtBuildInvoice.Columns.Add(CURRENTSTARTEMONEY);

                // Copied from CAPMONEY. The year total, firstmetod and GetResult are compared
                // against it to derive fund payment and the two cap-remainder columns.
                DataColumn CAPMONEY = new DataColumn();  //封顶线

                CAPMONEY.DataType = Type.GetType("System.Decimal");
                CAPMONEY.ColumnName = "封顶线";
                dtBuildInvoice.Columns.Add(CAPMONEY);

                // Filled from position 3 of Getmoney. It is one input to 医保先支付金额 and 医疗费用先支付金额.
                DataColumn YILEICOST = new DataColumn(); //乙类费用

                YILEICOST.DataType = Type.GetType("System.Decimal");
                YILEICOST.ColumnName = "乙类花费";
                dtBuildInvoice.Columns.Add(YILEICOST);

                // Read back by the class-B drug split in both branches, by 医疗费用先支付金额 and by
                // 乙类药品费自付金额, so it has to be set before any of them.
                DataColumn YILEISCAL = new DataColumn();  //乙类比例

                YILEISCAL.DataType = Type.GetType("System.Decimal");
                YILEISCAL.ColumnName = "乙类比例";
                dtBuildInvoice.Columns.Add(YILEISCAL);

                // Filled with HISTORYSTARTEMONEY from a second Getstartemoney query.
                DataColumn HISSTARTEMONEY = new DataColumn();  //已起付线

                HISSTARTEMONEY.DataType = Type.GetType("System.Decimal");
                HISSTARTEMONEY.ColumnName = "已起付线";
                dtBuildInvoice.Columns.Add(HISSTARTEMONEY);

                DataColumn REIMBURSESCAL = new DataColumn();  //报销比例

                REIMBURSESCAL.DataType = Type.GetType("System.Decimal");
                REIMBURSESCAL.ColumnName = "报销比例";
                dtBuildInvoice.Columns.Add(REIMBURSESCAL);

                // Filled from position 4 of Getmoney.
                DataColumn NOTPAYMONEY = new DataColumn(); //不予支付医疗费用

                NOTPAYMONEY.DataType = Type.GetType("System.Decimal");
                NOTPAYMONEY.ColumnName = "不予支付医疗费用";
                dtBuildInvoice.Columns.Add(NOTPAYMONEY);

                // Written by the privilege loops. Its final value is the last matching share in
                // the "1" branch and the running sum in the other branch.
                DataColumn REFMONEY = new DataColumn();   //优惠金额

                REFMONEY.DataType = Type.GetType("System.Decimal");
                REFMONEY.ColumnName = "优惠金额";
                dtBuildInvoice.Columns.Add(REFMONEY);

                DataColumn REIMBURSERESCAL = new DataColumn(); //统筹比例

                REIMBURSERESCAL.DataType = Type.GetType("System.Decimal");
                REIMBURSERESCAL.ColumnName = "统筹比例";
                dtBuildInvoice.Columns.Add(REIMBURSERESCAL);

                // One ratio serves both special exam and special treatment self-pay, as well as
                // the special part of 医疗费用先支付金额.
                DataColumn SPECIALSCAL = new DataColumn();  //特殊比例

                SPECIALSCAL.DataType = Type.GetType("System.Decimal");
                SPECIALSCAL.ColumnName = "特殊比例";
                dtBuildInvoice.Columns.Add(SPECIALSCAL);

                DataColumn LEASTREIMBURSE = new DataColumn();  //最低报销比例

                LEASTREIMBURSE.DataType = Type.GetType("System.Decimal");
                LEASTREIMBURSE.ColumnName = "最低报销比例";
                dtBuildInvoice.Columns.Add(LEASTREIMBURSE);

                // Copied from PersonInfo MEDICARETOTAL only when a PersonInfo row exists. The
                // fallback path does not set it, so it stays DBNull there.
                DataColumn MEDICARETOTAL = new DataColumn();    //医保累计


                MEDICARETOTAL.DataType = Type.GetType("System.Decimal");
                MEDICARETOTAL.ColumnName = "本年度医保累计";
                dtBuildInvoice.Columns.Add(MEDICARETOTAL);

                // Two civil-servant ratios, a tier line and a threshold are copied from the scheme
                // row. Only ratio1, ratio2 and the tier line (档线) enter the tier arithmetic below.
                DataColumn CIVISERVANTSCAL1 = new DataColumn();    //公务员报销比例 


                CIVISERVANTSCAL1.DataType = Type.GetType("System.Decimal");
                CIVISERVANTSCAL1.ColumnName = "公务员报销比例1";
                dtBuildInvoice.Columns.Add(CIVISERVANTSCAL1);

                DataColumn CIVISERVANTSCAL2 = new DataColumn();    //公务员报销比例 


                CIVISERVANTSCAL2.DataType = Type.GetType("System.Decimal");
                CIVISERVANTSCAL2.ColumnName = "公务员报销比例2";
                dtBuildInvoice.Columns.Add(CIVISERVANTSCAL2);

                DataColumn CIVISERVANTSTARTEMONEY2 = new DataColumn();    //公务员档线 


                CIVISERVANTSTARTEMONEY2.DataType = Type.GetType("System.Decimal");
                CIVISERVANTSTARTEMONEY2.ColumnName = "公务员档线";
                dtBuildInvoice.Columns.Add(CIVISERVANTSTARTEMONEY2);

                DataColumn CIVISERVANTSTARTEMONEY1 = new DataColumn();    //公务员起付线 


                CIVISERVANTSTARTEMONEY1.DataType = Type.GetType("System.Decimal");
                CIVISERVANTSTARTEMONEY1.ColumnName = "公务员起付线";
                dtBuildInvoice.Columns.Add(CIVISERVANTSTARTEMONEY1);

                // Tier amounts are worked out after the scheme row is copied, from
                // checkfifthmetod1, fifthmetod and firstmetod.
                DataColumn CIVISERVANTMONEY1 = new DataColumn();    //公务员报销金额1 


                CIVISERVANTMONEY1.DataType = Type.GetType("System.Decimal");
                CIVISERVANTMONEY1.ColumnName = "公务员报销金额1";
                dtBuildInvoice.Columns.Add(CIVISERVANTMONEY1);

                DataColumn CIVISERVANTMONEY2 = new DataColumn();    //公务员报销金额2 


                CIVISERVANTMONEY2.DataType = Type.GetType("System.Decimal");
                CIVISERVANTMONEY2.ColumnName = "公务员报销金额2";
                dtBuildInvoice.Columns.Add(CIVISERVANTMONEY2);

                // Holds the firstmetod amount limited by the cap that remains after the year
                // total.
                DataColumn CIVISERVANTTONGCA = new DataColumn();    //公务员统筹基金支付 


                CIVISERVANTTONGCA.DataType = Type.GetType("System.Decimal");
                CIVISERVANTTONGCA.ColumnName = "公务员统筹基金支付";
                dtBuildInvoice.Columns.Add(CIVISERVANTTONGCA);

                // Total stay cost minus 公务员统筹基金支付, set right after the fund payment.
                DataColumn CIVISERVANTRESPONMONEY = new DataColumn();    //公务员统筹基金自付金额 


                CIVISERVANTRESPONMONEY.DataType = Type.GetType("System.Decimal");
                CIVISERVANTRESPONMONEY.ColumnName = "公务员统筹基金自付金额";
                dtBuildInvoice.Columns.Add(CIVISERVANTRESPONMONEY);

                // Filled by one of three DAO methods, chosen by the scheme's REIMBURSECOUNID.
                DataColumn INTOREIMBURSE = new DataColumn();   //进入报销的医疗金额

                INTOREIMBURSE.DataType = Type.GetType("System.Decimal");
                INTOREIMBURSE.ColumnName = "进入报销的医疗金额";
                dtBuildInvoice.Columns.Add(INTOREIMBURSE);

                // Filled from InhosMedicalAlgorithmRules.GetResult for this stay and person type.
                DataColumn REIMBURSEMONEY = new DataColumn();   //报销金额

                REIMBURSEMONEY.DataType = Type.GetType("System.Decimal");
                REIMBURSEMONEY.ColumnName = "报销金额";
                dtBuildInvoice.Columns.Add(REIMBURSEMONEY);


                DataColumn RESPONMONEY = new DataColumn();   //自付金额

                RESPONMONEY.DataType = Type.GetType("System.Decimal");
                RESPONMONEY.ColumnName = "自付金额";
                dtBuildInvoice.Columns.Add(RESPONMONEY);

                // Filled from position 1 of Getmoney. It is the special part of both 先支付 columns.
                DataColumn SPECIALMONEY = new DataColumn();  //特殊费

                SPECIALMONEY.DataType = Type.GetType("System.Decimal");
                SPECIALMONEY.ColumnName = "特殊费";
                dtBuildInvoice.Columns.Add(SPECIALMONEY);

                DataColumn CIVISERVANTRESPONMONEY1 = new DataColumn();   //公务员自付金额1

                CIVISERVANTRESPONMONEY1.DataType = Type.GetType("System.Decimal");
                CIVISERVANTRESPONMONEY1.ColumnName = "公务员自付金额1";
                dtBuildInvoice.Columns.Add(CIVISERVANTRESPONMONEY1);

                DataColumn CIVISERVANTRESPONMONEY2 = new DataColumn();   //公务员自付金额2

                CIVISERVANTRESPONMONEY2.DataType = Type.GetType("System.Decimal");
                CIVISERVANTRESPONMONEY2.ColumnName = "公务员自付金额2";
                dtBuildInvoice.Columns.Add(CIVISERVANTRESPONMONEY2);

                DataColumn NOTREIMBURSEMONEY = new DataColumn();   //列入报销费用

                NOTREIMBURSEMONEY.DataType = Type.GetType("System.Decimal");
                NOTREIMBURSEMONEY.ColumnName = "列入报销费用";
                dtBuildInvoice.Columns.Add(NOTREIMBURSEMONEY);

                // Gets the over-standard bed total from the bed loop at the end of the method.
                DataColumn STANDARDBEDMONEY = new DataColumn();  //超标准床位费

                STANDARDBEDMONEY.DataType = Type.GetType("System.Decimal");
                STANDARDBEDMONEY.ColumnName = "超标准床位费";
                dtBuildInvoice.Columns.Add(STANDARDBEDMONEY);

                // Gets the standard bed total at the end. This replaces the 0 that the scheme
                // fallback may write earlier.
                DataColumn BEDMONEY = new DataColumn();  //标准床位费

                BEDMONEY.DataType = Type.GetType("System.Decimal");
                BEDMONEY.ColumnName = "标准床位费";
                dtBuildInvoice.Columns.Add(BEDMONEY);

                DataColumn A = new DataColumn();  //自费药品费

                A.DataType = Type.GetType("System.Decimal");
                A.ColumnName = "自费药品费";
                dtBuildInvoice.Columns.Add(A);

                DataColumn B = new DataColumn();  //甲类药品费

                B.DataType = Type.GetType("System.Decimal");
                B.ColumnName = "甲类药品费";
                dtBuildInvoice.Columns.Add(B);

                DataColumn C = new DataColumn();  //乙类

                C.DataType = Type.GetType("System.Decimal");
                C.ColumnName = "乙类药品费";
                dtBuildInvoice.Columns.Add(C);

                DataColumn D = new DataColumn();

                D.DataType = Type.GetType("System.Decimal");
                D.ColumnName = "甲类检查费";
                dtBuildInvoice.Columns.Add(D);

                DataColumn E = new DataColumn();

                E.DataType = Type.GetType("System.Decimal");
                E.ColumnName = "特殊检查费";
                dtBuildInvoice.Columns.Add(E);

                DataColumn F = new DataColumn();

                F.DataType = Type.GetType("System.Decimal");
                F.ColumnName = "特殊治疗费";
                dtBuildInvoice.Columns.Add(F);

                DataColumn G = new DataColumn();

                G.DataType = Type.GetType("System.Decimal");
                G.ColumnName = "甲类治疗费";
                dtBuildInvoice.Columns.Add(G);

                DataColumn H = new DataColumn();  //乙类药品费自付金额

                H.DataType = Type.GetType("System.Decimal");
                H.ColumnName = "乙类药品费自付金额";
                dtBuildInvoice.Columns.Add(H);

                DataColumn I = new DataColumn();

                I.DataType = Type.GetType("System.Decimal");
                I.ColumnName = "自费检查费";
                dtBuildInvoice.Columns.Add(I);

                DataColumn J = new DataColumn();

                J.DataType = Type.GetType("System.Decimal");
                J.ColumnName = "自费治疗费";
                dtBuildInvoice.Columns.Add(J);

                DataColumn K = new DataColumn();

                K.DataType = Type.GetType("System.Decimal");
                K.ColumnName = "特殊检查费自付金额";
                dtBuildInvoice.Columns.Add(K);

                DataColumn L = new DataColumn();

                L.DataType = Type.GetType("System.Decimal");
                L.ColumnName = "特殊治疗费自付金额";
                dtBuildInvoice.Columns.Add(L);

                DataColumn M = new DataColumn();

                M.DataType = Type.GetType("System.Decimal");
                M.ColumnName = "医保先支付金额";
                dtBuildInvoice.Columns.Add(M);

                DataColumn N = new DataColumn();

                N.DataType = Type.GetType("System.Decimal");
                N.ColumnName = "医疗费用先支付金额";
                dtBuildInvoice.Columns.Add(N);

                DataColumn O = new DataColumn();

                O.DataType = Type.GetType("System.Decimal");
                O.ColumnName = "不可报销费用";
                dtBuildInvoice.Columns.Add(O);

                // Stored as Decimal although it holds a count. The fallback path writes 0.
                DataColumn P = new DataColumn();

                P.DataType = Type.GetType("System.Decimal");
                P.ColumnName = "本年度医保住院次数";
                dtBuildInvoice.Columns.Add(P);

                // Two opposite-signed views of one difference, both from 封顶线, the year total and
                // 报销金额.
                DataColumn Q = new DataColumn();

                Q.DataType = Type.GetType("System.Decimal");
                Q.ColumnName = "剩余封顶线";
                dtBuildInvoice.Columns.Add(Q);

                DataColumn R = new DataColumn();

                R.DataType = Type.GetType("System.Decimal");
                R.ColumnName = "超封顶线";
                dtBuildInvoice.Columns.Add(R);

                // Patient columns are String, except 年龄 and 在院天数 (Int32) and the two dates
                // (DateTime). The PersonInfo fallback writes a default of the matching type for
                // each.
                DataColumn S = new DataColumn();

                S.DataType = Type.GetType("System.String");
                S.ColumnName = "姓名";
                dtBuildInvoice.Columns.Add(S);

                DataColumn T = new DataColumn();

                T.DataType = Type.GetType("System.String");
                T.ColumnName = "性别";
                dtBuildInvoice.Columns.Add(T);

                DataColumn U = new DataColumn();

                U.DataType = Type.GetType("System.Int32");
                U.ColumnName = "年龄";
                dtBuildInvoice.Columns.Add(U);

                DataColumn V = new DataColumn();

                V.DataType = Type.GetType("System.String");
                V.ColumnName = "身份证";
                dtBuildInvoice.Columns.Add(V);

                DataColumn W = new DataColumn();

                W.DataType = Type.GetType("System.String");
                W.ColumnName = "人员类别";
                dtBuildInvoice.Columns.Add(W);

                DataColumn X = new DataColumn();

                X.DataType = Type.GetType("System.String");
                X.ColumnName = "家庭住址";
                dtBuildInvoice.Columns.Add(X);

                DataColumn Y = new DataColumn();

                Y.DataType = Type.GetType("System.String");
                Y.ColumnName = "医疗证号";
                dtBuildInvoice.Columns.Add(Y);

                DataColumn Z = new DataColumn();

                Z.DataType = Type.GetType("System.String");
                Z.ColumnName = "联系电话";
                dtBuildInvoice.Columns.Add(Z);

                // The work unit name written here is also the key used to look up 单位编码.
                DataColumn span = new DataColumn();

                span.DataType = Type.GetType("System.String");
                span.ColumnName = "单位";
                dtBuildInvoice.Columns.Add(span);

                DataColumn spans = new DataColumn();

                spans.DataType = Type.GetType("System.String");
                spans.ColumnName = "单位编码";
                dtBuildInvoice.Columns.Add(spans);

                DataColumn spand = new DataColumn();

                spand.DataType = Type.GetType("System.String");
                spand.ColumnName = "单位邮编";
                dtBuildInvoice.Columns.Add(spand);

                DataColumn spanas = new DataColumn();

                spanas.DataType = Type.GetType("System.DateTime");
                spanas.ColumnName = "入院时间";
                dtBuildInvoice.Columns.Add(spanas);

                DataColumn spanw = new DataColumn();

                spanw.DataType = Type.GetType("System.DateTime");
                spanw.ColumnName = "出院时间";
                dtBuildInvoice.Columns.Add(spanw);

                DataColumn spandy = new DataColumn();

                spandy.DataType = Type.GetType("System.Int32");
                spandy.ColumnName = "在院天数";
                dtBuildInvoice.Columns.Add(spandy);

                DataColumn spandu = new DataColumn();

                spandu.DataType = Type.GetType("System.String");
                spandu.ColumnName = "住院号";
                dtBuildInvoice.Columns.Add(spandu);

                DataColumn spandi = new DataColumn();

                spandi.DataType = Type.GetType("System.String");
                spandi.ColumnName = "出院诊断";
                dtBuildInvoice.Columns.Add(spandi);

                DataColumn spando = new DataColumn();

                spando.DataType = Type.GetType("System.String");
                spando.ColumnName = "入院诊断";
                dtBuildInvoice.Columns.Add(spando);

                // Copied from MEDICALDEPART only when a scheme row exists. The scheme fallback
                // leaves it DBNull.
                DataColumn spandp = new DataColumn();

                spandp.DataType = Type.GetType("System.String");
                spandp.ColumnName = "医保单位";
                dtBuildInvoice.Columns.Add(spandp);

                DataColumn spandq = new DataColumn();

                spandq.DataType = Type.GetType("System.String");
                spandq.ColumnName = "科别";
                dtBuildInvoice.Columns.Add(spandq);

                // Filled from the operator name at the time the row is created.
                DataColumn spandzzz = new DataColumn();

                spandzzz.DataType = Type.GetType("System.String");
                spandzzz.ColumnName = "审核人";
                dtBuildInvoice.Columns.Add(spandzzz);
                // A value of "1" selects the first calculation branch below; any other value
                // selects the second. The two branches differ in how privilege items and empty
                // drug classes are handled.
                string SCSR = SystemInfo.SystemConfigs["出院发票实际金额是否四舍五入"].DefaultValue;
                // REPORTITEM values from the first table name the dynamic columns. They are also
                // the keys matched against Chargeinfo and Medicineinfo1 rows in the per-item
                // loops.
                DataSet pdsMedicalItems = oInhosMedicalAlgorithm.GetReportItem();
                // Adds four Double columns per report item: "<item>报销金额", "<item>不可报销金额",
                // "单特殊<item>" and the bare "<item>". The later per-item loops write to these
                // names, so a report item must have its columns created here.
                for (int i = 0; i < pdsMedicalItems.Tables[0].Rows.Count; i++)
                {
                    // The per-item columns are Double, while the fixed money columns are Decimal.
                    // Decimal sums written to them are stored as Double and read back through
                    // Convert.ToDecimal.
                    DataColumn REIMBURSEMONEYITEMDT = new DataColumn();
                    REIMBURSEMONEYITEMDT.DataType = Type.GetType("System.Double");
                    REIMBURSEMONEYITEMDT.ColumnName = pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString() + "报销金额";
                    // This tests for the bare item name, not for the suffixed name. The bare
                    // column is added last in each pass, so a repeated REPORTITEM finds it and
                    // skips all four adds, which avoids a duplicate-column exception.
                    if (dtBuildInvoice.Columns.IndexOf(pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dtBuildInvoice.Columns.Add(REIMBURSEMONEYITEMDT);
                    }
                    DataColumn NOTREIMBURSEMONEYITEMDT = new DataColumn();
                    NOTREIMBURSEMONEYITEMDT.DataType = Type.GetType("System.Double");
                    NOTREIMBURSEMONEYITEMDT.ColumnName = pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString() + "不可报销金额";
                    if (dtBuildInvoice.Columns.IndexOf(pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dtBuildInvoice.Columns.Add(NOTREIMBURSEMONEYITEMDT);
                    }
                    DataColumn BUILDSPECIALITEMDT = new DataColumn();
                    BUILDSPECIALITEMDT.DataType = Type.GetType("System.Double");
                    BUILDSPECIALITEMDT.ColumnName = "单特殊" + pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString();
                    if (dtBuildInvoice.Columns.IndexOf(pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dtBuildInvoice.Columns.Add(BUILDSPECIALITEMDT);
                    }
                    DataColumn BUILDREIMBURSEMONEYITEMDT = new DataColumn();
                    BUILDREIMBURSEMONEYITEMDT.DataType = Type.GetType("System.Double");
                    BUILDREIMBURSEMONEYITEMDT.ColumnName = pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString();
                    if (dtBuildInvoice.Columns.IndexOf(pdsMedicalItems.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dtBuildInvoice.Columns.Add(BUILDREIMBURSEMONEYITEMDT);
                    }
                }
                // Only this single row is ever added to the table.
                DataRow drBuildInvoice = dtBuildInvoice.NewRow();
                // The auditor is the operator logged in when the sheet is built.
                drBuildInvoice["审核人"] = SysOperatorInfo.OperatorName;

                //@"1: 就诊基本信息(不带星号表示直接从病人信息表中读取):
                //病人姓名、性别、年龄、身份证、单位、单位邮编、家庭住址、联系电话、医疗证号、入院时间、出院时间、在院天数、住院号、出院诊断、入院、诊断、医保单位、科别等信息。";
                if (dsFeeChargeAuditing != null && dsFeeChargeAuditing.Tables.Count > 0
                    && dsFeeChargeAuditing.Tables["PersonInfo"].Rows.Count>0)
                {
                    // Only the first PersonInfo row is used; any further rows for the stay are
                    // ignored.
                    drBuildInvoice["姓名"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["PATIENTNAME"];
                    drBuildInvoice["性别"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["SEX"];
                    drBuildInvoice["年龄"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["AGE"];
                    drBuildInvoice["身份证"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["IDENTITYCARD"];
                    drBuildInvoice["单位"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["WORKUNIT"];
                    drBuildInvoice["单位邮编"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["UNITPOSTCODE"];
                    drBuildInvoice["家庭住址"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["ADDRESS"];
                    drBuildInvoice["联系电话"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["TELEPHONE"];
                    drBuildInvoice["医疗证号"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["MEDICARESAFETYID"];
                    drBuildInvoice["入院时间"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["ENTERHOSDATE"];
                    drBuildInvoice["出院时间"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["LEAVEHOSDATE"];
                    drBuildInvoice["在院天数"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["INHOSDAYS"];
                    drBuildInvoice["住院号"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["INHOSID"];
                    drBuildInvoice["出院诊断"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["OUTHOSDIAGNOSE"];
                    drBuildInvoice["入院诊断"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["INHOSDIAGNOSE"];
                    drBuildInvoice["科别"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["OFFICE"];
                    // This MEDICARETOTAL is the same value that is later read into 累计医保 for the
                    // cap checks.
                    drBuildInvoice["本年度医保住院次数"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["MEDICAREINHOSNUMBER"];
                    drBuildInvoice["本年度医保累计"] = dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"];
                }
                else
                {
                    // Defaults are written so the column types are satisfied: empty strings for
                    // text, 0 for the Int32 and count columns, and a fixed date for the DateTime
                    // columns.
                    drBuildInvoice["姓名"] = "";
                    drBuildInvoice["性别"] = "";
                    drBuildInvoice["年龄"] = 0;
                    drBuildInvoice["身份证"] = "";
                    drBuildInvoice["单位"] = "";
                    drBuildInvoice["单位邮编"] = "";
                    drBuildInvoice["家庭住址"] = "";
                    drBuildInvoice["联系电话"] = "";
                    drBuildInvoice["医疗证号"] = "";
                    // With no PersonInfo row, dates fall back to 1900-01-01 so the DateTime
                    // columns hold a value rather than DBNull.
                    drBuildInvoice["入院时间"] = Convert.ToDateTime("1900-01-01");
                    drBuildInvoice["出院时间"] = Convert.ToDateTime("1900-01-01");
                    drBuildInvoice["在院天数"] = 0;
                    drBuildInvoice["住院号"] = "";
                    drBuildInvoice["出院诊断"] = "";
                    drBuildInvoice["入院诊断"] = "";
                    drBuildInvoice["科别"] = "";
                    // 本年度医保累计 is not set here. The year total for the cap checks is re-read from
                    // PersonInfo below and is 0 when no row exists.
                    drBuildInvoice["本年度医保住院次数"] = 0;
                }

                // Looks up the work unit code by name. An empty name from the fallback path above
                // simply finds no row.
                DataSet dsDeparte = otWorkDeparteDAO.FindDeparteIDByName(Convert.ToString(
                        drBuildInvoice["单位"]));
                // Only the first matching department row supplies DEPARTEID.
                if (dsDeparte != null && dsDeparte.Tables.Count > 0 && dsDeparte.Tables[0].Rows.Count > 0)
                {
                    drBuildInvoice["单位编码"] = dsDeparte.Tables[0].Rows[0]["DEPARTEID"];
                }
                else
                {
                    // "000000" marks a work unit with no department match.
                    drBuildInvoice["单位编码"] = "000000";
                }



                //"2: 费用基本信息:  住院医疗费用总额、起付线
                //住院医疗费用总额可以从 HNCheckReportDAO 的方法：gettotalmoney 中获取。
                //起付线：oInhosMedicalAlgorithm.Getstartemoney(inhosID).current

                //已起付线：oInhosMedicalAlgorithm.Getstartemoney(inhosID).history

                #region

                drBuildInvoice["住院医疗费用总额"] = oHNCheckReportDAO.gettotalmoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["TOTALCONSUMEMONEY"];
                // Getstartemoney is queried twice, once per column; both reads use row 0.
                drBuildInvoice["起付线"] = Convert.ToDecimal(oInhosMedicalAlgorithm.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
                // The two thresholds appear on the sheet only. The later tier, cap, item and bed
                // figures are computed from other sources.
                drBuildInvoice["已起付线"] = oInhosMedicalAlgorithm.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["HISTORYSTARTEMONEY"];

                //"3: 报销算法信息:
                //报销比例、封顶线、特殊比例、人群类别、乙类比例、标准床位费、公务员档线、公务员起付线

                #endregion
                DataSet dsMedcareMatch = oInhosMedicalAlgorithm.getmedicarescal(PERSONTYPE);
                // The scheme row supplies every ratio, cap and threshold used later. With no row,
                // the ratios and thresholds fall back to 0, and the 封顶线 used in the cap checks
                // below is then 0.
                if (dsMedcareMatch != null && dsMedcareMatch.Tables.Count > 0 && dsMedcareMatch.Tables[0].Rows.Count > 0)
                {
                    // The guard checks rows in Tables[0], but the reads use the table named
                    // T_MEDICAL_MATCH, so that table is expected to be the first one returned.
                    drBuildInvoice["报销比例"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"];
                    drBuildInvoice["公务员报销比例1"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL1"];
                    drBuildInvoice["公务员报销比例2"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL2"];
                    drBuildInvoice["封顶线"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["CAPMONEY"];
                    drBuildInvoice["特殊比例"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"];
                    // 人员类别 comes from the scheme row's PERSONTYPE, not straight from the
                    // parameter.
                    drBuildInvoice["人员类别"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["PERSONTYPE"].ToString();
                    drBuildInvoice["乙类比例"] = Convert.ToDecimal(dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
                    drBuildInvoice["最低报销比例"] = Convert.ToDecimal(dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
                    // The tier line 档线 is filled from CIVISERVANTSTARTEMONEY2, and the threshold
                    // from CIVISERVANTSTARTEMONEY1.
                    drBuildInvoice["公务员档线"] = Convert.ToDecimal(dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
                    drBuildInvoice["公务员起付线"] = Convert.ToDecimal(dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
                    drBuildInvoice["医保单位"] = dsMedcareMatch.Tables["T_MEDICAL_MATCH"].Rows[0]["MEDICALDEPART"].ToString();
                }
                else
                {
                    // This fallback writes 标准床位费 as 0, which the bed total replaces at the end. It
                    // does not set 最低报销比例 or 医保单位, so those stay DBNull.
                    drBuildInvoice["报销比例"] = 0;
                    drBuildInvoice["公务员报销比例1"] = 0;
                    drBuildInvoice["公务员报销比例2"] = 0;
                    drBuildInvoice["封顶线"] = 0;
                    drBuildInvoice["特殊比例"] = 0;
                    drBuildInvoice["人员类别"] = "";
                    drBuildInvoice["乙类比例"] = 0;
                    drBuildInvoice["标准床位费"] = 0;
                    drBuildInvoice["公务员档线"] = 0;
                    drBuildInvoice["公务员起付线"] = 0;
                }
                // Tier 1 is computed only when checkfifthmetod1 is positive. Its self-paid share
                // is that amount minus the tier-1 reimbursement.
                if (oHNCheckReportDAO.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                {
                    // The reimbursement is fifthmetod minus InhosMedicalAlgorithm.firstmetod. The
                    // fund-payment check below uses HNCheckReportDAO.firstmetod instead, so the
                    // two figures come from different sources.
                    drBuildInvoice["公务员报销金额1"] = oHNCheckReportDAO.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES) - oInhosMedicalAlgorithm.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                    // Reads the reimbursement just written back from the row, so this line must
                    // stay after the one above.
                    drBuildInvoice["公务员自付金额1"] = oHNCheckReportDAO.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) - Convert.ToDecimal(drBuildInvoice["公务员报销金额1"]);
                }
                else{
                    // When checkfifthmetod1 is zero or negative, both tier-1 figures are 0 unless
                    // the tier-2 block below overwrites them.
                    drBuildInvoice["公务员报销金额1"] = 0;
                    drBuildInvoice["公务员自付金额1"] = 0;
                }
                // Tier 2 applies when tier-1 self-pay would exceed the civil-servant tier line.
                // The base is split at 档线 / (1 - ratio1). Tier 1 reimburses up to that point at
                // ratio1, and the rest is paid at ratio2. Example: base 10000, ratio1 0.8, line
                // 1000, ratio2 0.9 gives split 5000, tier-1 reimbursement 4000, tier-1 self 1000,
                // tier-2 reimbursement 4500 and tier-2 self 500.
                if (oHNCheckReportDAO.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) * (1-Convert.ToDecimal(drBuildInvoice["公务员报销比例1"])) > Convert.ToDecimal(drBuildInvoice["公务员档线"])){
                    // The test is checkfifthmetod1 × (1 − ratio1) > 档线. With the example figures,
                    // 10000 × 0.2 = 2000 exceeds 1000, so this block runs and reimburses (10000 −
                    // 5000) × 0.9 = 4500.
                    drBuildInvoice["公务员报销金额2"] =((Convert.ToDecimal(oHNCheckReportDAO.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(drBuildInvoice["公务员档线"])/(1-Convert.ToDecimal(drBuildInvoice["公务员报销比例1"]))) * Convert.ToDecimal(drBuildInvoice["公务员报销比例2"]));
                    // This overwrites the tier-1 values set above, so tier 1 is capped at the
                    // split point whenever tier 2 applies.
                    drBuildInvoice["公务员报销金额1"] = Convert.ToDecimal(drBuildInvoice["公务员档线"])/(1-Convert.ToDecimal(drBuildInvoice["公务员报销比例1"])) * Convert.ToDecimal(drBuildInvoice["公务员报销比例1"]);
                        // Tier-1 self-pay equals the tier line exactly, because split × (1 −
                        // ratio1) = 档线: 5000 × 0.2 = 1000.
                        drBuildInvoice["公务员自付金额1"] = Convert.ToDecimal(drBuildInvoice["公务员档线"]);
                    // Tier-2 self-pay is the part above the split times (1 − ratio2): (10000 −
                    // 5000) × 0.1 = 500. Added to the tier-2 reimbursement, it gives back the 5000
                    // above the split.
                    drBuildInvoice["公务员自付金额2"] = ((Convert.ToDecimal(oHNCheckReportDAO.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(drBuildInvoice["公务员档线"])/(1-Convert.ToDecimal(drBuildInvoice["公务员报销比例1"]))) * (1 - Convert.ToDecimal(drBuildInvoice["公务员报销比例2"])));
                }
                else
                {
                    // Below the tier line, both tier-2 figures are 0 and the tier-1 values from
                    // the block above stand.
                    drBuildInvoice["公务员报销金额2"] = 0;
                    drBuildInvoice["公务员自付金额2"]=0;
                }
                // This is the year-to-date scheme total before this stay, and it drives every cap
                // figure below.
                decimal 累计医保 = dsFeeChargeAuditing.Tables["PersonInfo"].Rows.Count > 0 ? Convert.ToDecimal(dsFeeChargeAuditing.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) : 0;

                // Fund payment is limited to the cap that remains. Example: cap 50000, accumulated
                // 45000 and firstmetod 8000 gives a payment of 5000. If the cap is already
                // exceeded, the payment is 0.
                if (累计医保 > Convert.ToDecimal(drBuildInvoice["封顶线"]))
                {
                    // With a year total of 52000 against a cap of 50000, this branch pays 0,
                    // whatever firstmetod returns.
                    drBuildInvoice["公务员统筹基金支付"] = 0;
                }
                else if (累计医保 + oHNCheckReportDAO.firstmetod(inhosID, PERSONTYPE, INHOSTIMES) > Convert.ToDecimal(drBuildInvoice["封顶线"]))
                {
                    drBuildInvoice["公务员统筹基金支付"] = Convert.ToDecimal(drBuildInvoice["封顶线"]) - 累计医保;
                }
                else
                {
                    // When the year total plus firstmetod lands exactly on the cap, the strict
                    // test above fails and the whole amount is paid here. Example: cap 50000,
                    // total 42000 and amount 8000 pays 8000.
                    drBuildInvoice["公务员统筹基金支付"] = oHNCheckReportDAO.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);
                }
                // The reimbursement comes from a separate rules object for this stay and person
                // type. Its value is read back by 自付金额, 剩余封顶线 and 超封顶线.
                drBuildInvoice["报销金额"] = oInhosMedicalAlgorithmRules.GetResult(inhosID, PERSONTYPE, INHOSTIMES);
                // Self-paid is the total stay cost minus what GetResult reimburses.
                drBuildInvoice["自付金额"] = Convert.ToDecimal(drBuildInvoice["住院医疗费用总额"]) - Convert.ToDecimal(drBuildInvoice["报销金额"]);//住院医疗费用总额-报销金额
                // This self-paid figure is based on the civil-servant fund payment rather than
                // GetResult, so it differs from 自付金额 whenever the two payments differ.
                drBuildInvoice["公务员统筹基金自付金额"] = Convert.ToDecimal(drBuildInvoice["住院医疗费用总额"]) - Convert.ToDecimal(drBuildInvoice["公务员统筹基金支付"]);
                // Getmoney is indexed by position: [4] not payable, [1] special, [3] class B. The
                // call repeats once per index.
                drBuildInvoice["不予支付医疗费用"] = oHNCheckReportDAO.Getmoney(inhosID, INHOSTIMES)[4];
                drBuildInvoice["特殊费"] = oHNCheckReportDAO.Getmoney(inhosID, INHOSTIMES)[1];
                drBuildInvoice["乙类花费"] = oHNCheckReportDAO.Getmoney(inhosID, INHOSTIMES)[3]; ;
                // 剩余封顶线 and 超封顶线 are exact negatives of each other. Example: cap 50000,
                // accumulated 40000 and reimbursed 12000 gives remaining -2000 and over 2000. Only
                // one of the two is positive unless the cap is met exactly.
                drBuildInvoice["剩余封顶线"] = Convert.ToDecimal(drBuildInvoice["封顶线"]) - 累计医保 - Convert.ToDecimal(drBuildInvoice["报销金额"]);
                drBuildInvoice["超封顶线"] = 累计医保 - Convert.ToDecimal(drBuildInvoice["封顶线"]) + Convert.ToDecimal(drBuildInvoice["报销金额"]);


                //计算进入报销的医疗金额
                DataTable matchTable = oMedcarematchDao.SelectEntity(PERSONTYPE).Tables[0];
                // Only the first scheme row's REIMBURSECOUNID is checked. "公式3" and "公式4" select
                // their own methods, and any other value, or no scheme row at all, falls to
                // basemetod.
                if (matchTable.Rows.Count > 0 && matchTable.Rows[0]["REIMBURSECOUNID"].ToString() == "公式3")
                {
                    drBuildInvoice["进入报销的医疗金额"] = oHNCheckReportDAO.NHcomparemetod(inhosID, PERSONTYPE, INHOSTIMES);
                }
                else if (matchTable.Rows.Count > 0 && matchTable.Rows[0]["REIMBURSECOUNID"].ToString() == "公式4")
                {
                    drBuildInvoice["进入报销的医疗金额"] = oHNCheckReportDAO.CYcomparemetod(inhosID, PERSONTYPE, INHOSTIMES);
                }
                else
                {
                    drBuildInvoice["进入报销的医疗金额"] = oHNCheckReportDAO.basemetod(inhosID, PERSONTYPE, INHOSTIMES);
                }
                // 医保先支付金额 is the full special plus class-B spending. The next line keeps only the
                // parts outside their ratios. Example: special 1000 at ratio 0.8 and class B 500
                // at ratio 0.9 gives 200 + 50 = 250.
                drBuildInvoice["医保先支付金额"] = Convert.ToDecimal(drBuildInvoice["特殊费"]) + Convert.ToDecimal(drBuildInvoice["乙类花费"]) ;
                drBuildInvoice["医疗费用先支付金额"] = Convert.ToDecimal(drBuildInvoice["特殊费"]) * (1- Convert.ToDecimal(drBuildInvoice["特殊比例"])) + Convert.ToDecimal(drBuildInvoice["乙类花费"]) * (1 - Convert.ToDecimal(drBuildInvoice["乙类比例"]));
                // Reset to 0 here because the privilege loops below only write it when a charge
                // matches.
                drBuildInvoice["优惠金额"] = 0;
                //"4:费用明细信息:
                //不予支付医疗费用、优惠金额、统筹比例、列入报销费用、不可报销费用、//列入报销费用=甲类药品费 非标准床位费 检查费 治疗费 药品费 材料费，不可报销费用=超标准床位费 自费药品费
                //药品费：报销项目、报销金额、不可报销金额、单特殊、具体每一个明细项目的报销金额。
                //检查费：报销项目、报销金额、不可报销金额、单特殊、具体每一个明细项目的报销金额。
                //治疗费：报销项目 、报销金额、不可报销金额、单特殊、具体每一个明细项目的报销金额。
                //床位费：报销项目、报销金额、不可报销金额、单特殊 。
                //不可报销费用：报销项目、报销金额、不可报销金额、单特殊、具体每一个明细项目的报销金额。

                //   超床： 床位费类单价超过标准床位费部分
                InHosInvoiceDAO oInHosInvoiceDAO = new InHosInvoiceDAO();
                // Privilege items carry PRIVILEGEITEMSCAL, the share of a matching general charge
                // treated as a discount or self-paid part.
                DataSet dsPrivilege = oHNCheckReportDAO.Getprivilegename2();
                // Splits each bed charge against the scheme's standard bed fee. Example: standard
                // 30, charge 50 gives 20 over and 30 standard, while a charge of 25 counts 25 as
                // standard. A charge equal to the standard goes to the else branch with 0 over.
                for (int k = 0; k < dsFeeChargeAuditing.Tables["bedmoneyinfo"].Rows.Count; k++)
                {
                    // Each bedmoneyinfo row is split on its own, and the parts are summed into the
                    // standard and over-standard totals.
                    decimal bedmoney = Convert.ToDecimal(dsFeeChargeAuditing.Tables["bedmoneyinfo"].Rows[k]["bedmoney"]);
                    // The standard is read from the scheme row on every pass; it does not depend
                    // on k.
                    decimal standardbedmoney = (dsMedcareMatch != null && dsMedcareMatch.Tables.Count > 0 && dsMedcareMatch.Tables[0].Rows.Count > 0) ? Convert.ToDecimal(dsMedcareMatch.Tables[0].Rows[0]["BEDMONEY"]) : 0;
                    // With no scheme row the standard is 0, so a charge of 50 adds 50 to
                    // over-standard and 0 to standard. A zero charge fails bedmoney > 0 and goes
                    // to the else branch, adding −30 over-standard and +30 standard when the
                    // standard is 30.
                    if (bedmoney - standardbedmoney < 0 && bedmoney > 0)
                    {
                        stanbedmoney += bedmoney;
                        标准床位费 += bedmoney;
                    }
                    else
                    {
                        超标床位费 += bedmoney - standardbedmoney;
                        标准床位费 += standardbedmoney;
                        stanbedmoney += bedmoney;
                    }
                }

                #region
                // The config value is compared as text, so only the exact string "1" takes this
                // branch.
                if (SCSR == "1")
                {
                    // Per report item, charges are summed into special (单特殊), general (报销金额) and
                    // self-paid (不可报销金额). Drug rows for the same item then replace the two money
                    // figures.
                    for (int j = 0; j < pdsMedicalItems.Tables[0].Rows.Count; j++)
                    {
                        // Per report item, 报销费用 sums special charges, 报销 sums general charges and
                        // 报销费用自费部分 sums self-paid charges. All three restart at 0 for each item.
                        decimal 报销费用 = 0;
                        decimal 报销
                             = 0;
                        decimal 报销费用自费部分 = 0;
                        string 报销名称 = pdsMedicalItems.Tables[0].Rows[j]["REPORTITEM"].ToString();
                        // All three item figures start at 0 so items with no matching charge still
                        // show a value.
                        drBuildInvoice["单特殊" + 报销名称] = 0;
                        drBuildInvoice[报销名称 + "不可报销金额"] = 0;
                        drBuildInvoice[报销名称 + "报销金额"] = 0;
                        // Every charge row is scanned once for every report item. The work grows
                        // with items × charges, and a charge adds only to the item whose name it
                        // carries.
                        for (int i = 0; i < dsFeeChargeAuditing.Tables["Chargeinfo"].Rows.Count; i++)
                        {

                            // UNITPRICE and MONEY have to convert to decimal. Convert.ToDecimal
                            // throws InvalidCastException on DBNull, and that ends as
                            // LogonException.
                            decimal UNITPRICE = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]);
                            decimal Imony = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                            string ITEM = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["REPORTITEM"].ToString();
                            string CHECKTYPE = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString();
                            string SUMMARY = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                            if (dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["REPORTITEM"].ToString() == 报销名称)
                            {
                                //检查费
                                if (((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                    SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                    SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")

                                    && UNITPRICE >= 100) || CHECKTYPE.Contains("特"))
                                {
                                    // One charge can land in two sums. A "检查费" row priced 120
                                    // whose CHECKTYPE contains "一般" adds to both 报销费用 and 报销.
                                    报销费用 = 报销费用 + Imony;
                                }

                                // For the 床位费 item, general charges never enter 报销. Its self-paid
                                // and special rows still do.
                                if (CHECKTYPE.Contains("一般") && 报销名称 != "床位费")
                                {
                                    报销 += Imony;
                                }
                                // Contains matches any CHECKTYPE text that includes "自费", not only
                                // that exact value.
                                if (CHECKTYPE.Contains("自费"))
                                {
                                    报销费用自费部分 += Imony;
                                }
                                // These are rewritten on every match, so the values that last are
                                // the running totals for the item.
                                drBuildInvoice["单特殊" + 报销名称] = 报销费用;
                                drBuildInvoice[报销名称 + "不可报销金额"] = 报销费用自费部分;
                                drBuildInvoice[报销名称 + "报销金额"] = 报销
    ;

                            }

                        }

                        // Reset so the drug split does not carry over charge self-pay. A drug
                        // match then overwrites both money figures for the item, replacing the
                        // charge figures.
                        报销费用自费部分 = 0;
                        // Drug money for the item builds up here, separate from the charge sums
                        // above.
                        decimal 报销药品费 = 0;
                        // Medicineinfo1 rows are matched to the item by REPORTITEM, the same key
                        // used for charges.
                        for (int i = 0; i < dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows.Count; i++)
                        {
                            if (dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["REPORTITEM"].ToString() == 报销名称)
                            {
                                string MEDICARECLASS = dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["MEDICARECLASS"].ToString();
                                decimal MONEY = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["MONEY"]);
                                if (MEDICARECLASS == "乙类")
                                {
                                    // Class B drugs split by YILEISCAL. Example: 200 at 0.8 gives
                                    // 160 reimbursable and 40 self-paid.
                                    报销药品费 += MONEY * Convert.ToDecimal(drBuildInvoice["乙类比例"]);
                                    报销费用自费部分 += MONEY * (1 - Convert.ToDecimal(drBuildInvoice["乙类比例"]));
                                }
                                // Class-A drugs are reimbursed in full. Example: 200 class A plus
                                // 200 class B at 0.8 gives 360 reimbursable and 40 self-paid for
                                // the item.
                                if (MEDICARECLASS == "甲类")
                                {
                                    报销药品费 += MONEY;
                                }
                                // In this branch a blank MEDICARECLASS counts as self-paid, the
                                // same as "自费".
                                if (MEDICARECLASS == "自费" || MEDICARECLASS == "")
                                {
                                    报销费用自费部分 += MONEY;
                                }
                                // Written only inside a match, so an item with no drug rows keeps
                                // the charge figures from the loop above.
                                drBuildInvoice[报销名称 + "报销金额"] = 报销药品费;
                                drBuildInvoice[报销名称 + "不可报销金额"] = 报销费用自费部分;

                            }
                        }
                        // Read back from the row, so the totals reflect whichever figures (charge
                        // or drug) were written last for the item.
                        报销药品费合计 += Convert.ToDecimal(drBuildInvoice[报销名称 + "报销金额"]);
                        报销费用总和病人自首款 += Convert.ToDecimal(drBuildInvoice[报销名称 + "不可报销金额"]);
                    }

                    // A second pass over all charges, independent of report item, builds the
                    // sheet-level exam and treatment totals.
                    for (int i = 0; i < dsFeeChargeAuditing.Tables["Chargeinfo"].Rows.Count; i++)
                    {
                        // The special-exam price test is UNITPRICE ≥ 100, so a row priced exactly
                        // 100 counts as special.
                        decimal UNITPRICE = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]);
                        decimal Imony = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                        string SUMMARY = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                        string CHECKTYPE = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString();
                        // Here a special exam requires "特殊检查" in CHECKTYPE, which is narrower than
                        // the "特" test used per item.
                        if (((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                    SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                    SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")

                                    && UNITPRICE >= 100) || (CHECKTYPE.Contains("特殊检查")))
                        {
                            // One row can count twice. A "化验费" row priced 150 with CHECKTYPE "一般"
                            // adds to 特殊检查费 here and to 甲类检查费 below.
                            特殊检查费 = 特殊检查费 + Imony;
                        }
                        if ((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                  SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                  SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")
                            && (CHECKTYPE.Contains("一般")))
                        {
                            甲类检查费 = 甲类检查费 + Imony;
                        }

                        // The treatment SUMMARY list differs from the exam list and has no price
                        // test, so a general treatment charge of any price counts here.
                        if (((SUMMARY == "手术费" || SUMMARY == "高压氧" || SUMMARY == "输血费" || SUMMARY == "血透费" ||
                             SUMMARY == "医材费" || SUMMARY == "治疗费" || SUMMARY == "挂号费" || SUMMARY == "碎石费") &&
                            CHECKTYPE.Contains("一般")))
                        {
                            甲类治疗费 += Imony;
                        }
                        // Special treatment depends on CHECKTYPE alone, with no SUMMARY or price
                        // condition.
                        if (CHECKTYPE.Contains("特殊治疗"))
                        {
                            特殊治疗费 = 特殊治疗费 + Imony;
                        }
                        // Self-paid exam and treatment totals require CHECKTYPE to equal "自费"
                        // exactly. The per-item split uses Contains.
                        if ((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                  SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                  SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")
                            && (CHECKTYPE == "自费"))
                        {
                            自费检查费 = 自费检查费 + Imony;
                        }
                        if (((SUMMARY == "手术费" || SUMMARY == "高压氧" || SUMMARY == "输血费" || SUMMARY == "血透费" ||
                             SUMMARY == "医材费" || SUMMARY == "治疗费" || SUMMARY == "挂号费" || SUMMARY == "碎石费") &&
                            (CHECKTYPE == "自费")))
                        {
                            自费治疗费 += Imony;
                        }
                        // In this branch 优惠金额 is assigned, not added, so it ends up holding only
                        // the last matching charge's amount. A match needs the same CHARGEITEM, a
                        // unit price under 100 and a general CHECKTYPE.
                        for (int rr = 0; rr < dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows.Count; rr++)
                        {
                            // Matching is by CHARGEITEM against PRIVILEGEITEM. The per-item
                            // privilege split in the other branch matches ITEMID against
                            // PRIVILEGEITEMID instead.
                            if (dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows[rr]["PRIVILEGEITEM"].ToString() && Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) < 100 && dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                            {
                                // Example: matching charges of 50 and then 30 at scale 0.1 leave
                                // 优惠金额 at 3, the share of whichever match is processed last.
                                drBuildInvoice["优惠金额"] = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]) * Convert.ToDecimal(dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows[rr]["PRIVILEGEITEMSCAL"]);
                            }

                        }

                    }

                    // Drug class totals come from Medicineinfo, while the per-item split above
                    // reads Medicineinfo1.
                    for (int rr = 0; rr < dsFeeChargeAuditing.Tables["Medicineinfo"].Rows.Count; rr++)
                    {
                        string MEDICARECLASS = dsFeeChargeAuditing.Tables["Medicineinfo"].Rows[rr]["MEDICARECLASS"].ToString();
                        decimal MONEY = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Medicineinfo"].Rows[rr]["MONEY"]);
                        // In the sheet totals a blank class counts as self-paid drug money in both
                        // branches, even though the per-item split differs between them.
                        if (MEDICARECLASS == "自费" || MEDICARECLASS == "")
                        {
                            自费药品费 += MONEY;
                        }
                        if (MEDICARECLASS == "乙类")
                        {
                            乙类药品费 += MONEY;
                        }
                        if (MEDICARECLASS == "甲类")
                        {
                            甲类药品费 += MONEY;
                        }
                    }
                }
                else
                {
                    // Same per-item split as the "1" branch. In addition, general charges that
                    // match a privilege item by ITEMID are divided by PRIVILEGEITEMSCAL.
                    for (int j = 0; j < pdsMedicalItems.Tables[0].Rows.Count; j++)
                    {
                        decimal 报销费用 = 0;
                        decimal 报销
             = 0;
                        decimal 报销费用自费部分 = 0;
                        string 报销名称 = pdsMedicalItems.Tables[0].Rows[j]["REPORTITEM"].ToString();
                        drBuildInvoice["单特殊" + 报销名称] = 0;
                        drBuildInvoice[报销名称 + "不可报销金额"] = 0;
                        drBuildInvoice[报销名称 + "报销金额"] = 0;
                        for (int i = 0; i < dsFeeChargeAuditing.Tables["Chargeinfo"].Rows.Count; i++)
                        {

                            // The same conversion rules apply here: a DBNull price or amount
                            // throws and the whole sheet fails as LogonException.
                            decimal UNITPRICE = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]);
                            decimal Imony = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                            string ITEM = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["REPORTITEM"].ToString();
                            string CHECKTYPE = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString();
                            string SUMMARY = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                            // Both start at 0 for each charge, so a charge without a privilege
                            // match adds nothing through them.
                            decimal yiban = 0;
                            // Holds the reimbursable share (1 − scale) of a general charge that
                            // matches a privilege row. Its partner above holds the self-paid
                            // share.
                            decimal yihuainiandf = 0;

                            if (dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["REPORTITEM"].ToString() == 报销名称)
                            {
                                //检查费
                                if (((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                    SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                    SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")

                                    && UNITPRICE >= 100) || (CHECKTYPE.Contains("特")))
                                {
                                    // The special test matches the "1" branch: listed exam types
                                    // priced at 100 or more, or any CHECKTYPE containing "特".
                                    报销费用 = 报销费用 + Imony;
                                }

                                // Bed charges are left out of the general reimbursable sum here.
                                // Bed fees enter 列入报销费用 through the standard-bed total instead.
                                if (CHECKTYPE.Contains("一般") && 报销名称 != "床位费")
                                {
                                    // Records whether any privilege row matched this charge, so an
                                    // unmatched general charge falls to the full-amount add below.
                                    bool isPrivilege = false;
                                    foreach (DataRow dr in dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows)
                                    {
                                        // The scan runs over every privilege row, even after a
                                        // match, so later matching rows replace earlier ones.
                                        if (dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["ITEMID"].ToString() == dr["PRIVILEGEITEMID"].ToString())
                                        {
                                            // The scale share goes to self-paid and the rest stays
                                            // reimbursable. Example: 100 with scale 0.1 gives 90
                                            // reimbursed and 10 self-paid. If several privilege
                                            // rows share the ITEMID, the last one wins.
                                            yihuainiandf = Imony * (1 - Convert.ToDecimal(dr["PRIVILEGEITEMSCAL"]));

                                            yiban = Imony * Convert.ToDecimal(dr["PRIVILEGEITEMSCAL"]);

                                            isPrivilege = true;
                                        }
                                    }
                                    报销 += yihuainiandf;
                                    报销费用自费部分 += yiban;
                                    // A general charge with no privilege match is reimbursed in
                                    // full.
                                    if (!isPrivilege)
                                    {
                                        报销 += Imony;
                                    }
                                }
                                // A CHECKTYPE containing both "一般" and "自费" adds the charge to the
                                // general sums above and to the self-paid sum here.
                                if (CHECKTYPE.Contains("自费"))
                                {
                                    报销费用自费部分 += Imony;
                                }

                                drBuildInvoice["单特殊" + 报销名称] = 报销费用;
                                drBuildInvoice[报销名称 + "不可报销金额"] = 报销费用自费部分;
                                drBuildInvoice[报销名称 + "报销金额"] = 报销
           ;

                            }

                        }

                        // Cleared so the drug split for this item starts from 0. As in the "1"
                        // branch, a drug match replaces the charge figures for the item.
                        报销费用自费部分 = 0;
                        decimal 报销药品费 = 0;
                        for (int i = 0; i < dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows.Count; i++)
                        {
                            if (dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["REPORTITEM"].ToString() == 报销名称)
                            {
                                string MEDICARECLASS = dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["MEDICARECLASS"].ToString();
                                decimal MONEY = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Medicineinfo1"].Rows[i]["MONEY"]);
                                if (MEDICARECLASS == "乙类")
                                {
                                    报销药品费 += MONEY * Convert.ToDecimal(drBuildInvoice["乙类比例"]);
                                    报销费用自费部分 += MONEY * (1 - Convert.ToDecimal(drBuildInvoice["乙类比例"]));
                                }
                                if (MEDICARECLASS == "甲类")
                                {
                                    报销药品费 += MONEY;
                                }
                                // In this branch only "自费" counts as self-paid; a blank
                                // MEDICARECLASS adds to neither figure.
                                if (MEDICARECLASS == "自费")
                                {
                                    报销费用自费部分 += MONEY;
                                }
                                drBuildInvoice[报销名称 + "报销金额"] = 报销药品费;
                                drBuildInvoice[报销名称 + "不可报销金额"] = 报销费用自费部分;

                            }
                        }
                        // Read back from the row, so whichever figures, charge or drug, were
                        // written last for the item go into the totals.
                        报销药品费合计 += Convert.ToDecimal(drBuildInvoice[报销名称 + "报销金额"]);
                        报销费用总和病人自首款 += Convert.ToDecimal(drBuildInvoice[报销名称 + "不可报销金额"]);
                    }

                    #region
                    // This sheet-level pass repeats the "1" branch's class tests unchanged. Only
                    // the discount handling at the end of each pass differs.
                    for (int i = 0; i < dsFeeChargeAuditing.Tables["Chargeinfo"].Rows.Count; i++)
                    {
                        decimal UNITPRICE = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]);
                        decimal Imony = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]);
                        string SUMMARY = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["SUMMARY"].ToString();
                        string CHECKTYPE = dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString();

                        if (((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                    SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                    SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")

                                    && UNITPRICE >= 100) || (CHECKTYPE.Contains("特殊检查")))
                        {
                            特殊检查费 = 特殊检查费 + Imony;
                        }
                        if ((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                  SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                  SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")
                            && (CHECKTYPE.Contains("一般")))
                        {
                            甲类检查费 = 甲类检查费 + Imony;
                        }

                        if (((SUMMARY == "手术费" || SUMMARY == "高压氧" || SUMMARY == "输血费" || SUMMARY == "血透费" ||
                             SUMMARY == "医材费" || SUMMARY == "治疗费" || SUMMARY == "挂号费" || SUMMARY == "碎石费") &&
                            CHECKTYPE.Contains("一般")))
                        {
                            甲类治疗费 += Imony;
                        }
                        if (CHECKTYPE.Contains("特殊治疗"))
                        {
                            特殊治疗费 = 特殊治疗费 + Imony;
                        }
                        if ((SUMMARY == "检查费" || SUMMARY == "B超费" || SUMMARY == "CT费" || SUMMARY == "MRI费" ||
                                  SUMMARY == "病理活检费" || SUMMARY == "化验费" || SUMMARY == "放射费" ||
                                  SUMMARY == "心脑电" || SUMMARY == "理疗费" || SUMMARY == "内窥费")
                            && (CHECKTYPE == "自费"))
                        {
                            自费检查费 = 自费检查费 + Imony;
                        }
                        if (((SUMMARY == "手术费" || SUMMARY == "高压氧" || SUMMARY == "输血费" || SUMMARY == "血透费" ||
                             SUMMARY == "医材费" || SUMMARY == "治疗费" || SUMMARY == "挂号费" || SUMMARY == "碎石费") &&
                            (CHECKTYPE == "自费")))
                        {
                            自费治疗费 += Imony;
                        }
                        // Reset for each charge; only the last matching privilege row sets it for
                        // this charge.
                        decimal yihuanqian = 0;
                        // A match needs the same CHARGEITEM, a unit price under 100 and a
                        // CHECKTYPE containing "一般", the same conditions as the "1" branch.
                        for (int rr = 0; rr < dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows.Count; rr++)
                        {
                            if (dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows[rr]["PRIVILEGEITEM"].ToString() && Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["UNITPRICE"]) < 100 && dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                            {
                                // Example: matching charges of 50 and 30 at scale 0.1 contribute 5
                                // and 3, which the running sum turns into 优惠金额 8.
                                yihuanqian = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Chargeinfo"].Rows[i]["MONEY"]) * Convert.ToDecimal(dsPrivilege.Tables["T_PRIVILEGE_SET"].Rows[rr]["PRIVILEGEITEMSCAL"]);
                            }
                        }

                        // In this branch the discount accumulates over all charges, unlike the "1"
                        // branch.
                        优惠药品费 = 优惠药品费 + yihuanqian;

                        // Rewritten on every charge pass, so the column ends with the full running
                        // total. With no charges, the 0 written before the bed loop stands.
                        drBuildInvoice["优惠金额"] = 优惠药品费;

                    }

                    for (int rr = 0; rr < dsFeeChargeAuditing.Tables["Medicineinfo"].Rows.Count; rr++)
                    {
                        string MEDICARECLASS = dsFeeChargeAuditing.Tables["Medicineinfo"].Rows[rr]["MEDICARECLASS"].ToString();
                        decimal MONEY = Convert.ToDecimal(dsFeeChargeAuditing.Tables["Medicineinfo"].Rows[rr]["MONEY"]);
                        if (MEDICARECLASS == "自费" || MEDICARECLASS == "")
                        {
                            自费药品费 += MONEY;
                        }
                        if (MEDICARECLASS == "乙类")
                        {
                            乙类药品费 += MONEY;
                        }
                        if (MEDICARECLASS == "甲类")
                        {
                            甲类药品费 += MONEY;
                        }
                    }
                }

                #endregion

                // 列入报销费用 is the reimbursable item total plus the standard bed portion. 不可报销费用 is
                // the self-paid item total plus the over-standard bed portion.
                drBuildInvoice["列入报销费用"] = 报销药品费合计 + 标准床位费;
                drBuildInvoice["不可报销费用"] = 报销费用总和病人自首款 + 超标床位费;
                // Both bed parts are also shown on their own, after being folded into 列入报销费用 and
                // 不可报销费用 above.
                drBuildInvoice["超标准床位费"] = 超标床位费;
                drBuildInvoice["标准床位费"] = 标准床位费;
                drBuildInvoice["自费药品费"] = 自费药品费;
                // This is the class-B share outside YILEISCAL. Example: 1000 at 0.8 gives 200.
                drBuildInvoice["乙类药品费自付金额"] = (乙类药品费 * (1 - Convert.ToDecimal(drBuildInvoice["乙类比例"])));
                // The class-B self-pay above has to be computed from the local total, which holds
                // the same value now written here.
                drBuildInvoice["乙类药品费"] = 乙类药品费;
                drBuildInvoice["特殊检查费"] = 特殊检查费;
                drBuildInvoice["特殊治疗费"] = 特殊治疗费;
                drBuildInvoice["自费检查费"] = 自费检查费;
                drBuildInvoice["自费治疗费"] = 自费治疗费;

                drBuildInvoice["甲类药品费"] = 甲类药品费;
                drBuildInvoice["甲类检查费"] = 甲类检查费;
                drBuildInvoice["甲类治疗费"] = 甲类治疗费;

                // Both special self-paid figures use the single 特殊比例. Example: 3000 at 0.7 gives
                // 900.
                drBuildInvoice["特殊检查费自付金额"] = Convert.ToDecimal(drBuildInvoice["特殊检查费"]) * (1 - Convert.ToDecimal(drBuildInvoice["特殊比例"]));
                // The treatment line uses the local total directly, while the exam line reads back
                // the column just written. Both hold the same value at this point.
                drBuildInvoice["特殊治疗费自付金额"] = 特殊治疗费 * (1 - Convert.ToDecimal(drBuildInvoice["特殊比例"]));
                #endregion
                // The row stays detached until every column has been set; only this single row is
                // added.
                dtBuildInvoice.Rows.Add(drBuildInvoice);
                // The table becomes the only table of a new DataSet, under the name BuildInvoice.
                DataSet dsBuildInvoice = new DataSet();
                dsBuildInvoice.Tables.Add(dtBuildInvoice);
                // The DataSet is returned before finally closes the connection, and it needs no
                // open connection to be read.
                return dsBuildInvoice;
            }
            catch (Exception ex)
            {
                // A missing Rows[0], a failed conversion or a DAO error from any stage reaches the
                // caller as LogonException, with the cause as InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the one connection that every object in this method shared, whether the
                // sheet was built or a step failed.
                dataAccess.Close();
            }
        }
    }
}
