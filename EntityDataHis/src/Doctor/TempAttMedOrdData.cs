/*
 * Defines an untyped DataSet that holds one table, C_TEMPATTMEDORD, whose columns and composite
 * primary key are set up in code rather than loaded from a schema. The public constructor calls
 * BuildDataTables, which adds the columns with their CLR types, collects four of them into a key
 * and only then attaches the table to the set. Callers fill and read rows through Tables, using
 * the string constants as column names. The serialization constructor instead lets the DataSet
 * base rebuild the tables from the stream.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class TempAttMedOrdData : DataSet
    {
        // Fields
        public const string _TABLE = "C_TEMPATTMEDORD";
        public const string C_TEMPATTMEDORD_PARENTNO = "PARENTNO";
        public const string C_TEMPATTMEDORD_ATTACHNO = "ATTACHNO";
        public const string C_TEMPATTMEDORD_ITEMNO = "ITEMNO";
        public const string C_TEMPATTMEDORD_MEDORDTYPE = "MEDORDTYPE";
        public const string C_TEMPATTMEDORD_AMOUNT = "AMOUNT";
        public const string C_TEMPATTMEDORD_EXECOFFICEID = "EXECOFFICEID";
        public const string C_TEMPATTMEDORD_UNITPRICE = "UNITPRICE";
        public const string C_TEMPATTMEDORD_PAYSUM = "PAYSUM";
        public const string C_TEMPATTMEDORD_OCCURDATE = "OCCURDATE";
        public const string C_TEMPATTMEDORD_LSTEXECDATE = "LSTEXECDATE";
        public const string C_TEMPATTMEDORD_EXECTIMES = "EXECTIMES";
        public const string C_TEMPATTMEDORD_MEDORDNURSEID = "MEDORDNURSEID";
        public const string C_TEMPATTMEDORD_INHOSID = "INHOSID";
        public const string C_TEMPATTMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string C_TEMPATTMEDORD_OPERATORID = "OPERATORID";
        public const string C_TEMPATTMEDORD_DIAGNOSEID = "DIAGNOSEID";
        public const string C_TEMPATTMEDORD_MEDICARETYPE = "MEDICARETYPE";
        public const string C_TEMPATTMEDORD_ISAPPLICATION = "ISAPPLICATION";
        public const string C_TEMPATTMEDORD_DOSEUNIT = "DOSEUNIT";
        public const string C_TEMPATTMEDORD_EXECOFFICENAME = "EXECOFFICENAME";
        public const string C_TEMPATTMEDORD_MEDORD = "MEDORD";
        public const string C_TEMPATTMEDORD_MEDORDNURSE = "MEDORDNURSE";
        public const string C_TEMPATTMEDORD_INVALIDMARK = "INVALIDMARK";
        public const string C_TEMPATTMEDORD_INVALIDOPERATOR = "INVALIDOPERATOR";
        public const string C_TEMPATTMEDORD_INVALIDTIME = "INVALIDTIME";
        public const string C_TEMPATTMEDORD_BATCHSERIAL = "BATCHSERIAL";
        /// <summary>
        /// Working state for BuildDataTables. col and list only carry the key columns until they
        /// are copied into an array, and table keeps a reference to the one table built.
        /// </summary>
        private DataColumn col;
        private ArrayList list;
        private DataTable table;

        // Methods
        public TempAttMedOrdData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// Used when the set is deserialized. BuildDataTables is not called here, so the tables and
        /// their keys come from the serialized data and the three private fields remain null.
        /// </summary>
        private TempAttMedOrdData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("C_TEMPATTMEDORD");
            this.table.Columns.Add("PARENTNO", typeof(int));
            this.table.Columns.Add("ATTACHNO", typeof(int));
            this.table.Columns.Add("ITEMNO", typeof(string));
            this.table.Columns.Add("MEDORDTYPE", typeof(string));
            this.table.Columns.Add("AMOUNT", typeof(decimal));
            this.table.Columns.Add("EXECOFFICEID", typeof(string));
            this.table.Columns.Add("UNITPRICE", typeof(decimal));
            this.table.Columns.Add("PAYSUM", typeof(decimal));
            this.table.Columns.Add("OCCURDATE", typeof(DateTime));
            this.table.Columns.Add("LSTEXECDATE", typeof(DateTime));
            this.table.Columns.Add("EXECTIMES", typeof(int));
            this.table.Columns.Add("MEDORDNURSEID", typeof(string));
            this.table.Columns.Add("INHOSID", typeof(string));
            this.table.Columns.Add("CURRENTINHOSMARK", typeof(int));
            this.table.Columns.Add("OPERATORID", typeof(string));
            this.table.Columns.Add("DIAGNOSEID", typeof(string));
            this.table.Columns.Add("MEDICARETYPE", typeof(string));
            this.table.Columns.Add("ISAPPLICATION", typeof(int));
            this.table.Columns.Add("MEDORD", typeof(string));
            this.table.Columns.Add("EXECOFFICENAME", typeof(string));
            this.table.Columns.Add("DOSEUNIT", typeof(string));
            this.table.Columns.Add("MEDORDNURSE", typeof(string));
            this.table.Columns.Add("INVALIDMARK", typeof(int));
            this.table.Columns.Add("INVALIDOPERATOR", typeof(string));
            this.table.Columns.Add("INVALIDTIME", typeof(DateTime));
            this.table.Columns.Add("OFFICETYPE", typeof(string));
            this.table.Columns.Add("BATCHSERIAL", typeof(string));
            this.list = new ArrayList();
            // Key order is PARENTNO, ATTACHNO, INHOSID, CURRENTINHOSMARK. The columns are looked
            // up only after all have been added, because Columns[name] returns null for a name not
            // yet present.
            this.col = this.table.Columns["PARENTNO"];
            this.list.Add(this.col);
            this.col = this.table.Columns["ATTACHNO"];
            this.list.Add(this.col);
            this.col = this.table.Columns["INHOSID"];
            this.list.Add(this.col);
            this.col = this.table.Columns["CURRENTINHOSMARK"];
            this.list.Add(this.col);
            // Assigning the key makes these four columns reject nulls and requires their
            // combination to be unique. Two rows with PARENTNO 5, ATTACHNO 1, the same INHOSID and
            // CURRENTINHOSMARK 1 collide, while changing CURRENTINHOSMARK to 0 gives a distinct
            // row.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
            base.Tables.Add(this.table);
        }
    }
}
