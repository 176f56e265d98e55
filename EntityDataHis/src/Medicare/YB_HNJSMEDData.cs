/*
 * Defines a typed DataSet with one table, YB_HNJSMED, whose six columns hold an inpatient ID, a
 * current-stay flag, a disease number, a fee type, a medical type and a detail bill number. Its
 * constants have no table prefix, and each equals its column name.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable(), DesignerCategory("Code")]
    public class YB_HNJSMEDData : DataSet
    {
        /// <summary>
        /// 住院号
        /// </summary>
        public const string INHOSID = "INHOSID";
        /// <summary>
        /// 当前住院标志
        /// </summary>
        public const string CURRENTINHOSMARK = "CURRENTINHOSMARK";
        /// <summary>
        /// 病种编号
        /// </summary>
        public const string LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        /// 费别
        /// </summary>
        public const string FEETYPEID = "FEETYPEID";
        /// <summary>
        /// 医疗类别
        /// </summary>
        public const string MEDICARETYPEID = "MEDICARETYPEID";
        /// <summary>
        /// 详单号
        /// </summary>
        public const string DETAILACCOUNTID = "DETAILACCOUNTID";

        private DataTable table;

        /// <summary>
        /// On deserialization the tables come back through the base constructor, and the table
        /// field is left null.
        /// </summary>
        private YB_HNJSMEDData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public YB_HNJSMEDData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("YB_HNJSMED");
            this.table.Columns.Add(INHOSID, typeof(string));
            this.table.Columns.Add(CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(LEECHDOMNO, typeof(string));
            this.table.Columns.Add(FEETYPEID, typeof(string));
            this.table.Columns.Add(MEDICARETYPEID, typeof(string));
            this.table.Columns.Add(DETAILACCOUNTID, typeof(string));
            // No primary key is set, so rows may repeat, every column accepts null, and Rows.Find
            // throws MissingPrimaryKeyException.
            this.Tables.Add(this.table);
        }
    }
}
