/*
 * A typed ADO.NET DataSet holding one table, T_MATCH_GLASS_PRESCRIPTION, with 43 columns keyed on
 * MATCHGLASSPRESCRIPTIONID. Each public constant is the exact name of one column, so callers can
 * read and write row fields without spelling names by hand. The public constructor builds the
 * empty schema through BuildDataTables. The serialization constructor skips BuildDataTables and
 * leaves the restoring of tables to the base DataSet.
 */
#pragma warning disable 1591

namespace EntityData.His.Common {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class MatchGlassPrescriptionData : global::System.Data.DataSet {
        /// <summary>
        /// Each constant's value is the column name that BuildDataTables creates. Changing a value
        /// renames the column, and any code or stored data that uses the old literal name will no
        /// longer match it.
        /// </summary>
        public const string T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSPRESCRIPTIONID = "MATCHGLASSPRESCRIPTIONID";
        public const string T_MATCH_GLASS_PRESCRIPTION_DIAGNOSEID = "DIAGNOSEID";
        public const string T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSTYPEID = "MATCHGLASSTYPEID";
        public const string T_MATCH_GLASS_PRESCRIPTION_EYEBALLLENSLEFT = "EYEBALLLENSLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_EYEBALLLENSRIGHT = "EYEBALLLENSRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_POLELENSLEFT = "POLELENSLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_POLELENSRIGHT = "POLELENSRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_AXESBITLEFT = "AXESBITLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_AXESBITRIGHT = "AXESBITRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_PRISMLEFT = "PRISMLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_PRISMRIGHT = "PRISMRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_FUNDUSDIRECTIONLEFT = "FUNDUSDIRECTIONLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_FUNDUSDIRECTIONRIGHT = "FUNDUSDIRECTIONRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_EYESIGHTLEFT = "EYESIGHTLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_EYESIGHTRIGHT = "EYESIGHTRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_REDRESSEYESIGHTLEFT = "REDRESSEYESIGHTLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_REDRESSEYESIGHTRIGHT = "REDRESSEYESIGHTRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_FARHALFPUPILDISTANCELEFT = "FARHALFPUPILDISTANCELEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_FARHALFPUPILDISTANCERIGHT = "FARHALFPUPILDISTANCERIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_NEARHALFPUPILDISTANCELEFT = "NEARHALFPUPILDISTANCELEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_NEARHALFPUPILDISTANCERIGHT = "NEARHALFPUPILDISTANCERIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_PUPILHIGHLEFT = "PUPILHIGHLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_PUPILHIGHRIGHT = "PUPILHIGHRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_DOWNADDLIGHTLEFT = "DOWNADDLIGHTLEFT";
        public const string T_MATCH_GLASS_PRESCRIPTION_DOWNADDLIGHTRIGHT = "DOWNADDLIGHTRIGHT";
        public const string T_MATCH_GLASS_PRESCRIPTION_FARPUPILDISTANCE = "FARPUPILDISTANCE";
        public const string T_MATCH_GLASS_PRESCRIPTION_NEARPUPILDISTANCE = "NEARPUPILDISTANCE";
        public const string T_MATCH_GLASS_PRESCRIPTION_DOCTORID = "DOCTORID";
        public const string T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSPRESCRIPTIONDATE = "MATCHGLASSPRESCRIPTIONDATE";
        public const string T_MATCH_GLASS_PRESCRIPTION_OPERATORID = "OPERATORID";
        public const string T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSSTATE = "MATCHGLASSSTATE";
        public const string T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSREMARK = "MATCHGLASSREMARK";
        public const string T_MATCH_GLASS_PRESCRIPTION_NAME = "NAME";
        public const string T_MATCH_GLASS_PRESCRIPTION_UNIT = "UNIT";
        public const string T_MATCH_GLASS_PRESCRIPTION_AMOUNT = "AMOUNT";
        public const string T_MATCH_GLASS_PRESCRIPTION_UNITPRICE = "UNITPRICE";
        public const string T_MATCH_GLASS_PRESCRIPTION_TOTALMONEY = "TOTALMONEY";
        public const string T_MATCH_GLASS_PRESCRIPTION_PATIENTNAME = "PATIENTNAME";
        public const string T_MATCH_GLASS_PRESCRIPTION_SEX = "SEX";
        public const string T_MATCH_GLASS_PRESCRIPTION_AGE = "AGE";
        public const string T_MATCH_GLASS_PRESCRIPTION_USERNAME = "USERNAME";
        public const string T_MATCH_GLASS_PRESCRIPTION_MACTHGLASSTYPENAME = "MACTHGLASSTYPENAME";
        public const string T_MATCH_GLASS_PRESCRIPTION_CLINICRECIPEID = "CLINICRECIPEID";
        /// <summary>
        /// The single table built by BuildDataTables and also registered in Tables; it stays null
        /// when the instance comes from the serialization constructor.
        /// </summary>
        private global::System.Data.DataTable table;
        /// <summary>
        /// Working reference that holds the key column only long enough to put it into list.
        /// </summary>
        private global::System.Data.DataColumn col;
        /// <summary>
        /// Untyped collection of primary-key columns, turned into a DataColumn[] when the key is
        /// assigned.
        /// </summary>
        private global::System.Collections.ArrayList list;
        
        /// <summary>
        /// Runs during deserialization; BuildDataTables is not called here, so table, col and list
        /// stay null on this path.
        /// </summary>
        private MatchGlassPrescriptionData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        
        /// <summary>
        /// Every instance made this way starts with the full schema and no rows.
        /// </summary>
        public MatchGlassPrescriptionData() {
            this.BuildDataTables();
        }

        /// <summary>
        /// Columns are added in this order, so their ordinals run from 0 for
        /// MATCHGLASSPRESCRIPTIONID to 42 for CLINICRECIPEID; inserting a column in the middle
        /// shifts every later ordinal.
        /// </summary>
        private void BuildDataTables() {
            // The table name is a literal rather than one of the constants, so
            // Tables["T_MATCH_GLASS_PRESCRIPTION"] finds it.
            this.table = new global::System.Data.DataTable("T_MATCH_GLASS_PRESCRIPTION");
            // The ID is stored as a string, not a number, and this column later becomes the
            // primary key.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSPRESCRIPTIONID, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_DIAGNOSEID, typeof(global::System.String));
            // The type ID is an int column, so a value that cannot be converted to int, such as
            // "abc", throws when assigned to a row; DBNull is still accepted.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSTYPEID, typeof(int));
            // Lens, axis, prism and eyesight values are kept as free text, so the table does no
            // numeric checking on them.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_EYEBALLLENSLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_EYEBALLLENSRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_POLELENSLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_POLELENSRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_AXESBITLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_AXESBITRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_PRISMLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_PRISMRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_FUNDUSDIRECTIONLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_FUNDUSDIRECTIONRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_EYESIGHTLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_EYESIGHTRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_REDRESSEYESIGHTLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_REDRESSEYESIGHTRIGHT, typeof(global::System.String));
            // The half pupil distances are doubles, while PUPILHIGHLEFT and PUPILHIGHRIGHT below
            // are strings, so callers must convert them differently.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_FARHALFPUPILDISTANCELEFT, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_FARHALFPUPILDISTANCERIGHT, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_NEARHALFPUPILDISTANCELEFT, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_NEARHALFPUPILDISTANCERIGHT, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_PUPILHIGHLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_PUPILHIGHRIGHT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_DOWNADDLIGHTLEFT, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_DOWNADDLIGHTRIGHT, typeof(global::System.String));
            // The full far and near pupil distances are doubles as well; nothing links them to the
            // left and right halves, so their sums are not computed.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_FARPUPILDISTANCE, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_NEARPUPILDISTANCE, typeof(double));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_DOCTORID, typeof(global::System.String));
            // The only DateTime column; it holds the prescription date, and a string put here is
            // converted by the column or rejected if it cannot be parsed.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSPRESCRIPTIONDATE, typeof(global::System.DateTime));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_OPERATORID, typeof(global::System.String));
            // The state is an int with no constraint on its range, so any integer is accepted.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSSTATE, typeof(int));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSREMARK, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_NAME, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_UNIT, typeof(global::System.String));
            // AMOUNT, UNITPRICE and TOTALMONEY are decimals with no Expression, so TOTALMONEY is
            // not derived: with AMOUNT 2 and UNITPRICE 150, it stays DBNull until the caller sets
            // 300.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_AMOUNT, typeof(decimal));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_TOTALMONEY, typeof(decimal));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_PATIENTNAME, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_SEX, typeof(global::System.String));
            // Age is a decimal rather than an int, so fractional values are kept.
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_AGE, typeof(decimal));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_USERNAME, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_MACTHGLASSTYPENAME, typeof(global::System.String));
            this.table.Columns.Add(T_MATCH_GLASS_PRESCRIPTION_CLINICRECIPEID, typeof(global::System.String));
            // Only one column goes into the key list, so the primary key is a single column.
            this.list = new global::System.Collections.ArrayList();

            this.col = this.table.Columns[T_MATCH_GLASS_PRESCRIPTION_MATCHGLASSPRESCRIPTIONID];
            this.list.Add(this.col);
            
            // Assigning PrimaryKey adds a unique constraint and disallows nulls on
            // MATCHGLASSPRESCRIPTIONID, so adding a second row with the same ID throws
            // ConstraintException and a null ID throws NoNullAllowedException. Rows.Find(id) can
            // then look up a row by its ID.
            this.table.PrimaryKey = ((global::System.Data.DataColumn[])(this.list.ToArray(typeof(global::System.Data.DataColumn))));

            // Registering the table sets its DataSet to this instance, which is why the same table
            // object cannot be added to another DataSet.
            this.Tables.Add(this.table);
        }
    }
}

#pragma warning restore 1591
