/*
 * Defines a DataSet with one table, C_OUTHOSTEMPMEDORD, of twenty-nine typed columns and a
 * four-part primary key. The public constructor runs BuildDataTables. That method adds the
 * columns, then collects PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK, in that order, into the
 * key, and finally attaches the table. The serialization constructor leaves schema and rows to the
 * DataSet base and does not touch the private fields. Rows are addressed by the public constants,
 * which double as column names.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class OutHosTempMedOrdData : DataSet
    {
        public const string C_OUTHOSTEMPMEDORD_STARTTIME = "STARTTIME";
        public const string C_OUTHOSTEMPMEDORD_PARENTNO = "PARENTNO";
        public const string C_OUTHOSTEMPMEDORD_CHILDNO = "CHILDNO";
        public const string C_OUTHOSTEMPMEDORD_ITEMNO = "ITEMNO";
        public const string C_OUTHOSTEMPMEDORD_MEDORDTYPE = "MEDORDTYPE";
        public const string C_OUTHOSTEMPMEDORD_MEDORD = "MEDORD";
        public const string C_OUTHOSTEMPMEDORD_FREQID = "FREQID";
        public const string C_OUTHOSTEMPMEDORD_USAGEID = "USAGEID";
        public const string C_OUTHOSTEMPMEDORD_DOSE = "DOSE";
        public const string C_OUTHOSTEMPMEDORD_DOSEUNIT = "DOSEUNIT";
        public const string C_OUTHOSTEMPMEDORD_DOSECOUNT = "DOSECOUNT";
        public const string C_OUTHOSTEMPMEDORD_AMOUNT = "AMOUNT";
        public const string C_OUTHOSTEMPMEDORD_TOTALAMOUNT = "TOTALAMOUNT";
        public const string C_OUTHOSTEMPMEDORD_EXECOFFICEID = "EXECOFFICEID";
        public const string C_OUTHOSTEMPMEDORD_UNITPRICE = "UNITPRICE";
        public const string C_OUTHOSTEMPMEDORD_PAYSUM = "PAYSUM";
        public const string C_OUTHOSTEMPMEDORD_IRRRESULT = "IRRRESULT";
        public const string C_OUTHOSTEMPMEDORD_CHILDREN = "CHILDREN";
        public const string C_OUTHOSTEMPMEDORD_OCCURDATE = "OCCURDATE";
        public const string C_OUTHOSTEMPMEDORD_LSTEXECDATE = "LSTEXECDATE";
        public const string C_OUTHOSTEMPMEDORD_EXECTIMES = "EXECTIMES";
        public const string C_OUTHOSTEMPMEDORD_OUTHOSMED = "OUTHOSMED";
        public const string C_OUTHOSTEMPMEDORD_MEDORDDOCTORID = "MEDORDDOCTORID";
        public const string C_OUTHOSTEMPMEDORD_MEDORDNURSEID = "MEDORDNURSEID";
        public const string C_OUTHOSTEMPMEDORD_INHOSID = "INHOSID";
        public const string C_OUTHOSTEMPMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string C_OUTHOSTEMPMEDORD_OPERATORID = "OPERATORID";
        public const string C_OUTHOSTEMPMEDORD_DIAGNOSEID = "DIAGNOSEID";
        public const string C_OUTHOSTEMPMEDORD_PATIENTSDOCTORINFO = "PATIENTSDOCTORINFO";

        /// <summary>
        /// Scratch references for BuildDataTables: col is reassigned for each key column, and list
        /// accumulates the key columns in key order.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// BuildDataTables is not called here, so table, col and list stay null after
        /// deserialization, and the table is reachable only through Tables.
        /// </summary>
        private OutHosTempMedOrdData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OutHosTempMedOrdData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("C_OUTHOSTEMPMEDORD");
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_STARTTIME, typeof(DateTime));
            // PARENTNO and CHILDNO are int columns that also form the first two key parts, so both
            // must be set on every row.
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_PARENTNO, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_CHILDNO, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_ITEMNO, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_MEDORDTYPE, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_MEDORD, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_FREQID, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_USAGEID, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_DOSE, typeof(decimal));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_DOSEUNIT, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_DOSECOUNT, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_AMOUNT, typeof(decimal));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_TOTALAMOUNT, typeof(decimal));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_EXECOFFICEID, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_PAYSUM, typeof(decimal));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_IRRRESULT, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_CHILDREN, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_OCCURDATE, typeof(DateTime));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_LSTEXECDATE, typeof(DateTime));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_EXECTIMES, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_OUTHOSMED, typeof(int));
            // MEDORDDOCTORID and MEDORDNURSEID are int columns, unlike OPERATORID, which holds a
            // string. A value that does not convert to the declared type makes the assignment
            // throw.
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_MEDORDDOCTORID, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_MEDORDNURSEID, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_INHOSID, typeof(string));
            // CURRENTINHOSMARK is an int and the last key part, so it cannot be left null.
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_OPERATORID, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(C_OUTHOSTEMPMEDORD_PATIENTSDOCTORINFO, typeof(string));
            // The key spans four columns, so uniqueness applies to their combination. Rows (1, 2,
            // "A", 0) and (1, 2, "A", 1) can coexist, but adding (1, 2, "A", 0) twice throws a
            // constraint error.
            this.list = new ArrayList();
            this.col = this.table.Columns[C_OUTHOSTEMPMEDORD_PARENTNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_OUTHOSTEMPMEDORD_CHILDNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_OUTHOSTEMPMEDORD_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_OUTHOSTEMPMEDORD_CURRENTINHOSMARK];
            this.list.Add(this.col);
            // The array order fixes the order of values for Rows.Find(object[]). For example,
            // Find(new object[] { 1, 2, "A", 0 }) matches PARENTNO 1, CHILDNO 2, INHOSID "A" and
            // CURRENTINHOSMARK 0. Each key column becomes non-null.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            // Tables.Add fails if this DataSet already holds a table named C_OUTHOSTEMPMEDORD.
            this.Tables.Add(this.table);
        }
    }
}
