/*
 * Defines a typed DataSet with one table, T_MEDICARETYPE_REPORT, whose thirty columns describe a
 * settlement report row: settlement date, patient and work-unit details, length of stay,
 * diagnosis, and decimal amounts split by how they are paid. The public constructor runs
 * BuildDataTables once to create the empty schema. The private serialization constructor restores
 * the tables from serialized data and never runs it. The public string constants are the column
 * names, and callers use them to address fields when reading or writing rows.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// [Serializable] lets the set go through runtime binary serialization together with the
    /// private constructor below. DesignerCategory("Code") makes Visual Studio open the file as
    /// code rather than in a designer.
    /// </summary>
    [Serializable(), DesignerCategory("Code")]
    public class MedicareTypeReportData : DataSet
    {
        /// <summary>
        /// 结算日期
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_BALANCEDATE = "BALANCEDATE";
        /// <summary>
        /// 大额基金支付金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_BIGMEDICAREMONEY = "BIGMEDICAREMONEY";
        /// <summary>
        /// 体检自负金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_CHECKSELFMONEY = "CHECKSELFMONEY";
        /// <summary>
        /// 备注
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_COMMONS = "COMMONS";
        /// <summary>
        /// 住院天数
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_INHOSDAYS = "INHOSDAYS";
        /// <summary>
        /// 住院统筹支付金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_INMEDICAREMONEY = "INMEDICAREMONEY";
        /// <summary>
        /// 单病种自负金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_LEECHDOMSELFMONEY = "LEECHDOMSELFMONEY";
        /// <summary>
        /// 单病种医保结算金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_LEECHDOMYIMONEY = "LEECHDOMYIMONEY";
        /// <summary>
        /// 统筹支付金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_MEDICAREMONEY = "MEDICAREMONEY";
        /// <summary>
        /// 医疗类别
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_MEDICATETYPE = "MEDICATETYPE";
        /// <summary>
        /// 出院诊断
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_OUTHOSDIAGNOSE = "OUTHOSDIAGNOSE";
        /// <summary>
        /// 出院总费用
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_OUTTOTALMONEY = "OUTTOTALMONEY";
        /// <summary>
        /// 病人姓名
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_PATIENTNAME = "PATIENTNAME";
        /// <summary>
        /// 人员属性
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_PERSONTYPE = "PERSONTYPE";
        /// <summary>
        /// 公务费用金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_PUBLICPERSONMONEY = "PUBLICPERSONMONEY";
        /// <summary>
        /// 报表ID
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_REPORTID = "REPORTID";
        /// <summary>
        /// 特检项目差额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_SPECIALCHECKMONEY = "SPECIALCHECKMONEY";
        /// <summary>
        /// 基金起付标准
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_STARTMONEY = "STARTMONEY";
        /// <summary>
        /// 总金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALCHARGEMONEY = "TOTALCHARGEMONEY";
        /// <summary>
        /// 总金额（乙类）
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALCHECKMONEY = "TOTALCHECKMONEY";
        /// <summary>
        /// 单病种总金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALLEECHDOMMONEY = "TOTALLEECHDOMMONEY";
        /// <summary>
        /// 统筹支付总金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALMEDICAREMONEY = "TOTALMEDICAREMONEY";
        /// <summary>
        /// 医疗金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALMONEY = "TOTALMONEY";
        /// <summary>
        /// 自负总金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALSELFMONEY = "TOTALSELFMONEY";
        /// <summary>
        /// 自理金额
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_TOTALSERVICEMONEY = "TOTALSERVICEMONEY";
        /// <summary>
        /// 单位类别
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_WORKUNITTYPE = "WORKUNITTYPE";
        /// <summary>
        /// 住院号
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_INHOSID = "INHOSID";
        /// <summary>
        /// 当前住院标志
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        /// <summary>
        /// 单位
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_WORKUNIT = "WORKUNIT";
        /// <summary>
        /// 医疗证号
        /// </summary>
        public const string T_MEDICARETYPE_REPORT_MEDICARENUMBER = "MEDICARENUMBER";

        /// <summary>
        /// Only BuildDataTables assigns these; col and list just hold the key column while the
        /// primary key array is built and are not read afterwards.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        /// <summary>
        /// The runtime calls this when a serialized instance is restored, and the base constructor
        /// rebuilds the tables from info. The table, col and list fields therefore remain null in
        /// such an instance, and the restored table is reached through
        /// Tables["T_MEDICARETYPE_REPORT"].
        /// </summary>
        private MedicareTypeReportData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Each new instance gets its own empty table; no rows are loaded here.
        /// </summary>
        public MedicareTypeReportData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            // This name is what Tables["T_MEDICARETYPE_REPORT"] looks up once the table is added
            // at the end.
            this.table = new DataTable("T_MEDICARETYPE_REPORT");
            // Column types bind callers: assigning a value that cannot convert to the column type,
            // such as non-numeric text to a decimal column, throws when the field is set.
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_BALANCEDATE, typeof(DateTime));
            // Every money column is decimal, so sums keep exact cents (12.10 + 0.20 = 12.30). None
            // of them has a default, so a field left unset is DBNull and must be checked before it
            // is cast to decimal.
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_BIGMEDICAREMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_CHECKSELFMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_COMMONS, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_INHOSDAYS, typeof(int));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_INMEDICAREMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_LEECHDOMSELFMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_LEECHDOMYIMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_MEDICAREMONEY, typeof(decimal));
            // The medical type is stored as a string here, while YBYPInfoData and
            // MIItemRelationYPData hold their medicare type as int, so matching rows across these
            // tables needs a conversion.
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_MEDICATETYPE, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_OUTHOSDIAGNOSE, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_OUTTOTALMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_PATIENTNAME, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_PERSONTYPE, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_PUBLICPERSONMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_REPORTID, typeof(int));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_SPECIALCHECKMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_STARTMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALCHARGEMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALCHECKMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALLEECHDOMMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALMEDICAREMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALSELFMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_TOTALSERVICEMONEY, typeof(decimal));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_WORKUNITTYPE, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_INHOSID, typeof(string));
            // This is an int flag rather than a bool. YB_HNJSMEDData has a column with the same
            // name and type, so values copy between the two tables directly.
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_WORKUNIT, typeof(string));
            this.table.Columns.Add(T_MEDICARETYPE_REPORT_MEDICARENUMBER, typeof(string));
            list = new ArrayList();
            // REPORTID alone is the key, so it becomes non-null and unique. It has no default or
            // auto-increment, so callers must supply it. Adding two rows with REPORTID 7 throws a
            // ConstraintException on the second, and Rows.Find(7) returns the first.
            col = this.table.Columns[T_MEDICARETYPE_REPORT_REPORTID];
            list.Add(col);
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // Adding the table makes it reachable through Tables and includes it when the set is
            // written out as XML or serialized.
            this.Tables.Add(this.table);
        }
    }
}
