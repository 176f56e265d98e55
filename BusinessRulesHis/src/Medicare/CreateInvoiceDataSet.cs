/*
 * Builds a one-row inpatient medical insurance invoice table for one hospital stay. It combines
 * patient data passed in by the caller with amounts read through InhosMedicalAlgorithm and the
 * other DAO classes, all on one opened data access connection. BuildInvoice first defines the
 * table's schema: fixed decimal fee columns, string and date patient columns, then four double
 * columns for each report item from GetReportItem. It then fills the single row with patient
 * fields, insurance ratios for the person type, the civil-servant split, the fund payment held
 * under the cap line, the reimbursement from InhosMedicalAlgorithmRules.GetResult, and per-item
 * and per-category sums from the charge, medicine and bed tables of GetFeeChargeAudutinginfo.
 * Later columns read earlier ones from the same row, so the fill order matters; any exception is
 * rethrown as LogonException and the connection is closed in finally.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityDAO.His.Common;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 功能描述：医保人员、病人信息业务逻辑类
    /// 创建日期：2008-07-15
    /// </summary>
    public class CreateInvoiceDataSet
    {
         /// <summary>
         /// Returns a new DataSet holding one table named BuildInvoice with exactly one row. ds
         /// supplies the patient fields from its PersonInfo table. inhosID and INHOSTIMES select
         /// the stay for every lookup. PERSONTYPE selects the insurance ratios, the formula row and
         /// the civil-servant amounts. ds may be null or empty; then placeholder patient values are
         /// used and the year-to-date total counts as 0.
         /// </summary>
         public DataSet BuildInvoice(DataSet ds, string inhosID, int INHOSTIMES, string PERSONTYPE)
        {
            // Running totals filled by the loops below and copied into the row at the end. sum2
            // holds bed fee above the standard and yong13 the bed fee within it. yong1 and yong2
            // sum each report item's reimbursable and non-reimbursable columns. yong3, yong11 and
            // yong12 sum self-pay, 乙类 and 甲类 medicine. yong4 to yong7, yong9 and yong10 sum charge
            // rows by summary and check type. fff sums discounts only in the branch taken when the
            // config value is not "1".
            decimal sum2 = 0;
            decimal yong1 = 0;
            decimal yong2 = 0;
            decimal yong3 = 0;
            decimal yong4 = 0;
            decimal yong5 = 0;
            decimal yong6 = 0;
            decimal yong7 = 0;
            decimal yong9 = 0;
            decimal yong10 = 0;
            decimal yong11 = 0;
            decimal yong12 = 0;
            decimal yong13 = 0;
            decimal fff = 0;

            string chargekind;
            //数据库操作帮忙类
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // 创建数据库链接
            dataAccess.Open();

            // Everything that uses dataAccess runs inside this try, so the finally below closes
            // the connection opened above on success and on error alike.
            try
            {
                // The three DAO objects share the one dataAccess connection opened above, while
                // rules is created without it and is used once, for the headline reimbursement
                // amount.
                InhosMedicalAlgorithmRules rules = new InhosMedicalAlgorithmRules();
                //实体对象添加
                InhosMedicalAlgorithm ihincomerule = new InhosMedicalAlgorithm(dataAccess);
                //查询医保医疗单位实体对象
                MedicalMartchDAO medicalMatch = new MedicalMartchDAO(dataAccess);
                //查询编码实体对象
                WorkDeparteDAO workDeparte = new WorkDeparteDAO(dataAccess);
                // Reads CHARGEKIND from the first row of GetFeetype. If that query returns no rows
                // the indexer throws, and the catch turns that into a LogonException before any
                // table is built.
                chargekind = ihincomerule.GetFeetype(inhosID, INHOSTIMES).Tables[0].Rows[0]["CHARGEKIND"].ToString();
                // The table is built column by column. dtcl1 is reassigned to a fresh DataColumn
                // before each Add, because a DataColumn can belong to only one table and cannot be
                // added twice.
                DataTable dt1 = new DataTable("BuildInvoice");
                DataColumn dtcl1 = new DataColumn();
                //begin 补充主表信息
                dtcl1 = new DataColumn();
                // Fee, ratio and amount columns are System.Decimal, so the arithmetic further
                // down, which reads them back with Convert.ToDecimal, stays in decimal.
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "住院医疗费用总额";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "起付线";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "封顶线";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "乙类花费";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "乙类比例";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "已起付线";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "报销比例";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "不予支付医疗费用";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "优惠金额";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "统筹比例";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊比例";
                dt1.Columns.Add(dtcl1);

                //增加几个字段

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "最低报销比例";
                dt1.Columns.Add(dtcl1);

                // 本年度医保累计 is only copied from PersonInfo and feeds no formula here. The year total
                // used in the cap calculations is read again from ds into jijin.
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "本年度医保累计";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员报销比例1";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员报销比例2";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员档线";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员起付线";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员报销金额1";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员报销金额2";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员统筹基金支付";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员统筹基金自付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "进入报销的医疗金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "报销金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "自付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员自付金额1";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "公务员自付金额2";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "列入报销费用";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "超标准床位费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "标准床位费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "自费药品费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "甲类药品费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "乙类药品费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "甲类检查费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊检查费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊治疗费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "甲类治疗费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "乙类药品费自付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "自费检查费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "自费治疗费";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊检查费自付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "特殊治疗费自付金额";
                dt1.Columns.Add(dtcl1);
                //医保公式数据列
                dtcl1 = new DataColumn();
                // These columns hold the values filled near the end: the advance payments built
                // from 特殊费 and 乙类花费, the total non-reimbursable fee, the yearly stay count, and
                // the remaining and exceeded cap.
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "医保先支付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "医疗费用先支付金额";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "不可报销费用";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "本年度医保住院次数";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "剩余封顶线";
                dt1.Columns.Add(dtcl1);

                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Decimal");
                dtcl1.ColumnName = "超封顶线";
                dt1.Columns.Add(dtcl1);

                //begin 病人信息
                dtcl1 = new DataColumn();
                // Patient columns are mostly strings. 年龄 and 在院天数 are Int32 and the two dates are
                // DateTime, so values copied from PersonInfo must convert to those types or the
                // assignment throws.
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "姓名";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "性别";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Int32");
                dtcl1.ColumnName = "年龄";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "身份证";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "人员类别";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "家庭住址";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "医疗证号";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "联系电话";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "单位";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "单位编码";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "单位邮编";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.DateTime");
                dtcl1.ColumnName = "入院时间";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.DateTime");
                dtcl1.ColumnName = "出院时间";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.Int32");
                dtcl1.ColumnName = "在院天数";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "住院号";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "出院诊断";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "入院诊断";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "医保单位";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "科别";
                dt1.Columns.Add(dtcl1);
                dtcl1 = new DataColumn();
                dtcl1.DataType = Type.GetType("System.String");
                dtcl1.ColumnName = "审核人";
                dt1.Columns.Add(dtcl1);
                //end 病人信息新增

                string add = SystemInfo.SystemConfigs["出院发票实际金额是否四舍五入"].DefaultValue;
                //医保项目新增
                DataSet dsrptitem = ihincomerule.GetReportItem();

                // Adds four Double columns for each report item X: X报销金额, X不可报销金额, 单特殊X and X.
                // Every check looks up the bare name X, which is added last. For a new X all four
                // are added. When X repeats in the report item rows, or already exists as a column
                // name, all four are skipped for that row.
                for (int i = 0; i < dsrptitem.Tables[0].Rows.Count; i++)
                {
                    dtcl1 = new DataColumn();
                    dtcl1.DataType = Type.GetType("System.Double");
                    dtcl1.ColumnName = dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString() + "报销金额";
                    if (dt1.Columns.IndexOf(dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dt1.Columns.Add(dtcl1);
                    }
                    dtcl1 = new DataColumn();
                    dtcl1.DataType = Type.GetType("System.Double");
                    dtcl1.ColumnName = dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString() + "不可报销金额";
                    if (dt1.Columns.IndexOf(dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dt1.Columns.Add(dtcl1);
                    }

                    dtcl1 = new DataColumn();
                    dtcl1.DataType = Type.GetType("System.Double");
                    dtcl1.ColumnName = "单特殊" + dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString();
                    if (dt1.Columns.IndexOf(dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dt1.Columns.Add(dtcl1);
                    }

                    dtcl1 = new DataColumn();
                    dtcl1.DataType = Type.GetType("System.Double");
                    dtcl1.ColumnName = dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString();
                    if (dt1.Columns.IndexOf(dsrptitem.Tables[0].Rows[i]["REPORTITEM"].ToString()) < 0)
                    {
                        dt1.Columns.Add(dtcl1);
                    }
                }

                // The single row is created from the finished schema, so every column set below
                // must already exist. 审核人 comes from the logged-in operator whether or not patient
                // data was passed.
                DataRow dritem1 = dt1.NewRow();
                dritem1["审核人"] = SysOperatorInfo.OperatorName;
                // The guard tests ds.Tables[0], but the reads use the table named PersonInfo.
                // Callers that pass rows must therefore put them in a table with that name. Only
                // its first row is used.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dritem1["姓名"] = ds.Tables["PersonInfo"].Rows[0]["PATIENTNAME"];
                    dritem1["性别"] = ds.Tables["PersonInfo"].Rows[0]["SEX"];
                    dritem1["年龄"] = ds.Tables["PersonInfo"].Rows[0]["AGE"];
                    dritem1["身份证"] = ds.Tables["PersonInfo"].Rows[0]["IDENTITYCARD"];
                    dritem1["单位"] = ds.Tables["PersonInfo"].Rows[0]["WORKUNIT"];
                    dritem1["单位邮编"] = ds.Tables["PersonInfo"].Rows[0]["UNITPOSTCODE"];
                    dritem1["家庭住址"] = ds.Tables["PersonInfo"].Rows[0]["ADDRESS"];
                    dritem1["联系电话"] = ds.Tables["PersonInfo"].Rows[0]["TELEPHONE"];
                    dritem1["医疗证号"] = ds.Tables["PersonInfo"].Rows[0]["MEDICARESAFETYID"];
                    dritem1["入院时间"] = ds.Tables["PersonInfo"].Rows[0]["ENTERHOSDATE"];
                    dritem1["出院时间"] = ds.Tables["PersonInfo"].Rows[0]["LEAVEHOSDATE"];
                    dritem1["在院天数"] = ds.Tables["PersonInfo"].Rows[0]["INHOSDAYS"];
                    dritem1["住院号"] = ds.Tables["PersonInfo"].Rows[0]["INHOSID"];
                    dritem1["出院诊断"] = ds.Tables["PersonInfo"].Rows[0]["OUTHOSDIAGNOSE"];
                    dritem1["入院诊断"] = ds.Tables["PersonInfo"].Rows[0]["INHOSDIAGNOSE"];
                    dritem1["科别"] = ds.Tables["PersonInfo"].Rows[0]["OFFICE"];
                    dritem1["本年度医保住院次数"] = ds.Tables["PersonInfo"].Rows[0]["MEDICAREINHOSNUMBER"];
                    dritem1["本年度医保累计"] = ds.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"];
                }
                else
                {
                    // Placeholders when no patient data is passed: empty strings, a null age,
                    // 1900-01-01 for both dates and 0 days. 本年度医保累计 is not set here and stays
                    // DBNull in the row.
                    dritem1["姓名"] = "";
                    dritem1["性别"] = "";
                    dritem1["年龄"] = DBNull.Value;
                    dritem1["身份证"] = "";
                    dritem1["单位"] = "";
                    dritem1["单位邮编"] ="";
                    dritem1["家庭住址"] = "";
                    dritem1["联系电话"] = "";
                    dritem1["医疗证号"] = "";
                    dritem1["入院时间"] = Convert.ToDateTime("1900-01-01");
                    dritem1["出院时间"] = Convert.ToDateTime("1900-01-01");
                    dritem1["在院天数"] = 0;
                    dritem1["住院号"] ="";
                    dritem1["出院诊断"] = "";
                    dritem1["入院诊断"] = "";
                    dritem1["科别"] ="";
                    dritem1["本年度医保住院次数"] = 0;
                }
              
                // The unit code is looked up by the unit name just stored. When no row comes back,
                // the code defaults to "000000".
                DataSet dsdeparteid = workDeparte.FindDeparteIDByName(Convert.ToString(dritem1["单位"]));
                if (dsdeparteid != null && dsdeparteid.Tables.Count > 0 && dsdeparteid.Tables[0].Rows.Count > 0)
                {
                    dritem1["单位编码"] = dsdeparteid.Tables[0].Rows[0]["DEPARTEID"];
                }
                else
                {
                    dritem1["单位编码"] = "000000";
                }
                //住院医疗费用总额
                dritem1["住院医疗费用总额"] = ihincomerule.gettotalmoney(inhosID, INHOSTIMES).Tables["H_INHOS_RECORD"].Rows[0]["TOTALCONSUMEMONEY"];
                //医疗费用起付线
                dritem1["起付线"] = Convert.ToDecimal(ihincomerule.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["CURRENTSTARTEMONEY"]);
                //已起付线
                dritem1["已起付线"] = ihincomerule.Getstartemoney(inhosID, INHOSTIMES).Tables[0].Rows[0]["HISTORYSTARTEMONEY"];

                //查询员工类别是否需要数据比例
                DataSet dsstatus = ihincomerule.getmedicarescal(PERSONTYPE);
                // When T_MEDICAL_MATCH has a row for PERSONTYPE, its ratios, cap and thresholds
                // fill the row. The decimal ones are read back later in formulas.
                if (dsstatus != null && dsstatus.Tables.Count > 0 && dsstatus.Tables[0].Rows.Count > 0)
                {
                    dritem1["报销比例"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["REIMBURSESCAL"];
                    dritem1["公务员报销比例1"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL1"];
                    dritem1["公务员报销比例2"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSCAL2"];
                    dritem1["封顶线"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["CAPMONEY"];
                    dritem1["特殊比例"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["SPECIALSCAL"];
                    dritem1["人员类别"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["PERSONTYPE"].ToString();
                    // 乙类比例 and the thresholds are converted to decimal here. A DBNull in any of
                    // them makes Convert.ToDecimal throw, which ends the build through the catch.
                    dritem1["乙类比例"] = Convert.ToDecimal(dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["YILEISCAL"]);
                    dritem1["最低报销比例"] = Convert.ToDecimal(dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["LEASTREIMBURSE"]);
                    dritem1["公务员档线"] = Convert.ToDecimal(dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY2"]);
                    dritem1["公务员起付线"] = Convert.ToDecimal(dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["CIVISERVANTSTARTEMONEY1"]);
                    dritem1["医保单位"] = dsstatus.Tables["T_MEDICAL_MATCH"].Rows[0]["MEDICALDEPART"].ToString();

                }
                else 
                {
                    // Without a match all ratios and thresholds are 0, so every later "1 - ratio"
                    // factor becomes 1. 最低报销比例 and 医保单位 stay unset. 标准床位费 set here is overwritten
                    // with yong13 at the end.
                    dritem1["报销比例"] =0;
                    dritem1["公务员报销比例1"] = 0;
                    dritem1["公务员报销比例2"] = 0;
                    dritem1["封顶线"] =0;
                    dritem1["特殊比例"] = 0;
                    dritem1["人员类别"] = "";
                    dritem1["乙类比例"] = 0;
                    dritem1["标准床位费"] = 0;
                    dritem1["公务员档线"] = 0;
                    dritem1["公务员起付线"] = 0;
                }

                //算出第五套--公务员报销金额1--暂定M1
                if (ihincomerule.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) > 0)
                {
                    // checkfifthmetod1 gives the amount that the civil-servant split works on.
                    // When it is positive, 金额1 is fifthmetod minus firstmetod and 自付金额1 is the
                    // rest of that amount. Both values may be replaced by the second-tier block
                    // below.
                    dritem1["公务员报销金额1"] = ihincomerule.fifthmetod(inhosID, PERSONTYPE, INHOSTIMES) - ihincomerule.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);//checkfifthmetod1这里是多出来的安徽医保规则医疗费用减去一般医疗费用
                    dritem1["公务员自付金额1"] = ihincomerule.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) - Convert.ToDecimal(dritem1["公务员报销金额1"]);//公务员个人承担的检查费
                }
                else
                {
                    dritem1["公务员报销金额1"] = 0;
                    dritem1["公务员自付金额1"] = 0;
                }
                //算出第五套 公务员报销金额2--暂定M2
                if (ihincomerule.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES) * (1 - Convert.ToDecimal(dritem1["公务员报销比例1"])) > Convert.ToDecimal(dritem1["公务员档线"]))
                {

                    dritem1["公务员报销金额2"] = (Convert.ToDecimal(ihincomerule.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(dritem1["公务员档线"]) / (1 - Convert.ToDecimal(dritem1["公务员报销比例1"]))) * Convert.ToDecimal(dritem1["公务员报销比例2"]);
                    dritem1["公务员报销金额1"] = Convert.ToDecimal(dritem1["公务员档线"]) / (1 - Convert.ToDecimal(dritem1["公务员报销比例1"])) * Convert.ToDecimal(dritem1["公务员报销比例1"]);
                    dritem1["公务员自付金额1"] = Convert.ToDecimal(dritem1["公务员档线"]);

                    dritem1["公务员自付金额2"] = (Convert.ToDecimal(ihincomerule.checkfifthmetod1(inhosID, PERSONTYPE, INHOSTIMES)) - Convert.ToDecimal(dritem1["公务员档线"]) / (1 - Convert.ToDecimal(dritem1["公务员报销比例1"]))) * (1 - Convert.ToDecimal(dritem1["公务员报销比例2"]));
                }
                else
                {
                    // Below the line the second tier is zero, and the first-tier values from the
                    // block above stand.
                    dritem1["公务员报销金额2"] = 0;
                    dritem1["公务员自付金额2"] = 0;
                }

                //算出第五套--公务员统筹基金支付/* IF(J4>E2,0,IF(J4+O4>E2,E2-J4,O4)) 不可报销计算*/
                decimal jijin = (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? Convert.ToDecimal(ds.Tables["PersonInfo"].Rows[0]["MEDICARETOTAL"]) : 0;
                // The civil-servant fund payment is held under 封顶线 against the year total jijin,
                // which is 0 without patient data. Example: cap 100000, jijin 95000, firstmetod
                // 8000. 95000 is under the cap, but 95000 + 8000 exceeds it, so 5000 is paid. With
                // jijin 101000 nothing is paid. With jijin 50000 all 8000 is paid.
                if (jijin > Convert.ToDecimal(dritem1["封顶线"]))
                {//IF(J4>E2,0,)
                    dritem1["公务员统筹基金支付"] = 0;
                }
                else if (jijin + ihincomerule.firstmetod(inhosID, PERSONTYPE, INHOSTIMES) > Convert.ToDecimal(dritem1["封顶线"]))
                {//IF(J4 + O4 > E2, E2 - J4, O4)
                    dritem1["公务员统筹基金支付"] = Convert.ToDecimal(dritem1["封顶线"]) - jijin;
                }
                else
                {
                    dritem1["公务员统筹基金支付"] = ihincomerule.firstmetod(inhosID, PERSONTYPE, INHOSTIMES);//这里是一般医疗费用
                }
                //医保报销金额
                dritem1["报销金额"] = rules.GetResult(inhosID, PERSONTYPE, INHOSTIMES);

                //医保自付部分
                dritem1["自付金额"] = Convert.ToDecimal(dritem1["住院医疗费用总额"]) - Convert.ToDecimal(dritem1["报销金额"]);
                //公务员统筹基金自付金额
                dritem1["公务员统筹基金自付金额"] = Convert.ToDecimal(dritem1["住院医疗费用总额"]) - Convert.ToDecimal(dritem1["公务员统筹基金支付"]);
                //不予报销的费用
                dritem1["不予支付医疗费用"] = ihincomerule.Getmoney(inhosID, INHOSTIMES)[4];
                //特药费
                dritem1["特殊费"] = ihincomerule.Getmoney(inhosID, INHOSTIMES)[1];
                //乙类花费
                dritem1["乙类花费"] = ihincomerule.Getmoney(inhosID, INHOSTIMES)[3];
                //剩余封顶线
                dritem1["剩余封顶线"] = Convert.ToDecimal(dritem1["封顶线"]) - jijin - Convert.ToDecimal(dritem1["报销金额"]);
                // Like 剩余封顶线 on the line above, this uses 报销金额 from GetResult, and it is exactly
                // the negative of 剩余封顶线. Example: cap 100000, jijin 95000, 报销金额 8000 gives 剩余
                // -3000 and 超 3000.
                dritem1["超封顶线"] = jijin - Convert.ToDecimal(dritem1["封顶线"]) + Convert.ToDecimal(dritem1["报销金额"]);
                //医保进入计算的医疗金额
                DataTable matchTable = medicalMatch.SelectEntity(PERSONTYPE).Tables[0];
                // Chooses the amount that enters reimbursement by REIMBURSECOUNID of the first
                // T_MEDICAL_MATCH row for PERSONTYPE. "公式3" uses NHcomparemetod and "公式4" uses
                // CYcomparemetod. Any other value, or no row, falls back to basemetod.
                if (matchTable.Rows.Count > 0 && matchTable.Rows[0]["REIMBURSECOUNID"].ToString() == "公式3")
                {
                    dritem1["进入报销的医疗金额"] = ihincomerule.NHcomparemetod(inhosID, PERSONTYPE, INHOSTIMES);

                }
                else if (matchTable.Rows.Count > 0 && matchTable.Rows[0]["REIMBURSECOUNID"].ToString() == "公式4")
                {
                    dritem1["进入报销的医疗金额"] = ihincomerule.CYcomparemetod(inhosID, PERSONTYPE, INHOSTIMES);
                }
                else
                {
                    dritem1["进入报销的医疗金额"] = ihincomerule.basemetod(inhosID, PERSONTYPE, INHOSTIMES);//医疗费用减去不可报销费用，宣城模式
                }

                // 特殊费 and 乙类花费 are entries 1 and 3 of Getmoney's result, and 不予支付医疗费用 is entry 4.
                // Example: special 1000 at 特殊比例 0.8 and 乙类 2000 at 乙类比例 0.9 give 医保先支付金额 3000. The
                // next line gives 1000 × 0.2 + 2000 × 0.1 = 400.
                dritem1["医保先支付金额"] = Convert.ToDecimal(dritem1["特殊费"]) + Convert.ToDecimal(dritem1["乙类花费"]);
                dritem1["医疗费用先支付金额"] = Convert.ToDecimal(dritem1["特殊费"]) * (1 - Convert.ToDecimal(dritem1["特殊比例"])) + Convert.ToDecimal(dritem1["乙类花费"]) * (1 - Convert.ToDecimal(dritem1["乙类比例"]));
                // Reset to 0 here. The charge loops below overwrite it with privilege discounts
                // when a charge row matches T_PRIVILEGE_SET.
                dritem1["优惠金额"] = 0;
                InHosInvoiceDAO ihinhosivdao = new InHosInvoiceDAO();
                //医保项目统计
                DataSet dsitemreport = ihincomerule.GetFeeChargeAudutinginfo(inhosID, INHOSTIMES);
               
                //读取总优惠政策名称
                DataSet privilegenamedata2 = ihincomerule.Getprivilegename2();
                //床位费统计
                decimal bedStandard = (dsstatus != null && dsstatus.Tables.Count > 0 && dsstatus.Tables[0].Rows.Count > 0) ? Convert.ToDecimal(dsstatus.Tables[0].Rows[0]["BEDMONEY"]) : 0;
                for (int i = 0; i < dsitemreport.Tables["bedmoneyinfo"].Rows.Count; i++)
                {
                    // A bed-fee row is counted as it stands only when it is positive and strictly
                    // below the standard BEDMONEY. Otherwise the standard amount is counted, and
                    // the bed fee minus the standard goes to the excess sum. Example: standard 30.
                    // A fee of 50 adds 30 to yong13 and 20 to sum2. A fee of 20 adds 20 to yong13.
                    // A fee of exactly 30 takes the else branch and adds 0 to sum2. Without a
                    // matched row in T_MEDICAL_MATCH the standard is 0.
                    if ((Convert.ToDecimal(dsitemreport.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - bedStandard < 0) && (Convert.ToDecimal(dsitemreport.Tables["bedmoneyinfo"].Rows[i]["bedmoney"])>0))//床位费计入可报销范围
                    {
                        yong13 = yong13 + Convert.ToDecimal(dsitemreport.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]);//可报销的床位费
                    }
                    else
                    {
                        sum2 = sum2 + Convert.ToDecimal(dsitemreport.Tables["bedmoneyinfo"].Rows[i]["bedmoney"]) - bedStandard;//不可报销的床位费
                        // The standard is also taken when the fee is zero or negative, and sum2
                        // then drops by the standard minus that fee. Example: a fee of 0 with
                        // standard 30 adds 30 to yong13 and -30 to sum2.
                        yong13 = yong13 + bedStandard;
                    }
                }
                // The config value read earlier selects between two versions of the same per-item
                // breakdown. With "1", general (一般) charge rows count fully as reimbursable,
                // medicine with an empty class counts as self-pay in the item totals, and 优惠金额
                // keeps a single product. Otherwise, general rows whose ITEMID matches a privilege
                // row are split by PRIVILEGEITEMSCAL, empty-class medicine is left out of the item
                // totals, and 优惠金额 becomes the sum of all row discounts.
                if (add == "1")//四舍五入模式
                {
                    for (int j = 0; j < dsrptitem.Tables[0].Rows.Count; j++)//医保项目循环<-dsrptitem数据集
                    {
                        string na = dsrptitem.Tables[0].Rows[j]["REPORTITEM"].ToString();//医保项目列
                        decimal yong14 = 0;//医疗特殊检查费不可报销金额
                        decimal yong15 = 0;//医疗费不可报销
                        decimal yong16 = 0;//医疗费可报销总和
                        // The three item columns are zeroed first so that the Convert.ToDecimal
                        // reads at the end of this item never meet DBNull, which would throw, when
                        // no row matches the item.
                        dritem1["单特殊" + na] = 0;
                        dritem1[na + "不可报销金额"] = 0;
                        dritem1[na + "报销金额"] = 0;
                        for (int k = 0; k < dsitemreport.Tables["Chargeinfo"].Rows.Count; k++)//循环医药费用（医药用品和药品单独处理）
                        {
                            decimal yong17 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[k]["UNITPRICE"]);
                            decimal yong18 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[k]["MONEY"]);
                            string yong20 = dsitemreport.Tables["Chargeinfo"].Rows[k]["CHECKTYPE"].ToString();
                            string yong21 = dsitemreport.Tables["Chargeinfo"].Rows[k]["SUMMARY"].ToString();
                            // Only charge rows whose REPORTITEM equals this item count. A row can
                            // add to more than one sum: a 一般 examination with unit price 150 goes
                            // into both yong14 and yong16.
                            if (dsitemreport.Tables["Chargeinfo"].Rows[k]["REPORTITEM"].ToString() == na)//分类项目(医药用品)
                            {
                                // A row counts as special when its summary is one of the listed
                                // examination kinds and its unit price is at least 100. It also
                                // counts when its CHECKTYPE contains 特 anywhere.
                                if (((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong17 >= 100) || yong20.Contains("特"))
                                {
                                    yong14 += yong18;//医疗特殊检查费不可报销金额<-相应比例
                                }
                                // Bed fees are left out here. They reach the final totals through
                                // yong13 and sum2 from the bed loop instead.
                                if (yong20.Contains("一般") && na != "床位费")
                                {
                                    yong16 +=yong18; //医疗费可报销总和
                                }
                                if (yong20.Contains("自费"))
                                {
                                    yong15 += yong18;//医疗费不可报销
                                }
                                // Written on every matching row, so the columns hold running
                                // totals. After the loop they hold the item's full charge sums.
                                dritem1["单特殊" + na] = yong14;//医疗特殊检查费不可报销金额
                                dritem1[na + "不可报销金额"] = yong15;//医疗费不可报销
                                dritem1[na + "报销金额"] = yong16;//医疗费可报销总和
                            }
                        }

                        // The medicine pass starts from zero. When at least one Medicineinfo1 row
                        // matches the item, its totals replace the charge totals just written to
                        // X报销金额 and X不可报销金额. When none matches, the charge totals remain. 单特殊X is
                        // not touched.
                        yong15 = 0;//第二轮医疗费不可报销金额
                        yong16 = 0;//第二轮医疗费可报销总和
                        //分类药品项目
                        for (int z = 0; z < dsitemreport.Tables["Medicineinfo1"].Rows.Count; z++)//医药费用循环2
                        {
                            if (dsitemreport.Tables["Medicineinfo1"].Rows[z]["REPORTITEM"].ToString() == na)
                            {
                                string medicareclass = dsitemreport.Tables["Medicineinfo1"].Rows[z]["MEDICARECLASS"].ToString();
                                decimal yong8 = Convert.ToDecimal(dsitemreport.Tables["Medicineinfo1"].Rows[z]["MONEY"]);
                                if (medicareclass == "乙类")
                                {
                                    // 乙类 medicine is split by 乙类比例. For example, 100 at ratio 0.9
                                    // adds 90 to reimbursable and 10 to self-pay. With ratio 0
                                    // from an unmatched person type, all of it is self-pay.
                                    yong16 = yong16 + yong8 * Convert.ToDecimal(dritem1["乙类比例"]);//可报销金额和
                                    yong15 = yong15 + yong8 * (1 - Convert.ToDecimal(dritem1["乙类比例"]));//不可报销自付金额和
                                }
                                if (medicareclass == "甲类")
                                {
                                    yong16 = yong16 + yong8;//可报销金额和
                                }
                                if (medicareclass == "自费" || medicareclass == "")
                                {
                                    yong15 = yong15 + yong8; //不可报销自付金额和
                                }
                                dritem1[na + "报销金额"] = yong16;
                                dritem1[na + "不可报销金额"] = yong15;
                            }
                        }
                        // Whatever the item columns hold after both passes is added to the overall
                        // sums used for 列入报销费用 and 不可报销费用.
                        yong1 = yong1 + Convert.ToDecimal(dritem1[na + "报销金额"]);
                        yong2 = yong2 + Convert.ToDecimal(dritem1[na + "不可报销金额"]);
                    }
                    //特殊优惠的药品和检查
                    for (int z = 0; z < dsitemreport.Tables["Chargeinfo"].Rows.Count; z++)
                    {
                        // A second pass over all charge rows, regardless of report item, fills the
                        // category sums. 特殊检查 here is a narrower test than the 特 used for 单特殊X.
                        // The self-pay sums require CHECKTYPE to equal 自费 exactly, while the
                        // general sums use Contains.
                        decimal yong17 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["UNITPRICE"]);
                        decimal yong18 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["MONEY"]);
                        string yong21 = dsitemreport.Tables["Chargeinfo"].Rows[z]["SUMMARY"].ToString();
                        string yong20 = dsitemreport.Tables["Chargeinfo"].Rows[z]["CHECKTYPE"].ToString();
                        if (((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong17 >= 100) || yong20.Contains("特殊检查"))
                        {
                            yong10 = yong10 + yong18;//特殊检查费用合计
                        }
                        if ((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong20.Contains("一般"))
                        {
                            yong4 = yong4 + yong18;//分类统计
                        }
                        if ((yong21 == "手术费" || yong21 == "高压氧" || yong21 == "输血费" || yong21 == "血透费" || yong21 == "医材费" || yong21 == "治疗费" || yong21 == "挂号费" || yong21 == "碎石费") && yong20.Contains("一般"))
                        {
                            yong5 = yong5 +yong18;//分类统计
                        }
                        if (yong20.Contains("特殊治疗"))
                        {
                            yong9 += yong18;
                        }
                        if ((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong20 == "自费")
                        {
                            yong6 = yong6 + yong18;//分类统计
                        }
                        if ((yong21 == "手术费" || yong21 == "高压氧" || yong21 == "输血费" || yong21 == "血透费" || yong21 == "医材费" || yong21 == "治疗费" || yong21 == "挂号费" || yong21 == "碎石费") && yong20 == "自费")
                        {
                            yong7 = yong7 + yong18;//分类统计
                        }

                        // A privilege row applies when its PRIVILEGEITEM equals the charge's
                        // CHARGEITEM, the unit price is below 100 and the check type contains 一般.
                        // Each match assigns rather than adds, so 优惠金额 ends as MONEY ×
                        // PRIVILEGEITEMSCAL of the last matching pair in row order.
                        for (int m = 0; m < privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows.Count; m++)
                        {
                            if ((dsitemreport.Tables["Chargeinfo"].Rows[z]["CHARGEITEM"].ToString() == privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEM"].ToString()) && (Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["UNITPRICE"]) < 100) && (dsitemreport.Tables["Chargeinfo"].Rows[z]["CHECKTYPE"].ToString().Contains("一般")))
                            {
                                dritem1["优惠金额"] = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["MONEY"]) * Convert.ToDecimal(privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEMSCAL"]);//优惠金额
                            }
                        }
                    }
                    // Category sums for medicine over the Medicineinfo table, where an empty class
                    // counts as self-pay. Rows of any other class add to none of the three sums.
                    for (int n = 0; n < dsitemreport.Tables["Medicineinfo"].Rows.Count; n++)
                    {
                        string medicareclass = dsitemreport.Tables["Medicineinfo"].Rows[n]["MEDICARECLASS"].ToString();//医保分类
                        decimal yong8 = Convert.ToDecimal(dsitemreport.Tables["Medicineinfo"].Rows[n]["MONEY"]);
                        if (medicareclass == "自费" || medicareclass == "")
                        {
                            yong3 +=yong8; //自费药品费
                        }
                        if (medicareclass == "乙类")
                        {
                            yong11 += yong8;//乙类药品费
                        }
                        if (medicareclass == "甲类")
                        {
                            yong12 +=yong8;//甲类药品费
                        }
                    }
                }
                else //不采用四舍五入
                {
                    // Same per-item structure as the branch above. The differences are in the
                    // general-charge split and in the medicine classes of the second pass.
                    for (int j = 0; j < dsrptitem.Tables[0].Rows.Count; j++)//医保项目循环<-dsrptitem数据集
                    {
                        string na = dsrptitem.Tables[0].Rows[j]["REPORTITEM"].ToString();//医保项目列
                        decimal yong14 = 0;//医疗特殊检查费不可报销金额
                        decimal yong15 = 0;//医疗费不可报销
                        decimal yong16 = 0;//医疗费可报销总和
                        dritem1["单特殊" + na] = 0;
                        dritem1[na + "不可报销金额"] = 0;
                        dritem1[na + "报销金额"] = 0;
                        for (int k = 0; k < dsitemreport.Tables["Chargeinfo"].Rows.Count; k++)//循环医药费用（医药用品和药品单独处理）
                        {
                            decimal reimbursable = 0;//优惠可报销
                            decimal unreimbursable = 0;//优惠不可报销
                            if (dsitemreport.Tables["Chargeinfo"].Rows[k]["REPORTITEM"].ToString() == na)//分类项目(医药用品)
                            {
                                decimal yong17 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[k]["UNITPRICE"]);
                                decimal yong18 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[k]["MONEY"]);
                                string yong20 = dsitemreport.Tables["Chargeinfo"].Rows[k]["CHECKTYPE"].ToString();
                                string yong21 = dsitemreport.Tables["Chargeinfo"].Rows[k]["SUMMARY"].ToString();
                                if (((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong17 >= 100) || yong20.Contains("特"))
                                {
                                    yong14 += yong18;//医疗特殊检查费不可报销金额<-相应比例
                                }
                                if (yong20.Contains("一般") && na != "床位费")
                                {
                                    bool matched = false;
                                    // Looks up the charge's ITEMID in the privilege rows. Example:
                                    // MONEY 200 with PRIVILEGEITEMSCAL 0.1 gives 180 reimbursable
                                    // and 20 non-reimbursable. If several rows match, the last
                                    // one's values are used.
                                    for (int m = 0; m < privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows.Count; m++)
                                    {
                                        if ((dsitemreport.Tables["Chargeinfo"].Rows[k]["ITEMID"].ToString() == privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEMID"].ToString()))
                                        {
                                            reimbursable = yong18 * (1 - Convert.ToDecimal(privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEMSCAL"]));
                                            unreimbursable = yong18 * Convert.ToDecimal(privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEMSCAL"]);
                                            matched = true;
                                        }
                                    }
                                    // Both values are 0 when nothing matched, because they are
                                    // reset for each charge row. The !matched case then adds the
                                    // full amount exactly once.
                                    yong16 += reimbursable;//医疗费
                                    yong15 += unreimbursable;//医疗费
                                    if (!matched)
                                    {
                                        yong16 += yong18;//无优惠时全额可报销
                                    }
                                }
                                if (yong20.Contains("自费"))
                                {
                                    yong15 += yong18;//医疗费不可报销<-自费项目
                                }
                                dritem1["单特殊" + na] = yong14;//医疗特殊检查费不可报销金额
                                dritem1[na + "不可报销金额"] = yong15;//医疗费不可报销
                                dritem1[na + "报销金额"] = yong16;//医疗费可报销总和
                            }
                        }

                        yong15 = 0;//第二轮医疗费不可报销金额
                        yong16 = 0;//第二轮医疗费可报销总和
                        //分类药品项目
                        for (int z = 0; z < dsitemreport.Tables["Medicineinfo1"].Rows.Count; z++)//医药费用循环2
                        {
                            if (dsitemreport.Tables["Medicineinfo1"].Rows[z]["REPORTITEM"].ToString() == na)
                            {
                                string medicareclass = dsitemreport.Tables["Medicineinfo1"].Rows[z]["MEDICARECLASS"].ToString();
                                decimal yong8 = Convert.ToDecimal(dsitemreport.Tables["Medicineinfo1"].Rows[z]["MONEY"]);
                                if (medicareclass == "乙类")
                                {
                                    yong16 = yong16 + yong8 * Convert.ToDecimal(dritem1["乙类比例"]);//可报销金额和
                                    yong15 = yong15 + yong8 * (1 - Convert.ToDecimal(dritem1["乙类比例"]));//不可报销自付金额和
                                }
                                if (medicareclass == "甲类")
                                {
                                    yong16 = yong16 + yong8;//可报销金额和
                                }
                                // Unlike the other branch, medicine with an empty class adds to
                                // neither item sum here.
                                if (medicareclass == "自费")
                                {
                                    yong15 = yong15 + yong8; //不可报销自付金额和
                                }
                                dritem1[na + "报销金额"] = yong16;
                                dritem1[na + "不可报销金额"] = yong15;
                            }
                        }

                        yong1 = yong1 + Convert.ToDecimal(dritem1[na + "报销金额"]);
                        yong2 = yong2 + Convert.ToDecimal(dritem1[na + "不可报销金额"]);

                    }
                    //特殊优惠的药品和检查
                    for (int z = 0; z < dsitemreport.Tables["Chargeinfo"].Rows.Count; z++)
                    {
                         // Category sums are built as in the other branch. discount is reset for
                         // each charge row, so only this row's privilege product is added to fff.
                         decimal yong17 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["UNITPRICE"]);
                         decimal yong18 = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["MONEY"]);
                         string yong21 = dsitemreport.Tables["Chargeinfo"].Rows[z]["SUMMARY"].ToString();
                         string yong20 = dsitemreport.Tables["Chargeinfo"].Rows[z]["CHECKTYPE"].ToString();
                         decimal discount=0;
                        if (((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong17 >= 100) || yong20.Contains("特殊检查"))
                        {
                            yong10 +=yong18;//特殊检查费用合计
                        }
                        if ((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong20.Contains("一般"))
                        {
                            yong4 = yong4 +yong18;//分类统计
                        }
                        if (((yong21 == "手术费" || yong21 == "高压氧" || yong21 == "输血费" || yong21 == "血透费" || yong21 == "医材费" || yong21 == "治疗费" || yong21 == "挂号费" || yong21 == "碎石费")) && yong20.Contains("一般"))
                        {
                            yong5 = yong5 + yong18;//分类统计
                        }
                        if (yong20.Contains("特殊治疗"))
                        {
                            yong9 = yong9 + yong18;
                        }
                        if ((yong21 == "检查费" || yong21 == "B超费" || yong21 == "CT费" || yong21 == "MRI费" || yong21 == "病理活检费" || yong21 == "化验费" || yong21 == "放射费" || yong21 == "心脑电" || yong21 == "理疗费" || yong21 == "内窥费") && yong20 == "自费")
                        {
                            yong6 =yong6 +yong18;//分类统计
                        }
                        if (((yong21 == "手术费" || yong21 == "高压氧" || yong21 == "输血费" || yong21 == "血透费" || yong21 == "医材费" || yong21 == "治疗费" || yong21 == "挂号费" || yong21 == "碎石费")) && yong20 == "自费")
                        {
                            yong7 = yong7 + yong18;//分类统计
                        }
                        for (int m = 0; m < privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows.Count; m++)
                        {
                            if ((dsitemreport.Tables["Chargeinfo"].Rows[z]["CHARGEITEM"].ToString() == privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEM"].ToString()) && (Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["UNITPRICE"]) < 100) &&(dsitemreport.Tables["Chargeinfo"].Rows[z]["CHECKTYPE"].ToString().Contains("一般")))
                            {
                                discount = Convert.ToDecimal(dsitemreport.Tables["Chargeinfo"].Rows[z]["MONEY"]) * Convert.ToDecimal(privilegenamedata2.Tables["T_PRIVILEGE_SET"].Rows[m]["PRIVILEGEITEMSCAL"]);
                            }
                        }
                        // fff accumulates across rows, and 优惠金额 is rewritten on each iteration, so
                        // after the loop it holds the total of all row discounts. With several
                        // matching privilege rows for one charge, only the last product counts for
                        // that row.
                        fff = fff + discount;
                        dritem1["优惠金额"] = fff;//优惠金额
                    }
                    for (int n = 0; n < dsitemreport.Tables["Medicineinfo"].Rows.Count; n++)
                    {
                        string medicareclass = dsitemreport.Tables["Medicineinfo"].Rows[n]["MEDICARECLASS"].ToString();//医保分类
                        decimal yong8 = Convert.ToDecimal(dsitemreport.Tables["Medicineinfo"].Rows[n]["MONEY"]);
                        if (medicareclass == "自费" || medicareclass == "")
                        {
                            yong3 +=yong8; //自费药品费
                        }
                        if (medicareclass == "乙类")
                        {
                            yong11 += yong8;//乙类药品费
                        }
                        if (medicareclass == "甲类")
                        {
                            yong12 = yong12 + yong8;//甲类药品费
                        }
                    }
                }

                // 列入报销费用 adds the standard bed fee to the item reimbursable sums. 不可报销费用 adds the
                // excess bed fee to the item non-reimbursable sums.
                dritem1["列入报销费用"] = yong1 + yong13;//列入报销费用
                dritem1["不可报销费用"] = yong2 + sum2;//不可报销费用
                dritem1["超标准床位费"] = sum2;//超标准床位费
                // Overwrites the 0 set for an unmatched person type, so this column reflects the
                // bed loop on every path.
                dritem1["标准床位费"] = yong13;//标准床位费
                dritem1["自费药品费"] = yong3;//自费药品费
                // Self-pay share of 乙类 medicine. Example: 2000 at 乙类比例 0.9 gives 200.
                dritem1["乙类药品费自付金额"] = yong11 * (1 - Convert.ToDecimal(dritem1["乙类比例"]));//乙类药品费自付金额
                dritem1["乙类药品费"] = yong11;//乙类药品费
                dritem1["特殊检查费"] = yong10;//特殊检查费
                dritem1["特殊治疗费"] = yong9;//特殊治疗费
                dritem1["自费检查费"] = yong6;//自费检查费
                dritem1["自费治疗费"] = yong7;//自费治疗费
                dritem1["甲类药品费"] = yong12;//甲类药品费
                dritem1["甲类检查费"] = yong4;//甲类检查费
                dritem1["甲类治疗费"] = yong5;//甲类治疗费
                // Special examination and treatment self-pay both use 特殊比例. Example: 1000 at 0.8
                // gives 200. With the ratio 0 from an unmatched person type, the whole amount is
                // self-pay.
                dritem1["特殊检查费自付金额"] = yong10 * (1 - Convert.ToDecimal(dritem1["特殊比例"]));//特殊检查费自付金额
                dritem1["特殊治疗费自付金额"] = yong9 * (1 - Convert.ToDecimal(dritem1["特殊比例"]));//特殊治疗费自付金额
                // The row is added only after every column is set. The returned set contains just
                // this table and none of the tables of ds.
                dt1.Rows.Add(dritem1);
                return new DataSet(){
					Tables = {dt1
					}};
            }
            catch (Exception e)
            {
                // Any failure, including a missing row in one of the lookups, surfaces as a
                // LogonException carrying the original message and the inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after the return or the throw, so the connection opened at the start is
                // closed on every path out of the try.
                dataAccess.Close();
            }
        }
         public CreateInvoiceDataSet()
         {
         }
    }
}
