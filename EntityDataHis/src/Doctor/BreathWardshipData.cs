/*
 * Defines a DataSet with one table, R_BREATHWARDSHIP, whose eighteen columns mix decimal, int,
 * DateTime and string types and whose primary key is REACORDID. The public constructor calls
 * BuildDataTables to create the columns, set the key and attach the table. The private
 * serialization constructor hands restoration to the DataSet base and leaves the private fields
 * unset. Callers address row values through the public constants, which serve as the column names.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class BreathWardshipData : DataSet
    {
        public const string R_BREATHWARDSHIP_BALLONET = "BALLONET";
        public const string R_BREATHWARDSHIP_BE = "BE";
        public const string R_BREATHWARDSHIP_BREATH = "BREATH";
        public const string R_BREATHWARDSHIP_BREATHMODE = "BREATHMODE";
        public const string R_BREATHWARDSHIP_FREQUEWCY = "FREQUEWCY";
        public const string R_BREATHWARDSHIP_GASRESSTANCE = "GASRESSTANCE";
        public const string R_BREATHWARDSHIP_HUMIDITY = "HUMIDITY";
        public const string R_BREATHWARDSHIP_ILLNESSOBSEVRE = "ILLNESSOBSEVRE";
        public const string R_BREATHWARDSHIP_INHOSID = "INHOSID";
        public const string R_BREATHWARDSHIP_NURSEEFFECT = "NURSEEFFECT";
        public const string R_BREATHWARDSHIP_NURSENAME = "NURSENAME";
        public const string R_BREATHWARDSHIP_OXYGEN = "OXYGEN";
        public const string R_BREATHWARDSHIP_PCO = "PCO";
        public const string R_BREATHWARDSHIP_PH = "PH";
        public const string R_BREATHWARDSHIP_PO = "PO";
        public const string R_BREATHWARDSHIP_REACORDID = "REACORDID";
        public const string R_BREATHWARDSHIP_RECORDDATE = "RECORDDATE";
        public const string R_BREATHWARDSHIP_SPILEDEEPTH = "SPILEDEEPTH";

        /// <summary>
        /// Working references used while building the schema, assigned only by BuildDataTables.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        private BreathWardshipData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public BreathWardshipData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("R_BREATHWARDSHIP");
            // Typed columns convert assigned values: a decimal column accepts 36.5 or the string
            // "36.5", but a value that cannot convert, such as "abc", makes the row assignment
            // throw. Non-key columns allow DBNull.
            this.table.Columns.Add(R_BREATHWARDSHIP_BALLONET, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_BE, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_BREATH, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_BREATHMODE, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_FREQUEWCY, typeof(int));
            this.table.Columns.Add(R_BREATHWARDSHIP_GASRESSTANCE, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_HUMIDITY, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_ILLNESSOBSEVRE, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_INHOSID, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_NURSEEFFECT, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_NURSENAME, typeof(string));
            this.table.Columns.Add(R_BREATHWARDSHIP_OXYGEN, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_PCO, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_PH, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_PO, typeof(decimal));
            this.table.Columns.Add(R_BREATHWARDSHIP_REACORDID, typeof(string));
            // RECORDDATE holds a DateTime, so comparisons and sorting on it follow date order
            // rather than text order.
            this.table.Columns.Add(R_BREATHWARDSHIP_RECORDDATE, typeof(DateTime));
            this.table.Columns.Add(R_BREATHWARDSHIP_SPILEDEEPTH, typeof(decimal));

            this.list = new ArrayList();
            // The key is REACORDID, a string column. Setting it makes that column unique and
            // non-null, so each row needs a distinct record id, and Rows.Find takes one string
            // value.
            this.col = this.table.Columns[R_BREATHWARDSHIP_REACORDID];
            this.list.Add(this.col);
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }
    }
}
