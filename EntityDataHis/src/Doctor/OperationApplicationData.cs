/*
 * Builds a DataSet with a single table, O_OPERATIONAPPLICATION, that holds columns for diagnoses,
 * up to three operations, staff, examination and scheduling. Time columns are typed DateTime,
 * state, mark and number columns are int, and the rest are strings. OPERATIONNO alone is the
 * primary key. The public constructor builds the schema through BuildDataTables, and the
 * serialization constructor leaves schema restoration to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
    /// <summary> 
    ///  Represents an in-memory cache of data. 
    /// </summary> 
    [Serializable]
    [System.ComponentModel.DesignerCategory("Code")]
    public class OperationApplicationData : DataSet
    {
        /// <summary>
        /// Each constant is the exact column name used in BuildDataTables, so rows can be read as
        /// row[O_OPERATIONAPPLICATION_REMARK]. A mistyped constant then fails to compile instead of
        /// throwing an ArgumentException at run time.
        /// </summary>
        public const string O_OPERATIONAPPLICATION_AFTERDIAGNOSEID = "AFTERDIAGNOSEID";
        public const string O_OPERATIONAPPLICATION_AFTERDIAGNOSENAME = "AFTERDIAGNOSENAME";
        public const string O_OPERATIONAPPLICATION_APPLYTIME = "APPLYTIME";
        public const string O_OPERATIONAPPLICATION_ARRANGEID = "ARRANGEID";
        public const string O_OPERATIONAPPLICATION_ARRANGETIME = "ARRANGETIME";
        public const string O_OPERATIONAPPLICATION_ATTENDINGDOCTORID = "ATTENDINGDOCTORID";
        public const string O_OPERATIONAPPLICATION_BEFOREDIAGNOSEID = "BEFOREDIAGNOSEID";
        public const string O_OPERATIONAPPLICATION_BEFOREDIAGNOSENAME = "BEFOREDIAGNOSENAME";
        public const string O_OPERATIONAPPLICATION_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string O_OPERATIONAPPLICATION_DIAGNOSEID = "DIAGNOSEID";
        public const string O_OPERATIONAPPLICATION_EXAMERID = "EXAMERID";
        public const string O_OPERATIONAPPLICATION_EXAMIDEA = "EXAMIDEA";
        public const string O_OPERATIONAPPLICATION_EXAMSTATE = "EXAMSTATE";
        public const string O_OPERATIONAPPLICATION_EXAMTIME = "EXAMTIME";
        public const string O_OPERATIONAPPLICATION_FIRSTASSISTANT = "FIRSTASSISTANT";
        public const string O_OPERATIONAPPLICATION_FIRSTCIRCUIT = "FIRSTCIRCUIT";
        public const string O_OPERATIONAPPLICATION_FIRSTNARCOSISDOCTOR = "FIRSTNARCOSISDOCTOR";
        public const string O_OPERATIONAPPLICATION_FIRSTOPERATIONID = "FIRSTOPERATIONID";
        public const string O_OPERATIONAPPLICATION_FIRSTOPERATIONNAME = "FIRSTOPERATIONNAME";
        public const string O_OPERATIONAPPLICATION_FIRSTWASHNURSE = "FIRSTWASHNURSE";
        public const string O_OPERATIONAPPLICATION_INHOSID = "INHOSID";
        public const string O_OPERATIONAPPLICATION_NARCOSISARRANGEID = "NARCOSISARRANGEID";
        public const string O_OPERATIONAPPLICATION_NARCOSISARRANGETIME = "NARCOSISARRANGETIME";
        public const string O_OPERATIONAPPLICATION_NARCOSISTYPE = "NARCOSISTYPE";
        public const string O_OPERATIONAPPLICATION_NARCOSISTYPEID = "NARCOSISTYPEID";
        public const string O_OPERATIONAPPLICATION_OFFICEID = "OFFICEID";
        public const string O_OPERATIONAPPLICATION_OPERATIONOFFICE = "OPERATIONOFFICE";
        public const string O_OPERATIONAPPLICATION_OPERATIONDEGREE = "OPERATIONDEGREE";
        public const string O_OPERATIONAPPLICATION_OPERATIONDOCTOR = "OPERATIONDOCTOR";
        public const string O_OPERATIONAPPLICATION_OPERATIONEDTIME = "OPERATIONEDTIME";
        public const string O_OPERATIONAPPLICATION_OPERATIONNO = "OPERATIONNO";
        public const string O_OPERATIONAPPLICATION_OPERATIONSPACE = "OPERATIONSPACE";
        public const string O_OPERATIONAPPLICATION_PROPOSERID = "PROPOSERID";
        public const string O_OPERATIONAPPLICATION_REMARK = "REMARK";
        public const string O_OPERATIONAPPLICATION_SECONDASSISTANT = "SECONDASSISTANT";
        public const string O_OPERATIONAPPLICATION_SECONDCIRCUIT = "SECONDCIRCUIT";
        public const string O_OPERATIONAPPLICATION_SECONDNARCOSISDOCTOR = "SECONDNARCOSISDOCTOR";
        public const string O_OPERATIONAPPLICATION_SECONDOPERATIONID = "SECONDOPERATIONID";
        public const string O_OPERATIONAPPLICATION_SECONDOPERATIONNAME = "SECONDOPERATIONNAME";
        public const string O_OPERATIONAPPLICATION_SECONDWASHNURSE = "SECONDWASHNURSE";
        public const string O_OPERATIONAPPLICATION_STATE = "STATE";
        public const string O_OPERATIONAPPLICATION_THREEOPERATIONID = "THREEOPERATIONID";
        public const string O_OPERATIONAPPLICATION_THREEOPERATIONNAME = "THREEOPERATIONNAME";
        public const string O_OPERATIONAPPLICATION_PLANOPERATIONTIME = "PLANOPERATIONTIME";
        public const string O_OPERATIONAPPLICATION_PARENTNO = "PARENTNO";
        public const string O_OPERATIONAPPLICATION_CHILDNO = "CHILDNO";
        /// <summary>
        /// These three constant names use mixed case, but their values are all upper case like
        /// every other column name, so the column itself is THIRDASSISTANT.
        /// </summary>
        public const string O_OPERATIONAPPLICATION_ThirdASSISTANT = "THIRDASSISTANT";
        public const string O_OPERATIONAPPLICATION_FourthASSISTANT = "FOURTHASSISTANT";
        public const string O_OPERATIONAPPLICATION_Visitors = "VISITORS";
        public const string O_OPERATIONAPPLICATION_ISINVALID = "ISINVALID";
        public const string O_OPERATIONAPPLICATION_INDICATIONS = "INDICATIONS";
        public const string O_OPERATIONAPPLICATION_DELIVERYTYPE = "DELIVERYTYPE";
        public const string O_OPERATIONAPPLICATION_INCISIONLEVEL1 = "INCISIONLEVEL1";
        public const string O_OPERATIONAPPLICATION_INCISIONLEVEL2 = "INCISIONLEVEL2";
        public const string O_OPERATIONAPPLICATION_INCISIONLEVEL3 = "INCISIONLEVEL3";

        /// <summary>
        /// Working fields for BuildDataTables: list collects the key columns and col holds the one
        /// being added; nothing else in the class reads them afterwards.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// Runs when a serialized instance is rebuilt; the tables and key come from the serialized
        /// schema, BuildDataTables does not run, and the three private fields stay null.
        /// </summary>
        private OperationApplicationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public OperationApplicationData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            // Lookups through this DataSet's Tables collection by name depend on this exact
            // string.
            this.table = new DataTable("O_OPERATIONAPPLICATION");

            // Columns get their ordinals in the order they are added, so AFTERDIAGNOSEID is column
            // 0 and INCISIONLEVEL3 is column 54 of 55. Inserting or reordering lines shifts any
            // access by index.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_AFTERDIAGNOSEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_AFTERDIAGNOSENAME, typeof(string));
            // APPLYTIME is a DateTime column, so a value that cannot be converted to DateTime is
            // rejected when assigned; a missing time is stored as DBNull.Value.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_APPLYTIME, typeof(DateTime));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_ARRANGEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_ARRANGETIME, typeof(DateTime));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_ATTENDINGDOCTORID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_BEFOREDIAGNOSEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_BEFOREDIAGNOSENAME, typeof(string));
            // CURRENTINHOSMARK is typed int here, as it is in the table built by
            // TempDocAdviceConPrtData.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_EXAMERID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_EXAMIDEA, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_EXAMSTATE, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_EXAMTIME, typeof(DateTime));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTASSISTANT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTCIRCUIT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTNARCOSISDOCTOR, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTOPERATIONID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTOPERATIONNAME, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FIRSTWASHNURSE, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_INHOSID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_NARCOSISARRANGEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_NARCOSISARRANGETIME, typeof(DateTime));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_NARCOSISTYPE, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_NARCOSISTYPEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OFFICEID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONOFFICE, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONDEGREE, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONDOCTOR, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONEDTIME, typeof(DateTime));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONNO, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_OPERATIONSPACE, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_PROPOSERID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_REMARK, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDASSISTANT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDCIRCUIT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDNARCOSISDOCTOR, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDOPERATIONID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDOPERATIONNAME, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_SECONDWASHNURSE, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_STATE, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_THREEOPERATIONID, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_THREEOPERATIONNAME, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_PLANOPERATIONTIME, typeof(DateTime));
            // PARENTNO and CHILDNO are int columns outside the key, so several rows may share the
            // same pair; uniqueness is enforced only on OPERATIONNO.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_PARENTNO, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_CHILDNO, typeof(int));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_ThirdASSISTANT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_FourthASSISTANT, typeof(string));
            this.table.Columns.Add(O_OPERATIONAPPLICATION_Visitors, typeof(string));
            // ISINVALID is stored as int rather than bool, so row filters compare it with numbers.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_ISINVALID, typeof(int));

            this.table.Columns.Add(O_OPERATIONAPPLICATION_INDICATIONS, typeof(string));

            this.table.Columns.Add(O_OPERATIONAPPLICATION_DELIVERYTYPE, typeof(int));

            // The three INCISIONLEVEL columns are plain strings, and nothing here limits their
            // values or ties them to one another.
            this.table.Columns.Add(O_OPERATIONAPPLICATION_INCISIONLEVEL1, typeof(string));

            this.table.Columns.Add(O_OPERATIONAPPLICATION_INCISIONLEVEL2, typeof(string));

            this.table.Columns.Add(O_OPERATIONAPPLICATION_INCISIONLEVEL3, typeof(string));

            // The key list holds one column, so Rows.Find on this table takes a single OPERATIONNO
            // value.
            this.list = new ArrayList();
            this.col = this.table.Columns[O_OPERATIONAPPLICATION_OPERATIONNO];
            this.list.Add(this.col);

            // Setting the key makes OPERATIONNO unique and sets its AllowDBNull to false. A row
            // with a repeated OPERATIONNO throws a ConstraintException, and one with a missing
            // OPERATIONNO throws a NoNullAllowedException.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

            // Adding the table to Tables is what makes it reachable through the DataSet; until
            // this line it exists only in the private field.
            this.Tables.Add(this.table);
        }

    }
}
