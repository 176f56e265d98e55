/*
 * Builds a DataSet with one table, VEINDROPPINGBILL, of twenty-two columns named by the constants,
 * all typed as string. The public constructor calls BuildDataTables, which adds the columns and
 * then the table, setting no primary key. Without a key, duplicate rows are accepted and lookups
 * cannot use Rows.Find. The serialization constructor does no building of its own.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [Serializable()]
    [DesignerCategory("Code")]
    public class VeinDroppingBillData : DataSet
    {
        /// <summary>
        /// ORDERID is declared first but added last, so it sits at column index 21 while INHOSID is
        /// index 0.
        /// </summary>
        public const string VEINDROPPINGBILL_ORDERID = "ORDERID";

        public const string VEINDROPPINGBILL_INHOSID = "INHOSID";

        public const string VEINDROPPINGBILL_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string VEINDROPPINGBILL_PARENTNO = "PARENTNO";

        public const string VEINDROPPINGBILL_CHILDNO = "CHILDNO";

        public const string VEINDROPPINGBILL_DOSE = "DOSE";

        public const string VEINDROPPINGBILL_DOSEUNIT = "DOSEUNIT";

        public const string VEINDROPPINGBILL_MEDORD = "MEDORD";

        public const string VEINDROPPINGBILL_DIAGNOSEID = "DIAGNOSEID";

        public const string VEINDROPPINGBILL_EXECTYPE = "EXECTYPE";

        public const string VEINDROPPINGBILL_EXECDATE = "EXECDATE";

        public const string VEINDROPPINGBILL_MEDUSAGE = "MEDUSAGE";

        public const string VEINDROPPINGBILL_PERFORMFREQ = "PERFORMFREQ";

        public const string VEINDROPPINGBILL_TIMES = "TIMES";

        public const string VEINDROPPINGBILL_ITEMNO = "ITEMNO";

        public const string VEINDROPPINGBILL_MEDORDTYPE = "MEDORDTYPE";

        public const string VEINDROPPINGBILL_TOTALAMOUNT = "TOTALAMOUNT";

        public const string VEINDROPPINGBILL_EXECOFFICE = "EXECOFFICE";

        public const string VEINDROPPINGBILL_PATIENTNAME = "PATIENTNAME";

        public const string VEINDROPPINGBILL_SEX = "SEX";

        public const string VEINDROPPINGBILL_OFFICE = "OFFICE";

        public const string VEINDROPPINGBILL_INHOSOFFICE = "INHOSOFFICE";

        /// <summary>
        /// The only field; with no key to assemble, this class keeps no column or list helpers.
        /// </summary>
        private DataTable table;

        /// <summary>
        /// Runs when a serialized instance is restored; it leaves table unset because
        /// BuildDataTables is not called here.
        /// </summary>
        private VeinDroppingBillData(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        public VeinDroppingBillData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("VEINDROPPINGBILL");

            // Every column is a string, including EXECDATE, TOTALAMOUNT and TIMES, so values keep
            // the caller's text and sorting or comparing them is by text: "10" orders before "9".
            this.table.Columns.Add(VEINDROPPINGBILL_INHOSID, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_CURRENTINHOSMARK, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_PARENTNO, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_CHILDNO, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_DOSE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_DOSEUNIT, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_MEDORD, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_EXECTYPE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_EXECDATE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_MEDUSAGE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_PERFORMFREQ, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_TIMES, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_ITEMNO, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_MEDORDTYPE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_TOTALAMOUNT, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_EXECOFFICE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_PATIENTNAME, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_SEX, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_OFFICE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_INHOSOFFICE, typeof(string));
            this.table.Columns.Add(VEINDROPPINGBILL_ORDERID, typeof(string));

            // With no PrimaryKey, identical rows are all kept, and Rows.Find on this table throws
            // a MissingPrimaryKeyException, so lookups must filter with Select or a DataView.
            this.Tables.Add(this.table);
        }
    }
}
