/*
 * Builds a DataSet holding one table, H_INHOSLEECHDOM_RECORD_HANG, of twenty-seven typed columns
 * named by the constants and keyed on HANGID plus HANGITEMID. The public constructor calls
 * BuildDataTables, which adds every column, gathers the two key columns into an ArrayList in that
 * order, assigns them as the PrimaryKey and then adds the table to the set. The private
 * serialization constructor leaves content to the base DataSet and does not set the private
 * fields. Column ordinals follow the Add order, which here matches the constant order.
 */
namespace EntityData.His.Inpatient
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [Serializable()]
    [DesignerCategory("Code")]
    public class InHosLeechdomRecordHangData : DataSet
    {
        public const string H_INHOSLEECHDOM_RECORD_HANG_BILLOFDOCTORID = "BILLOFDOCTORID";

        /// <summary>
        /// STOREROOM and STOREROOMID further down are two distinct string columns; setting one does
        /// not fill the other.
        /// </summary>
        public const string H_INHOSLEECHDOM_RECORD_HANG_STOREROOM = "STOREROOM";

        public const string H_INHOSLEECHDOM_RECORD_HANG_OCCUROFFICEID = "OCCUROFFICEID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_HANGID = "HANGID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_INHOSID = "INHOSID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_HANGITEMID = "HANGITEMID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string H_INHOSLEECHDOM_RECORD_HANG_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMNO = "LEECHDOMNO";

        public const string H_INHOSLEECHDOM_RECORD_HANG_ECIPENUM = "ECIPENUM";

        public const string H_INHOSLEECHDOM_RECORD_HANG_UNITPRICE = "UNITPRICE";

        public const string H_INHOSLEECHDOM_RECORD_HANG_AMOUNT = "AMOUNT";

        public const string H_INHOSLEECHDOM_RECORD_HANG_MONEY = "MONEY";

        public const string H_INHOSLEECHDOM_RECORD_HANG_DOSAGE = "DOSAGE";

        public const string H_INHOSLEECHDOM_RECORD_HANG_BILLOFOFFICEID = "BILLOFOFFICEID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_OPERATEDATE = "OPERATEDATE";

        public const string H_INHOSLEECHDOM_RECORD_HANG_OPERATORID = "OPERATORID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMSTATE = "LEECHDOMSTATE";

        public const string H_INHOSLEECHDOM_RECORD_HANG_HANGTIME = "HANGTIME";

        public const string H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMNAME = "LEECHDOMNAME";

        public const string H_INHOSLEECHDOM_RECORD_HANG_SPECS = "SPECS";

        public const string H_INHOSLEECHDOM_RECORD_HANG_UNIT = "UNIT";

        public const string H_INHOSLEECHDOM_RECORD_HANG_STOREROOMID = "STOREROOMID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_SUMMARY = "SUMMARY";

        public const string H_INHOSLEECHDOM_RECORD_HANG_ORDERID = "ORDERID";

        public const string H_INHOSLEECHDOM_RECORD_HANG_LEAVEHOSLEECHDOM = "LEAVEHOSLEECHDOM";

        public const string H_INHOSLEECHDOM_RECORD_HANG_SENDLEECHDOMMARK = "SENDLEECHDOMMARK";

        /// <summary>
        /// Set only by BuildDataTables; col ends up holding HANGITEMID, the last key column looked
        /// up.
        /// </summary>
        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        private InHosLeechdomRecordHangData(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        public InHosLeechdomRecordHangData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("H_INHOSLEECHDOM_RECORD_HANG");

            // HANGID lands at index 3 and HANGITEMID at index 5, with INHOSID between them, so the
            // key columns are not adjacent by ordinal.
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_BILLOFDOCTORID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_STOREROOM, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_OCCUROFFICEID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_HANGID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_INHOSID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_HANGITEMID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMNO, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_ECIPENUM, typeof(string));
            // UNITPRICE and MONEY are decimal while AMOUNT and DOSAGE are int; MONEY has no
            // expression and is stored as given, not derived from UNITPRICE times AMOUNT.
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_AMOUNT, typeof(int));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_MONEY, typeof(decimal));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_DOSAGE, typeof(int));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_BILLOFOFFICEID, typeof(string));
            // OPERATEDATE and HANGTIME hold DateTime values; an assigned value that cannot be
            // converted to DateTime throws when set.
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_OPERATEDATE, typeof(System.DateTime));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_OPERATORID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMSTATE, typeof(int));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_HANGTIME, typeof(System.DateTime));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_LEECHDOMNAME, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_SPECS, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_UNIT, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_STOREROOMID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_SUMMARY, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_ORDERID, typeof(string));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_LEAVEHOSLEECHDOM, typeof(int));
            this.table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANG_SENDLEECHDOMMARK, typeof(int));

            // The list order is the key order, so Rows.Find takes {hangId, hangItemId}: HANGID "A"
            // with HANGITEMID "1" and "2" are two distinct rows, while a second ("A", "1") row
            // throws a ConstraintException.
            this.list = new ArrayList();

            this.col = this.table.Columns[H_INHOSLEECHDOM_RECORD_HANG_HANGID];
            this.list.Add(this.col);
            this.col = this.table.Columns[H_INHOSLEECHDOM_RECORD_HANG_HANGITEMID];
            this.list.Add(this.col);
            // Assigning PrimaryKey also marks HANGID and HANGITEMID as non-nullable, so a row
            // added without either value is refused.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            // Adding the table last means the set only ever holds it with its key already set.
            this.Tables.Add(this.table);
        }
    }
}
