/*
 * Defines a DataSet with a single table, E_PATIENTPADRECORD, built by BuildDataTables from the
 * public constructor and keyed only on PADRECORDNO. Its columns cover the admission a record
 * belongs to, its file name and path, and the auditing, pigeonhole and lock steps, each with an
 * operator id and a DateTime. It also holds line index and title fields. The columns named IS...
 * are int rather than bool. The serialization constructor skips BuildDataTables and relies on the
 * base DataSet to restore the table.
 */
namespace EntityData.His.Common {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections;
    using System.Runtime.Serialization;
    
    
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class EPatientPadRecordData : System.Data.DataSet {
        
        /// <summary>
        /// Each constant's value is the exact column name created in BuildDataTables and used to
        /// index rows.
        /// </summary>
        public const string E_PATIENTPADRECORD_CASEID = "CASEID";
        
        public const string E_PATIENTPADRECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        
        public const string E_PATIENTPADRECORD_DIRECTORAUDITINGID = "DIRECTORAUDITINGID";
        
        public const string E_PATIENTPADRECORD_DIRECTORAUDITINGDATE = "DIRECTORAUDITINGDATE";
        
        public const string E_PATIENTPADRECORD_ENDOPERATEDATE = "ENDOPERATEDATE";
        
        public const string E_PATIENTPADRECORD_ENDOPERATORID = "ENDOPERATORID";
        
        public const string E_PATIENTPADRECORD_ENTERHOSDATE = "ENTERHOSDATE";
        
        public const string E_PATIENTPADRECORD_FILENAME = "FILENAME";
        
        public const string E_PATIENTPADRECORD_INHOSID = "INHOSID";
        
        public const string E_PATIENTPADRECORD_INHOSTIMES = "INHOSTIMES";
        
        public const string E_PATIENTPADRECORD_ISOUTHOS = "ISOUTHOS";
        
        public const string E_PATIENTPADRECORD_ISPIGEONHOLE = "ISPIGEONHOLE";
        
        public const string E_PATIENTPADRECORD_OUTHOSDATE = "OUTHOSDATE";
        
        public const string E_PATIENTPADRECORD_FILEPATH = "FILEPATH";
        
        public const string E_PATIENTPADRECORD_PADNAME = "PADNAME";
        
        public const string E_PATIENTPADRECORD_PADSTATE = "PADSTATE";
        
        public const string E_PATIENTPADRECORD_PADTYPE = "PADTYPE";
        
        public const string E_PATIENTPADRECORD_PIGEONHOLEDATE = "PIGEONHOLEDATE";
        
        public const string E_PATIENTPADRECORD_PIGEONHOLEOPERATORID = "PIGEONHOLEOPERATORID";
        
        public const string E_PATIENTPADRECORD_REGISTERDATE = "REGISTERDATE";
        
        public const string E_PATIENTPADRECORD_REGISTERDOCTORID = "REGISTERDOCTORID";
        
        public const string E_PATIENTPADRECORD_REMARK = "REMARK";
        
        public const string E_PATIENTPADRECORD_SUPERIORAUDITINGID = "SUPERIORAUDITINGID";
        
        public const string E_PATIENTPADRECORD_SUPERIORAUDITINGDATE = "SUPERIORAUDITINGDATE";
        
        public const string E_PATIENTPADRECORD_ISLOCK = "ISLOCK";
        
        public const string E_PATIENTPADRECORD_LOCKDOCTORID = "LOCKDOCTORID";
        
        public const string E_PATIENTPADRECORD_LOCKDATE = "LOCKDATE";
        
        public const string E_PATIENTPADRECORD_PADNAMEID = "PADNAMEID";
        
        public const string E_PATIENTPADRECORD_PADRECORDNO = "PADRECORDNO";

        public const string E_PATIENTPADRECORD_APPLYNO = "APPLYNO";

        public const string E_PATIENTPADRECORD_ENDOPERATORCOMPUTERIP = "ENDOPERATORCOMPUTERIP";

        public const string E_PATIENTPADRECORD_STARTLINEINDEX = "STARTLINEINDEX";

        public const string E_PATIENTPADRECORD_ENDLINEINDEX = "ENDLINEINDEX";

        public const string E_PATIENTPADRECORD_PADTIME = "PADTIME";

        public const string E_PATIENTPADRECORD_PADTITILE = "PADTITLE";

        private DataTable table;

        private DataColumn col;

        private ArrayList list;
        
        /// <summary>
        /// Deserialization path: BuildDataTables is not called, so table, col and list remain null
        /// on such instances; only BuildDataTables reads them.
        /// </summary>
        private EPatientPadRecordData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public EPatientPadRecordData() {
            // Tables holds nothing until this call finishes, so rows can only be added after
            // construction.
            BuildDataTables();
        }
        
        private void BuildDataTables() {
            this.table = new System.Data.DataTable("E_PATIENTPADRECORD");
            this.table.Columns.Add(E_PATIENTPADRECORD_CASEID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_DIRECTORAUDITINGID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_DIRECTORAUDITINGDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_ENDOPERATEDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_ENDOPERATORID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_ENTERHOSDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_FILENAME, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_INHOSID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_INHOSTIMES, typeof(int));
            // ISOUTHOS, ISPIGEONHOLE and ISLOCK are int columns, so code reading them gets Int32
            // values or DBNull, not bool.
            this.table.Columns.Add(E_PATIENTPADRECORD_ISOUTHOS, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_ISPIGEONHOLE, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_OUTHOSDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_FILEPATH, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_PADNAME, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_PADSTATE, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_PADTYPE, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_PIGEONHOLEDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_PIGEONHOLEOPERATORID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_REGISTERDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_REGISTERDOCTORID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_REMARK, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_SUPERIORAUDITINGID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_SUPERIORAUDITINGDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_ISLOCK, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_LOCKDOCTORID, typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_LOCKDATE, typeof(System.DateTime));
            this.table.Columns.Add(E_PATIENTPADRECORD_PADNAMEID, typeof(string));
            // PADRECORDNO is a string column and the sole key, so every row needs a distinct,
            // non-null value.
            this.table.Columns.Add(E_PATIENTPADRECORD_PADRECORDNO, typeof(string));
            // The name is written as a literal here. It equals the value of
            // E_PATIENTPADRECORD_APPLYNO, and the two have to stay identical for lookups by that
            // constant to find the column.
            this.table.Columns.Add("APPLYNO", typeof(string));
            this.table.Columns.Add(E_PATIENTPADRECORD_ENDOPERATORCOMPUTERIP, typeof(string));
            // STARTLINEINDEX and ENDLINEINDEX are int; no constraint in the table ties the start
            // to the end.
            this.table.Columns.Add(E_PATIENTPADRECORD_STARTLINEINDEX, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_ENDLINEINDEX, typeof(int));
            this.table.Columns.Add(E_PATIENTPADRECORD_PADTIME, typeof(DateTime));
            // The column is created from PADTITILE, whose value makes the column name PADTITLE.
            this.table.Columns.Add(E_PATIENTPADRECORD_PADTITILE, typeof(string));
            
            this.list = new ArrayList();
            // The lookup by name works only because the column was added above; a name that is not
            // in the table yields null in the key list.
            this.col = this.table.Columns[E_PATIENTPADRECORD_PADRECORDNO];
            this.list.Add(this.col);
            // With one key column, Rows.Find takes a single PADRECORDNO value, and adding a row
            // whose PADRECORDNO already exists raises a ConstraintException.
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            // Only after this call does Tables contain E_PATIENTPADRECORD.
            this.Tables.Add(this.table);

        }
    }
}
