/*
 * Defines a typed DataSet with one table, T_MEDICREPORT_DETAIL, whose rows carry a detail name, an
 * inpatient ID, a stay count and a decimal amount.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable(), DesignerCategory("Code")]
    public class MedicReportDetailData : DataSet
    {
        /// <summary>
        /// 医疗费用明细名称
        /// </summary>
        public const string T_MEDICREPORT_DETAIL_DETAILNAME = "DETAILNAME";
        /// <summary>
        /// 住院病人ID
        /// </summary>
        public const string T_MEDICREPORT_DETAIL_INHOSID = "INHOSID";
        /// <summary>
        /// 住院次数
        /// </summary>
        public const string T_MEDICREPORT_DETAIL_INHOSTIMES = "INHOSTIMES";
        /// <summary>
        /// 金额
        /// </summary>
        public const string T_MEDICREPORT_DETAIL_MONEY = "MONEY";

        private DataTable table;
        private ArrayList list;
        /// <summary>
        /// Runs when the set is deserialized; it skips BuildDataTables, so the table field stays
        /// null in such an instance.
        /// </summary>
        private MedicReportDetailData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MedicReportDetailData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_MEDICREPORT_DETAIL");
            this.table.Columns.Add(T_MEDICREPORT_DETAIL_DETAILNAME, typeof(string));
            this.table.Columns.Add(T_MEDICREPORT_DETAIL_INHOSID, typeof(string));
            this.table.Columns.Add(T_MEDICREPORT_DETAIL_INHOSTIMES, typeof(int));
            this.table.Columns.Add(T_MEDICREPORT_DETAIL_MONEY, typeof(decimal));
            this.list = new ArrayList();
            // The list is empty, so the key is an empty column array and the table has no primary
            // key. Duplicate rows are accepted, every column allows null, and Rows.Find throws
            // MissingPrimaryKeyException.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }
    }
}
