/*
 * Builds, in code, a typed DataSet holding one table, C_LONGTERMMEDORD, whose 65 columns are named
 * by the string constants below. A nested Entity class re-exposes 18 of those names. The public
 * constructor calls BuildDataTables, which adds every column with a fixed CLR type, sets a
 * four-column composite primary key, and only then attaches the table to the DataSet. The
 * deserializing constructor relies on the base DataSet to restore the schema and rows, so the
 * private table, col and list fields are set only on the public-constructor path.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Typed DataSet for long-term medication orders in table C_LONGTERMMEDORD, sharing the
    /// composite key layout of the temporary-order table.
    /// </summary>
    [Serializable, DesignerCategory("Code")]
    public class LongTermMedOrdData : DataSet
    {
        /// <summary>
        /// Each constant is the exact name passed to Columns.Add in BuildDataTables, so changing a
        /// value renames the column. Code that reads a row by the old literal name then gets an
        /// ArgumentException from the DataRow indexer.
        /// </summary>
        public const string C_LONGTERMMEDORD_STARTTIME = "STARTTIME";
        /// <summary>
        /// PARENTNO and CHILDNO are the first two parts of the primary key. Both are added as int
        /// columns.
        /// </summary>
        public const string C_LONGTERMMEDORD_PARENTNO = "PARENTNO";
        public const string C_LONGTERMMEDORD_CHILDNO = "CHILDNO";
        public const string C_LONGTERMMEDORD_ITEMNO = "ITEMNO";
        public const string C_LONGTERMMEDORD_MEDORDTYPE = "MEDORDTYPE";
        public const string C_LONGTERMMEDORD_MEDORD = "MEDORD";
        public const string C_LONGTERMMEDORD_FREQID = "FREQID";
        public const string C_LONGTERMMEDORD_USAGEID = "USAGEID";
        public const string C_LONGTERMMEDORD_DOSE = "DOSE";
        public const string C_LONGTERMMEDORD_DOSEUNIT = "DOSEUNIT";
        public const string C_LONGTERMMEDORD_DOSECOUNT = "DOSECOUNT";
        public const string C_LONGTERMMEDORD_AMOUNT = "AMOUNT";
        public const string C_LONGTERMMEDORD_TOTALAMOUNT = "TOTALAMOUNT";
        public const string C_LONGTERMMEDORD_EXECOFFICEID = "EXECOFFICEID";
        public const string C_LONGTERMMEDORD_UNITPRICE = "UNITPRICE";
        public const string C_LONGTERMMEDORD_PAYSUM = "PAYSUM";
        public const string C_LONGTERMMEDORD_IRRRESULT = "IRRRESULT";
        public const string C_LONGTERMMEDORD_CHILDREN = "CHILDREN";
        /// <summary>
        /// OCCURDATE, STOPDATE and LSTEXECDATE become DateTime columns, while STOPDOCDATE further
        /// down is a separate DateTime column of its own.
        /// </summary>
        public const string C_LONGTERMMEDORD_OCCURDATE = "OCCURDATE";
        public const string C_LONGTERMMEDORD_STOPDATE = "STOPDATE";
        public const string C_LONGTERMMEDORD_LSTEXECDATE = "LSTEXECDATE";
        public const string C_LONGTERMMEDORD_EXECTIMES = "EXECTIMES";
        public const string C_LONGTERMMEDORD_OUTHOSMED = "OUTHOSMED";
        public const string C_LONGTERMMEDORD_MEDORDDOCTORID = "MEDORDDOCTORID";
        public const string C_LONGTERMMEDORD_MEDORDNURSEID = "MEDORDNURSEID";
        public const string C_LONGTERMMEDORD_STOPDOCTORID = "STOPDOCTORID";
        public const string C_LONGTERMMEDORD_STOPNURSEID = "STOPNURSEID";
        public const string C_LONGTERMMEDORD_INHOSID = "INHOSID";
        public const string C_LONGTERMMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string C_LONGTERMMEDORD_OPERATORID = "OPERATORID";
        public const string C_LONGTERMMEDORD_DIAGNOSEID = "DIAGNOSEID";
        public const string C_LONGTERMMEDORD_MEDICARETYPE = "MEDICARETYPE";
        public const string C_LONGTERMMEDORD_PERFORMFREQ = "PERFORMFREQ";
        public const string C_LONGTERMMEDORD_TIMES = "TIMES";
        public const string C_LONGTERMMEDORD_MEDUSAGE = "MEDUSAGE";
        public const string C_LONGTERMMEDORD_TYPE = "TYPE";
        public const string C_LONGTERMMEDORD_EXECOFFICENAME = "EXECOFFICENAME";
        public const string C_LONGTERMMEDORD_WARN = "WARN";
        public const string C_LONGTERMMEDORD_MEDORDDOCTOR = "MEDORDDOCTOR";
        public const string C_LONGTERMMEDORD_MEDORDNURSE = "MEDORDNURSE";
        public const string C_LONGTERMMEDORD_STOPDOCTOR = "STOPDOCTOR";
        public const string C_LONGTERMMEDORD_STOPNURSE = "STOPNURSE";
        public const string C_LONGTERMMEDORD_OPERATOR = "OPERATOR";
        public const string C_LONGTERMMEDORD_UNIT = "UNIT";
        public const string C_LONGTERMMEDORD_NOTE = "NOTE";
        public const string C_LONGTERMMEDORD_STORAGE = "STORAGE";
        public const string C_LONGTERMMEDORD_ISSENDLEECHDOM = "ISSENDLEECHDOM";
        public const string C_LONGTERMMEDORD_INVALIDMARK = "INVALIDMARK";
        public const string C_LONGTERMMEDORD_INVALIDOPERATOR = "INVALIDOPERATOR";
        public const string C_LONGTERMMEDORD_INVALIDTIME = "INVALIDTIME";
        public const string C_LONGTERMMEDORD_SPEC = "SPEC";
        public const string C_LONGTERMMEDORD_DAYAMOUNT = "DAYAMOUNT";
        public const string C_LONGTERMMEDORD_STOPDOCDATE = "STOPDOCDATE";
        public const string C_LONGTERMMEDORD_AFFIRMANT = "AFFIRMANT";
        public const string C_LONGTERMMEDORD_ISAFFIRM = "ISAFFIRM";
        public const string C_LONGTERMMEDORD_AFFIRMTIME = "AFFIRMTIME";
        public const string C_LONGTERMMEDORD_FIRSTEXECNURSEID = "FIRSTEXECNURSEID";
        public const string C_LONGTERMMEDORD_FIRSTEXECDATE = "FIRSTEXECDATE";
        public const string C_LONGTERMMEDORD_NARID = "NARID";
        /// <summary>
        /// These two constants carry a TEMPMEDORD prefix yet are columns of this long-term table;
        /// callers must use them as named.
        /// </summary>
        public const string C_TEMPMEDORD_TRUEEXECDATE = "TRUEEXECDATE";
        /// <summary>
        /// TRUEEXECDATE is added as a DateTime column and TRUEEXECOPERATORID as a string column.
        /// Both are added near the end of the table, after NARID.
        /// </summary>
        public const string C_TEMPMEDORD_TRUEEXECOPERATORID = "TRUEEXECOPERATORID";
        /// <summary>
        /// These four constants name the last four columns added. All four are strings.
        /// </summary>
        public const string C_LONGTERMMEDORD_PATIENTSDOCTORINFO = "PATIENTSDOCTORINFO";
        public const string C_LONGTERMMEDORD_AUSECHOICE = "AUSECHOICE";
        public const string C_LONGTERMMEDORD_AUSESPECIALDRUGR = "AUSESPECIALDRUGR";
        public const string C_LONGTERMMEDORD_ANTIBACTERIALLEVEL = "ANTIBACTERIALLEVEL";

        /// <summary>
        /// Column names of the C_LONGTERMMEDORD table, as Rules address them (LongTermMedOrdData.Entity.COLUMN).
        /// </summary>
        public class Entity
        {
            /// <summary>
            /// Entity holds 18 of the outer constants, including all four key columns, under short
            /// names. Each is a const copy, so Entity.PARENTNO and C_LONGTERMMEDORD_PARENTNO are
            /// the same string. Because C# consts are compiled into the calling assembly, changing
            /// a value here needs callers to be rebuilt before they see it.
            /// </summary>
            public const string CHILDNO = C_LONGTERMMEDORD_CHILDNO;
            public const string CURRENTINHOSMARK = C_LONGTERMMEDORD_CURRENTINHOSMARK;
            public const string FREQID = C_LONGTERMMEDORD_FREQID;
            public const string INHOSID = C_LONGTERMMEDORD_INHOSID;
            public const string INVALIDMARK = C_LONGTERMMEDORD_INVALIDMARK;
            public const string ISSENDLEECHDOM = C_LONGTERMMEDORD_ISSENDLEECHDOM;
            public const string ITEMNO = C_LONGTERMMEDORD_ITEMNO;
            public const string MEDORD = C_LONGTERMMEDORD_MEDORD;
            public const string MEDORDDOCTORID = C_LONGTERMMEDORD_MEDORDDOCTORID;
            public const string MEDORDTYPE = C_LONGTERMMEDORD_MEDORDTYPE;
            public const string OCCURDATE = C_LONGTERMMEDORD_OCCURDATE;
            public const string PARENTNO = C_LONGTERMMEDORD_PARENTNO;
            public const string STOPDATE = C_LONGTERMMEDORD_STOPDATE;
            public const string STOPDOCDATE = C_LONGTERMMEDORD_STOPDOCDATE;
            public const string STOPDOCTORID = C_LONGTERMMEDORD_STOPDOCTORID;
            public const string STOPNURSEID = C_LONGTERMMEDORD_STOPNURSEID;
            public const string TIMES = C_LONGTERMMEDORD_TIMES;
            public const string USAGEID = C_LONGTERMMEDORD_USAGEID;
        }

        /// <summary>
        /// table, col and list are working fields written only by BuildDataTables. After
        /// construction, table refers to the same DataTable held in Tables. After deserialization
        /// all three stay null, so nothing should read them on that path.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// col is overwritten for each key column, so once the build finishes it holds only the
        /// last one, CURRENTINHOSMARK.
        /// </summary>
        private DataColumn col;
        /// <summary>
        /// list is an untyped ArrayList. ToArray(typeof(DataColumn)) turns it into the DataColumn[]
        /// that the PrimaryKey setter takes, and it still holds the four key columns afterwards.
        /// </summary>
        private ArrayList list;

        /// <summary>
        /// Deserialization constructor; the base restores the schema and rows from the stream, so
        /// BuildDataTables is skipped to avoid adding the table twice.
        /// </summary>
        private LongTermMedOrdData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Each new instance starts with one empty table of 65 columns and its key already in
        /// place, ready for an adapter or for rows added by callers.
        /// </summary>
        public LongTermMedOrdData()
        {
            // This must run before any access to Tables, because nothing else creates the table.
            this.BuildDataTables();
        }

        /// <summary>
        /// The column order here differs from the constant order from ISAFFIRM onward (ISAFFIRM,
        /// AFFIRMTIME, AFFIRMANT, STOPDOCDATE, FIRSTEXECDATE, FIRSTEXECNURSEID), so column indexes
        /// do not follow the declarations.
        /// </summary>
        private void BuildDataTables()
        {
            // The table name is a literal here and no constant in this class holds it, so callers
            // that look it up by name must use the same spelling.
            this.table = new DataTable("C_LONGTERMMEDORD");
            // Column indexes follow the order of these Add calls, so STARTTIME is index 0 and the
            // last column, ANTIBACTERIALLEVEL, is index 64.
            this.table.Columns.Add(C_LONGTERMMEDORD_STARTTIME, typeof(DateTime));
            // Because both are int, a key lookup looks like Rows.Find(new object[] { 3, 1,
            // inHosId, 1m }), with PARENTNO 3 and CHILDNO 1.
            this.table.Columns.Add(C_LONGTERMMEDORD_PARENTNO, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_CHILDNO, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_ITEMNO, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORDTYPE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORD, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_FREQID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_USAGEID, typeof(string));
            // DOSE, AMOUNT, TOTALAMOUNT, UNITPRICE and PAYSUM are decimal, so their sums keep
            // exact digits: 0.1m plus 0.2m is exactly 0.3m, which double arithmetic would not
            // give.
            this.table.Columns.Add(C_LONGTERMMEDORD_DOSE, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_DOSEUNIT, typeof(string));
            // DOSECOUNT is an int count, while DOSE just above it is decimal.
            this.table.Columns.Add(C_LONGTERMMEDORD_DOSECOUNT, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_AMOUNT, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_TOTALAMOUNT, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_EXECOFFICEID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_PAYSUM, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_IRRRESULT, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_CHILDREN, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_OCCURDATE, typeof(DateTime));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPDATE, typeof(DateTime));
            this.table.Columns.Add(C_LONGTERMMEDORD_LSTEXECDATE, typeof(DateTime));
            // EXECTIMES and OUTHOSMED are int columns. TIMES, added later, is int as well, but
            // PERFORMFREQ beside it is a string.
            this.table.Columns.Add(C_LONGTERMMEDORD_EXECTIMES, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_OUTHOSMED, typeof(int));
            // Doctor, nurse and stop ids are strings in this table, unlike the int columns of the
            // same names in the temporary-order table.
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORDDOCTORID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORDNURSEID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPDOCTORID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPNURSEID, typeof(string));
            // INHOSID is a string key part, so it compares as text: "01" and "1" make two
            // different keys and do not collide.
            this.table.Columns.Add(C_LONGTERMMEDORD_INHOSID, typeof(string));
            // CURRENTINHOSMARK is decimal here and is part of the key, so values compared or
            // copied from an int source must be converted, e.g. 1 to 1m.
            this.table.Columns.Add(C_LONGTERMMEDORD_CURRENTINHOSMARK, typeof(decimal));
            // OPERATORID, DIAGNOSEID and MEDICARETYPE are free strings, and no constraint links
            // them to any other table.
            this.table.Columns.Add(C_LONGTERMMEDORD_OPERATORID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDICARETYPE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_PERFORMFREQ, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_TIMES, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDUSAGE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_TYPE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_EXECOFFICENAME, typeof(string));
            // WARN, ISSENDLEECHDOM, INVALIDMARK and ISAFFIRM are int flags rather than bool, so
            // callers compare them against numbers.
            this.table.Columns.Add(C_LONGTERMMEDORD_WARN, typeof(int));
            // MEDORDDOCTOR, MEDORDNURSE, STOPDOCTOR, STOPNURSE and OPERATOR are name columns kept
            // beside the matching id columns. Nothing in the schema ties a name to its id, so each
            // pair must be written together.
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORDDOCTOR, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_MEDORDNURSE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPDOCTOR, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPNURSE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_OPERATOR, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_UNIT, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_NOTE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STORAGE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_ISSENDLEECHDOM, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_INVALIDMARK, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_INVALIDOPERATOR, typeof(string));
            // DateTime columns accept DBNull when no time is recorded; reading them with a direct
            // cast throws on such rows.
            this.table.Columns.Add(C_LONGTERMMEDORD_INVALIDTIME, typeof(DateTime));
            // SPEC and DAYAMOUNT are decimal so fractional quantities keep exact values.
            this.table.Columns.Add(C_LONGTERMMEDORD_SPEC, typeof(decimal));
            this.table.Columns.Add(C_LONGTERMMEDORD_DAYAMOUNT, typeof(decimal));
            // ISAFFIRM, AFFIRMTIME and AFFIRMANT hold the confirmation state of an order, as an
            // int flag, a DateTime and a string in that order.
            this.table.Columns.Add(C_LONGTERMMEDORD_ISAFFIRM, typeof(int));
            this.table.Columns.Add(C_LONGTERMMEDORD_AFFIRMTIME, typeof(DateTime));
            this.table.Columns.Add(C_LONGTERMMEDORD_AFFIRMANT, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_STOPDOCDATE, typeof(DateTime));
            this.table.Columns.Add(C_LONGTERMMEDORD_FIRSTEXECDATE, typeof(DateTime));
            this.table.Columns.Add(C_LONGTERMMEDORD_FIRSTEXECNURSEID, typeof(string));
            // NARID is a string column added after FIRSTEXECNURSEID.
            this.table.Columns.Add(C_LONGTERMMEDORD_NARID, typeof(string));
            // TRUEEXECDATE lands at index 59 and TRUEEXECOPERATORID at index 60, which is not
            // where their place among the constants would suggest.
            this.table.Columns.Add(C_TEMPMEDORD_TRUEEXECDATE, typeof(DateTime));
            this.table.Columns.Add(C_TEMPMEDORD_TRUEEXECOPERATORID, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_PATIENTSDOCTORINFO, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_AUSECHOICE, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_AUSESPECIALDRUGR, typeof(string));
            this.table.Columns.Add(C_LONGTERMMEDORD_ANTIBACTERIALLEVEL, typeof(string));

            // The key is built from PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK in this order,
            // which is the order Rows.Find expects its key values in.
            this.list = new ArrayList();
            // Each key column is fetched by the same constant that was used to add it. A
            // misspelled name here would give a null column rather than a valid key part.
            this.col = this.table.Columns[C_LONGTERMMEDORD_PARENTNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LONGTERMMEDORD_CHILDNO];
            this.list.Add(this.col);
            // INHOSID joins the key third, after the two int parts, so the key mixes int, string
            // and decimal types.
            this.col = this.table.Columns[C_LONGTERMMEDORD_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LONGTERMMEDORD_CURRENTINHOSMARK];
            this.list.Add(this.col);
            // Assigning the key sets AllowDBNull false and Unique on the combination; a row
            // missing any of the four values or repeating a combination is rejected.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            // The table is added only after its key is set, so its constraints are in force before
            // any rows can arrive through the DataSet. It is the only table here, at Tables[0].
            this.Tables.Add(this.table);
        }
    }
}
