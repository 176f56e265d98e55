/*
 * Builds a DataSet with a single table, C_LTMEDORDEXEC, of sixty typed columns named by the
 * constants and keyed on six of them together. The public constructor calls BuildDataTables, which
 * adds the columns, collects the key columns into an ArrayList, converts that list to a DataColumn
 * array for PrimaryKey, and finally adds the table to the set. The key columns are gathered in a
 * different order from the column order, and the gathered order is the one Rows.Find expects its
 * values in. The serialization constructor builds nothing itself and relies on the base DataSet to
 * restore content.
 */
namespace EntityData.His.Doctor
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
    public class LTMedOrdExecData : DataSet
    {
        /// <summary>
        /// Each value is the exact name under which BuildDataTables registers a column; the type
        /// each column gets is fixed there, not here.
        /// </summary>
        public const string C_LTMEDORDEXEC_PARENTNO = "PARENTNO";

        public const string C_LTMEDORDEXEC_CHILDNO = "CHILDNO";

        public const string C_LTMEDORDEXEC_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string C_LTMEDORDEXEC_EXECTYPE = "EXECTYPE";

        public const string C_LTMEDORDEXEC_EXECDATE = "EXECDATE";

        public const string C_LTMEDORDEXEC_EXECTIMES = "EXECTIMES";

        public const string C_LTMEDORDEXEC_INHOSID = "INHOSID";

        public const string C_LTMEDORDEXEC_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string C_LTMEDORDEXEC_OPERATORID = "OPERATORID";

        public const string C_LTMEDORDEXEC_DIAGNOSEID = "DIAGNOSEID";

        public const string C_LTMEDORDEXEC_AUDITINGMARK = "AUDITINGMARK";

        public const string C_LTMEDORDEXEC_AUDITINGOPERATORID = "AUDITINGOPERATORID";

        public const string C_LTMEDORDEXEC_AUDITINGDATE = "AUDITINGDATE";

        public const string C_LTMEDORDEXEC_REVIEWOPERATORID = "REVIEWOPERATORID";

        public const string C_LTMEDORDEXEC_REVIEWDATE = "REVIEWDATE";

        public const string C_LTMEDORDEXEC_AUDITINGPASS = "AUDITINGPASS";

        public const string C_LTMEDORDEXEC_AUDITINGFAIL = "AUDITINGFAIL";

        public const string C_LTMEDORDEXEC_OFFICEBEDID = "OFFICEBEDID";

        public const string C_LTMEDORDEXEC_PATIENTNAME = "PATIENTNAME";

        public const string C_LTMEDORDEXEC_SEX = "SEX";

        public const string C_LTMEDORDEXEC_AGE = "AGE";

        public const string C_LTMEDORDEXEC_AGEUNIT = "AGEUNIT";

        public const string C_LTMEDORDEXEC_TRADENAME = "TRADENAME";

        public const string C_LTMEDORDEXEC_PATIENTINFO = "PATIENTINFO";

        public const string C_LTMEDORDEXEC_INHOSOFFICE = "INHOSOFFICE";

        public const string C_LTMEDORDEXEC_MEDORDDOCTOR = "MEDORDDOCTOR";

        public const string C_LTMEDORDEXEC_MEDORDNURSE = "MEDORDNURSE";

        public const string C_LTMEDORDEXEC_SPECS = "SPECS";

        public const string C_LTMEDORDEXEC_UNIT = "UNIT";

        public const string C_LTMEDORDEXEC_DOSE = "DOSE";

        public const string C_LTMEDORDEXEC_TIMES = "TIMES";

        public const string C_LTMEDORDEXEC_SPEC = "SPEC";

        public const string C_LTMEDORDEXEC_LEVEL = "LEVEL";

        public const string C_LTMEDORDEXEC_SERIALNO = "SERIALNO";

        public const string C_LTMEDORDEXEC_DRUGTRUTHACTION = "DRUGTRUTHACTION";

        public const string C_LTMEDORDEXEC_EDITTYPE = "EDITTYPE";

        public const string C_LTMEDORDEXEC_MEDORDID = "MEDORDID";

        public const string C_LTMEDORDEXEC_ITEMID = "ITEMID";

        public const string C_LTMEDORDEXEC_MEDORDAMOUNT = "MEDORDAMOUNT";

        public const string C_LTMEDORDEXEC_AMOUNT = "AMOUNT";

        public const string C_LTMEDORDEXEC_UNITPRICE = "UNITPRICE";

        public const string C_LTMEDORDEXEC_MONEY = "MONEY";

        public const string C_LTMEDORDEXEC_BILLOFOFFICEID = "BILLOFOFFICEID";

        public const string C_LTMEDORDEXEC_BILLOFDOCTORID = "BILLOFDOCTORID";

        public const string C_LTMEDORDEXEC_EXECOFFICEID = "EXECOFFICEID";

        public const string C_LTMEDORDEXEC_ISCHARGE = "ISCHARGE";

        public const string C_LTMEDORDEXEC_CHARGEITEM = "CHARGEITEM";

        public const string C_LTMEDORDEXEC_CONFIGBATCH = "CONFIGBATCH";

        public const string C_LTMEDORDEXEC_CONFIGMODE = "CONFIGMODE";

        public const string C_LTMEDORDEXEC_OPERATETIME = "OPERATETIME";

        public const string C_LTMEDORDEXEC_ORIBATCH = "ORIBATCH";

        public const string C_LTMEDORDEXEC_WARN = "WARN";

        public const string C_LTMEDORDEXEC_ISEDIT = "ISEDIT";

        public const string C_LTMEDORDEXEC_INVALIDMARK = "INVALIDMARK";

        public const string C_LTMEDORDEXEC_DOSAGEUNIT = "DOSAGEUNIT";

        /// <summary>
        /// The stored column name is this constant's value, whose spelling differs from the
        /// identifier, so code that writes the name by hand must match the value.
        /// </summary>
        public const string C_LTMEDORDEXEC_TAKEOPERATIME = "TAKEOPERATTIME";

        public const string C_LTMEDORDEXEC_TAKEOPERATORID = "TAKEOPERATORID";

        public const string C_LTMEDORDEXEC_TAKEPLANTIME = "TAKEPLANTIME";

        public const string C_LTMEDORDEXEC_TRUEEXECDATE = "TRUEEXECDATE";

        public const string C_LTMEDORDEXEC_TRUEEXECOPERATORID = "TRUEEXECOPERATORID";

        /// <summary>
        /// Working fields used only while BuildDataTables runs; col holds whichever key column was
        /// looked up last and list gathers them in key order.
        /// </summary>
        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// Used when a serialized instance is restored; because it does not call BuildDataTables,
        /// the three private fields stay null on this path.
        /// </summary>
        private LTMedOrdExecData(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        /// <summary>
        /// Every instance made here has the full schema and an empty table before the caller
        /// receives it.
        /// </summary>
        public LTMedOrdExecData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            // Each Add appends a column at the next ordinal, so PARENTNO is index 0,
            // DETAILACCOUNTID 2, EXECTIMES 5, ISEDIT 51 and WARN 52, the reverse of their constant
            // order.
            this.table = new DataTable("C_LTMEDORDEXEC");

            this.table.Columns.Add(C_LTMEDORDEXEC_PARENTNO, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_CHILDNO, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_EXECTYPE, typeof(string));
            // Date columns hold DateTime values; an assigned value that cannot be converted to
            // DateTime throws when set.
            this.table.Columns.Add(C_LTMEDORDEXEC_EXECDATE, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_EXECTIMES, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_INHOSID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_OPERATORID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_AUDITINGMARK, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_AUDITINGOPERATORID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_AUDITINGDATE, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_REVIEWOPERATORID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_REVIEWDATE, typeof(System.DateTime));
            // AUDITINGPASS and AUDITINGFAIL are two separate bool columns, so nothing here ties
            // one to the other on a row.
            this.table.Columns.Add(C_LTMEDORDEXEC_AUDITINGPASS, typeof(bool));
            this.table.Columns.Add(C_LTMEDORDEXEC_AUDITINGFAIL, typeof(bool));
            this.table.Columns.Add(C_LTMEDORDEXEC_OFFICEBEDID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_PATIENTNAME, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_SEX, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_AGE, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_AGEUNIT, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_TRADENAME, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_PATIENTINFO, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_INHOSOFFICE, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_MEDORDDOCTOR, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_MEDORDNURSE, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_SPECS, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_UNIT, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_DOSE, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_TIMES, typeof(string));
            // SPEC is a distinct column from SPECS above; the two names address different cells.
            this.table.Columns.Add(C_LTMEDORDEXEC_SPEC, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_LEVEL, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_SERIALNO, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_DRUGTRUTHACTION, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_EDITTYPE, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_MEDORDID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_ITEMID, typeof(string));
            // These four decimal columns have no expression, so MONEY is stored as given and is
            // not computed from AMOUNT and UNITPRICE.
            this.table.Columns.Add(C_LTMEDORDEXEC_MEDORDAMOUNT, typeof(decimal));
            this.table.Columns.Add(C_LTMEDORDEXEC_AMOUNT, typeof(decimal));
            this.table.Columns.Add(C_LTMEDORDEXEC_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(C_LTMEDORDEXEC_MONEY, typeof(decimal));
            this.table.Columns.Add(C_LTMEDORDEXEC_BILLOFOFFICEID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_BILLOFDOCTORID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_EXECOFFICEID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_ISCHARGE, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_CHARGEITEM, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_CONFIGBATCH, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_CONFIGMODE, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_OPERATETIME, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_ORIBATCH, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_ISEDIT, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_WARN, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_INVALIDMARK, typeof(int));
            this.table.Columns.Add(C_LTMEDORDEXEC_DOSAGEUNIT, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_TAKEOPERATIME, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_TAKEOPERATORID, typeof(string));
            this.table.Columns.Add(C_LTMEDORDEXEC_TAKEPLANTIME, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_TRUEEXECDATE, typeof(System.DateTime));
            this.table.Columns.Add(C_LTMEDORDEXEC_TRUEEXECOPERATORID, typeof(string));
            // The order of the list below becomes the key order: PARENTNO, CHILDNO, EXECTIMES,
            // INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, even though DETAILACCOUNTID is the third
            // column added.
            this.list = new ArrayList();

            this.col = this.table.Columns[C_LTMEDORDEXEC_PARENTNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LTMEDORDEXEC_CHILDNO];
            this.list.Add(this.col);
            // Including EXECTIMES lets rows that share the other five key values coexist when
            // their counts differ, such as EXECTIMES 1 and 2, while a repeat of all six values
            // throws a ConstraintException.
            this.col = this.table.Columns[C_LTMEDORDEXEC_EXECTIMES];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LTMEDORDEXEC_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LTMEDORDEXEC_CURRENTINHOSMARK];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_LTMEDORDEXEC_DETAILACCOUNTID];
            this.list.Add(this.col);
            // ToArray with typeof(DataColumn) yields the DataColumn[] the property needs; setting
            // the key makes all six columns non-nullable, so a row missing, say, DETAILACCOUNTID
            // is refused, and Rows.Find takes {parentNo, childNo, execTimes, inHosId, mark,
            // detailAccountId} in that order.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            // The table joins the set only after its key is in place, so the set never holds it
            // without the key.
            this.Tables.Add(this.table);
        }
    }
}
